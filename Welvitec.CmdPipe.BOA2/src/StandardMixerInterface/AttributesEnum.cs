/*
 * Standard mixer attribute identifiers, from 0x8000 to 0x8016 without gaps.
 */
namespace Welvitec.CmdPipe.BOA2.StandardMixerInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numInputs = 0x8001,
        k_numOutputs = 0x8002,
        k_inputLevel = 0x8003,
        k_outputLevel = 0x8004,
        k_inputMute = 0x8005,
        k_outputMute = 0x8006,
        k_crosspoint = 0x8007,
        k_inputMinLevel = 0x8008,
        k_outputMinLevel = 0x8009,
        k_inputMaxLevel = 0x800A,
        k_outputMaxLevel = 0x800B,
        k_inputLevelPercent = 0x800C,
        k_outputLevelPercent = 0x800D,
        /// <summary>
        /// Crosspoint row, column, diagonal and all (0x800E to 0x8011) have identifiers separate
        /// from the single k_crosspoint at 0x8007.
        /// </summary>
        k_crosspointRow = 0x800E,
        k_crosspointColumn = 0x800F,
        k_crosspointDiagonal = 0x8010,
        k_crosspointAll = 0x8011,
        k_inputLabel = 0x8012,
        k_outputLabel = 0x8013,
        k_inputLevelMinMax = 0x8014,
        k_outputLevelMinMax = 0x8015,
        k_dspTaskParams = 0x8016,
    }
}
