namespace Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface
{
    using System;
    using System.Collections.Generic;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    
    /// <summary>
    /// Defines the Feedback Suppressor Block in a DSP.
    /// </summary>
    public class FeedbackSuppressorBlock : Block
    {
        /// <summary>
        /// Gets the Feedback Suppressor Block Type.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.FEEDBACK_SUPPRESSOR;
        
        /// <summary>Unique list of attributes for this block.</summary>
        /// <typeparam name="Dictionary">System.Collections.Generic.Dictionary</typeparam>
        /// <value>List of unique AttributeInformation values indexed by unique Int32 keyword instance identifiers.
        /// </value>
        public override Dictionary<int,AttributeInformation> Attributes { get; } = new Dictionary<int,AttributeInformation>() {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_numBands", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation(32770, "k_bypassAll", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, true, false) },
            { 32771, new AttributeInformation(32771, "k_fixedAll", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, true, false) },
            { 32772, new AttributeInformation(32772, "k_resetFloatingBands", typeof(Welvitec.CmdPipe.BOA2.Int32Attribute), 0, false, true, false) },
            { 32773, new AttributeInformation(32773, "k_floatingBandMaxDepth", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 0, true, true, false) },
            { 32774, new AttributeInformation(32774, "k_floatingBandWidth", typeof(Welvitec.CmdPipe.BOA2.EnumAttribute<Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.FloatingBandwidthType>), 0, true, true, false) },
            { 32775, new AttributeInformation(32775, "k_gain", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
            { 32776, new AttributeInformation(32776, "k_frequency", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
            { 32777, new AttributeInformation(32777, "k_frequencyGain", typeof(FrequencyGainTuple), 1, true, true, false) },
            { 32778, new AttributeInformation(32778, "k_bandwidth", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
            { 32779, new AttributeInformation(32779, "k_bypass", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false) },
            { 32780, new AttributeInformation(32780, "k_isFixed", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false) },
            { 32781, new AttributeInformation(32781, "k_bandSubData", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<PerBandSubData>), 0, true, false, true) },
            { 32782, new AttributeInformation(32782, "k_numChannels", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) } };
        
        /// <summary>Unique list of block services for this block.</summary>
        /// <value>An empty list of unique ServiceInformation values indexed by unique Int32 keyword instance identifiers.
        /// </value>
        public override Dictionary<int,ServiceInformation> Services { get; } = new Dictionary<int,ServiceInformation>();
    }
}
