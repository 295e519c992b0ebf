/*
 * Noise gate attribute IDs run from 32768 to 32777. Compared with the leveler, k_attackTime and
 * k_releaseTime stand in place of k_responseTime.
 */
namespace Welvitec.CmdPipe.BOA2.NoiseGateInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_threshold = 32769,
    k_attackTime = 32770,
    k_releaseTime = 32771,
    k_bypass = 32772,
    k_gainReductionLevel = 32773,
    k_label = 32774,
    k_gainReduction = 32775,
    k_allGainReduction = 32776,
    k_numChannels = 32777
  }

}
