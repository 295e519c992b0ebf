/*
 * Here k_config is 32771 rather than 32768 as in most AttributesEnum types, and k_setOutput is
 * 4097.
 */
namespace Welvitec.CmdPipe.BOA2.LogicDelayInterface
{
  public enum AttributesEnum
  {
    k_onDelayMs = 32768,
    k_offDelayMs = 32769,
    k_bypass = 32770,
    k_config = 32771,
    k_numChannels = 32772
  }

  public enum ServicesEnum
  {
    k_setOutput = 4097
  }

}
