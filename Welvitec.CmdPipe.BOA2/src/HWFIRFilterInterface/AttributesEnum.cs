/*
 * Attribute IDs for this interface, consecutive from 32768 through 32772.
 */
namespace Welvitec.CmdPipe.BOA2.HWFIRFilterInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numFilterCoefs = 32769,
    k_filterCoefs = 32770,
    k_bypass = 32771,
    k_numChannels = 32772
  }

}
