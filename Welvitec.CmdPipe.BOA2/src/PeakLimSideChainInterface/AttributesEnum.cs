/*
 * Attribute identifiers for the peak limiter side-chain, numbered consecutively in hex from
 * k_config at 0x8000 to k_thresholddBFS at 0x800A.
 */
namespace Welvitec.CmdPipe.BOA2.PeakLimSideChainInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_threshold = 0x8002,
        k_releaseTime = 0x8003,
        k_knee = 0x8004,
        k_bypass = 0x8005,
        k_allActiveLEDs = 0x8006,
        k_activeLED = 0x8007,
        k_allGainReduction = 0x8008,
        k_gainReduction = 0x8009,
        k_thresholddBFS = 0x800A,
    }
}
