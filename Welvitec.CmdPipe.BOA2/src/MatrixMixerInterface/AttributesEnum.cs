/*
 * Matrix mixer attribute IDs, consecutive from k_config at 32768 to k_outputLevelMinMax at 32798.
 * Input, output and crosspoint settings each get their own IDs. The crosspoint level and delay
 * states also have row, column, diagonal and all variants, each with a distinct value.
 */
namespace Welvitec.CmdPipe.BOA2.MatrixMixerInterface
{
  public enum AttributesEnum
  {
    k_config = 32768,
    k_numInputs = 32769,
    k_numOutputs = 32770,
    k_inputLevel = 32771,
    k_outputLevel = 32772,
    k_inputMute = 32773,
    k_outputMute = 32774,
    k_delayEnabled = 32775,
    k_crosspointLevel = 32776,
    k_crosspointLevelState = 32777,
    k_crosspointDelay = 32778,
    k_crosspointDelayState = 32779,
    k_inputMinLevel = 32780,
    k_outputMinLevel = 32781,
    k_inputMaxLevel = 32782,
    k_outputMaxLevel = 32783,
    k_inputLevelPercent = 32784,
    k_outputLevelPercent = 32785,
    k_crosspointLevelPercent = 32786,
    /// <summary>
    /// k_crosspointLevelStateRow is 32787 and comes after the percent IDs, not next to
    /// k_crosspointLevelState at 32777.
    /// </summary>
    k_crosspointLevelStateRow = 32787,
    k_crosspointLevelStateColumn = 32788,
    k_crosspointLevelStateDiagonal = 32789,
    k_crosspointLevelStateAll = 32790,
    k_crosspointDelayStateRow = 32791,
    k_crosspointDelayStateColumn = 32792,
    k_crosspointDelayStateDiagonal = 32793,
    k_crosspointDelayStateAll = 32794,
    k_inputLabel = 32795,
    k_outputLabel = 32796,
    k_inputLevelMinMax = 32797,
    k_outputLevelMinMax = 32798
  }

}
