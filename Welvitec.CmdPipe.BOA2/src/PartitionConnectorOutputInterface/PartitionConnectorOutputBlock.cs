/*
 * Describes the PARTITION_CONNECTOR_AUDIO_RX DSP block to the surrounding block framework. It
 * gives a table of five attributes keyed by consecutive ids from 32768, each tying a name to the
 * class that carries its value, and an empty table of services.
 */
namespace Welvitec.CmdPipe.BOA2.PartitionConnectorOutputInterface
{
    using Welvitec.CmdPipe.BOA2.BlockInterface;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.CmdPipe.BOA2.AVBTypes;
    using System.Text.Json.Nodes;
    using System.Collections.Generic;

    public class PartitionConnectorOutputBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.PARTITION_CONNECTOR_AUDIO_RX;

        /// <summary>
        /// Each dictionary key repeats the id passed as the first constructor argument, so a lookup
        /// by key and the stored id agree. k_config is carried by this namespace's Configuration
        /// class, which packs the whole channel list at once.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {
                32768,
                new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)
            },
            {
                32769,
                new AttributeInformation(32769, "k_streamName", typeof(StringAttribute), 1, true, true, false)
            },
            {
                32770,
                new AttributeInformation(32770, "k_networkDelay", typeof(UInt32Attribute), 1, true, false, false)
            },
            {
                32771,
                new AttributeInformation(32771, "k_streamIdSuffix", typeof(UShortAttribute), 1, true, true, false)
            },
            {
                32772,
                new AttributeInformation(32772, "k_format", typeof(EnumAttribute<DataFormat>), 1, true, false, false)
            },
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
