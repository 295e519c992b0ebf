/*
 * Declares implicitly numbered enums for display, LED, card, fault and status state, each counting
 * from 0 so that its first listed member is its default value.
 */
namespace Welvitec.CmdPipe.BOA2.DisplayDevice
{
	public enum AutoSetupLedState
	{
		AUTO_SETUP_NONE,
		AUTO_SETUP_NEEDED,
		AUTO_SETUP_IN_PROGRESS,
		AUTO_SETUP_SUCCEEDED,
		AUTO_SETUP_FAILED
	}

	public enum CardType
	{
		INVALID_CARDTYPE,
		CARDTYPE_GENERIC,
		CARDTYPE_AVB,
		CARDTYPE_DAN,
		CARDTYPE_LCM,
		CARDTYPE_VOIP
	}

	public enum DeviceStatusType
	{
		DEVICE_STATUS_WAITING_FOR_CONFIG,
		DEVICE_STATUS_READY
	}

	public enum DisplayTestModeType
	{
		DISPLAY_NORMAL,
		DISPLAY_ALL_PIXELS_ON,
		DISPLAY_CHECKERBOARD,
		DISPLAY_INTERACTIVE_TEST,
		DISPLAY_ALIGNMENT_TEST,
		DISPLAY_REPEATING_PATTERN_LED_TEST
	}

	/// <summary>
	/// Unlike CardType and InterruptReasonType, this enum has no INVALID entry, so an unset value
	/// reads as FAULT_NONE.
	/// </summary>
	public enum FaultSeverity
	{
		FAULT_NONE,
		FAULT_MAJOR,
		FAULT_MINOR
	}

	public enum InterruptReasonType
	{
		INVALID_INTERRUPTREASONTYPE,
		INTERRUPT_FAULT_HOSTNAME,
		INTERRUPT_LOCATE_MODE,
		INTERRUPT_NETWORK_INTERFACE,
		INTERRUPT_CARD
	}

	public enum LedColor
	{
		LED_OFF,
		LED_RED,
		LED_GREEN,
		LED_YELLOW
	}
}
