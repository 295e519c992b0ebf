namespace Welvitec.CmdPipe.BOA2.NetworkManager;

using System;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Data;

/// <summary>
/// A marshaling class for the POE port state structure
/// </summary>
public sealed class POEPortState : IBAWireStructMarshalingClass
{
    private string portName;
    private bool enabled;
    /// <summary>
    /// Constructor
    /// </summary>
    public POEPortState()
    {
        this.portName = string.Empty;
        this.enabled = false;
    }

    /// <summary>
    /// Type accessor for embedded string value.
    /// </summary>
    /// <value>
    /// The embedded 'string' value.
    /// </value>
    public string PortName
    {
        get { return this.portName; }
        set { this.portName = value; }
    }

    /// <summary>
    /// Type accessor for embedded bool value.
    /// </summary>
    /// <value>
    /// The embedded 'bool' value.
    /// </value>
    public bool Enabled
    {
        get { return this.enabled; }
        set { this.enabled = value; }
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
            // Wire size is the 4-byte length prefix, the 4-byte string length, the UTF-8 bytes
            // plus a zero terminator, and a 4-byte flag. For example, "eth1" gives 4 + 4 + 4 + 1 +
            // 4 = 17.
            return 8 +
                (Encoding.UTF8.GetBytes(this.portName).Length + 5);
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
        // The size depends on the UTF-8 length of the port name, so it is never constant.
        get { return false; }
    }

    /// <summary>
    /// Returns the System.Type for this value.
    /// </summary>
    public Type ValueType()
    {
        return typeof(POEPortState);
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
        // There must be room for the 4-byte big-endian length prefix, or nothing can be decoded.
        if (index + 4 > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        // The length counts its own 4 prefix bytes, so any value of 4 or less cannot hold a field
        // and is rejected.
        structLength =
            (int)(((int)__wireBytes[index] << 24) |
            ((int)__wireBytes[index + 1] << 16) |
            ((int)__wireBytes[index + 2] << 8) |
            (int)__wireBytes[index + 3]);
        index += 4;
        if (structLength <= 4 || __index + structLength > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        // From here on, reads are bounded by this struct's own extent rather than by the caller's
        // buffer.
        __indexLimit = __index + structLength;
        // A struct that ends exactly where a field would begin is accepted, leaving the remaining
        // fields at their current values. A partial field fails.
        if (index + 4 > __indexLimit)
        {
            result = index == __indexLimit;
            goto ExitPoint;
        }
        uint __portNameLen = (uint)(((uint)__wireBytes[index] << 24) |
            ((uint)__wireBytes[index + 1] << 16) |
            ((uint)__wireBytes[index + 2] << 8) |
            (uint)__wireBytes[index + 3]);
        index += 4;
        // The encoded length includes the zero terminator, which is why one byte is dropped when
        // decoding.
        if (__portNameLen > (uint)(__indexLimit - index))
        {
            result = false;
            goto ExitPoint;
        }

        // A length of 0 or 1 carries no characters and yields an empty name.
        if (__portNameLen > 1)
        {
            this.portName = Encoding.UTF8.GetString(__wireBytes, index,
                (int)__portNameLen - 1);
        }
        else
        {
            this.portName = string.Empty;
        }

        index += (int)__portNameLen;
        if (index + 4 > __indexLimit)
        {
            result = index == __indexLimit;
            goto ExitPoint;
        }

        {
            // Any nonzero byte in the 4-byte field reads as true. The packer writes only 0 or 1 in
            // the last byte.
            this.enabled =
                (__wireBytes[index] != 0 ||
                __wireBytes[index + 1] != 0 ||
                __wireBytes[index + 2] != 0 ||
                __wireBytes[index + 3] != 0);
            index += 4;
        }
    ExitPoint:

        if (result)
        {
            // The index advances by the declared length rather than by the bytes consumed, so
            // trailing bytes this code does not know are skipped.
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
        // The buffer is sized by WireByteSize, so this write must emit exactly that many bytes.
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
        // The length prefix is written big-endian and includes these 4 bytes.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);

        var byteAry = Encoding.UTF8.GetBytes(this.portName);
        // The +1 counts the zero terminator written after the string bytes.
        int __strSize = byteAry.Length + 1;
        // write the size as a uint32 big endian value
        __destination[__index++] = (byte)(__strSize >> 24);
        __destination[__index++] = (byte)(__strSize >> 16);
        __destination[__index++] = (byte)(__strSize >> 8);
        __destination[__index++] = (byte)(__strSize);
        byteAry.CopyTo(__destination, __index);
        __index = __index + byteAry.Length;
        // The bool field occupies 4 bytes, with the value in the last one.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.enabled ? 1 : 0);
    }

    /// <summary>
    /// Converts the values of this class to their Json representation.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"portName", portName},
            {"enabled", enabled  }};
    }

    /// <summary>
    /// Configures the class values based on the the supplied Json input.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // A missing "portName" key makes the name null. A missing or non-bool "enabled" throws.
        this.portName = (string)jvalue["portName"];
        this.enabled = (bool)jvalue["enabled"];
    }

    /// <summary>
    /// Returns true if this value equals the supplied value.
    /// Supplied value must be of the same type as implementing class.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) return false;
        // This cast throws if the other object is a different marshaling type.
        var __typedOtherObj = (POEPortState)__otherObj;
        if (this.portName != __typedOtherObj.portName) return false;
        if (this.enabled != __typedOtherObj.enabled) return false;
        return true;
    }
}
