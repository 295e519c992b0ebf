namespace AVBCommon
{
    /// <summary>
    /// Enum that contains the ranges for the various stream id suffixes
    /// </summary>
    public enum AVBStreamIdSuffixRanges
    {
        /// <summary> Lower bound of the software explicit range</summary>
        AVB_STREAM_ID_SUFFIX_SW_EXPLICIT_MIN = 0,
        /// <summary> Upper bound of the software explicit range</summary>
        AVB_STREAM_ID_SUFFIX_SW_EXPLICIT_MAX = 32767,
        /// <summary> Lower bound of the firmware dynamic range</summary>
        AVB_STREAM_ID_SUFFIX_FW_DYNAMIC_MIN = 32768,
        /// <summary> Upper bound of the firmware dynamic range</summary>
        AVB_STREAM_ID_SUFFIX_FW_DYNAMIC_MAX = 49151,
        /// <summary> Lower bound of the software implicit range</summary>
        AVB_STREAM_ID_SUFFIX_SW_IMPLICIT_MIN = 49152,
        /// <summary> Upper bound of the software implicit range</summary>
        AVB_STREAM_ID_SUFFIX_SW_IMPLICIT_MAX = 65435,
        /// <summary> Lower bound of the software/firmware misc MAC addresses</summary>
        AVB_STREAM_ID_SUFFIX_SWFW_MISC_MIN = 65436,
        /// <summary> Upper bound of the software/firmware misc MAC addresses</summary>
        AVB_STREAM_ID_SUFFIX_SWFW_MISC_MAX = 65535,
    }
}
