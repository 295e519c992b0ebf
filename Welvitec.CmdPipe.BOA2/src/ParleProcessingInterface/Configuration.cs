/*
 * Converts a processing-block configuration between an object, a size-prefixed big-endian byte
 * record and JSON, and compares two configurations by value. The byte record holds a 4-byte total
 * length, the header, the mic and room-acoustics enums as 4-byte integers, a count-prefixed list
 * of addresses, a three-level count-prefixed list of preset bytes and the mute-control address.
 * Unpacking reads in that order and succeeds where a shorter record ends. On success it moves the
 * caller's index by the declared length, so trailing unknown bytes are skipped. WireByteSize must
 * agree with the pack helpers, because it sizes the buffer and becomes the length prefix.
 */
#pragma warning disable SA1402, SA1210, RCS1036, SA1024, SA1137, SA1101
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.ParleProcessingInterface;

namespace Welvitec.CmdPipe.BOA2.ParleProcessingInterface
{
  /// <summary>
  /// The header, both lists and the mute address are fixed objects changed in place; only the two
  /// enums can be reassigned.
  /// </summary>
  public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    private readonly ConfigHeader hdr;
    private MicType mic;
    private RoomAcousticsType acoustics;
    /// <summary>
    /// Unpacking and FromJson append to this list without clearing it.
    /// </summary>
    private readonly List<Address> blockAddrs;
    /// <summary>
    /// A list of presets, each a list of byte lists; every level is count-prefixed on the wire and
    /// is appended to, not replaced, when loading.
    /// </summary>
    private readonly List<List<List<Byte>>> roomAcousticPresets;
    private readonly Address muteControlAddr;

    public Configuration()
    {
      this.hdr = new ConfigHeader();
      // Both enums start at their INVALID_ members and keep them when a record ends before these
      // fields.
      this.mic = MicType.INVALID_MICTYPE;
      this.acoustics = RoomAcousticsType.INVALID_ROOMACOUSTICSTYPE;
      this.blockAddrs = new List<Address>();
      this.roomAcousticPresets = new List<List<List<Byte>>>();
      this.muteControlAddr = new Address();
    }

    public ConfigHeader Hdr { get { return this.hdr; } }
    public ParleProcessingInterface.MicType Mic { get { return this.mic; } set { this.mic = value; } }
    public ParleProcessingInterface.RoomAcousticsType Acoustics { get { return this.acoustics; } set { this.acoustics = value; } }
    public List<Address> BlockAddrs { get { return this.blockAddrs; } }
    public List<List<List<Byte>>> RoomAcousticPresets { get { return this.roomAcousticPresets; } }
    public Address MuteControlAddr { get { return this.muteControlAddr; } }

    /// <summary>
    /// Counts 36 fixed bytes, a 4-byte address count with 16 bytes per address, and the preset
    /// bytes computed by __MemberSizeHelper1. The total must equal what PackWireBytes writes, since
    /// it becomes the leading length.
    /// </summary>
    public int WireByteSize { get {
      return 36
          + (4 + this.blockAddrs.Count * 16)
          + __MemberSizeHelper1(this.roomAcousticPresets)
          ;
    } }

    /// <summary>
    /// False because both lists change the total.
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

