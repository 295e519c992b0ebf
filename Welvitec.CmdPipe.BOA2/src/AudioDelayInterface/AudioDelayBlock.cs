using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Connections;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Interface;

namespace Welvitec.CmdPipe.BOA2.AudioDelayInterface
{
    /// <summary>
    /// AUDIO_DELAY Interface Class.
    /// </summary>
    public class AudioDelayBlock : Block
    {
        /// <summary>
        /// Gets the type of the block.
        /// </summary>
        public override DSPBlockType BlockType { get; } 
            = DSPBlockType.AUDIO_DELAY;

        /// <summary>
        /// Gets the dictionary of attributes.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } 
            = new Dictionary<int, AttributeInformation>
            {
                { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
                { 32769, new AttributeInformation(32769, "k_maxDelay", typeof(UInt32Attribute), 0, true, false, false) },
                { 32770, new AttributeInformation(32770, "k_unitsDelay", typeof(UnitsDelayTuple), 0, true, true, false) },
                { 32771, new AttributeInformation(32771, "k_units", typeof(EnumAttribute<UnitsType>), 0, true, false, false) },
                { 32772, new AttributeInformation(32772, "k_delay", typeof(FloatAttribute), 0, true, false, false) },
                { 32773, new AttributeInformation(32773, "k_bypass", typeof(BoolAttribute), 0, true, true, false) },
                { 32774, new AttributeInformation(32774, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) }
            };

        /// <summary>
        /// Gets the dictionary of services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } 
            = new Dictionary<int, ServiceInformation>();
    }
}
