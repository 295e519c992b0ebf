/*
 * Gives the base label attribute code 32736, which is 32 below 32768.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BaseInterface
{
    public enum AttributesEnum
    {
        k_baseLabel = 32736,
    }
}
