/*
 * Describes the signal present meter block to the generic Block machinery: its block type code, a
 * table of twelve attribute IDs from 32768 to 32779 with names, value types and settings, and an
 * empty service table. Several entries expose a PerChannelAttrs field as a single attribute, and
 * k_present and k_level each have a list counterpart, k_presents and k_levels.
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Support;

namespace Welvitec.CmdPipe.BOA2.SignalPresentMeterInterface
{
    public class SignalPresentMeterBlock : Block
    {
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.SIGNAL_PRESENT_METER;

        /// <summary>
        /// Keys must match the first constructor argument and be unique, or the initializer throws
        /// ArgumentException at construction. The fourth argument is 0 for k_config, k_numChannels,
        /// k_presents and k_levels and 1 for the other eight entries. The last argument is true
        /// only for k_present, k_presents, k_level and k_levels.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768, new AttributeInformation(32768, "k_config",         typeof(Configuration),                           0, true , true , false) },
            { 32769, new AttributeInformation(32769, "k_numChannels",    typeof(UInt32Attribute),                         0, true , false, false) },
            { 32770, new AttributeInformation(32770, "k_threshold",      typeof(FloatAttribute),                          1, true , true , false) },
            { 32771, new AttributeInformation(32771, "k_invert",         typeof(BoolAttribute),                           1, true , true , false) },
            { 32772, new AttributeInformation(32772, "k_onDelay",        typeof(UInt32Attribute),                         1, true , true , false) },
            { 32773, new AttributeInformation(32773, "k_offDelay",       typeof(UInt32Attribute),                         1, true , true , false) },
            { 32774, new AttributeInformation(32774, "k_present",        typeof(BoolAttribute),                           1, true , false, true)  },
            { 32775, new AttributeInformation(32775, "k_presents",       typeof(ListAttribute<BoolAttribute>),            0, true , false, true)  },
            { 32776, new AttributeInformation(32776, "k_level",          typeof(FloatAttribute),                          1, true , false, true)  },
            { 32777, new AttributeInformation(32777, "k_levels",         typeof(ListAttribute<FloatAttribute>),           0, true , false, true)  },
            { 32778, new AttributeInformation(32778, "k_logicState",     typeof(BoolAttribute),                           1, true , false, false) },
            { 32779, new AttributeInformation(32779, "k_label",          typeof(StringAttribute),                         1, true , true , false) },
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
