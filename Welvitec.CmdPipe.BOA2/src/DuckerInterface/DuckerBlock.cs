// This is an automatically generated file, do not hand edit!!
// Generated from: doc/schemas/qsys/DuckerInterface.json

using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.DuckerInterface
{
    /// <summary>
    /// Ties the ducker block type to its attribute table keyed by ID and to an empty service table.
    /// </summary>
    public class DuckerBlock: Block
    {

        public override DSPBlockType BlockType { get; } = DSPBlockType.DUCKER;

        /// <summary>
        /// Twenty-four contiguous IDs from 32768 to 32791; each key must repeat the first
        /// constructor argument, and a duplicate key makes the initializer throw ArgumentException
        /// when the block is created. 32768 carries the whole Configuration struct, and
        /// k_inputLevelMinMax carries a LevelMinMax struct instead of a scalar. k_numChannels is
        /// the only entry whose flags read true, false, false; all the others read true, true,
        /// false. A new attribute takes the next free ID, 32792.
        /// </summary>
        public override Dictionary<int,AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(DuckerInterface.Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_threshold", typeof(FloatAttribute), 0, true, true, false)},
            {32770, new AttributeInformation(32770, "k_attackTime", typeof(FloatAttribute), 0, true, true, false)},
            {32771, new AttributeInformation(32771, "k_releaseTime", typeof(FloatAttribute), 0, true, true, false)},
            {32772, new AttributeInformation(32772, "k_detectorAttackTime", typeof(FloatAttribute), 0, true, true, false)},
            {32773, new AttributeInformation(32773, "k_detectorReleaseTime", typeof(FloatAttribute), 0, true, true, false)},
            {32774, new AttributeInformation(32774, "k_duckingLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32775, new AttributeInformation(32775, "k_inputLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32776, new AttributeInformation(32776, "k_senseLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32777, new AttributeInformation(32777, "k_inputMute", typeof(BoolAttribute), 0, true, true, false)},
            {32778, new AttributeInformation(32778, "k_senseMute", typeof(BoolAttribute), 0, true, true, false)},
            {32779, new AttributeInformation(32779, "k_mixSense", typeof(BoolAttribute), 0, true, true, false)},
            {32780, new AttributeInformation(32780, "k_bypass", typeof(BoolAttribute), 0, true, true, false)},
            {32781, new AttributeInformation(32781, "k_logicInEnable", typeof(BoolAttribute), 0, true, true, false)},
            {32782, new AttributeInformation(32782, "k_logicInInvert", typeof(BoolAttribute), 0, true, true, false)},
            {32783, new AttributeInformation(32783, "k_logicOutEnable", typeof(BoolAttribute), 0, true, true, false)},
            {32784, new AttributeInformation(32784, "k_logicOutInvert", typeof(BoolAttribute), 0, true, true, false)},
            {32785, new AttributeInformation(32785, "k_duckingLevelPercent", typeof(FloatAttribute), 0, true, true, false)},
            {32786, new AttributeInformation(32786, "k_inputLevelPercent", typeof(FloatAttribute), 0, true, true, false)},
            {32787, new AttributeInformation(32787, "k_senseLevelPercent", typeof(FloatAttribute), 0, true, true, false)},
            {32788, new AttributeInformation(32788, "k_minInputLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32789, new AttributeInformation(32789, "k_maxInputLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32790, new AttributeInformation(32790, "k_inputLevelMinMax", typeof(BlockInterface.LevelMinMax), 0, true, true, false)},
            {32791, new AttributeInformation(32791, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
        };

        /// <summary>
        /// No services are declared, unlike the DTMF decode block, so any service ID lookup in this
        /// table finds nothing.
        /// </summary>
        public override Dictionary<int,ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };

    }
}
