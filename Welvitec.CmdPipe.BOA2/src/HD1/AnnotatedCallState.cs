/*
 * Holds a call-state record plus an initiating function and an associated number and name. It
 * converts this record to and from a big-endian, length-prefixed byte layout and to and from JSON.
 * Packing writes a 4-byte total size, then the nested CallStateInfo with its own size prefix, the
 * enum as a 4-byte integer, and two null-terminated UTF-8 strings. Each string is preceded by a
 * 4-byte length that counts its terminator. Unpacking reads the outer size first and hands that
 * bounded range to UnpackMembers, which reads the fields in the same order and accepts a body that
 * ends cleanly at a field boundary.
 */
using System;
using Welvitec.CmdPipe.BOA2.User;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.ControlAttributes;
using Welvitec.CmdPipe.BOA2.ControlServices;

using System.Text;

namespace Welvitec.CmdPipe.BOA2.HD1
{
public sealed class AnnotatedCallState : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Created once in the constructor and never replaced; unpacking and FromJson fill it in place,
    /// so a reference obtained through Info sees later updates.
    /// </summary>
    private readonly CallStateInfo info;
    private InitiatingFunction initiatingFunc;
    private string associatedNumber;
    private string associatedName;
    public AnnotatedCallState()
    {
        this.info = new CallStateInfo();
        this.initiatingFunc = InitiatingFunction.INVALID_INITIATINGFUNCTION;
        this.associatedNumber = string.Empty;
        this.associatedName = string.Empty;
    }
    public CallStateInfo Info
    {
        get
        {
            return this.info;
        }
    }
    public InitiatingFunction InitiatingFunc
    {
        get
        {
            return this.initiatingFunc;
        }
        set
        {
            this.initiatingFunc = value;
        }
    }
    public string AssociatedNumber
    {
        get
        {
            return this.associatedNumber;
        }
        set
        {
            this.associatedNumber = value;
        }
    }
    public string AssociatedName
    {
        get
        {
            return this.associatedName;
        }
        set
        {
            this.associatedName = value;
        }
    }
    public int WireByteSize
    {
        get
        {
            // The 8 fixed bytes are the 4-byte size prefix and the 4-byte initiating function.
            // Each string adds its UTF-8 bytes plus a 4-byte length and a null terminator.
            // Example: info of 30 bytes, number "12" and an empty name give 8 + 30 + 7 + 5 = 50.
            int totalSize = 8;
            totalSize = totalSize + info.WireByteSize;
            totalSize = totalSize + ((Encoding.UTF8.GetBytes(this.associatedNumber).Length) + 5);
            totalSize = totalSize + ((Encoding.UTF8.GetBytes(this.associatedName).Length) + 5);
            return totalSize;
        }
    }
    public bool SizeIsConstant
    {
        get
        {
            return false;
        }
    }
    public Type ValueType()
    {
        return typeof(AnnotatedCallState);
    }
    public object AsValue()
    {
        return this;
    }
    /// <summary>
    /// Reads the whole buffer as one record starting at offset 0; the advanced index is discarded.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int zero = 0;
        return this.UnpackWireBytes(__wireBytes, ref zero, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        // The size prefix is big-endian and counts its own 4 bytes, so messageSize bytes from
        // __index make up the record. A value of 4 or less, a prefix with its high bit set (which
        // reads as negative), or a size running past __indexLimit is rejected.
        int messageSize = 0;
        bool unpackSucceed = true;
        if ((__index + 4) <= __indexLimit)
        {
            messageSize = (__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]);
            if (messageSize > 4 && (__index + messageSize) <= __indexLimit)
            {
                int currentIndex = __index + 4;
                unpackSucceed = this.UnpackMembers(__wireBytes, ref currentIndex, __index + messageSize);
            }
            else
            {
                unpackSucceed = false;
            }
        }
        else
        {
            unpackSucceed = false;
        }
        // __index moves past the record only on success; on failure it stays put, though fields
        // read before the failure keep their new values.
        if (unpackSucceed)
        {
            __index = __index + messageSize;
        }
        return unpackSucceed;
    }
    private bool UnpackMembers(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        // An empty body after the size prefix is accepted and leaves every field as it was.
        if (((__index + 0) == __indexLimit))
        {
            return true;
        }
        // The nested record carries its own size prefix and advances __index by that size, still
        // bounded by this record's limit.
        if (!(info.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)))
        {
            return false;
        }
        // With fewer than 4 bytes left, the record is treated as ending here: this succeeds only
        // if nothing is left over, and the remaining fields keep their prior values.
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        this.initiatingFunc = ((InitiatingFunction)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3])));
        __index = __index + 4;
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        // The length is read unsigned and the bound check is done in long, so a huge length such
        // as 0xFFFFFFFF cannot wrap the index sum and pass the check.
        UInt32 __itemByteLength3 = unchecked((((UInt32)(__wireBytes[__index]) << 24) | ((UInt32)(__wireBytes[__index + 1]) << 16) | ((UInt32)(__wireBytes[__index + 2]) << 8) | ((UInt32)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        if ((__index + (long)__itemByteLength3) > __indexLimit)
        {
            return false;
        }
        // The stored length includes the trailing null byte, which is not decoded; a length of 0
        // or 1 yields an empty string. Example: bytes 00 00 00 03 '1' '2' 00 decode to "12", and
        // the index then moves 3 past the length field.
        if (__itemByteLength3 > 1)
        {
            this.associatedNumber = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__itemByteLength3 - 1));
        }
        else
        {
            this.associatedNumber = string.Empty;
        }
        __index = __index + ((int)__itemByteLength3);
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        UInt32 __itemByteLength4 = unchecked((((UInt32)(__wireBytes[__index]) << 24) | ((UInt32)(__wireBytes[__index + 1]) << 16) | ((UInt32)(__wireBytes[__index + 2]) << 8) | ((UInt32)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        if ((__index + (long)__itemByteLength4) > __indexLimit)
        {
            return false;
        }
        if (__itemByteLength4 > 1)
        {
            this.associatedName = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__itemByteLength4 - 1));
        }
        else
        {
            this.associatedName = string.Empty;
        }
        __index = __index + ((int)__itemByteLength4);
        return true;
    }
    /// <summary>
    /// Allocates exactly WireByteSize bytes and packs from offset 0.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int totalSize = WireByteSize;
        byte[] packBytes = new byte[totalSize];
        int index = 0;
        this.PackWireBytes(packBytes, ref index, totalSize);
        return packBytes;
    }
    /// <summary>
    /// The caller must leave at least WireByteSize bytes of room after __index, or array indexing
    /// throws IndexOutOfRangeException; the size written in the prefix is recomputed here.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    /// <summary>
    /// Writes the fields in the order UnpackMembers reads them; __structSize goes into the prefix
    /// as given, so it must equal the number of bytes actually written.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        info.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)((int)initiatingFunc >> 24);
        __destination[__index++] = (byte)((int)initiatingFunc >> 16);
        __destination[__index++] = (byte)((int)initiatingFunc >> 8);
        __destination[__index++] = (byte)(int)initiatingFunc;
        {
            var __bytes1 = Encoding.UTF8.GetBytes(this.associatedNumber);
            // The length field counts the null terminator written below, so an empty string
            // encodes as length 1 followed by a single zero byte.
            var bytes1Length = __bytes1.Length + 1;
            __destination[__index++] = (byte)(bytes1Length >> 24);
            __destination[__index++] = (byte)(bytes1Length >> 16);
            __destination[__index++] = (byte)(bytes1Length >> 8);
            __destination[__index++] = (byte)(bytes1Length);
            Array.Copy(__bytes1, 0, __destination, __index, __bytes1.Length);
            // Advancing by length minus one lands just after the copied text, which is where the
            // terminator goes.
            __index += (int)(bytes1Length - 1);
            __destination[__index++] = 0;
        }
        {
            var __bytes2 = Encoding.UTF8.GetBytes(this.associatedName);
            var bytes2Length = __bytes2.Length + 1;
            __destination[__index++] = (byte)(bytes2Length >> 24);
            __destination[__index++] = (byte)(bytes2Length >> 16);
            __destination[__index++] = (byte)(bytes2Length >> 8);
            __destination[__index++] = (byte)(bytes2Length);
            Array.Copy(__bytes2, 0, __destination, __index, __bytes2.Length);
            __index += (int)(bytes2Length - 1);
            __destination[__index++] = 0;
        }
    }
    /// <summary>
    /// The enum is written by its name, so that FromJson can parse it back with Enum.Parse.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject {
            {"info", this.info.ToJson()},
            {"initiatingFunc", this.initiatingFunc.ToString()},
            {"associatedNumber", this.associatedNumber},
            {"associatedName", this.associatedName},
        };
    }
    /// <summary>
    /// Expects the keys ToJson writes. Enum.Parse throws on a name InitiatingFunction does not
    /// define, and info is filled in place rather than replaced.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.info.FromJson(jvalue["info"]);
        this.initiatingFunc = (InitiatingFunction)Enum.Parse(typeof(InitiatingFunction), jvalue["initiatingFunc"].ToString());
        this.associatedNumber = (string)jvalue["associatedNumber"];
        this.associatedName = (string)jvalue["associatedName"];
    }
    /// <summary>
    /// The direct cast throws InvalidCastException if __otherObj is another marshaling type. The
    /// strings compare by ordinal value, and the first difference ends the check.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) { return false; }
        AnnotatedCallState otherStruct = (AnnotatedCallState)__otherObj;
        if (this.info.ValueEquals(otherStruct.info) == false) { return false; }
        if (this.initiatingFunc != otherStruct.initiatingFunc) { return false; }
        if (this.associatedNumber != otherStruct.associatedNumber) { return false; }
        if (this.associatedName != otherStruct.associatedName) { return false; }
        return true;
    }
}
} // End of namespace Welvitec.CmdPipe.BOA2.HD1
