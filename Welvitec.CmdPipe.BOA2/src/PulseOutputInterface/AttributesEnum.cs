/*
 * Pulse output has just two attributes, k_config at 0x8000 and k_numChannels at 0x8001.
 */
namespace Welvitec.CmdPipe.BOA2.PulseOutputInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
    }
}
