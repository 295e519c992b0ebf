using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ControllableLevelInterface;
using Welvitec.CmdPipe.BOA2.TEC1;
#pragma warning disable

namespace Welvitec.CmdPipe.BOA2.TEC1BlockInterface {

/// <summary>
/// Payload for alpha num keypad config
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	/// <summary>
	/// The wire header -- always the first member
	/// </summary>
	private readonly ConfigHeader hdr;

	/// <summary>
	/// Default constructor
	/// </summary>
	public Configuration()
	{	
		// hdr is created once and never replaced. Unpack and pack act on this same instance.
		hdr = new ConfigHeader();
		stationId = string.Empty;
		triggerSelectText = string.Empty;
		enabled = false;
		// A default instance carries INVALID_FONTSIZETYPE until it is set or unpacked.
		fontSize = FontSizeType.INVALID_FONTSIZETYPE;
		logicOutputCount = 0;
		// The list is owned here and exposed by reference. Callers edit it in place, and unpack
		// and FromJson add to it.
		controlItems = new List<ControlItemType>();
	}

	/// <summary>
	/// The accessor for the wire header member
	/// </summary>
	public ConfigHeader Hdr
	{
		get { return hdr; }
	}

	/// <summary>
	/// The accessor for the KR_stationIdNode
	/// </summary>
	public string StationId
	{
		get { return stationId; }
		set { stationId = value; }
	}

	/// <summary>
	/// The accessor for the KR_triggerSelectTextNode
	/// </summary>
	public string TriggerSelectText
	{
		get { return triggerSelectText; }
		set { triggerSelectText = value; }
	}

	/// <summary>
	/// The accessor for the KR_enabledNode
	/// </summary>
	public bool Enabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	/// <summary>
	/// The accessor for the KR_fontSizeNode
	/// </summary>
	public FontSizeType FontSize
	{
		get { return fontSize; }
		set { fontSize = value; }
	}

	/// <summary>
	/// The accessor for the KR_logicOutputCountNode
	/// </summary>
	public UInt32 LogicOutputCount
	{
		get { return logicOutputCount; }
		set { logicOutputCount = value; }
	}

	/// <summary>
	/// Accessor for the list of control items
	/// </summary>
	public List<ControlItemType> ControlItems
	{
		get { return this.controlItems; }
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
		get 
		{ 
			// 24 bytes are the fixed part. Each string adds a 4-byte length plus a zero
			// terminator, hence +5. The list adds a 4-byte count plus each item's size. For
			// example, stationId "AB" takes 4 + 2 + 1 = 7 bytes.
			return  24 +
					Encoding.UTF8.GetBytes(stationId).Length + 5  +
					Encoding.UTF8.GetBytes(triggerSelectText).Length + 5  +
					__MemberSizeHelper1(controlItems);
		}
	}

	/// <summary>
	/// Determine whether the size is constant
	/// </summary>
	public bool SizeIsConstant
	{
		// The size depends on the string lengths and the item count, so it must be recomputed
		// after any change.
		get { return false; }
	}

	/// <summary>
	/// Get the type of the wrapped data value
	/// </summary>
	public Type ValueType()
	{
		return typeof(Configuration);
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
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		// Decoding follows the same layout as TimeoutsType: the size header, then members in pack
		// order, with the limit narrowed to the struct end.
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
		  	 	__indexLimit = __index + structSize;
			}

			// decode the hdr member
			if(st_idx == __indexLimit)
			{
				// this is the case where it was constructed but never filled
				result = true;
				break;
			}
			if(!hdr.UnpackWireBytes(__wireBytes, ref st_idx, __indexLimit ) )
			{
				break;
			}

