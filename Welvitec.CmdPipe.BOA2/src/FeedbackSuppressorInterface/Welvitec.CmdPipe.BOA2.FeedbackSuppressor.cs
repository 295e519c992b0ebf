namespace Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface
{
    /// <summary>
    /// Identifiers for various Feedback Suppressor attributes. 
    /// </summary>
    public enum AttributesEnum
    {
        /// <summary>
        /// Feedback Suppressor Configuration
        /// </summary>
        k_config = 0x8000,
        /// <summary>
        /// Number of filter bands (read-only)
        /// </summary>
        k_numBands = 0x8001,
        /// <summary>
        /// Bypass all Bands
        /// </summary>
        k_bypassAll = 0x8002,
        /// <summary>
        /// Set all frequency bands to fixed mode
        /// </summary>
        k_fixedAll = 0x8003,
        /// <summary>
        /// Reset all floating frequency bands
        /// </summary>
        k_resetFloatingBands = 0x8004,
        /// <summary>
        /// Depth (index) of the floating bands that can be considered for adding a new cut(read-only)
        /// </summary>
        k_floatingBandMaxDepth = 0x8005,
        /// <summary>
        /// Index into array of feedback band topologies which defines width of floating bands
        /// </summary>
        k_floatingBandWidth = 0x8006,
        /// <summary>
        /// Gain of an attenuation band
        /// </summary>
        k_gain = 0x8007,
        /// <summary>
        /// Frequency of an attenuation band
        /// </summary>
        k_frequency = 0x8008,
        /// <summary>
        /// The value sits between k_frequency and k_bandwidth. Keep it fixed so that the
        /// neighbouring identifiers keep theirs.
        /// </summary>
        k_frequencyGain = 0x8009,
        /// <summary>
        /// Q value of an attenuation band
        /// </summary>
        k_bandwidth = 0x800a,
        /// <summary>
        /// By-pass an attenuation band
        /// </summary>
        k_bypass = 0x800b,
        /// <summary>
        /// Attenuation band mode (fixed/floating)
        /// </summary>
        k_isFixed = 0x800c,
        /// <summary>
        /// Attenuation band subscription block
        /// </summary>
        k_bandSubData = 0x800d,
        /// <summary>
        /// Number of channels
        /// </summary>
        k_numChannels = 0x800e,
    };
    /// <summary>
    /// The type is sized to the two floating band widths named here. Zero is reserved as invalid so
    /// that an unset value is detectable.
    /// </summary>
    public enum FloatingBandwidthType
    {
        INVALID_FLOATINGBANDWIDTHTYPE = 0,
        NARROWBAND,
        WIDEBAND,
    };
}
