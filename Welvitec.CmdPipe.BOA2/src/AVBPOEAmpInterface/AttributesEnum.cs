/*
 * Gives numeric identifiers, counting up from 32768, to this amplifier interface's attributes.
 * Unlike most of these enums, the channel count is not the second entry: it sits at 32774, after
 * the alarm and indicator entries.
 */
namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_ampMuteAll = 32769,
		k_ampWarning = 32770,
		k_ampFault = 32771,
		k_ampThermalFault = 32772,
		k_indicators = 32773,
		k_numChannels = 32774,
		k_mute = 32775,
		k_mutes = 32776,
		k_level = 32777,
		k_levels = 32778,
		k_minLevel = 32779,
		k_maxLevel = 32780,
		k_levelMinMax = 32781,
		k_levelPercent = 32782,
		k_invert = 32783,
		k_loadImpedance = 32784,
		k_clip = 32785,
		k_protection = 32786,
		k_disableProtection = 32787,
		k_ampBurst = 32788,
	}
}
