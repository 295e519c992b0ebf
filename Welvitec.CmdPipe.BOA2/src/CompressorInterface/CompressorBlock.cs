/*
 * Describes a block of type COMPRESSOR by overriding Block with a table of attribute descriptions
 * keyed by id and a services table that starts empty.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CompressorInterface
{
    public class CompressorBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.COMPRESSOR;
        /// <summary>
        /// Each key repeats the first constructor argument, so a lookup by id and the entry's own
        /// id agree. 0x8000 uses the CompLimInterface.Configuration wire class and 0x8006 a list of
        /// CompLimInterface.KneeInfo. The other entries use scalar, string or list attribute
        /// wrappers.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {0x8000, new AttributeInformation(0x8000, "k_config", typeof(CompLimInterface.Configuration), 0, true, true, false)},
            {0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
            {0x8002, new AttributeInformation(0x8002, "k_bypass", typeof(BoolAttribute), 0, true, true, false)},
            {0x8003, new AttributeInformation(0x8003, "k_attackTime", typeof(FloatAttribute), 0, true, true, false)},
            {0x8004, new AttributeInformation(0x8004, "k_releaseTime", typeof(FloatAttribute), 0, true, true, false)},
            {0x8005, new AttributeInformation(0x8005, "k_makeupGain", typeof(FloatAttribute), 0, true, true, false)},
            {0x8006, new AttributeInformation(0x8006, "k_allKnees", typeof(ListAttribute<CompLimInterface.KneeInfo>), 0, true, true, false)},
            {0x8007, new AttributeInformation(0x8007, "k_allGainReduction", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)},
            {0x8008, new AttributeInformation(0x8008, "k_gainReduction", typeof(FloatAttribute), 1, true, false, true)},
            {0x8009, new AttributeInformation(0x8009, "k_allMeterLabels", typeof(ListAttribute<StringAttribute>), 0, true, false, false)},
            {0x800A, new AttributeInformation(0x800A, "k_meterLabel", typeof(StringAttribute), 1, true, true, false)},			
        };

        /// <summary>
        /// Starts with no entries, so this block declares no services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new();
    }
}
