/*
 * Holds a paging-control configuration made of a header and three lists, and converts it to and
 * from a length-prefixed big-endian byte layout and JSON. Packing writes a 4-byte total size, then
 * the header, then each list as a 4-byte count followed by its items. Unpacking reads in the same
 * order and stops early with success wherever the declared size runs out, so later members keep
 * their current contents. WireByteSize must match what the pack path writes, because
 * PackWireBytes() sizes its buffer from it. The JSON form carries only the three lists, not the
 * header.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Runtime.CompilerServices;

using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BOA;

using PAGINGDEVICE = Welvitec.CmdPipe.BOA2.PagingDevice;


namespace Welvitec.CmdPipe.BOA2.PagingControlInterface {
  // Structures
  [SuppressMessage("Major Code Smell", "S1006:Method overrides should not change parameter defaults", Justification = "Auto-Generated")]
  public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// These fields are readonly and created in the constructor, so callers change the
    /// configuration by mutating these objects and lists in place. Unpacking and FromJson add to
    /// the lists rather than replacing them.
    /// </summary>
    private readonly BlockInterface.ConfigHeader hdr;
    private readonly List<PAGINGDEVICE.PagingInput> pagingInputs;
    private readonly List<PAGINGDEVICE.ZoneBlockAddr> zoneBlockAddrs;
    private readonly List<PAGINGDEVICE.PageCode> pageCodes;

    public Configuration() {
      hdr = new BlockInterface.ConfigHeader();
      pagingInputs = new List<PAGINGDEVICE.PagingInput>();
      zoneBlockAddrs = new List<PAGINGDEVICE.ZoneBlockAddr>();
      pageCodes = new List<PAGINGDEVICE.PageCode>();
    }

    // Parameters
    public BlockInterface.ConfigHeader Hdr { get => this.hdr; }
    public List<PAGINGDEVICE.PagingInput> PagingInputs { get => this.pagingInputs; }
    public List<PAGINGDEVICE.ZoneBlockAddr> ZoneBlockAddrs { get => this.zoneBlockAddrs; }
    public List<PAGINGDEVICE.PageCode> PageCodes { get => this.pageCodes; }

    /// <summary>
    /// Size of the packed form, including the 4-byte size prefix. The constant 12 covers what is
    /// written before the first list count, namely the size prefix and the header. Each list then
    /// adds a 4-byte count: paging inputs take 12 bytes each, zone addresses 24 each
    /// (ZoneBlockAddr.WireByteSize), and page codes are summed item by item. Example: two paging
    /// inputs, one zone address and no page codes give 12 + (4+24) + (4+24) + 4 = 72.
    /// </summary>
    public int WireByteSize => (12
        + (4 + this.pagingInputs.Count * 12)
        + (4 + this.zoneBlockAddrs.Count * 24)
        + ((__MemberSizeHelper1(this.pageCodes)))
        );

    /// <summary>
    /// False because the list lengths vary, so WireByteSize is recomputed from the current lists
    /// each time.
    /// </summary>
    public bool SizeIsConstant => false;

    public Type ValueType() => typeof(Configuration);

    public object AsValue() => this;


    /// <summary>
    /// Parses from offset 0, with the whole array length as the limit.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int __i = 0;
      return UnpackWireBytes(__wireBytes, ref __i, __wireBytes.Length);
    }


    /// <summary>
    /// Reads one structure starting at __index and never reads past __indexLimit. On success
    /// __index moves by the declared size. On failure __index is left unchanged, though header
    /// fields and list items parsed before the failure stay in this object.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __i = __index;
      int __structSize = 0;
      bool __ret = ((__i + 4) <= __indexLimit);

      if (__ret) {
        // This is a big-endian signed size that counts its own 4 bytes. A first byte of 0x80 or
        // more yields a negative value, which the next check rejects.
        __structSize = (((__wireBytes[__i + 0]) << 24) | ((__wireBytes[__i + 1]) << 16) | ((__wireBytes[__i + 2]) << 8) | ((__wireBytes[__i + 3])));
        __i += 4;

        // The size must cover more than the prefix, and the whole structure must fit within the
        // caller's limit. For example, at __index 10 with size 40 the limit must be at least 50.
        __ret = (__structSize > 4) && (__index + __structSize <= __indexLimit);
      }

      
      if (__ret) {
        // From here on the limit is the end of this structure, so members can't read into whatever
        // follows it.
        __indexLimit = __index + __structSize;

        // Each member is tried only if bytes remain. Reaching the end after any member counts as
        // success, so a structure holding only the header, or stopping after any list, still
        // parses.
        if (__i == __indexLimit) {
          __ret = true;
        } else if (!this.hdr.UnpackWireBytes(__wireBytes, ref __i, __indexLimit)) {
          __ret = false;
        } else if (__i == __indexLimit) {
          __ret = true;
        } else if (!__UnpackHelper1(__wireBytes, ref __i, __indexLimit, this.pagingInputs)) {
          __ret = false;
        } else if (__i == __indexLimit) {
          __ret = true;
        } else if (!__UnpackHelper2(__wireBytes, ref __i, __indexLimit, this.zoneBlockAddrs)) {
          __ret = false;
        } else if (__i == __indexLimit) {
          __ret = true;
        } else if (!__UnpackHelper3(__wireBytes, ref __i, __indexLimit, this.pageCodes)) {
          __ret = false;
        }
      }

      if (__ret) {
        // Advancing by the declared size rather than by the bytes consumed skips any extra bytes
        // at the end of the structure.
        __index = __index + __structSize;
      }

      return __ret;
    }


    /// <summary>
    /// Allocates exactly WireByteSize bytes and writes from offset 0; the size prefix receives that
    /// same total.
    /// </summary>
    public byte[] PackWireBytes() {
      int __bytesRequired = this.WireByteSize;
      byte[] __destination = new byte[__bytesRequired];
      int __index = 0;

      PackWireBytes(__destination, ref __index, __bytesRequired);

      return __destination;
    }


    /// <summary>
    /// Writes at __index and advances it; the caller must leave WireByteSize bytes free from
    /// __index.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, this.WireByteSize);
    }


    /// <summary>
    /// This order must mirror UnpackWireBytes: size prefix, header, paging inputs, zone addresses,
    /// page codes.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte) ((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte) ((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte) ((__structSize >> 8) & 0xff);
      __destination[__index++] = (byte) (__structSize & 0xff);

      this.hdr.PackWireBytes(__destination, ref __index); 
      __PackHelper1(this.pagingInputs, __destination, ref __index);
      __PackHelper2(this.zoneBlockAddrs, __destination, ref __index);
      __PackHelper3(this.pageCodes, __destination, ref __index);
    }


    /// <summary>
    /// The header is not written to JSON, and FromJson likewise leaves it untouched.
    /// </summary>
    public JsonNode ToJson() {
      JsonObject jobject = new() {
        { "pagingInputs", __ToJsonHelper1(this.pagingInputs) },
        { "zoneBlockAddrs", __ToJsonHelper2(this.zoneBlockAddrs) },
        { "pageCodes", __ToJsonHelper3(this.pageCodes) }
        };
      return jobject;
    }


    /// <summary>
    /// Each of the three keys must hold a JSON array. Items are appended to the existing lists, so
    /// calling this on a filled object keeps the old entries.
    /// </summary>
    public void FromJson(JsonNode jvalue) {
      __FromJsonHelper1(jvalue["pagingInputs"], this.pagingInputs);
      __FromJsonHelper2(jvalue["zoneBlockAddrs"], this.zoneBlockAddrs);
      __FromJsonHelper3(jvalue["pageCodes"], this.pageCodes);
    }


    private JsonNode? __ToJsonHelper1(List<PAGINGDEVICE.PagingInput> __member) {
      JsonArray ja = new();
      foreach (PAGINGDEVICE.PagingInput item in __member) {
        ja.Add(item.ToJson());
      }
      return ja;
    }


    private JsonNode? __ToJsonHelper2(List<PAGINGDEVICE.ZoneBlockAddr> __member) {
      JsonArray ja = new();
      foreach (PAGINGDEVICE.ZoneBlockAddr item in __member) {
        ja.Add(item.ToJson());
      }
      return ja;
    }


    private JsonNode? __ToJsonHelper3(List<PAGINGDEVICE.PageCode> __member) {
      JsonArray ja = new();
      foreach (PAGINGDEVICE.PageCode item in __member) {
        ja.Add(item.ToJson());
      }
      return ja;
    }


    private void __FromJsonHelper1(JsonNode jvalue, List<PAGINGDEVICE.PagingInput> __l) {
      foreach (JsonNode jn in (JsonArray) jvalue) {
        PAGINGDEVICE.PagingInput item = new PAGINGDEVICE.PagingInput();
        item.FromJson(jn);
        __l.Add(item);
      }
    }


    private void __FromJsonHelper2(JsonNode jvalue, List<PAGINGDEVICE.ZoneBlockAddr> __l) {
      foreach (JsonNode jn in (JsonArray) jvalue) {
        PAGINGDEVICE.ZoneBlockAddr item = new PAGINGDEVICE.ZoneBlockAddr();
        item.FromJson(jn);
        __l.Add(item);
      }
    }


    private void __FromJsonHelper3(JsonNode jvalue, List<PAGINGDEVICE.PageCode> __l) {
      foreach (JsonNode jn in (JsonArray) jvalue) {
        PAGINGDEVICE.PageCode item = new PAGINGDEVICE.PageCode();
        item.FromJson(jn);
        __l.Add(item);
      }
    }


    /// <summary>
    /// The argument is cast to Configuration, so another concrete type throws InvalidCastException,
    /// while null returns false. The header is compared first, then the three lists in order,
    /// stopping at the first difference.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }

      if (!this.hdr.ValueEquals(((Configuration) __otherObj).hdr)) {
        return false;
      }

      if (!__CompareHelper1(this.pagingInputs, ((Configuration) __otherObj).pagingInputs)) {
        return false;
      }

      if (!__CompareHelper2(this.zoneBlockAddrs, ((Configuration) __otherObj).zoneBlockAddrs)) {
        return false;
      }

      if (!__CompareHelper3(this.pageCodes, ((Configuration) __otherObj).pageCodes)) {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Four bytes for the count plus each page code's own WireByteSize.
    /// </summary>
    private int __MemberSizeHelper1(List<PAGINGDEVICE.PageCode> __member) {
      int __val = 4;
      foreach (PAGINGDEVICE.PageCode item in __member) {
        __val += item.WireByteSize;
      }

      return __val;
    }
    /// <summary>
    /// Reads a 4-byte big-endian unsigned count, then up to that many items. Fails when fewer than
    /// 4 bytes remain for the count or when an item fails to parse. If the limit is reached before
    /// the count is met, it still succeeds with the items read so far. For example, a count of 3
    /// with the limit reached after two items returns true with two items added.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PAGINGDEVICE.PagingInput> __sequenceList) {
      bool ret = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint tmpCount = (((uint) (__wireBytes[__currentIndex + 0])) << 24) | (((uint) (__wireBytes[__currentIndex + 1])) << 16) | (((uint) (__wireBytes[__currentIndex + 2])) << 8) | ((uint) (__wireBytes[__currentIndex + 3]));
        __currentIndex += 4;

        for (int i = 0; i < tmpCount; i++) {
          PAGINGDEVICE.PagingInput item = new PAGINGDEVICE.PagingInput();
          if (__currentIndex == __indexLimit) {
              return true;
          }

          ret = item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
          if (!ret) {
            return false;
          }

          __sequenceList.Add(item);
        }
        return true;
      }

      return false;
    }
    /// <summary>
    /// Same scheme as __UnpackHelper1, applied to zone addresses.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PAGINGDEVICE.ZoneBlockAddr> __sequenceList) {
      bool ret = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint tmpCount = (((uint) (__wireBytes[__currentIndex + 0])) << 24) | (((uint) (__wireBytes[__currentIndex + 1])) << 16) | (((uint) (__wireBytes[__currentIndex + 2])) << 8) | ((uint) (__wireBytes[__currentIndex + 3]));
        __currentIndex += 4;

        for (int i = 0; i < tmpCount; i++) {
          PAGINGDEVICE.ZoneBlockAddr item = new PAGINGDEVICE.ZoneBlockAddr();
          if (__currentIndex == __indexLimit) {
              return true;
          }

          ret = item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
          if (!ret) {
            return false;
          }

          __sequenceList.Add(item);
        }
        return true;
      }

      return false;
    }
    /// <summary>
    /// Same scheme as __UnpackHelper1, applied to page codes.
    /// </summary>
    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PAGINGDEVICE.PageCode> __sequenceList) {
      bool ret = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint tmpCount = (((uint) (__wireBytes[__currentIndex + 0])) << 24) | (((uint) (__wireBytes[__currentIndex + 1])) << 16) | (((uint) (__wireBytes[__currentIndex + 2])) << 8) | ((uint) (__wireBytes[__currentIndex + 3]));
        __currentIndex += 4;

        for (int i = 0; i < tmpCount; i++) {
          PAGINGDEVICE.PageCode item = new PAGINGDEVICE.PageCode();
          if (__currentIndex == __indexLimit) {
              return true;
          }

          ret = item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
          if (!ret) {
            return false;
          }

          __sequenceList.Add(item);
        }
        return true;
      }

      return false;
    }
    /// <summary>
    /// Writes the list length as a 4-byte big-endian count, then each item's packed bytes, matching
    /// what __UnpackHelper1 reads.
    /// </summary>
    private void __PackHelper1(List<PAGINGDEVICE.PagingInput> __member, byte[] __destination, ref int __index) {
      int __sequenceLength = __member.Count;
      __destination[__index++] = (byte) ((__sequenceLength >> 24) & 0xff);
      __destination[__index++] = (byte) ((__sequenceLength >> 16) & 0xff);
      __destination[__index++] = (byte) ((__sequenceLength >> 8) & 0xff);
      __destination[__index++] = (byte) (__sequenceLength & 0xff);

      foreach (PAGINGDEVICE.PagingInput item in __member) {
        item.PackWireBytes(__destination, ref __index);
      }
    }
    private void __PackHelper2(List<PAGINGDEVICE.ZoneBlockAddr> __member, byte[] __destination, ref int __index) {
      int __sequenceLength = __member.Count;
      __destination[__index++] = (byte) ((__sequenceLength >> 24) & 0xff);
      __destination[__index++] = (byte) ((__sequenceLength >> 16) & 0xff);
      __destination[__index++] = (byte) ((__sequenceLength >> 8) & 0xff);
      __destination[__index++] = (byte) (__sequenceLength & 0xff);

      foreach (PAGINGDEVICE.ZoneBlockAddr item in __member) {
        item.PackWireBytes(__destination, ref __index);
      }
    }
    private void __PackHelper3(List<PAGINGDEVICE.PageCode> __member, byte[] __destination, ref int __index) {
      int __sequenceLength = __member.Count;
      __destination[__index++] = (byte) ((__sequenceLength >> 24) & 0xff);
      __destination[__index++] = (byte) ((__sequenceLength >> 16) & 0xff);
      __destination[__index++] = (byte) ((__sequenceLength >> 8) & 0xff);
      __destination[__index++] = (byte) (__sequenceLength & 0xff);

      foreach (PAGINGDEVICE.PageCode item in __member) {
        item.PackWireBytes(__destination, ref __index);
      }
    }
    /// <summary>
    /// Walks both sequences in step. Returns false at the first unequal pair or when one runs out
    /// before the other, and true only when both end together with every pair equal; two empty
    /// lists compare equal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PAGINGDEVICE.PagingInput> __item1, IEnumerable<PAGINGDEVICE.PagingInput> __item2) {
      using (IEnumerator<PAGINGDEVICE.PagingInput> enum1 = __item1.GetEnumerator())
      using (IEnumerator<PAGINGDEVICE.PagingInput> enum2 = __item2.GetEnumerator()) {
        while (enum1.MoveNext()) {
          if (!enum2.MoveNext()) {
            return false;
          }

          if (!enum1.Current.ValueEquals(enum2.Current)) {
            return false;
          }
        }
        return !enum2.MoveNext();
      }
    }
    private bool __CompareHelper2(IEnumerable<PAGINGDEVICE.ZoneBlockAddr> __item1, IEnumerable<PAGINGDEVICE.ZoneBlockAddr> __item2) {
      using (IEnumerator<PAGINGDEVICE.ZoneBlockAddr> enum1 = __item1.GetEnumerator())
      using (IEnumerator<PAGINGDEVICE.ZoneBlockAddr> enum2 = __item2.GetEnumerator()) {
        while (enum1.MoveNext()) {
          if (!enum2.MoveNext()) {
            return false;
          }

          if (!enum1.Current.ValueEquals(enum2.Current)) {
            return false;
          }
        }
        return !enum2.MoveNext();
      }
    }
    private bool __CompareHelper3(IEnumerable<PAGINGDEVICE.PageCode> __item1, IEnumerable<PAGINGDEVICE.PageCode> __item2) {
      using (IEnumerator<PAGINGDEVICE.PageCode> enum1 = __item1.GetEnumerator())
      using (IEnumerator<PAGINGDEVICE.PageCode> enum2 = __item2.GetEnumerator()) {
        while (enum1.MoveNext()) {
          if (!enum2.MoveNext()) {
            return false;
          }

          if (!enum1.Current.ValueEquals(enum2.Current)) {
            return false;
          }
        }
        return !enum2.MoveNext();
      }
    }
  }
}
