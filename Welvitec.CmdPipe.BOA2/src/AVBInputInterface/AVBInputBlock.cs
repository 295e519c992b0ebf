/*
 * Describes one DSP block type, AVB_INPUT, to the shared Block machinery through an attribute
 * table keyed by id and an empty service table. Each dictionary key repeats the id given as the
 * first AttributeInformation argument, so the two must be changed together. The remaining
 * arguments give a name, a value class such as FloatAttribute or Configuration, a 0 or 1 number,
 * and two or three flags.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBInputInterface;
using Welvitec.CmdPipe.BOA2.AVBTypes;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.AVBInputInterface
{
    public class AVBInputBlock : Block
    {
        /// <summary>
        /// The property has an initializer and no setter, so every instance reports AVB_INPUT.
        /// </summary>
        public override DSPBlockType BlockType { get;  } = DSPBlockType.AVB_INPUT;

        /// <summary>
        /// Ids run without gaps from 0x8000 to 0x800F. Only k_peak and k_peaks pass a seventh
        /// argument, and it is true in both.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new ()
        {
            { 0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true) },
            { 0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false) },
            { 0x8002, new AttributeInformation(0x8002, "k_level", typeof(FloatAttribute), 1, true, true) },
            { 0x8003, new AttributeInformation(0x8003, "k_mute", typeof(BoolAttribute), 1,  true, true) },
            { 0x8004, new AttributeInformation(0x8004, "k_invert", typeof(BoolAttribute), 1, true, true) },
            { 0x8005, new AttributeInformation(0x8005, "k_minLevel", typeof(FloatAttribute), 1, true, true) },
            { 0x8006, new AttributeInformation(0x8006, "k_maxLevel", typeof(FloatAttribute), 1, true, true) },
            { 0x8007, new AttributeInformation(0x8007, "k_streamName", typeof(StringAttribute), 0, true, true) },
            { 0x8008, new AttributeInformation(0x8008, "k_peak", typeof(BoolAttribute), 1, true, false, true) },
            { 0x8009, new AttributeInformation(0x8009, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x800A, new AttributeInformation(0x800A, "k_format", typeof(EnumAttribute<DataFormat>), 0, true, false) },
            { 0x800B, new AttributeInformation(0x800B, "k_streamIdSuffix", typeof(UShortAttribute), 0,  true, true)},
            { 0x800C, new AttributeInformation(0x800C, "k_primaryMacAddr", typeof(ListAttribute<ByteAttribute>), 0,  true, true) },
            { 0x800D, new AttributeInformation(0x800D, "k_secondaryMacAddr", typeof(ListAttribute<ByteAttribute>), 0,  true, true) },
            { 0x800E, new AttributeInformation(0x800E, "k_levelPercent", typeof(FloatAttribute), 1, true, true) },
            { 0x800F, new AttributeInformation(0x800F, "k_levelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true) }
        };


        /// <summary>
        /// No services are declared for this block, so the table is empty.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get;  } = new ()
        {
        };
    }

}
