/*
 * Telephone interface enums: country codes, call state, auto-disconnect and auto-answer choices,
 * line fault conditions, hook state, UI actions and fault prompts. Every enum uses implicit
 * numbering with an INVALID_ member at 0, so default(T) is invalid and each value depends on its
 * position. Inserting or reordering members changes the numbers of every member after them.
 */
namespace Welvitec.CmdPipe.BOA2.TICommon
{
    /// <summary>
    /// Countries are numbered by position, from TI_COUNTRY_ARGENTINA at 1 to TI_COUNTRY_YEMEN at
    /// 72; TI_COUNTRY_USA is 71.
    /// </summary>
    public enum CountryCode
    {
        INVALID_COUNTRYCODE,
        TI_COUNTRY_ARGENTINA,
        TI_COUNTRY_AUSTRALIA,
        TI_COUNTRY_AUSTRIA,
        TI_COUNTRY_BAHRAIN,
        TI_COUNTRY_BELGIUM,
        TI_COUNTRY_BRAZIL,
        TI_COUNTRY_BULGARIA,
        TI_COUNTRY_CANADA,
        TI_COUNTRY_CHILE,
        TI_COUNTRY_CHINA,
        TI_COUNTRY_COLOMBIA,
        TI_COUNTRY_CROATIA,
        TI_COUNTRY_CYPRUS,
        TI_COUNTRY_CZECH_REPUBLIC,
        TI_COUNTRY_DENMARK,
        TI_COUNTRY_ECUADOR,
        TI_COUNTRY_EGYPT,
        TI_COUNTRY_EL_SALVADOR,
        TI_COUNTRY_FINLAND,
        TI_COUNTRY_FRANCE,
        TI_COUNTRY_GERMANY,
        TI_COUNTRY_GREECE,
        TI_COUNTRY_GUAM,
        TI_COUNTRY_HONG_KONG,
        TI_COUNTRY_HUNGARY,
        TI_COUNTRY_ICELAND,
        TI_COUNTRY_INDIA,
        TI_COUNTRY_INDONESIA,
        TI_COUNTRY_IRELAND,
        TI_COUNTRY_ISRAEL,
        TI_COUNTRY_ITALY,
        TI_COUNTRY_JAPAN,
        TI_COUNTRY_JORDAN,
        TI_COUNTRY_KAZAKHSTAN,
        TI_COUNTRY_KUWAIT,
        TI_COUNTRY_LATVIA,
        TI_COUNTRY_LEBANON,
        TI_COUNTRY_LUXEMBOURG,
        TI_COUNTRY_MACAO,
        TI_COUNTRY_MALAYSIA,
        TI_COUNTRY_MALTA,
        TI_COUNTRY_MEXICO,
        TI_COUNTRY_MOROCCO,
        TI_COUNTRY_NETHERLANDS,
        TI_COUNTRY_NEW_ZEALAND,
        TI_COUNTRY_NIGERIA,
        TI_COUNTRY_NORWAY,
        TI_COUNTRY_OMAN,
        TI_COUNTRY_PAKISTAN,
        TI_COUNTRY_PERU,
        TI_COUNTRY_PHILIPPINES,
        TI_COUNTRY_POLAND,
        TI_COUNTRY_PORTUGAL,
        TI_COUNTRY_ROMANIA,
        TI_COUNTRY_RUSSIA,
        TI_COUNTRY_SAUDI_ARABIA,
        TI_COUNTRY_SINGAPORE,
        TI_COUNTRY_SLOVAKIA,
        TI_COUNTRY_SLOVENIA,
        TI_COUNTRY_SOUTH_AFRICA,
        TI_COUNTRY_SOUTH_KOREA,
        TI_COUNTRY_SPAIN,
        TI_COUNTRY_SWEDEN,
        TI_COUNTRY_SWITZERLAND,
        /// <summary>
        /// Holds value 65; removing it would move TI_COUNTRY_TAIWAN from 66 to 65 and shift every
        /// later country down by one.
        /// </summary>
        UNUSED_TI_COUNTRY_SYRIA,
        TI_COUNTRY_TAIWAN,
        TI_COUNTRY_TBR21,
        TI_COUNTRY_THAILAND,
        TI_COUNTRY_UAE,
        TI_COUNTRY_UNITED_KINGDOM,
        TI_COUNTRY_USA,
        TI_COUNTRY_YEMEN,
    }
    /// <summary>
    /// Call states run from TI_CALL_STATE_IDLE at 1 to TI_CALL_STATE_CONNECTED_MUTED at 14; the
    /// three off-hook wait states are 9, 10 and 11.
    /// </summary>
    public enum TICallState
    {
        INVALID_TICALLSTATE,
        TI_CALL_STATE_IDLE,
        TI_CALL_STATE_DIALING,
        TI_CALL_STATE_RINGBACK,
        TI_CALL_STATE_BUSY_TONE,
        TI_CALL_STATE_ERROR_TONE,
        TI_CALL_STATE_CONNECTED,
        TI_CALL_STATE_RINGING,
        TI_CALL_STATE_DROPPED,
        TI_CALL_STATE_OFF_HOOK_WAIT1,
        TI_CALL_STATE_OFF_HOOK_WAIT2,
        TI_CALL_STATE_OFF_HOOK_WAIT3,
        TI_CALL_STATE_INIT,
        TI_CALL_STATE_FAULT,
        TI_CALL_STATE_CONNECTED_MUTED,
    }
    /// <summary>
    /// AD_LOOP_DROP_PLUS_CALL_PROGRESS (4) is its own member, not a bit combination of AD_LOOP_DROP
    /// (2) and AD_CALL_PROGRESS (3), since the enum has no Flags attribute.
    /// </summary>
    public enum AutoDisconnectType
    {
        INVALID_AUTODISCONNECTTYPE,
        AD_NONE,
        AD_LOOP_DROP,
        AD_CALL_PROGRESS,
        AD_LOOP_DROP_PLUS_CALL_PROGRESS,
    }
    /// <summary>
    /// Each member's value equals its ring count: AA_ONE_RING is 1 and AA_FIVE_RINGS is 5.
    /// </summary>
    public enum AutoAnswerCount
    {
        INVALID_AUTOANSWERCOUNT,
        AA_ONE_RING,
        AA_TWO_RINGS,
        AA_THREE_RINGS,
        AA_FOUR_RINGS,
        AA_FIVE_RINGS,
    }
    /// <summary>
    /// Matches TIPrompt by number: LINE_NO_FAULT and FAULT_NONE are both 1, and
    /// LINE_POLARITY_REVERSAL_FAULT and FAULT_POLARITY_REVERSAL are both 6.
    /// </summary>
    public enum FaultConditionType
    {
        INVALID_FAULTCONDITIONTYPE,
        LINE_NO_FAULT,
        LINE_OVERCURRENT_FAULT,
        LINE_UNDERVOLTAGE_FAULT,
        LINE_UNDERCURRENT_FAULT,
        LINE_OVERVOLTAGE_FAULT,
        LINE_POLARITY_REVERSAL_FAULT,
    }
    /// <summary>
    /// OFFHOOK is listed first, so OFFHOOK is 1 and ONHOOK is 2.
    /// </summary>
    public enum HookStateType
    {
        INVALID_HOOKSTATETYPE,
        OFFHOOK,
        ONHOOK,
    }
    public enum UiAction
    {
        INVALID_UIACTION,
        UI_CLEAR_STATUS,
        UI_DISPLAY_STATUS,
    }
    /// <summary>
    /// Reordering this enum or FaultConditionType would break the one-to-one numeric match between
    /// them.
    /// </summary>
    public enum TIPrompt
    {
        INVALID_TIPROMPT,
        FAULT_NONE,
        FAULT_OVERCURRENT,
        FAULT_UNDERVOLTAGE,
        FAULT_UNDERCURRENT,
        FAULT_OVERVOLTAGE,
        FAULT_POLARITY_REVERSAL,
    }
}
