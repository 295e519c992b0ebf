/*
 * Attribute IDs run from 32768 to 32776. NoiseType counts up from INVALID_NOISETYPE at 0, so WHITE
 * is 1 and PINK is 2.
 */
namespace Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_type = 32769,
    k_level = 32770,
    k_mute = 32771,
    k_levelPercent = 32772,
    k_minLevel = 32773,
    k_maxLevel = 32774,
    k_levelMinMax = 32775,
    k_numChannels = 32776
  }

  public enum NoiseType
  {
    INVALID_NOISETYPE,
    WHITE,
    PINK
  }

}
