/*
 * Declares DynamicEQ attribute codes, consecutive from 32768 to 32780, and a threshold mode enum
 * whose first member, INVALID_THRESHOLDMODE at 0, is its default.
 */
namespace Welvitec.CmdPipe.BOA2.DynamicEQInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_bypassAll = 32769,
		k_bypass = 32770,
		k_enabled = 32771,
		k_softKnee = 32772,
		k_mode = 32773,
		k_maxGain = 32774,
		k_frequency = 32775,
		k_frequencyMaxGain = 32776,
		k_bandwidth = 32777,
		k_threshold = 32778,
		k_currentGain = 32779,
		k_currentGains = 32780
	}

	public enum ThresholdMode
	{
		INVALID_THRESHOLDMODE,
		MODE_BELOW,
		MODE_ABOVE
	}
}
