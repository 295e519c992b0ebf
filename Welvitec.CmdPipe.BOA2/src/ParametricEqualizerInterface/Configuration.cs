/*
 * Converts an equalizer configuration between an in-memory object, a size-prefixed big-endian byte
 * record and a JSON object, and compares two configurations by value. Packing writes a 4-byte
 * total length, the header, a 4-byte bypass flag, a count-prefixed list of band records and a
 * 4-byte channel count. Unpacking reads the same order but accepts a record that ends early,
 * leaving the later fields at their current values. It then advances the caller's index by the
 * declared length, not by what it consumed, so bytes it does not model are skipped. The header
 * travels only in the byte form; JSON carries the other three fields.
 */
#pragma warning disable SA1402, SA1210, RCS1036, SA1024, SA1137, SA1101
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface;

namespace Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface
{
  /// <summary>
  /// The header and band list are fixed objects that are changed in place; only the bypass flag and
  /// the channel count can be reassigned.
  /// </summary>
  public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    private readonly ConfigHeader hdr;
    private Boolean bypassAll;
    /// <summary>
    /// Both UnpackWireBytes and FromJson append to this list without clearing it, so loading into a
    /// used instance keeps the old bands ahead of the new ones.
    /// </summary>
    private readonly List<PerBandAttrs> bandAttrs;
    private UInt32 numChannels;

    public Configuration()
    {
      this.hdr = new ConfigHeader();
      this.bypassAll = false;
      this.bandAttrs = new List<PerBandAttrs>();
      this.numChannels = 0;
    }

    public ConfigHeader Hdr { get { return this.hdr; } }
    public Boolean BypassAll { get { return this.bypassAll; } set { this.bypassAll = value; } }
    public List<PerBandAttrs> BandAttrs { get { return this.bandAttrs; } }
    public UInt32 NumChannels { get { return this.numChannels; } set { this.numChannels = value; } }

    /// <summary>
    /// Counts 20 fixed bytes, a 4-byte band count and 28 bytes per band; for example, 3 bands give
    /// 20 + 4 + 84 = 108. The result sizes the buffer in PackWireBytes() and becomes the leading
    /// length, so it has to equal what the pack methods actually write.
    /// </summary>
    public int WireByteSize { get {
      return 20
          + (4 + this.bandAttrs.Count * 28)
          ;
    } }

    /// <summary>
    /// False because the total grows with the number of bands.
    /// </summary>
    public bool SizeIsConstant { get {
      return false;
    } }

    public Type ValueType()
    {
      return typeof(Configuration);
    }

