/*
 * Declares Ducker attribute codes as consecutive explicit values from k_config at 32768 to
 * k_numChannels at 32791, 24 entries in all. A new entry takes 32792 so that no two names share a
 * value.
 */
namespace Welvitec.CmdPipe.BOA2.DuckerInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_threshold = 32769,
		k_attackTime = 32770,
		k_releaseTime = 32771,
		k_detectorAttackTime = 32772,
		k_detectorReleaseTime = 32773,
		k_duckingLevel = 32774,
		k_inputLevel = 32775,
		k_senseLevel = 32776,
		k_inputMute = 32777,
		k_senseMute = 32778,
		k_mixSense = 32779,
		k_bypass = 32780,
		k_logicInEnable = 32781,
		k_logicInInvert = 32782,
		k_logicOutEnable = 32783,
		k_logicOutInvert = 32784,
		k_duckingLevelPercent = 32785,
		k_inputLevelPercent = 32786,
		k_senseLevelPercent = 32787,
		k_minInputLevel = 32788,
		k_maxInputLevel = 32789,
		k_inputLevelMinMax = 32790,
		k_numChannels = 32791
	}
}
