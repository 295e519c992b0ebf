namespace Welvitec.CmdPipe.BOA2.NoiseGateInterface;

using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using static Welvitec.CmdPipe.BOA2.ErrorCode;
using Welvitec.CmdPipe.BOA2.ServicesModelInterface;

// NoiseGate DSP Block Interface
public class NoiseGateBlock : Block
{
	//****************************  Services  *****************************//

	public override DSPBlockType BlockType => DSPBlockType.NOISE_GATE;

	/// <summary>
	/// Attribute ids start at 0x8000. The arguments after the type are passed as given;
	/// k_gainReduction is the only entry with 1 in the fourth position.
	/// </summary>
	public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
	{
		{ 0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) }, //*< Configuration of the NoiseGate block */ )
		{ 0x8001, new AttributeInformation(0x8001, "k_threshold", typeof(FloatAttribute), 0, true, true, false) }, //*< Threshold level above which the audio is checked for attack and release states */ )
		{ 0x8002, new AttributeInformation(0x8002, "k_attackTime", typeof(FloatAttribute), 0, true, true, false) }, //*< When threshold is exceeded, time it requires to open the audio to 0db */ )
		{ 0x8003, new AttributeInformation(0x8003, "k_releaseTime", typeof(FloatAttribute), 0, true, true, false) }, //*< When audio falls below threshold, time it requires to gate the audio to -100db */ )
		{ 0x8004, new AttributeInformation(0x8004, "k_bypass", typeof(BoolAttribute), 0, true, true, false) },
		{ 0x8005, new AttributeInformation(0x8005, "k_gainReductionLevel", typeof(FloatAttribute), 0, true, false, true) }, //*< Current output level; for monitoring purposes */ )
		{ 0x8006, new AttributeInformation(0x8006, "k_label", typeof(StringAttribute), 0, true, true, false) },
		{ 0x8007, new AttributeInformation(0x8007, "k_gainReduction", typeof(FloatAttribute), 1, true, false, true) }, //*< The audio level at specific channel (attenuation) */ )
		{ 0x8008, new AttributeInformation(0x8008, "k_allGainReduction", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) }, //*< The audio level of multichannel (attenuation) */ )
		{ 0x8009, new AttributeInformation(0x8009, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
	};

	/// <summary>
	/// The block exposes no services.
	/// </summary>
	public override Dictionary<int, ServiceInformation> Services { get; } = new()
	{
	};
}
