/*
 * Output connector attribute IDs, where k_format is 32772 rather than 32770 as on the input side.
 */
namespace Welvitec.CmdPipe.BOA2.PartitionConnectorOutputInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_streamName = 32769,
    k_networkDelay = 32770,
    k_streamIdSuffix = 32771,
    k_format = 32772
  }

}
