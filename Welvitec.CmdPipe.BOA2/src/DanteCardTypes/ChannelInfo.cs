/*
 * Serializes one channel description (name, number, TX_OR_RX direction, fault flag, flow count) to
 * and from a big-endian wire record and to and from JSON. The record starts with a 4-byte total
 * size, then a 4-byte name length, the UTF-8 name with a zero terminator, and four 4-byte fields.
 * Unpacking is bounded by that size prefix, and a record that ends cleanly after any field is
 * accepted. Fields not present in the record keep their previous values. PackWireBytes sizes its
 * output with WireByteSize, so the two must stay in step when the layout changes.
 */
using Welvitec.CmdPipe.BOA2.DanteTypes;
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DanteCardTypes
{
  public sealed class ChannelInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    private string name;
    private uint number;
    private TX_OR_RX txrx;
    private bool faultOnInactive;
    private uint flowCount;

    public ChannelInfo()
    {
      this.name = string.Empty;
      this.number = 0U;
      // Starts as the INVALID value until a record or JSON supplies a real direction.
      this.txrx = TX_OR_RX.INVALID_TX_OR_RX;
      // On the wire this takes a full 4-byte slot, not a single byte.
      this.faultOnInactive = false;
      this.flowCount = 0U;
    }

    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    public uint Number
    {
      get
      {
        return this.number;
      }
      set
      {
        this.number = value;
      }
    }

    public TX_OR_RX Txrx
    {
      get
      {
        return this.txrx;
      }
      set
      {
        this.txrx = value;
      }
    }

    public bool FaultOnInactive
    {
      get
      {
        return this.faultOnInactive;
      }
      set
      {
        this.faultOnInactive = value;
      }
    }

    public uint FlowCount
    {
      get
      {
        return this.flowCount;
      }
      set
      {
        this.flowCount = value;
      }
    }

    public int WireByteSize
    {
      get
      {
        // The header (4), name length (4), terminator (1) and four 4-byte fields (16) add up to
        // name bytes + 25. The 20 + 5 split is that same sum. For example, "Ch1" has 3 UTF-8 bytes
        // and gives 28.
        return 20 + (Encoding.UTF8.GetBytes(this.name).Length + 5);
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
      return typeof (ChannelInfo);
    }

    public object AsValue()
    {
      return (object) this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int __index = 0;
      return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int currentIndex = __index;
      int structSize = 0;
      // At least the 4-byte size header must fit before the limit, or the call fails with nothing
      // changed.
      bool result = currentIndex + 4 <= __indexLimit;
      if (result)
      {
        structSize = (int) __wireBytes[currentIndex] << 24 | (int) __wireBytes[currentIndex + 1] << 16 | (int) __wireBytes[currentIndex + 2] << 8 | (int) __wireBytes[currentIndex + 3];
        currentIndex += 4;
        // A size of 4 or less cannot hold any field, and a size running past the caller's limit is
        // rejected.
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          result = false;
        }
        else
        {
          // Narrows the limit to this record's end, so a field can never be read from the bytes
          // that follow it.
          __indexLimit = __index + structSize;
          if (currentIndex + 4 > __indexLimit)
          {
            // Running out of bytes exactly at a field boundary counts as a complete, shorter
            // record. Ending partway through a field fails.
            result = currentIndex == __indexLimit;
          }
          else
          {
            uint nameSize = (uint) __wireBytes[currentIndex] << 24 | (uint) __wireBytes[currentIndex + 1] << 16 | (uint) __wireBytes[currentIndex + 2] << 8 | (uint) __wireBytes[currentIndex + 3];
            currentIndex += 4;
            // The name length includes the trailing zero byte and must fit in what is left of the
            // record. The unsigned compare also rejects huge values.
            if (nameSize > (uint) (__indexLimit - currentIndex))
            {
              result = false;
            }
            else
            {
              // Decodes only nameSize - 1 bytes, dropping the terminator. A length of 0 or 1
              // yields an empty name.
              if (nameSize > 1U)
                this.name = Encoding.UTF8.GetString(__wireBytes, currentIndex, (int) nameSize - 1);
              else
                this.name = string.Empty;
              currentIndex += (int) nameSize;
              if (currentIndex + 4 > __indexLimit)
              {
                result = currentIndex == __indexLimit;
              }
              else
              {
                this.number = (uint) __wireBytes[currentIndex] << 24 | (uint) __wireBytes[currentIndex + 1] << 16 | (uint) __wireBytes[currentIndex + 2] << 8 | (uint) __wireBytes[currentIndex + 3];
                currentIndex += 4;
                if (currentIndex + 4 > __indexLimit)
                {
                  result = currentIndex == __indexLimit;
                }
                else
                {
                  this.txrx = (TX_OR_RX) ((int) __wireBytes[currentIndex] << 24 | (int) __wireBytes[currentIndex + 1] << 16 | (int) __wireBytes[currentIndex + 2] << 8 | (int) __wireBytes[currentIndex + 3]);
                  currentIndex += 4;
                  if (currentIndex + 4 > __indexLimit)
                  {
                    result = currentIndex == __indexLimit;
                  }
                  else
                  {
                    // Any non-zero byte in the 4-byte slot reads as true, although packing only
                    // ever writes 0 or 1 in the last byte.
                    this.faultOnInactive = __wireBytes[currentIndex] != (byte) 0 || __wireBytes[currentIndex + 1] != (byte) 0 || __wireBytes[currentIndex + 2] != (byte) 0 || __wireBytes[currentIndex + 3] != (byte) 0;
                    currentIndex += 4;
                    if (currentIndex + 4 > __indexLimit)
                    {
                      result = currentIndex == __indexLimit;
                    }
                    else
                    {
                      this.flowCount = (uint) __wireBytes[currentIndex] << 24 | (uint) __wireBytes[currentIndex + 1] << 16 | (uint) __wireBytes[currentIndex + 2] << 8 | (uint) __wireBytes[currentIndex + 3];
                      currentIndex += 4;
                    }
                  }
                }
              }
            }
          }
        }
      }
      // Advances by the declared size, not by the bytes read, so extra trailing fields in a longer
      // record are skipped. A failure leaves __index alone, but fields read before the failure
      // stay overwritten.
      if (result)
        __index += structSize;
      return result;
    }

    public byte[] PackWireBytes()
    {
      // The whole record is exactly WireByteSize bytes, so the array is filled with no slack.
      int wireByteSize = this.WireByteSize;
      byte[] __destination = new byte[wireByteSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, wireByteSize);
      return __destination;
    }

    /// <summary>
    /// The caller must provide at least WireByteSize bytes from __index onward. Otherwise an
    /// IndexOutOfRangeException is thrown partway through writing.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte) (__structSize >> 24);
      __destination[__index++] = (byte) (__structSize >> 16);
      __destination[__index++] = (byte) (__structSize >> 8);
      __destination[__index++] = (byte) __structSize;
      byte[] bytes = Encoding.UTF8.GetBytes(this.name);
      // Adds 1 for the zero terminator written after the name, matching the unpack side, which
      // subtracts it again.
      int nameSize = bytes.Length + 1;
      __destination[__index++] = (byte) (nameSize >> 24);
      __destination[__index++] = (byte) (nameSize >> 16);
      __destination[__index++] = (byte) (nameSize >> 8);
      __destination[__index++] = (byte) nameSize;
      bytes.CopyTo((Array) __destination, __index);
      __index += bytes.Length;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) (this.number >> 24);
      __destination[__index++] = (byte) (this.number >> 16);
      __destination[__index++] = (byte) (this.number >> 8);
      __destination[__index++] = (byte) this.number;
      __destination[__index++] = (byte) ((uint) this.txrx >> 24);
      __destination[__index++] = (byte) ((uint) this.txrx >> 16);
      __destination[__index++] = (byte) ((uint) this.txrx >> 8);
      __destination[__index++] = (byte) this.txrx;
      // Booleans take a 4-byte big-endian slot: three zero bytes, then 0 or 1.
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = this.faultOnInactive ? (byte) 1 : (byte) 0;
      __destination[__index++] = (byte) (this.flowCount >> 24);
      __destination[__index++] = (byte) (this.flowCount >> 16);
      __destination[__index++] = (byte) (this.flowCount >> 8);
      __destination[__index++] = (byte) this.flowCount;
    }

    public JsonNode ToJson()
    {
      // The direction is written as its enum member name rather than its number. FromJson parses
      // it back by name.
      return (JsonNode) new JsonObject() { { "name", (JsonNode) this.name }, { "number", (JsonNode) this.number }, { "txrx", (JsonNode) this.txrx.ToString() }, { "faultOnInactive", (JsonNode) this.faultOnInactive }, { "flowCount", (JsonNode) this.flowCount } };
    }

    public void FromJson(JsonNode jvalue)
    {
      this.name = (string) jvalue["name"];
      this.number = (uint) jvalue["number"];
      // Enum.Parse throws if the "txrx" text is not a value of TX_OR_RX.
      this.txrx = (TX_OR_RX) Enum.Parse(typeof (TX_OR_RX), jvalue["txrx"].ToString());
      this.faultOnInactive = (bool) jvalue["faultOnInactive"];
      this.flowCount = (uint) jvalue["flowCount"];
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
        return false;
      // Passing any other implementing type throws InvalidCastException instead of returning
      // false.
      ChannelInfo channelInfo = (ChannelInfo) __otherObj;
      return this.name == channelInfo.name && (int) this.number == (int) channelInfo.number && this.txrx == channelInfo.txrx && this.faultOnInactive == channelInfo.faultOnInactive && (int) this.flowCount == (int) channelInfo.flowCount;
    }
  }
}
