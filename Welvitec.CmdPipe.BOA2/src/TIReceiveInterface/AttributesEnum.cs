/*
 * Telephone receive attributes from 0x8000 to 0x800C; k_muteInternal (0x800B) and k_levelInternal
 * (0x800C) are separate identifiers from k_mute (0x8005) and k_level (0x8002).
 */
namespace Welvitec.CmdPipe.BOA2.TIReceiveInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_level = 0x8002,
        k_ringLevel = 0x8003,
        k_lec = 0x8004,
        k_mute = 0x8005,
        k_levelPercent = 0x8006,
        k_ringLevelPercent = 0x8007,
        k_minLevel = 0x8008,
        k_maxLevel = 0x8009,
        k_levelMinMax = 0x800A,
        k_muteInternal = 0x800B,
        k_levelInternal = 0x800C,
    }
}
