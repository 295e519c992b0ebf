/*
 * Attribute members count up from 32768 (k_config) to 32772 (k_logicIn), and service members from
 * 4097 (k_answer) to 4114 (k_deleteSpeedDialEntry), so the two sets never share a value. A cast to
 * int yields exactly these numbers.
 */
namespace Welvitec.CmdPipe.BOA2.HD1BlockInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_speedDialEntries = 32769,
    k_levelTarget = 32770,
    k_softButtons = 32771,
    k_logicIn = 32772
  }

  public enum ServicesEnum
  {
    k_answer = 4097,
    k_send = 4098,
    k_dial = 4099,
    k_end = 4100,
    k_redial = 4101,
    k_dtmf = 4102,
    k_conference = 4103,
    k_flash = 4104,
    k_callAppearance = 4105,
    k_toggleHold = 4106,
    k_getSpeedDialListForDevice = 4107,
    k_requestStatusUpdate = 4108,
    k_incVolume = 4109,
    k_decVolume = 4110,
    k_toggleMute = 4111,
    k_newSpeedDialEntry = 4112,
    k_softButtonLogicOut = 4113,
    k_deleteSpeedDialEntry = 4114
  }

}
