/*
 * Declares four consecutive attribute codes, 32768 through 32771.
 */
namespace Welvitec.CmdPipe.BOA2.ENRDLaunchInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_nrdMode = 32769,
		k_nlpMode = 32770,
		k_bypass = 32771
	}
}
