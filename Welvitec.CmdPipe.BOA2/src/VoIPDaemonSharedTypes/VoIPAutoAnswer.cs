using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
/// <summary>
/// Settings for answering a call without user action, packed on the wire as a 10-byte record: a
/// 4-byte big-endian size, a 4-byte flag for enable and a 2-byte big-endian delay.
/// </summary>
public sealed class VoIPAutoAnswer : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private bool enable;
    private UInt16 delay;


    public VoIPAutoAnswer()
    {
      enable = false;
      delay = 0;
    }

    public bool Enable
    {
        get { return enable; }
        set { enable = value; }
    }

    public UInt16 Delay
    {
        get { return delay; }
        set { delay = value; }
    }

    // IBAWireStructMarshalingClass interface methods and properties:
    #region IBAWireStructMarshalingClass Interface
    public int WireByteSize { get { return 10; } }

    /// <summary>
    /// The packed size never depends on field values, so a buffer sized from WireByteSize always
    /// fits.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }   

    public Type ValueType()
    {
      return typeof(VoIPAutoAnswer);
    }
    public object AsValue()
    {
      return this;
    }


    // This method attempts to unpack the packed byte array. It's a mirror to PackWireBytes().
    // The return value tells whether the array was successfully unpacked.
    // The struct attempts to unpack as many full members as possible.
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int i = 0;
      return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
    }

    // This method attempts to unpack the packed byte array. It's a mirror to PackWireBytes().
    // The return value tells whether the array was successfully unpacked; on success the index
    // is moved past the packed struct. The struct attempts to unpack as many full members as possible.
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int currentIndex = __index;
      int __structSize = 0;
      // At least the 4-byte size header must fit before anything is read; with fewer bytes the
      // unpack fails and the index is left unchanged.
      bool success = (currentIndex + 4 <= __indexLimit);

      // Unpack the struct size field. If all the following struct members are optional,
      // there's a chance that the extension byte array is empty.
      if (success)
      {
        __structSize = (__wireBytes[currentIndex] << 24) |
          (__wireBytes[currentIndex + 1] << 16) |
          (__wireBytes[currentIndex + 2] << 8) | __wireBytes[currentIndex + 3];
        currentIndex += 4;

        // The packed struct might have members that this unpacker doesn't understand.
        // The size field helps skip those entities. The index limit calculation also
        // protects against overrunning this struct's buffer.
        if (__structSize <= 4 || __index + __structSize > __indexLimit)
        {
          success = false;
        }
        else
        {
          // Handle the (potential) extra bytes after all the known fields have been parsed.
          __indexLimit = __index + __structSize;

          if (currentIndex + 4 > __indexLimit)
          {
            // A record that ends exactly at a field boundary counts as success. The fields it does
            // not carry keep their current values, so older or shorter senders are accepted.
            success = (currentIndex == __indexLimit);
          }
          else
          {
            // Any nonzero byte in the 4-byte flag reads as true, although packing only ever writes
            // 0 or 1 in the last byte.
            enable = (__wireBytes[currentIndex + 0] != 0 ||
                      __wireBytes[currentIndex + 1] != 0 ||
                      __wireBytes[currentIndex + 2] != 0 ||
                      __wireBytes[currentIndex + 3] != 0);
            currentIndex += 4;

            if (currentIndex + 2 > __indexLimit)
            {
              success = (currentIndex == __indexLimit);
            }
            else
            {
              delay = (UInt16)((__wireBytes[currentIndex] << 8) | __wireBytes[currentIndex + 1]);
              currentIndex += 2;

            }
          }
        }
      }

      // Finally, after we've parsed all that we know about, move the client's pointer
      // `distance' bytes, so they know that we've handled that data.
      if (success)
      {
        // The index advances by the declared size, not by the bytes consumed, so unknown trailing
        // fields are stepped over. Example: with a size of 14, the index moves 14 even though only
        // 10 bytes were parsed.
        __index = __index + __structSize;
      }
      return success;
    }


    // This method packs the raw binary struct member data into a byte array.
    public byte[] PackWireBytes()
    {
      int structSize = WireByteSize;
      byte[] __destination = new byte[structSize];
      int i = 0;
      PackWireBytes(__destination, ref i, structSize);
      return __destination;
    }

    // This method packs the raw binary struct member data into a byte array.
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    // This method packs the raw binary struct member data into a byte array.
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      // A bool is widened to 4 bytes with the value in the lowest byte, to match the 4-byte flag
      // the unpacker reads.
      __destination[__index++] = (byte)(enable != false ? 1 : 0);
      __destination[__index++] = (byte)(delay >> 8);
      __destination[__index++] = (byte)(delay);
    }
    #endregion


    // IBAJsonClass interface methods and properties
    #region IBAJsonClass Interface
    public JsonNode ToJson()
    {
      return new JsonObject
      {
        { "enable", (JsonNode)enable },
        { "delay", (JsonNode)delay },
};
    }

    public void FromJson(JsonNode jvalue)
    {
      // The explicit casts throw if a key is missing or holds the wrong JSON type.
      enable = (bool) jvalue["enable"];
      delay = (UInt16) jvalue["delay"];
    }
    #endregion


    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if(__otherObj == null)
      {
        return false;
      }
      // The cast throws InvalidCastException if the other object is a different marshaling type.
      VoIPAutoAnswer __item2 = (VoIPAutoAnswer)__otherObj;
      if(enable != __item2.enable)
      {
        return false;
      }
      if(delay != __item2.delay)
      {
        return false;
      }
      return true;
    }
}
}
