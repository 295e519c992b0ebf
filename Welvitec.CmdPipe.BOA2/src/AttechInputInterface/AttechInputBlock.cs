/*
 * Declares the attribute and service tables for a block whose BlockType is ATTECH_INPUT.
 * Attributes maps the consecutive ids 0x8000 through 0x8014 to entries that each carry the same
 * id, a name, a value type and further arguments passed to AttributeInformation. Among those value
 * types, Configuration and its PerChannelAttrs list come from the structs declared in this
 * namespace. Services is declared but empty. Both tables are property initializers, so every
 * instance builds its own dictionaries rather than sharing one.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.DanteTypes;

namespace Welvitec.CmdPipe.BOA2.AttechInputInterface
{
    public class AttechInputBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.ATTECH_INPUT;

        /// <summary>
        /// Each key repeats the first AttributeInformation argument, so a lookup by key and the
        /// entry's own id agree; keep both equal when adding an entry, and keep keys unique,
        /// because the collection initializer calls Add and a duplicate key throws
        /// ArgumentException while the block is being constructed.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>() {
            { 0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
            { 0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 0x8002, new AttributeInformation(0x8002, "k_gain", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8003, new AttributeInformation(0x8003, "k_mute", typeof(BoolAttribute), 1, true, true, true) },
            { 0x8004, new AttributeInformation(0x8004, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x8005, new AttributeInformation(0x8005, "k_level", typeof(FloatAttribute), 1, true, true, true) },
            { 0x8006, new AttributeInformation(0x8006, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 0x8007, new AttributeInformation(0x8007, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8008, new AttributeInformation(0x8008, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8009, new AttributeInformation(0x8009, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false) },
            { 0x800A, new AttributeInformation(0x800A, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 0x800B, new AttributeInformation(0x800B, "k_invert", typeof(BoolAttribute), 1, true, true, false) },
            { 0x800C, new AttributeInformation(0x800C, "k_peak", typeof(BoolAttribute), 1, true, false, true) },
            { 0x800D, new AttributeInformation(0x800D, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x800E, new AttributeInformation(0x800E, "k_channelName", typeof(StringAttribute), 1, true, true, false) },
            { 0x800F, new AttributeInformation(0x800F, "k_deviceName", typeof(StringAttribute), 1, true, false, true) },
            { 0x8010, new AttributeInformation(0x8010, "k_deviceNames", typeof(ListAttribute<StringAttribute>), 0, true, false, true) },
            { 0x8011, new AttributeInformation(0x8011, "k_locateMode", typeof(BoolAttribute), 0, true, true, false) },
            { 0x8012, new AttributeInformation(0x8012, "k_phantomPower", typeof(BoolAttribute), 1, true, true, false) },
            { 0x8013, new AttributeInformation(0x8013, "k_wallPlateModel", typeof(EnumAttribute<DanteEndpointType>), 0, true, false, false) },
            { 0x8014, new AttributeInformation(0x8014, "k_sourceControl", typeof(EnumAttribute<SourceControlType>), 1, true, true, false) },
        };

        /// <summary>
        /// The empty initializer still yields a non-null dictionary, so a caller that looks up a
        /// service id gets a miss rather than a NullReferenceException.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>() {
        };
    }
}
