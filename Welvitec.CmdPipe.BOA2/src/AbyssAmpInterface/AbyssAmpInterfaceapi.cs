/*
 * Converts three amplifier-interface records (AmplifiedIndicatorsType, Configuration and
 * MeterData) to and from a length-prefixed big-endian wire format and to and from JSON, and
 * compares them by value. Each record's wire form starts with a 4-byte big-endian total size that
 * counts the prefix itself, then its fields in declaration order: booleans as 4-byte words with
 * the value in the last byte, lists as a 4-byte count followed by each element's own packed form,
 * and nested records through their own pack and unpack methods. Unpacking stays inside the
 * declared size, accepts a record that ends early at a field boundary, and advances the caller's
 * index by the declared size. Packing takes the buffer length and the size prefix from
 * WireByteSize, so that property must match what the pack methods write.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.Device.Security;
using Welvitec.CmdPipe.BOA2.EventTypes;
using Welvitec.CmdPipe.BOA2.Ipc;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.ProductLicense;
using Welvitec.CmdPipe.BOA2.ScratchPad;
using Welvitec.CmdPipe.BOA2.Tools;
using Welvitec.CmdPipe.BOA2.Udp;

using Welvitec.CmdPipe.BOA2.AbyssAmpInterface;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface
{
  /// <summary>
  /// Wire layout: size prefix, fault flag word, then a counted list of per-channel entries.
  /// </summary>
  public sealed class AmplifiedIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    private bool ampFault;
    /// <summary>
    /// The list reference never changes, but its contents do: both UnpackWireBytes and FromJson
    /// append to it without clearing it first.
    /// </summary>
    private readonly List<AmplifiedChannelIndicatorsType> perChannelIndicators;

    public AmplifiedIndicatorsType()
    {
      ampFault = false;
      perChannelIndicators = new List<AmplifiedChannelIndicatorsType>();
    }

    #region Properties.

    public bool AmpFault
    {
      get { return ampFault; }
      set
      {
        ampFault = value;
      }
    }

    /// <summary>
    /// Returns the live list, so callers edit entries in place; there is no setter.
    /// </summary>
    public List<AmplifiedChannelIndicatorsType> PerChannelIndicators
    {
      get { return perChannelIndicators; }
    }

    #endregion

    public int WireByteSize
    {
      // 4 prefix bytes, 4 flag bytes, 4 count bytes, then 24 bytes per entry. For example, two
      // channels give 8 + 4 + 48 = 60. The per-entry size is fixed here rather than asked of each
      // entry, so an entry must pack to exactly 24 bytes.
      get { return 8 + (4 + (perChannelIndicators.Count * 24)); }
    }

    /// <summary>
    /// Variable because the size depends on the list length.
    /// </summary>
    public bool SizeIsConstant
    {
      get { return false; }
    }

    public Type ValueType()
    {
      return typeof(AmplifiedIndicatorsType);
    }

    public object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Parses from offset 0 and treats the whole array as the limit; any bytes after the declared
    /// size are ignored.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int currentIndex = 0;
      return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int currentIndex = __index;
      int bytesIndicated = 0;

      // At least the 4-byte size prefix must fit before the limit.
      bool ok = currentIndex + 4 <= __indexLimit;

      if (ok)
      {
        // Big-endian read into an int, so a first byte of 0x80 or more gives a negative size,
        // which the next check rejects.
        bytesIndicated = (__wireBytes[currentIndex + 0] << 24) | (__wireBytes[currentIndex + 1] << 16) | (__wireBytes[currentIndex + 2] << 8) | (__wireBytes[currentIndex + 3]);
        currentIndex += 4;

        // A size of 4 or less, or one that runs past the caller's limit, fails. In that case
        // __index is left unchanged.
        if ((bytesIndicated <= 4) || (__index + bytesIndicated > __indexLimit))
          ok = false;
        else
        {
          // Narrows the limit to this record so the list reader cannot consume bytes that belong
          // to whatever follows.
          __indexLimit = __index + bytesIndicated;

          // The declared size is above 4, so currentIndex is never at the limit here. A declared
          // size of 5 to 7 therefore fails.
          if (currentIndex + 4 > __indexLimit)
            ok = currentIndex == __indexLimit;
          else
          {
            // Any nonzero byte counts as true, although the packer only ever sets the last byte.
            ampFault = ((__wireBytes[currentIndex + 0] != 0) || (__wireBytes[currentIndex + 1] != 0) || (__wireBytes[currentIndex + 2] != 0) || (__wireBytes[currentIndex + 3] != 0));
            currentIndex += 4;

            // A record that ends right after the flag is accepted and leaves the channel list as
            // it was.
            if (currentIndex == __indexLimit)
              ok = true;
            else if( !__UnpackHelper1( __wireBytes, ref currentIndex, __indexLimit, perChannelIndicators) )
              ok = false;
          }
        }
      }

      // Advances by the declared size, not by the bytes read, so a record holding more data than
      // these fields still leaves the caller positioned at the next record. On failure, fields
      // already set stay set.
      if (ok)
        __index = __index + bytesIndicated;

      return ok;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes, so the packed array length equals the prefix value.
    /// </summary>
    public byte[] PackWireBytes()
    {
      int structSize = this.WireByteSize;

      byte[] packedBytes = new byte[structSize];

      int offset = 0;

      PackWireBytes(packedBytes, ref offset, structSize);

      return packedBytes;
    }

    /// <summary>
    /// Writes into a caller's buffer, which must have WireByteSize bytes free from __index. On
    /// return, __index points just past this record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the prefix, the flag word and the list, in the order UnpackWireBytes reads them.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize >> 0);

      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      // true is written as 00 00 00 01 and false as four zero bytes.
      __destination[__index++] = (byte)((AmpFault != false) ? 1 : 0);

      __PackHelper1( perChannelIndicators, __destination, ref __index );
    }

    /// <summary>
    /// Produces an object with "ampFault" and a "perChannelIndicators" array, one element per
    /// entry, in list order.
    /// </summary>
    public JsonNode ToJson()
    {
      return new JsonObject
      {
        {"ampFault", ampFault},
        {"perChannelIndicators", __ToJsonHelper1( perChannelIndicators )}
      };
    }

    /// <summary>
    /// Reads both keys. The entries are appended to the current list, so calling this on a filled
    /// instance adds to its entries rather than replacing them.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      ampFault = (bool)jvalue["ampFault"];
      __FromJsonHelper1(jvalue["perChannelIndicators"], perChannelIndicators);
    }

    private JsonNode __ToJsonHelper1( List<AmplifiedChannelIndicatorsType> __member )
    {
      var jsonArray = new JsonArray();

      foreach( var __item in __member )
      {
        jsonArray.Add( __item.ToJson() );
      }

      return jsonArray;
    }

    /// <summary>
    /// AsArray throws if the node is not a JSON array; each element is parsed into a new entry.
    /// </summary>
    private void __FromJsonHelper1( JsonNode jvalue, List<AmplifiedChannelIndicatorsType> __l )
    {
      foreach( JsonNode __jsonItem in jvalue.AsArray() )
      {
        var __item = new AmplifiedChannelIndicatorsType();

        __item.FromJson( __jsonItem );

        __l.Add( __item );
      }
    }
    /// <summary>
    /// Returns false for null. Casting to this type throws InvalidCastException for any other
    /// record type.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      AmplifiedIndicatorsType __other = (AmplifiedIndicatorsType)__otherObj;

      if (ampFault != __other.ampFault) return false;

      if( !__CompareHelper1(perChannelIndicators, __other.perChannelIndicators) ) return false;

      return true;
    }

    /// <summary>
    /// Reads a 4-byte big-endian count, then up to that many entries. Reaching the limit before the
    /// count is met ends the list early and still succeeds, so the list keeps only the entries
    /// actually present.
    /// </summary>
    private bool __UnpackHelper1( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelIndicatorsType> __sequenceList )
    {
      bool ok = true;

      if( __currentIndex + 4 <= __indexLimit )
      {
        UInt32 __valueCount = ((((((UInt32)__wireBytes[ __currentIndex ] << 24) | ((UInt32)__wireBytes[ __currentIndex + 1 ] << 16)) | ((UInt32)__wireBytes[ __currentIndex + 2 ] << 8)) | __wireBytes[ __currentIndex + 3 ]));

        __currentIndex += 4;

        for( UInt32 __i = 0; __i < __valueCount; ++__i )
        {
          var __item = new AmplifiedChannelIndicatorsType();

          // Reaching the limit exactly here means the record stops between entries, which is
          // allowed.
          if( __currentIndex == __indexLimit )
          {
            ok = true;
            break;
          }
          else if( !__item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
          {
            ok = false;
            break;
          }

          // An entry is added only after it unpacks fully, so a failed entry is not appended
          // (earlier ones remain).
          __sequenceList.Add( __item );
        }

        return ok;
      }

      // Fewer than 4 bytes left for the count makes the whole record fail.
      return false;
    }

    /// <summary>
    /// The count is the list's current size, written big-endian ahead of the entries.
    /// </summary>
    private void __PackHelper1( List<AmplifiedChannelIndicatorsType> __member, byte[] __destination, ref int __index )
    {
      int __valueCount = __member.Count;

      __destination[ __index++ ] = (byte)(__valueCount >> 24);
      __destination[ __index++ ] = (byte)(__valueCount >> 16);
      __destination[ __index++ ] = (byte)(__valueCount >> 8);
      __destination[ __index++ ] = (byte)__valueCount;

      foreach( AmplifiedChannelIndicatorsType __value in __member )
      {
        __value.PackWireBytes( __destination, ref __index );
      }
    }

    /// <summary>
    /// Walks both sequences in step: false at the first unequal pair or when the first runs out
    /// later than the second.
    /// </summary>
    private bool __CompareHelper1( IEnumerable<AmplifiedChannelIndicatorsType> __item1, IEnumerable<AmplifiedChannelIndicatorsType> __item2 )
    {
      var __e1 = __item1.GetEnumerator();
      var __e2 = __item2.GetEnumerator();

      try
      {
        while( __e1.MoveNext() )
        {
          if( !__e2.MoveNext() ) return false;

          if (!__e1.Current.ValueEquals(__e2.Current)) return false;
        }

        // Equal only if the second sequence is also exhausted, so a longer second list is unequal.
        return !__e2.MoveNext();
      }
      finally
      {
        // Both enumerators are disposed even when the loop returns early.
        __e1.Dispose();
        __e2.Dispose();
      }
    }
  }

  /// <summary>
  /// Wire layout: size prefix, nested header, mute flag, counted channel list, counted logic-input
  /// list, front-panel-lock flag, sleep-mode flag.
  /// </summary>
  public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
  {
    /// <summary>
    /// The header object is created once and filled in place by UnpackWireBytes; it has no setter.
    /// </summary>
    private readonly ConfigHeader hdr;
    private bool muteAll;
    private readonly List<AmplifiedChannelAttrs> amplifiedChannels;
    /// <summary>
    /// Unlike the channel entries, logic inputs are sized one by one, so they may differ in length.
    /// </summary>
    private readonly List<LogicSource> logicInputs;
    private bool frontPanelLock;
    private bool enableSleepMode;

    public Configuration()
    {
      hdr = new ConfigHeader();
      muteAll = false;
      amplifiedChannels = new List<AmplifiedChannelAttrs>();
      logicInputs = new List<LogicSource>();
      frontPanelLock = false;
      enableSleepMode = false;
    }

    #region Properties.

    public ConfigHeader Hdr
    {
      get { return hdr; }
    }

    public bool MuteAll
    {
      get { return muteAll; }
      set
      {
        muteAll = value;
      }
    }

    public List<AmplifiedChannelAttrs> AmplifiedChannels
    {
      get { return amplifiedChannels; }
    }

    public List<LogicSource> LogicInputs
    {
      get { return logicInputs; }
    }

    public bool FrontPanelLock
    {
      get { return frontPanelLock; }
      set
      {
        frontPanelLock = value;
      }
    }

    public bool EnableSleepMode
    {
      get { return enableSleepMode; }
      set
      {
        enableSleepMode = value;
      }
    }

    #endregion

    public int WireByteSize
    {
      // The constant 24 counts the 4-byte prefix and the three 4-byte flags, which leaves 8 for
      // the header. Channels add 4 + 48 per entry, and logic inputs add their measured size. For
      // example, one channel and two logic inputs reporting 10 bytes each give 24 + 52 + 4 + 20 =
      // 100.
      get { return 24 + (4 + (amplifiedChannels.Count * 48)) + __MemberSizeHelper1(logicInputs); }
    }

    public bool SizeIsConstant
    {
      get { return false; }
    }

    public Type ValueType()
    {
      return typeof(Configuration);
    }

    public object AsValue()
    {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int currentIndex = 0;
      return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int currentIndex = __index;
      int bytesIndicated = 0;

      bool ok = currentIndex + 4 <= __indexLimit;

      if (ok)
      {
        bytesIndicated = (__wireBytes[currentIndex + 0] << 24) | (__wireBytes[currentIndex + 1] << 16) | (__wireBytes[currentIndex + 2] << 8) | (__wireBytes[currentIndex + 3]);
        currentIndex += 4;

        // Same size checks as the other records: a declared size of 4 or less, or one past the
        // caller's limit, fails.
        if ((bytesIndicated <= 4) || (__index + bytesIndicated > __indexLimit))
          ok = false;
        else
        {
          __indexLimit = __index + bytesIndicated;

          // Each later step may find the record has ended. Fields not reached keep their current
          // values, and the record still counts as read.
          if (currentIndex == __indexLimit)
            ok = true;
          else if( !hdr.UnpackWireBytes( __wireBytes, ref currentIndex, __indexLimit ) )
            ok = false;
          else if (currentIndex + 4 > __indexLimit)
            ok = currentIndex == __indexLimit;
          else
          {
            // Mute flag word; any nonzero byte sets it.
            muteAll = ((__wireBytes[currentIndex + 0] != 0) || (__wireBytes[currentIndex + 1] != 0) || (__wireBytes[currentIndex + 2] != 0) || (__wireBytes[currentIndex + 3] != 0));
            currentIndex += 4;

            // After the mute flag the record may end. It may also end after either list, but a
            // partial flag word after the logic inputs is an error.
            if (currentIndex == __indexLimit)
              ok = true;
            else if( !__UnpackHelper1( __wireBytes, ref currentIndex, __indexLimit, amplifiedChannels) )
              ok = false;
            else if (currentIndex == __indexLimit)
              ok = true;
            else if( !__UnpackHelper2( __wireBytes, ref currentIndex, __indexLimit, logicInputs) )
              ok = false;
            else if (currentIndex + 4 > __indexLimit)
              ok = currentIndex == __indexLimit;
            else
            {
              // The front-panel-lock flag is read only if all 4 bytes lie inside the record.
              frontPanelLock = ((__wireBytes[currentIndex + 0] != 0) || (__wireBytes[currentIndex + 1] != 0) || (__wireBytes[currentIndex + 2] != 0) || (__wireBytes[currentIndex + 3] != 0));
              currentIndex += 4;

              // The sleep-mode flag is optional. If 1 to 3 stray bytes remain, the record fails.
              if (currentIndex + 4 > __indexLimit)
                ok = currentIndex == __indexLimit;
              else
              {
                enableSleepMode = ((__wireBytes[currentIndex + 0] != 0) || (__wireBytes[currentIndex + 1] != 0) || (__wireBytes[currentIndex + 2] != 0) || (__wireBytes[currentIndex + 3] != 0));
                currentIndex += 4;
              }
            }
          }
        }
      }

      // The caller's index moves by the declared size even if trailing bytes inside it were not
      // read.
      if (ok)
        __index = __index + bytesIndicated;

      return ok;
    }

    public byte[] PackWireBytes()
    {
      int structSize = this.WireByteSize;

      byte[] packedBytes = new byte[structSize];

      int offset = 0;

      PackWireBytes(packedBytes, ref offset, structSize);

      return packedBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the fields in the same order the reader expects; the header writes itself through its
    /// own packer.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize >> 0);

      ((ConfigHeader)Hdr).PackWireBytes( __destination, ref __index );

      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((MuteAll != false) ? 1 : 0);

      // Channels, then logic inputs. Swapping these two calls would break the reader, which takes
      // them in this order.
      __PackHelper1( amplifiedChannels, __destination, ref __index );
      __PackHelper2( logicInputs, __destination, ref __index );

      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((FrontPanelLock != false) ? 1 : 0);

      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((EnableSleepMode != false) ? 1 : 0);
    }

    /// <summary>
    /// The header is not included in the JSON form, so it keeps whatever value it has.
    /// </summary>
    public JsonNode ToJson()
    {
      return new JsonObject
      {
        {"muteAll", muteAll},
        {"amplifiedChannels", __ToJsonHelper1( amplifiedChannels )},
        {"logicInputs", __ToJsonHelper2( logicInputs )},
        {"frontPanelLock", frontPanelLock},
        {"enableSleepMode", enableSleepMode}
      };
    }

    /// <summary>
    /// The two lists are appended to, not replaced. The header is untouched.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      muteAll = (bool)jvalue["muteAll"];
      __FromJsonHelper1(jvalue["amplifiedChannels"], amplifiedChannels);
      __FromJsonHelper2(jvalue["logicInputs"], logicInputs);
      frontPanelLock = (bool)jvalue["frontPanelLock"];
      enableSleepMode = (bool)jvalue["enableSleepMode"];
    }

    private JsonNode __ToJsonHelper1( List<AmplifiedChannelAttrs> __member )
    {
      var jsonArray = new JsonArray();

      foreach( var __item in __member )
      {
        jsonArray.Add( __item.ToJson() );
      }

      return jsonArray;
    }

    private JsonNode __ToJsonHelper2( List<LogicSource> __member )
    {
      var jsonArray = new JsonArray();

      foreach( var __item in __member )
      {
        jsonArray.Add( __item.ToJson() );
      }

      return jsonArray;
    }

    private void __FromJsonHelper1( JsonNode jvalue, List<AmplifiedChannelAttrs> __l )
    {
      foreach( JsonNode __jsonItem in jvalue.AsArray() )
      {
        var __item = new AmplifiedChannelAttrs();

        __item.FromJson( __jsonItem );

        __l.Add( __item );
      }
    }
    private void __FromJsonHelper2( JsonNode jvalue, List<LogicSource> __l )
    {
      foreach( JsonNode __jsonItem in jvalue.AsArray() )
      {
        var __item = new LogicSource();

        __item.FromJson( __jsonItem );

        __l.Add( __item );
      }
    }
    /// <summary>
    /// Compares header, flags and both lists element by element; any other type passed in throws on
    /// the cast.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      Configuration __other = (Configuration)__otherObj;

      // The header counts toward equality even though JSON does not carry it.
      if( !hdr.ValueEquals( __other.hdr ) ) return false;
      if (muteAll != __other.muteAll) return false;

      if( !__CompareHelper1(amplifiedChannels, __other.amplifiedChannels) ) return false;

      if( !__CompareHelper2(logicInputs, __other.logicInputs) ) return false;
      if (frontPanelLock != __other.frontPanelLock) return false;
      if (enableSleepMode != __other.enableSleepMode) return false;

      return true;
    }

    /// <summary>
    /// 4 bytes for the count plus each input's own WireByteSize; an empty list gives 4.
    /// </summary>
    private int __MemberSizeHelper1( List<LogicSource> __member )
    {
      int size = 4;

      foreach (var __item in __member)
      {
        size += __item.WireByteSize;
      }

      return size;
    }

    /// <summary>
    /// Same count-then-entries reader as the indicator list: stops cleanly at the limit and fails
    /// if an entry does not unpack.
    /// </summary>
    private bool __UnpackHelper1( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelAttrs> __sequenceList )
    {
      bool ok = true;

      if( __currentIndex + 4 <= __indexLimit )
      {
        UInt32 __valueCount = ((((((UInt32)__wireBytes[ __currentIndex ] << 24) | ((UInt32)__wireBytes[ __currentIndex + 1 ] << 16)) | ((UInt32)__wireBytes[ __currentIndex + 2 ] << 8)) | __wireBytes[ __currentIndex + 3 ]));

        __currentIndex += 4;

        for( UInt32 __i = 0; __i < __valueCount; ++__i )
        {
          var __item = new AmplifiedChannelAttrs();

          if( __currentIndex == __indexLimit )
          {
            ok = true;
            break;
          }
          else if( !__item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
          {
            ok = false;
            break;
          }

          __sequenceList.Add( __item );
        }

        return ok;
      }

      return false;
    }

    /// <summary>
    /// Logic-input reader: reads a count, then entries until the count or the record limit is
    /// reached.
    /// </summary>
    private bool __UnpackHelper2( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList )
    {
      bool ok = true;

      if( __currentIndex + 4 <= __indexLimit )
      {
        UInt32 __valueCount = ((((((UInt32)__wireBytes[ __currentIndex ] << 24) | ((UInt32)__wireBytes[ __currentIndex + 1 ] << 16)) | ((UInt32)__wireBytes[ __currentIndex + 2 ] << 8)) | __wireBytes[ __currentIndex + 3 ]));

        __currentIndex += 4;

        for( UInt32 __i = 0; __i < __valueCount; ++__i )
        {
          var __item = new LogicSource();

          if( __currentIndex == __indexLimit )
          {
            ok = true;
            break;
          }
          else if( !__item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
          {
            ok = false;
            break;
          }

          __sequenceList.Add( __item );
        }

        return ok;
      }

      return false;
    }

    /// <summary>
    /// Writes the channel count, then each channel's packed form.
    /// </summary>
    private void __PackHelper1( List<AmplifiedChannelAttrs> __member, byte[] __destination, ref int __index )
    {
      int __valueCount = __member.Count;

      __destination[ __index++ ] = (byte)(__valueCount >> 24);
      __destination[ __index++ ] = (byte)(__valueCount >> 16);
      __destination[ __index++ ] = (byte)(__valueCount >> 8);
      __destination[ __index++ ] = (byte)__valueCount;

      foreach( AmplifiedChannelAttrs __value in __member )
      {
        __value.PackWireBytes( __destination, ref __index );
      }
    }

    /// <summary>
    /// Writes the logic-input count, then each input's packed form.
    /// </summary>
    private void __PackHelper2( List<LogicSource> __member, byte[] __destination, ref int __index )
    {
      int __valueCount = __member.Count;

      __destination[ __index++ ] = (byte)(__valueCount >> 24);
      __destination[ __index++ ] = (byte)(__valueCount >> 16);
      __destination[ __index++ ] = (byte)(__valueCount >> 8);
      __destination[ __index++ ] = (byte)__valueCount;

      foreach( LogicSource __value in __member )
      {
        __value.PackWireBytes( __destination, ref __index );
      }
    }

    /// <summary>
    /// Element-wise channel comparison; lists of different lengths are unequal.
    /// </summary>
    private bool __CompareHelper1( IEnumerable<AmplifiedChannelAttrs> __item1, IEnumerable<AmplifiedChannelAttrs> __item2 )
    {
      var __e1 = __item1.GetEnumerator();
      var __e2 = __item2.GetEnumerator();

      try
      {
        while( __e1.MoveNext() )
        {
          if( !__e2.MoveNext() ) return false;

          if (!__e1.Current.ValueEquals(__e2.Current)) return false;
        }

        return !__e2.MoveNext();
      }
      finally
      {
        __e1.Dispose();
        __e2.Dispose();
      }
    }
    /// <summary>
    /// Element-wise logic-input comparison with the same length rule.
    /// </summary>
    private bool __CompareHelper2( IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2 )
    {
      var __e1 = __item1.GetEnumerator();
      var __e2 = __item2.GetEnumerator();

      try
      {
        while( __e1.MoveNext() )
        {
          if( !__e2.MoveNext() ) return false;

          if (!__e1.Current.ValueEquals(__e2.Current)) return false;
        }

        return !__e2.MoveNext();
      }
      finally
      {
        __e1.Dispose();
        __e2.Dispose();
      }
    }
  }

  /// <summary>
  /// Wire layout: size prefix followed by a counted list of per-channel meter entries.
  /// </summary>
  public sealed class MeterData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    private readonly List<AmplifiedChannelMeterData> channelMeterData;

    public MeterData()
    {
      channelMeterData = new List<AmplifiedChannelMeterData>();
    }

    #region Properties.

    public List<AmplifiedChannelMeterData> ChannelMeterData
    {
      get { return channelMeterData; }
    }

    #endregion

    public int WireByteSize
    {
      // 4 prefix bytes, 4 count bytes and 12 per entry: three channels give 4 + 4 + 36 = 44. Each
      // entry must pack to 12 bytes for the prefix to match.
      get { return 4 + (4 + (channelMeterData.Count * 12)); }
    }

    public bool SizeIsConstant
    {
      get { return false; }
    }

    public Type ValueType()
    {
      return typeof(MeterData);
    }

    public object AsValue()
    {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int currentIndex = 0;
      return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int currentIndex = __index;
      int bytesIndicated = 0;

      bool ok = currentIndex + 4 <= __indexLimit;

      if (ok)
      {
        bytesIndicated = (__wireBytes[currentIndex + 0] << 24) | (__wireBytes[currentIndex + 1] << 16) | (__wireBytes[currentIndex + 2] << 8) | (__wireBytes[currentIndex + 3]);
        currentIndex += 4;

        // Rejects a declared size of 4 or less, or one that overruns the caller's limit.
        if ((bytesIndicated <= 4) || (__index + bytesIndicated > __indexLimit))
          ok = false;
        else
        {
          __indexLimit = __index + bytesIndicated;

          // The list is the only field, so the record is either complete or fails inside the list
          // reader.
          if (currentIndex == __indexLimit)
            ok = true;
          else if( !__UnpackHelper1( __wireBytes, ref currentIndex, __indexLimit, channelMeterData) )
            ok = false;
        }
      }

      // Advances the caller by the declared size; on failure __index is left unchanged.
      if (ok)
        __index = __index + bytesIndicated;

      return ok;
    }

    public byte[] PackWireBytes()
    {
      int structSize = this.WireByteSize;

      byte[] packedBytes = new byte[structSize];

      int offset = 0;

      PackWireBytes(packedBytes, ref offset, structSize);

      return packedBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the size prefix, then the counted list.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize >> 0);

      __PackHelper1( channelMeterData, __destination, ref __index );
    }

    public JsonNode ToJson()
    {
      return new JsonObject
      {
        {"channelMeterData", __ToJsonHelper1( channelMeterData )}
      };
    }

    /// <summary>
    /// Appends entries from the "channelMeterData" array to the current list.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      __FromJsonHelper1(jvalue["channelMeterData"], channelMeterData);
    }

    private JsonNode __ToJsonHelper1( List<AmplifiedChannelMeterData> __member )
    {
      var jsonArray = new JsonArray();

      foreach( var __item in __member )
      {
        jsonArray.Add( __item.ToJson() );
      }

      return jsonArray;
    }

    private void __FromJsonHelper1( JsonNode jvalue, List<AmplifiedChannelMeterData> __l )
    {
      foreach( JsonNode __jsonItem in jvalue.AsArray() )
      {
        var __item = new AmplifiedChannelMeterData();

        __item.FromJson( __jsonItem );

        __l.Add( __item );
      }
    }
    /// <summary>
    /// Equal when both lists hold value-equal entries in the same order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      MeterData __other = (MeterData)__otherObj;

      if( !__CompareHelper1(channelMeterData, __other.channelMeterData) ) return false;

      return true;
    }

    /// <summary>
    /// Reads a 4-byte count, then entries until the count is met or the record ends; fails if fewer
    /// than 4 bytes remain for the count.
    /// </summary>
    private bool __UnpackHelper1( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelMeterData> __sequenceList )
    {
      bool ok = true;

      if( __currentIndex + 4 <= __indexLimit )
      {
        UInt32 __valueCount = ((((((UInt32)__wireBytes[ __currentIndex ] << 24) | ((UInt32)__wireBytes[ __currentIndex + 1 ] << 16)) | ((UInt32)__wireBytes[ __currentIndex + 2 ] << 8)) | __wireBytes[ __currentIndex + 3 ]));

        __currentIndex += 4;

        for( UInt32 __i = 0; __i < __valueCount; ++__i )
        {
          var __item = new AmplifiedChannelMeterData();

          // Ending exactly between entries is accepted and keeps the entries read so far.
          if( __currentIndex == __indexLimit )
          {
            ok = true;
            break;
          }
          else if( !__item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
          {
            ok = false;
            break;
          }

          __sequenceList.Add( __item );
        }

        return ok;
      }

      return false;
    }

    /// <summary>
    /// Count first, big-endian, then each entry's packed bytes.
    /// </summary>
    private void __PackHelper1( List<AmplifiedChannelMeterData> __member, byte[] __destination, ref int __index )
    {
      int __valueCount = __member.Count;

      __destination[ __index++ ] = (byte)(__valueCount >> 24);
      __destination[ __index++ ] = (byte)(__valueCount >> 16);
      __destination[ __index++ ] = (byte)(__valueCount >> 8);
      __destination[ __index++ ] = (byte)__valueCount;

      foreach( AmplifiedChannelMeterData __value in __member )
      {
        __value.PackWireBytes( __destination, ref __index );
      }
    }

    /// <summary>
    /// Lockstep comparison of two meter lists; both enumerators are disposed on every path.
    /// </summary>
    private bool __CompareHelper1( IEnumerable<AmplifiedChannelMeterData> __item1, IEnumerable<AmplifiedChannelMeterData> __item2 )
    {
      var __e1 = __item1.GetEnumerator();
      var __e2 = __item2.GetEnumerator();

      try
      {
        while( __e1.MoveNext() )
        {
          if( !__e2.MoveNext() ) return false;

          if (!__e1.Current.ValueEquals(__e2.Current)) return false;
        }

        return !__e2.MoveNext();
      }
      finally
      {
        __e1.Dispose();
        __e2.Dispose();
      }
    }
  }
}
