/*
 * Gives the auto tune interface two attribute codes, 32768 and 32769.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.AutoTuneInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_taskIndexes = 32769,
    }
}
