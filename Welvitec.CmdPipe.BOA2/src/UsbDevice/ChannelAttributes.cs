using System;
using WelvitecNet;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
/// <summary>
///  ChannelAttributes value (read-only)
///  
///  
/// 
///  Fields:
///  audioOn - Not used
///  mute - True if muted
///  level - Level in dB
///  minLevel - Minimum level
///  maxLevel - Maximum level
///  
/// </summary>
public sealed class ChannelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private bool audioOn;                     /// Field: audioOn 
	private bool mute;                        /// Field: mute 
	private float level;                      /// Field: level 
	private float minLevel;                   /// Field: minLevel 
	private float maxLevel;                   /// Field: maxLevel 

	public ChannelAttributes(){
		audioOn                        = false;                        
		mute                           = false;                        
		level                          = 0f;                           
		minLevel                       = 0f;                           
		maxLevel                       = 0f;                           
	}


	/// Property - AudioOn 
    public bool AudioOn {
	    get { return audioOn; }
	    set { audioOn = value; }
    }

	/// Property - Mute 
    public bool Mute {
	    get { return mute; }
	    set { mute = value; }
    }

	/// Property - Level 
    public float Level {
	    get { return level; }
	    set { level = value; }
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
	    // 4-byte size prefix plus five 4-byte fields, one more than PerChannelAttrs because of
	    // audioOn in front.
	    get { return 24; }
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
        return typeof(ChannelAttributes);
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
            // Sizes of 4 or less, or past the limit, fail and leave the caller's index unmoved.
            if (__structSize <= 4 || ((__index + __structSize) > __indexLimit)) {                        
                return false;
            }  
            // Field reads stop at this struct's declared length.
            __indexLimit = __index + __structSize;
            // A struct may end after any whole field; the fields not reached keep their prior
            // values.
            if ((__currentIndex + 4) > __indexLimit) { 
                __result = __currentIndex == __indexLimit;
            }
            else { 
                // Any nonzero byte in the 4-byte slot reads as true.
                audioOn = (((__wireBytes[__currentIndex] == 0) && (__wireBytes[__currentIndex+1] == 0) && (__wireBytes[__currentIndex+2] == 0) && (__wireBytes[__currentIndex+3] == 0)) == false);
                __currentIndex +=4;
            if ((__currentIndex + 4) > __indexLimit) { 
                __result = __currentIndex == __indexLimit;
            }
            else { 
                mute = (((__wireBytes[__currentIndex] == 0) && (__wireBytes[__currentIndex+1] == 0) && (__wireBytes[__currentIndex+2] == 0) && (__wireBytes[__currentIndex+3] == 0)) == false);
                __currentIndex +=4;
            if ((__currentIndex + 4) > __indexLimit) { 
                __result = __currentIndex == __indexLimit;
            }
            else { 
                // Bytes are reversed from big-endian wire order before BitConverter reads them on
                // a little-endian host.
                byte[] normalizedFieldBytes3 = new byte[] { __wireBytes[__currentIndex + 3], (__wireBytes[__currentIndex + 2]), (__wireBytes[__currentIndex + 1]), __wireBytes[__currentIndex] }; 
                level = System.BitConverter.ToSingle(normalizedFieldBytes3,0);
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

        }

        if (__result) {
            // The index moves by the declared size, so unknown trailing fields are skipped.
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

                    // Field order must stay audioOn, mute, level, minLevel, maxLevel to match the
                    // reader.
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (audioOn == false ? (byte)0 : (byte)1); 

                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (byte)0;
                    __destination[__index++]  = (mute == false ? (byte)0 : (byte)1); 
        // Reversing BitConverter's output puts the float in big-endian order on a little-endian
        // host.
        byte[] normalizedFieldBytes3 = BitConverter.GetBytes(level); 
         __destination[__index++] = normalizedFieldBytes3[3];
         __destination[__index++] = (normalizedFieldBytes3[2]);
         __destination[__index++] = (normalizedFieldBytes3[1]);
         __destination[__index++] = (normalizedFieldBytes3[0]);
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
         {"audioOn",audioOn},
         {"mute",mute},
         {"level",level},
         {"minLevel",minLevel},
         {"maxLevel",maxLevel}
        };
    }
    
    /// <summary>
    /// Sets the the data fields to that of the passed in value.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // Every key must be present; a missing one throws.
        audioOn = (bool)jvalue["audioOn"];
        mute = (bool)jvalue["mute"];
        level = (float)(float)jvalue["level"];
        minLevel = (float)(float)jvalue["minLevel"];
        maxLevel = (float)(float)jvalue["maxLevel"];
    }


	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null) {
			return false;
		}
	    
		// A non-null object of another type throws InvalidCastException here.
		var valueToCompare = (ChannelAttributes)__otherObj;

 		if (this.audioOn != valueToCompare.audioOn) {
			return false;
		}
 		if (this.mute != valueToCompare.mute) {
			return false;
		}
 		// Float comparison uses !=, so NaN values never compare equal.
 		if (this.level != valueToCompare.level) {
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
