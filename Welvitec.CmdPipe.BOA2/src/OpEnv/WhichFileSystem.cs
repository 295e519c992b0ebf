/*
 * Values are implicit from 0, so default(WhichFileSystem) is INVALID_WHICHFILESYSTEM, and
 * SECONDARY_FILESYSTEM is 4.
 */
namespace Welvitec.CmdPipe.BOA2.OpEnv
{
  public enum WhichFileSystem
  {
    INVALID_WHICHFILESYSTEM,
    MAIN_FILESYSTEM,
    RECOVERY_FILESYSTEM,
    PRIMARY_FILESYSTEM,
    SECONDARY_FILESYSTEM
  }
}
