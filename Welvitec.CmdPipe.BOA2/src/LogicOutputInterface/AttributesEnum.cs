/*
 * Logic output attribute IDs, consecutive from 32768 to k_label at 32772.
 */
namespace Welvitec.CmdPipe.BOA2.LogicOutputInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numOutputs = 32769,
    k_power = 32770,
    k_invert = 32771,
    k_label = 32772
  }

}