    public object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Parses from offset 0, with the whole array length as the outer bound.
    /// </summary>
    public bool UnpackWireBytes(Byte[] __wireBytes)
    {
      int __index = 0;
      return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success, advances __index by the declared record length. On a short or inconsistent
    /// record, returns false and leaves __index unchanged, but members are filled in place, so some
    /// of them may already have been overwritten.
    /// </summary>
    public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int __currentIndex = __index;
      int __structSize = 0;

      // At least the 4 length bytes must fit before anything else can be read.
      bool __overallResult = __currentIndex + 4 <= __indexLimit;
      if (__overallResult)
      {
        // The big-endian length counts its own 4 bytes. For example, bytes 00 00 00 30 at __index
        // 0 give 48, so parsing is confined to bytes 0 to 47 even if the array is longer.
        __structSize = __wireBytes[__currentIndex] << 24
          | (__wireBytes[__currentIndex + 1] << 16)
          | (__wireBytes[__currentIndex + 2] << 8)
          | __wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        // A length of 4 or less leaves no room for any member, and a length that reaches past the
        // caller's limit means the record is cut off.
        if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
        {
          // invalid parsed structure size
          __overallResult = false;
        }
        else
        {
          // limit processing to size of this specific object. We'll move past it at the end.
          __indexLimit = __index + __structSize;
        }
      }

      // handle unmodeled data, presuming that unmodelled data is member data that was added.
      if (__overallResult && __currentIndex == __indexLimit)
      {
        // do nothing
      }
      else
      {
        if (__overallResult)
        {
          // The header consumes its own bytes and moves __currentIndex past them, within the same
          // limit.
          __overallResult = this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
        }

        if (__overallResult)
        {
          // Having fewer than 4 bytes left is accepted only when no bytes are left. This reads the
          // record as a shorter layout and keeps bypassAll unchanged.
          if (!(__currentIndex + 4 <= __indexLimit))
          {
            // handle marshaling from an older size
            __overallResult = (__currentIndex == __indexLimit);
          }
          else
          {
            // Fix code gen for MKAM-56068
            uint tmp = (uint)__wireBytes[__currentIndex] << 24
                | (uint)__wireBytes[__currentIndex + 1] << 16
                | (uint)__wireBytes[__currentIndex + 2] << 8
                | __wireBytes[__currentIndex + 3];
            // Any nonzero 32-bit value counts as true; packing writes only 0 or 1, in the lowest
            // byte.
            this.bypassAll = tmp != 0;
            __currentIndex += 4;
          }
        }

        // Each later member is read only while bytes remain inside the record, so a record that
        // ends here still succeeds with the remaining fields untouched.
        if (__overallResult && __currentIndex != __indexLimit)
        {
          __overallResult = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.bandAttrs);
        }

        if (__overallResult && __currentIndex != __indexLimit)
        {
          if (!(__currentIndex + 4 <= __indexLimit))
          {
            __overallResult = (__currentIndex == __indexLimit);
          }
          else
          {
            // Read as an unsigned big-endian value, so the top bit needs no sign handling.
            this.numChannels = ((uint)__wireBytes[__currentIndex]) << 24
                | ((uint)__wireBytes[__currentIndex + 1]) << 16
                | ((uint)__wireBytes[__currentIndex + 2]) << 8
                | ((uint)__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
          }
        }
      }

      // Skipping by __structSize rather than to __currentIndex jumps over any trailing bytes that
      // a longer layout added.
      if (__overallResult)
      {
        // update __index to skip past this object
        __index += __structSize;
      }

      return __overallResult;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0.
    /// </summary>
    public Byte[] PackWireBytes()
    {
      int __wireSize = this.WireByteSize;
      byte[] __destination = new byte[__wireSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, __wireSize);
      return __destination;
    }

    /// <summary>
    /// Writes at __index into a caller's buffer, which needs WireByteSize free bytes from there or
    /// array indexing throws; __index ends just past the record.
    /// </summary>
    public void PackWireBytes(Byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// The write order must match UnpackWireBytes exactly; __structSize only fills the prefix and
    /// does not bound what is written.
    /// </summary>
    private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)__structSize;

      this.hdr.PackWireBytes(__destination, ref __index);

      // The flag takes a full 4-byte big-endian field, with 0x01 or 0x00 in its lowest byte.
      __destination[__index++] = 0; // fix code gen for MKAM-56068
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = this.bypassAll ? (byte)0x01 : (byte)0x00;

      // Writes the band count, then each band's own size-prefixed record.
      __PackHelper1(this.bandAttrs, __destination, ref __index);
      __destination[__index++] = (byte)(this.numChannels >> 24);
      __destination[__index++] = (byte)(this.numChannels >> 16);
      __destination[__index++] = (byte)(this.numChannels >> 8);
      __destination[__index++] = (byte)(this.numChannels);
    }

