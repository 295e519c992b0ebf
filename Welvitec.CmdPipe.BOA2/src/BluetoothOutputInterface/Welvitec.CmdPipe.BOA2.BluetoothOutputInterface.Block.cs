using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.BluetoothOutputInterface
{
    /// <summary>The Bluetooth Output Block provides the ability to receive audio from a paired mobile device over the Bluetooth Audio profile</summary>
    public class BluetoothOutputBlock : Block
    {
        /// <summary>Gets the type of DSP Block BOA supports.</summary>
        /// <value>The block type.</value>
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.BLUETOOTH_OUTPUT;

        /// <summary>Gets the endpoint attribute collection.</summary>
        /// <value>The attribute collection.</value>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768,  new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769,  new AttributeInformation(32769, "k_level", typeof(FloatAttribute), 1, true, true, true) },
            { 32770,  new AttributeInformation(32770, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32771,  new AttributeInformation(32771, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32772,  new AttributeInformation(32772, "k_levelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false) },
            { 32773,  new AttributeInformation(32773, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 32774,  new AttributeInformation(32774, "k_mute", typeof(BoolAttribute), 1, true, true, true) },
            { 32775,  new AttributeInformation(32775, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
        };

        /// <summary>Gets the endpoint services collection.</summary>
        /// <value>The services collection.</value>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
