/*
 * Source selector attribute identifiers, consecutive from 0x8000 to 0x8013.
 */
namespace Welvitec.CmdPipe.BOA2.SourceSelectorInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_stereoEnable = 0x8001,
        /// <summary>
        /// Still defined at 0x8002; because every value is explicit, dropping it would leave a gap
        /// rather than renumber later entries.
        /// </summary>
        k_logicEnable_DEPRECATED = 0x8002,
        k_outputMute = 0x8003,
        k_outputLevel = 0x8004,
        k_outputMinLevel = 0x8005,
        k_outputMaxLevel = 0x8006,
        k_sourceSelection = 0x8007,
        k_sourceLevel = 0x8008,
        k_sourceMinLevel = 0x8009,
        k_sourceMaxLevel = 0x800A,
        k_sourceMono = 0x800B,
        k_numInputs = 0x800C,
        k_numOutputs = 0x800D,
        k_numSources = 0x800E,
        k_outputLevelPercent = 0x800F,
        k_sourceLevelPercent = 0x8010,
        k_label = 0x8011,
        k_sourceLevelMinMax = 0x8012,
        k_outputLevelMinMax = 0x8013,
    }
}
