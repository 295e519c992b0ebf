/*
 * Numbers the Bluetooth input attributes from 32768 to 32779. The plural forms k_levels, k_mutes
 * and k_peaks each sit right after their single counterparts.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BluetoothInputInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_level = 32769,
        k_levels = 32770,
        k_minLevel = 32771,
        k_maxLevel = 32772,
        k_levelMinMax = 32773,
        k_levelPercent = 32774,
        k_mute = 32775,
        k_mutes = 32776,
        k_peak = 32777,
        k_peaks = 32778,
        k_numChannels = 32779,
    }
}
