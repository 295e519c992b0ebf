/*
 * Level-control attribute IDs run from 32768 to 32783 (k_digitalMicGain), and the one service,
 * k_stepAndClipLevel, is 4097. Every value is set explicitly, so reordering the members changes no
 * ID.
 */
namespace Welvitec.CmdPipe.BOA2.LevelControlInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numChannels = 32769,
    k_ganged = 32770,
    k_level = 32771,
    k_levels = 32772,
    k_minLevel = 32773,
    k_maxLevel = 32774,
    k_mute = 32775,
    k_mutes = 32776,
    k_rampStep = 32777,
    k_rampInterval = 32778,
    k_useRamping = 32779,
    k_levelPercent = 32780,
    k_label = 32781,
    k_levelMinMax = 32782,
    k_digitalMicGain = 32783
  }

  public enum ServicesEnum
  {
    k_stepAndClipLevel = 4097
  }

}
