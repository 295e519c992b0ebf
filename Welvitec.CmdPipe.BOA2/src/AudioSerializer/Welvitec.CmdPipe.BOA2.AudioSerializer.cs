/*
 * Describes a serializer's capabilities as one fixed-size record that converts between an object,
 * a big-endian wire format and JSON. On the wire it is a four-byte total length, five single-byte
 * counts and a two-byte mclkRatio. Four more single bytes and five four-byte booleans follow,
 * written in that order by PackWireBytes and read in the same order by UnpackWireBytes. Unpacking
 * confines reads to the declared length, accepts a record that stops at a field boundary, and
 * advances the caller's index only on success. ToJson and FromJson map every field to a key of the
 * same name, and ValueEquals compares the fields one by one.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2;
using System;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioSerializer
{
public sealed class SerializerCaps :
IBAWireStructMarshalingClass,
IBAJsonClass
{
	/// <summary>
	/// Every field starts at zero or false, which is what a fresh object keeps for any field cut
	/// off by a short wire record.
	/// </summary>
	public SerializerCaps()
	{
		versionMajor = 0;
		versionMinor = 0;
		numTransmitters = 0;
		numReceivers = 0;
		laneCount = 0;
		mclkRatio = 0;
		maxNumStreams = 0;
		maxSlotDensity = 0;
		minBurstLength = 0;
		maxBurstMultiple = 0;
		hasPinLoopback = false;
		hasTdmLoopback = false;
		hasSlaveManager = false;
		hasAnalyzer = false;
		hasDynamicSampleRates = false;
	}

	public byte VersionMajor
	{
		get { return versionMajor; }
		set { versionMajor = value; }
	}
	public byte VersionMinor
	{
		get { return versionMinor; }
		set { versionMinor = value; }
	}
	public byte NumTransmitters
	{
		get { return numTransmitters; }
		set { numTransmitters = value; }
	}
	public byte NumReceivers
	{
		get { return numReceivers; }
		set { numReceivers = value; }
	}
	public byte LaneCount
	{
		get { return laneCount; }
		set { laneCount = value; }
	}
	public ushort MclkRatio
	{
		get { return mclkRatio; }
		set { mclkRatio = value; }
	}
	public byte MaxNumStreams
	{
		get { return maxNumStreams; }
		set { maxNumStreams = value; }
	}
	public byte MaxSlotDensity
	{
		get { return maxSlotDensity; }
		set { maxSlotDensity = value; }
	}
	public byte MinBurstLength
	{
		get { return minBurstLength; }
		set { minBurstLength = value; }
	}
	public byte MaxBurstMultiple
	{
		get { return maxBurstMultiple; }
		set { maxBurstMultiple = value; }
	}
	public bool HasPinLoopback
	{
		get { return hasPinLoopback; }
		set { hasPinLoopback = value; }
	}
	public bool HasTdmLoopback
	{
		get { return hasTdmLoopback; }
		set { hasTdmLoopback = value; }
	}
	public bool HasSlaveManager
	{
		get { return hasSlaveManager; }
		set { hasSlaveManager = value; }
	}
	public bool HasAnalyzer
	{
		get { return hasAnalyzer; }
		set { hasAnalyzer = value; }
	}
	public bool HasDynamicSampleRates
	{
		get { return hasDynamicSampleRates; }
		set { hasDynamicSampleRates = value; }
	}

	public int WireByteSize
	{
	  get { return wireByteSize; }
	}
	/// <summary>
	/// 4 (length prefix) + 5 bytes + 2 (mclkRatio) + 4 bytes + 5 booleans * 4 = 35; this must match
	/// what the private PackWireBytes writes.
	/// </summary>
	private int wireByteSize = 35;

	public bool SizeIsConstant
	{
	  // The record never varies in length.
	  get { return true; }
	}

	public System.Type ValueType() { return typeof (Welvitec.CmdPipe.BOA2.AudioSerializer.SerializerCaps); }
	public object AsValue() { return this; }
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int indexPtr = 0;
		// Parses from offset 0 with the whole array as the limit; the advanced index is thrown
		// away.
		return UnpackWireBytes(__wireBytes, ref indexPtr, __wireBytes.Length);
	}
	/// <summary>
	/// Returns false if the prefix does not fit, the declared length is 4 or less or runs past
	/// __indexLimit, or a field is cut off partway. __index moves by the declared length only when
	/// true is returned.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
	  int __currentIndex = __index;
	  // unpack-wire-bytes
	  int __unpackedBytes = 0;
	  if ((__currentIndex + 4) > __indexLimit) { return false; }
	  {
	    // Big-endian signed length; a top bit of 1 makes it negative, and the check below rejects
	    // it.
	    __unpackedBytes = ((__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
	    __currentIndex += 4;
	  }

	  bool __result = true;
	  do
	  {
	    // For example, at __index 0 with a limit of 100, a prefix of 35 passes and narrows the
	    // limit to 35, while a prefix of 120 fails because it ends past 100.
	    if (((__unpackedBytes <= 4) || (__index + __unpackedBytes) > __indexLimit)) { return false; }
	    __indexLimit = __index + __unpackedBytes;
	    
	    // Single-byte fields need only one byte left; if none remain, the record has ended on a
	    // field boundary, which counts as success.
	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      versionMajor = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      versionMinor = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      numTransmitters = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      numReceivers = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      laneCount = __wireBytes[__currentIndex++];
	    }

	    // Two bytes are needed here. A declared length of 9 ends after laneCount and stops here
	    // with true; a length of 10 leaves one stray byte, so current is not at the limit and the
	    // parse fails.
	    if ((__currentIndex + 2) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      // Assembled high byte first, matching the order PackWireBytes writes.
	      mclkRatio = unchecked((ushort)((__wireBytes[__currentIndex + 0] << 8) | __wireBytes[__currentIndex + 1]));
	      __currentIndex += 2;
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      maxNumStreams = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      maxSlotDensity = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      minBurstLength = __wireBytes[__currentIndex++];
	    }

	    if (__currentIndex >= __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      maxBurstMultiple = __wireBytes[__currentIndex++];
	    }

	    // Boolean fields need all four bytes; any nonzero byte among them reads as true.
	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      hasPinLoopback = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      hasTdmLoopback = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      hasSlaveManager = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      hasAnalyzer = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	    if ((__currentIndex + 4) > __indexLimit) { __result = (__currentIndex == __indexLimit); break; }
	    {
	      hasDynamicSampleRates = ((__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
	      __currentIndex += 4;
	    }

	  } while (false);
	  // On failure __index is untouched, but fields read before the failing one keep their new
	  // values.
	  if (__result)
	  {
	    __index = __index + __unpackedBytes;
	  }
	  return __result;
	}
	/// <summary>
	/// Allocates exactly wireByteSize bytes and fills them in one pass.
	/// </summary>
	public byte[] PackWireBytes()
	{
		int packSize = wireByteSize;
		byte[] __wireBytes = new byte[packSize];
		int __index = 0;
		PackWireBytes(__wireBytes, ref __index, packSize);
		return __wireBytes;
	}
	/// <summary>
	/// Writes at __index with no bounds check, so at least 35 bytes must be free there; __index
	/// ends just past the record.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, wireByteSize);
	}
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
	  // pack-wire-bytes
	  {
	    // The prefix carries wireByteSize, the total length including these four bytes.
	    __destination[__index++] = (byte)(__structSize >> 24);
	    __destination[__index++] = (byte)(__structSize >> 16);
	    __destination[__index++] = (byte)(__structSize >> 8);
	    __destination[__index++] = (byte)(__structSize);
	  }

	  {
	    {
	      // Fields go out in the order UnpackWireBytes reads them; reordering one side without the
	      // other misreads every later field.
	      __destination[__index++] = (byte)(versionMajor);
	    }

	    {
	      __destination[__index++] = (byte)(versionMinor);
	    }

	    {
	      __destination[__index++] = (byte)(numTransmitters);
	    }

	    {
	      __destination[__index++] = (byte)(numReceivers);
	    }

	    {
	      __destination[__index++] = (byte)(laneCount);
	    }

	    {
	      // mclkRatio takes two bytes, high byte first.
	      __destination[__index++] = (byte)(mclkRatio >> 8);
	      __destination[__index++] = (byte)(mclkRatio);
	    }

	    {
	      __destination[__index++] = (byte)(maxNumStreams);
	    }

	    {
	      __destination[__index++] = (byte)(maxSlotDensity);
	    }

	    {
	      __destination[__index++] = (byte)(minBurstLength);
	    }

	    {
	      __destination[__index++] = (byte)(maxBurstMultiple);
	    }

	    {
	      // Booleans take four bytes with the flag in the last byte, so true packs as 00 00 00 01.
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(hasPinLoopback ? 1 : 0);
	    }

	    {
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(hasTdmLoopback ? 1 : 0);
	    }

	    {
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(hasSlaveManager ? 1 : 0);
	    }

	    {
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(hasAnalyzer ? 1 : 0);
	    }

	    {
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = 0;
	      __destination[__index++] = (byte)(hasDynamicSampleRates ? 1 : 0);
	    }

	  }


	}
  /// <summary>
  /// Each field becomes a JSON number or boolean under its field name; byte and ushort values
  /// convert to JSON numbers implicitly.
  /// </summary>
  public JsonNode ToJson()
  {
    JsonObject __j = new JsonObject();
    
    // field - versionMajor: IBANumberClass
    {
      __j["versionMajor"] = versionMajor;
    }

    // field - versionMinor: IBANumberClass
    {
      __j["versionMinor"] = versionMinor;
    }

    // field - numTransmitters: IBANumberClass
    {
      __j["numTransmitters"] = numTransmitters;
    }

    // field - numReceivers: IBANumberClass
    {
      __j["numReceivers"] = numReceivers;
    }

    // field - laneCount: IBANumberClass
    {
      __j["laneCount"] = laneCount;
    }

    // field - mclkRatio: IBANumberClass
    {
      __j["mclkRatio"] = mclkRatio;
    }

    // field - maxNumStreams: IBANumberClass
    {
      __j["maxNumStreams"] = maxNumStreams;
    }

    // field - maxSlotDensity: IBANumberClass
    {
      __j["maxSlotDensity"] = maxSlotDensity;
    }

    // field - minBurstLength: IBANumberClass
    {
      __j["minBurstLength"] = minBurstLength;
    }

    // field - maxBurstMultiple: IBANumberClass
    {
      __j["maxBurstMultiple"] = maxBurstMultiple;
    }

    // field - hasPinLoopback: IBABoolClass
    {
      __j["hasPinLoopback"] = hasPinLoopback;
    }

    // field - hasTdmLoopback: IBABoolClass
    {
      __j["hasTdmLoopback"] = hasTdmLoopback;
    }

    // field - hasSlaveManager: IBABoolClass
    {
      __j["hasSlaveManager"] = hasSlaveManager;
    }

    // field - hasAnalyzer: IBABoolClass
    {
      __j["hasAnalyzer"] = hasAnalyzer;
    }

    // field - hasDynamicSampleRates: IBABoolClass
    {
      __j["hasDynamicSampleRates"] = hasDynamicSampleRates;
    }

    return __j;
  }

  /// <summary>
  /// All fields written by ToJson are read back. Each key must exist: the explicit cast of a
  /// missing (null) node throws.
  /// </summary>
  public void FromJson(JsonNode jvalue)
  {
    // field - versionMajor: IBANumberClass
    {
      versionMajor = ((byte)jvalue["versionMajor"]);
    }

    // field - versionMinor: IBANumberClass
    {
      versionMinor = ((byte)jvalue["versionMinor"]);
    }

    // field - numTransmitters: IBANumberClass
    {
      numTransmitters = ((byte)jvalue["numTransmitters"]);
    }

    // field - numReceivers: IBANumberClass
    {
      numReceivers = ((byte)jvalue["numReceivers"]);
    }

    // field - laneCount: IBANumberClass
    {
      laneCount = ((byte)jvalue["laneCount"]);
    }

    // field - mclkRatio: IBANumberClass
    {
      mclkRatio = ((ushort)jvalue["mclkRatio"]);
    }

    // field - maxNumStreams: IBANumberClass
    {
      maxNumStreams = ((byte)jvalue["maxNumStreams"]);
    }

    // field - maxSlotDensity: IBANumberClass
    {
      maxSlotDensity = ((byte)jvalue["maxSlotDensity"]);
    }

    // field - minBurstLength: IBANumberClass
    {
      minBurstLength = ((byte)jvalue["minBurstLength"]);
    }

    // field - maxBurstMultiple: IBANumberClass
    {
      maxBurstMultiple = ((byte)jvalue["maxBurstMultiple"]);
    }

    // field - hasPinLoopback: IBABoolClass
    {
      hasPinLoopback = ((bool)jvalue["hasPinLoopback"]);
    }

    // field - hasTdmLoopback: IBABoolClass
    {
      hasTdmLoopback = ((bool)jvalue["hasTdmLoopback"]);
    }

    // field - hasSlaveManager: IBABoolClass
    {
      hasSlaveManager = ((bool)jvalue["hasSlaveManager"]);
    }

    // field - hasAnalyzer: IBABoolClass
    {
      hasAnalyzer = ((bool)jvalue["hasAnalyzer"]);
    }

    // field - hasDynamicSampleRates: IBABoolClass
    {
      hasDynamicSampleRates = ((bool)jvalue["hasDynamicSampleRates"]);
    }

  }

  /// <summary>
  /// A non-null argument that is not a SerializerCaps throws InvalidCastException at the cast.
  /// Otherwise fields are compared in wire order, and the first difference returns false.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
		if (__otherObj == null)
		{
			return false;
		}
		
		SerializerCaps __o = (SerializerCaps)__otherObj;
  {
    if (versionMajor != __o.versionMajor)
    {
      return false;
    }
  }

  {
    if (versionMinor != __o.versionMinor)
    {
      return false;
    }
  }

  {
    if (numTransmitters != __o.numTransmitters)
    {
      return false;
    }
  }

  {
    if (numReceivers != __o.numReceivers)
    {
      return false;
    }
  }

  {
    if (laneCount != __o.laneCount)
    {
      return false;
    }
  }

  {
    if (mclkRatio != __o.mclkRatio)
    {
      return false;
    }
  }

  {
    if (maxNumStreams != __o.maxNumStreams)
    {
      return false;
    }
  }

  {
    if (maxSlotDensity != __o.maxSlotDensity)
    {
      return false;
    }
  }

  {
    if (minBurstLength != __o.minBurstLength)
    {
      return false;
    }
  }

  {
    if (maxBurstMultiple != __o.maxBurstMultiple)
    {
      return false;
    }
  }

  {
    if (hasPinLoopback != __o.hasPinLoopback)
    {
      return false;
    }
  }

  {
    if (hasTdmLoopback != __o.hasTdmLoopback)
    {
      return false;
    }
  }

  {
    if (hasSlaveManager != __o.hasSlaveManager)
    {
      return false;
    }
  }

  {
    if (hasAnalyzer != __o.hasAnalyzer)
    {
      return false;
    }
  }

  {
    if (hasDynamicSampleRates != __o.hasDynamicSampleRates)
    {
      return false;
    }
  }

    return true;
  }

  /// <summary>
  /// The order of these declarations has no effect on the wire layout, which the pack and unpack
  /// methods fix on their own.
  /// </summary>
  private byte versionMajor;
  private byte versionMinor;
  private byte numTransmitters;
  private byte numReceivers;
  private byte laneCount;
  private ushort mclkRatio;
  private byte maxNumStreams;
  private byte maxSlotDensity;
  private byte minBurstLength;
  private byte maxBurstMultiple;
  private bool hasPinLoopback;
  private bool hasTdmLoopback;
  private bool hasSlaveManager;
  private bool hasAnalyzer;
  private bool hasDynamicSampleRates;
}
 
}
