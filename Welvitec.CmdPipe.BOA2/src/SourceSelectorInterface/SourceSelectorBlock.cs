/*
 * Declares a DSP block of the SOURCE_SELECTOR type by filling the Block overrides with a fixed
 * attribute table and an empty service table. The class has no behaviour of its own beyond these
 * declarations.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Seriald;

namespace Welvitec.CmdPipe.BOA2.SourceSelectorInterface
{
    public class SourceSelectorBlock : Block
    {
        /// <summary>
        /// Read-only auto-property set once by its initializer.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.SOURCE_SELECTOR;

        /// <summary>
        /// Maps attribute ids 0x8000 through 0x8013 to their descriptions, and is built anew for
        /// each instance. Each key repeats the first constructor argument, and the collection
        /// initializer throws ArgumentException if an id appears twice. The fourth argument is 1
        /// for 0x8008–0x800b and 0x8010–0x8012 and 0 elsewhere. The sixth argument is false only
        /// for 0x8001, 0x8002 and 0x800c–0x800e, and the last one is true only for 0x8003, 0x8004,
        /// 0x8007 and 0x8008.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
            {0x8001, new AttributeInformation(0x8001, "k_stereoEnable", typeof(CmdPipe.BOA2.BoolAttribute), 0, true, false, false) },
            {0x8002, new AttributeInformation(0x8002, "k_logicEnable_DEPRECATED", typeof(CmdPipe.BOA2.BoolAttribute), 0, true, false, false) },
            {0x8003, new AttributeInformation(0x8003, "k_outputMute", typeof(CmdPipe.BOA2.BoolAttribute), 0, true, true, true) },
            {0x8004, new AttributeInformation(0x8004, "k_outputLevel", typeof(CmdPipe.BOA2.FloatAttribute), 0, true, true, true) },
            {0x8005, new AttributeInformation(0x8005, @"k_outputMinLevel", typeof(CmdPipe.BOA2.FloatAttribute), 0, true, true, false) },
            {0x8006, new AttributeInformation(0x8006, "k_outputMaxLevel", typeof(CmdPipe.BOA2.FloatAttribute), 0, true, true, false) },
            {0x8007, new AttributeInformation(0x8007, @"k_sourceSelection", typeof(CmdPipe.BOA2.UInt32Attribute), 0, true, true, true) },
            {0x8008, new AttributeInformation(0x8008, @"k_sourceLevel", typeof(CmdPipe.BOA2.FloatAttribute), 1, true, true, true) },
            {0x8009, new AttributeInformation(0x8009, "k_sourceMinLevel", typeof(CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
            {0x800a, new AttributeInformation(0x800a, "k_sourceMaxLevel", typeof(CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
            {0x800b, new AttributeInformation(0x800b, @"k_sourceMono", typeof(CmdPipe.BOA2.BoolAttribute), 1, true, true, false) },
            {0x800c, new AttributeInformation(0x800c, @"k_numInputs", typeof(CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) },
            {0x800d, new AttributeInformation(0x800d, @"k_numOutputs", typeof(CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) },
            {0x800e, new AttributeInformation(0x800e, @"k_numSources", typeof(CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) },
            {0x800f, new AttributeInformation(0x800f, @"k_outputLevelPercent", typeof(CmdPipe.BOA2.FloatAttribute), 0, true, true, false) },
            {0x8010, new AttributeInformation(0x8010, @"k_sourceLevelPercent", typeof(CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
            {0x8011, new AttributeInformation(0x8011, @"k_label", typeof(CmdPipe.BOA2.StringAttribute), 1, true, true, false) },
            {0x8012, new AttributeInformation(0x8012, @"k_sourceLevelMinMax", typeof(CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false) },
            {0x8013, new AttributeInformation(0x8013, @"k_outputLevelMinMax", typeof(CmdPipe.BOA2.BlockInterface.LevelMinMax), 0, true, true, false) }, 
        };

        /// <summary>
        /// Empty: this block declares no service ids.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };


        /// <summary>
        /// Both tables come from the property initializers, so the constructor has nothing to set.
        /// </summary>
        public SourceSelectorBlock() { }
    }
}
