/*
 * Gives numeric identifiers, counting up from 32768, to this stream input's attributes. Its peak
 * entries move stream and format ids higher than in the output enum.
 */
namespace Welvitec.CmdPipe.BOA2.AVB17221InputInterface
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
		k_peak = 32776,
		k_peaks = 32777,
		k_streamActive = 32778,
		k_format = 32779,
		k_useCableRedundancy = 32780,
		k_levelPercent = 32781,
		k_levelMinMax = 32782,
	}
}
