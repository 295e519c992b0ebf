/*
 * USB output Ex attributes from 0x8000 to 0x800D; k_levelPercent is 0x8007 here but 0x800E in
 * UsbOutputInterface.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.UsbOutputExInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_level = 0x8002,
        k_levels = 0x8003,
        k_minLevel = 0x8004,
        k_maxLevel = 0x8005,
        k_levelMinMax = 0x8006,
        k_levelPercent = 0x8007,
        k_mute = 0x8008,
        k_mutes = 0x8009,
        k_connected = 0x800A,
        k_streaming = 0x800B,
        k_muteAsGroup = 0x800C,
        k_hookSwitch = 0x800D,
    }
}
