using System;
using System.Text.Json.Nodes;
#pragma warning disable

namespace Welvitec.CmdPipe.BOA2.TEC1 {
/// <summary>
/// This struct is used in the TEC1 alphanumeric keypad block to 
/// store various levels of session timeout, specifically 
/// lock, dim, and sleep.
/// </summary>
public sealed class TimeoutsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	/// <summary>Default constructor</summary>
	public TimeoutsType()
	{
		// A fresh instance packs as three zero timeouts in 16 bytes.
		lockTimeoutSecs = 0;
		dimTimeoutSecs = 0;
		sleepTimeoutSecs = 0;
	}

	/// <summary>
	/// The accessor for the KR_lockTimeoutSecsNode
	/// </summary>
	public UInt32 LockTimeoutSecs
	{
		get { return lockTimeoutSecs; }
		set { lockTimeoutSecs = value; }
	}

	/// <summary>
	/// The accessor for the KR_dimTimeoutSecsNode
	/// </summary>
	public UInt32 DimTimeoutSecs
	{
		get { return dimTimeoutSecs; }
		set { dimTimeoutSecs = value; }
	}

	/// <summary>
	/// The accessor for the KR_sleepTimeoutSecsNode
	/// </summary>
	public UInt32 SleepTimeoutSecs
	{
		get { return sleepTimeoutSecs; }
		set { sleepTimeoutSecs = value; }
	}


/********************************************************************
 ********************************************************************
 **
 ** STEP 3 - Hide all the nitty gritty details from the user
 **
 ** Implementation of the IBAWireStructMarshalingClass and 
 ** IBAObjectClass interfaces (Part II)
 **
 ********************************************************************
 ********************************************************************/

	/// <summary>
	/// Get the size, in bytes, of this type on the wire
	/// </summary>
	public int WireByteSize
	{
		// 4-byte struct header plus three 4-byte timeouts: 4 + 3*4 = 16. This must change together
		// with PackWireBytes if a member is added.
		get { return 16; }
	}

	/// <summary>
	/// Determine whether the size is constant
	/// </summary>
	public bool SizeIsConstant
	{
		get { return true; }
	}

	/// <summary>
	/// Get the type of the wrapped data value
	/// </summary>
	public Type ValueType()
	{
		return typeof(TimeoutsType);
	}

	/// <summary>
	/// Get the value of this container
	/// </summary>
	public object AsValue()
	{
		return this;
	}
/********************************************************************
 ********************************************************************
 **
 ** STEP 3 - Hide all the nitty gritty details from the user
 **
 ** Implementation of the JSonClass interface (Part III)
 **
 ** Used for marshaling to/from IPC pipe
 **
 ********************************************************************
 ********************************************************************/

