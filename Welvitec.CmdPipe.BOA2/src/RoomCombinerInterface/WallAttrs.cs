/*
 * Turns one wall's id, on/off state and preferred room into a fixed 16-byte big-endian record and
 * back, and into JSON and back. The record is a 4-byte size header that counts itself, then three
 * 4-byte fields in the order id, state, preferred room. The state is packed as 0 or 1 in the last
 * byte. On decode it is true if any of its four bytes is nonzero. PerRoomAttrs writes and reads
 * lists of these records, and relies on every one having the same size.
 */
#pragma warning disable 0219 // warning CS0219: The variable '...' is assigned but never used
#pragma warning disable 8632 // warning CS8632: The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.

using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.MixerCommon;
using Welvitec.CmdPipe.BOA2.RoomCombinerInterface;
using Welvitec.CmdPipe.BOA2.T3Protocol;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.RoomCombinerInterface;

public sealed class WallAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Written as a full 32-bit unsigned value, so any uint survives a pack and unpack unchanged.
    /// </summary>
    private uint id;
    private bool state;
    private uint preferredRoom;

    public WallAttrs()
    {
        id = 0;
        state = false;
        preferredRoom = 0;
    }

    public uint Id { get => id; set => id = value; }
    public bool State { get => state; set => state = value; }
    public uint PreferredRoom { get => preferredRoom; set => preferredRoom = value; }

    // --------------------------------------------------------------------
    //  Marshaling functions
    // --------------------------------------------------------------------

    public int WireByteSize =>
        4 +
        sizeof(uint) +
        sizeof(uint) +
        sizeof(uint);
    

    /// <summary>
    /// The size never depends on the values, which lets the room record compute a wall list's size
    /// as count times 16.
    /// </summary>
    public bool SizeIsConstant => true;

    // Define type of value to customized marshaling
    public System.Type ValueType()
    {
        return typeof(WallAttrs);
    }


    // --------------------------------------------------------------------
    //  Interface impl
    // --------------------------------------------------------------------

    public object AsValue() => this;

    /// <summary>
    /// Decodes from offset 0 with the array length as the limit.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Returns true and moves __index to the declared end only on success.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        var __structSize = 0;
        var __unpackedData = (__currentIndex + 4 <= __indexLimit);

        if (__unpackedData)
        {
            __structSize = (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                        | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0);
            __currentIndex += 4;

            // The size counts its own header, so it must be above 4 and must fit before the limit.
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                __unpackedData = false;
            }
            else
            {
                // No field is read beyond this record's declared end.
                __indexLimit = __index + __structSize;

                if (__currentIndex + sizeof(uint) > __indexLimit)
                {
                    // A record that stops right after a field is accepted, and the later fields
                    // keep their current values; a field cut part-way fails.
                    __unpackedData = (__currentIndex == __indexLimit);
                }
                else
                {
                    id = (uint)(
                            (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                            | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0)
                    );
                    __currentIndex += sizeof(uint);

                    if (__currentIndex + sizeof(uint) > __indexLimit)
                    {
                        __unpackedData = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte counts as true, so both 00 00 00 01 and 01 00 00 00
                        // decode as true.
                        state = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex += sizeof(uint);

                        if (__currentIndex + sizeof(uint) > __indexLimit)
                        {
                            __unpackedData = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Combined big-endian, so 00 00 01 02 gives 258.
                            preferredRoom = (uint)(
                                    (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                                    | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0)
                            );
                            __currentIndex += sizeof(uint);
                        }
                    }
                }
            }
        }

        if (__unpackedData)
        {
            // Advances by the declared size, so a longer record from a peer has its extra bytes
            // skipped.
            __index = __index + __structSize;
        }
        return __unpackedData;
    }

    public byte[] PackWireBytes()
    {
        var __wireBytes = new byte[WireByteSize];
        var __index = 0;

        // With id 7, state true and preferred room 2 the bytes are 00 00 00 10, 00 00 00 07, 00 00
        // 00 01, 00 00 00 02.
        PackWireBytes(__wireBytes, ref __index, WireByteSize);

        return __wireBytes;
    }
    
    /// <summary>
    /// The caller must have 16 bytes free from __index on.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        __destination[__index++] = (byte)(id >> 24);
        __destination[__index++] = (byte)(id >> 16);
        __destination[__index++] = (byte)(id >> 8);
        __destination[__index++] = (byte)id;

        // The boolean takes a full 4-byte slot, with 0 or 1 in its lowest byte.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(state ? 1 : 0);

        __destination[__index++] = (byte)(preferredRoom >> 24);
        __destination[__index++] = (byte)(preferredRoom >> 16);
        __destination[__index++] = (byte)(preferredRoom >> 8);
        __destination[__index++] = (byte)preferredRoom;
    }

    public JsonNode? ToJson()
    {
        var __jsonData = new JsonObject {
            { "id", id },{ "state", state },{ "preferredRoom", preferredRoom }
        };
        return __jsonData;
    }

    /// <summary>
    /// Reads the three keys written by ToJson; id and preferredRoom are converted to uint, and
    /// state to bool.
    /// </summary>
    public void FromJson(JsonNode? jvalue)
    {

        id = (uint)jvalue["id"];

        state = (bool)jvalue["state"];

        preferredRoom = (uint)jvalue["preferredRoom"];
    }


    /// <summary>
    /// Null gives false; another type makes the cast throw. Every one of the three fields must
    /// match.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null) { return false; }

        var __otherStructure = (WallAttrs)__otherObj;

        if(id != __otherStructure.id) { return false; }
        if(state != __otherStructure.state) { return false; }
        if(preferredRoom != __otherStructure.preferredRoom) { return false; }
        return true;
    }
}
