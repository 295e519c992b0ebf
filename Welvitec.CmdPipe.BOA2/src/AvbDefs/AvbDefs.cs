/*
 * Groups the AVB port, event, error, listener and talker status enumerations, giving every member
 * an explicit value so that reordering members leaves each number unchanged. Several enums end in
 * a count member (PORT_NUM_STATES, UPDATE_NUM_STATES, e_NumListenerStates,
 * e_NumTalkerStatusCodes). Its value equals the number of members before it, so it can serve as an
 * exclusive upper bound in range checks. Each enum starts at 0, so a default value of any of these
 * types reads as its first member.
 */
namespace Welvitec.CmdPipe.BOA2.AvbDefs
{
    public enum AvbPortState
    {
        PORT_LINK_DOWN = 0,
        PORT_LINK_10_MBIT = 1,
        PORT_LINK_100_MBIT = 2,
        PORT_LINK_1_GBIT = 3,
        PORT_LINK_10_GBIT = 4,
        PORT_LINK_UNSUPPORTED = 5,
        /// <summary>
        /// Equals six, the count of port states 0 to 5. A raw value v names a state only when 0
        /// &lt;= v &lt; PORT_NUM_STATES, so 6 itself is not a state.
        /// </summary>
        PORT_NUM_STATES = 6,
    }
    public enum ErrorCode
    {
        e_EC_SUCCESS = 0,
        e_EC_MALFORMED_REQUEST = 1,
        e_EC_CAUGHT_EXCEPTION = 2,
        e_EC_INVALID_CLASS_CODE = 3,
        e_EC_INVALID_INSTANCE = 4,
        e_EC_INVALID_SERVICE_CODE = 5,
        e_EC_INVALID_ATTRIBUTE_CODE = 6,
        e_EC_INVALID_PARAMETER = 7,
        e_EC_UNREGISTERED_CLIENT = 8,
        e_EC_UPDATE_ALREADY_IN_PROGRESS = 9,
        e_EC_UPDATE_NOT_IN_PROGRESS = 10,
        e_EC_CORRUPT_IMAGE = 11,
        e_EC_NOT_EXECUTED = 12,
        e_EC_INCOMPATIBLE_REQUEST = 13,
        e_EC_SERVICE_NOT_SUPPORTED = 14,
        e_EC_ATTRIBUTE_NOT_SUPPORTED = 15,
    }
    /// <summary>
    /// Shares names with ErrorCode but not numbers. Corrupt image is 1 here and 11 in ErrorCode,
    /// and not executed is 2 here and 12 there, so a value cannot be cast directly from one enum to
    /// the other.
    /// </summary>
    public enum FirmwareUpdateExecutionState
    {
        UPDATE_SUCCESS = 0,
        UPDATE_CORRUPT_IMAGE = 1,
        UPDATE_NOT_EXECUTED = 2,
        UPDATE_NUM_STATES = 3,
    }
    public enum ListenerState
    {
        e_ListenerStateNone = 0,
        e_ListenerStateReady = 1,
        e_ListenerStateAskingFailed = 2,
        e_ListenerStateReadyFailed = 3,
        e_NumListenerStates = 4,
    }
    public enum ListenerStreamEventSubType
    {
        LS_STREAM_ESTABLISHED = 0,
        LS_STREAM_LOST = 1,
        LS_SEQUENCE_ERROR = 2,
        LS_PRESENTATION_RESET = 3,
        LS_DBS_ERROR = 4,
    }
    public enum MsrpVersion
    {
        e_NOT_SUPPORTED = 0,
        e_DRAFT_5_AUTO = 1,
        e_FINAL_2011 = 2,
    }
    public enum PtpEventSubType
    {
        PTP_EVENT_HEARTBEAT = 0,
        PTP_EVENT_GM_CHANGE = 1,
        PTP_EVENT_RTC_LOCK = 2,
        PTP_EVENT_RTC_UNLOCK = 3,
    }
    public enum QueueOverflowPolicy
    {
        e_DISCARD_OLDEST = 0,
        e_DISCARD_NEWEST = 1,
    }
    /// <summary>
    /// Ends at e_NumTalkerStatusCodes = 21. The switch shared types declare an enum with the same
    /// name that adds an unknown code at 21 and moves its count member to 22.
    /// </summary>
    public enum TalkerStatusCode
    {
        e_TalkerStatusNone = 0,
        e_InsufficientBandwidth = 1,
        e_InsufficientBridgeResources = 2,
        e_InsufficientBandwidthForTrafficClass = 3,
        e_StreamIDInUse = 4,
        e_StreamDestinationIdInUse = 5,
        e_StreamPreemptedByHigherRank = 6,
        e_ReportedLatencyHasChanged = 7,
        e_EgressPortIsNotAVBCapable = 8,
        e_UseADifferentDesinationAddress = 9,
        e_OutOfMsrpResources = 10,
        e_OutOfMMRPResources = 11,
        e_CantStoreDestinationAddress = 12,
        e_RequestedPriorityIsNotSRClass = 13,
        e_MaxFrameSizeReached = 14,
        e_MaxFanInPortsLimitReached = 15,
        e_FirstValueChangedOnRegisteredStreamID = 16,
        e_VLANBLockedOnThisEgressPort = 17,
        e_VLANTaggingIsDisabledOnThisEgressPort = 18,
        e_SRClassPriorityMissmatch = 19,
        e_TalkerStatusActive = 20,
        e_NumTalkerStatusCodes = 21,
    }
}
