/*
 * Mute attribute IDs run from 32768 to 32773, with k_mute at 32769 and k_numChannels at 32771.
 */
namespace Welvitec.CmdPipe.BOA2.MuteControlInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_mute = 32769,
    k_mutes = 32770,
    k_numChannels = 32771,
    k_ganged = 32772,
    k_label = 32773
  }

}
