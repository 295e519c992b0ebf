/*
 * Declares DtmfDecode attribute codes, consecutive from 32768 to 32776, and a single service code,
 * 4097.
 */
namespace Welvitec.CmdPipe.BOA2.DtmfDecodeInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_enableLogic = 32769,
		k_outputMinLevel = 32770,
		k_outputMaxLevel = 32771,
		k_outputLevel = 32772,
		k_squelchGain = 32773,
		k_dtmfs = 32774,
		k_outputLevelPercent = 32775,
		k_numChannels = 32776
	}

	public enum ServicesEnum
	{
		k_clear = 4097
	}
}
