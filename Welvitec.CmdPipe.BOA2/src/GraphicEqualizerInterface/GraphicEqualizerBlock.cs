/*
 * Describes a graphic-equalizer DSP block to the shared Block base. It reports a fixed block type,
 * a table of attribute descriptors keyed by numeric ID, and an empty service table.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.GraphicEqualizerInterface;

namespace Welvitec.CmdPipe.BOA2.GraphicEqualizerInterface
{
	public class GraphicEqualizerBlock : Block
	{
		public override DSPBlockType BlockType
		{
			get;
		} = DSPBlockType.GRAPHIC_EQUALIZER;

		/// <summary>
		/// Each key repeats the descriptor's first constructor argument, so a lookup by ID and the
		/// descriptor's own ID agree. When adding an attribute, keep the key and that argument the
		/// same and pick a key not already used. A duplicate key makes this initializer throw when
		/// the block is constructed.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes
		{
			get;
		} = new Dictionary<int, AttributeInformation>() {
			{ 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
			{ 32769, new AttributeInformation(32769, "k_numBands", typeof(UInt32Attribute), 0, true, false, false) },
			{ 32770, new AttributeInformation(32770, "k_bypassAll", typeof(BoolAttribute), 0, true, true, false) },
			{ 32771, new AttributeInformation(32771, "k_gainAll", typeof(FloatAttribute), 0, false, true, false) },
			{ 32772, new AttributeInformation(32772, "k_gain", typeof(FloatAttribute), 1, true, true, false) },
			{ 32773, new AttributeInformation(32773, "k_bypass", typeof(BoolAttribute), 1, true, true, false) },
			{ 32774, new AttributeInformation(32774, "k_minGain", typeof(FloatAttribute), 1, true, true, false) },
			{ 32775, new AttributeInformation(32775, "k_maxGain", typeof(FloatAttribute), 1, true, true, false) },
			{ 32776, new AttributeInformation(32776, "k_gainPercent", typeof(FloatAttribute), 1, true, true, false) },
			{ 32777, new AttributeInformation(32777, "k_gainMinMax", typeof(LevelMinMax), 1, true, true, false) },
			{ 32778, new AttributeInformation(32778, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
		};

		/// <summary>
		/// No services are registered, so every lookup in this table finds nothing.
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services
		{
			get;
		} = new Dictionary<int, ServiceInformation>()
		{
		};
	}
}