			// read in the stationId member
			if( st_idx + 4 > __indexLimit )
			{
				// a struct that ends exactly here is still valid
				result = (st_idx == __indexLimit);
				break;
			}
			// The length prefix includes the trailing zero. For "AB" the prefix is 3 and 2 bytes
			// are decoded.
			UInt32 tt_strSize = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                           __wireBytes[st_idx + 1] << 16 |
		        	                       __wireBytes[st_idx + 2] << 8 |
		            	                   __wireBytes[st_idx + 3]);
			st_idx += 4;
			if( st_idx + (long)tt_strSize > __indexLimit)
			{
				break;
			}
			// A length of 0 or 1 means no text, and the string becomes empty.
			if(tt_strSize > 1)
			{
				stationId = Encoding.UTF8.GetString(__wireBytes, st_idx,
			                         (int)(tt_strSize) - 1);
			}
			else
			{
				stationId = string.Empty;
			}
			// The index skips the full prefixed length, terminator included.
			st_idx += (int)(tt_strSize);

			// read in the triggerSelectText member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			UInt32 tt_strSize0 = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                           __wireBytes[st_idx + 1] << 16 |
		        	                       __wireBytes[st_idx + 2] << 8 |
		            	                   __wireBytes[st_idx + 3]);
			st_idx += 4;
			if( st_idx + (long)tt_strSize0 > __indexLimit)
			{
				break;
			}
			if(tt_strSize0 > 1)
			{
				triggerSelectText = Encoding.UTF8.GetString(__wireBytes, st_idx,
			                         (int)(tt_strSize0) - 1);
			}
			else
			{
				triggerSelectText = string.Empty;
			}
			st_idx += (int)(tt_strSize0);

			// read in the enabled member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			// Any nonzero byte in the 4-byte field reads as true. Packing writes only 0 or 1 in
			// the last byte.
			enabled =  (__wireBytes[st_idx] != 0 ||
		    	        __wireBytes[st_idx + 1] != 0 ||
		        	      __wireBytes[st_idx + 2] != 0 ||
		            	  __wireBytes[st_idx + 3] != 0);
			st_idx += 4;

			// read in the fontSize member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			// The raw value is cast without checking that it names a defined FontSizeType.
			fontSize = (FontSizeType)(__wireBytes[st_idx] << 24 |
		    	                       __wireBytes[st_idx + 1] << 16 |
		        	                   __wireBytes[st_idx + 2] << 8 |
		            	               __wireBytes[st_idx + 3]);
			st_idx += 4;

			// read in the logicOutputCount member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			logicOutputCount = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                         __wireBytes[st_idx + 1] << 16 |
		        	                     __wireBytes[st_idx + 2] << 8 |
		            	                 __wireBytes[st_idx + 3]);
			st_idx += 4;

			// decode the controlItems member
			if(st_idx == __indexLimit)
			{
				result = true;
				break;
			}
			// Decoded items are appended, so entries already in the list stay ahead of them.
			if(!__UnpackHelper1(__wireBytes, ref st_idx, __indexLimit, this.controlItems))
			{
				break;
			}

			// still here, so it worked
			result = true;
			break;
		}
		if(result)
		{
			__index = __index + structSize;		
		}
		return result;
	}

	/// <summary>
	/// Pack the value from this into a byte[]
	/// </summary>
	public byte[] PackWireBytes()
	{
		// WireByteSize is read once so the header and the buffer length match. The public overload
		// below reads it again.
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
		// The destination needs WireByteSize bytes free from __index. Strings are encoded again
		// here, and they must not change between sizing and packing.
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// write out the struct header
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);

		// write out the hdr member
		hdr.PackWireBytes(__destination, ref __index);

		// write out the stationId member
		byte[] __strValue = Encoding.UTF8.GetBytes(stationId);
		// The +1 counts the zero byte written after the text.
		int __strSize = __strValue.Length + 1;
		__destination[__index++] = (byte)(__strSize >> 24);
		__destination[__index++] = (byte)(__strSize >> 16);
		__destination[__index++] = (byte)(__strSize >> 8);
		__destination[__index++] = (byte)(__strSize);
		__strValue.CopyTo(__destination, __index);
		__index = __index + __strValue.Length;
		__destination[__index++] = 0;

		// write out the triggerSelectText member
		byte[] __strValue0 = Encoding.UTF8.GetBytes(triggerSelectText);
		int __strSize0 = __strValue0.Length + 1;
		__destination[__index++] = (byte)(__strSize0 >> 24);
		__destination[__index++] = (byte)(__strSize0 >> 16);
		__destination[__index++] = (byte)(__strSize0 >> 8);
		__destination[__index++] = (byte)(__strSize0);
		__strValue0.CopyTo(__destination, __index);
		__index = __index + __strValue0.Length;
		__destination[__index++] = 0;

		// write out the enabled member
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		// Only the low byte carries the flag, giving 00 00 00 01 for true.
		__destination[__index++] = (byte)((enabled == false) ? 0 : 1);

		// write out the fontSize member
		__destination[__index++] = (byte)((Int32)(fontSize) >> 24);
		__destination[__index++] = (byte)((Int32)(fontSize) >> 16);
		__destination[__index++] = (byte)((Int32)(fontSize) >> 8);
		__destination[__index++] = (byte)((Int32)(fontSize));

		// write out the logicOutputCount member
		__destination[__index++] = (byte)((logicOutputCount) >> 24);
		__destination[__index++] = (byte)((logicOutputCount) >> 16);
		__destination[__index++] = (byte)((logicOutputCount) >> 8);
		__destination[__index++] = (byte)(logicOutputCount);

		// write out the controlItems member
		__PackHelper1(this.controlItems, __destination, ref __index);

	}

	/// <summary>
	/// Convert this value to a JsonNode
	/// </summary>
	public JsonNode ToJson()
	{
		return new JsonObject() 
		{
			{"stationId", stationId},
			{"triggerSelectText", triggerSelectText},
			{"enabled", enabled},
			{"fontSize", fontSize.ToString()},
			{"logicOutputCount", logicOutputCount},
			{"controlItems", __ToJsonHelper1(this.controlItems)}
		};
	}

	/// <summary>
	/// Convert a JsonValue into an instance of this class
	/// </summary>
	public void FromJson(JsonNode jvalue)
	{
		stationId = (string)jvalue["stationId"];
		triggerSelectText = (string)jvalue["triggerSelectText"];
		enabled = (bool)jvalue["enabled"];
		// Enum.Parse accepts the name ToJson writes and also a numeric string. Any other text
		// throws.
		fontSize = (FontSizeType)Enum.Parse(typeof(FontSizeType), jvalue["fontSize"].ToString());
		logicOutputCount = (UInt32)jvalue["logicOutputCount"];
		// Items are appended to the current list, so FromJson on a used instance keeps the old
		// entries.
		__FromJsonHelper1(jvalue["controlItems"], this.controlItems);
	}

	private JsonNode __ToJsonHelper1(List<ControlItemType> __member)
	{
		JsonArray jArray = new JsonArray();
		foreach( var __listItem in __member)
		{
			jArray.Add( __listItem.ToJson() );
		}
		return jArray;
	}

	private void __FromJsonHelper1(JsonNode jvalue, List<ControlItemType> __l)
	{
		// controlItems must be a JSON array. Another node type throws on the cast.
		foreach( JsonNode __arrayItem in (JsonArray)jvalue)
		{
			ControlItemType __listItem = new ControlItemType();
			__listItem.FromJson( __arrayItem );
			__l.Add( __listItem );
		}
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
		// Another non-null type throws InvalidCastException rather than returning false.
		Configuration __otherStruct = (Configuration)__otherObj;

		// compare hdr
		if(!this.hdr.ValueEquals(__otherStruct.hdr) )
		{
			return false;
		}

		// compare stationId
		if(!(this.stationId == __otherStruct.stationId) )
		{
			return false;
		}

		// compare triggerSelectText
		if(!(this.triggerSelectText == __otherStruct.triggerSelectText) )
		{
			return false;
		}

		// compare enabled
		if(this.enabled != __otherStruct.enabled )
		{
			return false;
		}

		// compare fontSize
		if(this.fontSize != __otherStruct.fontSize)
		{
			return false;
		}

		// compare logicOutputCount
		if(this.logicOutputCount != __otherStruct.logicOutputCount )
		{
			return false;
		}

		// compare controlItems
		if(!__CompareHelper1(this.controlItems, __otherStruct.controlItems))
		{
			return false;
		}

		return true;
	}

	private int __MemberSizeHelper1(List<ControlItemType> __member)
	{
		// The 4 bytes hold the item count, so an empty list still costs 4 bytes.
		int __totalBytes = 4; // account for sequence size
		foreach(var __listItem in __member)
		{
			__totalBytes += __listItem.WireByteSize;
		}
		return __totalBytes;
	}

	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ControlItemType> __sequenceList)
	{
		while(true)
		{
			// Do we have enough bytes to decode the sequence size?
			if(__currentIndex + 4 > __indexLimit)
			{
				break;
			}

			// decode the number of items in this sequence
			uint __itemCount = (UInt32)(__wireBytes[__currentIndex] << 24 |
		   	                          __wireBytes[__currentIndex + 1] << 16 |
		    	                      __wireBytes[__currentIndex + 2] << 8 |
		        	                  __wireBytes[__currentIndex + 3]);
			__currentIndex += 4;

			// decode the items one by one
			for(int i = 0; i < __itemCount; i++)
			{
				var __listItem = new ControlItemType();

				// decode the next item in the sequence
				if(__currentIndex == __indexLimit)
				{
					return false;
				}
				else if(!__listItem.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
				{
					return false;
				}
				__sequenceList.Add(__listItem);
        	}
			// still here, so it worked
			return true;
		}
		return false;
	}

	/// <summary>
	/// The caller must have sized the destination with __MemberSizeHelper1.
	/// </summary>
	private void __PackHelper1(List<ControlItemType> __member, byte[] __destination, ref int __index)
	{
		__destination[__index++] = (byte)(__member.Count >> 24);
		__destination[__index++] = (byte)(__member.Count >> 16);
		__destination[__index++] = (byte)(__member.Count >> 8);
		__destination[__index++] = (byte)(__member.Count);
		foreach(var __listItem in __member)
		{
			__listItem.PackWireBytes(__destination, ref __index);
		}
	}

	/// <summary>
	/// Iterators advance in step, and a leftover element on either side means unequal.
	/// </summary>
	private bool __CompareHelper1(IEnumerable<ControlItemType> __item1, IEnumerable<ControlItemType> __item2)
	{
		using(var __item1Iterator = __item1.GetEnumerator())
		{
			using(var __item2Iterator = __item2.GetEnumerator())
			{
				while(__item1Iterator.MoveNext())
				{
					if(!__item2Iterator.MoveNext())
					{
						return false;
					}

					if(!__item1Iterator.Current.ValueEquals(__item2Iterator.Current))
					{
						return false;
					}
				}
				// True only when both sequences ran out together.
				return ! __item2Iterator.MoveNext();
			}
		}
	}


// Members
	private string stationId;
	private string triggerSelectText;
	private bool enabled;
	private FontSizeType fontSize;
	private UInt32 logicOutputCount;
	private readonly List<ControlItemType> controlItems;
}
} // namespace

