namespace Welvitec.CmdPipe.BOA2.FlipFlopInterface
{
    /// <summary>
    /// Identifiers for various attributes of FlipFlop Objects
    /// </summary>
    public enum AttributesEnum
    {
        ///<summary>
        /// Boolean: State of FlipFlop
        /// </summary>
        k_state = 0x8000,

        ///<summary>
        /// ConfigBlock: Object configuration
        /// </summary>
        k_config = 0x8001,

        ///<summary>
        /// String: Name of the FlipFlop
        /// </summary>
        k_label = 0x8002,

        ///<summary>
        /// Bool[]: State of FlipFlop channels
        /// </summary>
        k_states = 0x8003,

        /// <summary>
        /// Index of channels
        /// </summary>
        k_numChannels = 0x8004,
    };
}
