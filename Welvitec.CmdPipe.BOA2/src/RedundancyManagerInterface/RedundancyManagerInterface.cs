/*
 * Redundancy role and state enums with implicit numbering from zero, so an unset or default value
 * reads as the INVALID_ member.
 */
namespace Welvitec.CmdPipe.BOA2.RedundancyManagerInterface
{
    public enum WireDeviceRole
    {
        INVALID_WIREDEVICEROLE,
        DEVICE_ROLE_UNCONFIGURED,
        DEVICE_ROLE_STANDALONE,
        DEVICE_ROLE_PRIMARY,
        DEVICE_ROLE_SECONDARY,
    }
    public enum WireDeviceState
    {
        INVALID_WIREDEVICESTATE,
        DEVICE_STATE_ACTIVE,
        DEVICE_STATE_STANDBY,
        DEVICE_STATE_UNKNOWN,
    }
}