	/// <summary>
	/// Unpack this value from a byte[]
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int __index = 0;
		return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// Unpack this value from a byte[]
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,  int __indexLimit)
	{
		// st_idx walks the members, while __index stays at the struct start until the end, so the
		// caller's position moves only on success.
		int st_idx = __index;
        int structSize = 0;
		bool result = false;

        while(true) // Dummy loop to provide a break jump
		{
			// Are there enough bytes to decode the next segment header?
			if (st_idx + 4 > __indexLimit)
			{
				break;
			}

            // The struct size counts its own 4-byte header. A value with the top bit set reads as
            // negative and is rejected by the check below.
            structSize = (Int32)(__wireBytes[st_idx] << 24 |
			                     __wireBytes[st_idx + 1] << 16 |
		    	                 __wireBytes[st_idx + 2] << 8 |
		        	             __wireBytes[st_idx + 3]);
	    	st_idx += 4;

			// Check to see whether enough memory is available to decode the whole struct
			if ( structSize <= 4  ||
			     (__index + structSize) > __indexLimit )
			{
				break;
			}
		  	else
			{
		  	 	// Narrowing the limit to this struct's end stops member reads from running into
		  	 	// the bytes that follow it.
		  	 	__indexLimit = __index + structSize;
			}

			// read in the lockTimeoutSecs member
			if( st_idx + 4 > __indexLimit )
			{
				// a struct that ends exactly here is still valid
				result = (st_idx == __indexLimit);
				break;
			}
			// A struct that ends before a member leaves that member at its previous value rather
			// than resetting it.
			lockTimeoutSecs = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                       __wireBytes[st_idx + 1] << 16 |
		        	                   __wireBytes[st_idx + 2] << 8 |
		            	               __wireBytes[st_idx + 3]);
			st_idx += 4;

			// read in the dimTimeoutSecs member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			dimTimeoutSecs = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                      __wireBytes[st_idx + 1] << 16 |
		        	                  __wireBytes[st_idx + 2] << 8 |
		            	              __wireBytes[st_idx + 3]);
			st_idx += 4;

			// read in the sleepTimeoutSecs member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			sleepTimeoutSecs = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                       __wireBytes[st_idx + 1] << 16 |
		        	                   __wireBytes[st_idx + 2] << 8 |
		            	               __wireBytes[st_idx + 3]);
			st_idx += 4;

			// still here, so it worked
			result = true;
			break;
		}
		if(result)
		{
			// The caller's index moves by the declared size, not by st_idx, so any trailing bytes
			// a newer sender appends are skipped.
			__index = __index + structSize;		
		}
		return result;
	}

	/// <summary>
	/// Pack the value from this into a byte[]
	/// </summary>
	public byte[] PackWireBytes()
	{
		// The header written is the value of WireByteSize, so the buffer length and the header
		// always agree.
		int structSize = WireByteSize;
        byte[] buf = new byte[structSize];
        int bufIndex = 0;
		PackWireBytes(buf, ref bufIndex, structSize);
		return buf;
	}

	/// <summary>
	/// Pack the value from this into a byte[]
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// The destination must have WireByteSize bytes free from __index. Nothing here checks the
	/// bounds, and a short array throws IndexOutOfRangeException partway through.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// write out the struct header
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);

		// write out the lockTimeoutSecs member
		__destination[__index++] = (byte)((lockTimeoutSecs) >> 24);
		__destination[__index++] = (byte)((lockTimeoutSecs) >> 16);
		__destination[__index++] = (byte)((lockTimeoutSecs) >> 8);
		__destination[__index++] = (byte)(lockTimeoutSecs);

		// write out the dimTimeoutSecs member
		__destination[__index++] = (byte)((dimTimeoutSecs) >> 24);
		__destination[__index++] = (byte)((dimTimeoutSecs) >> 16);
		__destination[__index++] = (byte)((dimTimeoutSecs) >> 8);
		__destination[__index++] = (byte)(dimTimeoutSecs);

		// write out the sleepTimeoutSecs member
		__destination[__index++] = (byte)((sleepTimeoutSecs) >> 24);
		__destination[__index++] = (byte)((sleepTimeoutSecs) >> 16);
		__destination[__index++] = (byte)((sleepTimeoutSecs) >> 8);
		__destination[__index++] = (byte)(sleepTimeoutSecs);

	}

	/// <summary>
	/// Convert this value to a JsonNode
	/// </summary>
	public JsonNode ToJson()
	{
		return new JsonObject() 
		{
			{"lockTimeoutSecs", lockTimeoutSecs},
			{"dimTimeoutSecs", dimTimeoutSecs},
			{"sleepTimeoutSecs", sleepTimeoutSecs}
		};
	}

	/// <summary>
	/// Convert a JsonValue into an instance of this class
	/// </summary>
	public void FromJson(JsonNode jvalue)
	{
		// The JSON must hold all three keys with values that fit in UInt32, or the cast throws.
		lockTimeoutSecs = (UInt32)jvalue["lockTimeoutSecs"];
		dimTimeoutSecs = (UInt32)jvalue["dimTimeoutSecs"];
		sleepTimeoutSecs = (UInt32)jvalue["sleepTimeoutSecs"];
	}

	/// <summary>
	/// Compare two IBAWireStructMarshalingClass objects for data equality
	/// </summary>
	public bool ValueEquals( IBAWireStructMarshalingClass __otherObj )
	{
		if(__otherObj == null)
		{
			return false;
		}
		// A non-null argument of another type throws InvalidCastException rather than returning
		// false.
		TimeoutsType __otherStruct = (TimeoutsType)__otherObj;

		if( this.lockTimeoutSecs != __otherStruct.lockTimeoutSecs )
		{
			return false;
		}

		if( this.dimTimeoutSecs != __otherStruct.dimTimeoutSecs )
		{
			return false;
		}

		if( this.sleepTimeoutSecs != __otherStruct.sleepTimeoutSecs )
		{
			return false;
		}

		return true;
	}


// Members
	private UInt32 lockTimeoutSecs;
	private UInt32 dimTimeoutSecs;
	private UInt32 sleepTimeoutSecs;
}
} // namespace

#pragma warning restore
