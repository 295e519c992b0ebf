/*
 * Declares five consecutive fault attribute codes, 32768 through 32772.
 */
namespace Welvitec.CmdPipe.BOA2.Faults
{
	public enum AttributesEnum
	{
		k_testFault = 32768,
		k_indicatorIdList = 32769,
		k_indicatorList = 32770,
		k_deviceIndicatorList = 32771,
		k_faultStateChange = 32772
	}
}
