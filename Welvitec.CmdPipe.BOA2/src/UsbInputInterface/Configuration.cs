using System;
using WelvitecNet;
using System.Text.Json.Nodes;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.UsbCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;

namespace Welvitec.CmdPipe.BOA2.UsbInputInterface
{
/// <summary>
///  Configuration value (read-only)
///  
///  The Configuration structure contains the configuration information of the 
///  Usb Input block instance.
/// 
///  Fields:
///  hdr - configuration header
///  channelAttrs - per-channel attributes
///  termType - terminal type
///  addr - address fields based on terminal type
///  bitsPerSmpl - bit depth
///  enableAsyncSync - whether async sync is enabled
///  
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private readonly ConfigHeader hdr;                          /// Field: hdr ///  
	private readonly List<PerChannelAttrs> channelAttrs;        /// Field: channelAttrs ///  
	private TerminalType termType;                              /// Field: termType ///  
	private readonly Address addr;                              /// Field: addr ///  
	private BitDepth bitsPerSmpl;                               /// Field: bitsPerSmpl ///  
	private bool enableAsyncSync;                               /// Field: enableAsyncSync ///  

	public Configuration(){
		hdr                            = new ConfigHeader();           
		channelAttrs                   = new List<PerChannelAttrs>();  
		termType                       = TerminalType.INVALID_TERMINALTYPE; 
		addr                           = new Address();                
		bitsPerSmpl                    = BitDepth.INVALID_BITDEPTH;    
		enableAsyncSync                = false;                        
	}


	/// Property - Hdr 
    public ConfigHeader Hdr {
	    get { return  hdr;  }
    }

	/// Property - ChannelAttrs 
    public List<PerChannelAttrs> ChannelAttrs {
	    get { return  channelAttrs;  }
    }

	/// TermType: Terminal Type 
    /// Property - TermType 
    public TerminalType TermType {
	    get { return termType; }
	    set { termType = value; }
    }

	/// Addr: Address fields based on terminal type 
    /// Property - Addr 
    public Address Addr {
	    get { return  addr;  }
    }

	/// Property - BitsPerSmpl 
    public BitDepth BitsPerSmpl {
	    get { return bitsPerSmpl; }
	    set { bitsPerSmpl = value; }
    }

	/// Property - EnableAsyncSync 
    public bool EnableAsyncSync {
	    get { return enableAsyncSync; }
	    set { enableAsyncSync = value; }
    }

	/// <summary>
	///  Returns the size of the type in the marshaled wire format.
	/// </summary>
    public int WireByteSize {
	    // The 40 covers the 4-byte size prefix, the header, terminal type, address, bit depth and
	    // the 4-byte async-sync flag; the list adds a 4-byte count plus 20 bytes per channel.
	    // Example: two channels give 40 + (4 + 2 * 20) = 84 bytes.
	    get { return 40 + (4 + (channelAttrs.Count * 20)); }
    }

	/// <summary>
	///  Returns if the size of the type in the marshaled wire format is fixed for
	///  all values of the struct.
	/// </summary>
	public bool SizeIsConstant {
		// The size grows with the channel count, so callers must ask WireByteSize for each value
		// rather than cache one size.
		get { return false; }
	}

	//----------------------------------------------------------------
	//  IBAObjectClass Implementation
	//----------------------------------------------------------------

    /// <summary>
    /// Get the type encapsulated in the object.
    /// </summary>
    /// <returns> The type encapsulated in the object. </returns>
    public Type ValueType()
    {
        return typeof(Configuration);
    }

    /// <summary>
    /// Get the via as a Value.
    /// </summary>
    /// <returns> The underlying encapsulated Value Type.</returns>
    public object AsValue(){
	    return this;
    }

	//----------------------------------------------------------------
	//  IBAWireStructMarshalingClass Implementation
	//----------------------------------------------------------------
	
