using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Connections;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Interface;

namespace Welvitec.CmdPipe.BOA2.AudioDelayDynamicEQInterface
{
    /// <summary>
    /// AUDIO_DELAY_DYNAMIC_EQ Interface Class.
    /// </summary>
    public class AudioDelayDynamicEQBlock : Block
    {
        /// <summary>
        /// Gets the type of the block.
        /// </summary>
        public override DSPBlockType BlockType { get; } 
            = DSPBlockType.AUDIO_DELAY_DYNAMIC_EQ;

        /// <summary>
        /// Gets the dictionary of attributes.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } 
            = new Dictionary<int, AttributeInformation>
            {
                { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
                { 32769, new AttributeInformation(32769, "k_staticDelaySamples", typeof(UInt32Attribute), 1, true, true, false) },
                { 32770, new AttributeInformation(32770, "k_dynamicBlockDelaySamples", typeof(Int32Attribute), 0, true, true, false) }
            };

        /// <summary>
        /// Gets the dictionary of services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } 
            = new Dictionary<int, ServiceInformation>();
    }
}
