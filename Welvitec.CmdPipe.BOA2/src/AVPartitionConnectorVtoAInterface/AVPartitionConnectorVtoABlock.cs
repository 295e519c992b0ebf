/*
 * Declares the VtoA partition connector block with its DSP block type, one attribute, 32768, typed
 * as this namespace's Configuration, and an empty service table.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVPartitionConnectorVtoAInterface
{
    public class AVPartitionConnectorVtoABlock : Block
    {
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.PARTITION_CONNECTOR_VTOA_RX;

        /// <summary>
        /// The key repeats the first constructor argument.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            { 32768,                new AttributeInformation(32768,                 "k_config",            typeof(Configuration),     0, true, true,  false) },
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
