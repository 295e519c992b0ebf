/*
 * Signal-present meter attributes from 0x8000 to 0x800B; singular and plural forms, such as
 * k_present and k_presents, have separate identifiers.
 */
namespace Welvitec.CmdPipe.BOA2.SignalPresentMeterInterface
{
    public enum AttributesEnum
    {
        k_config = 0x8000,
        k_numChannels = 0x8001,
        k_threshold = 0x8002,
        k_invert = 0x8003,
        k_onDelay = 0x8004,
        k_offDelay = 0x8005,
        k_present = 0x8006,
        k_presents = 0x8007,
        k_level = 0x8008,
        k_levels = 0x8009,
        k_logicState = 0x800A,
        k_label = 0x800B,
    }
}
