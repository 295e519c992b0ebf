/*
 * Describes one block type to the Block base: its DSPBlockType, a table of thirteen attributes
 * with ids 0x8000 to 0x800C, each naming a value class, and an empty service table.
 */
namespace Welvitec.CmdPipe.BOA2.AVBOutputInterface
{
    using System.Collections.Generic;
    using Welvitec.CmdPipe.BOA2.AVBTypes;
    using Welvitec.CmdPipe.BOA2.BlockInterface;
    using Welvitec.CmdPipe.BOA2.ClassCode;

    public class AVBOutputBlock : Block
    {
        // Properties
        //
        public override DSPBlockType BlockType { get; } = DSPBlockType.AVB_OUTPUT;
        /// <summary>
        /// Each key repeats the id given as the first AttributeInformation argument, so a lookup by
        /// id returns the entry that carries that id. The property initializer builds a new
        /// dictionary for each instance, so changing one block's table does not affect other
        /// blocks. The k_config entry uses Configuration, whose wire layout also holds the
        /// per-channel level, mute, invert and min/max values listed separately here.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
        {
            { 0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
            { 0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 0x8002, new AttributeInformation(0x8002, "k_level", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8003, new AttributeInformation(0x8003, "k_mute", typeof(BoolAttribute), 1, true, true, false) },
            { 0x8004, new AttributeInformation(0x8004, "k_invert", typeof(BoolAttribute), 1, true, true, false) },
            { 0x8005, new AttributeInformation(0x8005, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8006, new AttributeInformation(0x8006, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8007, new AttributeInformation(0x8007, "k_streamName", typeof(StringAttribute), 0, true, true, false) },
            { 0x8008, new AttributeInformation(0x8008, "k_format", typeof(EnumAttribute<DataFormat>), 0, true, false, false) },
            { 0x8009, new AttributeInformation(0x8009, "k_networkDelay", typeof(UInt32Attribute), 0, true, false, false) },
            { 0x800A, new AttributeInformation(0x800A, "k_streamIdSuffix", typeof(UShortAttribute), 0, true, true, false) },
            { 0x800B, new AttributeInformation(0x800B, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 0x800C, new AttributeInformation(0x800C, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false) }
        };
        /// <summary>
        /// Empty, so this block exposes attributes only and no services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
