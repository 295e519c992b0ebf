/*
 * Numbers the beam outputs interface's attributes consecutively from 32768 to 32776, placing each
 * single mute, level and peak code next to its plural form.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BeamOutsInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_mute = 32769,
        k_mutes = 32770,
        k_level = 32771,
        k_levels = 32772,
        k_minLevel = 32773,
        k_maxLevel = 32774,
        k_levelMinMax = 32775,
        k_peak = 32776,
        k_peaks = 32777,
    }
}
