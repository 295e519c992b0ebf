/*
 * Describes the matrix mixer DSP block to the rest of the library: its block type and a table of
 * the attributes it exposes. Each attribute is keyed by a numeric ID and gives a name, a value
 * class and further settings for the AttributeInformation constructor. The block holds no state of
 * its own and declares no services; everything is supplied through the overridden members of
 * Block.
 */
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.MatrixMixerInterface
{
    /// <summary>
    /// Each overriding property has an initializer that runs once per instance, so every
    /// MatrixMixerBlock gets its own dictionaries.
    /// </summary>
    public class MatrixMixerBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.MATRIX_MIXER;

        /// <summary>
        /// The keys run without gaps from 32768 to 32798, which is 31 entries, and each key repeats
        /// the first constructor argument; keep the two equal when editing. A repeated key makes
        /// the collection initializer throw ArgumentException when the block is constructed. The
        /// Row, Column, Diagonal and All entries are the only ones whose first flag is false.
        /// LevelMinMax is written with the BlockInterface prefix, which resolves through the
        /// enclosing Welvitec.CmdPipe.BOA2 namespace because this file has no using for it.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_numInputs", typeof(UInt32Attribute), 0, true, false, false)},
            {32770, new AttributeInformation(32770, "k_numOutputs", typeof(UInt32Attribute), 0, true, false, false)},
            {32771, new AttributeInformation(32771, "k_inputLevel", typeof(FloatAttribute), 1, true, true, true)},
            {32772, new AttributeInformation(32772, "k_outputLevel", typeof(FloatAttribute), 1, true, true, true)},
            {32773, new AttributeInformation(32773, "k_inputMute", typeof(BoolAttribute), 1, true, true, true)},
            {32774, new AttributeInformation(32774, "k_outputMute", typeof(BoolAttribute), 1, true, true, true)},
            {32775, new AttributeInformation(32775, "k_delayEnabled", typeof(BoolAttribute), 0, true, false, false)},
            {32776, new AttributeInformation(32776, "k_crosspointLevel", typeof(FloatAttribute), 2, true, true, true)},
            {32777, new AttributeInformation(32777, "k_crosspointLevelState", typeof(BoolAttribute), 2, true, true, true)},
            {32778, new AttributeInformation(32778, "k_crosspointDelay", typeof(FloatAttribute), 2, true, true, false)},
            {32779, new AttributeInformation(32779, "k_crosspointDelayState", typeof(BoolAttribute), 2, true, true, false)},
            {32780, new AttributeInformation(32780, "k_inputMinLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32781, new AttributeInformation(32781, "k_outputMinLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32782, new AttributeInformation(32782, "k_inputMaxLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32783, new AttributeInformation(32783, "k_outputMaxLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32784, new AttributeInformation(32784, "k_inputLevelPercent", typeof(FloatAttribute), 1, true, true, false)},
            {32785, new AttributeInformation(32785, "k_outputLevelPercent", typeof(FloatAttribute), 1, true, true, false)},
            {32786, new AttributeInformation(32786, "k_crosspointLevelPercent", typeof(FloatAttribute), 2, true, true, false)},
            {32787, new AttributeInformation(32787, "k_crosspointLevelStateRow", typeof(BoolAttribute), 1, false, true, false)},
            {32788, new AttributeInformation(32788, "k_crosspointLevelStateColumn", typeof(BoolAttribute), 1, false, true, false)},
            {32789, new AttributeInformation(32789, "k_crosspointLevelStateDiagonal", typeof(BoolAttribute), 2, false, true, false)},
            {32790, new AttributeInformation(32790, "k_crosspointLevelStateAll", typeof(BoolAttribute), 0, false, true, false)},
            {32791, new AttributeInformation(32791, "k_crosspointDelayStateRow", typeof(BoolAttribute), 1, false, true, false)},
            {32792, new AttributeInformation(32792, "k_crosspointDelayStateColumn", typeof(BoolAttribute), 1, false, true, false)},
            {32793, new AttributeInformation(32793, "k_crosspointDelayStateDiagonal", typeof(BoolAttribute), 2, false, true, false)},
            {32794, new AttributeInformation(32794, "k_crosspointDelayStateAll", typeof(BoolAttribute), 0, false, true, false)},
            {32795, new AttributeInformation(32795, "k_inputLabel", typeof(StringAttribute), 1, true, true, false)},
            {32796, new AttributeInformation(32796, "k_outputLabel", typeof(StringAttribute), 1, true, true, false)},
            {32797, new AttributeInformation(32797, "k_inputLevelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true, false)},
            {32798, new AttributeInformation(32798, "k_outputLevelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true, false)},
        };

        /// <summary>
        /// The dictionary is empty, so this block declares no services and a lookup by service ID
        /// finds nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }

}
