/*
 * Describes the PASS_FILTER DSP block to the block framework through a table of nine attributes
 * keyed by consecutive ids from 32768 and an empty service table.
 */
namespace Welvitec.CmdPipe.BOA2.PassFilterInterface
{
    using Welvitec.CmdPipe.BOA2.BlockInterface;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.CmdPipe.BOA2.FilterDefs;
    using System.Text.Json.Nodes;
    using System.Collections.Generic;

    public class PassFilterBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.PASS_FILTER;

        /// <summary>
        /// Each key repeats the id passed as the first constructor argument. k_config is carried by
        /// the fixed 44-byte Configuration of this namespace, which bundles maxSlope, passType,
        /// frequency, bypass, the type-and-slope structure and numChannels. The remaining entries
        /// name single values, each with its own carrier class.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {
                32768,
                new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)
            },
            {
                32769,
                new AttributeInformation(32769, "k_maxSlope", typeof(UInt32Attribute), 0, true, false, false)
            },
            {
                32770,
                new AttributeInformation(32770, "k_passType", typeof(EnumAttribute<PassType>), 0, true, true, false)
            },
            {
                32771,
                new AttributeInformation(32771, "k_frequency", typeof(FloatAttribute), 0, true, true, false)
            },
            {
                32772,
                new AttributeInformation(32772, "k_bypass", typeof(BoolAttribute), 0, true, true, false)
            },
            {
                32773,
                new AttributeInformation(32773, "k_filterTypeSlope", typeof(FilterTypeSlope), 0, true, true, false)
            },
            {
                32774,
                new AttributeInformation(32774, "k_filterType", typeof(EnumAttribute<FilterType>), 0, true, false, false)
            },
            {
                32775,
                new AttributeInformation(32775, "k_slope", typeof(UInt32Attribute), 0, true, false, false)
            },
            {
                32776,
                new AttributeInformation(32776, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)
            },
        };

        /// <summary>
        /// No services are registered for this block.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
