namespace Welvitec.CmdPipe.BOA2.MuteControlInterface;

using System;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Data;

/// <summary>
/// A marshaling class for the PerChannelAttrs structure
/// </summary>
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass
{
    private bool mute;
    private string label;
    /// <summary>
    /// Constructor
    /// </summary>
    public PerChannelAttrs()
    {
        this.mute = false;
        this.label = string.Empty;
    }

    /// <summary>
    /// Type accessor for embedded bool value.
    /// </summary>
    /// <value>
    /// The embedded 'bool' value.
    /// </value>
    public bool Mute
    {
        get { return this.mute; }
        set { this.mute = value; }
    }

    /// <summary>
    /// Type accessor for embedded string value.
    /// </summary>
    /// <value>
    /// The embedded 'string' value.
    /// </value>
    public string Label
    {
        get { return this.label; }
        set { this.label = value; }
    }

    /// <summary>
    /// Returns the number of bytes this structure would occupy on the wire.
    /// </summary>
    /// <value>
    /// The wire size.
    /// </value>
    public int WireByteSize
    {
        get
        {
            // Wire size is the 4-byte length prefix, a 4-byte mute flag, a 4-byte label length,
            // the UTF-8 bytes and a zero terminator. For example, "Mic" gives 4 + 4 + 4 + 3 + 1 =
            // 16.
            return 8 +
                (Encoding.UTF8.GetBytes(this.label).Length + 5);
        }
    }

    /// <summary>
    /// Returns true if UserStructureByteSize will never change.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [size is constant]; otherwise, <c>false</c>.
    /// </value>
    public bool SizeIsConstant
    {
        // The size follows the label's UTF-8 length, so it is never constant.
        get { return false; }
    }

    /// <summary>
    /// Returns the System.Type for this value.
    /// </summary>
    public Type ValueType()
    {
        return typeof(PerChannelAttrs);
    }

    /// <summary>
    /// Returns a general object of the structure type.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Unpacks the values from their on wire representation.
    /// </summary>
    /// <param name="__wireBytes">The wire bytes.</param>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int index = 0;
        return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Unpacks the values from their on wire representation.
    /// </summary>
    /// <param name="__wireBytes">The wire bytes.</param>
    /// <param name="__index">An index into the array where the values are to be unpacked from.</param>
    /// <param name="__indexLimit">The maximum index value that the unpack operation will read from the <paramref name="__wireBytes"/> parameter.</param>
    public bool UnpackWireBytes(
        byte[] __wireBytes,
        ref int __index,
        int __indexLimit)
    {
        var index = __index;
        var result = true;
        var structLength = 0;
        if (index + 4 > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        structLength =
            (int)(((int)__wireBytes[index] << 24) |
            ((int)__wireBytes[index + 1] << 16) |
            ((int)__wireBytes[index + 2] << 8) |
            (int)__wireBytes[index + 3]);
        index += 4;
        // The declared length includes its own 4 prefix bytes, so 4 or less cannot hold a field.
        if (structLength <= 4 || __index + structLength > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        // Reads past this point are bounded by the channel's own extent.
        __indexLimit = __index + structLength;
        // Ending exactly at a field boundary succeeds and keeps the remaining fields at their
        // current values.
        if (index + 4 > __indexLimit)
        {
            result = index == __indexLimit;
            goto ExitPoint;
        }
        {
            // Any nonzero byte of the 4-byte mute field reads as muted.
            this.mute =
                (__wireBytes[index] != 0 ||
                __wireBytes[index + 1] != 0 ||
                __wireBytes[index + 2] != 0 ||
                __wireBytes[index + 3] != 0);
            index += 4;
            if (index + 4 > __indexLimit)
            {
                result = index == __indexLimit;
                goto ExitPoint;
            }
        }
        uint __labelLen = (uint)(((uint)__wireBytes[index] << 24) |
            ((uint)__wireBytes[index + 1] << 16) |
            ((uint)__wireBytes[index + 2] << 8) |
            (uint)__wireBytes[index + 3]);
        index += 4;
        // The label length includes the zero terminator, and it must fit inside the struct.
        if (index + (long)__labelLen > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        // A length of 0 or 1 carries no characters and yields an empty label.
        if (__labelLen > 1)
        {
            this.label = Encoding.UTF8.GetString(__wireBytes, index,
                (int)__labelLen - 1);
        }
        else
        {
            this.label = string.Empty;
        }

        index += (int)__labelLen;

    ExitPoint:

        if (result)
        {
            // The index advances by the declared length, so extra trailing bytes are skipped.
            __index = __index + structLength;
        }
        return result;
    }

    /// <summary>
    /// Packs this class instance into a byte string suitable for over the wire transmission.
    /// </summary>
    public byte[] PackWireBytes()
    {
        var structSize = this.WireByteSize;
        var result = new byte[structSize];
        int index = 0;
        this.PackWireBytes(result, ref index, structSize);
        return result;
    }

    /// <summary>
    /// Packs this class instance into a byte string suitable for over the wire transmission.
    /// </summary>
    /// <param name="__destination">The location this object should pack itself into.</param>
    /// <param name="__index">The index into the byte array where packing should begin.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Packs this class instance into a byte string suitable for over the wire transmission.
    /// </summary>
    /// <param name="__destination">The location this object should pack itself into.</param>
    /// <param name="__index">The index into the byte array where packing should begin.</param>
    /// <param name="__structSize">The size of this structure.</param>
    private void PackWireBytes(byte[] __destination, ref int __index,
        int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        // The mute flag is written first, before the label; the unpacker reads in the same order.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.mute ? 1 : 0);

        var byteAry = Encoding.UTF8.GetBytes(this.label);
        // The +1 counts the terminator written after the copied bytes.
        int __strSize = byteAry.Length + 1;
        // write the size as a uint32 big endian value
        __destination[__index++] = (byte)(__strSize >> 24);
        __destination[__index++] = (byte)(__strSize >> 16);
        __destination[__index++] = (byte)(__strSize >> 8);
        __destination[__index++] = (byte)(__strSize);
        byteAry.CopyTo(__destination, __index);
        __index = __index + byteAry.Length;
        __destination[__index++] = 0;
    }

    /// <summary>
    /// Converts the values of this class to their Json representation.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"mute", mute  },
            {"label", label}};
    }

    /// <summary>
    /// Configures the class values based on the the supplied Json input.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // A missing or non-bool "mute" throws. A missing "label" makes the label null.
        this.mute = (bool)jvalue["mute"];
        this.label = (string)jvalue["label"];
    }

    /// <summary>
    /// Returns true if this value equals the supplied value.
    /// Supplied value must be of the same type as implementing class.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) return false;
        // This cast throws if the other object is a different marshaling type.
        var __typedOtherObj = (PerChannelAttrs)__otherObj;
        if (this.mute != __typedOtherObj.mute) return false;
        if (this.label != __typedOtherObj.label) return false;
        return true;
    }
}
