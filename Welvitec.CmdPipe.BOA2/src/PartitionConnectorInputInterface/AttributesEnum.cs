/*
 * Input connector attribute IDs run from 32768 to 32773, with k_format at 32770.
 */
namespace Welvitec.CmdPipe.BOA2.PartitionConnectorInputInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_streamName = 32769,
    k_format = 32770,
    k_streamIdSuffix = 32771,
    k_primaryMacAddr = 32772,
    k_secondaryMacAddr = 32773
  }

}