#pragma warning restore
namespace Welvitec.CmdPipe.BOA2.TEC1BlockInterface {

public sealed class ControlItemType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	/// <summary>Default constructor</summary>
	public ControlItemType()
	{
		// An empty label packs as a length of 1 holding just the terminator.
		label = string.Empty;
		levelControl = new TargetLevelAttributeType();
		logicOutNode = 0;
	}

	/// <summary>
	/// The accessor for the KR_labelNode
	/// </summary>
	public string Label
	{
		get { return label; }
		set { label = value; }
	}

	/// <summary>
	/// Accessor for the level control target
	/// </summary>
	public TargetLevelAttributeType LevelControl
	{
		get { return this.levelControl; }
	}

	/// <summary>
	/// The accessor for the KR_logicOutNodeNode
	/// </summary>
	public UInt32 LogicOutNode
	{
		get { return logicOutNode; }
		set { logicOutNode = value; }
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
		get 
		{ 
			// 8 bytes are the struct header plus logicOutNode. The label adds its length, +4 for
			// the prefix and +1 for the terminator, and levelControl adds its own size.
			return  8 +
					Encoding.UTF8.GetBytes(label).Length + 5  +
					levelControl.WireByteSize;
		}
	}

	/// <summary>
	/// Determine whether the size is constant
	/// </summary>
	public bool SizeIsConstant
	{
		get { return false; }
	}

