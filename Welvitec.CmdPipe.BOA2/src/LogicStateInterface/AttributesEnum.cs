/*
 * k_state is 32768 and k_config is 32769, the same order as in the logic meter attributes.
 */
namespace Welvitec.CmdPipe.BOA2.LogicStateInterface
{
  public enum AttributesEnum
  {
    k_state = 32768,
    k_config = 32769,
    k_label = 32770,
    k_states = 32771,
    k_numChannels = 32772
  }

}
