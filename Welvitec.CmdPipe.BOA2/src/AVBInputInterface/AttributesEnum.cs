/*
 * Gives numeric identifiers, counting up from 32768, to this stream input's attributes, including
 * the stream id suffix and the two MAC address entries.
 */
namespace Welvitec.CmdPipe.BOA2.AVBInputInterface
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
		k_format = 32778,
		k_streamIdSuffix = 32779,
		k_primaryMacAddr = 32780,
		k_secondaryMacAddr = 32781,
		k_levelPercent = 32782,
		k_levelMinMax = 32783,
	}
}
