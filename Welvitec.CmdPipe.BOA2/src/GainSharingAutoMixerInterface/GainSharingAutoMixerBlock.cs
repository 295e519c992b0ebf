/*
 * Declares the attribute table of a DSP block of type AUTO_MIXER_GS. Each entry maps an attribute
 * id to its name, its value type and four further settings. The block offers no services.
 */
using System.Collections.Generic;
using Welvitec;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.GainSharingAutoMixerInterface
{
    /// <summary>
    /// Each instance builds its own copies of both dictionaries, because property initialisers run
    /// once per instance.
    /// </summary>
    public class GainSharingAutoMixerBlock : Block
    {
        /// <summary>
        /// Fixed per instance: the get-only property can't be reassigned after construction.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.AUTO_MIXER_GS;

        /// <summary>
        /// Keys run from 0x8000 to 0x8019 with no gaps, and each key repeats the id passed as the
        /// first constructor argument, so a new entry must use the same number in both places. Five
        /// single-value entries have a list partner whose type is a ListAttribute of the single
        /// type: crosspoint, channelLevel, channelMute, gainReduction and inputMute. Each of those
        /// list partners has 0 as its fourth argument and false as its second boolean.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
        {
            { 0x8000, new AttributeInformation (0x8000,"k_config", typeof(Configuration), 0, true, true, false) },
            { 0x8001, new AttributeInformation (0x8001,"k_numInputs", typeof(UInt32Attribute), 0, true, false, false) },
            { 0x8002, new AttributeInformation (0x8002,"k_crosspoint", typeof(BoolAttribute), 1, true, true, true) },
            { 0x8003, new AttributeInformation (0x8003,"k_crosspoints", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x8004, new AttributeInformation (0x8004,"k_channelLevel", typeof(FloatAttribute), 1, true, true, true) },
            { 0x8005, new AttributeInformation (0x8005,"k_channelLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 0x8006, new AttributeInformation (0x8006,"k_channelMinLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8007, new AttributeInformation (0x8007,"k_channelMaxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8008, new AttributeInformation (0x8008,"k_channelMute", typeof(BoolAttribute), 1, true, true, true) },
            { 0x8009, new AttributeInformation (0x8009,"k_channelMutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x800a, new AttributeInformation (0x800a,"k_outputLevel", typeof(FloatAttribute), 0, true, true, true) },
            { 0x800b, new AttributeInformation (0x800b,"k_outputMinLevel", typeof(FloatAttribute), 0, true, true, false) },
            { 0x800c, new AttributeInformation (0x800c,"k_outputMaxLevel", typeof(FloatAttribute), 0, true, true, false) },
            { 0x800d, new AttributeInformation (0x800d,"k_outputMute", typeof(BoolAttribute), 0, true, true, true) },
            { 0x800e, new AttributeInformation (0x800e,"k_gainResponseTimeMs", typeof(UInt32Attribute), 0, true, true, false) },
            { 0x800f, new AttributeInformation (0x800f,"k_micIsolationFactor", typeof(FloatAttribute), 0, true, true, false) },
            { 0x8010, new AttributeInformation (0x8010,"k_gainReduction", typeof(FloatAttribute), 1, true, false, true) },
            { 0x8011, new AttributeInformation (0x8011,"k_gainReductions", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 0x8012, new AttributeInformation (0x8012,"k_channelLevelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8013, new AttributeInformation (0x8013,"k_outputLevelPercent", typeof(FloatAttribute), 0, true, true, false) },
            { 0x8014, new AttributeInformation (0x8014,"k_inputMute", typeof(BoolAttribute), 1, true, true, true) },
            { 0x8015, new AttributeInformation (0x8015,"k_inputMutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x8016, new AttributeInformation (0x8016,"k_inputLabel", typeof(StringAttribute), 1, true, true, false) },
            { 0x8017, new AttributeInformation (0x8017,"k_mixOutputLabel", typeof(StringAttribute), 0, true, true, false) },
            { 0x8018, new AttributeInformation (0x8018,"k_channelLevelMinMax", typeof(LevelMinMax), 1, true, true, false) },
            { 0x8019, new AttributeInformation (0x8019,"k_outputLevelMinMax", typeof(LevelMinMax), 0, true, true, false) },
        };

        /// <summary>
        /// Empty, so a lookup of any service id finds nothing for this block.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new();
    }

}
