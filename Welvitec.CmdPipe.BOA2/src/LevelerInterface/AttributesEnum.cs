/*
 * Leveler attribute IDs run from 32768 to 32776, and k_gainReduction (32774) and
 * k_allGainReduction (32775) are separate IDs.
 */
namespace Welvitec.CmdPipe.BOA2.LevelerInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_threshold = 32769,
    k_responseTime = 32770,
    k_bypass = 32771,
    k_gainReductionLevel = 32772,
    k_label = 32773,
    k_gainReduction = 32774,
    k_allGainReduction = 32775,
    k_numChannels = 32776
  }

}
