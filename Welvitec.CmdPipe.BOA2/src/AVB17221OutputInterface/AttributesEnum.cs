/*
 * Gives numeric identifiers, counting up from 32768, to this stream output's attributes. It has a
 * network delay entry and no peak entries.
 */
namespace Welvitec.CmdPipe.BOA2.AVB17221OutputInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
		k_level = 32770,
		k_mute = 32771,
		k_invert = 32772,
		k_minLevel = 32773,
		k_maxLevel = 32774,
		k_streamName = 32775,
		k_streamActive = 32776,
		k_format = 32777,
		k_networkDelay = 32778,
		k_useCableRedundancy = 32779,
		k_levelPercent = 32780,
		k_levelMinMax = 32781,
	}
}