    /// <summary>
    /// Unpacks the wire bytes into the fields of this object.
    /// </summary>
    /// <param name="__wireBytes"></param>
    /// <returns></returns>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __currentIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
    } 

    /// <summary>
    /// Unpacks the wire bytes into the fields of this object.
    /// </summary>
    /// <param name="__wireBytes"></param>
    /// <param name="__index"></param>
    /// <param name="__indexLimit"></param>
    /// <returns></returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
		int __currentIndex = __index;
		bool __result = false;
		int __structSize = 0;
               
        // Every struct on the wire starts with its own total length as a 4-byte big-endian
        // integer, including those 4 bytes.
        if ((__currentIndex + 4) <= __indexLimit) {
            __structSize = (
                  (((__wireBytes[__currentIndex])) << 24)
                 |(((__wireBytes[__currentIndex+1])) << 16)
                 |(((__wireBytes[__currentIndex+2])) << 8)
                 |((__wireBytes[__currentIndex+3])));

            __currentIndex +=4;
            // A length of 4 or less would leave no room for fields, and a length running past the
            // caller's limit means a truncated buffer; both reject the whole struct without
            // touching the caller's index.
            if (__structSize <= 4 || ((__index + __structSize) > __indexLimit)) {                        
                return false;
            }  
            // From here on, fields may not read beyond this struct's declared length, even if the
            // buffer holds more.
            __indexLimit = __index + __structSize;
            // Reaching the end early counts as success, so a shorter struct from an older sender
            // unpacks with the remaining fields left at their current values.
            if (__currentIndex == __indexLimit) {
                __result = true;
            }
            else 
            if (!this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) { 
                __result = false;
            }
            else 
            if (__currentIndex == __indexLimit) { 
                __result = true;
            }
            else 
            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs)) { 
                __result = false; 
            }
            else 
            if ((__currentIndex + 4) > __indexLimit) { 
                // Fewer than 4 bytes left is success only when exactly none remain; a partial
                // field fails the unpack.
                __result = __currentIndex == __indexLimit;
            }
            else { 
                termType = (TerminalType)(
                                                    (((__wireBytes[__currentIndex])) << 24)
                                                    |(((__wireBytes[__currentIndex+1])) << 16)
                                                    |(((__wireBytes[__currentIndex+2])) << 8)
                                                    |((__wireBytes[__currentIndex+3])));
                __currentIndex +=4;
                if (__currentIndex == __indexLimit) {
                    __result = true;
                }
                else 
                if (!this.addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) { 
                    __result = false;
                }
                else 
                if ((__currentIndex + 4) > __indexLimit) { 
                    __result = __currentIndex == __indexLimit;
                }
                else { 
                    bitsPerSmpl = (BitDepth)(
                                                    (((__wireBytes[__currentIndex])) << 24)
                                                    |(((__wireBytes[__currentIndex+1])) << 16)
                                                    |(((__wireBytes[__currentIndex+2])) << 8)
                                                    |((__wireBytes[__currentIndex+3])));
                    __currentIndex +=4;
                if ((__currentIndex + 4) > __indexLimit) { 
                    __result = __currentIndex == __indexLimit;
                }
                else { 
                    // Any nonzero byte in the 4-byte field reads as true, though packing only ever
                    // writes 0 or 1 in the last byte.
                    enableAsyncSync = (((__wireBytes[__currentIndex] == 0) && (__wireBytes[__currentIndex+1] == 0) && (__wireBytes[__currentIndex+2] == 0) && (__wireBytes[__currentIndex+3] == 0)) == false);
                    __currentIndex +=4;
                    __result = true;

                }

                }

	        }

        }

        if (__result) {
            // The caller's index advances by the declared size, not by the bytes read, so trailing
            // fields this code does not know are skipped.
            __index += __structSize;
        }
	
		return __result;
    }  	
    
    /// <summary>
    /// Packs out the fields of this object to wire bytes and returns the
    /// result.
    /// </summary>
    /// <returns></returns>
    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __destination = new byte[__structSize];

        int __index = 0;
        // The size passed in must equal WireByteSize; the buffer is allocated to exactly that
        // length.
        this.PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    /// <summary>
    /// Packs out the fields of this object to the destination byte array
    /// index location specified.
    /// </summary>
    /// <param name="__destination"></param>
    /// <param name="__index"></param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The destination must have at least WireByteSize bytes free from the index, or an
        // IndexOutOfRangeException is thrown part way through.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }  

    /// <summary>
    /// Packs out the fields of this object to the destination byte array
    /// index location specified.
    /// </summary>
    /// <param name="__destination"></param>
    /// <param name="__index"></param>
    /// <param name="__structSize"></param>
    private void  PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {            
		// Insert in __structSize.
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)((__structSize >> 16));
		__destination[__index++] = (byte)((__structSize >> 8));
		__destination[__index++] = (byte)__structSize;
        this.hdr.PackWireBytes(__destination, ref __index); 
        // Field order here must match the unpack order exactly: header, channel list, terminal
        // type, address, bit depth, flag.
        __PackHelper1(channelAttrs, __destination, ref __index); 

                    __destination[__index++] = (byte)(((int)termType >> 24));
                    __destination[__index++] = (byte)(((int)termType >> 16));
                    __destination[__index++] = (byte)(((int)termType >> 8));
                    __destination[__index++] = (byte)((int)termType);
        this.addr.PackWireBytes(__destination, ref __index); 

                    __destination[__index++] = (byte)(((int)bitsPerSmpl >> 24));
                    __destination[__index++] = (byte)(((int)bitsPerSmpl >> 16));
                    __destination[__index++] = (byte)(((int)bitsPerSmpl >> 8));
                    __destination[__index++] = (byte)((int)bitsPerSmpl);

                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (enableAsyncSync == false ? (byte)0 : (byte)1); 

	}

	//----------------------------------------------------------------
	//  IBAJsonClass Implementation
	//----------------------------------------------------------------
    
    /// <summary>
    /// Converts this instance into a JSON object.
    /// </summary>
    /// <returns> The JSON value encapsulating this instance. </returns>
    public JsonNode ToJson()
    {
        // The header is not written to JSON, so a JSON round trip leaves it at whatever this
        // instance already holds.
        return new JsonObject {
         {"channelAttrs",__ToJsonHelper1(channelAttrs)},
         {"termType",termType.ToString()},
         {"addr",addr.ToJson()},
         {"bitsPerSmpl",bitsPerSmpl.ToString()},
         {"enableAsyncSync",enableAsyncSync}
        };
    }
    
    /// <summary>
    /// Sets the the data fields to that of the passed in value.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // Parsed channels are appended to the existing list, not replacing it; clear it first when
        // reusing an instance.
        __FromJsonHelper1(jvalue["channelAttrs"],channelAttrs);
        // Enum names must match exactly; an unknown name or a missing key throws.
        termType = (TerminalType)Enum.Parse(typeof(TerminalType),jvalue["termType"].ToString());
        addr.FromJson(jvalue["addr"]);
        bitsPerSmpl = (BitDepth)Enum.Parse(typeof(BitDepth),jvalue["bitsPerSmpl"].ToString());
        enableAsyncSync = (bool)jvalue["enableAsyncSync"];
    }


    /// <summary>
    /// Generated helper routine for ToJson()
    /// </summary>
    JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
    {   JsonArray __array = new JsonArray();
        foreach ( PerChannelAttrs __value in __member) {
            __array.Add(__value.ToJson());
        }
        return __array;
    }   

    /// <summary>
    /// Generated helper routine for ToJson()
    /// </summary>
    void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l){
        // A missing or non-array "channelAttrs" throws on this cast.
        foreach (JsonNode __value in (JsonArray)jvalue){   
            var _element = new PerChannelAttrs();
            _element.FromJson(__value);
            __l.Add(_element);
        }
    } 

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null) {
			return false;
		}
	    
		// A non-null argument of another type throws InvalidCastException rather than returning
		// false.
		var valueToCompare = (Configuration)__otherObj;

		if (!this.hdr.ValueEquals(valueToCompare.hdr)) {
			return false;
		}
		
		if (!this.__CompareHelper1(this.channelAttrs, valueToCompare.channelAttrs)) {
			return false;
		}
 		if (this.termType != valueToCompare.termType) {
			return false;
		}
		
		if (!this.addr.ValueEquals(valueToCompare.addr)) {
			return false;
		}
 		if (this.bitsPerSmpl != valueToCompare.bitsPerSmpl) {
			return false;
		}
 		if (this.enableAsyncSync != valueToCompare.enableAsyncSync) {
			return false;
		}
 
 		return true;
	}

    /// <summary>
    /// Generated Helper routine for UnpackWireBytes.
    /// </summary>
    bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
    {   bool __result = true;
        // Returns false when the 4-byte element count itself does not fit.
        if ((__currentIndex + 4) <= __indexLimit) {
            uint __numberOfElements = (uint)(
                                                    (((__wireBytes[__currentIndex])) << 24)
                                                    |(((__wireBytes[__currentIndex+1])) << 16)
                                                    |(((__wireBytes[__currentIndex+2])) << 8)
                                                    |((__wireBytes[__currentIndex+3])));
            __currentIndex +=4;
            // If the data ends before the count is reached, the list keeps the elements read so
            // far and the unpack still succeeds.
            for(int __i = 0; __i < __numberOfElements; __i++ ) { 
                var __new_val = new PerChannelAttrs();
                if (__currentIndex == __indexLimit)
                    { __result = true;  break; }
                if (!__new_val.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    { __result = false; break; }
                // Unpacked elements are appended to the existing list, so unpacking into a used
                // instance adds to its channels.
                __sequenceList.Add(__new_val);
            }            
            return __result;
        }    
        return false;
    }   

    /// <summary>
    /// Generated Helper routine for PackWireBytes.
    /// </summary>
    private void  __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
    {            
        int __size = __member.Count;
		__destination[__index++] = (byte)(__size >> 24);
		__destination[__index++] = (byte)((__size >> 16));
		__destination[__index++] = (byte)((__size >> 8));
		__destination[__index++] = (byte)__size;
        foreach (PerChannelAttrs __value in __member) {
           __value.PackWireBytes(__destination, ref __index); 
        }   
    }
 
    /// <summary>
    /// Generated Helper routine for ValueEquals.
    /// </summary>
    private bool __CompareHelper1<T>(IEnumerable<T> __item1, IEnumerable<T> __item2) where T : IBAWireStructMarshalingClass
    {    
		using System.Collections.Generic.IEnumerator<T> __e1 = __item1.GetEnumerator();
        using System.Collections.Generic.IEnumerator<T> __e2 = __item2.GetEnumerator();
        // Lists are equal only with the same length and pairwise equal elements in the same order.
        while (__e1.MoveNext())
		{
            if (!__e2.MoveNext()) {
                return false;
            }
        
			if (!__e1.Current.ValueEquals(__e2.Current)) {
                return false;
			}
		}
        return !(__e2.MoveNext());
    }

}
}