    /// <summary>
    /// Used to serialize a JSON specific representation of this value as a discrete object
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      // Individual objects just have a formatted list of sub-objects.
      return new System.Text.Json.Nodes.JsonObject {
        {"bypassAll", this.bypassAll},
        {"bandAttrs", __ToJsonHelper1(this.bandAttrs)},
        {"numChannels", this.numChannels},
      };
    }

    /// <summary>
    /// Used to deserialize a object from a given JSON representation.
    /// If the object data can not be properly deserialized from the jvalue param, i
    /// t should "throw" a message and continue.
    /// The original value should be preserved and left unchanged if this function needs to abort.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
      // Reads only these three keys; the header is left as it is, and bands are appended to the
      // current list.
      this.bypassAll = (bool)jvalue["bypassAll"];
      __FromJsonHelper1(jvalue["bandAttrs"], this.bandAttrs);
      this.numChannels = (UInt32)jvalue["numChannels"];
    }

    private System.Text.Json.Nodes.JsonNode? __ToJsonHelper1(List<PerBandAttrs> __member)
    {
      System.Text.Json.Nodes.JsonArray __jlist = new System.Text.Json.Nodes.JsonArray();
      foreach (var __val in __member)
      {
        __jlist.Add(__val.ToJson());
      }

      return __jlist;
    }

    private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode? jvalue, List<PerBandAttrs> __l)
    {
      // The node must be a JSON array; each element becomes a new band that is filled by its own
      // FromJson.
      foreach (System.Text.Json.Nodes.JsonNode __val in (System.Text.Json.Nodes.JsonArray)jvalue)
      {
        var __tmp = new PerBandAttrs();
        __tmp.FromJson(__val);
        __l.Add(__tmp);
      }
    }

    /// <summary>
    /// Compares header, flag, bands and channel count in wire order. A null argument gives false,
    /// and an argument of another class makes the cast throw InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }

      var __other = (Configuration)__otherObj;
      if (!this.hdr.ValueEquals(__other.hdr))
      {
        return false;
      }

      if (this.bypassAll != __other.bypassAll)
      {
        return false;
      }

      if (!__CompareHelper1(this.bandAttrs, __other.bandAttrs))
      {
        return false;
      }

      if (this.numChannels != __other.numChannels)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Reads a 4-byte band count, then that many band records. If the record's limit is reached
    /// before the count is met, the shorter list is accepted. A band that fails to parse, or fewer
    /// than 4 bytes for the count, returns false, and bands parsed before the failure stay in the
    /// list.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerBandAttrs> __sequenceList)
    {
      bool __overallResult = true;
      if (__currentIndex + 4 <= __indexLimit)
      {
        uint __seqLen = ((uint)__wireBytes[__currentIndex]) << 24
        | (((uint)__wireBytes[__currentIndex + 1]) << 16)
        | (((uint)__wireBytes[__currentIndex + 2]) << 8)
        | ((uint)__wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        for (int __seqIter = 0; __seqIter < __seqLen; __seqIter++)
        {
          var __item = new PerBandAttrs();
          // handle marshaling from an older size
          if (__currentIndex == __indexLimit)
          {
            __overallResult = true;
            break;
          }
          else if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
          {
            __overallResult = false;
            break;
          }

          __sequenceList.Add(__item);
        }

        return __overallResult;
      }

      return false;
    }

    private void __PackHelper1(List<PerBandAttrs> __member, byte[] __destination, ref int __index)
    {
      // Add size prefix
      int __seqSize = __member.Count;
      __destination[__index++] = (byte)(__seqSize >> 24);
      __destination[__index++] = (byte)(__seqSize >> 16);
      __destination[__index++] = (byte)(__seqSize >> 8);
      __destination[__index++] = (byte)(__seqSize);

      foreach (var __item in __member)
      {
        __item.PackWireBytes(__destination, ref __index);
      }
    }

    /// <summary>
    /// Walks both sequences in step; they match only with equal length and pairwise ValueEquals, so
    /// [a, b] against [a] fails inside the loop.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PerBandAttrs> __item1, IEnumerable<PerBandAttrs> __item2)
    {
      var __enumerator1 = __item1.GetEnumerator();
      var __enumerator2 = __item2.GetEnumerator();
      while (__enumerator1.MoveNext())
      {
        if (!__enumerator2.MoveNext())
        {
          return false;
        }

        if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
        {
          return false;
        }
      }

      // The first sequence is exhausted, so equality also needs the second to have no element
      // left.
      return !__enumerator2.MoveNext();
    }
  }
}
