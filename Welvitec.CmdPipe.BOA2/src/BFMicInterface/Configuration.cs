/*
 * Holds a device configuration record and converts it between a big-endian wire byte layout, a
 * JSON object and a field-by-field value comparison. The wire layout starts with a 4-byte total
 * size. It is followed by hdr, then each scalar as four bytes, then each list as a 4-byte count
 * followed by its elements packed by their own PackWireBytes. Packing calls WireByteSize once and
 * uses the result both as the buffer length and as the size prefix. Unpacking reads that prefix to
 * bound the struct and accepts a struct that ends early after any complete field. JSON covers
 * every field except hdr, and both UnpackWireBytes and FromJson add decoded list items to the
 * existing lists rather than replacing them.
 */
using System;
using System.Text.Json.Nodes;
using System.Collections.Generic;
using System.Text;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BFMicDevice;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.BFMicInterface
{
  /// <summary>
  /// Pack and unpack walk the fields in one fixed order that both sides must keep, and WireByteSize
  /// must agree with what pack writes; adding or moving a field means changing WireByteSize, both
  /// wire paths, the JSON pair and ValueEquals together.
  /// </summary>
  public sealed class Configuration :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass,
    IBALogicConnectionConsumer
  {
    /// <summary>
    /// Starts every scalar at zero or false and both enums at their INVALID_ values, so a field
    /// that a short wire struct never reaches keeps that value; hdr and the two lists are created
    /// here once and, being readonly, are never replaced.
    /// </summary>
    public Configuration()
    {
      hdr = new ConfigHeader();
      latencyInMicroseconds = 0;
      ledLogic = MicrophoneLEDLogic.INVALID_MICROPHONELEDLOGIC;
      logicInputs = new List<LogicSource>();
      enableLogicOutputs = false;
      muteAsGroup = false;
      channelAttrs = new List<PerChannelAttrs>();
      heightIsAdjustable = false;
      minHeight = 0f;
      maxHeight = 0f;
      hasMuteButtonOnMic = false;
      numSegments = 0;
      supportsTrackingLimits = false;
      supportsBeamOuts = false;
      enableButtonLogic = false;
      beamSetup = LEDDemoMode.INVALID_LEDDEMOMODE;
    }

    /// <summary>
    /// Packing and unpacking delegate to hdr's own methods; it is not written by ToJson nor read by
    /// FromJson.
    /// </summary>
    readonly ConfigHeader hdr;
    uint latencyInMicroseconds;
    MicrophoneLEDLogic ledLogic;
    /// <summary>
    /// The LogicInputs property returns this same instance, so callers edit it in place, and both
    /// decoders append to it.
    /// </summary>
    readonly List<LogicSource> logicInputs;
    bool enableLogicOutputs;
    bool muteAsGroup;
    /// <summary>
    /// Exposed by ChannelAttrs as the live instance; decoders append to it the same way as
    /// logicInputs.
    /// </summary>
    readonly List<PerChannelAttrs> channelAttrs;
    bool heightIsAdjustable;
    /// <summary>
    /// Sent as a 4-byte IEEE single; see the byte reversal in pack and unpack.
    /// </summary>
    float minHeight;
    float maxHeight;
    bool hasMuteButtonOnMic;
    uint numSegments;
    bool supportsTrackingLimits;
    bool supportsBeamOuts;
    bool enableButtonLogic;
    LEDDemoMode beamSetup;

    public ConfigHeader Hdr
    {
      get {
        return hdr;
      }
    }
    public uint LatencyInMicroseconds
    {
      get {
        return latencyInMicroseconds;
      }

      set {
        latencyInMicroseconds = value;
      }
    }
    public MicrophoneLEDLogic LedLogic
    {
      get {
        return ledLogic;
      }

      set {
        ledLogic = value;
      }
    }
    /// <summary>
    /// Returns the live list, not a copy; there is no setter because the field is readonly.
    /// </summary>
    public List<LogicSource> LogicInputs
    {
      get {
        return logicInputs;
      }
    }
    public bool EnableLogicOutputs
    {
      get {
        return enableLogicOutputs;
      }

      set {
        enableLogicOutputs = value;
      }
    }
    public bool MuteAsGroup
    {
      get {
        return muteAsGroup;
      }

      set {
        muteAsGroup = value;
      }
    }
    public List<PerChannelAttrs> ChannelAttrs
    {
      get {
        return channelAttrs;
      }
    }
    public bool HeightIsAdjustable
    {
      get {
        return heightIsAdjustable;
      }

      set {
        heightIsAdjustable = value;
      }
    }
    public float MinHeight
    {
      get {
        return minHeight;
      }

      set {
        minHeight = value;
      }
    }
    public float MaxHeight
    {
      get {
        return maxHeight;
      }

      set {
        maxHeight = value;
      }
    }
    public bool HasMuteButtonOnMic
    {
      get {
        return hasMuteButtonOnMic;
      }

      set {
        hasMuteButtonOnMic = value;
      }
    }
    public uint NumSegments
    {
      get {
        return numSegments;
      }

      set {
        numSegments = value;
      }
    }
    public bool SupportsTrackingLimits
    {
      get {
        return supportsTrackingLimits;
      }

      set {
        supportsTrackingLimits = value;
      }
    }
    public bool SupportsBeamOuts
    {
      get {
        return supportsBeamOuts;
      }

      set {
        supportsBeamOuts = value;
      }
    }
    public bool EnableButtonLogic
    {
      get {
        return enableButtonLogic;
      }

      set {
        enableButtonLogic = value;
      }
    }
    public LEDDemoMode BeamSetup
    {
      get {
        return beamSetup;
      }

      set {
        beamSetup = value;
      }
    }

    #region IWireStructMarshalingClass

    /// <summary>
    /// The constant covers the size prefix, hdr and the thirteen 4-byte scalar fields; each list
    /// adds its own 4-byte count plus every element's WireByteSize. Example: one LogicSource of 12
    /// bytes and an empty channel list give 64 + (4 + 12) + 4 = 84.
    /// </summary>
    public int WireByteSize
    {
      get {
        return ( 64 + __MemberSizeHelper1(logicInputs) + __MemberSizeHelper2(channelAttrs) );
      }
    }

    /// <summary>
    /// False because the two lists make the length depend on their counts and element sizes.
    /// </summary>
    public bool SizeIsConstant { get { return false; } }



    public Type ValueType()
    {
      return typeof ( Configuration );
    }

    /// <summary>
    /// Returns this instance itself, so changes made through the returned object affect this
    /// configuration.
    /// </summary>
    public Object AsValue()
    {
      return this;
    }


    /// <summary>
    /// Decodes from offset 0 with the whole array length as the limit; the advanced index is
    /// discarded, so any bytes after the struct go unreported.
    /// </summary>
    public bool UnpackWireBytes(
              byte[] __wireBytes )
    {
      int __currentIndex = 0;
      return UnpackWireBytes ( __wireBytes, ref __currentIndex, __wireBytes.Length );
    }


    /// <summary>
    /// Decodes one struct starting at __index and reads no further than __indexLimit. On success
    /// __index moves by the declared struct size, not by the bytes actually consumed, so unknown
    /// trailing bytes inside the struct are skipped. On failure __index is unchanged, though fields
    /// and lists may already hold partly decoded values.
    /// </summary>
    public bool UnpackWireBytes(
              byte[] __wireBytes
      ,
              ref int __index
      ,
              int __indexLimit )
    {
      int __currentIndex = __index;
      int __structSize = 0;
      // At least the 4-byte size prefix must fit; otherwise the method fails without reading.
      bool __success = ( ( __currentIndex + 4 ) <= __indexLimit );
      if ( __success )
      {
        // The prefix is big-endian and counts itself: bytes 00 00 00 54 mean the struct spans 84
        // bytes from __index. A first byte of 0x80 or more yields a negative int, which the next
        // check rejects.
        __structSize = ( ( __wireBytes[__currentIndex] ) << 24 |
                         ( __wireBytes[__currentIndex + 1] ) << 16 |
                         ( __wireBytes[__currentIndex + 2] ) << 8 |
                         ( __wireBytes[__currentIndex + 3]) );
        __currentIndex += 4;

        // A size of 4 or less holds no fields, and a size reaching past the caller's limit means
        // truncated input; both fail.
        if ( ( __structSize <= 4 ) ||
            ( ( __index + __structSize ) > __indexLimit ) )
        {
          __success = false;
          goto Done;
        }
        // From here every read, including the nested ones, is bounded by this struct's end instead
        // of the caller's limit, so no field decoder can run into the data that follows.
        __indexLimit = ( __index + __structSize );
        if ( __currentIndex == __indexLimit )
        {
          goto Done;
        }

        // hdr has no early-end check before it, so it must decode or the whole struct fails.
        if ( ! hdr.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
        {
          __success = false;
          goto Done;
        }

      // Pattern used for every later scalar: with fewer than four bytes left, stopping exactly at
      // the end counts as success and the remaining fields keep their current values, while one to
      // three leftover bytes count as failure. Example: with limit 40, index 40 succeeds and index
      // 38 fails.
      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      // Big-endian unsigned: bytes 00 00 03 E8 give 1000.
      latencyInMicroseconds = ( ( uint ) ( __wireBytes[__currentIndex] ) << 24 |
             ( uint ) ( __wireBytes[__currentIndex + 1] ) << 16 |
             ( uint ) ( __wireBytes[__currentIndex + 2] ) << 8 |
             ( uint ) ( __wireBytes[__currentIndex + 3]) );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      // The enum is taken from the raw 32-bit value with no check that it names a defined member.
      ledLogic = ( MicrophoneLEDLogic ) ( ( __wireBytes[__currentIndex] ) << 24 |
                   ( __wireBytes[__currentIndex + 1] ) << 16 |
                   ( __wireBytes[__currentIndex + 2] ) << 8 |
                   ( __wireBytes[__currentIndex + 3]) );
      __currentIndex += 4;
      // Ending exactly here is a valid short struct; without this check __UnpackHelper1 would
      // fail, because it needs four bytes for the count.
      if ( __currentIndex == __indexLimit )
      {
        goto Done;
      }

      // A false result here means either one to three stray bytes where the count belongs or a
      // LogicSource that failed to decode.
      if ( ! __UnpackHelper1 ( __wireBytes, ref __currentIndex, __indexLimit, logicInputs ) )
      {
        __success = false;
        goto Done;
      }

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      // Any nonzero byte among the four reads as true, while packing writes only 00 00 00 01 or
      // all zeros.
      enableLogicOutputs = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      muteAsGroup = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;
      // Same early-end check as before logicInputs, guarding the channel list's count.
      if ( __currentIndex == __indexLimit )
      {
        goto Done;
      }

      if ( ! __UnpackHelper2 ( __wireBytes, ref __currentIndex, __indexLimit, channelAttrs ) )
      {
        __success = false;
        goto Done;
      }

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      heightIsAdjustable = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      { // Scoper
              // The four bytes are copied in reverse before BitConverter.ToSingle, which reads in
              // host byte order; on a little-endian host this turns the big-endian wire float into
              // the right value, e.g. 3F 80 00 00 becomes 1.0.
              byte[] __byteHelper = new byte [4];
              __byteHelper[0] = __wireBytes[__currentIndex + 3];__byteHelper[1] = __wireBytes[__currentIndex + 2];__byteHelper[2] = __wireBytes[__currentIndex + 1];__byteHelper[3] = __wireBytes[__currentIndex];
              minHeight = BitConverter.ToSingle( __byteHelper, 0  );
      } // End scoper
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      { // Scoper
              byte[] __byteHelper = new byte [4];
              // Same reversal as for minHeight.
              __byteHelper[0] = __wireBytes[__currentIndex + 3];__byteHelper[1] = __wireBytes[__currentIndex + 2];__byteHelper[2] = __wireBytes[__currentIndex + 1];__byteHelper[3] = __wireBytes[__currentIndex];
              maxHeight = BitConverter.ToSingle( __byteHelper, 0  );
      } // End scoper
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      hasMuteButtonOnMic = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      numSegments = ( ( uint ) ( __wireBytes[__currentIndex] ) << 24 |
             ( uint ) ( __wireBytes[__currentIndex + 1] ) << 16 |
             ( uint ) ( __wireBytes[__currentIndex + 2] ) << 8 |
             ( uint ) ( __wireBytes[__currentIndex + 3]) );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      supportsTrackingLimits = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      supportsBeamOuts = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      enableButtonLogic = ( __wireBytes[__currentIndex] != (byte)0 ||
                     __wireBytes[__currentIndex + 1] != (byte)0 ||
                     __wireBytes[__currentIndex + 2] != (byte)0 ||
                     __wireBytes[__currentIndex + 3] != (byte)0 );
      __currentIndex += 4;

      if ( ( __currentIndex + 4 ) > __indexLimit )
      {
        __success = ( __currentIndex == __indexLimit );
        goto Done;
      }
      // Like ledLogic, the raw value is cast with no range check.
      beamSetup = ( LEDDemoMode ) ( ( __wireBytes[__currentIndex] ) << 24 |
                   ( __wireBytes[__currentIndex + 1] ) << 16 |
                   ( __wireBytes[__currentIndex + 2] ) << 8 |
                   ( __wireBytes[__currentIndex + 3]) );
      __currentIndex += 4;

        } // End unpack single struct

        // Set the index iff sucessful
Done:
        if ( __success )
        {
          // Advancing by the declared size means decoding resumes at the next struct even when
          // this one carried more fields than this class reads, or stopped early.
          __index += __structSize;
        }

        return __success;
    }


    /// <summary>
    /// Allocates exactly WireByteSize bytes, the same number the size prefix records, and packs
    /// from offset 0.
    /// </summary>
    public byte[] PackWireBytes()
    {
      int __structSize = WireByteSize;
      byte[] __destination = new byte[__structSize];
      int __index = 0;
      PackWireBytes(__destination, ref __index, __structSize );
      return __destination;
    }



    /// <summary>
    /// Packs into a caller's buffer at __index, which ends just past the struct. WireByteSize bytes
    /// must be free there: writes are unchecked except for the array's own
    /// IndexOutOfRangeException, which can leave a partial struct behind.
    /// </summary>
    public void PackWireBytes(
              byte[] __destination
      ,
              ref int __index
    )
    {
      PackWireBytes(__destination, ref __index, WireByteSize );
    }


    /// <summary>
    /// Writes the prefix, then hdr, then every field in the order UnpackWireBytes reads them.
    /// </summary>
    void PackWireBytes(
              byte[] __destination
      ,
              ref int __index
      ,
              int __structSize
      )
    {
      // The prefix is the whole struct length, including these four bytes.
      __destination[__index++] = (byte)( (__structSize >> 24) & 0xff );
      __destination[__index++] = (byte)( (__structSize >> 16) & 0xff );
      __destination[__index++] = (byte)( (__structSize >> 8 ) & 0xff );
      __destination[__index++] = (byte)( (__structSize      ) & 0xff );
      hdr.PackWireBytes ( __destination, ref __index );
      __destination[__index++] = (byte)( (latencyInMicroseconds >> 24) & 0xff );
      __destination[__index++] = (byte)( (latencyInMicroseconds >> 16) & 0xff );
      __destination[__index++] = (byte)( (latencyInMicroseconds >> 8 ) & 0xff );
      __destination[__index++] = (byte)( (latencyInMicroseconds      ) & 0xff );
      __destination[__index++] = (byte)( ((int)ledLogic >> 24) & 0xff );
      __destination[__index++] = (byte)( ((int)ledLogic >> 16) & 0xff );
      __destination[__index++] = (byte)( ((int)ledLogic >> 8 ) & 0xff );
      __destination[__index++] = (byte)( ((int)ledLogic      ) & 0xff );
      // Writes the count followed by each LogicSource's own packed bytes; both come from the same
      // list, so they agree.
      __PackHelper1 ( logicInputs, __destination, ref __index );
      // Each boolean takes four bytes, with 1 or 0 in the last one.
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((enableLogicOutputs != false)? 1: 0);
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((muteAsGroup != false)? 1: 0);
      __PackHelper2 ( channelAttrs, __destination, ref __index );
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((heightIsAdjustable != false)? 1: 0);
      { // Scoper
            // BitConverter.GetBytes returns host byte order; writing index 3 down to 0 gives
            // big-endian on a little-endian host, matching the reversal in unpack.
            byte[] __byteHelper = BitConverter.GetBytes ( minHeight );
      __destination[__index++] = __byteHelper[3];
      __destination[__index++] = __byteHelper[2];
      __destination[__index++] = __byteHelper[1];
      __destination[__index++] = __byteHelper[0];
      } // End scoper
      { // Scoper
            byte[] __byteHelper = BitConverter.GetBytes ( maxHeight );
      __destination[__index++] = __byteHelper[3];
      __destination[__index++] = __byteHelper[2];
      __destination[__index++] = __byteHelper[1];
      __destination[__index++] = __byteHelper[0];
      } // End scoper
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((hasMuteButtonOnMic != false)? 1: 0);
      __destination[__index++] = (byte)( (numSegments >> 24) & 0xff );
      __destination[__index++] = (byte)( (numSegments >> 16) & 0xff );
      __destination[__index++] = (byte)( (numSegments >> 8 ) & 0xff );
      __destination[__index++] = (byte)( (numSegments      ) & 0xff );
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((supportsTrackingLimits != false)? 1: 0);
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((supportsBeamOuts != false)? 1: 0);
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)0;
      __destination[__index++] = (byte)((enableButtonLogic != false)? 1: 0);
      // The byte casts keep only the low eight bits of each shift, the same result as the masked
      // form used for ledLogic.
      __destination[__index++] = (byte)((int)beamSetup >> 24);
      __destination[__index++] = (byte)((int)beamSetup >> 16);
      __destination[__index++] = (byte)((int)beamSetup >> 8 );
      __destination[__index++] = (byte)((int)beamSetup);

    }

    #endregion

    #region IJsonClass

    /// <summary>
    /// Builds a JsonObject keyed by field name. Enums go out as their ToString names and lists as
    /// arrays of each item's ToJson; hdr is not included, so a JSON round trip leaves hdr as it
    /// was.
    /// </summary>
    public JsonNode ToJson()
    {
      return new JsonObject {
        { "latencyInMicroseconds", latencyInMicroseconds },
        { "ledLogic",ledLogic.ToString() },
        { "logicInputs",__ToJsonHelper1(logicInputs) },
        { "enableLogicOutputs", enableLogicOutputs },
        { "muteAsGroup", muteAsGroup },
        { "channelAttrs",__ToJsonHelper2(channelAttrs) },
        { "heightIsAdjustable", heightIsAdjustable },
        { "minHeight", minHeight },
        { "maxHeight", maxHeight },
        { "hasMuteButtonOnMic", hasMuteButtonOnMic },
        { "numSegments", numSegments },
        { "supportsTrackingLimits", supportsTrackingLimits },
        { "supportsBeamOuts", supportsBeamOuts },
        { "enableButtonLogic", enableButtonLogic },
        { "beamSetup",beamSetup.ToString() }
      };
    }

    /// <summary>
    /// Reads every key that ToJson writes, and each key must be present with a matching type for
    /// the casts to succeed. Enum.Parse takes the member name, and also a numeric string, which is
    /// what ToString gives for an undefined value. The list helpers append, so items already in the
    /// lists stay.
    /// </summary>
    public void FromJson( JsonNode jvalue )
    {
      latencyInMicroseconds = ( uint ) jvalue["latencyInMicroseconds"];
      ledLogic = ( MicrophoneLEDLogic ) Enum.Parse ( typeof ( MicrophoneLEDLogic ), ( jvalue["ledLogic"]).ToString() );
      __FromJsonHelper1 ( jvalue["logicInputs"], logicInputs );
      enableLogicOutputs = ( bool ) jvalue["enableLogicOutputs"];
      muteAsGroup = ( bool ) jvalue["muteAsGroup"];
      __FromJsonHelper2 ( jvalue["channelAttrs"], channelAttrs );
      heightIsAdjustable = ( bool ) jvalue["heightIsAdjustable"];
      minHeight = ( float ) ( float ) jvalue["minHeight"];
      maxHeight = ( float ) ( float ) jvalue["maxHeight"];
      hasMuteButtonOnMic = ( bool ) jvalue["hasMuteButtonOnMic"];
      numSegments = ( uint ) jvalue["numSegments"];
      supportsTrackingLimits = ( bool ) jvalue["supportsTrackingLimits"];
      supportsBeamOuts = ( bool ) jvalue["supportsBeamOuts"];
      enableButtonLogic = ( bool ) jvalue["enableButtonLogic"];
      beamSetup = ( LEDDemoMode ) Enum.Parse ( typeof ( LEDDemoMode ), ( jvalue["beamSetup"]).ToString() );
    }



    /// <summary>
    /// One array element per list item, in list order.
    /// </summary>
    JsonNode __ToJsonHelper1(List<LogicSource> __member)
    {
      JsonArray jary = new JsonArray();
      foreach (var item in __member)
      {
        jary.Add( item.ToJson());
      }
      return jary;
    }

    JsonNode __ToJsonHelper2(List<PerChannelAttrs> __member)
    {
      JsonArray jary = new JsonArray();
      foreach (var item in __member)
      {
        jary.Add( item.ToJson());
      }
      return jary;
    }


    /// <summary>
    /// Casts the node to JsonArray, builds a fresh LogicSource from each element and appends it in
    /// order.
    /// </summary>
    void __FromJsonHelper1(JsonNode jvalue, List<LogicSource> __l)
    {
      foreach (JsonNode jsonValue in ( ( JsonArray ) jvalue ))
      {
        var item = new LogicSource();
        item.FromJson(jsonValue);
        __l.Add(item);
      }
    }

    /// <summary>
    /// Same as __FromJsonHelper1, for PerChannelAttrs.
    /// </summary>
    void __FromJsonHelper2(JsonNode jvalue, List<PerChannelAttrs> __l)
    {
      foreach (JsonNode jsonValue in ( ( JsonArray ) jvalue ))
      {
        var item = new PerChannelAttrs();
        item.FromJson(jsonValue);
        __l.Add(item);
      }
    }

    #endregion

    #region IStructConnectableClass
    // This function is required to fully implement the structure comparison interface.
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      // Null compares unequal; any other argument is cast to Configuration, so an object of
      // another type throws InvalidCastException instead of returning false.
      if( __otherObj == null )
      {
        return false;
      }
      var __typedObj = (Configuration)__otherObj;
      // Fields are compared in wire order and the first difference returns false; hdr and the list
      // elements compare through their own ValueEquals, not by reference.
      if( ! hdr.ValueEquals(__typedObj.hdr))
      {
        return false;
      }
      if(latencyInMicroseconds !=  __typedObj.latencyInMicroseconds )
      {
        return false;
      }
      if(ledLogic !=  __typedObj.ledLogic )
      {
        return false;
      }
      if( ! __CompareHelper1(logicInputs, __typedObj.logicInputs ))
      {
        return false;
      }
      if(enableLogicOutputs !=  __typedObj.enableLogicOutputs )
      {
        return false;
      }
      if(muteAsGroup !=  __typedObj.muteAsGroup )
      {
        return false;
      }
      if( ! __CompareHelper2(channelAttrs, __typedObj.channelAttrs ))
      {
        return false;
      }
      if(heightIsAdjustable !=  __typedObj.heightIsAdjustable )
      {
        return false;
      }
      // Plain != on floats: a NaN height never equals itself, while 0.0 and -0.0 compare equal.
      if(minHeight !=  __typedObj.minHeight )
      {
        return false;
      }
      if(maxHeight !=  __typedObj.maxHeight )
      {
        return false;
      }
      if(hasMuteButtonOnMic !=  __typedObj.hasMuteButtonOnMic )
      {
        return false;
      }
      if(numSegments !=  __typedObj.numSegments )
      {
        return false;
      }
      if(supportsTrackingLimits !=  __typedObj.supportsTrackingLimits )
      {
        return false;
      }
      if(supportsBeamOuts !=  __typedObj.supportsBeamOuts )
      {
        return false;
      }
      if(enableButtonLogic !=  __typedObj.enableButtonLogic )
      {
        return false;
      }
      if(beamSetup !=  __typedObj.beamSetup )
      {
        return false;
      }
      return true;
    }
    #endregion

    #region Helpers

    /// <summary>
    /// Four bytes for the count plus the sum of the items' own WireByteSize; an empty list costs 4.
    /// </summary>
    int __MemberSizeHelper1(List<LogicSource> __member)
    {
      int size = 4;
      foreach (var item in __member)
      {
        size += ( item ).WireByteSize;
      }
      return size;
    }

    int __MemberSizeHelper2(List<PerChannelAttrs> __member)
    {
      int size = 4;
      foreach (var item in __member)
      {
        size += ( item ).WireByteSize;
      }
      return size;
    }

    /// <summary>
    /// Reads a big-endian count, then decodes up to that many items. Reaching the limit before the
    /// count is met ends the list successfully with fewer items. A failing item stops the loop and
    /// fails, but items decoded before it stay in the list. Fewer than four bytes for the count
    /// fails outright.
    /// </summary>
    bool __UnpackHelper1(
        byte[] __wireBytes,
        ref int __currentIndex,
        int __indexLimit,
        List<LogicSource> __sequenceList )
    {
      bool __success = true;
      if ( ( __currentIndex + 4 ) <= __indexLimit )
      {
        uint __containerCount = ( uint ) ( __wireBytes[__currentIndex] << 24 ) |
                 ( uint ) ( __wireBytes[__currentIndex + 1] << 16 ) |
                 ( uint ) ( __wireBytes[__currentIndex + 2] << 8 ) |
                 ( uint ) ( __wireBytes[__currentIndex + 3] );
        __currentIndex += 4;

        for ( int __containerIndex = 0;
                  __containerIndex < __containerCount;
                  __containerIndex++ )
        {
          var __seqItemHelper = new LogicSource();
          // Example: a count of 3 with room for only two items before the limit leaves two items
          // added and returns true.
          if ( __currentIndex == __indexLimit )
          {
            __success = true;
            break;
          }
          if ( ! __seqItemHelper.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ))
          {
            __success = false;
            break;
          }
          __sequenceList.Add( __seqItemHelper );
        }
        return __success;
      } // End if valid bounds
      return false;
    }




    /// <summary>
    /// Same rules as __UnpackHelper1, for PerChannelAttrs.
    /// </summary>
    bool __UnpackHelper2(
        byte[] __wireBytes,
        ref int __currentIndex,
        int __indexLimit,
        List<PerChannelAttrs> __sequenceList )
    {
      bool __success = true;
      if ( ( __currentIndex + 4 ) <= __indexLimit )
      {
        uint __containerCount = ( uint ) ( __wireBytes[__currentIndex] << 24 ) |
                 ( uint ) ( __wireBytes[__currentIndex + 1] << 16 ) |
                 ( uint ) ( __wireBytes[__currentIndex + 2] << 8 ) |
                 ( uint ) ( __wireBytes[__currentIndex + 3] );
        __currentIndex += 4;

        for ( int __containerIndex = 0;
                  __containerIndex < __containerCount;
                  __containerIndex++ )
        {
          var __seqItemHelper = new PerChannelAttrs();
          if ( __currentIndex == __indexLimit )
          {
            __success = true;
            break;
          }
          if ( ! __seqItemHelper.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ))
          {
            __success = false;
            break;
          }
          __sequenceList.Add( __seqItemHelper );
        }
        return __success;
      } // End if valid bounds
      return false;
    }



    /// <summary>
    /// Writes the list's Count as four big-endian bytes, then each item; this is the layout
    /// __UnpackHelper1 reads and __MemberSizeHelper1 sizes.
    /// </summary>
    void __PackHelper1(
          List<LogicSource> __member,
          byte[] __destination,
          ref int __index )
    {
      int __containerCount = __member.Count;
      __destination[__index++] = (byte)( (__containerCount >> 24) & 0xff );
      __destination[__index++] = (byte)( (__containerCount >> 16) & 0xff );
      __destination[__index++] = (byte)( (__containerCount >> 8 ) & 0xff );
      __destination[__index++] = (byte)( (__containerCount      ) & 0xff );
      foreach( var __containerItem in __member ) {
        ( __containerItem ).PackWireBytes ( __destination, ref __index );
      }
    }



    /// <summary>
    /// Same layout as __PackHelper1, for PerChannelAttrs.
    /// </summary>
    void __PackHelper2(
          List<PerChannelAttrs> __member,
          byte[] __destination,
          ref int __index )
    {
      int __containerCount = __member.Count;
      __destination[__index++] = (byte)( (__containerCount >> 24) & 0xff );
      __destination[__index++] = (byte)( (__containerCount >> 16) & 0xff );
      __destination[__index++] = (byte)( (__containerCount >> 8 ) & 0xff );
      __destination[__index++] = (byte)( (__containerCount      ) & 0xff );
      foreach( var __containerItem in __member ) {
        ( __containerItem ).PackWireBytes ( __destination, ref __index );
      }
    }



    /// <summary>
    /// Order-sensitive: equal only when both sequences have the same length and each pair matches
    /// by ValueEquals. The final MoveNext catches a longer second sequence, so [a, b] against [a,
    /// b, c] returns false.
    /// </summary>
    bool __CompareHelper1(  IEnumerable<LogicSource> __item1,
                  IEnumerable<LogicSource> __item2 )
    {
      using var __enumItem1 = __item1.GetEnumerator();
      using var __enumItem2 = __item2.GetEnumerator();
      while(__enumItem1.MoveNext())
      {
        if(!__enumItem2.MoveNext())
          return false;
        if( ! __enumItem1.Current.ValueEquals(__enumItem2.Current))
          return false;
      }
      return !__enumItem2.MoveNext();
    }

    /// <summary>
    /// Same as __CompareHelper1, for PerChannelAttrs.
    /// </summary>
    bool __CompareHelper2(  IEnumerable<PerChannelAttrs> __item1,
                  IEnumerable<PerChannelAttrs> __item2 )
    {
      using var __enumItem1 = __item1.GetEnumerator();
      using var __enumItem2 = __item2.GetEnumerator();
      while(__enumItem1.MoveNext())
      {
        if(!__enumItem2.MoveNext())
          return false;
        if( ! __enumItem1.Current.ValueEquals(__enumItem2.Current))
          return false;
      }
      return !__enumItem2.MoveNext();
    }

    #endregion // Helpers
  } // End class Configuration
}
