/*
 * Declares scheduler attribute codes from 32768 to 32773 and service codes from 4097 to 4100. It
 * also declares a schedule type enum with INVALID_SCHEDULETYPE at 0 and MONTHLY at 4.
 */
namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_event = 32769,
		k_eventRange = 32770,
		k_allEvents = 32771,
		k_schedulablePresets = 32772,
		k_briefEvents = 32773
	}

	public enum ScheduleType
	{
		INVALID_SCHEDULETYPE,
		SINGLE,
		DAILY,
		WEEKLY,
		MONTHLY
	}

	public enum ServicesEnum
	{
		k_addEvent = 4097,
		k_removeEvent = 4098,
		k_testEvent = 4099,
		k_enableEvent = 4100
	}
}
