namespace Welvitec.CmdPipe.BOA2.Faults
{
    /// <summary>
    /// Identifiers for Indicator attributes. A Constant value of INVALID_INDICATORID is returned for an unknown or unhandled Indicator.
    /// </summary>
    public enum IndicatorId
    {
        /// <summary>
        /// Zero is the invalid marker, so a default IndicatorId never reads as a real indicator
        /// state.
        /// </summary>
        INVALID_INDICATORID = 0,
        INDICATOR_MAJOR_IN_DEVICE = 1,
        INDICATOR_MINOR_IN_DEVICE = 2,
        INDICATOR_MAJOR_IN_SYSTEM = 3,
        INDICATOR_MINOR_IN_SYSTEM = 4,
        INDICATOR_NONE_IN_DEVICE = 5,
    }
}
