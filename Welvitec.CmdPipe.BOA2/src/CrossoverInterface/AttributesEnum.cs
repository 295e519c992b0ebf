/*
 * Assigns each CrossoverInterface attribute a distinct code, running from 0x8000 through 0x8017
 * with no gaps or duplicates.
 */
namespace Welvitec.CmdPipe.BOA2.CrossoverInterface
{
	using System.Text.Json;

	/// <summary>
	/// Summary description for CrossoverInterface  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,
		k_maxSlope = 0x8001,
		k_numBands = 0x8002,
		k_inputLevel = 0x8003,
		k_inputMinLevel = 0x8004,
		k_inputMaxLevel = 0x8005,
		k_inputMute = 0x8006,
		k_synchronize = 0x8007,
		k_numFilters = 0x8008,
		k_outputLevel = 0x8009,
		k_outputMinLevel = 0x800A,
		k_outputMaxLevel = 0x800B,
		k_outputMute = 0x800C,
		k_outputInvert = 0x800D,
		k_frequency = 0x800E,
		k_filterTypeSlope = 0x800F,
		k_filterType = 0x8010,
		k_slope = 0x8011,
		k_inputLevelPercent = 0x8012,
		k_outputLevelPercent = 0x8013,
		k_inputLevelMinMax = 0x8014,
		k_outputLevelMinMax = 0x8015,
		/// <summary>
		/// The input and output counts take the last two codes, 0x8016 and 0x8017, so the next
		/// unused code in this run is 0x8018.
		/// </summary>
		k_numInputs = 0x8016,
		k_numOutputs = 0x8017,
	}
}
