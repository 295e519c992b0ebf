/*
 * Gives numeric identifiers, counting up from 32768, to this interface's attributes. Configuration
 * and channel count come first, followed by the tuning settings, with meters last.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.ANCInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
		k_ambThreshold = 32770,
		k_rt60 = 32771,
		k_ratio = 32772,
		k_maxGain = 32773,
		k_responseTimeUp = 32774,
		k_responseTimeDown = 32775,
		k_bypass = 32776,
		k_meterResponseTime = 32777,
		k_clipThreshold = 32778,
		k_clipReleaseTime = 32779,
		k_noiseFloor = 32780,
		k_weighting = 32781,
		k_maxGainRateUp = 32782,
		k_maxGainRateDown = 32783,
		k_minGain = 32784,
		k_meters = 32785,
	}
}
