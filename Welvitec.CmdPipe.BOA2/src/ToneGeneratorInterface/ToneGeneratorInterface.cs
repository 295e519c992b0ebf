/*
 * Tone generator frequency step enum and attribute identifiers from 0x8000 to 0x800D.
 */
namespace Welvitec.CmdPipe.BOA2.ToneGeneratorInterface
{
    /// <summary>
    /// Steps are numbered by position, not by size: OCTAVE_1 is 1, OCTAVE_1_6 is 4 and OCTAVE_1_96
    /// is 8, with INVALID at 0 as the default.
    /// </summary>
    public enum FrequencyIntervalType
    {
        INVALID_FREQUENCYINTERVALTYPE,
        OCTAVE_1,
        OCTAVE_2_3,
        OCTAVE_1_3,
        OCTAVE_1_6,
        OCTAVE_1_12,
        OCTAVE_1_24,
        OCTAVE_1_48,
        OCTAVE_1_96,
    }
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_level = 0x8001,
        k_mute = 0x8002,
        k_frequency = 0x8003,
        k_sweepEnable = 0x8004,
        k_sweepFrequencyStart = 0x8005,
        k_sweepFrequencyStop = 0x8006,
        k_timeInterval = 0x8007,
        k_frequencyInterval = 0x8008,
        k_levelPercent = 0x8009,
        k_minLevel = 0x800A,
        k_maxLevel = 0x800B,
        k_levelMinMax = 0x800C,
        k_numChannels = 0x800D,
    }
}
