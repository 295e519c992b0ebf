/*
 * Holds one call's state, lineId, callId, UI action, cid string and prompt value, and serializes
 * them to a big-endian length-prefixed byte layout and to JSON. The layout is a 4-byte total size,
 * four 4-byte integers, a length-prefixed null-terminated UTF-8 string, then a final 4-byte
 * integer. UnpackWireBytes validates the outer size and bounds UnpackMembers to it. UnpackMembers
 * reads the fields in packing order and treats a body that stops at a field boundary as complete.
 * WireByteSize drives both the buffer size and the size prefix, so it has to track every field
 * PackWireBytes writes.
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
public sealed class CallStateInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private uint state;
    private uint lineId;
    private uint callId;
    private UiAction action;
    private string cid;
    private uint prompt;
    public CallStateInfo()
    {
        this.state = 0;
        this.lineId = 0;
        this.callId = 0;
        this.action = UiAction.INVALID_UIACTION;
        this.cid = string.Empty;
        this.prompt = 0;
    }
    public uint State
    {
        get
        {
            return this.state;
        }
        set
        {
            this.state = value;
        }
    }
    public uint LineId
    {
        get
        {
            return this.lineId;
        }
        set
        {
            this.lineId = value;
        }
    }
    public uint CallId
    {
        get
        {
            return this.callId;
        }
        set
        {
            this.callId = value;
        }
    }
    public UiAction Action
    {
        get
        {
            return this.action;
        }
        set
        {
            this.action = value;
        }
    }
    public string Cid
    {
        get
        {
            return this.cid;
        }
        set
        {
            this.cid = value;
        }
    }
    public uint Prompt
    {
        get
        {
            return this.prompt;
        }
        set
        {
            this.prompt = value;
        }
    }
    public int WireByteSize
    {
        get
        {
            // The 24 fixed bytes are the size prefix plus five 4-byte fields: state, lineId,
            // callId, action and prompt. cid adds its UTF-8 length plus a 4-byte length and a null
            // byte. Example: cid "ab" gives 24 + 2 + 5 = 31.
            int totalSize = 24;
            totalSize = totalSize + ((Encoding.UTF8.GetBytes(this.cid).Length) + 5);
            return totalSize;
        }
    }
    public bool SizeIsConstant
    {
        get
        {
            // Always false because the encoded length of cid varies.
            return false;
        }
    }
    public Type ValueType()
    {
        return typeof(CallStateInfo);
    }
    public object AsValue()
    {
        return this;
    }
    /// <summary>
    /// Treats the whole buffer as a single record at offset 0 and drops the final index.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int zero = 0;
        return this.UnpackWireBytes(__wireBytes, ref zero, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int messageSize = 0;
        bool unpackSucceed = true;
        if ((__index + 4) <= __indexLimit)
        {
            // The big-endian prefix counts its own 4 bytes. A value of 4 or less, a negative value
            // from a set high bit, or a size past __indexLimit fails without moving __index.
            messageSize = (__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]);
            if (messageSize > 4 && (__index + messageSize) <= __indexLimit)
            {
                int currentIndex = __index + 4;
                // UnpackMembers is bounded by this record's end rather than by __indexLimit, so
                // bytes belonging to an enclosing structure are never read as members.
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
        if (unpackSucceed)
        {
            // The index jumps by the declared size even when UnpackMembers finished before the
            // end, so any extra bytes inside the record after prompt are skipped.
            __index = __index + messageSize;
        }
        return unpackSucceed;
    }
    private bool UnpackMembers(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        // Each scalar is optional at the tail: with fewer than 4 bytes left the read stops,
        // succeeding only if it is exactly at the limit, and later fields keep their previous
        // values. Example: a 12-byte record (prefix, state, lineId) sets only state and lineId.
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        state = unchecked((((uint)(__wireBytes[__index]) << 24) | ((uint)(__wireBytes[__index + 1]) << 16) | ((uint)(__wireBytes[__index + 2]) << 8) | ((uint)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        lineId = unchecked((((uint)(__wireBytes[__index]) << 24) | ((uint)(__wireBytes[__index + 1]) << 16) | ((uint)(__wireBytes[__index + 2]) << 8) | ((uint)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        callId = unchecked((((uint)(__wireBytes[__index]) << 24) | ((uint)(__wireBytes[__index + 1]) << 16) | ((uint)(__wireBytes[__index + 2]) << 8) | ((uint)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        // The enum travels as its underlying int in the same 4-byte big-endian layout that
        // PackWireBytes writes.
        this.action = ((UiAction)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3])));
        __index = __index + 4;
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        UInt32 __itemByteLength5 = unchecked((((UInt32)(__wireBytes[__index]) << 24) | ((UInt32)(__wireBytes[__index + 1]) << 16) | ((UInt32)(__wireBytes[__index + 2]) << 8) | ((UInt32)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        // Both sides are widened to long, so a length near uint.MaxValue cannot overflow the sum
        // and slip past the bound.
        if (((long)__index + (long)__itemByteLength5) > __indexLimit)
        {
            return false;
        }
        // The length counts the null terminator, which is not decoded; lengths 0 and 1 both give
        // an empty cid.
        if (__itemByteLength5 > 1)
        {
            this.cid = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__itemByteLength5 - 1));
        }
        else
        {
            this.cid = string.Empty;
        }
        // Advances over the text and its terminator together.
        __index = __index + ((int)__itemByteLength5);
        if ((__index + 4) > __indexLimit)
        {
            return (__index == __indexLimit);
        }
        // prompt follows the string, so its offset depends on the length of cid; any bytes after
        // it up to the limit are not read here.
        prompt = unchecked((((uint)(__wireBytes[__index]) << 24) | ((uint)(__wireBytes[__index + 1]) << 16) | ((uint)(__wireBytes[__index + 2]) << 8) | ((uint)(__wireBytes[__index + 3]))));
        __index = __index + 4;
        return true;
    }
    public byte[] PackWireBytes()
    {
        int totalSize = WireByteSize;
        byte[] packBytes = new byte[totalSize];
        int index = 0;
        this.PackWireBytes(packBytes, ref index, totalSize);
        return packBytes;
    }
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    /// <summary>
    /// The field order here is the wire contract with UnpackMembers; changing the order on one side
    /// only breaks round trips.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        __destination[__index++] = (byte)(state >> 24);
        __destination[__index++] = (byte)(state >> 16);
        __destination[__index++] = (byte)(state >> 8);
        __destination[__index++] = (byte)(state);
        __destination[__index++] = (byte)(lineId >> 24);
        __destination[__index++] = (byte)(lineId >> 16);
        __destination[__index++] = (byte)(lineId >> 8);
        __destination[__index++] = (byte)(lineId);
        __destination[__index++] = (byte)(callId >> 24);
        __destination[__index++] = (byte)(callId >> 16);
        __destination[__index++] = (byte)(callId >> 8);
        __destination[__index++] = (byte)(callId);
        __destination[__index++] = (byte)((int)action >> 24);
        __destination[__index++] = (byte)((int)action >> 16);
        __destination[__index++] = (byte)((int)action >> 8);
        __destination[__index++] = (byte)(int)action;
        {
            var __bytes5 = Encoding.UTF8.GetBytes(this.cid);
            // The length includes the null byte written after the copy, so cid "ab" encodes as 00
            // 00 00 03 'a' 'b' 00.
            var bytes5Length = __bytes5.Length + 1;
            __destination[__index++] = (byte)(bytes5Length >> 24);
            __destination[__index++] = (byte)(bytes5Length >> 16);
            __destination[__index++] = (byte)(bytes5Length >> 8);
            __destination[__index++] = (byte)(bytes5Length);
            Array.Copy(__bytes5, 0, __destination, __index, __bytes5.Length);
            __index += (int)(bytes5Length - 1);
            __destination[__index++] = 0;
        }
        __destination[__index++] = (byte)(prompt >> 24);
        __destination[__index++] = (byte)(prompt >> 16);
        __destination[__index++] = (byte)(prompt >> 8);
        __destination[__index++] = (byte)(prompt);
    }
    /// <summary>
    /// action is emitted as its enum name, and the unsigned integers are emitted as JSON numbers.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject {
            {"state", this.state},
            {"lineId", this.lineId},
            {"callId", this.callId},
            {"action", this.action.ToString()},
            {"cid", this.cid},
            {"prompt", this.prompt},
        };
    }
    /// <summary>
    /// Reads back the keys ToJson writes; Enum.Parse throws on an action name that UiAction does
    /// not define.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.state = (uint)jvalue["state"];
        this.lineId = (uint)jvalue["lineId"];
        this.callId = (uint)jvalue["callId"];
        this.action = (UiAction)Enum.Parse(typeof(UiAction), jvalue["action"].ToString());
        this.cid = (string)jvalue["cid"];
        this.prompt = (uint)jvalue["prompt"];
    }
    /// <summary>
    /// Returns false for null; the direct cast throws InvalidCastException for a different
    /// marshaling type. Fields compare in declaration order, stopping at the first difference.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) { return false; }
        CallStateInfo otherStruct = (CallStateInfo)__otherObj;
        if (this.state != otherStruct.state) { return false; }
        if (this.lineId != otherStruct.lineId) { return false; }
        if (this.callId != otherStruct.callId) { return false; }
        if (this.action != otherStruct.action) { return false; }
        if (this.cid != otherStruct.cid) { return false; }
        if (this.prompt != otherStruct.prompt) { return false; }
        return true;
    }
}
} // End of namespace Welvitec.CmdPipe.BOA2.HD1
