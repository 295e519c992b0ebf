/*
 * Here k_state takes 32768 and k_config is 32769, unlike most AttributesEnum types.
 */
namespace Welvitec.CmdPipe.BOA2.LogicMeterInterface
{
  public enum AttributesEnum
  {
    k_state = 32768,
    k_config = 32769,
    k_states = 32770,
    k_label = 32771,
    k_numChannels = 32772
  }

}
