/*
 * Describes the AVB_POE_AMP block type to the rest of the command pipe: a fixed block type tag, a
 * table of its attributes keyed by numeric id, and an empty service table. Each attribute entry
 * pairs an id with a name, the value type used for that id, and further settings passed to
 * AttributeInformation. The k_config entry uses the Configuration structure, which in turn holds a
 * list of AmplifiedChannelAttrs records.
 */
using System;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.AttributeObject;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice;
using Welvitec.CmdPipe.BOA2.AVBPOEAmpInterface;

namespace Welvitec.CmdPipe.BOA2
{
    public class AVBPOEAmpBlock : Block
    {
        /// <summary>
        /// Set by the property initializer and read-only, so every instance reports AVB_POE_AMP.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.AVB_POE_AMP;

        /// <summary>
        /// Each key repeats the first constructor argument, so a lookup by id returns the entry
        /// carrying that same id. The 21 ids run without gaps from 32768 to 32788. Every instance
        /// builds its own dictionary, and a duplicate key here would make the collection
        /// initializer throw when the block is constructed.
        /// </summary>
        public override System.Collections.Generic.Dictionary<Int32, AttributeInformation> Attributes { get; } = new System.Collections.Generic.Dictionary<Int32, AttributeInformation>()
    {
        {32768, new AttributeInformation(32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.AVBPOEAmpInterface.Configuration), 0, true, true, false)},
        {32769, new AttributeInformation(32769, "k_ampMuteAll", typeof(BoolAttribute), 0, true, true, true)},
        {32770, new AttributeInformation(32770, "k_ampWarning", typeof(BoolAttribute), 0, true, false, true)},
        {32771, new AttributeInformation(32771, "k_ampFault", typeof(BoolAttribute), 0, true, false, true)},
        {32772, new AttributeInformation(32772, "k_ampThermalFault", typeof(EnumAttribute<AmpThermalFaultValue>), 0, true, false, true)},
        {32773, new AttributeInformation(32773, "k_indicators", typeof(AmplifierIndicatorsType), 0, true, false, true)},
        {32774, new AttributeInformation(32774, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
        {32775, new AttributeInformation(32775, "k_mute", typeof(BoolAttribute), 1, true, true, true)},
        {32776, new AttributeInformation(32776, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
        {32777, new AttributeInformation(32777, "k_level", typeof(FloatAttribute), 1, true, true, true)},
        {32778, new AttributeInformation(32778, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)},
        {32779, new AttributeInformation(32779, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)},
        {32780, new AttributeInformation(32780, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)},
        {32781, new AttributeInformation(32781, "k_levelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false)},
        {32782, new AttributeInformation(32782, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)},
        {32783, new AttributeInformation(32783, "k_invert", typeof(BoolAttribute), 1, true, true, false)},
        {32784, new AttributeInformation(32784, "k_loadImpedance", typeof(EnumAttribute<LoadImpedanceValue>), 1, true, true, false)},
        {32785, new AttributeInformation(32785, "k_clip", typeof(EnumAttribute<ClipValue>), 1, true, false, true)},
        {32786, new AttributeInformation(32786, "k_protection", typeof(EnumAttribute<ProtectionValue>), 1, true, false, true)},
        {32787, new AttributeInformation(32787, "k_disableProtection", typeof(BoolAttribute), 0, true, true, false)},
        {32788, new AttributeInformation(32788, "k_ampBurst", typeof(UInt32Attribute), 0, true, false, true)},
    };

        /// <summary>
        /// An empty table, so looking up any service id on this block finds nothing.
        /// </summary>
        public override System.Collections.Generic.Dictionary<Int32, ServiceInformation> Services { get; } = new System.Collections.Generic.Dictionary<Int32, ServiceInformation>()
        {
        };
    }
}
