/*
 * Uber filter band types and attribute identifiers from 0x8000 to 0x8015.
 */
namespace Welvitec.CmdPipe.BOA2.UberFilterInterface
{
    /// <summary>
    /// NONE (1) is a real band type, distinct from INVALID_BANDTYPE (0), which is what an unset
    /// field reads as.
    /// </summary>
    public enum BandType
    {
        INVALID_BANDTYPE,
        NONE,
        PARAMETRIC_EQ,
        PASS,
        SHELF,
        ALL_PASS
    }
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numBands = 0x8001,
        k_bypassAll = 0x8002,
        k_maxSlope = 0x8003,
        k_bandType = 0x8004,
        k_bypass = 0x8005,
        k_frequency = 0x8006,
        k_bandAttrs = 0x8007,
        k_gain = 0x8008,
        k_minGain = 0x8009,
        k_maxGain = 0x800A,
        /// <summary>
        /// Combined identifiers such as k_frequencyGain and k_frequencyGainBandwidth sit beside the
        /// single-value k_frequency, k_gain and k_bandwidth, and each has its own number.
        /// </summary>
        k_frequencyGain = 0x800B,
        k_gainPercent = 0x800C,
        k_passType = 0x800D,
        k_passFilterTypeSlope = 0x800E,
        k_passFilterType = 0x800F,
        k_slope = 0x8010,
        k_bandwidth = 0x8011,
        k_locked = 0x8012,
        k_frequencyBandwidth = 0x8013,
        k_frequencyGainBandwidth = 0x8014,
        k_numChannels = 0x8015,
    }
}
