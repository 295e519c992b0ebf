/*
 * Defines the audio output block's configuration records and moves them between objects, a
 * big-endian wire format and JSON. Configuration holds a header and a list of PerChannelAttrs. Its
 * pack and unpack methods handle a four-byte total length, pass the header to ConfigHeader, then
 * handle a four-byte element count and each PerChannelAttrs record. Each of those records carries
 * its own length prefix and six four-byte fields. Unpacking limits reads to each record's declared
 * length and, on success, moves the caller's index past that whole length. AudioOutputBlock
 * describes the block to the pipeline: its block type, a table of attribute IDs with value types,
 * and an empty service table.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioOutputInterface
{
/// <summary>
/// AudioOutputBlock configuration
/// </summary>
public sealed class Configuration :
IBAWireStructMarshalingClass,
IBAJsonClass
{
	public Configuration()
	{
		// Both members are created here and are readonly, so unpacking and FromJson fill these
		// same instances instead of replacing them.
		hdr = new ConfigHeader();
		channelAttrs = new List<PerChannelAttrs>();
	}

  public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
  {
    get { return hdr; }
  }

  /// <summary>
  /// Returns the live list, so adding or removing entries changes what WireByteSize reports and
  /// what PackWireBytes writes.
  /// </summary>
  public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.AudioOutputInterface.PerChannelAttrs> ChannelAttrs
  {
    get { return channelAttrs; }
  }

	public int WireByteSize
	{
	  // Twelve fixed bytes cover the four-byte length prefix plus whatever hdr packs, and must
	  // stay consistent with it. Then come four count bytes and 28 per channel; with two channels,
	  // 12 + 4 + 2 * 28 = 72.
	  get { return 12 + ((4) + (channelAttrs.Count * ((28))));}
	}

	public bool SizeIsConstant
	{
	  // False because the size grows with the number of channels.
	  get { return false; }
	}

	public System.Type ValueType() { return typeof (Welvitec.CmdPipe.BOA2.AudioOutputInterface.Configuration); }
	public object AsValue() { return this; }
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int indexPtr = 0;
		// Parses from offset 0 with the whole array as the allowed range; the advanced index is
		// discarded.
		return UnpackWireBytes(__wireBytes, ref indexPtr, __wireBytes.Length);
	}
	/// <summary>
	/// Returns false on any framing error. On success __index moves by the declared length even if
	/// fewer bytes were consumed, so trailing bytes inside the record are skipped.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
	  int __currentIndex = __index;
	  // unpack-wire-bytes
	  int __unpackedBytes = 0;
	  // At least the four-byte length must fit before the limit.
	  if ((__currentIndex + 4) > __indexLimit) { return false; }
	  {
	    // Big-endian signed length of the whole record, including these four bytes; a prefix with
	    // the top bit set turns negative and is rejected below.
	    __unpackedBytes = ((__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
	    __currentIndex += 4;
	  }

	  // The do/while(false) lets each step end the parse early with break and still reach the
	  // index update.
	  do
	  {
	    // A record must be longer than its own prefix and must end within the caller's limit.
	    if (((__unpackedBytes <= 4) || (__index + __unpackedBytes) > __indexLimit)) { return false; }
	    // Nested reads may not run past this record's end; for example, a prefix of 72 read at
	    // index 10 limits reads to index 82.
	    __indexLimit = __index + __unpackedBytes;
	    
	    // A record holding only its prefix is accepted, with the header and list left as they
	    // were.
	    if (__currentIndex == __indexLimit) { break; }
	    {
	      if (hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
	      {
	        return false;
	      }
	    }

	    // A record that ends right after the header is accepted with no channel entries read.
	    if (__currentIndex == __indexLimit) { break; }
	    {
	      // Entries are appended to the existing list, which is not cleared first.
	      if (__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs) == false)
	      {
	        return false;
	      }
	    }

	  } while (false);
	  __index = __index + __unpackedBytes;
	  return true;
	}
	/// <summary>
	/// Reads a big-endian unsigned element count, then that many PerChannelAttrs records. Returns
	/// false if the count bytes do not fit or an element fails to unpack.
	/// </summary>
	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
	{
	  if ((__currentIndex + 4) <= __indexLimit)
	  {
	    uint __seqLength = ((uint) __wireBytes[__currentIndex + 0] << 24) | ((uint) __wireBytes[__currentIndex + 1] << 16) | ((uint) __wireBytes[__currentIndex + 2] << 8) | ((uint) __wireBytes[__currentIndex + 3]);
	    __currentIndex += 4;
	    for (int __arrayIdx = 0; __arrayIdx < __seqLength; __arrayIdx++)
	    {
	      PerChannelAttrs __packedStruct = new PerChannelAttrs();
	      // Reaching the record's end early stops with success, so a list shorter than its
	      // declared count is accepted.
	      if (__currentIndex == __indexLimit) { return true; }
	      if (__packedStruct.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
	      {
	        return false;
	      }
	      
	      // An element is added only after it unpacks; elements added before a later failure stay
	      // in the list.
	      __sequenceList.Add(__packedStruct);
	    }
	    return true;
	  }
	  return false;
	}
	/// <summary>
	/// Allocates exactly WireByteSize bytes, which must equal what the private overload writes.
	/// </summary>
	public byte[] PackWireBytes()
	{
		int packSize = WireByteSize;
		byte[] __wireBytes = new byte[packSize];
		int __index = 0;
		PackWireBytes(__wireBytes, ref __index, packSize);
		return __wireBytes;
	}
	/// <summary>
	/// Writes at __index with no bounds check, so the array needs WireByteSize free bytes from
	/// there or indexing throws IndexOutOfRangeException; __index ends just past the record.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, WireByteSize);
	}
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
	  // pack-wire-bytes
	  {
	    // The first four bytes hold the total record length, most significant first, which
	    // UnpackWireBytes reads back as the record boundary.
	    __destination[__index++] = (byte)(__structSize >> 24);
	    __destination[__index++] = (byte)(__structSize >> 16);
	    __destination[__index++] = (byte)(__structSize >> 8);
	    __destination[__index++] = (byte)(__structSize);
	  }

	  // Header first, then count and elements, matching the read order in UnpackWireBytes.
	  hdr.PackWireBytes(__destination, ref __index);
	  __PackHelper1(channelAttrs, __destination, ref __index);
	}
	private void __PackHelper1(List<Welvitec.CmdPipe.BOA2.AudioOutputInterface.PerChannelAttrs> __member, byte[] __destination, ref int __index)
	{
	  // The count goes out big-endian ahead of the elements, and each element writes its own
	  // 28-byte record with its own prefix.
	  int __seqLength = __member.Count;
	  __destination[__index++] = (byte)(__seqLength >> 24);
	  __destination[__index++] = (byte)(__seqLength >> 16);
	  __destination[__index++] = (byte)(__seqLength >> 8);
	  __destination[__index++] = (byte)(__seqLength);
	  foreach (Welvitec.CmdPipe.BOA2.AudioOutputInterface.PerChannelAttrs __item in __member)
	  {
	    __item.PackWireBytes(__destination, ref __index);
	  }
	}
  /// <summary>
  /// Only the channel list is emitted; hdr gets no JSON key, so a JSON round trip leaves the header
  /// as the target object already holds it.
  /// </summary>
  public JsonNode ToJson()
  {
    JsonObject __j = new JsonObject();
    
    // field - channelAttrs: IBASequenceClass
    {
      __j["channelAttrs"] = __ToJsonHelper1(channelAttrs);
    }

    return __j;
  }

  private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
  {
    JsonArray __j = new JsonArray();
    foreach (PerChannelAttrs __item in __member)
    {
      __j.Add(__item.ToJson());
    }
    return __j;
  }

  public void FromJson(JsonNode jvalue)
  {
    // field - channelAttrs: IBASequenceClass
    {
      // Entries are appended to the existing list, not replacing it.
      __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
    }

  }

  private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
  {
    // A missing key gives null, which the cast passes through and foreach then dereferences,
    // throwing NullReferenceException. A node that is not an array throws InvalidCastException.
    foreach (JsonNode __i in (JsonArray)jvalue)
    {
      var __v = new PerChannelAttrs();
      __v.FromJson(__i);
      __l.Add(__v);
    }
  }

  /// <summary>
  /// Compares the header, then the channel lists element by element. A non-null argument of another
  /// type throws InvalidCastException at the cast.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
		if (__otherObj == null)
		{
			return false;
		}
		
		Configuration __o = (Configuration)__otherObj;
  {
    if (!hdr.ValueEquals(__o.hdr))
    {
      return false;
    }
  }

  {
    if (!__CompareHelper1(channelAttrs, __o.channelAttrs))
    {
      return false;
    }
  }

    return true;
  }

  /// <summary>
  /// Equal only when both sequences have the same length and each pair matches by ValueEquals.
  /// </summary>
  private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
  {
    using var __item1Enum = __item1.GetEnumerator();
    using var __item2Enum = __item2.GetEnumerator();

    while (__item1Enum.MoveNext())
    {
      if (false == __item2Enum.MoveNext())
      {
        return false;
      }

      if (!__item1Enum.Current.ValueEquals(__item2Enum.Current))
      {
        return false;
      }
    }
    // The first sequence is exhausted; any element still left in the second means it was longer.
    return (false == __item2Enum.MoveNext());
  }

  readonly private Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
  readonly private List<PerChannelAttrs> channelAttrs;
}

/// <summary>
/// Level and mute settings for each channel
/// </summary>
public sealed class PerChannelAttrs :
IBAWireStructMarshalingClass,
IBAJsonClass
{
	public PerChannelAttrs()
	{
		level = 0;
		gain = 0;
		mute = false;
		invert = false;
		minLevel = 0;
		maxLevel = 0;
	}

	public float Level
	{
		get { return level; }
		set { level = value; }
	}
	public float Gain
	{
		get { return gain; }
		set { gain = value; }
	}
	public bool Mute
	{
		get { return mute; }
		set { mute = value; }
	}
	public bool Invert
	{
		get { return invert; }
		set { invert = value; }
	}
	public float MinLevel
	{
		get { return minLevel; }
		set { minLevel = value; }
	}
	public float MaxLevel
	{
		get { return maxLevel; }
		set { maxLevel = value; }
	}

	public int WireByteSize
	{
	  get { return wireByteSize; }
	}
	/// <summary>
	/// Four-byte length prefix plus six four-byte fields: 4 + 6 * 4 = 28.
	/// </summary>
	private int wireByteSize = 28;

	public bool SizeIsConstant
	{
	  get { return true; }
	}

	public System.Type ValueType() { return typeof (Welvitec.CmdPipe.BOA2.AudioOutputInterface.PerChannelAttrs); }
	public object AsValue() { return this; }
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int indexPtr = 0;
		return UnpackWireBytes(__wireBytes, ref indexPtr, __wireBytes.Length);
	}
	/// <summary>
	/// Reads level, gain, mute, invert, minLevel, maxLevel in that order. If the declared length
	/// ends exactly at a field boundary, the later fields keep their current values and the call
	/// succeeds.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
	  int __currentIndex = __index;
	  // unpack-wire-bytes
	  int __unpackedBytes = 0;
	  if ((__currentIndex + 4) > __indexLimit) { return false; }
	  {
	    __unpackedBytes = ((__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
	    __currentIndex += 4;
	  }

	  // Stays true unless a field is cut off partway.
	  bool __result = true;
	  do
	  {
	    if (((__unpackedBytes <= 4) || (__index + __unpackedBytes) > __indexLimit)) { return false; }
	    __indexLimit = __index + __unpackedBytes;
	    
	    // With fewer than four bytes left, this succeeds only if none are left. For example, a
	    // declared length of 12 reads the prefix, level and gain, then stops here with true; 14
	    // leaves two stray bytes after gain and yields false.
	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      // The bytes are reversed before BitConverter.ToSingle, undoing the reversal
	      // PackWireBytes applies to BitConverter.GetBytes.
	      byte[] __wb = new byte[4];
	      __wb[0] = __wireBytes[__currentIndex + 3];
	      __wb[1] = __wireBytes[__currentIndex + 2];
	      __wb[2] = __wireBytes[__currentIndex + 1];
	      __wb[3] = __wireBytes[__currentIndex + 0];
	      level = System.BitConverter.ToSingle(__wb, 0);
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      byte[] __wb = new byte[4];
	      __wb[0] = __wireBytes[__currentIndex + 3];
	      __wb[1] = __wireBytes[__currentIndex + 2];
	      __wb[2] = __wireBytes[__currentIndex + 1];
	      __wb[3] = __wireBytes[__currentIndex + 0];
	      gain = System.BitConverter.ToSingle(__wb, 0);
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      // Any nonzero byte among the four counts as true, though packing only ever sets the last
	      // byte to 1.
	      mute = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      invert = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      byte[] __wb = new byte[4];
	      __wb[0] = __wireBytes[__currentIndex + 3];
	      __wb[1] = __wireBytes[__currentIndex + 2];
	      __wb[2] = __wireBytes[__currentIndex + 1];
	      __wb[3] = __wireBytes[__currentIndex + 0];
	      minLevel = System.BitConverter.ToSingle(__wb, 0);
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      byte[] __wb = new byte[4];
	      __wb[0] = __wireBytes[__currentIndex + 3];
	      __wb[1] = __wireBytes[__currentIndex + 2];
	      __wb[2] = __wireBytes[__currentIndex + 1];
	      __wb[3] = __wireBytes[__currentIndex + 0];
	      maxLevel = System.BitConverter.ToSingle(__wb, 0);
	      __currentIndex += 4;
	    }

	  } while (false);
	  // On failure the caller's index is left untouched, but fields read before the failure keep
	  // their new values.
	  if (__result)
	  {
	    __index = __index + __unpackedBytes;
	  }
	  return __result;
	}
	public byte[] PackWireBytes()
	{
		int packSize = wireByteSize;
		byte[] __wireBytes = new byte[packSize];
		int __index = 0;
		PackWireBytes(__wireBytes, ref __index, packSize);
		return __wireBytes;
	}
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, wireByteSize);
	}
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
	  // pack-wire-bytes
	  {
	    __destination[__index++] = (byte)(__structSize >> 24);
	    __destination[__index++] = (byte)(__structSize >> 16);
	    __destination[__index++] = (byte)(__structSize >> 8);
	    __destination[__index++] = (byte)(__structSize);
	  }

	  {
	    {
	      // GetBytes returns the float in BitConverter's byte order; writing index 3 down to 0
	      // produces the order that UnpackWireBytes reverses again.
	      byte[] __floatBytes = System.BitConverter.GetBytes(level);
	      __destination[__index++] = __floatBytes[3];
	      __destination[__index++] = __floatBytes[2];
	      __destination[__index++] = __floatBytes[1];
	      __destination[__index++] = __floatBytes[0];
	    }

	    {
	      byte[] __floatBytes = System.BitConverter.GetBytes(gain);
	      __destination[__index++] = __floatBytes[3];
	      __destination[__index++] = __floatBytes[2];
	      __destination[__index++] = __floatBytes[1];
	      __destination[__index++] = __floatBytes[0];
	    }

	    {
	      // Booleans take four bytes on the wire, with the flag in the last byte, so true packs as
	      // 00 00 00 01.
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(mute ? 1 : 0);
	    }

	    {
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(invert ? 1 : 0);
	    }

	    {
	      byte[] __floatBytes = System.BitConverter.GetBytes(minLevel);
	      __destination[__index++] = __floatBytes[3];
	      __destination[__index++] = __floatBytes[2];
	      __destination[__index++] = __floatBytes[1];
	      __destination[__index++] = __floatBytes[0];
	    }

	    {
	      byte[] __floatBytes = System.BitConverter.GetBytes(maxLevel);
	      __destination[__index++] = __floatBytes[3];
	      __destination[__index++] = __floatBytes[2];
	      __destination[__index++] = __floatBytes[1];
	      __destination[__index++] = __floatBytes[0];
	    }

	  }


	}
  public JsonNode ToJson()
  {
    JsonObject __j = new JsonObject();
    
    // field - level: IBANumberClass
    {
      // JSON keys use the field names, such as level, not the property names.
      __j["level"] = level;
    }

    // field - gain: IBANumberClass
    {
      __j["gain"] = gain;
    }

    // field - mute: IBABoolClass
    {
      __j["mute"] = mute;
    }

    // field - invert: IBABoolClass
    {
      __j["invert"] = invert;
    }

    // field - minLevel: IBANumberClass
    {
      __j["minLevel"] = minLevel;
    }

    // field - maxLevel: IBANumberClass
    {
      __j["maxLevel"] = maxLevel;
    }

    return __j;
  }

  /// <summary>
  /// Every key must be present, because the explicit cast of a missing (null) node throws. Values
  /// go straight into the fields.
  /// </summary>
  public void FromJson(JsonNode jvalue)
  {
    // field - level: IBANumberClass
    {
      level = ((float)jvalue["level"]);
    }

    // field - gain: IBANumberClass
    {
      gain = ((float)jvalue["gain"]);
    }

    // field - mute: IBABoolClass
    {
      mute = ((bool)jvalue["mute"]);
    }

    // field - invert: IBABoolClass
    {
      invert = ((bool)jvalue["invert"]);
    }

    // field - minLevel: IBANumberClass
    {
      minLevel = ((float)jvalue["minLevel"]);
    }

    // field - maxLevel: IBANumberClass
    {
      maxLevel = ((float)jvalue["maxLevel"]);
    }

  }

  /// <summary>
  /// Floats compare with !=, so a NaN in any float field makes two otherwise identical records
  /// unequal, while 0.0 and -0.0 compare equal.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
		if (__otherObj == null)
		{
			return false;
		}
		
		PerChannelAttrs __o = (PerChannelAttrs)__otherObj;
  {
    if (level != __o.level)
    {
      return false;
    }
  }

  {
    if (gain != __o.gain)
    {
      return false;
    }
  }

  {
    if (mute != __o.mute)
    {
      return false;
    }
  }

  {
    if (invert != __o.invert)
    {
      return false;
    }
  }

  {
    if (minLevel != __o.minLevel)
    {
      return false;
    }
  }

  {
    if (maxLevel != __o.maxLevel)
    {
      return false;
    }
  }

    return true;
  }

  private float level;
  private float gain;
  private bool mute;
  private bool invert;
  private float minLevel;
  private float maxLevel;
}
  

/// <summary>
/// Block for controlling audio output signal levels
/// </summary>
public class AudioOutputBlock : Welvitec.CmdPipe.BOA2.Block
{
  /// <summary>
  /// Fixed for the class, so every instance reports OUTPUT.
  /// </summary>
  public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType
  {
    get;

  } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.OUTPUT;

  /// <summary>
  /// Maps each attribute ID to its description, using the same ID passed as the first constructor
  /// argument. 0x8000 carries a whole Configuration; the others use UInt32Attribute,
  /// FloatAttribute, BoolAttribute or LevelMinMax values. The initializer runs per instance, so
  /// each block holds its own dictionary.
  /// </summary>
  public override Dictionary<int, AttributeInformation> Attributes
  {
    get;
  } = new Dictionary<int, AttributeInformation>
	{
	  { 0x8000 /* 32768 */, new AttributeInformation(0x8000,/* k_config */ "k_config", typeof(Configuration), 0, true, true, false) },
	  { 0x8001 /* 32769 */, new AttributeInformation(0x8001,/* k_numChannels */ "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
	  { 0x8002 /* 32770 */, new AttributeInformation(0x8002,/* k_level */ "k_level", typeof(FloatAttribute), 1, true, true, false) },
	  { 0x8003 /* 32771 */, new AttributeInformation(0x8003,/* k_fullScale */ "k_fullScale", typeof(FloatAttribute), 1, true, true, false) },
	  { 0x8004 /* 32772 */, new AttributeInformation(0x8004,/* k_mute */ "k_mute", typeof(BoolAttribute), 1, true, true, false) },
	  { 0x8005 /* 32773 */, new AttributeInformation(0x8005,/* k_invert */ "k_invert", typeof(BoolAttribute), 1, true, true, false) },
	  { 0x8006 /* 32774 */, new AttributeInformation(0x8006,/* k_minLevel */ "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
	  { 0x8007 /* 32775 */, new AttributeInformation(0x8007,/* k_maxLevel */ "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
	  { 0x8008 /* 32776 */, new AttributeInformation(0x8008,/* k_levelPercent */ "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
	  { 0x8009 /* 32777 */, new AttributeInformation(0x8009,/* k_levelMinMax */ "k_levelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false) },
	};
  /// <summary>
  /// This block declares no services; the dictionary is empty.
  /// </summary>
  public override Dictionary<int, ServiceInformation> Services
  {
    get;
  } = new Dictionary<int, ServiceInformation>
	{
	};
}
}
