/*
 * Describes the shelf filter block to the generic Block machinery: its block type code, a table
 * mapping attribute IDs to names, value types and settings, and an empty service table. The
 * k_config entry refers to the Configuration record in this namespace, while the other entries
 * expose single values as separate attributes.
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Support;
using Welvitec.CmdPipe.BOA2.FilterDefs;

namespace Welvitec.CmdPipe.BOA2.ShelfFilterInterface
{
    public class ShelfFilterBlock : Block
    {
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.SHELF_FILTER;

        /// <summary>
        /// Each key must equal the ID passed as the first constructor argument; a repeated key
        /// makes the initializer throw ArgumentException when the block is constructed.
        /// k_numChannels is the only entry whose sixth argument is false.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768, new AttributeInformation(32768, "k_config",         typeof(Configuration),                           0, true , true , false) },
            { 32769, new AttributeInformation(32769, "k_passType",       typeof(EnumAttribute<PassType>),                 0, true , true , false) },
            { 32770, new AttributeInformation(32770, "k_frequency",      typeof(FloatAttribute),                          0, true , true , false) },
            { 32771, new AttributeInformation(32771, "k_gain",           typeof(FloatAttribute),                          0, true , true , false) },
            { 32772, new AttributeInformation(32772, "k_bypass",         typeof(BoolAttribute),                           0, true , true , false) },
            { 32773, new AttributeInformation(32773, "k_gainPercent",    typeof(FloatAttribute),                          0, true , true , false) },
            { 32774, new AttributeInformation(32774, "k_numChannels",    typeof(UInt32Attribute),                         0, true , false, false) },
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
