using System;
using WelvitecNet;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.UsbInputInterface
{
/// <summary>
///  PerChannelAttrs value (read-only)
///  
///  
/// 
///  Fields:
///  level 
///  mute - true if mute is on
///  minLevel - minimum level depending on device connected. An estimate until settled.
///  maxLevel - maximum level depending on device connected. An estimate until settled.
///  
/// </summary>
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private float level;                      /// Field: level 
	private bool mute;                        /// Field: mute 
	private float minLevel;                   /// Field: minLevel 
	private float maxLevel;                   /// Field: maxLevel 

	public PerChannelAttrs(){
		level                          = 0f;                           
		mute                           = false;                        
		minLevel                       = 0f;                           
		maxLevel                       = 0f;                           
	}


	/// Property - Level 
    public float Level {
	    get { return level; }
	    set { level = value; }
    }

	/// Property - Mute 
    public bool Mute {
	    get { return mute; }
	    set { mute = value; }
    }

	/// Property - MinLevel 
    public float MinLevel {
	    get { return minLevel; }
	    set { minLevel = value; }
    }

	/// Property - MaxLevel 
    public float MaxLevel {
	    get { return maxLevel; }
	    set { maxLevel = value; }
    }

	/// <summary>
	///  Returns the size of the type in the marshaled wire format.
	/// </summary>
    public int WireByteSize {
	    // 4-byte size prefix plus four 4-byte fields: level, mute, minimum and maximum level.
	    get { return 20; }
    }

	/// <summary>
	///  Returns if the size of the type in the marshaled wire format is fixed for
	///  all values of the struct.
	/// </summary>
	public bool SizeIsConstant {
		get { return true; }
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
        return typeof(PerChannelAttrs);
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
               
        if ((__currentIndex + 4) <= __indexLimit) {
            __structSize = (
                  (((__wireBytes[__currentIndex])) << 24)
                 |(((__wireBytes[__currentIndex+1])) << 16)
                 |(((__wireBytes[__currentIndex+2])) << 8)
                 |((__wireBytes[__currentIndex+3])));

            __currentIndex +=4;
            // A declared size of 4 or less, or one beyond the limit, fails without moving the
            // caller's index.
            if (__structSize <= 4 || ((__index + __structSize) > __indexLimit)) {                        
                return false;
            }  
            // Reads are capped at this struct's own length so they never spill into the next
            // element in a list.
            __indexLimit = __index + __structSize;
            if ((__currentIndex + 4) > __indexLimit) { 
                // A struct ending on a field boundary succeeds with the unread fields left
                // unchanged; a partial field fails.
                __result = __currentIndex == __indexLimit;
            }
            else { 
                // Floats travel big-endian, so the bytes are reversed before BitConverter reads
                // them; this assumes a little-endian host.
                byte[] normalizedFieldBytes1 = new byte[] { __wireBytes[__currentIndex + 3], (__wireBytes[__currentIndex + 2]), (__wireBytes[__currentIndex + 1]), __wireBytes[__currentIndex] }; 
                level = System.BitConverter.ToSingle(normalizedFieldBytes1,0);
                __currentIndex +=4;
            if ((__currentIndex + 4) > __indexLimit) { 
                __result = __currentIndex == __indexLimit;
            }
            else { 
                // Any nonzero byte in the 4-byte slot reads as muted.
                mute = (((__wireBytes[__currentIndex] == 0) && (__wireBytes[__currentIndex+1] == 0) && (__wireBytes[__currentIndex+2] == 0) && (__wireBytes[__currentIndex+3] == 0)) == false);
                __currentIndex +=4;
            if ((__currentIndex + 4) > __indexLimit) { 
                __result = __currentIndex == __indexLimit;
            }
            else { 
                byte[] normalizedFieldBytes8 = new byte[] { __wireBytes[__currentIndex + 3], (__wireBytes[__currentIndex + 2]), (__wireBytes[__currentIndex + 1]), __wireBytes[__currentIndex] }; 
                minLevel = System.BitConverter.ToSingle(normalizedFieldBytes8,0);
                __currentIndex +=4;
            if ((__currentIndex + 4) > __indexLimit) { 
                __result = __currentIndex == __indexLimit;
            }
            else { 
                byte[] normalizedFieldBytes10 = new byte[] { __wireBytes[__currentIndex + 3], (__wireBytes[__currentIndex + 2]), (__wireBytes[__currentIndex + 1]), __wireBytes[__currentIndex] }; 
                maxLevel = System.BitConverter.ToSingle(normalizedFieldBytes10,0);
                __currentIndex +=4;
                __result = true;
            }

            }

            }

	        }

        }

        if (__result) {
            // Advancing by the declared size lets a longer struct from a newer sender be skipped
            // past cleanly.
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
        // BitConverter gives host byte order; writing index 3 first yields big-endian on a
        // little-endian host.
        byte[] normalizedFieldBytes1 = BitConverter.GetBytes(level); 
         __destination[__index++] = normalizedFieldBytes1[3];
         __destination[__index++] = (normalizedFieldBytes1[2]);
         __destination[__index++] = (normalizedFieldBytes1[1]);
         __destination[__index++] = (normalizedFieldBytes1[0]);

                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    // Booleans take a full 4-byte slot with the value in the last byte, matching
                    // the reader's any-nonzero test.
                    __destination[__index++]  = (mute == false ? (byte)0 : (byte)1); 
        byte[] normalizedFieldBytes8 = BitConverter.GetBytes(minLevel); 
         __destination[__index++] = normalizedFieldBytes8[3];
         __destination[__index++] = (normalizedFieldBytes8[2]);
         __destination[__index++] = (normalizedFieldBytes8[1]);
         __destination[__index++] = (normalizedFieldBytes8[0]);
        byte[] normalizedFieldBytes10 = BitConverter.GetBytes(maxLevel); 
         __destination[__index++] = normalizedFieldBytes10[3];
         __destination[__index++] = (normalizedFieldBytes10[2]);
         __destination[__index++] = (normalizedFieldBytes10[1]);
         __destination[__index++] = (normalizedFieldBytes10[0]);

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
        return new JsonObject {
         {"level",level},
         {"mute",mute},
         {"minLevel",minLevel},
         {"maxLevel",maxLevel}
        };
    }
    
    /// <summary>
    /// Sets the the data fields to that of the passed in value.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // A missing key or a non-numeric value throws.
        level = (float)(float)jvalue["level"];
        mute = (bool)jvalue["mute"];
        minLevel = (float)(float)jvalue["minLevel"];
        maxLevel = (float)(float)jvalue["maxLevel"];
    }


	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null) {
			return false;
		}
	    
		var valueToCompare = (PerChannelAttrs)__otherObj;

 		// Compared with float !=, so a NaN level never equals itself and two instances holding NaN
 		// are reported unequal.
 		if (this.level != valueToCompare.level) {
			return false;
		}
 		if (this.mute != valueToCompare.mute) {
			return false;
		}
 		if (this.minLevel != valueToCompare.minLevel) {
			return false;
		}
 		if (this.maxLevel != valueToCompare.maxLevel) {
			return false;
		}
 
 		return true;
	}

}
}
