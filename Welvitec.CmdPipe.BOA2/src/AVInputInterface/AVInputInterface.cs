/*
 * Defines the wire and JSON structure for an AV input's video bandwidth settings, and the
 * attribute table for the AV input block type. VideoBandwidthConfigAttrs follows the same
 * marshaling contract as the other wire structures. It has a 4-byte size that counts itself,
 * big-endian fields, and unpacking that tolerates short or long structures. AVInputBlock has no
 * methods. It overrides three members of Block: the block type code, a dictionary mapping each
 * attribute id to its metadata, and an empty service dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
  using BOAExtDefs = Welvitec.CmdPipe.BOA2.AVBlockCommon;

  /// <summary>
  /// Fixed 16-byte wire layout: 4-byte size, then resMax, frameRate and compressionFactor as 4-byte
  /// big-endian values, with enums sent as their integer values.
  /// </summary>
  public sealed class VideoBandwidthConfigAttrs : IBAWireStructMarshalingClass
  {
    private ResolutionLimit resMax;
    private VideoSourceMaxMinFrameRates frameRate;
    private uint compressionFactor;

    /// <summary>
    /// Fields start at their enums' INVALID_ members and 0. They keep those values after unpacking
    /// a structure too short to carry them.
    /// </summary>
    public VideoBandwidthConfigAttrs()
    {
      resMax = ResolutionLimit.INVALID_RESOLUTIONLIMIT;
      frameRate = VideoSourceMaxMinFrameRates.INVALID_VIDEOSOURCEMAXMINFRAMERATES;
      compressionFactor = 0;
    }

    public ResolutionLimit ResMax
    {
      get { return resMax; }
      set { resMax = value; }
    }

    public VideoSourceMaxMinFrameRates FrameRate
    {
      get { return frameRate; }
      set { frameRate = value; }
    }

    public uint CompressionFactor
    {
      get { return compressionFactor; }
      set { compressionFactor = value; }
    }

    /// <summary>
    /// 4 bytes of size plus three 4-byte fields; it is constant because no field varies in length.
    /// </summary>
    public int WireByteSize
      { get { return 16; } }

    public bool SizeIsConstant
      { get { return true; } }

    public Type ValueType()
      { return typeof(VideoBandwidthConfigAttrs); }

    public object AsValue()
      { return this; }

    /// <summary>
    /// Unpacks from index 0 to the array's end and reports only success or failure.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int __startingIndex = 0;
      return UnpackWireBytes(__wireBytes, ref __startingIndex, __wireBytes.Length);
    }

    /// <summary>
    /// The caller's index must point at the size prefix; on failure it stays unchanged, though
    /// earlier fields may already be overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int __currentIndex = __index;
      int __structSize = 0;
      if (__currentIndex + 4 > __indexLimit)
        return false;

        // Big-endian; a top byte of 0x80 or more gives a negative size, which the check below
        // rejects.
        __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      // Rejects sizes no larger than the prefix itself and sizes running past the caller's limit.
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
        return false;
      // Limits every later field read to this structure's declared end.
      __indexLimit = __index + __structSize;;

      // The structure may end before resMax but not partway through it; the same pattern repeats
      // for each later field.
      if (__currentIndex + 4 > __indexLimit)
      {
        if (__currentIndex != __indexLimit)
          return false;
      }
      else
      {
        // Casting an int to an enum does no range check, so any 32-bit value is stored, named
        // member or not.
        resMax = (ResolutionLimit)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;

        if (__currentIndex + 4 > __indexLimit)
        {
          if (__currentIndex != __indexLimit)
            return false;
        }
        else
        {
          // Reached only when resMax was present; a structure of size 8 leaves frameRate and
          // compressionFactor unchanged.
          frameRate = (VideoSourceMaxMinFrameRates)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
          __currentIndex += 4;

          if (__currentIndex + 4 > __indexLimit)
          {
            if (__currentIndex != __indexLimit)
              return false;
          }
          else
          {
            compressionFactor = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;


          }
        }
      }

      // Advances by the declared size even though SizeIsConstant is true, so a longer structure is
      // accepted and its extra bytes are skipped.
      __index += __structSize;
      return true;
    }

    public byte[] PackWireBytes()
    {
      // WireByteSize is always 16, so this returns a 16-byte array.
      int __structSize = WireByteSize;
      byte[] __wireBytes = new byte[__structSize];
      int __index = 0;
      PackWireBytes(__wireBytes, ref __index, __structSize);
      return __wireBytes;
    }

    /// <summary>
    /// The destination needs 16 bytes free from __index; afterwards __index points just past them.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the fields in the same order UnpackWireBytes reads them.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)((__structSize >> 24));
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(__structSize & 0xFFFFFF);

      // The enum goes through int, and each byte cast keeps only the low 8 bits, emitting the high
      // byte first.
      __destination[__index++] = (byte)(((int)resMax >> 24));
      __destination[__index++] = (byte)(((int)resMax >> 16) & 0xFF);
      __destination[__index++] = (byte)(((int)resMax >> 8) & 0xFFFF);
      __destination[__index++] = (byte)((int)resMax & 0xFFFFFF);

      __destination[__index++] = (byte)(((int)frameRate >> 24));
      __destination[__index++] = (byte)(((int)frameRate >> 16) & 0xFF);
      __destination[__index++] = (byte)(((int)frameRate >> 8) & 0xFFFF);
      __destination[__index++] = (byte)((int)frameRate & 0xFFFFFF);

      __destination[__index++] = (byte)((compressionFactor >> 24));
      __destination[__index++] = (byte)((compressionFactor >> 16) & 0xFF);
      __destination[__index++] = (byte)((compressionFactor >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(compressionFactor & 0xFFFFFF);

    }

    public JsonNode ToJson()
    {
      // Enums are written by member name; a value with no named member becomes its digits as a
      // string.
      return new JsonObject()
      {
        { "resMax", (JsonNode)resMax.ToString() },
        { "frameRate", (JsonNode)frameRate.ToString() },
        { "compressionFactor", (JsonNode)compressionFactor },
      };
    }

    public void FromJson(JsonNode jvalue)
    {
      // Enum.Parse throws for an unknown name. It also accepts the digit strings that ToString
      // gives for unnamed values, so those round-trip.
      resMax = (ResolutionLimit)Enum.Parse(typeof(ResolutionLimit), jvalue["resMax"].ToString());
      frameRate = (VideoSourceMaxMinFrameRates)Enum.Parse(typeof(VideoSourceMaxMinFrameRates), jvalue["frameRate"].ToString());
      // The number is converted to uint.
      compressionFactor = (uint)jvalue["compressionFactor"];
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
        { return false; }

      // Null returns false; an argument of another class makes this cast throw
      // InvalidCastException.
      VideoBandwidthConfigAttrs __other = (VideoBandwidthConfigAttrs)__otherObj;

      if (resMax != __other.resMax)
        { return false; }

      if (frameRate != __other.frameRate)
        { return false; }

      if (compressionFactor != __other.compressionFactor)
        { return false; }

      return true;
    }
  }

  /// <summary>
  /// Describes the AV input block through overridden metadata only: the type code, the attributes
  /// and the services.
  /// </summary>
  public class AVInputBlock : Block
  {
    /// <summary>
    /// Fixed type code that identifies this block class as AV_INPUT.
    /// </summary>
    public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.AV_INPUT;

    /// <summary>
    /// Instance property initializer, so each AVInputBlock builds its own dictionary when
    /// constructed. Each key is an AttributesEnum value cast to int, and its entry repeats that id
    /// together with the attribute's name string and value type, so a new attribute must keep key,
    /// id and name in step. Collection initializers call Add, so a repeated key throws when an
    /// instance is created. Across entries the int argument is 0, 1 or 2, and the first bool is
    /// true in every entry. k_videoBandwidthConfig is the entry that uses VideoBandwidthConfigAttrs
    /// above.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
    {
        { (int)AttributesEnum.k_config, new AttributeInformation((int)AttributesEnum.k_config, "k_config", typeof(Configuration), 0, true, true, false) },
        { (int)AttributesEnum.k_numAVChannels, new AttributeInformation((int)AttributesEnum.k_numAVChannels, "k_numAVChannels", typeof(UInt32Attribute), 0, true, false, false) },
        { (int)AttributesEnum.k_videoMute, new AttributeInformation((int)AttributesEnum.k_videoMute, "k_videoMute", typeof(BoolAttribute), 1, true, true, true) },
        { (int)AttributesEnum.k_embeddedAudioMute, new AttributeInformation((int)AttributesEnum.k_embeddedAudioMute, "k_embeddedAudioMute", typeof(BoolAttribute), 1, true, true, true) },
        { (int)AttributesEnum.k_videoFreeze, new AttributeInformation((int)AttributesEnum.k_videoFreeze, "k_videoFreeze", typeof(BoolAttribute), 1, true, true, true) },
        { (int)AttributesEnum.k_testPattern, new AttributeInformation((int)AttributesEnum.k_testPattern, "k_testPattern", typeof(EnumAttribute<BOAExtDefs.TestPattern>), 1, true, true, false) },
        { (int)AttributesEnum.k_videoSource, new AttributeInformation((int)AttributesEnum.k_videoSource, "k_videoSource", typeof(EnumAttribute<BOAExtDefs.VideoSourceControl>), 1, true, true, false) },
        { (int)AttributesEnum.k_hdcpCapable, new AttributeInformation((int)AttributesEnum.k_hdcpCapable, "k_hdcpCapable", typeof(EnumAttribute<HDCPCapability>), 1, true, true, false) },
        { (int)AttributesEnum.k_videoBandwidthConfig, new AttributeInformation((int)AttributesEnum.k_videoBandwidthConfig, "k_videoBandwidthConfig", typeof(VideoBandwidthConfigAttrs), 1, true, true, false) },
        { (int)AttributesEnum.k_deInterlace, new AttributeInformation((int)AttributesEnum.k_deInterlace, "k_deInterlace", typeof(EnumAttribute<DeInterlacing>), 1, true, true, false) },
        { (int)AttributesEnum.k_bandwidthLimit, new AttributeInformation((int)AttributesEnum.k_bandwidthLimit, "k_bandwidthLimit", typeof(FloatAttribute), 1, true, false, false) },
        { (int)AttributesEnum.k_auxPortType, new AttributeInformation((int)AttributesEnum.k_auxPortType, "k_auxPortType", typeof(EnumAttribute<BOAExtDefs.AudioPortType>), 1, true, false, false) },
        { (int)AttributesEnum.k_numAuxPorts, new AttributeInformation((int)AttributesEnum.k_numAuxPorts, "k_numAuxPorts", typeof(UInt32Attribute), 1, true, false, false) },
        { (int)AttributesEnum.k_auxDelay, new AttributeInformation((int)AttributesEnum.k_auxDelay, "k_auxDelay", typeof(UInt32Attribute), 1, true, true, false) },
        { (int)AttributesEnum.k_auxLevel, new AttributeInformation((int)AttributesEnum.k_auxLevel, "k_auxLevel", typeof(FloatAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxMinLevel, new AttributeInformation((int)AttributesEnum.k_auxMinLevel, "k_auxMinLevel", typeof(FloatAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxMaxLevel, new AttributeInformation((int)AttributesEnum.k_auxMaxLevel, "k_auxMaxLevel", typeof(FloatAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxLevelMinMax, new AttributeInformation((int)AttributesEnum.k_auxLevelMinMax, "k_auxLevelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 2, true, true, false) },
        { (int)AttributesEnum.k_auxLevelPercent, new AttributeInformation((int)AttributesEnum.k_auxLevelPercent, "k_auxLevelPercent", typeof(FloatAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxMute, new AttributeInformation((int)AttributesEnum.k_auxMute, "k_auxMute", typeof(BoolAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxInvert, new AttributeInformation((int)AttributesEnum.k_auxInvert, "k_auxInvert", typeof(BoolAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxGain, new AttributeInformation((int)AttributesEnum.k_auxGain, "k_auxGain", typeof(FloatAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxPhantomPower, new AttributeInformation((int)AttributesEnum.k_auxPhantomPower, "k_auxPhantomPower", typeof(BoolAttribute), 2, true, true, false) },
        { (int)AttributesEnum.k_auxPeak, new AttributeInformation((int)AttributesEnum.k_auxPeak, "k_auxPeak", typeof(BoolAttribute), 2, true, false, true) },
        { (int)AttributesEnum.k_auxPeaks, new AttributeInformation((int)AttributesEnum.k_auxPeaks, "k_auxPeaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
        { (int)AttributesEnum.k_inputDeviceConnected, new AttributeInformation((int)AttributesEnum.k_inputDeviceConnected, "k_inputDeviceConnected", typeof(EnumAttribute<BOAExtDefs.DeviceConnectedResult>), 1, true, false, true) },
        { (int)AttributesEnum.k_activeVideoSource, new AttributeInformation((int)AttributesEnum.k_activeVideoSource, "k_activeVideoSource", typeof(EnumAttribute<BOAExtDefs.VideoSourceControl>), 1, true, false, true) },
        { (int)AttributesEnum.k_activeDeinterlace, new AttributeInformation((int)AttributesEnum.k_activeDeinterlace, "k_activeDeinterlace", typeof(BoolAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_negotiatedInputResolution, new AttributeInformation((int)AttributesEnum.k_negotiatedInputResolution, "k_negotiatedInputResolution", typeof(BOAExtDefs.ActualResolution), 1, true, false, true) },
        { (int)AttributesEnum.k_negotiatedInputFrameRate, new AttributeInformation((int)AttributesEnum.k_negotiatedInputFrameRate, "k_negotiatedInputFrameRate", typeof(UInt32Attribute), 1, true, false, true) },
        { (int)AttributesEnum.k_outgoingResolution, new AttributeInformation((int)AttributesEnum.k_outgoingResolution, "k_outgoingResolution", typeof(BOAExtDefs.ActualResolution), 1, true, false, true) },
        { (int)AttributesEnum.k_outgoingFrameRate, new AttributeInformation((int)AttributesEnum.k_outgoingFrameRate, "k_outgoingFrameRate", typeof(UInt32Attribute), 1, true, false, true) },
        { (int)AttributesEnum.k_maxRequiredBandwidth, new AttributeInformation((int)AttributesEnum.k_maxRequiredBandwidth, "k_maxRequiredBandwidth", typeof(FloatAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_networkInterfaceType, new AttributeInformation((int)AttributesEnum.k_networkInterfaceType, "k_networkInterfaceType", typeof(FloatAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_networkDelay, new AttributeInformation((int)AttributesEnum.k_networkDelay, "k_networkDelay", typeof(UInt32Attribute), 0, true, false, false) },
        { (int)AttributesEnum.k_currentBandwidth, new AttributeInformation((int)AttributesEnum.k_currentBandwidth, "k_currentBandwidth", typeof(FloatAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_embeddedAudioThreshold, new AttributeInformation((int)AttributesEnum.k_embeddedAudioThreshold, "k_embeddedAudioThreshold", typeof(FloatAttribute), 1, true, true, false) },
        { (int)AttributesEnum.k_embeddedAudioPresents, new AttributeInformation((int)AttributesEnum.k_embeddedAudioPresents, "k_embeddedAudioPresents", typeof(ListAttribute<BoolAttribute>), 1, true, false, true) },
        { (int)AttributesEnum.k_currentInputVideoResolution, new AttributeInformation((int)AttributesEnum.k_currentInputVideoResolution, "k_currentInputVideoResolution", typeof(Welvitec.CmdPipe.BOA2.VideoDefs.VideoFormat), 1, true, false, true) },
        { (int)AttributesEnum.k_currentStreamBandwidth, new AttributeInformation((int)AttributesEnum.k_currentStreamBandwidth, "k_currentStreamBandwidth", typeof(FloatAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_allocatedBandwidth, new AttributeInformation((int)AttributesEnum.k_allocatedBandwidth, "k_allocatedBandwidth", typeof(FloatAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_hdcpEnable, new AttributeInformation((int)AttributesEnum.k_hdcpEnable, "k_hdcpEnable", typeof(BoolAttribute), 1, true, true, true) },
        { (int)AttributesEnum.k_streamHdcpStatus, new AttributeInformation((int)AttributesEnum.k_streamHdcpStatus, "k_streamHdcpStatus", typeof(Welvitec.CmdPipe.BOA2.EncryptionDefs.HDCPStatus), 1, true, false, true) },
        { (int)AttributesEnum.k_hdmiHdcpActive, new AttributeInformation((int)AttributesEnum.k_hdmiHdcpActive, "k_hdmiHdcpActive", typeof(BoolAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_hdmiHdcpStatus, new AttributeInformation((int)AttributesEnum.k_hdmiHdcpStatus, "k_hdmiHdcpStatus", typeof(Welvitec.CmdPipe.BOA2.EncryptionDefs.HDCPStatus), 1, true, false, true) },
        { (int)AttributesEnum.k_dpHdcpActive, new AttributeInformation((int)AttributesEnum.k_dpHdcpActive, "k_dpHdcpActive", typeof(BoolAttribute), 1, true, false, true) },
        { (int)AttributesEnum.k_dpHdcpStatus, new AttributeInformation((int)AttributesEnum.k_dpHdcpStatus, "k_dpHdcpStatus", typeof(Welvitec.CmdPipe.BOA2.EncryptionDefs.HDCPStatus), 1, true, false, true) },
        { (int)AttributesEnum.k_hdmiEdidLimiters, new AttributeInformation((int)AttributesEnum.k_hdmiEdidLimiters, "k_hdmiEdidLimiters", typeof(ListAttribute<Welvitec.CmdPipe.BOA2.EdidDefs.EdidLimiterStruct>), 1, true, true, false) },
        { (int)AttributesEnum.k_dpEdidLimiters, new AttributeInformation((int)AttributesEnum.k_dpEdidLimiters, "k_dpEdidLimiters", typeof(ListAttribute<Welvitec.CmdPipe.BOA2.EdidDefs.EdidLimiterStruct>), 1, true, true, false) },
    };

    /// <summary>
    /// Empty: no services are declared for this block type, and each instance gets its own empty
    /// dictionary.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services
    {
      get; } = new Dictionary<int, ServiceInformation>(){};
  }
}
