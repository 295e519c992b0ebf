/*
 * Declares the attribute table for the room-combiner block type: an attribute id maps to an
 * AttributeInformation that carries a name and the value class used for that attribute. The value
 * classes include the types marshaled in this namespace: a list of WallAttrs for the wall info and
 * WallStateAndPreferredRoom for the combined wall attribute. No services are declared.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.MixerCommon;
using Welvitec.CmdPipe.BOA2.RoomCombinerInterface;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.RoomCombinerInterface
{
    /// <summary>
    /// Adds only type-specific tables to the Block base; it has no behaviour of its own.
    /// </summary>
    public class RoomCombinerBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.ROOM_COMBINER;

        /// <summary>
        /// Holds 34 entries with consecutive ids from 32768 to 32801, and each key equals the first
        /// argument of its AttributeInformation. A lookup by id and the id stored inside the entry
        /// therefore agree; keep them equal when adding entries. The value type given here decides
        /// which class is used for that attribute's value, such as ListAttribute&lt;WallAttrs&gt;
        /// for 32784 and WallStateAndPreferredRoom for 32793.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_levelIn", typeof(FloatAttribute), 1, true, true, true) },
            { 32770, new AttributeInformation(32770, "k_levelInMin", typeof(FloatAttribute), 1, true, true, false) },
            { 32771, new AttributeInformation(32771, "k_levelInMax", typeof(FloatAttribute), 1, true, true, false) },
            { 32772, new AttributeInformation(32772, "k_muteIn", typeof(BoolAttribute), 1, true, true, true) },
            { 32773, new AttributeInformation(32773, "k_levelSource", typeof(FloatAttribute), 1, true, true, true) },
            { 32774, new AttributeInformation(32774, "k_levelSourceMin", typeof(FloatAttribute), 1, true, true, false) },
            { 32775, new AttributeInformation(32775, "k_levelSourceMax", typeof(FloatAttribute), 1, true, true, false) },
            { 32776, new AttributeInformation(32776, "k_muteSource", typeof(BoolAttribute), 1, true, true, true) },
            { 32777, new AttributeInformation(32777, "k_levelOut", typeof(FloatAttribute), 1, true, true, true) },
            { 32778, new AttributeInformation(32778, "k_levelOutMin", typeof(FloatAttribute), 1, true, true, false) },
            { 32779, new AttributeInformation(32779, "k_levelOutMax", typeof(FloatAttribute), 1, true, true, false) },
            { 32780, new AttributeInformation(32780, "k_muteOut", typeof(BoolAttribute), 1, true, true, true) },
            { 32781, new AttributeInformation(32781, "k_group", typeof(Int32Attribute), 1, true, true, true) },
            { 32782, new AttributeInformation(32782, "k_roomLabel", typeof(StringAttribute), 1, true, true, false) },
            { 32783, new AttributeInformation(32783, "k_sourceSelection", typeof(UInt32Attribute), 1, true, true, true) },
            { 32784, new AttributeInformation(32784, "k_wallInfo", typeof(ListAttribute<WallAttrs>), 1, true, false, false) },
            { 32785, new AttributeInformation(32785, "k_sourceLabel", typeof(StringAttribute), 1, true, true, false) },
            { 32786, new AttributeInformation(32786, "k_lastMicHoldEnable", typeof(BoolAttribute), 0, true, true, false) },
            { 32787, new AttributeInformation(32787, "k_nomLimitEnable", typeof(BoolAttribute), 0, true, true, false) },
            { 32788, new AttributeInformation(32788, "k_nomLimit", typeof(UInt32Attribute), 0, true, true, false) },
            { 32789, new AttributeInformation(32789, "k_amType", typeof(EnumAttribute<AutomixerType>), 0, true, false, false) },
            { 32790, new AttributeInformation(32790, "k_uiTopologyInfo", typeof(StringAttribute), 0, true, false, false)},
            { 32791, new AttributeInformation(32791, "k_wallState", typeof(BoolAttribute), 1, true, true, true) },
            { 32792, new AttributeInformation(32792, "k_preferredRoom", typeof(UInt32Attribute), 1, true, true, true) },
            { 32793, new AttributeInformation(32793, "k_wallStatePreferredRoom", typeof(WallStateAndPreferredRoom), 1, true, true, false) },
			{ 32794, new AttributeInformation(32794, "k_levelInPercent", typeof(FloatAttribute), 1, true, true, false) },
			{ 32795, new AttributeInformation(32795, "k_levelSourcePercent", typeof(FloatAttribute), 1, true, true, false) },
			{ 32796, new AttributeInformation(32796, "k_levelOutPercent", typeof(FloatAttribute), 1, true, true, false) },
			{ 32797, new AttributeInformation(32797, "k_levelInMinMax", typeof(LevelMinMax), 1, true, true, false) },
			{ 32798, new AttributeInformation(32798, "k_levelOutMinMax", typeof(LevelMinMax), 1, true, true, false) },
			{ 32799, new AttributeInformation(32799, "k_levelSourceMinMax", typeof(LevelMinMax), 1, true, true, false) },
			{ 32800, new AttributeInformation(32800, "k_numInputs", typeof(UInt32Attribute), 0, true, false, false) },
			{ 32801, new AttributeInformation(32801, "k_numOutputs", typeof(UInt32Attribute), 0, true, false, false) }
		};

        /// <summary>
        /// Empty, so a lookup of any service id on this block finds nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
