/*
 * Preset control attribute identifiers from 0x8000; k_numChannels comes last, at 0x8003.
 */
namespace Welvitec.CmdPipe.BOA2.PresetControlInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_preset = 0x8001,
        k_lastRecalledPreset = 0x8002,
        k_numChannels = 0x8003,
    }
}
