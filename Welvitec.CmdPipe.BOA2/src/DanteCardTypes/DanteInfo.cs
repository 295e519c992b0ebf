/*
 * Bundles the revision, network configuration, network status, clock settings, latency and a
 * channel list into one size-prefixed big-endian record, with JSON conversion and deep equality.
 * Packing writes a 4-byte total size, then delegates to each nested object's own PackWireBytes in
 * a fixed order. After that come the scalar fields and a count-prefixed list of ChannelInfo
 * records. Unpacking reads the members back in that same order, against a limit narrowed to the
 * declared size. A record may end cleanly after any member, and later members then keep their
 * previous values. Nested objects and the list are created once and filled in place, never
 * replaced.
 */
using Welvitec.CmdPipe.BOA2.DanteTypes;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DanteCardTypes
{
  public sealed class DanteInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    private readonly Revisions revs;
    private readonly NetworkConfiguration netCfg;
    private readonly AllNetworkStatus allNetStatus;
    private bool preferredDanteNetworkClockSource;
    private bool networkClockSlaveOnly;
    private uint networkLatencyInMicroseconds;
    /// <summary>
    /// Both unpacking and FromJson append to this list without clearing it. Reusing an instance
    /// therefore adds to the channels already held.
    /// </summary>
    private readonly List<ChannelInfo> chInfos;

    public DanteInfo()
    {
      this.revs = new Revisions();
      this.netCfg = new NetworkConfiguration();
      this.allNetStatus = new AllNetworkStatus();
      this.preferredDanteNetworkClockSource = false;
      this.networkClockSlaveOnly = false;
      this.networkLatencyInMicroseconds = 0U;
      this.chInfos = new List<ChannelInfo>();
    }

    public Revisions Revs
    {
      get
      {
        return this.revs;
      }
    }

    public NetworkConfiguration NetCfg
    {
      get
      {
        return this.netCfg;
      }
    }

    public AllNetworkStatus AllNetStatus
    {
      get
      {
        return this.allNetStatus;
      }
    }

    public bool PreferredDanteNetworkClockSource
    {
      get
      {
        return this.preferredDanteNetworkClockSource;
      }
      set
      {
        this.preferredDanteNetworkClockSource = value;
      }
    }

    public bool NetworkClockSlaveOnly
    {
      get
      {
        return this.networkClockSlaveOnly;
      }
      set
      {
        this.networkClockSlaveOnly = value;
      }
    }

    public uint NetworkLatencyInMicroseconds
    {
      get
      {
        return this.networkLatencyInMicroseconds;
      }
      set
      {
        this.networkLatencyInMicroseconds = value;
      }
    }

    public List<ChannelInfo> ChInfos
    {
      get
      {
        return this.chInfos;
      }
    }

    public int WireByteSize
    {
      get
      {
        // revs.WireByteSize is not added. The 32 covers the 4-byte header, the three 4-byte
        // scalars (16 bytes together) and 16 more bytes, which the packed revs must occupy for the
        // buffer size to match what is written.
        return 32 + this.netCfg.WireByteSize + this.allNetStatus.WireByteSize + this.__MemberSizeHelper1(this.chInfos);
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
      return typeof (DanteInfo);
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
      bool result = currentIndex + 4 <= __indexLimit;
      if (result)
      {
        structSize = (int) __wireBytes[currentIndex] << 24 | (int) __wireBytes[currentIndex + 1] << 16 | (int) __wireBytes[currentIndex + 2] << 8 | (int) __wireBytes[currentIndex + 3];
        currentIndex += 4;
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          result = false;
        }
        else
        {
          // Every nested UnpackWireBytes receives this narrowed limit and advances currentIndex by
          // its own declared size.
          __indexLimit = __index + structSize;
          // Ending exactly after any member is accepted as a complete record, with the remaining
          // members left as they were.
          if (currentIndex == __indexLimit)
            result = true;
          else if (!this.revs.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
            result = false;
          else if (currentIndex == __indexLimit)
            result = true;
          else if (!this.netCfg.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
            result = false;
          else if (currentIndex == __indexLimit)
            result = true;
          else if (!this.allNetStatus.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
            result = false;
          else if (currentIndex + 4 > __indexLimit)
          {
            // Between the nested members and the list, a partial 4-byte scalar fails, while a
            // clean end succeeds.
            result = currentIndex == __indexLimit;
          }
          else
          {
            this.preferredDanteNetworkClockSource = __wireBytes[currentIndex] != (byte) 0 || __wireBytes[currentIndex + 1] != (byte) 0 || __wireBytes[currentIndex + 2] != (byte) 0 || __wireBytes[currentIndex + 3] != (byte) 0;
            currentIndex += 4;
            if (currentIndex + 4 > __indexLimit)
            {
              result = currentIndex == __indexLimit;
            }
            else
            {
              this.networkClockSlaveOnly = __wireBytes[currentIndex] != (byte) 0 || __wireBytes[currentIndex + 1] != (byte) 0 || __wireBytes[currentIndex + 2] != (byte) 0 || __wireBytes[currentIndex + 3] != (byte) 0;
              currentIndex += 4;
              if (currentIndex + 4 > __indexLimit)
              {
                result = currentIndex == __indexLimit;
              }
              else
              {
                this.networkLatencyInMicroseconds = (uint) __wireBytes[currentIndex] << 24 | (uint) __wireBytes[currentIndex + 1] << 16 | (uint) __wireBytes[currentIndex + 2] << 8 | (uint) __wireBytes[currentIndex + 3];
                currentIndex += 4;
                if (currentIndex == __indexLimit)
                  result = true;
                else if (!this.__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, this.chInfos))
                  result = false;
              }
            }
          }
        }
      }
      // On success the index moves by the declared size, skipping any unread tail. On failure it
      // stays put, though members already read remain changed.
      if (result)
        __index += structSize;
      return result;
    }

    public byte[] PackWireBytes()
    {
      int wireByteSize = this.WireByteSize;
      byte[] __destination = new byte[wireByteSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, wireByteSize);
      return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte) ((uint) __structSize >> 24);
      __destination[__index++] = (byte) ((uint) __structSize >> 16);
      __destination[__index++] = (byte) ((uint) __structSize >> 8);
      __destination[__index++] = (byte) __structSize;
      // The order here must match the unpack order: revs, netCfg, allNetStatus, the two flags,
      // latency, then the channels.
      this.revs.PackWireBytes(__destination, ref __index);
      this.netCfg.PackWireBytes(__destination, ref __index);
      this.allNetStatus.PackWireBytes(__destination, ref __index);
      // Each boolean is a 4-byte slot of three zeros followed by 0 or 1.
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = this.preferredDanteNetworkClockSource ? (byte) 1 : (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = this.networkClockSlaveOnly ? (byte) 1 : (byte) 0;
      __destination[__index++] = (byte) (this.networkLatencyInMicroseconds >> 24);
      __destination[__index++] = (byte) (this.networkLatencyInMicroseconds >> 16);
      __destination[__index++] = (byte) (this.networkLatencyInMicroseconds >> 8);
      __destination[__index++] = (byte) this.networkLatencyInMicroseconds;
      this.__PackHelper1(this.chInfos, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
      return (JsonNode) new JsonObject() { { "revs", this.revs.ToJson() }, { "netCfg", this.netCfg.ToJson() }, { "allNetStatus", this.allNetStatus.ToJson() }, { "preferredDanteNetworkClockSource", (JsonNode) this.preferredDanteNetworkClockSource }, { "networkClockSlaveOnly", (JsonNode) this.networkClockSlaveOnly }, { "networkLatencyInMicroseconds", (JsonNode) this.networkLatencyInMicroseconds }, { "chInfos", this.__ToJsonHelper1(this.chInfos) } };
    }

    public void FromJson(JsonNode jvalue)
    {
      this.revs.FromJson(jvalue["revs"]);
      this.netCfg.FromJson(jvalue["netCfg"]);
      this.allNetStatus.FromJson(jvalue["allNetStatus"]);
      this.preferredDanteNetworkClockSource = (bool) jvalue["preferredDanteNetworkClockSource"];
      this.networkClockSlaveOnly = (bool) jvalue["networkClockSlaveOnly"];
      this.networkLatencyInMicroseconds = (uint) jvalue["networkLatencyInMicroseconds"];
      // Appends the parsed channels to the existing list, like the wire path.
      this.__FromJsonHelper1(jvalue["chInfos"], this.chInfos);
    }

    private JsonNode __ToJsonHelper1(List<ChannelInfo> __member)
    {
      JsonArray jsonArray = new JsonArray();
      foreach (ChannelInfo __item in __member)
        jsonArray.Add(__item.ToJson());
      return (JsonNode) jsonArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<ChannelInfo> __l)
    {
      // The "chInfos" node must be a JSON array. Each element becomes a new ChannelInfo filled by
      // its own FromJson.
      foreach (JsonNode __jobj in (JsonArray) jvalue)
      {
        ChannelInfo channelInfo = new ChannelInfo();
        channelInfo.FromJson(__jobj);
        __l.Add(channelInfo);
      }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
        return false;
      DanteInfo danteInfo = (DanteInfo) __otherObj;
      // The channel lists are compared element by element in order, so the same channels in a
      // different order are unequal.
      return this.revs.ValueEquals(danteInfo.revs) && this.netCfg.ValueEquals(danteInfo.netCfg) && this.allNetStatus.ValueEquals(danteInfo.allNetStatus) && this.preferredDanteNetworkClockSource == danteInfo.preferredDanteNetworkClockSource && this.networkClockSlaveOnly == danteInfo.networkClockSlaveOnly && (int) this.networkLatencyInMicroseconds == (int) danteInfo.networkLatencyInMicroseconds && this.__CompareHelper1((IEnumerable<ChannelInfo>) this.chInfos, (IEnumerable<ChannelInfo>) danteInfo.chInfos);
    }

    private int __MemberSizeHelper1(List<ChannelInfo> __member)
    {
      // The 4-byte count prefix plus each channel's own size. For example, channels named "A" (26
      // bytes) and "Bc" (27 bytes) give 4 + 26 + 27 = 57.
      int num = 4;
      foreach (ChannelInfo __item in __member)
        num += __item.WireByteSize;
      return num;
    }

    private bool __UnpackHelper1(
      byte[] __wireBytes,
      ref int __currentIndex,
      int __indexLimit,
      List<ChannelInfo> __sequenceList)
    {
      if (__currentIndex + 4 > __indexLimit)
        return false;
      // The count is unsigned big-endian. It is not checked against the space left; too high a
      // count fails once the bytes run out.
      uint count = (uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3];
      __currentIndex = __currentIndex + 4;
      // A long loop variable lets the comparison cover counts above int.MaxValue without
      // overflowing.
      for (long item = 0; item < (long) count; ++item)
      {
        ChannelInfo __ustruct = new ChannelInfo();
        // Each announced channel must start before the limit. Reaching it early means the count
        // promised more than the record holds.
        if (__currentIndex == __indexLimit)
          return false;
        if (!__ustruct.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
          return false;
        // Channels are added as they succeed, so a later failure leaves the earlier ones in the
        // list.
        __sequenceList.Add(__ustruct);
      }
      return true;
    }

    private void __PackHelper1(
      List<ChannelInfo> __member,
      byte[] __destination,
      ref int __index)
    {
      int count = __member.Count;
      // Writes the count big-endian, followed by each channel as its own size-prefixed record.
      __destination[__index++] = (byte) ((uint) count >> 24);
      __destination[__index++] = (byte) ((uint) count >> 16);
      __destination[__index++] = (byte) ((uint) count >> 8);
      __destination[__index++] = (byte) count;
      foreach (ChannelInfo channelInfo in __member)
        channelInfo.PackWireBytes(__destination, ref __index);
    }

    private bool __CompareHelper1(
      IEnumerable<ChannelInfo> __item1,
      IEnumerable<ChannelInfo> __item2)
    {
      // Walks both sequences in lockstep. A mismatched entry, or the second running out first,
      // gives false.
      using (IEnumerator<ChannelInfo> enumerator1 = __item1.GetEnumerator())
      {
        using (IEnumerator<ChannelInfo> enumerator2 = __item2.GetEnumerator())
        {
          while (enumerator1.MoveNext())
          {
            if (!enumerator2.MoveNext())
              return false;
            if (!enumerator1.Current.ValueEquals((IBAWireStructMarshalingClass) enumerator2.Current))
              return false;
          }
          // After the first sequence ends, the second must also be exhausted, so a longer second
          // list is unequal too.
          return !enumerator2.MoveNext();
        }
      }
    }
  }
}
