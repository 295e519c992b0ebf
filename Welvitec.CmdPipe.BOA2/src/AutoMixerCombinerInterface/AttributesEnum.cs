/*
 * Numbers the auto mixer combiner interface's attributes with consecutive codes from 32768
 * (0x8000) through 32774, each value written out explicitly.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.AutoMixerCombinerInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_amType = 32769,
        k_inputGroup = 32770,
        k_lastMicHoldEnable = 32771,
        k_nomLimitEnable = 32772,
        k_nomLimit = 32773,
        k_numChannels = 32774,
    }
}
