/*
 * Describes a block type to the block framework: its DSP block type, a table from numeric
 * attribute IDs to names and value types, and an empty service table.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Level = Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax;

namespace Welvitec.CmdPipe.BOA2.ToneGeneratorInterface
{
    public class ToneGeneratorBlock : Block
    {
		public override DSPBlockType BlockType { get; } = DSPBlockType.TONE_GENERATOR;

		/// <summary>
		/// Each key repeats the ID given as its entry's first argument, and the IDs run
		/// consecutively from 32768 to 32781. k_config is typed as the whole Configuration struct,
		/// and Level is the alias declared above for LevelMinMax. Only k_numChannels passes false
		/// as the sixth argument; every other entry passes true.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
		{
			// Attributes
			{ 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
			{ 32769, new AttributeInformation(32769, "k_level", typeof(FloatAttribute), 0, true, true, false) },
			{ 32770, new AttributeInformation(32770, "k_mute", typeof(BoolAttribute), 0, true, true, false) },
			{ 32771, new AttributeInformation(32771, "k_frequency", typeof(FloatAttribute), 0, true, true, false) },
			{ 32772, new AttributeInformation(32772, "k_sweepEnable", typeof(BoolAttribute), 0, true, true, false) },
			{ 32773, new AttributeInformation(32773, "k_sweepFrequencyStart", typeof(FloatAttribute), 0, true, true, false) },
			{ 32774, new AttributeInformation(32774, "k_sweepFrequencyStop", typeof(FloatAttribute), 0, true, true, false) },
			{ 32775, new AttributeInformation(32775, "k_timeInterval", typeof(UInt32Attribute), 0, true, true, false) },
			{ 32776, new AttributeInformation(32776, "k_frequencyInterval", typeof(EnumAttribute<FrequencyIntervalType>), 0, true, true, false) },
			{ 32777, new AttributeInformation(32777, "k_levelPercent", typeof(FloatAttribute), 0, true, true, false) },
			{ 32778, new AttributeInformation(32778, "k_minLevel", typeof(FloatAttribute), 0, true, true, false) },
			{ 32779, new AttributeInformation(32779, "k_maxLevel", typeof(FloatAttribute), 0, true, true, false) },
			{ 32780, new AttributeInformation(32780, "k_levelMinMax", typeof(Level), 0, true, true, false) },
			{ 32781, new AttributeInformation(32781, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) }		};

		/// <summary>
		/// No services are registered, so lookups by service ID find nothing.
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
		{
			// Services
		};

    }
}
