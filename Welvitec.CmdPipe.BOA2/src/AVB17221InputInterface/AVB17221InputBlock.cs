/*
 * Declares the block type and attribute table for an input block of type AVB_17221_INPUT: fifteen
 * attributes with IDs 32768 to 32782, each mapped to an AttributeInformation that carries its ID,
 * name, value type and further numeric and boolean arguments, plus an empty service table. The
 * k_config attribute is typed as the Configuration class defined alongside, while k_levelMinMax
 * uses BlockInterface.LevelMinMax.
 */
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.AVB17221InputInterface
{
    public class AVB17221InputBlock : Block
    {
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.AVB_17221_INPUT;
        /// <summary>
        /// Each dictionary key equals the ID passed as the first AttributeInformation argument, and
        /// the IDs run without gaps from 0x8000 to 0x800e; keep key and first argument equal when
        /// adding an entry.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; }  = new Dictionary<int, AttributeInformation>()
        {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) /* 32768/0x00008000 */ },
            { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) /* 32769/0x00008001 */ },
            { 32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, true) /* 32770/0x00008002 */ },
            { 32771, new AttributeInformation(32771, "k_mute", typeof(BoolAttribute), 1, true, true, false) /* 32771/0x00008003 */ },
            { 32772, new AttributeInformation(32772, "k_invert", typeof(BoolAttribute), 1, true, true, false) /* 32772/0x00008004 */ },
            { 32773, new AttributeInformation(32773, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) /* 32773/0x00008005 */ },
            { 32774, new AttributeInformation(32774, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) /* 32774/0x00008006 */ },
            { 32775, new AttributeInformation(32775, "k_streamName", typeof(StringAttribute), 0, true, false, false) /* 32775/0x00008007 */ },
            { 32776, new AttributeInformation(32776, "k_peak", typeof(BoolAttribute), 1, true, false, true) /* 32776/0x00008008 */ },
            { 32777, new AttributeInformation(32777, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) /* 32777/0x00008009 */ },
            { 32778, new AttributeInformation(32778, "k_streamActive", typeof(BoolAttribute), 0, true, false, true) /* 32778/0x0000800a */ },
            { 32779, new AttributeInformation(32779, "k_format", typeof(EnumAttribute<AVBTypes.DataFormat>), 0, true, false, false) /* 32779/0x0000800b */ },
            { 32780, new AttributeInformation(32780, "k_useCableRedundancy", typeof(BoolAttribute), 0, true, false, false) /* 32780/0x0000800c */ },
            { 32781, new AttributeInformation(32781, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) /* 32781/0x0000800d */ },
            { 32782, new AttributeInformation(32782, "k_levelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true, false) /* 32782/0x0000800e */ },
        };
        /// <summary>
        /// No services exist for this block; the table is empty but not null, so callers can
        /// enumerate or query it without a null check.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; }  = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
