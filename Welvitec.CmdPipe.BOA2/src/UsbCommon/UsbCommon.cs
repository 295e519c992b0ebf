/*
 * USB terminal type and bit depth enums with INVALID_ at 0, plus a shorter TerminalType in
 * UsbDevice.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.UsbCommon
{
    public enum TerminalType
    {
        INVALID_TERMINALTYPE,
        SPEAKERPHONE_WITH_AEC,
        SPEAKERPHONE_WITHOUT_AEC,
        GENERIC,
        SPEAKERS_AND_MICS,
    }
    public enum BitDepth
    {
        INVALID_BITDEPTH,
        DEPTH_16_BITS_PER_SAMPLE,
        DEPTH_24_BITS_PER_SAMPLE,
    }
}
namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Values differ from UsbCommon.TerminalType: SPEAKERS_AND_MICS is 3 here and 4 there, so a
    /// numeric cast turns UsbCommon GENERIC (3) into SPEAKERS_AND_MICS.
    /// </summary>
    public enum TerminalType
    {
        INVALID_TERMINALTYPE,
        SPEAKERPHONE_WITH_AEC,
        SPEAKERPHONE_WITHOUT_AEC,
        SPEAKERS_AND_MICS,
    }
}
