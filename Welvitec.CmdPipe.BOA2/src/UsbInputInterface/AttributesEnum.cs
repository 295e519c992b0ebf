/*
 * USB input attributes from 0x8000 to 0x8011; host volume and mute take 0x800C to 0x800F, and
 * k_levelPercent and k_levelMinMax come last at 0x8010 and 0x8011.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.UsbInputInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_level = 0x8002,
        k_levels = 0x8003,
        k_minLevel = 0x8004,
        k_maxLevel = 0x8005,
        k_mute = 0x8006,
        k_mutes = 0x8007,
        k_peak = 0x8008,
        k_peaks = 0x8009,
        k_connected = 0x800A,
        k_streaming = 0x800B,
        k_hostVol = 0x800C,
        k_hostMute = 0x800D,
        k_hostMasterVol = 0x800E,
        k_hostMasterMute = 0x800F,
        k_levelPercent = 0x8010,
        k_levelMinMax = 0x8011,
    }
}
