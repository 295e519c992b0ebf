/*
 * Describes one DSP block kind to the pipeline through overrides of Block: a fixed block-type tag,
 * a table of attribute descriptors keyed by numeric ID, and an empty service table. The attribute
 * IDs run consecutively from 32768 to 32779. The config attribute is typed as the Configuration
 * class in this namespace.
 */
using System;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.AttechOutputInterface
{
	public class AttechOutputBlock : Block
	{
		/// <summary>
		/// Getter-only with an initializer, so the tag is fixed for every instance and cannot be
		/// reassigned after construction.
		/// </summary>
		public override DSPBlockType BlockType { get; } =
			DSPBlockType.ATTECH_OUTPUT;

		/// <summary>
		/// Each dictionary key repeats the first AttributeInformation argument, so adding or
		/// renumbering an entry means changing both. Because this is an instance initializer, every
		/// block object gets its own dictionary.
		/// </summary>
		public override System.Collections.Generic.Dictionary<
			Int32, AttributeInformation
		> Attributes { get; } = new System.Collections.Generic.Dictionary<
			Int32, AttributeInformation
		> {
			{ 32768, new AttributeInformation(32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.AttechOutputInterface.Configuration), 0, true, true, false) },
			{ 32769, new AttributeInformation(32769, "k_numChannels", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) },
			{ 32770, new AttributeInformation(32770, "k_level", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, true) },
			{ 32771, new AttributeInformation(32771, "k_levels", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<Welvitec.CmdPipe.BOA2.FloatAttribute>), 0, true, false, true) },
			{ 32772, new AttributeInformation(32772, "k_mute", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, true) },
			{ 32773, new AttributeInformation(32773, "k_mutes", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<Welvitec.CmdPipe.BOA2.BoolAttribute>), 0, true, false, true) },
			{ 32774, new AttributeInformation(32774, "k_invert", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false) },
			{ 32775, new AttributeInformation(32775, "k_channelName", typeof(Welvitec.CmdPipe.BOA2.StringAttribute), 1, true, true, false) },
			{ 32776, new AttributeInformation(32776, "k_levelPercent", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
			{ 32777, new AttributeInformation(32777, "k_minLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
			{ 32778, new AttributeInformation(32778, "k_maxLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
			{ 32779, new AttributeInformation(32779, "k_levelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false) }
		};
		
		//does not have
		public override System.Collections.Generic.Dictionary<
			Int32, ServiceInformation
		> Services { get; } = new System.Collections.Generic.Dictionary<
			Int32, ServiceInformation
		> {
		};
	}
}
