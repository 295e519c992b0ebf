/*
 * Declares dialer codes: attributes numbered from 32768, services from 4097, and three implicitly
 * numbered enums. Of the three, only UiAction starts with an INVALID member. CallState and
 * UIPrompt have no such member, so their first named entry is 0 and is the default value of the
 * type.
 */
namespace Welvitec.CmdPipe.BOA2.DialerInterface
{
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
		k_speedDialNum = 32770,
		k_speedDialLabel = 32771,
		k_autoAnswer = 32772,
		k_lastNum = 32773,
		k_callState = 32774,
		k_displayNameLabel = 32775,
		k_lineLabel = 32776,
		k_dndEnable = 32777
	}

	/// <summary>
	/// Names run one ahead of values: DUMMY_1 is 0 and DUMMY_50 is 49. DUMMY_LAST is 50, the number
	/// of entries before it.
	/// </summary>
	public enum CallState
	{
		DUMMY_1,
		DUMMY_2,
		DUMMY_3,
		DUMMY_4,
		DUMMY_5,
		DUMMY_6,
		DUMMY_7,
		DUMMY_8,
		DUMMY_9,
		DUMMY_10,
		DUMMY_11,
		DUMMY_12,
		DUMMY_13,
		DUMMY_14,
		DUMMY_15,
		DUMMY_16,
		DUMMY_17,
		DUMMY_18,
		DUMMY_19,
		DUMMY_20,
		DUMMY_21,
		DUMMY_22,
		DUMMY_23,
		DUMMY_24,
		DUMMY_25,
		DUMMY_26,
		DUMMY_27,
		DUMMY_28,
		DUMMY_29,
		DUMMY_30,
		DUMMY_31,
		DUMMY_32,
		DUMMY_33,
		DUMMY_34,
		DUMMY_35,
		DUMMY_36,
		DUMMY_37,
		DUMMY_38,
		DUMMY_39,
		DUMMY_40,
		DUMMY_41,
		DUMMY_42,
		DUMMY_43,
		DUMMY_44,
		DUMMY_45,
		DUMMY_46,
		DUMMY_47,
		DUMMY_48,
		DUMMY_49,
		DUMMY_50,
		DUMMY_LAST
	}

	/// <summary>
	/// Consecutive from k_speedDial at 4097 to k_testNormRules at 4114, which makes 18 services.
	/// </summary>
	public enum ServicesEnum
	{
		k_speedDial = 4097,
		k_redial = 4098,
		k_end = 4099,
		k_flash = 4100,
		k_send = 4101,
		k_dial = 4102,
		k_dtmf = 4103,
		k_answer = 4104,
		k_lconf = 4105,
		k_resume = 4106,
		k_hold = 4107,
		k_featureKey = 4108,
		k_callAppearance = 4109,
		k_offHook = 4110,
		k_onHook = 4111,
		k_leaveConf = 4112,
		k_transfer = 4113,
		k_testNormRules = 4114
	}

	/// <summary>
	/// Likewise UI_PROMPT_1 is 0 and UI_PROMPT_50 is 49. With no INVALID entry, an unset UIPrompt
	/// reads as UI_PROMPT_1.
	/// </summary>
	public enum UIPrompt
	{
		UI_PROMPT_1,
		UI_PROMPT_2,
		UI_PROMPT_3,
		UI_PROMPT_4,
		UI_PROMPT_5,
		UI_PROMPT_6,
		UI_PROMPT_7,
		UI_PROMPT_8,
		UI_PROMPT_9,
		UI_PROMPT_10,
		UI_PROMPT_11,
		UI_PROMPT_12,
		UI_PROMPT_13,
		UI_PROMPT_14,
		UI_PROMPT_15,
		UI_PROMPT_16,
		UI_PROMPT_17,
		UI_PROMPT_18,
		UI_PROMPT_19,
		UI_PROMPT_20,
		UI_PROMPT_21,
		UI_PROMPT_22,
		UI_PROMPT_23,
		UI_PROMPT_24,
		UI_PROMPT_25,
		UI_PROMPT_26,
		UI_PROMPT_27,
		UI_PROMPT_28,
		UI_PROMPT_29,
		UI_PROMPT_30,
		UI_PROMPT_31,
		UI_PROMPT_32,
		UI_PROMPT_33,
		UI_PROMPT_34,
		UI_PROMPT_35,
		UI_PROMPT_36,
		UI_PROMPT_37,
		UI_PROMPT_38,
		UI_PROMPT_39,
		UI_PROMPT_40,
		UI_PROMPT_41,
		UI_PROMPT_42,
		UI_PROMPT_43,
		UI_PROMPT_44,
		UI_PROMPT_45,
		UI_PROMPT_46,
		UI_PROMPT_47,
		UI_PROMPT_48,
		UI_PROMPT_49,
		UI_PROMPT_50
	}

	public enum UiAction
	{
		INVALID_UIACTION,
		UI_CLEAR_STATUS,
		UI_DISPLAY_STATUS
	}
}
