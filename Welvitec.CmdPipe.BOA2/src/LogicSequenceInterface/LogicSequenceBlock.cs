/*
 * Describes the logic sequence block to the generic Block layer. It gives the block type, a table
 * of attributes keyed by numeric id, and a table of two services that take no parameters.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.Attr;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.LogicSequenceInterface;
using Welvitec.CmdPipe.BOA2.Logic;
using ArgumentNullException = System.ArgumentNullException;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.LogicSequenceInterface
{
	/// <summary>
	/// The LogicSequenceBlock class.
	/// </summary>
	public class LogicSequenceBlock : Block
	{
		public override DSPBlockType BlockType { get; } = DSPBlockType.LOGIC_SEQUENCE;

		/// <summary>
		/// Each key repeats the id passed to its AttributeInformation, so a lookup by id and the
		/// entry's own id agree. k_config uses this namespace's Configuration class, so its value
		/// follows the wire and JSON layout defined there.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } =
			new Dictionary<int, AttributeInformation>
			{
				{32768, new AttributeInformation(32768, "k_config", typeof(LogicSequenceInterface.Configuration), 0, true, true, false)},
				{32769, new AttributeInformation(32769, "k_label", typeof(Welvitec.CmdPipe.BOA2.StringAttribute), 1, true, true, false)},
				{32770, new AttributeInformation(32770, "k_durationOn", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 1, true, true, false)},
				{32771, new AttributeInformation(32771, "k_durationOff", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 1, true, true, false)},
				{32772, new AttributeInformation(32772, "k_sequenceCount", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, true, false)},
				{32773, new AttributeInformation(32773, "k_active", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, false, true)},
				{32774, new AttributeInformation(32774, "k_indefinite", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, true, false)},
				{32775, new AttributeInformation(32775, "k_numInputs", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false)},
				{32776, new AttributeInformation(32776, "k_numOutputs", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false)}
			};

		/// <summary>
		/// Both services are declared with an empty parameter list, so callers pass no arguments to
		/// start or stop a sequence.
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services { get; } =
			new Dictionary<int, ServiceInformation>
			{
				{4097, new ServiceInformation(4097, "k_startSequence", new List<ServiceParameters>())},
				{4098, new ServiceInformation(4098, "k_stopSequence", new List<ServiceParameters>())}
			};

	}

}
