/*
 * Gives numeric identifiers, counting up from 32768, to this input interface's attributes.
 */
namespace Welvitec.CmdPipe.BOA2.AECInputInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
		k_gain = 32770,
		k_phantomPower = 32771,
		k_peak = 32772,
		k_peaks = 32773,
		k_phantomPowers = 32774,
	}
}
