/*
 * Describes the paging-zone DSP block by its block type and a table of attribute IDs, each mapped
 * to a name, a value class and further settings. The k_config entry ties the block to the
 * Configuration record, and the block defines no services.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.PagingZoneInterface
{
    public class PagingZoneBlock : Block
    {
            public override DSPBlockType BlockType { get; } = DSPBlockType.PAGING_ZONE;
            /// <summary>
            /// The keys run from 32768 to 32777 and repeat the first AttributeInformation argument,
            /// so the key and that argument must be kept equal. A duplicate key makes the
            /// collection initializer throw ArgumentException when a block is constructed.
            /// </summary>
            public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation(32770, "k_duckingLevel", typeof(FloatAttribute), 0, true, true, true) },
            { 32771, new AttributeInformation(32771, "k_pageLevel", typeof(FloatAttribute), 0, true, true, true) },
            { 32772, new AttributeInformation(32772, "k_minPageLevel", typeof(FloatAttribute), 0, true, true, false) },
            { 32773, new AttributeInformation(32773, "k_maxPageLevel", typeof(FloatAttribute), 0, true, true, false) },
            { 32774, new AttributeInformation(32774, "k_pageLevelMinMax", typeof(LevelMinMax), 0, true, true, false) },
            { 32775, new AttributeInformation(32775, "k_pageActive", typeof(BoolAttribute), 0, false, true, false) },
            { 32776, new AttributeInformation(32776, "k_pageInProgress", typeof(BoolAttribute), 0, true, false, true) },
            { 32777, new AttributeInformation(32777, "k_pageActiveLogicOutputEnable", typeof(BoolAttribute), 0, true, true, false) },
        };

        /// <summary>
        /// Empty: no service IDs are defined for this block.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };

    }
}
