/*
 * Attribute IDs run from 32768 to 32776, and the services are k_startPulse at 4097 and k_stopPulse
 * at 4098. k_active and k_activeChannels are separate IDs.
 */
namespace Welvitec.CmdPipe.BOA2.LogicPulseInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_label = 32769,
    k_durationOn = 32770,
    k_durationOff = 32771,
    k_pulseCount = 32772,
    k_active = 32773,
    k_activeChannels = 32774,
    k_indefinite = 32775,
    k_numChannels = 32776
  }

  public enum ServicesEnum
  {
    k_startPulse = 4097,
    k_stopPulse = 4098
  }

}
