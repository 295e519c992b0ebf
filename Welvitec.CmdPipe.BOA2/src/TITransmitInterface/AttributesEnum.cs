/*
 * Telephone transmit attributes from 0x8000 to 0x8009; only mute, at 0x8003, has an Internal twin,
 * at 0x8009.
 */
namespace Welvitec.CmdPipe.BOA2.TITransmitInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_level = 0x8002,
        k_mute = 0x8003,
        k_agc = 0x8004,
        k_levelPercent = 0x8005,
        k_minLevel = 0x8006,
        k_maxLevel = 0x8007,
        k_levelMinMax = 0x8008,
        k_muteInternal = 0x8009,
    }
}
