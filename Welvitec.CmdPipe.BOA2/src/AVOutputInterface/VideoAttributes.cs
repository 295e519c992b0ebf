/*
 * Holds six flags, four enum values, one uint and one float, and converts them to and from two
 * forms: a 52-byte big-endian wire record and a JSON object. The wire record starts with a 4-byte
 * length, then gives every field exactly 4 bytes in declaration order. Because of that layout,
 * PackWireBytes, UnpackWireBytes and WireByteSize must change together if a field is added,
 * removed or reordered. JSON stores the enum values by name. The private fields are plain mutable
 * state shared by the properties, both codecs and ValueEquals, with no locking.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.AVBlockCommon;


namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
  /// <summary>
  /// Packing always writes a fixed 52-byte record (SizeIsConstant is true). Reading also accepts a
  /// record that stops after any whole field, or one that carries extra trailing bytes.
  /// </summary>
  public sealed class VideoAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    #region  ### Constructor / Attributes / Properies ###
    /// <summary>
    /// These values are also what an object keeps for any trailing field that a short wire record
    /// leaves out, since UnpackWireBytes assigns only the fields it actually reads.
    /// </summary>
    public VideoAttributes()
    {
      // Initialize all fields to invalid.
      videoMute = false;
      embeddedAudioMute = false;
      videoFreeze = false;
      testPattern = TestPattern.INVALID_TESTPATTERN;
      osdDuration = OSDDuration.INVALID_OSDDURATION;
      transition = TransitionType.INVALID_TRANSITIONTYPE;
      fillColor = 0;
      embeddedAudioThreshold = 0.0F;
      videoOutputFormat = VideoFormat.INVALID_VIDEOFORMAT;
      forceVideoOutputFormat = false;
      mirrorVideoInputFormat = false;
      hdcpEnable = false;
    }

    /// <summary>
    /// The field order here matches the wire order in both PackWireBytes and UnpackWireBytes. The
    /// codecs read and write these private fields directly, not the properties.
    /// </summary>
    private bool videoMute;
    private bool embeddedAudioMute;
    private bool videoFreeze;
    private TestPattern testPattern;
    private OSDDuration osdDuration;
    private TransitionType transition;
    private uint fillColor;
    private float embeddedAudioThreshold;
    private VideoFormat videoOutputFormat;
    private bool forceVideoOutputFormat;
    private bool mirrorVideoInputFormat;
    private bool hdcpEnable;

    /// <summary>
    /// The properties store whatever they are given without range checks, so an enum value with no
    /// named member can be set and will be packed as its raw number.
    /// </summary>
    public bool VideoMute
    {
      get { return videoMute; }
      set { videoMute = value; }
    }
    public bool EmbeddedAudioMute
    {
      get { return embeddedAudioMute; }
      set { embeddedAudioMute = value; }
    }
    public bool VideoFreeze
    {
      get { return videoFreeze; }
      set { videoFreeze = value; }
    }
    public TestPattern TestPattern
    {
      get { return testPattern; }
      set { testPattern = value; }
    }
    public OSDDuration OsdDuration
    {
      get { return osdDuration; }
      set { osdDuration = value; }
    }
    public TransitionType Transition
    {
      get { return transition; }
      set { transition = value; }
    }
    public uint FillColor
    {
      get { return fillColor; }
      set { fillColor = value; }
    }
    public float EmbeddedAudioThreshold
    {
      get { return embeddedAudioThreshold; }
      set { embeddedAudioThreshold = value; }
    }
    public VideoFormat VideoOutputFormat
    {
      get { return videoOutputFormat; }
      set { videoOutputFormat = value; }
    }
    public bool ForceVideoOutputFormat
    {
      get { return forceVideoOutputFormat; }
      set { forceVideoOutputFormat = value; }
    }
    public bool MirrorVideoInputFormat
    {
      get { return mirrorVideoInputFormat; }
      set { mirrorVideoInputFormat = value; }
    }
    public bool HdcpEnable
    {
      get { return hdcpEnable; }
      set { hdcpEnable = value; }
    }
    #endregion

    #region  ### Built During Code Generation ###
    /// <summary>
    /// 52 = a 4-byte length prefix + 12 fields × 4 bytes. The booleans and the float also take a
    /// full 4-byte slot each.
    /// </summary>
    public int WireByteSize { get { return 52; } }
    public bool SizeIsConstant { get { return true; } }

    /// <summary>
    /// ValueType and AsValue expose this object itself rather than a copy, so changes made through
    /// the returned reference change this instance.
    /// </summary>
    public Type ValueType() { return typeof(VideoAttributes); }
    public Object AsValue() { return this; }

    /// <summary>
    /// Parses a record at offset 0, using the array length as the limit. Bytes after the record's
    /// declared length are ignored.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads one length-prefixed record that starts at __index and does not run past __indexLimit.
    /// On success __index advances by the record's declared length; on failure __index is left
    /// unchanged. The length must exceed 4 and fit in the window, and the window is then narrowed
    /// to that length so no field reads into a following record.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int index = __index;
      int structSize = 0;
      // At least the 4-byte length prefix must fit; otherwise the call fails at once with
      // structSize still 0.
      bool returnValue = ((index + 4) <= __indexLimit);
      if (returnValue)
      {
        // The length is big-endian. A value with the top bit set becomes negative through the int
        // cast and fails the check below.
        structSize = (int) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                             ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                             ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                             ((__wireBytes[index++]      ) & 0x000000ff)));
        // Example: with __index 0 and a 52-byte array, a prefix of 52 passes and the limit stays
        // 52, while a prefix of 60 fails because the record would run past the array.
        if (structSize > 4 && __index + structSize <= __indexLimit)
        {
          __indexLimit = __index + structSize;

          // Each field is read only if 4 whole bytes remain; if not, the record is accepted only
          // when it ends exactly here, and later fields keep their current values. Example: a
          // prefix of 28 covers the length and six fields ending after transition, and returns
          // true with fillColor onward unchanged. A ragged tail such as 2 leftover bytes makes the
          // call fail.
          if ((index + 4) > __indexLimit)
          {
            returnValue = (index == __indexLimit);
          }
          else
          {
            // Any nonzero byte in the 4-byte slot reads as true, though packing only ever writes
            // 0x01 in the last byte.
            videoMute = (((__wireBytes[index++] |
                           __wireBytes[index++] |
                           __wireBytes[index++] |
                           __wireBytes[index++]) == 0) ? false : true);

            if ((index + 4) > __indexLimit)
            {
              returnValue = (index == __indexLimit);
            }
            else
            {
              embeddedAudioMute = (((__wireBytes[index++] |
                                     __wireBytes[index++] |
                                     __wireBytes[index++] |
                                     __wireBytes[index++]) == 0) ? false : true);

              if ((index + 4) > __indexLimit)
              {
                returnValue = (index == __indexLimit);
              }
              else
              {
                videoFreeze = (((__wireBytes[index++] |
                                 __wireBytes[index++] |
                                 __wireBytes[index++] |
                                 __wireBytes[index++]) == 0) ? false : true);

                if ((index + 4) > __indexLimit)
                {
                  returnValue = (index == __indexLimit);
                }
                else
                {
                  // Enum values are taken as raw big-endian 32-bit numbers, with no check that
                  // they name a defined member.
                  testPattern = (TestPattern) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                                ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                                ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                                ((__wireBytes[index++]      ) & 0x000000ff)));

                  if ((index + 4) > __indexLimit)
                  {
                    returnValue = (index == __indexLimit);
                  }
                  else
                  {
                    osdDuration = (OSDDuration) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                                  ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                                  ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                                  ((__wireBytes[index++]      ) & 0x000000ff)));

                    if ((index + 4) > __indexLimit)
                    {
                      returnValue = (index == __indexLimit);
                    }
                    else
                    {
                      transition = (TransitionType) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                                      ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                                      ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                                      ((__wireBytes[index++]      ) & 0x000000ff)));

                      if ((index + 4) > __indexLimit)
                      {
                        returnValue = (index == __indexLimit);
                      }
                      else
                      {
                        fillColor = (uint) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                             ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                             ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                             ((__wireBytes[index++]      ) & 0x000000ff)));

                        if ((index + 4) > __indexLimit)
                        {
                          returnValue = (index == __indexLimit);
                        }
                        else
                        {
                          // The four big-endian bytes are reversed before BitConverter.ToSingle,
                          // which reads in host byte order, so on a little-endian host this
                          // restores the float that PackWireBytes wrote. index is advanced
                          // separately because these bytes are read by offset rather than with
                          // index++.
                          byte[] floatBytes = new byte[] {
                            __wireBytes[index + 3],
                            __wireBytes[index + 2],
                            __wireBytes[index + 1],
                            __wireBytes[index + 0]
                          };
                          embeddedAudioThreshold = BitConverter.ToSingle(floatBytes, 0);
                          index += 4;

                          if ((index + 4) > __indexLimit)
                          {
                            returnValue = (index == __indexLimit);
                          }
                          else
                          {
                            videoOutputFormat = (VideoFormat) ((((__wireBytes[index++] << 24) & 0xff000000)  |
                                                                ((__wireBytes[index++] << 16) & 0x00ff0000)  |
                                                                ((__wireBytes[index++] << 8)  & 0x0000ff00)  |
                                                                ((__wireBytes[index++]      ) & 0x000000ff)));

                            if ((index + 4) > __indexLimit)
                            {
                              returnValue = (index == __indexLimit);
                            }
                            else
                            {
                              forceVideoOutputFormat = (((__wireBytes[index++] |
                                                          __wireBytes[index++] |
                                                          __wireBytes[index++] |
                                                          __wireBytes[index++]) == 0) ? false : true);

                              if ((index + 4) > __indexLimit)
                              {
                                returnValue = (index == __indexLimit);
                              }
                              else
                              {
                                mirrorVideoInputFormat = (((__wireBytes[index++] |
                                                            __wireBytes[index++] |
                                                            __wireBytes[index++] |
                                                            __wireBytes[index++]) == 0) ? false : true);

                                if ((index + 4) > __indexLimit)
                                {
                                  returnValue = (index == __indexLimit);
                                }
                                else
                                {
                                  // If the declared length exceeds the 52 bytes known here, the
                                  // extra bytes are skipped: returnValue stays true and __index
                                  // still advances by the full declared length.
                                  hdcpEnable = (((__wireBytes[index++] |
                                                  __wireBytes[index++] |
                                                  __wireBytes[index++] |
                                                  __wireBytes[index++]) == 0) ? false : true);
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
        else
        {
          // A length of 4 or less, or a record running past __indexLimit, is rejected before any
          // field is touched.
          returnValue = false;
        }
      }
      // Fields read before a failure stay overwritten even though __index does not advance.
      // Example: a prefix of 10 sets videoMute, then fails on the 2 leftover bytes.
      if (returnValue)
      {
        __index += structSize;
      }
      return returnValue;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the returned array is
    /// one complete record.
    /// </summary>
    public byte[] PackWireBytes()
    {
      int __structSize = WireByteSize;
      byte[] result = new byte[__structSize];
      int __index = 0;
      PackWireBytes(result, ref __index, __structSize);
      return result;
    }

    /// <summary>
    /// Writes WireByteSize bytes starting at __index and advances __index by that amount. The
    /// caller must provide that much room, or the array indexer throws after some bytes have
    /// already been written.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // The length prefix is always WireByteSize (52), in big-endian order, so a reader sees a
      // full-length record.
      __destination[__index++] = (byte) ((__structSize >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((__structSize >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((__structSize >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((__structSize      ) & 0x000000ff);

      // Each boolean takes a 4-byte big-endian slot: three zero pad bytes, then 0x01 or 0x00.
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((videoMute) ? 0x01 : 0x00);
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((embeddedAudioMute) ? 0x01 : 0x00);
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((videoFreeze) ? 0x01 : 0x00);
      // Each enum is cast to uint before shifting, so the four bytes are the value's 32 bits in
      // big-endian order.
      __destination[__index++] = (byte) ((((uint) testPattern) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) testPattern) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) testPattern) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) testPattern)      ) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) osdDuration) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) osdDuration) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) osdDuration) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) osdDuration)      ) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) transition) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) transition) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) transition) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) transition)      ) & 0x000000ff);
      __destination[__index++] = (byte) ((fillColor >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((fillColor >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((fillColor >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((fillColor      ) & 0x000000ff);

      // BitConverter.GetBytes returns bytes in host order. Writing indexes 3 down to 0 gives
      // big-endian on a little-endian host, matching the reversal in UnpackWireBytes.
      byte[] floatBytes = BitConverter.GetBytes(embeddedAudioThreshold);
      __destination[__index++] = floatBytes[3];
      __destination[__index++] = floatBytes[2];
      __destination[__index++] = floatBytes[1];
      __destination[__index++] = floatBytes[0];
      __destination[__index++] = (byte) ((((uint) videoOutputFormat) >> 24) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) videoOutputFormat) >> 16) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) videoOutputFormat) >>  8) & 0x000000ff);
      __destination[__index++] = (byte) ((((uint) videoOutputFormat)      ) & 0x000000ff);
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((forceVideoOutputFormat) ? 0x01 : 0x00);
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((mirrorVideoInputFormat) ? 0x01 : 0x00);
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = 0x00;   //# Pad
      __destination[__index++] = (byte) ((hdcpEnable) ? 0x01 : 0x00);
    }

    /// <summary>
    /// Enum fields are written as their ToString text: the member name, or the number as text when
    /// the value has no named member. Enum.Parse in FromJson accepts both forms.
    /// </summary>
    public JsonNode ToJson()
    {
      return new JsonObject
      {
        { "videoMute", videoMute },
        { "embeddedAudioMute", embeddedAudioMute },
        { "videoFreeze", videoFreeze },
        { "testPattern", testPattern.ToString() },
        { "osdDuration", osdDuration.ToString() },
        { "transition", transition.ToString() },
        { "fillColor", fillColor },
        { "embeddedAudioThreshold", embeddedAudioThreshold },
        { "videoOutputFormat", videoOutputFormat.ToString() },
        { "forceVideoOutputFormat", forceVideoOutputFormat },
        { "mirrorVideoInputFormat", mirrorVideoInputFormat },
        { "hdcpEnable", hdcpEnable },
      };
    }

    /// <summary>
    /// Every key is read with no defaults, so an absent key or a value of the wrong JSON kind makes
    /// a cast or Enum.Parse throw partway through, leaving the fields already assigned changed.
    /// Enum names must match a member exactly, because Enum.Parse is called without ignoreCase.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      videoMute = (bool) jvalue["videoMute"];
      embeddedAudioMute = (bool) jvalue["embeddedAudioMute"];
      videoFreeze = (bool) jvalue["videoFreeze"];
      testPattern = (TestPattern) Enum.Parse(typeof(TestPattern), jvalue["testPattern"].ToString());
      osdDuration = (OSDDuration) Enum.Parse(typeof(OSDDuration), jvalue["osdDuration"].ToString());
      transition = (TransitionType) Enum.Parse(typeof(TransitionType), jvalue["transition"].ToString());
      fillColor = (uint) jvalue["fillColor"];
      embeddedAudioThreshold = (float) jvalue["embeddedAudioThreshold"];
      videoOutputFormat = (VideoFormat) Enum.Parse(typeof(VideoFormat), jvalue["videoOutputFormat"].ToString());
      forceVideoOutputFormat = (bool) jvalue["forceVideoOutputFormat"];
      mirrorVideoInputFormat = (bool) jvalue["mirrorVideoInputFormat"];
      hdcpEnable = (bool) jvalue["hdcpEnable"];
    }

    /// <summary>
    /// Compares all 12 fields one by one and stops at the first difference. A null argument gives
    /// false, but an argument of another wire type makes the cast throw. The float is compared with
    /// !=, so two NaN thresholds count as different.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      VideoAttributes other = (VideoAttributes) __otherObj;
      if (this.videoMute != other.videoMute) return false;
      if (this.embeddedAudioMute != other.embeddedAudioMute) return false;
      if (this.videoFreeze != other.videoFreeze) return false;
      if (this.testPattern != other.testPattern) return false;
      if (this.osdDuration != other.osdDuration) return false;
      if (this.transition != other.transition) return false;
      if (this.fillColor != other.fillColor) return false;
      if (this.embeddedAudioThreshold != other.embeddedAudioThreshold) return false;
      if (this.videoOutputFormat != other.videoOutputFormat) return false;
      if (this.forceVideoOutputFormat != other.forceVideoOutputFormat) return false;
      if (this.mirrorVideoInputFormat != other.mirrorVideoInputFormat) return false;
      if (this.hdcpEnable != other.hdcpEnable) return false;
      return true;
    }
    #endregion
  }
}
