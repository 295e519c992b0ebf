/*
 * Attribute IDs run from 32768 to 32771, and unlike HWFIRFilterInterface there is no
 * k_numChannels.
 */
namespace Welvitec.CmdPipe.BOA2.MRFIRFilterInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numFilterCoefs = 32769,
    k_filterCoefs = 32770,
    k_bypass = 32771
  }

}
