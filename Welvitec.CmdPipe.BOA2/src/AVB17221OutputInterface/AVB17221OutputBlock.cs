/*
 * Describes one kind of processing block for the surrounding framework. It fixes the block type
 * and publishes a table of attribute descriptors keyed by numeric id, plus an empty table of
 * services. The k_config entry names the Configuration type, which carries the block's whole
 * settings structure including its per-channel list; every other entry names a single-value
 * attribute type.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.AVB17221OutputInterface
{
    public class AVB17221OutputBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.AVB_17221_OUTPUT;

        /// <summary>
        /// Each key repeats the first constructor argument, and the ids run without gaps from 32768
        /// to 32781. The collection initializer calls Add, so a repeated key would throw
        /// ArgumentException whenever an instance is built. The fourth argument is 1 only for the
        /// level, mute, invert, min level, max level, percent and min-max entries, and 0 for the
        /// rest.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {
                32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)
            },
            {
                32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)
            },
            {
                32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, true)
            },
            {
                32771, new AttributeInformation(32771, "k_mute", typeof(BoolAttribute), 1, true, true, false)
            },
            {
                32772, new AttributeInformation(32772, "k_invert", typeof(BoolAttribute), 1, true, true, false)
            },
            {
                32773, new AttributeInformation(32773, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)
            },
            {
                32774, new AttributeInformation(32774, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)
            },
            {
                32775, new AttributeInformation(32775, "k_streamName", typeof(StringAttribute), 0, true, false, false)
            },
            {
                32776, new AttributeInformation(32776, "k_streamActive", typeof(BoolAttribute), 0, true, false, true)
            },
            {
                32777, new AttributeInformation(32777, "k_format", typeof(EnumAttribute<DataFormat>), 0, true, false, false)
            },
            {
                32778, new AttributeInformation(32778, "k_networkDelay", typeof(UInt32Attribute), 0, true, false, false)
            },
            {
                32779, new AttributeInformation(32779, "k_useCableRedundancy", typeof(BoolAttribute), 0, true, false, false)
            },
            {
                32780, new AttributeInformation(32780, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)
            },
            {
                32781, new AttributeInformation(32781, "k_levelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true, false)
            }
        };

        /// <summary>
        /// No services are declared, so any lookup by service id in this table finds nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