	/// <summary>
	/// Get the type of the wrapped data value
	/// </summary>
	public Type ValueType()
	{
		return typeof(ControlItemType);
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
		  	 	__indexLimit = __index + structSize;
			}

			// read in the label member
			if( st_idx + 4 > __indexLimit )
			{
				// a struct that ends exactly here is still valid
				result = (st_idx == __indexLimit);
				break;
			}
			UInt32 tt_strSize = (UInt32)(__wireBytes[st_idx] << 24 |
		    	                           __wireBytes[st_idx + 1] << 16 |
		        	                       __wireBytes[st_idx + 2] << 8 |
		            	                   __wireBytes[st_idx + 3]);
			st_idx += 4;
			if( st_idx + (long)tt_strSize > __indexLimit)
			{
				break;
			}
			if(tt_strSize > 1)
			{
				label = Encoding.UTF8.GetString(__wireBytes, st_idx,
			                         (int)(tt_strSize) - 1);
			}
			else
			{
				label = string.Empty;
			}
			st_idx += (int)(tt_strSize);

			// decode the levelControl member
			if(st_idx == __indexLimit)
			{
				result = true;
				break;
			}
			// levelControl reads within this item's limit, so it cannot consume bytes from the
			// next item.
			if(!levelControl.UnpackWireBytes(__wireBytes, ref st_idx, __indexLimit ) )
			{
				break;
			}

