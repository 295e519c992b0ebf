/*
 * Numbers the Bluetooth output attributes from 32768 to 32775. Unlike the input set, it has no
 * plural level, mute or peak codes.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BluetoothOutputInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_level = 32769,
        k_minLevel = 32770,
        k_maxLevel = 32771,
        k_levelMinMax = 32772,
        k_levelPercent = 32773,
        k_mute = 32774,
        k_numChannels = 32775,
    }
}
