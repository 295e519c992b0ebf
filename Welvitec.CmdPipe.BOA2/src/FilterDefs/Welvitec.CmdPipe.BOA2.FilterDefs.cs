namespace Welvitec.CmdPipe.BOA2.FilterDefs
{
    /// <summary>
    /// Filter passband specifier
    /// </summary>
    public enum PassType
    {
        /// <summary>
        /// Zero is reserved as invalid. HIGH and LOW take 1 and 2 implicitly by declaration order,
        /// so reordering the members changes their wire values.
        /// </summary>
        INVALID_PASSTYPE = 0,
        /// <summary>
        /// A filter that passes components higher in frequency than a specified frequency
        /// </summary>
        HIGH,
        /// <summary>
        /// A filter that passes components lower in frequency than a specified frequency
        /// </summary>
        LOW,
    }

    /// <summary>
    /// Filter type to be emulated
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// Members after zero are numbered implicitly from 1 in declaration order, with BUTTERWORTH
        /// as 1 through VARIABLE_Q as 5. New types must be appended at the end.
        /// </summary>
        INVALID_FILTERTYPE = 0,
        /// <summary>
        /// Classic Butterworth filter
        /// </summary>
        BUTTERWORTH,
        /// <summary>
        /// Syncoronized Linkwitz-Riley filter
        /// </summary>
        LINKWITZ_RILEY,
        /// <summary>
        /// Bessel filter
        /// </summary>
        BESSEL,
        /// <summary>
        /// Classic Chebychev filter
        /// </summary>
        CHEBYCHEV,
        /// <summary>
        /// Biquad filter designed to emulate analog filters
        /// </summary>
        VARIABLE_Q,
    };
}
