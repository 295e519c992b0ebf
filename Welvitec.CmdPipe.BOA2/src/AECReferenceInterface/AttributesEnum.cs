/*
 * Gives numeric identifiers to the two attributes of this reference interface.
 */
namespace Welvitec.CmdPipe.BOA2.AECReferenceInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
	}
}