    public bool UnpackWireBytes(Byte[] __wireBytes)
    {
      int __index = 0;
      // Parses from offset 0, bounded by the whole array.
      return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Returns false and leaves __index unchanged on a short or inconsistent record, although
    /// members filled before the failure keep their new values. On success, advances __index by the
    /// declared length.
    /// </summary>
    public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int __currentIndex = __index;
      int __structSize = 0;

      bool __overallResult = __currentIndex + 4 <= __indexLimit;
      if (__overallResult)
      {
        // The big-endian length includes its own 4 bytes. For example, 00 00 01 00 at __index 10
        // gives 256, so reading stops at index 266.
        __structSize = __wireBytes[__currentIndex] << 24
          | (__wireBytes[__currentIndex + 1] << 16)
          | (__wireBytes[__currentIndex + 2] << 8)
          | __wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        // A length of 4 or less has no room for members, and a length past the outer limit means
        // the record is cut off.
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
          // The header reads its own bytes and advances __currentIndex.
          __overallResult = this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
        }

        if (__overallResult)
        {
          // Having fewer than 4 bytes left is accepted only at the exact end, which keeps mic and
          // every later member unchanged.
          if (!(__currentIndex + 4 <= __indexLimit))
          {
            // handle marshaling from an older size
            __overallResult = (__currentIndex == __indexLimit);
          }
          else
          {
            // Any 32-bit value is cast to MicType, including values that name no member.
            this.mic = (ParleProcessingInterface.MicType)((int)__wireBytes[__currentIndex] << 24
                | (int)__wireBytes[__currentIndex + 1] << 16
                | (int)__wireBytes[__currentIndex + 2] << 8
                | (int)__wireBytes[__currentIndex + 3])
            ;
            __currentIndex += 4;
          }
        }

        // This and each later member are read only while bytes remain, so a record that stops here
        // succeeds.
        if (__overallResult && __currentIndex != __indexLimit)
        {
          if (!(__currentIndex + 4 <= __indexLimit))
          {
            __overallResult = (__currentIndex == __indexLimit);
          }
          else
          {
            // As with mic, the raw integer is cast without checking that it names a member.
            this.acoustics = (ParleProcessingInterface.RoomAcousticsType)((int)__wireBytes[__currentIndex] << 24
                | (int)__wireBytes[__currentIndex + 1] << 16
                | (int)__wireBytes[__currentIndex + 2] << 8
                | (int)__wireBytes[__currentIndex + 3])
            ;
            __currentIndex += 4;
          }
        }

        if (__overallResult && __currentIndex != __indexLimit)
        {
          // Appends the addresses read to blockAddrs.
          __overallResult = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.blockAddrs);
        }

