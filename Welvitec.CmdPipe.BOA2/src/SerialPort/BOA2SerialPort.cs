/*
 * Serial port setting enums, each with an INVALID_ member at 0, so default(T) and any unset field
 * read as invalid.
 */
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.SerialPort
{
    public enum DataBits
    {
        INVALID_DATABITS,
        SEVEN,
        EIGHT,
    }
    public enum Parity
    {
        INVALID_PARITY,
        NONE,
        EVEN,
        ODD,
    }
    public enum StopBits
    {
        INVALID_STOPBITS,
        ONE,
        TWO,
    }
    /// <summary>
    /// Values are ordinals, not rates: BPS9600 is 6 and BPS115200 is 10, so casting to int does not
    /// give bits per second.
    /// </summary>
    public enum BaudRate
    {
        INVALID_BAUDRATE,
        BPS110,
        BPS300,
        BPS1200,
        BPS2400,
        BPS4800,
        BPS9600,
        BPS19200,
        BPS38400,
        BPS57600,
        BPS115200,
    }
}
