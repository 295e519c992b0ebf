/*
 * Gives numeric identifiers, counting up from 32768, to this interface's attributes. The same
 * number can mean different things in different enums, so a value is only meaningful together with
 * its enum type.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AGCInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_limiter = 32769,
		k_speech = 32770,
		k_bypass = 32771,
		k_holdTime = 32772,
		k_maxGain = 32773,
		k_maxAtten = 32774,
		k_maxGainRate = 32775,
		k_targetLevel = 32776,
		k_minThreshold = 32777,
		k_minSnr = 32778,
		k_gainLevel = 32779,
		k_inputLevel = 32780,
		k_limiterActive = 32781,
		k_agcActive = 32782,
		k_sideChainLevel = 32783,
		k_noiseFloorLevel = 32784,
		k_snrLevel = 32785,
		k_meters = 32786,
		k_channelMeters = 32787,
		k_allChannelMeters = 32788,
		/// <summary>
		/// Here channel count is 32789, while most of the input and output enums put it at 32769.
		/// </summary>
		k_numChannels = 32789,
		k_voiceDetect = 32790,
		k_allVoiceDetect = 32791,
	}
}
