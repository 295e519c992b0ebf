/*
 * Declares enumerations for switch ports: MSRP listener state and traffic class, PTP port role,
 * LLDP port info fields, port roles, port statistic counters and talker status codes. Every enum
 * here uses 0 for either an INVALID_ member or, in TalkerStatusCode, e_TalkerStatusNone. An unset
 * value of any of these types therefore reads as invalid or none.
 */
namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    /// <summary>
    /// Orders its failure states opposite to AvbDefs.ListenerState. Ready failed is 2 and asking
    /// failed is 3 here, the reverse of the order there, so converting between the two by numeric
    /// cast would swap them.
    /// </summary>
    public enum MSRPListenerState
    {
        INVALID_MSRPLISTENERSTATE = 0,
        eMSRP_LISTENER_READY = 1,
        eMSRP_LISTENER_READY_FAILED = 2,
        eMSRP_LISTENER_ASKING_FAILED = 3,
        eMSRP_LISTENER_UNKNOWN_STATE = 4
    }
    public enum MSRPTrafficClass
    {
        INVALID_MSRPTRAFFICCLASS = 0,
        MSRP_CLASS_A = 1,
        MSRP_CLASS_B = 2
    }
    public enum PTPPortRole
    {
        INVALID_PTPPORTROLE = 0,
        PTP_PORT_DISABLED = 1,
        PTP_PORT_MASTER = 2,
        PTP_PORT_SLAVE = 3,
        PTP_PORT_PASSIVE = 4,
        PTP_PORT_UNKNOWN_ROLE = 5
    }
    public enum PortInfoType
    {
        INVALID_PORTINFOTYPE = 0,
        LLDP_MANUFACTURER = 1,
        LLDP_SERIAL = 2,
        LLDP_HOSTNAME = 3,
        LLDP_DESCRIPTION = 4,
        LLDP_MODELNAME = 5,
        LLDP_PORTNAME = 6
    }
    public enum PortRoleType
    {
        INVALID_PORTROLETYPE = 0,
        PORT_ROLE_UNKNOWN = 1,
        PORT_ROLE_DANTE_PLUS_AVB = 2,
        PORT_ROLE_AVB_ONLY = 3,
        PORT_ROLE_DANTE_ONLY = 4,
        PORT_ROLE_CONTROL_ONLY = 5,
        PORT_ROLE_AUTO = 6
    }
    public enum PortStatisticType
    {
        INVALID_PORTSTATISTICTYPE = 0,
        RX_PACKETS = 1,
        TX_PACKETS = 2,
        RX_MULTICAST_PACKETS = 3,
        TX_MULTICAST_PACKETS = 4,
        RX_BAD_PACKETS = 5,
        TX_BAD_PACKETS = 6,
        PORT_DOWN_COUNTER = 7,
        PORT_UP_COUNTER = 8
    }
    /// <summary>
    /// Matches the AvbDefs TalkerStatusCode through e_TalkerStatusActive = 20. It then adds
    /// e_TalkerStatusUnknown = 21 and moves the count member to 22, so the value 21 means unknown
    /// here but is the count in the AvbDefs enum.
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
        e_TalkerStatusUnknown = 21,
        e_NumTalkerStatusCodes = 22
    }
}
