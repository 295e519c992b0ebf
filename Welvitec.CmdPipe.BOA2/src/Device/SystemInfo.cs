/*
 * Converts a system status record to and from a length-prefixed binary record and a JSON object.
 * The record holds a nested SettableSystemInfo followed by three flags. The binary record starts
 * with a 4-byte big-endian size that counts itself, then the nested object's own packed bytes,
 * then each flag as a 4-byte big-endian 0 or 1. WireByteSize drives both the buffer size and the
 * header value, and unpacking hands the nested object a limit narrowed to this record.
 */
using System;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.SmallDataStore;

namespace Welvitec.CmdPipe.BOA2.Device;

public sealed class SystemInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Created once and never replaced; Unpack, FromJson and outside callers using the getter all
    /// change this same instance in place.
    /// </summary>
    private readonly SettableSystemInfo setSystemInfo;
    private bool isPassingAudio;
    private bool hasSurface;
    private bool hasMosaicFile;
    public SystemInfo()
    {
      this.setSystemInfo = new SettableSystemInfo();
      this.isPassingAudio = false;
      this.hasSurface = false;
      this.hasMosaicFile = false;
    }

    public SettableSystemInfo SetSystemInfo
    {
      get
      {
        return setSystemInfo;
      }
    }

    public bool IsPassingAudio
    {
      get
      {
        return isPassingAudio;
      }
      set
      {
        isPassingAudio = value;
      }
    }

    public bool HasSurface
    {
      get
      {
        return hasSurface;
      }
      set
      {
        hasSurface = value;
      }
    }

    public bool HasMosaicFile
    {
      get
      {
        return hasMosaicFile;
      }
      set
      {
        hasMosaicFile = value;
      }
    }

    /// <summary>
    /// 4 header bytes plus 3 flags of 4 bytes each, added to whatever the nested object reports; a
    /// nested size of 20 would give 36.
    /// </summary>
    public int WireByteSize
    {
      get
      {
        return
            16 +
            this.setSystemInfo.WireByteSize;
      }
    }

    public bool SizeIsConstant
    {
      get
      {
        return false;
      }
    }

    public System.Type ValueType()
    {
      return typeof(SystemInfo);
    }

    public System.Object AsValue()
    {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var i = 0;
      return this.UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
    }

    /// <summary>
    /// Same contract as the other records: on success __index moves past the declared size, on
    /// failure it stays put, though partially decoded values remain set.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      var thisStructIndex = __index;
      var structSize = 0;
      var sufficientBytes = thisStructIndex + 4 <= __indexLimit;
      if (sufficientBytes)
      {
        structSize = ((__wireBytes[thisStructIndex] << 24) | (__wireBytes[thisStructIndex + 1] << 16) | (__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
        thisStructIndex += 4;
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          sufficientBytes = false;
        }
        else
        {
          // The narrowed limit is what the nested unpack receives, so it cannot read beyond this
          // record.
          __indexLimit = __index + structSize;

          if (thisStructIndex == __indexLimit)
          {
            sufficientBytes = true;
          }
          else if (!this.setSystemInfo.UnpackWireBytes(__wireBytes, ref thisStructIndex, __indexLimit))
          {
            sufficientBytes = false;
          }
          else if (thisStructIndex + 4 > __indexLimit)
          {
            sufficientBytes = thisStructIndex == __indexLimit;
          }
          else
          {
            // Any nonzero byte in the 4-byte slot counts as true, which is looser than the 0/1 the
            // packer writes.
            this.isPassingAudio = (__wireBytes[thisStructIndex] != 0 || __wireBytes[thisStructIndex + 1] != 0 || __wireBytes[thisStructIndex + 2] != 0 || __wireBytes[thisStructIndex + 3] != 0);
            thisStructIndex += 4;

            if (thisStructIndex + 4 > __indexLimit)
            {
              sufficientBytes = thisStructIndex == __indexLimit;
            }
            else
            {
              this.hasSurface = (__wireBytes[thisStructIndex] != 0 || __wireBytes[thisStructIndex + 1] != 0 || __wireBytes[thisStructIndex + 2] != 0 || __wireBytes[thisStructIndex + 3] != 0);
              thisStructIndex += 4;

              if (thisStructIndex + 4 > __indexLimit)
              {
                sufficientBytes = thisStructIndex == __indexLimit;
              }
              else
              {
                this.hasMosaicFile = (__wireBytes[thisStructIndex] != 0 || __wireBytes[thisStructIndex + 1] != 0 || __wireBytes[thisStructIndex + 2] != 0 || __wireBytes[thisStructIndex + 3] != 0);
                thisStructIndex += 4;
              }
            }
          }
        }
      }
      if (sufficientBytes)
      {
        // Jumping by the declared size skips any bytes after the third flag.
        __index = __index + structSize;
      }
      return sufficientBytes;
    }

    public byte[] PackWireBytes()
    {
      var __dest_size = this.WireByteSize;
      var __dest = new byte[__dest_size];
      var __index = 0;
      this.PackWireBytes(__dest, ref __index, __dest_size);
      return __dest;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      // The following writes rely on this call advancing __index past the nested object's bytes.
      this.setSystemInfo.PackWireBytes(__destination, ref __index);
      // Each flag is a 4-byte big-endian integer: 00 00 00 01 for true, all zeros for false.
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)(this.isPassingAudio ? 1 : 0);
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)(this.hasSurface ? 1 : 0);
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)(this.hasMosaicFile ? 1 : 0);
    }

    public JsonNode ToJson()
    {
      return new JsonObject
      {
        { "setSystemInfo", this.setSystemInfo.ToJson() },
        { "isPassingAudio", this.isPassingAudio },
        { "hasSurface", this.hasSurface },
        { "hasMosaicFile", this.hasMosaicFile }
      };
    }

    /// <summary>
    /// Fills the existing nested object rather than creating a new one; the flag keys are read
    /// without presence checks.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      this.setSystemInfo.FromJson(jvalue["setSystemInfo"]!);
      this.isPassingAudio = (bool)jvalue["isPassingAudio"]!;
      this.hasSurface = (bool)jvalue["hasSurface"]!;
      this.hasMosaicFile = (bool)jvalue["hasMosaicFile"]!;
    }

    /// <summary>
    /// The nested object is compared first through its own ValueEquals, then the three flags. A
    /// null argument returns false, and another class makes the cast throw.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __o = (SystemInfo)__otherObj;

      if (!this.setSystemInfo.ValueEquals(__o.setSystemInfo))
      {
        return false;
      }

      if (this.isPassingAudio != __o.isPassingAudio)
      {
        return false;
      }

      if (this.hasSurface != __o.hasSurface)
      {
        return false;
      }

      if (this.hasMosaicFile != __o.hasMosaicFile)
      {
        return false;
      }

      return true;
    }
}
