/*
 * Attribute IDs run from 32768 to k_numOutputs at 32776, with separate input and output counts,
 * and the services are k_startSequence at 4097 and k_stopSequence at 4098.
 */
namespace Welvitec.CmdPipe.BOA2.LogicSequenceInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_label = 32769,
    k_durationOn = 32770,
    k_durationOff = 32771,
    k_sequenceCount = 32772,
    k_active = 32773,
    k_indefinite = 32774,
    k_numInputs = 32775,
    k_numOutputs = 32776
  }

  public enum ServicesEnum
  {
    k_startSequence = 4097,
    k_stopSequence = 4098
  }

}
