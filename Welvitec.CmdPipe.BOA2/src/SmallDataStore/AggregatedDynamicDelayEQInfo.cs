/*
 * Carries two lists, delay-block infos and delay-stream infos, through binary packing, JSON and
 * equality, with numbered private helpers doing the per-list work: 1 for blocks and 2 for streams.
 * On the wire it is a 4-byte big-endian total size, then each list as a 4-byte big-endian element
 * count followed by the elements' own encodings. Unpacking and FromJson append to the existing
 * lists instead of replacing them. The properties hand out the live lists, so callers fill them
 * before packing. Two values compare equal only when both lists match element by element, in
 * order.
 */
namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
  using AVBlockCommon = Welvitec.CmdPipe.BOA2.AVBlockCommon;
  using IBA.CmdPipe;
  using System;
  using System.Collections.Generic;
  using System.Text.Json.Nodes;

  public sealed class AggregatedDynamicDelayEQInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    public AggregatedDynamicDelayEQInfo()
    {
      this.dynamicDelayBlocks = new List<DynamicDelayBlockInfo>();
      this.dynamicDelayStreams = new List<AVBlockCommon.AVDynamicDelayStreamInfo>();
    }

    /// <summary>
    /// Returns the live list, and callers add blocks to it directly.
    /// </summary>
    public List<DynamicDelayBlockInfo> DynamicDelayBlocks
    {
      get { return this.dynamicDelayBlocks; }
    }

    public List<AVBlockCommon.AVDynamicDelayStreamInfo> DynamicDelayStreams
    {
      get { return this.dynamicDelayStreams; }
    }

    #region IBAWireStructMarshalingClass Impl
    public Int32 WireByteSize
    {
      get
      {
        int totalBytes = 4; // Sizeword

        totalBytes = totalBytes + this.__MemberSizeHelper1(this.dynamicDelayBlocks);
        // Each stream is counted as a fixed 80 bytes, not by its own WireByteSize. The array made
        // by PackWireBytes() therefore matches what is written only if each stream packs to 80
        // bytes. For example, two 12-byte blocks and three streams give 4 + (4 + 24) + (4 + 240) =
        // 276.
        totalBytes = totalBytes + 4 + this.dynamicDelayStreams.Count * 80;

        return totalBytes;
      }
    }

    /// <summary>
    /// The size varies with the list lengths.
    /// </summary>
    public Boolean SizeIsConstant
    {
      get { return false; }
    }

    public Type ValueType()
    {
      return typeof(AggregatedDynamicDelayEQInfo);
    }

    public object AsValue()
    {
      return this;
    }

    public Boolean UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;

      return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int startIndex = __index;
      int structSize = 0;
      Boolean result = startIndex + 4 <= __indexLimit;
      if (result)
      {
        structSize = (int) __wireBytes[startIndex] << 24 | (int) __wireBytes[startIndex + 1] << 16 | (int) __wireBytes[startIndex + 2] << 8 | (int) __wireBytes[startIndex + 3];
        startIndex += 4;
        // A size of 4 or less cannot hold a list count, and a size past the caller's limit is
        // rejected.
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          result = false;
        }
        else
        {
          // The else-if chain stops at the first failure, so streams are read only after the
          // blocks succeed. A struct that ends right after its header, or right after the block
          // list, succeeds and leaves the unread lists untouched.
          __indexLimit = __index + structSize;
          // AggregatedDynamicDelayEQInfo DynamicDelayBlocksList __dynamicDelayBlocks...
          if (startIndex == __indexLimit)
            result = true;
          else if (!this.__UnpackHelper1(__wireBytes, ref startIndex, __indexLimit, this.dynamicDelayBlocks))
            result = false;

          // AggregatedDynamicDelayEQInfo DynamicDelayStreamsList __dynamicDelayStreams...
          else if (startIndex == __indexLimit)
            result = true;
          else if (!this.__UnpackHelper2(__wireBytes, ref startIndex, __indexLimit, this.dynamicDelayStreams))
            result = false;
        }
      }
      if (result)
      {
        // The index moves by the declared size only on success. A failed unpack can still leave
        // elements appended to the lists.
        __index = __index + structSize;
      }
      return result;
    }

    public byte[] PackWireBytes()
    {
      Int32 totalBytes = WireByteSize;
      byte[] __destination = new byte[totalBytes];
      int index = 0;

      this.PackWireBytes(__destination, ref index, totalBytes);

      return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, Int32 __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      // Blocks are written before streams, the order UnpackWireBytes expects.
      this.__PackHelper1(this.dynamicDelayBlocks, __destination, ref __index);
      this.__PackHelper2(this.dynamicDelayStreams, __destination, ref __index);
    }
    #endregion IBAWireStructMarshalingClass Impl

    #region IBAJsonClass Impl
    public JsonNode ToJson()
    {
      return new JsonObject{
        { "dynamicDelayBlocks", this.__ToJsonHelper1(this.dynamicDelayBlocks) },
        { "dynamicDelayStreams", this.__ToJsonHelper2(this.dynamicDelayStreams) },
      };
    }

    public void FromJson(JsonNode jvalue)
    {
      this.__FromJsonHelper1(jvalue["dynamicDelayBlocks"], this.dynamicDelayBlocks);
      this.__FromJsonHelper2(jvalue["dynamicDelayStreams"], this.dynamicDelayStreams);
    }

    /// <summary>
    /// Builds a JSON array in list order, with each element converted through its IBAJsonClass
    /// implementation.
    /// </summary>
    private JsonNode __ToJsonHelper1(List<DynamicDelayBlockInfo> __member)
    {
      JsonArray arr = new JsonArray();

      foreach (var item in __member)
      {
        arr.Add(((IBAJsonClass)item).ToJson());
      }

      return arr;
    }

    private JsonNode __ToJsonHelper2(List<AVBlockCommon.AVDynamicDelayStreamInfo> __member)
    {
      JsonArray arr = new JsonArray();

      foreach (var item in __member)
      {
        arr.Add(((IBAJsonClass)item).ToJson());
      }

      return arr;
    }

    /// <summary>
    /// Appends one new element per array entry, so on a non-empty object the old elements stay
    /// ahead of the new ones. The node must be a JsonArray or the cast throws InvalidCastException.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, List<DynamicDelayBlockInfo> __l)
    {
      foreach (JsonNode par in ((JsonArray)jvalue))
      {
        DynamicDelayBlockInfo val = new DynamicDelayBlockInfo();
        ((IBAJsonClass)val).FromJson(par);
        __l.Add(val);
      }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<AVBlockCommon.AVDynamicDelayStreamInfo> __l)
    {
      foreach (JsonNode par in ((JsonArray)jvalue))
      {
        AVBlockCommon.AVDynamicDelayStreamInfo val = new AVBlockCommon.AVDynamicDelayStreamInfo();
        ((IBAJsonClass)val).FromJson(par);
        __l.Add(val);
      }
    }
    #endregion IBAJsonClass Impl

    #region IBAObjectClass Impl
    /// <summary>
    /// Returns false for null. Any other type than AggregatedDynamicDelayEQInfo makes the cast
    /// throw InvalidCastException.
    /// </summary>
    public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      AggregatedDynamicDelayEQInfo __cmp__ = (AggregatedDynamicDelayEQInfo)__otherObj;
      if (!this.__CompareHelper1(this.dynamicDelayBlocks, __cmp__.dynamicDelayBlocks))
      {
        return false;
      }
      if (!this.__CompareHelper2(this.dynamicDelayStreams, __cmp__.dynamicDelayStreams))
      {
        return false;
      }
      return true;
    }
    #endregion IBAObjectClass Impl

    /// <summary>
    /// Four bytes for the count plus each block's own size, so an empty list costs 4.
    /// </summary>
    private int __MemberSizeHelper1(List<DynamicDelayBlockInfo> __member)
    {
      int aggregateSize = 4; // Hold slot for sequence size tag
      foreach (var item in __member)
      {
        aggregateSize = aggregateSize + item.WireByteSize;
      }

      return aggregateSize;
    }

    /// <summary>
    /// Reads a 4-byte count, then that many blocks, each bounded by __indexLimit. It fails if fewer
    /// than four bytes remain, if the bytes run out before the count is reached, or if any element
    /// fails. Elements read before a failure stay in the list. A count of 0 consumes only the four
    /// bytes and succeeds.
    /// </summary>
    private Boolean __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DynamicDelayBlockInfo> __sequenceList)
    {
      if (__currentIndex + 4 <= __indexLimit)
      {
        UInt32 ln = (uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3];
        __currentIndex = __currentIndex + 4;

        // __gen and ln are both widened to long for the comparison, so a large unsigned count does
        // not wrap.
        for (int __gen = 0; __gen < ln; __gen++)
        {
          DynamicDelayBlockInfo element = new DynamicDelayBlockInfo();
          // Out of elements before the announced count
          if (__currentIndex == __indexLimit)
          {
            // This check runs before each element, so a count larger than the elements present
            // fails here.
            return false;
          }
          if (!element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
          {
            return false;
          }
          __sequenceList.Add(element);
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// Works the same way as __UnpackHelper1, but for streams. Each stream is read by its own
    /// UnpackWireBytes, so this side does not assume 80 bytes per stream.
    /// </summary>
    private Boolean __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AVBlockCommon.AVDynamicDelayStreamInfo> __sequenceList)
    {
      if (__currentIndex + 4 <= __indexLimit)
      {
        UInt32 ln = (uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3];
        __currentIndex = __currentIndex + 4;

        for (int __gen = 0; __gen < ln; __gen++)
        {
          AVBlockCommon.AVDynamicDelayStreamInfo element = new AVBlockCommon.AVDynamicDelayStreamInfo();
          // Out of elements before the announced count
          if (__currentIndex == __indexLimit)
          {
            return false;
          }
          if (!element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
          {
            return false;
          }
          __sequenceList.Add(element);
        }

        return true;
      }

      return false;
    }

    /// <summary>
    /// Writes the count, then each block in list order. __index ends just past the last block.
    /// </summary>
    private void __PackHelper1(List<DynamicDelayBlockInfo> __member, byte[] __destination, ref int __index)
    {
      UInt32 __seq__length = (uint) __member.Count;
      __destination[__index++] = (byte)(__seq__length >> 24);
      __destination[__index++] = (byte)(__seq__length >> 16);
      __destination[__index++] = (byte)(__seq__length >> 8);
      __destination[__index++] = (byte)(__seq__length);

      foreach (var item in __member)
      {
        // IBAWireStructMarshalingClass item
        item.PackWireBytes(__destination, ref __index);
      }
    }

    /// <summary>
    /// Each stream writes its own bytes here, and WireByteSize assumes each one takes 80.
    /// </summary>
    private void __PackHelper2(List<AVBlockCommon.AVDynamicDelayStreamInfo> __member, byte[] __destination, ref int __index)
    {
      UInt32 __seq__length = (uint) __member.Count;
      __destination[__index++] = (byte)(__seq__length >> 24);
      __destination[__index++] = (byte)(__seq__length >> 16);
      __destination[__index++] = (byte)(__seq__length >> 8);
      __destination[__index++] = (byte)(__seq__length);

      foreach (var item in __member)
      {
        // IBAWireStructMarshalingClass item
        item.PackWireBytes(__destination, ref __index);
      }
    }

    /// <summary>
    /// Walks both sequences in lockstep and compares pairs with ValueEquals. Comparing [a, b] with
    /// [a] fails at the second MoveNext on e2, and comparing [a] with [a, b] fails at the check
    /// after the loop. Order matters, so [a, b] and [b, a] differ.
    /// </summary>
    private Boolean __CompareHelper1(IEnumerable<DynamicDelayBlockInfo> __item1, IEnumerable<DynamicDelayBlockInfo> __item2)
    {
      using (var e1 = __item1.GetEnumerator())
      using (var e2 = __item2.GetEnumerator())
      {
        while (e1.MoveNext())
        {
          if (!e2.MoveNext())
          {
            return false;
          }
          if (!e1.Current.ValueEquals(e2.Current))
          {
            return false;
          }
        }
        // The first sequence is used up, so any element still left in the second means the lengths
        // differ.
        if (e2.MoveNext())
        {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Compares the stream lists the same way, pair by pair in order, and requires equal lengths.
    /// </summary>
    private Boolean __CompareHelper2(IEnumerable<AVBlockCommon.AVDynamicDelayStreamInfo> __item1, IEnumerable<AVBlockCommon.AVDynamicDelayStreamInfo> __item2)
    {
      using (var e1 = __item1.GetEnumerator())
      using (var e2 = __item2.GetEnumerator())
      {
        while (e1.MoveNext())
        {
          if (!e2.MoveNext())
          {
            return false;
          }
          if (!e1.Current.ValueEquals(e2.Current))
          {
            return false;
          }
        }
        if (e2.MoveNext())
        {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// These are readonly, so the lists handed out by the properties stay the same objects that
    /// unpacking and FromJson append to.
    /// </summary>
    private readonly List<DynamicDelayBlockInfo> dynamicDelayBlocks;
    private readonly List<AVBlockCommon.AVDynamicDelayStreamInfo> dynamicDelayStreams;
  } // end AggregatedDynamicDelayEQInfo
} // end DeviceSmallDataStore
