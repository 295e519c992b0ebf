/*
 * Attribute IDs run from 32768 to 32772. The two other enums count up from an INVALID member at 0,
 * so CUSTOM_ACOUSTICS is 6, right after PERFECT at 5.
 */
namespace Welvitec.CmdPipe.BOA2.ParleProcessingInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_roomAcoustics = 32769,
    k_mute = 32770,
    k_roomAcousticPresets = 32771,
    k_roomAcousticsWithoutPublishing = 32772
  }

  public enum MicType
  {
    INVALID_MICTYPE,
    TCM_1,
    TCM_X,
    TTM_X
  }

  public enum RoomAcousticsType
  {
    INVALID_ROOMACOUSTICSTYPE,
    POOR,
    FAIR,
    GOOD,
    GREAT,
    PERFECT,
    CUSTOM_ACOUSTICS
  }

}