			// read in the logicOutNode member
			if( st_idx + 4 > __indexLimit )
			{
				result = (st_idx == __indexLimit);
				break;
			}
			logicOutNode = (UInt32)(__wireBytes[st_idx] << 24 |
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
			__index = __index + structSize;		
		}
		return result;
	}

	/// <summary>
	/// Pack the value from this into a byte[]
	/// </summary>
	public byte[] PackWireBytes()
	{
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
	/// The order here — header, label, levelControl, logicOutNode — must match UnpackWireBytes.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// write out the struct header
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);

		// write out the label member
		byte[] __strValue = Encoding.UTF8.GetBytes(label);
		int __strSize = __strValue.Length + 1;
		__destination[__index++] = (byte)(__strSize >> 24);
		__destination[__index++] = (byte)(__strSize >> 16);
		__destination[__index++] = (byte)(__strSize >> 8);
		__destination[__index++] = (byte)(__strSize);
		__strValue.CopyTo(__destination, __index);
		__index = __index + __strValue.Length;
		__destination[__index++] = 0;

		// write out the levelControl member

		levelControl.PackWireBytes(__destination, ref __index);

		// write out the logicOutNode member
		__destination[__index++] = (byte)((logicOutNode) >> 24);
		__destination[__index++] = (byte)((logicOutNode) >> 16);
		__destination[__index++] = (byte)((logicOutNode) >> 8);
		__destination[__index++] = (byte)(logicOutNode);

	}

	/// <summary>
	/// Convert this value to a JsonNode
	/// </summary>
	public JsonNode ToJson()
	{
		return new JsonObject() 
		{
			{"label", label},
			{"levelControl", levelControl.ToJson()},
			{"logicOutNode", logicOutNode}
		};
	}

	/// <summary>
	/// Convert a JsonValue into an instance of this class
	/// </summary>
	public void FromJson(JsonNode jvalue)
	{
		// A missing label key gives a null label, and WireByteSize would then fail when encoding
		// it.
		label = (string)jvalue["label"];
		levelControl.FromJson(jvalue["levelControl"]);
		logicOutNode = (UInt32)jvalue["logicOutNode"];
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
		ControlItemType __otherStruct = (ControlItemType)__otherObj;

		// compare label
		if(!(this.label == __otherStruct.label) )
		{
			return false;
		}

		// compare levelControl
		if(!this.levelControl.ValueEquals(__otherStruct.levelControl) )
		{
			return false;
		}

		// compare logicOutNode
		if(this.logicOutNode != __otherStruct.logicOutNode )
		{
			return false;
		}

		return true;
	}


// Members
	private string label;
	/// <summary>
	/// levelControl is readonly and filled in place by unpack and FromJson.
	/// </summary>
	private readonly TargetLevelAttributeType levelControl;
	private UInt32 logicOutNode;
}
} // namespace

#pragma warning restore
