/*
 * Peak limiter attribute IDs run from 32768 to 32774, with k_numChannels second at 32769.
 */
namespace Welvitec.CmdPipe.BOA2.PeakLimInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numChannels = 32769,
    k_bypass = 32770,
    k_threshold = 32771,
    k_releaseTime = 32772,
    k_activeLED = 32773,
    k_allActiveLEDs = 32774
  }

}
