/*
 * Paging station attribute IDs, consecutive from k_config at 32768 to k_compMeters at 32794.
 * Page-out, mic and playback levels each have a min ID, a max ID and a combined MinMax ID.
 */
namespace Welvitec.CmdPipe.BOA2.PagingStationInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_stationType = 32769,
    k_mediaType = 32770,
    k_pageOutLevel = 32771,
    k_minPageOutLevel = 32772,
    k_maxPageOutLevel = 32773,
    k_pageOutLevelMinMax = 32774,
    k_micLevel = 32775,
    k_micMinLevel = 32776,
    k_micMaxLevel = 32777,
    k_playbackLevel = 32778,
    k_playbackMinLevel = 32779,
    k_playbackMaxLevel = 32780,
    k_peak = 32781,
    k_meters = 32782,
    k_pageCodeAssignments = 32783,
    k_pageActive = 32784,
    k_playPageCode = 32785,
    /// <summary>
    /// Mic EQ pairs a band ID with a band-count ID, k_microphoneEqBand at 32786 with
    /// k_numMicEqBands at 32787, and playback EQ follows the same pattern.
    /// </summary>
    k_microphoneEqBand = 32786,
    k_numMicEqBands = 32787,
    k_playbackEqBand = 32788,
    k_numPlaybackEqBands = 32789,
    k_micCompressor = 32790,
    k_playbackCompressor = 32791,
    /// <summary>
    /// k_micLevelMinMax is 32792, well apart from k_micMinLevel at 32776.
    /// </summary>
    k_micLevelMinMax = 32792,
    k_playbackLevelMinMax = 32793,
    k_compMeters = 32794
  }
}
