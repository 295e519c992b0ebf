/*
 * Parametric EQ attribute IDs run from 32768 to k_numChannels at 32781. k_gain (32772) and
 * k_gainAll (32771) have distinct IDs.
 */
namespace Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numBands = 32769,
    k_bypassAll = 32770,
    k_gainAll = 32771,
    k_gain = 32772,
    k_frequency = 32773,
    k_frequencyGain = 32774,
    k_bandwidth = 32775,
    k_bypass = 32776,
    k_minGain = 32777,
    k_maxGain = 32778,
    k_gainPercent = 32779,
    k_gainMinMax = 32780,
    k_numChannels = 32781
  }

}
