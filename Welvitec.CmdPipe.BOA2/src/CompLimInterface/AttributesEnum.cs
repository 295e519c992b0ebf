/*
 * Gives each CompLim attribute a distinct code, running without gaps from 0x8000 through 0x800B.
 */
namespace Welvitec.CmdPipe.BOA2.CompLimInterface
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for CompLimInterface  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,
        k_numChannels = 0x8001,
        k_numKnees = 0x8002,
		/// <summary>
		/// k_bypass is 0x8003 here but 0x8002 in CompressorInterface, so codes do not carry across
		/// interfaces.
		/// </summary>
		k_bypass = 0x8003,
		k_attackTime = 0x8004,
		k_releaseTime = 0x8005,
		k_knee = 0x8006,
		k_allKnees = 0x8007,
		k_inputLevel = 0x8008,
		k_inputLevels = 0x8009,
		k_gainReduction = 0x800A,
		k_inputLevelsAndGainReduction = 0x800B,
	}
}
