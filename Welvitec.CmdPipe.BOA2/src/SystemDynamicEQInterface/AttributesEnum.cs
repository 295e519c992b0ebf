/*
 * A single attribute at 0x8000, the value that other interfaces use for k_config.
 */
namespace Welvitec.CmdPipe.BOA2.SystemDynamicEQInterface
{
    public enum AttributesEnum
    {
        k_serverDevicesInSystem = 0x8000,
    }
}
