namespace Welvitec.CmdPipe.BOA2.FrequencyShifterInterface
{
    /// <summary>
    /// Identifiers for various attributes of FrequencyShifter Objects
    /// </summary>
    public enum AttributesEnum
    {
        ///<summary>
        /// ConfigBlock: Object configuration
        /// </summary>
        k_config = 0x8000,
        /// <summary>
        /// Number of channels in the object
        /// </summary>
        k_numChannels = 0x8001,
        ///<summary>
        /// Boolean: Bypass
        /// </summary>
        k_bypass = 0x8002,
        /// <summary>
        /// Double: Amount of Frequency to shift
        /// </summary>
        k_frequencyShift = 0x8003,
    };
}
