/*
 * Declares attribute codes from 32768 to 32772 and two mode enums. In both mode enums the INVALID
 * entry is 0, and the OFF, LOW, MED and HIGH levels follow as 1 through 4.
 */
namespace Welvitec.CmdPipe.BOA2.ENRDInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
		k_nrdMode = 32770,
		k_deverbStrength = 32771,
		k_bypass = 32772
	}

	public enum DeverbMode
	{
		INVALID_DEVERBMODE,
		DEVERB_OFF,
		DEVERB_LOW,
		DEVERB_MED,
		DEVERB_HIGH
	}

	public enum NoiseReductionMode
	{
		INVALID_NOISEREDUCTIONMODE,
		ENRD_OFF,
		ENRD_LOW,
		ENRD_MED,
		ENRD_HIGH
	}
}
