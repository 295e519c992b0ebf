/*
 * Marshals a configuration made of a header and a list of per-channel level records, and each
 * record on its own, to and from a big-endian wire format and JSON. It also declares the block
 * type's attribute table. A Configuration packs a 4-byte total size, then the header, then a
 * 4-byte channel count followed by each PerChannelAttrs record, and each record carries its own
 * size prefix. Every unpack caps its reads at its own declared end and advances the caller's index
 * by that declared size. The block class only maps attribute IDs to names and value types, and
 * lists no services.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Collections.Generic;

using System;
using System.Text;

using System.Text.Json.Nodes;
using System.Diagnostics.CodeAnalysis;

// DO NOT CHANGE THE NAMESPACE
namespace Welvitec.CmdPipe.BOA2.VoIPTransmitInterface
{
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly ConfigHeader hdr;	
		private readonly List<PerChannelAttrs> channelAttrs;
			
		public Configuration ()
		{
			hdr = new ConfigHeader();
			channelAttrs = new List<PerChannelAttrs>();
		}

		public ConfigHeader Hdr { get { return hdr; } }
		public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

		/// <summary>
		/// Each channel takes 24 bytes, the same as PerChannelAttrs.WireByteSize. For 2 channels:
		/// 12 + 4 + 48 = 64.
		/// </summary>
		public Int32 WireByteSize { get { return (12+(((4+(channelAttrs.Count*24)))));} }
		public Boolean SizeIsConstant { get { return false; } }

		public Type ValueType() { return typeof(Configuration); }
		public Object AsValue() { return this; }
		public Boolean UnpackWireBytes(Byte[] __wireBytes)
		{
			Int32 __i = 0;
			return UnpackWireBytes(__wireBytes, ref __i, __wireBytes.Length);
		}
		public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
		{
			// The caller's index is updated only at End, and by the declared structSize, so bytes
			// past the last known member are skipped.
			Int32 index = __index;
			Int32 structSize = 0;
			Boolean __success = true;

			if (index + 4 > __indexLimit)
			{
				return false;
			}

			structSize = ((((0|__wireBytes[index++]) << 0x18) | (__wireBytes[index++] << 0x10) | (__wireBytes[index++] << 0x8) | __wireBytes[index++]));
			// The size counts its own 4 prefix bytes, so a value of 4 or less is treated as
			// malformed.
			if (structSize <= 4) return false;
			Int32 structSizeLimit = __index + structSize;

			if (structSizeLimit > __indexLimit) return false;
			// Narrowing the limit stops the header and channel readers from running into whatever
			// follows this struct.
			__indexLimit = structSizeLimit;			

			// Data that ends right after the prefix or the header is accepted, and the remaining
			// members keep their current values.
			if (index == __indexLimit) { goto End; }
			if (!hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit)) { __success = false; goto End; }
			if (index == __indexLimit) { goto End; }
			if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, channelAttrs)) { __success = false; goto End; }

		End:
			if (__success)
				__index += structSize;
			return __success;
		}

		public Byte[] PackWireBytes()
		{
			Int32 __size = WireByteSize;
			Byte[] dest = new Byte[__size];
			Int32 i = 0;
			PackWireBytes(dest, ref i, __size);
			return dest;
		}

		public void PackWireBytes(Byte[] __destination, ref Int32 __index)
		{
		    PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The order of the fields must match the order UnpackWireBytes reads them in: size,
		/// header, count, then channels.
		/// </summary>
		private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
		{
			__destination[__index++] = (Byte) (__structSize >> 24);
			__destination[__index++] = (Byte) (__structSize >> 16);
			__destination[__index++] = (Byte) (__structSize >> 8);
			__destination[__index++] = (Byte) __structSize;

			hdr.PackWireBytes(__destination, ref __index);
			__PackHelper1(channelAttrs, __destination, ref __index);
		}		
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["channelAttrs"] = __ToJsonHelper1(channelAttrs)
			};
		}

		public void FromJson (JsonNode jvalue)
		{
			// Each JSON entry is added to the current list, and the header is not touched. A
			// missing key makes the loop throw.
			__FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
		}
		private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member) {
			JsonArray __a = new JsonArray();
			foreach (PerChannelAttrs __o in __member){
				__a.Add(__o.ToJson());
			}
			return __a;
		}
		private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l) {
			foreach(JsonNode jo in (JsonArray)jvalue) {
				PerChannelAttrs __o = new PerChannelAttrs();
				__o.FromJson(jo); 
				__l.Add(__o);
			}
		}


		public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			// Passing an object of another type throws an invalid cast exception.
			Configuration __value = (Configuration) __otherObj;

			if (!hdr.ValueEquals(__value.hdr)) return false;
			if (!__CompareHelper1(channelAttrs, __value.channelAttrs)) return false;


			return true;
		}
		private Boolean __UnpackHelper1(Byte[] __wireBytes, ref Int32 __currentIndex, Int32 __indexLimit, List<PerChannelAttrs> __sequenceList)
		{
			Boolean success = true;

			if (__currentIndex + 4 > __indexLimit) return false;

			// The count is read big-endian as unsigned.
			UInt32 count = (UInt32) (((UInt32)(__wireBytes[__currentIndex + 0]) << 24) | ((UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((UInt32)(__wireBytes[__currentIndex + 2]) << 8) | (UInt32)(__wireBytes[__currentIndex + 3]));
			__currentIndex += 4;
			// Decoded entries are added after whatever the list already holds.
			PerChannelAttrs i;

			for(UInt32 __i = 0; __i < count; __i++) {
				i = new PerChannelAttrs();

				// Running out of bytes before the count is reached fails the whole unpack. Entries
				// already added stay in the list.
				if (__currentIndex == __indexLimit) {
					return false;
				}

				if (!i.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					return false;
				}
				__sequenceList.Add(i);
			}
			return success;
		}
		private void __PackHelper1(List<PerChannelAttrs> __member, Byte[] __destination, ref Int32 __index)
		{
			Int32 arrayCount = __member.Count;
			__destination[__index++] = (Byte) (arrayCount >> 24);
			__destination[__index++] = (Byte) (arrayCount >> 16);
			__destination[__index++] = (Byte) (arrayCount >> 8);
			__destination[__index++] = (Byte) arrayCount;
			foreach (PerChannelAttrs __o in __member)
			{
				__o.PackWireBytes(__destination, ref __index);
			}
		}
		/// <summary>
		/// The channel lists must have equal length and match element by element, in order.
		/// </summary>
		private Boolean __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
		{
			IEnumerator<PerChannelAttrs> enum1 = __item1.GetEnumerator();
			IEnumerator<PerChannelAttrs> enum2 = __item2.GetEnumerator();
			using (enum1) 
			using (enum2)
			{
				while (enum1.MoveNext())
				{
					if (!enum2.MoveNext()) return false;
					if (!enum1.Current.ValueEquals(enum2.Current)) return false;
				}
				return !enum2.MoveNext();
			}
		}
	}

	

	/// <summary>
	/// A single channel's level, mute flag, automatic-gain flag and level bounds, each stored on
	/// the wire as a 4-byte big-endian field after a 4-byte size prefix.
	/// </summary>
	public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private Single level;	
		private Boolean mute;	
		private Boolean agc;	
		private Single minLevel;	
		private Single maxLevel;	
			
		/// <summary>
		/// By default the bounds run from -100 to 0 and the level starts at 0.
		/// </summary>
		public PerChannelAttrs ()
		{
			level = (Single) 0;
			mute = (Boolean) false;
			agc = (Boolean) false;
			minLevel = (Single) (-100);
			maxLevel = (Single) 0;
		}

		public Single Level { get { return level; } set { level = value; } } 
		public Boolean Mute { get { return mute; } set { mute = value; } } 
		public Boolean Agc { get { return agc; } set { agc = value; } } 
		public Single MinLevel { get { return minLevel; } set { minLevel = value; } } 
		public Single MaxLevel { get { return maxLevel; } set { maxLevel = value; } } 

		/// <summary>
		/// The 24 bytes are a 4-byte size prefix plus five 4-byte fields.
		/// </summary>
		public Int32 WireByteSize { get { return 24;} }
		public Boolean SizeIsConstant { get { return true; } }

		public Type ValueType() { return typeof(PerChannelAttrs); }
		public Object AsValue() { return this; }
		public Boolean UnpackWireBytes(Byte[] __wireBytes)
		{
			Int32 __i = 0;
			return UnpackWireBytes(__wireBytes, ref __i, __wireBytes.Length);
		}
		public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
		{
			// Reading starts right after the prefix. The caller's index moves by structSize only
			// when the unpack succeeds.
			Int32 index = __index;
			Int32 structSize = 0;
			Boolean __success = true;

			if (index + 4 > __indexLimit)
			{
				return false;
			}

			structSize = ((((0|__wireBytes[index++]) << 0x18) | (__wireBytes[index++] << 0x10) | (__wireBytes[index++] << 0x8) | __wireBytes[index++]));
			if (structSize <= 4) return false;
			Int32 structSizeLimit = __index + structSize;

			if (structSizeLimit > __indexLimit) return false;
			__indexLimit = structSizeLimit;			

			// A short struct is accepted only if it ends on a field boundary. With a declared size
			// of 12, level and mute are read and the rest keep their values. With 14, after mute
			// the index is 12, 12 + 4 > 14 and 12 ≠ 14, so the unpack fails.
			if (index + 4 > __indexLimit) { __success = index == __indexLimit; goto End; }
			{
				// The wire bytes are reversed into host order. On a little-endian host this turns
				// the big-endian float back into the order BitConverter expects.
				Byte[] b = new Byte[4];
				b[0] = __wireBytes[index + 3];
				b[1] = __wireBytes[index + 2];
				b[2] = __wireBytes[index + 1];
				b[3] = __wireBytes[index + 0];
				level = (Single) BitConverter.ToSingle(b, 0);
			}
			index += 4;
			if (index + 4 > __indexLimit) { __success = index == __indexLimit; goto End; }
			// A flag is true if any of its four bytes is non-zero, so both 1 and 0x01000000 read
			// as true.
			mute = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
			index += 4;
			if (index + 4 > __indexLimit) { __success = index == __indexLimit; goto End; }
			agc = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
			index += 4;
			if (index + 4 > __indexLimit) { __success = index == __indexLimit; goto End; }
			{
				Byte[] b = new Byte[4];
				b[0] = __wireBytes[index + 3];
				b[1] = __wireBytes[index + 2];
				b[2] = __wireBytes[index + 1];
				b[3] = __wireBytes[index + 0];
				minLevel = (Single) BitConverter.ToSingle(b, 0);
			}
			index += 4;
			if (index + 4 > __indexLimit) { __success = index == __indexLimit; goto End; }
			{
				Byte[] b = new Byte[4];
				b[0] = __wireBytes[index + 3];
				b[1] = __wireBytes[index + 2];
				b[2] = __wireBytes[index + 1];
				b[3] = __wireBytes[index + 0];
				maxLevel = (Single) BitConverter.ToSingle(b, 0);
			}
			index += 4;

		End:
			if (__success)
				__index += structSize;
			return __success;
		}

		public Byte[] PackWireBytes()
		{
			Int32 __size = WireByteSize;
			Byte[] dest = new Byte[__size];
			Int32 i = 0;
			PackWireBytes(dest, ref i, __size);
			return dest;
		}

		public void PackWireBytes(Byte[] __destination, ref Int32 __index)
		{
		    PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The prefix written is the fixed 24, followed by the fields in the order UnpackWireBytes
		/// expects.
		/// </summary>
		private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
		{
			__destination[__index++] = (Byte) (__structSize >> 24);
			__destination[__index++] = (Byte) (__structSize >> 16);
			__destination[__index++] = (Byte) (__structSize >> 8);
			__destination[__index++] = (Byte) __structSize;

			{
				// BitConverter gives host-order bytes, and they are emitted last-first, so on a
				// little-endian host the float goes out most significant byte first.
				Byte[] b = BitConverter.GetBytes(level);
			__destination[__index++] = (Byte) b[3];
			__destination[__index++] = (Byte) b[2];
			__destination[__index++] = (Byte) b[1];
			__destination[__index++] = (Byte) b[0];
			}
			// Each flag is written as a 32-bit 0 or 1, most significant byte first.
			__destination[__index++] = (Byte) ((((UInt32)(mute ? 1 : 0)) >> 24) & 0xFF);
			__destination[__index++] = (Byte) ((((UInt32)(mute ? 1 : 0)) >> 16) & 0xFF);
			__destination[__index++] = (Byte) ((((UInt32)(mute ? 1 : 0)) >> 8) & 0xFF);
			__destination[__index++] = (Byte) (((UInt32)(mute ? 1 : 0)) & 0xFF);
			__destination[__index++] = (Byte) ((((UInt32)(agc ? 1 : 0)) >> 24) & 0xFF);
			__destination[__index++] = (Byte) ((((UInt32)(agc ? 1 : 0)) >> 16) & 0xFF);
			__destination[__index++] = (Byte) ((((UInt32)(agc ? 1 : 0)) >> 8) & 0xFF);
			__destination[__index++] = (Byte) (((UInt32)(agc ? 1 : 0)) & 0xFF);
			{
				Byte[] b = BitConverter.GetBytes(minLevel);
			__destination[__index++] = (Byte) b[3];
			__destination[__index++] = (Byte) b[2];
			__destination[__index++] = (Byte) b[1];
			__destination[__index++] = (Byte) b[0];
			}
			{
				Byte[] b = BitConverter.GetBytes(maxLevel);
			__destination[__index++] = (Byte) b[3];
			__destination[__index++] = (Byte) b[2];
			__destination[__index++] = (Byte) b[1];
			__destination[__index++] = (Byte) b[0];
			}
		}		
		/// <summary>
		/// The JSON keys must stay in step with those FromJson reads.
		/// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["level"] = level,
				["mute"] = mute,
				["agc"] = agc,
				["minLevel"] = minLevel,
				["maxLevel"] = maxLevel
			};
		}

		/// <summary>
		/// All five keys are read and overwrite the current values.
		/// </summary>
		public void FromJson (JsonNode jvalue)
		{
			level = (Single) jvalue["level"];
			mute = (Boolean) jvalue["mute"];
			agc = (Boolean) jvalue["agc"];
			minLevel = (Single) jvalue["minLevel"];
			maxLevel = (Single) jvalue["maxLevel"];
		}


		/// <summary>
		/// The floats are compared exactly, so a NaN level never equals anything, itself included.
		/// </summary>
		public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			PerChannelAttrs __value = (PerChannelAttrs) __otherObj;

			if (level != __value.level) return false;
			if (mute != __value.mute) return false;
			if (agc != __value.agc) return false;
			if (minLevel != __value.minLevel) return false;
			if (maxLevel != __value.maxLevel) return false;


			return true;
		}
	}

	/// <summary>
	/// Declares this block's type and its attribute table for the Block base class. There is no
	/// behaviour beyond these tables.
	/// </summary>
	public class VoIPTransmitBlock : Block
	{

		public override DSPBlockType BlockType { get; } = DSPBlockType.VOIP_TRANSMIT;

		/// <summary>
		/// Each key repeats the first constructor argument. Only k_config and k_numChannels pass 0
		/// as the fourth argument, and only k_muteInternal passes true as the last.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
		{
			{ 32768,
				new AttributeInformation(
					32768,
					"k_config", 
					typeof(Configuration),
					0,
					true, //live
					true, 
					false
				)
			},
			{ 32769,
					new AttributeInformation(
					32769,
					"k_numChannels", 
					typeof(UInt32Attribute),
					0,
					true, //live
					false, 
					false
				)
			},
			{ 32770,
					new AttributeInformation(
					32770,
					"k_level", 
					typeof(FloatAttribute),
					1,
					true, //live
					true, 
					false
				)
			},
			{ 32771,
					new AttributeInformation(
					32771,
					"k_mute", 
					typeof(BoolAttribute),
					1,
					true, //live
					true, 
					false
				)
			},
			{ 32772,
					new AttributeInformation(
					32772,
					"k_levelPercent", 
					typeof(FloatAttribute),
					1,
					true, //live
					true, 
					false
				)
			},
			{ 32773,
					new AttributeInformation(
					32773,
					"k_minLevel", 
					typeof(FloatAttribute),
					1,
					true, //live
					true, 
					false
				)
			},
			{ 32774,
					new AttributeInformation(
					32774,
					"k_maxLevel", 
					typeof(FloatAttribute),
					1,
					true, //live
					true, 
					false
				)
			},
			{ 32775,
					new AttributeInformation(
					32775,
					"k_levelMinMax", 
					typeof(LevelMinMax),
					1,
					true, //live
					true, 
					false
				)
			},
			{ 32776,
					new AttributeInformation(
					32776,
					"k_muteInternal", 
					typeof(BoolAttribute),
					1,
					true, //live
					true, 
					true
				)
			}};

		/// <summary>
		/// No services are declared, so the table is empty.
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
		{
		};

	}

}
