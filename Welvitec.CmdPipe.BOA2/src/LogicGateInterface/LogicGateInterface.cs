/*
 * Attribute IDs run from 32768 to 32770. GateType counts up from INVALID_GATETYPE at 0, so BUFFER
 * is 7.
 */
namespace Welvitec.CmdPipe.BOA2.LogicGateInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numInputs = 32769,
    k_numOutputs = 32770
  }

  public enum GateType
  {
    INVALID_GATETYPE,
    NOT,
    AND,
    OR,
    NOR,
    NAND,
    XOR,
    BUFFER
  }

}
