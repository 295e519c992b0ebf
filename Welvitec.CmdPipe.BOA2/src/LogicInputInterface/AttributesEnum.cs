/*
 * Logic input attribute IDs, consecutive from k_config at 32768 to k_label at 32771.
 */
namespace Welvitec.CmdPipe.BOA2.LogicInputInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numInputs = 32769,
    k_invert = 32770,
    k_label = 32771
  }

}
