/*
 * Two value classes, Configuration and a nested per-band type, convert themselves to and from a
 * big-endian binary layout and to and from JSON, and compare themselves field by field. Every
 * packed struct starts with a 4-byte size that counts itself, then its fields in declaration
 * order; a list is written as a 4-byte count followed by each element's own packed bytes. Packing
 * asks WireByteSize for the total first, so the allocated array and the size prefix agree.
 * Unpacking reads that prefix, keeps every read inside it, and hands the header and list elements
 * to their own UnpackWireBytes.
 */
using System;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.CrossoverInterface;
/// <summary>
/// Holds a header, a slope value, an input level with its bounds, two flags and the list of
/// per-band settings. These fields, in this order, form the wire layout.
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Packed and compared with the other fields, but left out of the JSON form in both directions.
    /// </summary>
    private readonly ConfigHeader hdr;	
    private uint	maxSlope;	
    private float	inputLevel;	
    private float	inputMinLevel;	
    private float	inputMaxLevel;	
    private bool	inputMute;	
    private bool	synchronize;	
    /// <summary>
    /// Readonly, so only its contents change. Both UnpackWireBytes and FromJson append to it rather
    /// than replacing it.
    /// </summary>
    private readonly System.Collections.Generic.List<PerBandAttrs> bandAttrs;	
   


    public Configuration()
    {   
        hdr = new ConfigHeader();
        maxSlope = 0;
        inputLevel = 0.0f;
        inputMinLevel = 0.0f;
        inputMaxLevel = 0.0f;
        inputMute = false;
        synchronize = false;
        bandAttrs = new System.Collections.Generic.List<PerBandAttrs>();
    }

    public ConfigHeader Hdr { get { return hdr; } }
    public uint MaxSlope { get { return maxSlope; } set { maxSlope = value; } }
    public float InputLevel { get { return inputLevel; } set { inputLevel = value; } }
    public float InputMinLevel { get { return inputMinLevel; } set { inputMinLevel = value; } }
    public float InputMaxLevel { get { return inputMaxLevel; } set { inputMaxLevel = value; } }
    public bool InputMute { get { return inputMute; } set { inputMute = value; } }
    public bool Synchronize { get { return synchronize; } set { synchronize = value; } }
    public System.Collections.Generic.List<PerBandAttrs> BandAttrs { get { return bandAttrs; } }
    #region IBAWireStructMarshalingClass
    
    /// <summary>
    /// Tell the engine how many bytes we will require on the wire
    /// </summary>
    public int WireByteSize 
	{
		get
		{
			// The constant covers everything written before the band list. The helper adds 4 for
			// the band count plus each band's own size, so with no bands the total is 36 + 4 = 40
			// bytes.
			return 36 + __MemberSizeHelper1(this.bandAttrs);
		}
	}
	public bool SizeIsConstant
	{
		get
		{
			// The total grows with the number of bands and with each band's filter count.
			return false;
		}
	}
	
	public System.Type ValueType()
	{
		return typeof(Configuration);
	}
	
	public object AsValue()
	{
         return this;
	}
	
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int zero = 0;
		// Starts at offset 0 and uses the whole array as the limit. The advanced index is
		// discarded, so the caller cannot see how many bytes were consumed.
		return UnpackWireBytes(__wireBytes, ref zero, __wireBytes.Length);
	}
	
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		// Reads advance this local copy. __index moves only at the end, by the full declared size,
		// so a failed unpack leaves the caller's position unchanged, but fields already read stay
		// overwritten.
		int localIndex = __index;
		int __structSize = 0;
		bool retVal = true;
		if (localIndex + sizeof(int) <= __indexLimit)
		{
			// The size prefix is big-endian: bytes 00 00 00 28 give 40. A prefix with the top bit
			// set becomes negative and fails the check below.
			__structSize = (int)(__wireBytes[localIndex] << 24 | 
				__wireBytes[localIndex + 1] << 16 | 
				__wireBytes[localIndex + 2] << 8 | 
				__wireBytes[localIndex + 3]);
			localIndex += sizeof(int);
		}
		else
		{
			return false;
		}
		// A size of 4 or less holds no fields, and a size that runs past the caller's limit means
		// the input is truncated; both fail. Otherwise the limit shrinks to this struct's end, so
		// nested reads cannot run into the data that follows.
		if (__structSize <= sizeof(int) || __index + __structSize > __indexLimit)
		{
			return false;
		}
		else
		{
			__indexLimit = __index + __structSize;
		}
		if (localIndex == __indexLimit)
		{
		    
		}
		else if (!hdr.UnpackWireBytes (__wireBytes, ref localIndex, __indexLimit))
		{
			return false;
		}
		// Every scalar follows the same rule. If fewer bytes remain than the field needs, reading
		// stops cleanly only when none remain, leaving this field and all later ones at their
		// current values. A partly present field fails the unpack.
		if (localIndex + sizeof(uint) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			this.maxSlope = (uint)(__wireBytes[localIndex] << 24 | 
				__wireBytes[localIndex + 1] << 16 | 
				__wireBytes[localIndex + 2] << 8 | 
				__wireBytes[localIndex + 3]);
			localIndex += sizeof(uint);
		}
		if (localIndex + sizeof(float) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			// The four bytes are reversed before BitConverter.ToSingle, mirroring the reversal in
			// packing. The float therefore travels most significant byte first when the host is
			// little-endian.
			byte[] help__4 = new byte[4];
			help__4[0] = __wireBytes[localIndex + 3];
			help__4[1] = __wireBytes[localIndex + 2];
			help__4[2] = __wireBytes[localIndex + 1];
			help__4[3] = __wireBytes[localIndex];
			this.inputLevel = BitConverter.ToSingle(help__4, 0);
			localIndex += sizeof(float);
		}
		if (localIndex + sizeof(float) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			byte[] help__5 = new byte[4];
			help__5[0] = __wireBytes[localIndex + 3];
			help__5[1] = __wireBytes[localIndex + 2];
			help__5[2] = __wireBytes[localIndex + 1];
			help__5[3] = __wireBytes[localIndex];
			this.inputMinLevel = BitConverter.ToSingle(help__5, 0);
			localIndex += sizeof(float);
		}
		if (localIndex + sizeof(float) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			byte[] help__6 = new byte[4];
			help__6[0] = __wireBytes[localIndex + 3];
			help__6[1] = __wireBytes[localIndex + 2];
			help__6[2] = __wireBytes[localIndex + 1];
			help__6[3] = __wireBytes[localIndex];
			this.inputMaxLevel = BitConverter.ToSingle(help__6, 0);
			localIndex += sizeof(float);
		}
		if (localIndex + sizeof(uint) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			// A boolean occupies four bytes, and any nonzero byte reads as true. Packing only ever
			// writes 00 00 00 01 or all zeros.
			this.inputMute = (__wireBytes[localIndex + 0] != 0 || 
				__wireBytes[localIndex + 1] != 0 || 
				__wireBytes[localIndex + 2] != 0 || 
				__wireBytes[localIndex + 3] != 0);
			localIndex += sizeof(uint);
		}
		if (localIndex + sizeof(uint) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			this.synchronize = (__wireBytes[localIndex + 0] != 0 || 
				__wireBytes[localIndex + 1] != 0 || 
				__wireBytes[localIndex + 2] != 0 || 
				__wireBytes[localIndex + 3] != 0);
			localIndex += sizeof(uint);
		}
		// If the struct ends before the band list, the list is left untouched. Otherwise the
		// helper reads a count and that many bands, appending them, so bands already present stay
		// in front.
		if (localIndex == __indexLimit)
		{
		    
		}
		else if (!__UnpackHelper1(__wireBytes, ref localIndex, __indexLimit, this.bandAttrs))
		{
			return false;
		}
		// Advancing by the declared size rather than to localIndex skips any trailing bytes inside
		// the struct that these fields did not consume.
		__index = __index + __structSize;
		return retVal;
	}
	
	public byte[] PackWireBytes()
	{
		// The size is computed once and used both for the array length and for the prefix written
		// into it.
		int __structSize = this.WireByteSize;
		byte[] wireBytes = new byte[__structSize];
		int zero = 0;
		PackWireBytes(wireBytes, ref zero, __structSize);
		return wireBytes;
	}
	
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		// The caller must leave at least WireByteSize bytes free from __index, or array indexing
		// throws part way through. On return __index points just past the packed struct.
		PackWireBytes(__destination, ref __index, this.WireByteSize);
	}
	
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// Writes the size prefix big-endian, then the header through its own packer, then the
		// fields in the exact order UnpackWireBytes reads them.
		__destination[__index++] = (byte) (__structSize >> 24);
		__destination[__index++] = (byte) (__structSize >> 16);
		__destination[__index++] = (byte) (__structSize >> 8);
		__destination[__index++] = (byte) (__structSize >> 0);
		hdr.PackWireBytes(__destination, ref __index);
		__destination[__index++] = (byte) (this.maxSlope >> 24);
		__destination[__index++] = (byte) (this.maxSlope >> 16);
		__destination[__index++] = (byte) (this.maxSlope >> 8);
		__destination[__index++] = (byte) (this.maxSlope >> 0);
		
		// BitConverter returns the float in host byte order. Writing index 3 first emits
		// big-endian on a little-endian host, matching the reversal when unpacking.
		byte[] help__8 = BitConverter.GetBytes(this.inputLevel);
		__destination[__index++] = help__8[3];
		__destination[__index++] = help__8[2];
		__destination[__index++] = help__8[1];
		__destination[__index++] = help__8[0];
		
		byte[] help__9 = BitConverter.GetBytes(this.inputMinLevel);
		__destination[__index++] = help__9[3];
		__destination[__index++] = help__9[2];
		__destination[__index++] = help__9[1];
		__destination[__index++] = help__9[0];
		
		byte[] help__10 = BitConverter.GetBytes(this.inputMaxLevel);
		__destination[__index++] = help__10[3];
		__destination[__index++] = help__10[2];
		__destination[__index++] = help__10[1];
		__destination[__index++] = help__10[0];
		// Each boolean goes out as a 4-byte big-endian 0 or 1; inputMute set gives 00 00 00 01.
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte) (this.inputMute == true ? 1 : 0);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte) (this.synchronize == true ? 1 : 0);
		// The band count comes first, then each band with its own size prefix.
		__PackHelper1(this.bandAttrs, __destination, ref __index);
	}			
	#endregion	
	#region IBAJsonClass
	
	/// <summary>
	/// Return a JSon node that represents the value of this class.
	/// </summary>
    public JsonNode ToJson()
    {
        // Keys match the field names and bands become a nested array. With no bands the result
        // ends in "bandAttrs": [].
        return new JsonObject
        {
            {"maxSlope", this.maxSlope},
            {"inputLevel", this.inputLevel},
            {"inputMinLevel", this.inputMinLevel},
            {"inputMaxLevel", this.inputMaxLevel},
            {"inputMute", this.inputMute},
            {"synchronize", this.synchronize},
            {"bandAttrs", __ToJsonHelper1(this.bandAttrs)}
        };
    }
    /// <summary>
    /// Read a JSon node that represents the value of this class.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // Every key must be present with a value convertible to the target type. The header keeps
        // its current value.
        this.maxSlope = (uint) jvalue["maxSlope"];
        this.inputLevel = (float) jvalue["inputLevel"];
        this.inputMinLevel = (float) jvalue["inputMinLevel"];
        this.inputMaxLevel = (float) jvalue["inputMaxLevel"];
        this.inputMute = (bool) jvalue["inputMute"];
        this.synchronize = (bool) jvalue["synchronize"];
        __FromJsonHelper1(jvalue["bandAttrs"], this.bandAttrs);
    }
    #endregion
    #region helpers

    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerBandAttrs> __member)
	{
		// Each band becomes its own JSON object, kept in list order.
		var __j = new System.Text.Json.Nodes.JsonArray();
		foreach (PerBandAttrs  __item in __member)
		{
			__j.Add(__item.ToJson());
		}
		return __j;
	}
	
	private void  __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<PerBandAttrs> __l)
	{
		// The cast requires the bandAttrs value to be a JSON array. Each element fills a fresh
		// band through FromJson before it is appended.
		foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray) jvalue)
		{
			PerBandAttrs __o = new PerBandAttrs();
			__o.FromJson(__item);
			__l.Add(__o);
		}
	}

	/// <summary>
	/// Returns false for null. Any other argument is cast to Configuration, so an object of another
	/// type throws InvalidCastException.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null)
		{
			return false;
		}
		Configuration __o = (Configuration) __otherObj;
		if (!this.hdr.ValueEquals(__o.hdr))
			return false;
		if (this.maxSlope != __o.maxSlope)
			return false;
		// Floats are compared with !=, so a NaN in any level field makes an object unequal even to
		// itself.
		if (this.inputLevel != __o.inputLevel)
			return false;
		if (this.inputMinLevel != __o.inputMinLevel)
			return false;
		if (this.inputMaxLevel != __o.inputMaxLevel)
			return false;
		if (this.inputMute != __o.inputMute)
			return false;
		if (this.synchronize != __o.synchronize)
			return false;
		// Bands must match one to one, in the same order.
		if (!__CompareHelper1(this.bandAttrs, __o.bandAttrs))
			return false;
		
		return true;
	}
	
	private int __MemberSizeHelper1(System.Collections.Generic.List<PerBandAttrs> __member)
	{
		// Starts at 4 for the count prefix and adds each band's WireByteSize. Two bands of 68
		// bytes each give 4 + 136 = 140.
		int __memberSize = sizeof(int);
		foreach (PerBandAttrs __item in __member)
		{
			__memberSize += __item.WireByteSize;
		}
		return __memberSize;
	}
	
	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerBandAttrs> __sequenceList)
	{
		// Fails if the 4-byte count does not fit before the limit. A count of zero reads nothing
		// and succeeds.
		if ((__currentIndex + sizeof(uint) <= __indexLimit))
		{
			uint __howMany = (uint) (__wireBytes[__currentIndex] << 24 | 
				__wireBytes[__currentIndex + 1] << 16 | 
				__wireBytes[__currentIndex + 2] << 8 | 
				__wireBytes[__currentIndex + 3]);
			
			__currentIndex = __currentIndex + sizeof(uint);
			for (int __j = 0; __j < __howMany; __j++) {
				PerBandAttrs __item = new PerBandAttrs();
				// Each announced band must begin before the limit and unpack successfully. On
				// failure, the bands read so far remain in the list.
				if (__currentIndex == __indexLimit)
				{
				    return false;
				}
				else if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
				{
				    return false;
				}
				__sequenceList.Add(__item);
			}
			return true;
		}
		return false;
	}
	
	private void __PackHelper1(System.Collections.Generic.List<PerBandAttrs> __member, byte[] __destination, ref int __index)
	{
		// The count is written as 4 big-endian bytes, and then each band packs itself at the
		// running index.
		int __howMany = __member.Count;
		__destination[__index++] = (byte) (__howMany >> 24);
		__destination[__index++] = (byte) (__howMany >> 16);
		__destination[__index++] = (byte) (__howMany >> 8);
		__destination[__index++] = (byte) (__howMany >> 0);
		foreach (PerBandAttrs __item in __member)
		{
			__item.PackWireBytes(__destination, ref __index);
		}
	}
	
	private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerBandAttrs> __item1, System.Collections.Generic.IEnumerable<PerBandAttrs> __item2)
	{
	    // Walks both sequences in step, so a length mismatch or any pair failing ValueEquals gives
	    // false. The final MoveNext catches a second sequence that is longer.
	    using(System.Collections.Generic.IEnumerator<PerBandAttrs> __e1 = __item1.GetEnumerator())
	    using(System.Collections.Generic.IEnumerator<PerBandAttrs> __e2 = __item2.GetEnumerator())
	    {
	        while(__e1.MoveNext())
	        {
	            if (!__e2.MoveNext())
	            {
	                return false;
	            }
	            if (!__e1.Current.ValueEquals(__e2.Current))
				{
				    return false;
				}
	        }
	        return !__e2.MoveNext();
	    }
	}
	#endregion
}
/// <summary>
/// Holds one band's level with its bounds, mute and invert flags, and a list of filter entries. It
/// uses the same size-prefixed big-endian layout as Configuration but has no header.
/// </summary>
public sealed class PerBandAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private float	level;	
    private float	minLevel;	
    private float	maxLevel;	
    private bool	mute;	
    private bool	invert;	
    private readonly System.Collections.Generic.List<PerFilterAttrs> filterAttrs;	
   


    public PerBandAttrs()
    {   
        level = 0.0f;
        minLevel = 0.0f;
        maxLevel = 0.0f;
        mute = false;
        invert = false;
        filterAttrs = new System.Collections.Generic.List<PerFilterAttrs>();
    }

    public float Level { get { return level; } set { level = value; } }
    public float MinLevel { get { return minLevel; } set { minLevel = value; } }
    public float MaxLevel { get { return maxLevel; } set { maxLevel = value; } }
    public bool Mute { get { return mute; } set { mute = value; } }
    public bool Invert { get { return invert; } set { invert = value; } }
    public System.Collections.Generic.List<PerFilterAttrs> FilterAttrs { get { return filterAttrs; } }
    #region IBAWireStructMarshalingClass
    
    /// <summary>
    /// Tell the engine how many bytes we will require on the wire
    /// </summary>
    public int WireByteSize 
	{
		get
		{
			// 24 covers the size prefix, three floats and two 4-byte booleans. Then come 4 bytes
			// for the filter count and 20 bytes per filter, so two filters give 24 + 4 + 40 = 68.
			return 24 + (4 + this.filterAttrs.Count * 20);
		}
	}
	public bool SizeIsConstant
	{
		get
		{
			return false;
		}
	}
	
	public System.Type ValueType()
	{
		return typeof(PerBandAttrs);
	}
	
	public object AsValue()
	{
         return this;
	}
	
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int zero = 0;
		return UnpackWireBytes(__wireBytes, ref zero, __wireBytes.Length);
	}
	
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		// Same scheme as Configuration.UnpackWireBytes: the caller's index moves only on success,
		// and always by the declared size.
		int localIndex = __index;
		int __structSize = 0;
		bool retVal = true;
		if (localIndex + sizeof(int) <= __indexLimit)
		{
			__structSize = (int)(__wireBytes[localIndex] << 24 | 
				__wireBytes[localIndex + 1] << 16 | 
				__wireBytes[localIndex + 2] << 8 | 
				__wireBytes[localIndex + 3]);
			localIndex += sizeof(int);
		}
		else
		{
			return false;
		}
		// A prefix of 4 or less, or one past the limit, fails. Otherwise the limit is cut to this
		// band's end.
		if (__structSize <= sizeof(int) || __index + __structSize > __indexLimit)
		{
			return false;
		}
		else
		{
			__indexLimit = __index + __structSize;
		}
		// A band whose size stops early leaves its remaining fields at their current values. A
		// partly present field fails.
		if (localIndex + sizeof(float) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			byte[] help__0 = new byte[4];
			help__0[0] = __wireBytes[localIndex + 3];
			help__0[1] = __wireBytes[localIndex + 2];
			help__0[2] = __wireBytes[localIndex + 1];
			help__0[3] = __wireBytes[localIndex];
			this.level = BitConverter.ToSingle(help__0, 0);
			localIndex += sizeof(float);
		}
		if (localIndex + sizeof(float) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			byte[] help__1 = new byte[4];
			help__1[0] = __wireBytes[localIndex + 3];
			help__1[1] = __wireBytes[localIndex + 2];
			help__1[2] = __wireBytes[localIndex + 1];
			help__1[3] = __wireBytes[localIndex];
			this.minLevel = BitConverter.ToSingle(help__1, 0);
			localIndex += sizeof(float);
		}
		if (localIndex + sizeof(float) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			byte[] help__2 = new byte[4];
			help__2[0] = __wireBytes[localIndex + 3];
			help__2[1] = __wireBytes[localIndex + 2];
			help__2[2] = __wireBytes[localIndex + 1];
			help__2[3] = __wireBytes[localIndex];
			this.maxLevel = BitConverter.ToSingle(help__2, 0);
			localIndex += sizeof(float);
		}
		if (localIndex + sizeof(uint) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			this.mute = (__wireBytes[localIndex + 0] != 0 || 
				__wireBytes[localIndex + 1] != 0 || 
				__wireBytes[localIndex + 2] != 0 || 
				__wireBytes[localIndex + 3] != 0);
			localIndex += sizeof(uint);
		}
		if (localIndex + sizeof(uint) > __indexLimit)
		{
			if (localIndex != __indexLimit)
				return false;
		}
		else
		{
			this.invert = (__wireBytes[localIndex + 0] != 0 || 
				__wireBytes[localIndex + 1] != 0 || 
				__wireBytes[localIndex + 2] != 0 || 
				__wireBytes[localIndex + 3] != 0);
			localIndex += sizeof(uint);
		}
		// The filter list is read only if bytes remain, and the filters are appended after any
		// already present.
		if (localIndex == __indexLimit)
		{
		    
		}
		else if (!__UnpackHelper1(__wireBytes, ref localIndex, __indexLimit, this.filterAttrs))
		{
			return false;
		}
		__index = __index + __structSize;
		return retVal;
	}
	
	public byte[] PackWireBytes()
	{
		int __structSize = this.WireByteSize;
		byte[] wireBytes = new byte[__structSize];
		int zero = 0;
		PackWireBytes(wireBytes, ref zero, __structSize);
		return wireBytes;
	}
	
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, this.WireByteSize);
	}
	
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// The layout is the size prefix, level, minLevel, maxLevel, mute, invert and then the
		// filter list, all big-endian.
		__destination[__index++] = (byte) (__structSize >> 24);
		__destination[__index++] = (byte) (__structSize >> 16);
		__destination[__index++] = (byte) (__structSize >> 8);
		__destination[__index++] = (byte) (__structSize >> 0);
		
		byte[] help__6 = BitConverter.GetBytes(this.level);
		__destination[__index++] = help__6[3];
		__destination[__index++] = help__6[2];
		__destination[__index++] = help__6[1];
		__destination[__index++] = help__6[0];
		
		byte[] help__7 = BitConverter.GetBytes(this.minLevel);
		__destination[__index++] = help__7[3];
		__destination[__index++] = help__7[2];
		__destination[__index++] = help__7[1];
		__destination[__index++] = help__7[0];
		
		byte[] help__8 = BitConverter.GetBytes(this.maxLevel);
		__destination[__index++] = help__8[3];
		__destination[__index++] = help__8[2];
		__destination[__index++] = help__8[1];
		__destination[__index++] = help__8[0];
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte) (this.mute == true ? 1 : 0);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte) (this.invert == true ? 1 : 0);
		__PackHelper1(this.filterAttrs, __destination, ref __index);
	}			
	#endregion	
	#region IBAJsonClass
	
	/// <summary>
	/// Return a JSon node that represents the value of this class.
	/// </summary>
    public JsonNode ToJson()
    {
        // Filters are nested as an array of their own JSON objects.
        return new JsonObject
        {
            {"level", this.level},
            {"minLevel", this.minLevel},
            {"maxLevel", this.maxLevel},
            {"mute", this.mute},
            {"invert", this.invert},
            {"filterAttrs", __ToJsonHelper1(this.filterAttrs)}
        };
    }
    /// <summary>
    /// Read a JSon node that represents the value of this class.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // All five keys must be present with convertible values. The filters from the array are
        // appended to the existing list.
        this.level = (float) jvalue["level"];
        this.minLevel = (float) jvalue["minLevel"];
        this.maxLevel = (float) jvalue["maxLevel"];
        this.mute = (bool) jvalue["mute"];
        this.invert = (bool) jvalue["invert"];
        __FromJsonHelper1(jvalue["filterAttrs"], this.filterAttrs);
    }
    #endregion
    #region helpers

    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerFilterAttrs> __member)
	{
		var __j = new System.Text.Json.Nodes.JsonArray();
		foreach (PerFilterAttrs  __item in __member)
		{
			__j.Add(__item.ToJson());
		}
		return __j;
	}
	
	private void  __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<PerFilterAttrs> __l)
	{
		// The filterAttrs value must be a JSON array; each element fills a fresh filter entry.
		foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray) jvalue)
		{
			PerFilterAttrs __o = new PerFilterAttrs();
			__o.FromJson(__item);
			__l.Add(__o);
		}
	}

	/// <summary>
	/// Null gives false, and an argument of another type throws on the cast. A NaN level never
	/// compares equal.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null)
		{
			return false;
		}
		PerBandAttrs __o = (PerBandAttrs) __otherObj;
		if (this.level != __o.level)
			return false;
		if (this.minLevel != __o.minLevel)
			return false;
		if (this.maxLevel != __o.maxLevel)
			return false;
		if (this.mute != __o.mute)
			return false;
		if (this.invert != __o.invert)
			return false;
		if (!__CompareHelper1(this.filterAttrs, __o.filterAttrs))
			return false;
		
		return true;
	}
	
	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerFilterAttrs> __sequenceList)
	{
		// Needs 4 bytes for the count. Each filter must then start before the limit and unpack;
		// filters read before a failure stay in the list.
		if ((__currentIndex + sizeof(uint) <= __indexLimit))
		{
			uint __howMany = (uint) (__wireBytes[__currentIndex] << 24 | 
				__wireBytes[__currentIndex + 1] << 16 | 
				__wireBytes[__currentIndex + 2] << 8 | 
				__wireBytes[__currentIndex + 3]);
			
			__currentIndex = __currentIndex + sizeof(uint);
			for (int __j = 0; __j < __howMany; __j++) {
				PerFilterAttrs __item = new PerFilterAttrs();
				if (__currentIndex == __indexLimit)
				{
				    return false;
				}
				else if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
				{
				    return false;
				}
				__sequenceList.Add(__item);
			}
			return true;
		}
		return false;
	}
	
	private void __PackHelper1(System.Collections.Generic.List<PerFilterAttrs> __member, byte[] __destination, ref int __index)
	{
		int __howMany = __member.Count;
		// The filter count is written big-endian, and each filter appends its own packed bytes.
		__destination[__index++] = (byte) (__howMany >> 24);
		__destination[__index++] = (byte) (__howMany >> 16);
		__destination[__index++] = (byte) (__howMany >> 8);
		__destination[__index++] = (byte) (__howMany >> 0);
		foreach (PerFilterAttrs __item in __member)
		{
			__item.PackWireBytes(__destination, ref __index);
		}
	}
	
	private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerFilterAttrs> __item1, System.Collections.Generic.IEnumerable<PerFilterAttrs> __item2)
	{
	    // Equal only when both lists have the same length and every pair in order passes
	    // ValueEquals.
	    using(System.Collections.Generic.IEnumerator<PerFilterAttrs> __e1 = __item1.GetEnumerator())
	    using(System.Collections.Generic.IEnumerator<PerFilterAttrs> __e2 = __item2.GetEnumerator())
	    {
	        while(__e1.MoveNext())
	        {
	            if (!__e2.MoveNext())
	            {
	                return false;
	            }
	            if (!__e1.Current.ValueEquals(__e2.Current))
				{
				    return false;
				}
	        }
	        return !__e2.MoveNext();
	    }
	}
	#endregion
}
