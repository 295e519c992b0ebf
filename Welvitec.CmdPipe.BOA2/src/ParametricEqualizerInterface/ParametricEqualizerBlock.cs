using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface;

/// <summary>
/// The BA Parametric EQ block
/// </summary>
public class ParametricEqualizerBlock : Block
{
	/// <summary>
	/// BOA2 Block type enumeration value
	/// </summary>
	public override DSPBlockType BlockType { get; } = DSPBlockType.PARAMETRIC_EQUALIZER;

	/// <summary>
	/// A dictionary of block attributes
	/// </summary>
	public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
    {
		{ 0x00008000, new AttributeInformation(0x00008000, "k_config", typeof(Configuration), 0, true, true, false) },
		{ 0x00008001, new AttributeInformation(0x00008001, "k_numBands", typeof(UInt32Attribute), 0, true, false, false) },
		{ 0x00008002, new AttributeInformation(0x00008002, "k_bypassAll", typeof(BoolAttribute), 0, true, true, false) },
		{ 0x00008003, new AttributeInformation(0x00008003, "k_gainAll", typeof(FloatAttribute), 0, false, true, false) },
		{ 0x00008004, new AttributeInformation(0x00008004, "k_gain", typeof(FloatAttribute), 1, true, true, false) },
		{ 0x00008005, new AttributeInformation(0x00008005, "k_frequency", typeof(FloatAttribute), 1, true, true, false) },
		{ 0x00008006, new AttributeInformation(0x00008006, "k_frequencyGain", typeof(FrequencyGainTuple), 1, true, true, false) },
		{ 0x00008007, new AttributeInformation(0x00008007, "k_bandwidth", typeof(FloatAttribute), 1, true, true, false) },
		{ 0x00008008, new AttributeInformation(0x00008008, "k_bypass", typeof(BoolAttribute), 1, true, true, false) },
		{ 0x00008009, new AttributeInformation(0x00008009, "k_minGain", typeof(FloatAttribute), 1, true, true, false) },
		{ 0x0000800A, new AttributeInformation(0x0000800A, "k_maxGain", typeof(FloatAttribute), 1, true, true, false) },
		{ 0x0000800B, new AttributeInformation(0x0000800B, "k_gainPercent", typeof(FloatAttribute), 1, true, true, false) },
		{ 0x0000800C, new AttributeInformation(0x0000800C, "k_gainMinMax", typeof(LevelMinMax), 1, true, true, false) },
		{ 0x0000800D, new AttributeInformation(0x0000800D, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
    };

	/// <summary>
	/// A dictionary of block services
	/// </summary>
	public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
    {
    };
}
