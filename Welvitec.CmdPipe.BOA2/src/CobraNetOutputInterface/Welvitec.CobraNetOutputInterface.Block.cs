/*
 * Describes a CobraNet output block to the shared Block base: it reports the block type, maps each
 * attribute id to its name, value type and flag settings, and lists no services. The k_config
 * entry's type is the Configuration class in this namespace, which packs and unpacks the block's
 * whole configuration with its per-channel list.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CobraNetOutputInterface
{
    public class CobraNetOutputBlock : Block
    {
        /// <summary>
        /// Set once by a getter-only property initialiser, so every instance reports
        /// COBRANET_OUTPUT.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.COBRANET_OUTPUT;

        /// <summary>
        /// Each key repeats the first constructor argument, so a lookup by id returns the entry
        /// carrying that same id; the ids run from 32768 to 32781 without gaps, so a new entry
        /// keeps key and argument equal.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
        {
            { 32768, new AttributeInformation(32768, "k_config", typeof(CmdPipe.BOA2.CobraNetOutputInterface.Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, true) },
            { 32771, new AttributeInformation(32771, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 32772, new AttributeInformation(32772, "k_mute", typeof(BoolAttribute), 1, true, true, true) },
            { 32773, new AttributeInformation(32773, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 32774, new AttributeInformation(32774, "k_invert", typeof(BoolAttribute), 1, true, true, false) },
            { 32775, new AttributeInformation(32775, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32776, new AttributeInformation(32776, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32777, new AttributeInformation(32777, "k_bundleNumber", typeof(UShortAttribute), 0, true, true, true) },
            { 32778, new AttributeInformation(32778, "k_multicast", typeof(BoolAttribute), 0, true, true, false) },
            { 32779, new AttributeInformation(32779, "k_enable", typeof(BoolAttribute), 0, true, true, false) },
            { 32780, new AttributeInformation(32780, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 32781, new AttributeInformation(32781, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false) },
        };

        /// <summary>
        /// The table is empty, so it holds no service id at all.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new()
        {
        };
    }
}
