/*
 * Pass filter attribute IDs run from 32768 to 32776. k_filterTypeSlope (32773) is separate from
 * k_filterType and k_slope.
 */
namespace Welvitec.CmdPipe.BOA2.PassFilterInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_maxSlope = 32769,
    k_passType = 32770,
    k_frequency = 32771,
    k_bypass = 32772,
    k_filterTypeSlope = 32773,
    k_filterType = 32774,
    k_slope = 32775,
    k_numChannels = 32776
  }

}
