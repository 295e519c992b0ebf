namespace Welvitec.CmdPipe.BOA2.GraphicEqualizerInterface
{
    /// <summary>
    /// Identifiers for various Graphic Equalizer attributes. 
    /// </summary>
    public enum AttributesEnum
    {
        /// <summary>
        /// Graphic EQ Configuration
        /// </summary>
        k_config = 0x8000,
        /// <summary>
        /// Number of Frequency bands (read-only)
        /// </summary>
        k_numBands = 0x8001,
        /// <summary>
        /// Bypass all Bands
        /// </summary>
        k_bypassAll = 0x8002,
        /// <summary>
        /// Gain for all bands
        /// </summary>
        k_gainAll = 0x8003,
        /// <summary>
        /// Gain for a specific band
        /// </summary>
        k_gain = 0x8004,
        /// <summary>
        /// Boolean by-pass for a specific band
        /// </summary>
        k_bypass = 0x8005,
        /// <summary>
        /// These two values bound k_gain for a band. k_gainPercent is measured between them, so 50
        /// with a minimum of -12 and a maximum of 12 gives a gain of 0.
        /// </summary>
        k_minGain = 0x8006,
        /// <summary>
        /// When k_minGain and k_maxGain are equal, as in an all-pass band with both at 0.0,
        /// k_gainPercent cannot change the gain.
        /// </summary>
        k_maxGain = 0x8007,
        /// <summary>
        /// double; The k_gainPercent attribute of the GEQ is a number between the lower-and-upper limits of the filter gain that are adjustable by the user. In an all-pass filter, the lower-and-upper limits are both 0.0 meaning it does not offer any gain or cut at any frequency. In a passive filter, the lower limit is 0.0, and the upper limit is whatever-positive-value that the filter is capable of -- some are 12dB, some 24dB, sometimes it can be positive and sometimes negative. A k_gainPercent setting of 10 means that the k_gain of the filter is set to 10% of the way between k_minGain and k_maxGain. When writing a configuration to a dsp using Text Config technique you may optionally specify the gainPercent instead of the gain, using a similar syntax for getting from a dsp--for example: preset GEQBlock1 gainPercent/1 50
        /// </summary>
        k_gainPercent = 0x8008,
        /// <summary>
        /// double; This attribute is an array of gain, bandwidth, and low-and-high limits which the user may set the k_gain and k_bandwidth of the EQ to. The size of this array depends on the mode that the eq is in; if there are multiple gain modes, then the array will have multiple entries.
        /// </summary>
        k_gainMinMax = 0x8009,
        /// <summary>
        /// Number of channels in the object
        /// </summary>
        k_numChannels = 0x800a,
    };
}
