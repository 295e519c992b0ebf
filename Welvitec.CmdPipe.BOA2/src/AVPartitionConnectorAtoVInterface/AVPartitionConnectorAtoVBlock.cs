/*
 * Declares the AtoV partition connector block: its DSP block type, an empty service table and an
 * attribute table where 32768 uses this namespace's Configuration and 32769 a UInt32Attribute.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVPartitionConnectorAtoVInterface
{
    public class AVPartitionConnectorAtoVBlock : Block
    {
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.PARTITION_CONNECTOR_ATOV_TX;

        /// <summary>
        /// Each key repeats the first constructor argument.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            { 32768,                new AttributeInformation(32768,                 "k_config",            typeof(Configuration),     0, true, true,  false) },
            { 32769,                new AttributeInformation(32769,                 "k_networkDelay",      typeof(UInt32Attribute),   0, true, false, false) },
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