        if (__overallResult && __currentIndex != __indexLimit)
        {
          // Appends presets; each nested level is bounded by this record's limit, not by a length
          // of its own.
          __overallResult = __UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.roomAcousticPresets);
        }

        if (__overallResult && __currentIndex != __indexLimit)
        {
          // The mute address is filled in place and must fit inside the record's limit.
          __overallResult = this.muteControlAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
        }
      }

      // Skipping by __structSize rather than to __currentIndex passes over bytes that a longer
      // layout added.
      if (__overallResult)
      {
        // update __index to skip past this object
        __index += __structSize;
      }

      return __overallResult;
    }

    public Byte[] PackWireBytes()
    {
      // The size is computed once and used both for the allocation and for the prefix.
      int __wireSize = this.WireByteSize;
      byte[] __destination = new byte[__wireSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, __wireSize);
      return __destination;
    }

    public void PackWireBytes(Byte[] __destination, ref int __index)
    {
      // The caller's buffer needs WireByteSize free bytes from __index, or array indexing throws.
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
    {
      // Writes __structSize as the big-endian length; it does not limit what follows.
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)__structSize;

      this.hdr.PackWireBytes(__destination, ref __index);

      // Each enum is written as its 32-bit integer value, high byte first, which is the form
      // UnpackWireBytes reads back.
      __destination[__index++] = (byte)((int)this.mic >> 24);
      __destination[__index++] = (byte)((int)this.mic >> 16);
      __destination[__index++] = (byte)((int)this.mic >> 8);
      __destination[__index++] = (byte)((int)this.mic);

      __destination[__index++] = (byte)((int)this.acoustics >> 24);
      __destination[__index++] = (byte)((int)this.acoustics >> 16);
      __destination[__index++] = (byte)((int)this.acoustics >> 8);
      __destination[__index++] = (byte)((int)this.acoustics);

      // Lists are written count first, then their elements, in the same order that UnpackWireBytes
      // reads them.
      __PackHelper1(this.blockAddrs, __destination, ref __index);
      __PackHelper2(this.roomAcousticPresets, __destination, ref __index);
      this.muteControlAddr.PackWireBytes(__destination, ref __index);
    }

    /// <summary>
    /// Used to serialize a JSON specific representation of this value as a discrete object
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      // Individual objects just have a formatted list of sub-objects.
      return new System.Text.Json.Nodes.JsonObject {
        {"mic", this.mic.ToString()},
        {"acoustics", this.acoustics.ToString()},
        {"blockAddrs", __ToJsonHelper1(this.blockAddrs)},
        {"roomAcousticPresets", __ToJsonHelper2(this.roomAcousticPresets)},
        {"muteControlAddr", this.muteControlAddr.ToJson()},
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
      // Enum.Parse accepts the names ToJson writes and throws ArgumentException for an unknown
      // name; the lists are appended to, and the header is not read.
      this.mic = (MicType)Enum.Parse(typeof(MicType), jvalue["mic"].ToString());
      this.acoustics = (RoomAcousticsType)Enum.Parse(typeof(RoomAcousticsType), jvalue["acoustics"].ToString());
      __FromJsonHelper1(jvalue["blockAddrs"], this.blockAddrs);
      __FromJsonHelper2(jvalue["roomAcousticPresets"], this.roomAcousticPresets);
      this.muteControlAddr.FromJson(jvalue["muteControlAddr"]);
    }

    private System.Text.Json.Nodes.JsonNode? __ToJsonHelper1(List<Address> __member)
    {
      System.Text.Json.Nodes.JsonArray __jlist = new System.Text.Json.Nodes.JsonArray();
      foreach (var __val in __member)
      {
        __jlist.Add(__val.ToJson());
      }

      return __jlist;
    }

    /// <summary>
    /// JSON nesting mirrors the list nesting: an array of presets, each an array of byte arrays.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode? __ToJsonHelper2(List<List<List<Byte>>> __member)
    {
      System.Text.Json.Nodes.JsonArray __jlist = new System.Text.Json.Nodes.JsonArray();
      foreach (var __val in __member)
      {
        __jlist.Add(this.__ToJsonHelper3(__val));
      }

      return __jlist;
    }

    private System.Text.Json.Nodes.JsonNode? __ToJsonHelper3(List<List<Byte>> __member)
    {
      System.Text.Json.Nodes.JsonArray __jlist = new System.Text.Json.Nodes.JsonArray();
      foreach (var __val in __member)
      {
        __jlist.Add(this.__ToJsonHelper4(__val));
      }

      return __jlist;
    }

    /// <summary>
    /// Each byte becomes a JSON number.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode? __ToJsonHelper4(List<Byte> __member)
    {
      System.Text.Json.Nodes.JsonArray __jlist = new System.Text.Json.Nodes.JsonArray();
      foreach (var __val in __member)
      {
        __jlist.Add(__val);
      }

      return __jlist;
    }

    private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode? jvalue, List<Address> __l)
    {
      // The node must be a JSON array; each element is loaded into a new Address by its own
      // FromJson.
      foreach (System.Text.Json.Nodes.JsonNode? __val in (System.Text.Json.Nodes.JsonArray)jvalue)
      {
        var __tmp = new Address();
        __tmp.FromJson(__val);
        __l.Add(__tmp);
      }
    }

    private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode? jvalue, List<List<List<Byte>>> __l)
    {
      // Builds each preset as a new list and fills it through __FromJsonHelper3 before adding it.
      foreach (System.Text.Json.Nodes.JsonNode? __val in (System.Text.Json.Nodes.JsonArray)jvalue)
      {
        var __tmp = new List<List<Byte>>();
        this.__FromJsonHelper3(__val, __tmp);
        __l.Add(__tmp);
      }
    }

    private void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode? jvalue, List<List<Byte>> __l)
    {
      // Each element must itself be a JSON array of byte values.
      foreach (System.Text.Json.Nodes.JsonNode? __val in (System.Text.Json.Nodes.JsonArray)jvalue)
      {
        var __tmp = new List<Byte>();
        this.__FromJsonHelper4(__val, __tmp);
        __l.Add(__tmp);
      }
    }

    private void __FromJsonHelper4(System.Text.Json.Nodes.JsonNode? jvalue, List<Byte> __l)
    {
      foreach (System.Text.Json.Nodes.JsonNode? __val in (System.Text.Json.Nodes.JsonArray)jvalue)
      {
        // Entries that TryGetValue cannot read as a Byte, such as a string, are dropped without
        // error, so the list can come out shorter than the JSON array.
        if (__val is System.Text.Json.Nodes.JsonValue __num && __num.TryGetValue<Byte>(out var __byte))
        {
          __l.Add(__byte);
        }
      }
    }

    /// <summary>
    /// Compares members in wire order. A null argument gives false, and an argument of another
    /// class makes the cast throw InvalidCastException.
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

      if (this.mic != __other.mic)
      {
        return false;
      }

      if (this.acoustics != __other.acoustics)
      {
        return false;
      }

      if (!__CompareHelper1(this.blockAddrs, __other.blockAddrs))
      {
        return false;
      }

      if (!__CompareHelper2(this.roomAcousticPresets, __other.roomAcousticPresets))
      {
        return false;
      }

      if (!this.muteControlAddr.ValueEquals(__other.muteControlAddr))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Adds a 4-byte count to each preset's size. For example, one preset with byte lists of 3 and
    /// 5 bytes gives __MemberSizeHelper2 = 4 + (4 + 3) + (4 + 5) = 20, and here 4 + 20 = 24; an
    /// empty list gives 4.
    /// </summary>
    private int __MemberSizeHelper1(List<List<List<Byte>>> __member)
    {
      int __seqCapacity = 4;
      foreach (var __val in __member)
      {
        __seqCapacity += this.__MemberSizeHelper2(__val);
      }

      return __seqCapacity;
    }

    /// <summary>
    /// Each byte list costs a 4-byte count plus one byte per element.
    /// </summary>
    private int __MemberSizeHelper2(List<List<Byte>> __member)
    {
      int __seqCapacity = 4;
      foreach (var __val in __member)
      {
        __seqCapacity += 4 + __val.Count;
      }

      return __seqCapacity;
    }

    /// <summary>
    /// Reads a 4-byte count, then that many addresses. Reaching the record's end early is accepted
    /// with fewer items, while a failing address or a missing count returns false; items already
    /// parsed stay in the list.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Address> __sequenceList)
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
          var __item = new Address();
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

    /// <summary>
    /// Reads one preset per iteration through __UnpackHelper3. An early end of the record is
    /// accepted, and a failure in any nested level is passed up as false.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<List<Byte>>> __sequenceList)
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
          var __item = new List<List<Byte>>();
          // handle marshaling from an older size
          if (__currentIndex == __indexLimit)
          {
            __overallResult = true;
            break;
          }
          else if (!this.__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, __item))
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

    /// <summary>
    /// Reads one byte list per iteration through __UnpackHelper4, with the same early-end and
    /// failure rules as the outer level.
    /// </summary>
    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<Byte>> __sequenceList)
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
          var __item = new List<Byte>();
          // handle marshaling from an older size
          if (__currentIndex == __indexLimit)
          {
            __overallResult = true;
            break;
          }
          else if (!this.__UnpackHelper4(__wireBytes, ref __currentIndex, __indexLimit, __item))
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

    /// <summary>
    /// Copies bytes one at a time. If the record ends before the declared count, the list is kept
    /// short and the result is true.
    /// </summary>
    private bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Byte> __sequenceList)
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
          // handle marshaling from an older size
          if (__currentIndex >= __indexLimit)
          {
            __overallResult = (__currentIndex == __indexLimit);
            break;
          }

          // The check above ensures this index is below __indexLimit before the byte is read.
          var __item = __wireBytes[__currentIndex++];
          __sequenceList.Add(__item);
        }

        return __overallResult;
      }

      return false;
    }

    /// <summary>
    /// The count is written as a big-endian 32-bit value, followed by each address's own packed
    /// bytes.
    /// </summary>
    private void __PackHelper1(List<Address> __member, byte[] __destination, ref int __index)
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
    /// The three preset levels nest their count prefixes in the order __UnpackHelper2, 3 and 4 read
    /// them.
    /// </summary>
    private void __PackHelper2(List<List<List<Byte>>> __member, byte[] __destination, ref int __index)
    {
      // Add size prefix
      int __seqSize = __member.Count;
      __destination[__index++] = (byte)(__seqSize >> 24);
      __destination[__index++] = (byte)(__seqSize >> 16);
      __destination[__index++] = (byte)(__seqSize >> 8);
      __destination[__index++] = (byte)(__seqSize);

      foreach (var __item in __member)
      {
        this.__PackHelper3(__item, __destination, ref __index);
      }
    }

    private void __PackHelper3(List<List<Byte>> __member, byte[] __destination, ref int __index)
    {
      // Add size prefix
      int __seqSize = __member.Count;
      __destination[__index++] = (byte)(__seqSize >> 24);
      __destination[__index++] = (byte)(__seqSize >> 16);
      __destination[__index++] = (byte)(__seqSize >> 8);
      __destination[__index++] = (byte)(__seqSize);

      foreach (var __item in __member)
      {
        this.__PackHelper4(__item, __destination, ref __index);
      }
    }

    /// <summary>
    /// The innermost level writes a count followed by the raw bytes, which is 4 + Count bytes, as
    /// __MemberSizeHelper2 assumes.
    /// </summary>
    private void __PackHelper4(List<Byte> __member, byte[] __destination, ref int __index)
    {
      // Add size prefix
      int __seqSize = __member.Count;
      __destination[__index++] = (byte)(__seqSize >> 24);
      __destination[__index++] = (byte)(__seqSize >> 16);
      __destination[__index++] = (byte)(__seqSize >> 8);
      __destination[__index++] = (byte)(__seqSize);

      foreach (var __item in __member)
      {
        __destination[__index++] = __item;
      }
    }

    /// <summary>
    /// Equal only with the same length and pairwise ValueEquals; the last MoveNext catches a longer
    /// second list.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<Address> __item1, IEnumerable<Address> __item2)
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

      return !__enumerator2.MoveNext();
    }

    /// <summary>
    /// Compares presets level by level through __CompareHelper3 and __CompareHelper4, so any
    /// difference in length or in a byte makes them unequal.
    /// </summary>
    private bool __CompareHelper2(IEnumerable<List<List<Byte>>> __item1, IEnumerable<List<List<Byte>>> __item2)
    {
      var __enumerator1 = __item1.GetEnumerator();
      var __enumerator2 = __item2.GetEnumerator();
      while (__enumerator1.MoveNext())
      {
        if (!__enumerator2.MoveNext())
        {
          return false;
        }

        if (!this.__CompareHelper3(__enumerator1.Current, __enumerator2.Current))
        {
          return false;
        }
      }

      return !__enumerator2.MoveNext();
    }

    private bool __CompareHelper3(IEnumerable<List<Byte>> __item1, IEnumerable<List<Byte>> __item2)
    {
      var __enumerator1 = __item1.GetEnumerator();
      var __enumerator2 = __item2.GetEnumerator();
      while (__enumerator1.MoveNext())
      {
        if (!__enumerator2.MoveNext())
        {
          return false;
        }

        if (!this.__CompareHelper4(__enumerator1.Current, __enumerator2.Current))
        {
          return false;
        }
      }

      return !__enumerator2.MoveNext();
    }

    /// <summary>
    /// Bytes are compared by value; equal lists need the same length and the same bytes in the same
    /// order.
    /// </summary>
    private bool __CompareHelper4(IEnumerable<Byte> __item1, IEnumerable<Byte> __item2)
    {
      var __enumerator1 = __item1.GetEnumerator();
      var __enumerator2 = __item2.GetEnumerator();
      while (__enumerator1.MoveNext())
      {
        if (!__enumerator2.MoveNext())
        {
          return false;
        }

        if (__enumerator1.Current != __enumerator2.Current)
        {
          return false;
        }
      }

      return !__enumerator2.MoveNext();
    }
  }
}
