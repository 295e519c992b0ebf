/*
 * Declares five consecutive FIRFilter attribute codes, 32768 through 32772.
 */
namespace Welvitec.CmdPipe.BOA2.FIRFilterInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numFilterCoefs = 32769,
		k_filterCoefs = 32770,
		k_bypass = 32771,
		k_numChannels = 32772
	}
}
