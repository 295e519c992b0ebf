/*
 * Turns a wall's on/off state and preferred room into a fixed 12-byte big-endian record and back,
 * and into JSON and back. It matches WallAttrs without the id field. RoomCombinerBlock lists this
 * type as the value of one attribute. The record is a 4-byte size header that counts itself, then
 * the state in 4 bytes, then the preferred room in 4 bytes. Decoding accepts a record that ends
 * cleanly after either field, and skips any extra bytes up to the declared size.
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

public sealed class WallStateAndPreferredRoom : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Packed as 00 00 00 00 or 00 00 00 01; decoded as true when any of its four bytes is nonzero.
    /// </summary>
    private bool state;
    private uint preferredRoom;

    public WallStateAndPreferredRoom()
    {
        state = false;
        preferredRoom = 0;
    }

    public bool State { get => state; set => state = value; }
    public uint PreferredRoom { get => preferredRoom; set => preferredRoom = value; }

    // --------------------------------------------------------------------
    //  Marshaling functions
    // --------------------------------------------------------------------

    public int WireByteSize =>
        4 +
        sizeof(uint) +
        sizeof(uint);
    

    /// <summary>
    /// Always 12 bytes whatever the values.
    /// </summary>
    public bool SizeIsConstant => true;

    // Define type of value to customized marshaling
    public System.Type ValueType()
    {
        return typeof(WallStateAndPreferredRoom);
    }


    // --------------------------------------------------------------------
    //  Interface impl
    // --------------------------------------------------------------------

    public object AsValue() => this;

    /// <summary>
    /// Decodes from offset 0, bounded by the array length.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// __index moves to the declared end only when decoding succeeds.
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

            // A size of 4 or less, or one that runs past the limit, is rejected.
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                __unpackedData = false;
            }
            else
            {
                // Reads stay inside this record even when the buffer holds more data.
                __indexLimit = __index + __structSize;

                if (__currentIndex + sizeof(uint) > __indexLimit)
                {
                    // A record of exactly 4 header bytes was already rejected, so here a declared
                    // size of 5 to 7 fails, because the state field is incomplete.
                    __unpackedData = (__currentIndex == __indexLimit);
                }
                else
                {
                    state = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                    __currentIndex += sizeof(uint);

                    if (__currentIndex + sizeof(uint) > __indexLimit)
                    {
                        // A declared size of 8 ends after the state and is accepted, and the
                        // preferred room keeps its current value.
                        __unpackedData = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        preferredRoom = (uint)(
                                (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                                | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0)
                        );
                        __currentIndex += sizeof(uint);
                    }
                }
            }
        }

        if (__unpackedData)
        {
            // Skips to the declared end, ignoring any bytes past the two fields.
            __index = __index + __structSize;
        }
        return __unpackedData;
    }

    public byte[] PackWireBytes()
    {
        var __wireBytes = new byte[WireByteSize];
        var __index = 0;

        // State true with preferred room 3 packs as 00 00 00 0C, 00 00 00 01, 00 00 00 03.
        PackWireBytes(__wireBytes, ref __index, WireByteSize);

        return __wireBytes;
    }
    
    /// <summary>
    /// The caller must have 12 bytes free from __index on.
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
            { "state", state },{ "preferredRoom", preferredRoom }
        };
        return __jsonData;
    }

    /// <summary>
    /// Reads the "state" and "preferredRoom" keys written by ToJson.
    /// </summary>
    public void FromJson(JsonNode? jvalue)
    {

        state = (bool)jvalue["state"];

        preferredRoom = (uint)jvalue["preferredRoom"];
    }


    /// <summary>
    /// Null gives false; an object of another type makes the cast throw. Both fields must match.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null) { return false; }

        var __otherStructure = (WallStateAndPreferredRoom)__otherObj;

        if(state != __otherStructure.state) { return false; }
        if(preferredRoom != __otherStructure.preferredRoom) { return false; }
        return true;
    }
}
