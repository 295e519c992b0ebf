/*
 * Attribute IDs start at 32768, and k_invert (32771) and k_inverts (32772) are separate IDs.
 */
namespace Welvitec.CmdPipe.BOA2.InvertControlInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numChannels = 32769,
    k_ganged = 32770,
    k_invert = 32771,
    k_inverts = 32772,
    k_label = 32773
  }

}
