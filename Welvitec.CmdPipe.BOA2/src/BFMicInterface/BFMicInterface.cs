/*
 * Numbers the beamforming mic interface's attributes and services. Attribute codes run
 * consecutively from 32768 (0x8000) to 32807, which is forty codes. The single service code sits
 * at 4097 (0x1001).
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BFMicInterface
{
    /// <summary>
    /// Singular and plural pairs such as k_mute/k_mutes, k_level/k_levels and k_peak/k_peaks take
    /// adjacent codes. Because every value is written out, inserting a member renumbers nothing.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numChannels = 32769,
        k_numLogicInputs = 32770,
        k_enableLogicOutputs = 32771,
        k_ledLogic = 32772,
        k_muteAsGroup = 32773,
        k_mute = 32774,
        k_mutes = 32775,
        k_level = 32776,
        k_levels = 32777,
        k_minLevel = 32778,
        k_maxLevel = 32779,
        k_levelMinMax = 32780,
        k_levelPercent = 32781,
        k_inputLevel = 32782,
        k_audioSources = 32783,
        k_height = 32784,
        k_segmentsActive = 32785,
        k_peak = 32786,
        k_peaks = 32787,
        k_meters = 32788,
        k_capsuleMetering = 32789,
        k_capsuleMeters = 32790,
        k_micDynamicRangeOffsetterLevel = 32791,
        k_BFMixerSmoothingTime = 32792,
        k_tracking = 32793,
        k_heightIsAdjustable = 32794,
        k_hasMuteButtonOnMic = 32795,
        k_muteButtonOnMicDisabled = 32796,
        k_numSegments = 32797,
        k_minHeight = 32798,
        k_maxHeight = 32799,
        k_lobePeaks = 32800,
        k_segmentData = 32801,
        k_segmentSizes = 32802,
        k_supportsTrackingLimits = 32803,
        k_beamSetup = 32804,
        k_supportsBeamOuts = 32805,
        k_micButtons = 32806,
        k_lobeData = 32807,
    }
    public enum ServicesEnum
    {
        /// <summary>
        /// Lies below the attribute range, so it does not coincide with any attribute code in this
        /// interface.
        /// </summary>
        k_testColocateSpeaker = 4097,
    }
}
