/*
 * Shelf filter attribute identifiers from 0x8000 to 0x8006, with k_numChannels last.
 */
namespace Welvitec.CmdPipe.BOA2.ShelfFilterInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_passType = 0x8001,
        k_frequency = 0x8002,
        k_gain = 0x8003,
        k_bypass = 0x8004,
        k_gainPercent = 0x8005,
        k_numChannels = 0x8006,
    }
}
