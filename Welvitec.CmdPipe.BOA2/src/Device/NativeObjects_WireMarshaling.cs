/*
 * Converts a device description tree to and from a length-prefixed big-endian byte format and to
 * and from JSON, and compares two trees by value. DeviceInfo holds a schema version, several
 * nested sub-records and two lists, while DiscoveredExpandersInfo and DiscoveredRemotesInfo each
 * wrap a single list; all three follow the same pattern. Every record on the wire starts with a
 * 4-byte size that counts the header itself, and every list starts with a 4-byte element count, so
 * WireByteSize must agree exactly with what PackWireBytes writes. Unpacking walks the members in a
 * fixed order, narrowing the readable range to each record's declared size, and JSON conversion
 * walks the same members under keys named after the fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
	/// <summary>
	/// Top-level record: a 4-byte size, a 4-byte schema version, then seven nested records, two
	/// counted lists and one more nested record, in exactly the order PackWireBytes writes them.
	/// </summary>
	public sealed class DeviceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The only member that is a plain value; it sits right after the size header on the wire.
		/// </summary>
		private	uint schemaVersion;
		/// <summary>
		/// All object members are readonly and created once, so UnpackWireBytes and FromJson fill
		/// them in place and references handed out by the properties stay valid across reloads.
		/// </summary>
		private readonly ThisDeviceInfo	myDeviceInfo;
		private readonly SystemInfo	mySystemInfo;
		private readonly NetworkInfoType	myNetworkInfo;
		private readonly IOCardInfo	myIOCardInfo;
		private readonly DSPCardInfo	myDSPCardInfo;
		private readonly DiscoveredExpandersInfo	myDiscoveredExpanders;
		private readonly DiscoveredRemotesInfo	myDiscoveredRemotes;
		/// <summary>
		/// On the wire this list is a 4-byte count followed by each indicator's own self-sized
		/// encoding.
		/// </summary>
		private readonly List<Faults.Indicator_data> myFaultIndicators;
		private readonly List<CapabilityPair> myCapabilities;
		private readonly WorkplaceInfo	myWorkplaceInfo;
		
		/// <summary>
		/// Every member starts empty rather than null, so packing, JSON output and comparison can
		/// run on a fresh instance; schemaVersion starts at 0.
		/// </summary>
		public DeviceInfo()
		{
			schemaVersion = 0;
			myDeviceInfo = new ThisDeviceInfo();
			mySystemInfo = new SystemInfo();
			myNetworkInfo = new NetworkInfoType();
			myIOCardInfo = new IOCardInfo();
			myDSPCardInfo = new DSPCardInfo();
			myDiscoveredExpanders = new DiscoveredExpandersInfo();
			myDiscoveredRemotes = new DiscoveredRemotesInfo();
			myFaultIndicators = new List<Faults.Indicator_data>();
			myCapabilities = new List<CapabilityPair>();
			myWorkplaceInfo = new WorkplaceInfo();
		}

		/// <summary>
		/// SchemaVersion is the only settable property; everything else is changed by editing the
		/// returned objects.
		/// </summary>
		public uint SchemaVersion
		{
			get { return schemaVersion; }
			set { schemaVersion = value; }
		}
			
		/// <summary>
		/// These getters return the live members, so edits made through them change what is packed
		/// and compared next.
		/// </summary>
		public ThisDeviceInfo MyDeviceInfo
		{
			get { return myDeviceInfo; }
		}
		
		public SystemInfo MySystemInfo
		{
			get { return mySystemInfo; }
		}
		
		public NetworkInfoType MyNetworkInfo
		{
			get { return myNetworkInfo; }
		}
		
		public IOCardInfo MyIOCardInfo
		{
			get { return myIOCardInfo; }
		}
		
		public DSPCardInfo MyDSPCardInfo
		{
			get { return myDSPCardInfo; }
		}
		
		public DiscoveredExpandersInfo MyDiscoveredExpanders
		{
			get { return myDiscoveredExpanders; }
		}
		
		public DiscoveredRemotesInfo MyDiscoveredRemotes
		{
			get { return myDiscoveredRemotes; }
		}
		
		public List<Faults.Indicator_data> MyFaultIndicators
		{
			get { return myFaultIndicators; }
		}
		
		public List<CapabilityPair> MyCapabilities
		{
			get { return myCapabilities; }
		}
		
		public WorkplaceInfo MyWorkplaceInfo
		{
			get { return myWorkplaceInfo; }
		}
		
		/// <summary>
		/// 8 covers the size header plus schemaVersion. Each list adds a 4-byte count plus its
		/// elements; capabilities are counted at 12 bytes each, so 3 capabilities add 4 + 36 = 40.
		/// The sum is recomputed on every read and walks the fault list each time.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return (8 + myDeviceInfo.WireByteSize + mySystemInfo.WireByteSize + myNetworkInfo.WireByteSize + myIOCardInfo.WireByteSize + myDSPCardInfo.WireByteSize + myDiscoveredExpanders.WireByteSize + myDiscoveredRemotes.WireByteSize + __MemberSizeHelper1(myFaultIndicators) + (4 + (myCapabilities.Count * 12)) + myWorkplaceInfo.WireByteSize);
			}
		}
			
		/// <summary>
		/// The size depends on list lengths, so it is never constant.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return false; }
		}
		
		public System.Type ValueType()
		{
			return typeof(DeviceInfo);
		}	

		public object AsValue()
		{
			return this;
		}	
		
		/// <summary>
		/// Reads from the start of the array and allows the whole array; bytes beyond the declared
		/// record size are left unread.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int currentIndex = 0;
			return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
		}
		
		/// <summary>
		/// Reads one record starting at __index without passing __indexLimit. On success __index
		/// moves by the declared size rather than by the bytes consumed, so trailing fields this
		/// code doesn't read are skipped. On failure __index is unchanged, although members read
		/// before the failure keep their new values.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int currentIndex = __index;
			int structSize = 0;
			bool unpackSuccessful = true;

			if (currentIndex + 4 <= __indexLimit)
			{
				// Big-endian: bytes 00 00 00 2C give 44. A first byte of 0x80 or more yields a
				// negative int, which the next check rejects.
				structSize = ((int)__wireBytes[currentIndex] << 24) | ((int)__wireBytes[currentIndex + 1] << 16) | ((int)__wireBytes[currentIndex + 2] << 8)| (int)__wireBytes[currentIndex + 3];
				currentIndex = currentIndex + 4;

				// The size must exceed the 4-byte header and fit inside the caller's range; with
				// __index 10, size 44 and limit 50, 10 + 44 = 54 > 50 fails.
				if ((structSize <= 4) || ((__index+structSize) > __indexLimit))
					unpackSuccessful = false;
				else
				{
					// Narrowing the limit to this record's end keeps nested readers from consuming
					// bytes that belong to whatever follows.
					__indexLimit = __index + structSize;

					// With sizes 5 to 7 there is no room for the schema version, and the else
					// branch fails because currentIndex (__index + 4) is still short of the limit.
					if (currentIndex + 4 <= __indexLimit)
					{
						// The version is stored as read; nothing here branches on it.
						schemaVersion = ((uint)__wireBytes[currentIndex] << 24) | ((uint)__wireBytes[currentIndex + 1] << 16) | ((uint)__wireBytes[currentIndex + 2] << 8)| (uint)__wireBytes[currentIndex + 3];
						currentIndex = currentIndex + 4;

						// After each member, landing exactly on the limit ends the read
						// successfully and the remaining members keep their current values, so a
						// record that stops after any member still unpacks.
						if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myDeviceInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!mySystemInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myNetworkInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myIOCardInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myDSPCardInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myDiscoveredExpanders.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myDiscoveredRemotes.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, myFaultIndicators))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, myCapabilities))
							unpackSuccessful = false;
						else if (currentIndex == __indexLimit)
							unpackSuccessful = true;
						else if (!myWorkplaceInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
							unpackSuccessful = false;
					}
					else
						unpackSuccessful = (currentIndex == __indexLimit);
				}
			}
			else
				unpackSuccessful = false;

			// Skipping by structSize keeps the caller's position aligned with the next record even
			// if this one held extra bytes.
			if (unpackSuccessful)
				__index = __index + structSize;

			return unpackSuccessful;
		}
		
		/// <summary>
		/// Allocates exactly WireByteSize bytes, which the private overload fills completely.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			
			int __index = 0;
			PackWireBytes(__wireBytes, ref __index, __structSize);
			
			return __wireBytes;
		}

		/// <summary>
		/// Writes into the caller's buffer at __index, which must have WireByteSize bytes free or
		/// array indexing throws IndexOutOfRangeException; __index ends just past the record.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		
		/// <summary>
		/// Member order here must match UnpackWireBytes and the terms of WireByteSize; reordering
		/// one without the others shifts every following field.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
				
			__destination[__index++] = (byte)(schemaVersion >> 24);
			__destination[__index++] = (byte)(schemaVersion >> 16);
			__destination[__index++] = (byte)(schemaVersion >> 8);
			__destination[__index++] = (byte)(schemaVersion);

			myDeviceInfo.PackWireBytes(__destination, ref __index);
			mySystemInfo.PackWireBytes(__destination, ref __index);
			myNetworkInfo.PackWireBytes(__destination, ref __index);
			myIOCardInfo.PackWireBytes(__destination, ref __index);
			myDSPCardInfo.PackWireBytes(__destination, ref __index);
			myDiscoveredExpanders.PackWireBytes(__destination, ref __index);
			myDiscoveredRemotes.PackWireBytes(__destination, ref __index);
			__PackHelper1(myFaultIndicators, __destination, ref __index);
			__PackHelper2(myCapabilities, __destination, ref __index);
			myWorkplaceInfo.PackWireBytes(__destination, ref __index);
		}
		
		/// <summary>
		/// Keys are the field names; FromJson reads back the same keys.
		/// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				{ "schemaVersion", JsonValue.Create(schemaVersion) },
				{ "myDeviceInfo", myDeviceInfo.ToJson() },
				{ "mySystemInfo", mySystemInfo.ToJson() },
				{ "myNetworkInfo", myNetworkInfo.ToJson() },
				{ "myIOCardInfo", myIOCardInfo.ToJson() },
				{ "myDSPCardInfo", myDSPCardInfo.ToJson() },
				{ "myDiscoveredExpanders", myDiscoveredExpanders.ToJson() },
				{ "myDiscoveredRemotes", myDiscoveredRemotes.ToJson() },
				{ "myFaultIndicators", __ToJsonHelper1(myFaultIndicators) },
				{ "myCapabilities", __ToJsonHelper2(myCapabilities) },
				{ "myWorkplaceInfo", myWorkplaceInfo.ToJson() }		
			};
		}
		
		/// <summary>
		/// Every key is expected to be present. The lists are appended to, so calling this on an
		/// instance that already holds elements adds to them.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			schemaVersion = (uint)jvalue["schemaVersion"];
			myDeviceInfo.FromJson(jvalue["myDeviceInfo"]);
			mySystemInfo.FromJson(jvalue["mySystemInfo"]);
			myNetworkInfo.FromJson(jvalue["myNetworkInfo"]);
			myIOCardInfo.FromJson(jvalue["myIOCardInfo"]);
			myDSPCardInfo.FromJson(jvalue["myDSPCardInfo"]);
			myDiscoveredExpanders.FromJson(jvalue["myDiscoveredExpanders"]);
			myDiscoveredRemotes.FromJson(jvalue["myDiscoveredRemotes"]);
			__FromJsonHelper1(jvalue["myFaultIndicators"], myFaultIndicators);
			__FromJsonHelper2(jvalue["myCapabilities"], myCapabilities);
			myWorkplaceInfo.FromJson(jvalue["myWorkplaceInfo"]);
		}

		/// <summary>
		/// Builds a JSON array with one entry per element, in list order.
		/// </summary>
		private JsonNode __ToJsonHelper1(List<Faults.Indicator_data> __member)
		{
			JsonArray arrRet = new JsonArray();
			foreach (Faults.Indicator_data value in __member)
				arrRet.Add(value.ToJson());
			return arrRet;
		}
		private JsonNode __ToJsonHelper2(List<CapabilityPair> __member)
		{
			JsonArray arrRet = new JsonArray();
			foreach (CapabilityPair value in __member)
				arrRet.Add(value.ToJson());
			return arrRet;
		}

		/// <summary>
		/// Each array entry becomes a new default-constructed element filled by its own FromJson,
		/// then appended.
		/// </summary>
		private void __FromJsonHelper1(JsonNode jvalue, List<Faults.Indicator_data> __l)
		{
			foreach(JsonNode value in (JsonArray)jvalue)
			{
				Faults.Indicator_data marshalObj = new Faults.Indicator_data();
				marshalObj.FromJson(value);
				__l.Add(marshalObj);
			}
		}
		private void __FromJsonHelper2(JsonNode jvalue, List<CapabilityPair> __l)
		{
			foreach(JsonNode value in (JsonArray)jvalue)
			{
				CapabilityPair marshalObj = new CapabilityPair();
				marshalObj.FromJson(value);
				__l.Add(marshalObj);
			}
		}

		/// <summary>
		/// Null gives false; any other type fails the cast with InvalidCastException. Members are
		/// compared in wire order and the first mismatch returns false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			
			DeviceInfo that = (DeviceInfo)__otherObj;
			
			if (schemaVersion != that.schemaVersion)
				return false;
			if (!myDeviceInfo.ValueEquals(that.myDeviceInfo))
				return false;
			if (!mySystemInfo.ValueEquals(that.mySystemInfo))
				return false;
			if (!myNetworkInfo.ValueEquals(that.myNetworkInfo))
				return false;
			if (!myIOCardInfo.ValueEquals(that.myIOCardInfo))
				return false;
			if (!myDSPCardInfo.ValueEquals(that.myDSPCardInfo))
				return false;
			if (!myDiscoveredExpanders.ValueEquals(that.myDiscoveredExpanders))
				return false;
			if (!myDiscoveredRemotes.ValueEquals(that.myDiscoveredRemotes))
				return false;
			if (!__CompareHelper1(myFaultIndicators, that.myFaultIndicators))
				return false;
			if (!__CompareHelper2(myCapabilities, that.myCapabilities))
				return false;
			if (!myWorkplaceInfo.ValueEquals(that.myWorkplaceInfo))
				return false;
			
			return true;
		}
		
		/// <summary>
		/// A 4-byte count plus each element's own size; two indicators of 20 and 24 bytes give 4 +
		/// 44 = 48.
		/// </summary>
		private int __MemberSizeHelper1(List<Faults.Indicator_data> __member)
		{
			int __roSize = 4;
			foreach(Faults.Indicator_data marshalObj in __member)
				__roSize += marshalObj.WireByteSize;
			return __roSize;
		}
		/// <summary>
		/// Reads a 4-byte count, then that many indicators. Fails if fewer than 4 bytes remain for
		/// the count or if an element can't be read; elements added before a failure stay in the
		/// list.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Faults.Indicator_data> __sequenceList)
		{
			bool unpackSuccessful = true;
			if ((__currentIndex + 4) <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8)| (uint)__wireBytes[__currentIndex + 3];
				__currentIndex = __currentIndex + 4;
				// The int counter is compared against a uint, so both widen to long and a huge
				// count cannot wrap; the limit checks below end the loop first.
				for(int __i = 0; __i < __length; __i++)
				{
					Faults.Indicator_data marshalObj = new Faults.Indicator_data();
					// Reaching the limit with elements still owed means the count claimed more
					// than the record holds.
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					if (!marshalObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}
					__sequenceList.Add(marshalObj);
				}
				return unpackSuccessful;
			}
			return false;
		}
		/// <summary>
		/// Same scheme for capabilities; each element's own reader decides how many bytes it takes,
		/// independent of the 12 bytes WireByteSize assumes.
		/// </summary>
		private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<CapabilityPair> __sequenceList)
		{
			bool unpackSuccessful = true;
			if ((__currentIndex + 4) <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8)| (uint)__wireBytes[__currentIndex + 3];
				__currentIndex = __currentIndex + 4;
				for(int __i = 0; __i < __length; __i++)
				{
					CapabilityPair marshalObj = new CapabilityPair();
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					if (!marshalObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}
					__sequenceList.Add(marshalObj);
				}
				return unpackSuccessful;
			}
			return false;
		}

		/// <summary>
		/// Writes the count big-endian, then each indicator in list order, matching
		/// __UnpackHelper1.
		/// </summary>
		private void __PackHelper1(List<Faults.Indicator_data> __member, byte[] __destination, ref int __index)
		{
			int __length = __member.Count;
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)(__length);
			foreach (Faults.Indicator_data marshalObj in __member)
			{
				marshalObj.PackWireBytes(__destination, ref __index);
			}
		}
		/// <summary>
		/// Count then elements, as __UnpackHelper2 expects.
		/// </summary>
		private void __PackHelper2(List<CapabilityPair> __member, byte[] __destination, ref int __index)
		{
			int __length = __member.Count;
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)(__length);
			foreach (CapabilityPair marshalObj in __member)
			{
				marshalObj.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Steps both sequences together. Lists of lengths 2 and 3 with equal first two elements
		/// leave __e2 able to move once more, so the result is false; order matters.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<Faults.Indicator_data> __item1, IEnumerable<Faults.Indicator_data> __item2)
		{
			using(var __e1 = __item1.GetEnumerator())
			using(var __e2 = __item2.GetEnumerator())
			{
				while(__e1.MoveNext())
				{
					if (!__e2.MoveNext())
						return false;
					if (!__e1.Current.ValueEquals(__e2.Current))
						return false;
				}
				return !__e2.MoveNext();
			}
		}
		/// <summary>
		/// Same lockstep comparison for capabilities.
		/// </summary>
		private bool __CompareHelper2(IEnumerable<CapabilityPair> __item1, IEnumerable<CapabilityPair> __item2)
		{
			using(var __e1 = __item1.GetEnumerator())
			using(var __e2 = __item2.GetEnumerator())
			{
				while(__e1.MoveNext())
				{
					if (!__e2.MoveNext())
						return false;
					if (!__e1.Current.ValueEquals(__e2.Current))
						return false;
				}
				return !__e2.MoveNext();
			}
		}
	}

	/// <summary>
	/// Record holding one list of expanders: a 4-byte size, then a 4-byte count and the elements.
	/// </summary>
	public sealed class DiscoveredExpandersInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly List<ExpanderInfo> discoveredExpanders;
		
		public DiscoveredExpandersInfo()
		{
			discoveredExpanders = new List<ExpanderInfo>();
		}

		public List<ExpanderInfo> DiscoveredExpanders
		{
			get { return discoveredExpanders; }
		}
		
		/// <summary>
		/// Size header plus the counted list; two 10-byte expanders give 4 + (4 + 20) = 28, and an
		/// empty list gives 8.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return (4 + __MemberSizeHelper1(discoveredExpanders));
			}
		}
			
		public bool SizeIsConstant
		{
			get { return false; }
		}
		
		public System.Type ValueType()
		{
			return typeof(DiscoveredExpandersInfo);
		}	

		public object AsValue()
		{
			return this;
		}	
		
		/// <summary>
		/// Reads from offset 0 and allows the whole array.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int currentIndex = 0;
			return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
		}
		
		/// <summary>
		/// Same framing rules as DeviceInfo. Since the list's count is always required, the
		/// smallest record that unpacks is 8 bytes; sizes 5 to 7 fail in the helper for lack of
		/// room for the count.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int currentIndex = __index;
			int structSize = 0;
			bool unpackSuccessful = true;

			if (currentIndex + 4 <= __indexLimit)
			{
				structSize = ((int)__wireBytes[currentIndex] << 24) | ((int)__wireBytes[currentIndex + 1] << 16) | ((int)__wireBytes[currentIndex + 2] << 8)| (int)__wireBytes[currentIndex + 3];
				currentIndex = currentIndex + 4;

				if ((structSize <= 4) || ((__index+structSize) > __indexLimit))
					unpackSuccessful = false;
				else
				{
					// Confines the list reader to this record's bytes.
					__indexLimit = __index + structSize;

					if (currentIndex == __indexLimit)
						unpackSuccessful = true;
					else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, discoveredExpanders))
						unpackSuccessful = false;
				}
			}
			else
				unpackSuccessful = false;

			// On success the caller's position skips the whole declared record.
			if (unpackSuccessful)
				__index = __index + structSize;

			return unpackSuccessful;
		}
		
		/// <summary>
		/// Allocates exactly WireByteSize bytes and fills them from index 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			
			int __index = 0;
			PackWireBytes(__wireBytes, ref __index, __structSize);
			
			return __wireBytes;
		}

		/// <summary>
		/// Destination needs WireByteSize bytes free from __index.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		
		/// <summary>
		/// Size header first, then the counted list, the same layout UnpackWireBytes expects.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
				
			__PackHelper1(discoveredExpanders, __destination, ref __index);
		}
		
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				{ "discoveredExpanders", __ToJsonHelper1(discoveredExpanders) }		
			};
		}
		
		/// <summary>
		/// Appends parsed expanders to the existing list rather than replacing it.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue["discoveredExpanders"], discoveredExpanders);
		}

		private JsonNode __ToJsonHelper1(List<ExpanderInfo> __member)
		{
			JsonArray arrRet = new JsonArray();
			foreach (ExpanderInfo value in __member)
				arrRet.Add(value.ToJson());
			return arrRet;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<ExpanderInfo> __l)
		{
			foreach(JsonNode value in (JsonArray)jvalue)
			{
				ExpanderInfo marshalObj = new ExpanderInfo();
				marshalObj.FromJson(value);
				__l.Add(marshalObj);
			}
		}

		/// <summary>
		/// Null gives false, a different type throws on the cast, otherwise the lists are compared
		/// element by element in order.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			
			DiscoveredExpandersInfo that = (DiscoveredExpandersInfo)__otherObj;
			
			if (!__CompareHelper1(discoveredExpanders, that.discoveredExpanders))
				return false;
			
			return true;
		}
		
		/// <summary>
		/// A 4-byte count plus each expander's WireByteSize.
		/// </summary>
		private int __MemberSizeHelper1(List<ExpanderInfo> __member)
		{
			int __roSize = 4;
			foreach(ExpanderInfo marshalObj in __member)
				__roSize += marshalObj.WireByteSize;
			return __roSize;
		}
		/// <summary>
		/// Reads the count, then each expander; fails if the count can't be read, if the limit is
		/// hit early, or if an element fails, keeping any expanders already added.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ExpanderInfo> __sequenceList)
		{
			bool unpackSuccessful = true;
			if ((__currentIndex + 4) <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8)| (uint)__wireBytes[__currentIndex + 3];
				__currentIndex = __currentIndex + 4;
				for(int __i = 0; __i < __length; __i++)
				{
					ExpanderInfo marshalObj = new ExpanderInfo();
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					if (!marshalObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}
					__sequenceList.Add(marshalObj);
				}
				return unpackSuccessful;
			}
			return false;
		}

		/// <summary>
		/// Count big-endian, then each expander in list order.
		/// </summary>
		private void __PackHelper1(List<ExpanderInfo> __member, byte[] __destination, ref int __index)
		{
			int __length = __member.Count;
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)(__length);
			foreach (ExpanderInfo marshalObj in __member)
			{
				marshalObj.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Equal only when both lists have the same length and every pair is ValueEquals in the
		/// same position.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<ExpanderInfo> __item1, IEnumerable<ExpanderInfo> __item2)
		{
			using(var __e1 = __item1.GetEnumerator())
			using(var __e2 = __item2.GetEnumerator())
			{
				while(__e1.MoveNext())
				{
					if (!__e2.MoveNext())
						return false;
					if (!__e1.Current.ValueEquals(__e2.Current))
						return false;
				}
				return !__e2.MoveNext();
			}
		}
	}

	/// <summary>
	/// Same layout and rules as DiscoveredExpandersInfo, with RemotesInfo elements.
	/// </summary>
	public sealed class DiscoveredRemotesInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly List<RemotesInfo> discoveredRemotes;
		
		public DiscoveredRemotesInfo()
		{
			discoveredRemotes = new List<RemotesInfo>();
		}

		public List<RemotesInfo> DiscoveredRemotes
		{
			get { return discoveredRemotes; }
		}
		
		/// <summary>
		/// Header, count and elements; an empty list gives 8 bytes.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return (4 + __MemberSizeHelper1(discoveredRemotes));
			}
		}
			
		public bool SizeIsConstant
		{
			get { return false; }
		}
		
		public System.Type ValueType()
		{
			return typeof(DiscoveredRemotesInfo);
		}	

		public object AsValue()
		{
			return this;
		}	
		
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int currentIndex = 0;
			return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
		}
		
		/// <summary>
		/// Declared size must exceed 4 and fit the caller's range; the list reader is then confined
		/// to this record, and a successful read advances the caller by the full declared size.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int currentIndex = __index;
			int structSize = 0;
			bool unpackSuccessful = true;

			if (currentIndex + 4 <= __indexLimit)
			{
				structSize = ((int)__wireBytes[currentIndex] << 24) | ((int)__wireBytes[currentIndex + 1] << 16) | ((int)__wireBytes[currentIndex + 2] << 8)| (int)__wireBytes[currentIndex + 3];
				currentIndex = currentIndex + 4;

				if ((structSize <= 4) || ((__index+structSize) > __indexLimit))
					unpackSuccessful = false;
				else
				{
					__indexLimit = __index + structSize;

					if (currentIndex == __indexLimit)
						unpackSuccessful = true;
					else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, discoveredRemotes))
						unpackSuccessful = false;
				}
			}
			else
				unpackSuccessful = false;

			// A failed read leaves __index where it was.
			if (unpackSuccessful)
				__index = __index + structSize;

			return unpackSuccessful;
		}
		
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			
			int __index = 0;
			PackWireBytes(__wireBytes, ref __index, __structSize);
			
			return __wireBytes;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		
		/// <summary>
		/// Writes the size it is given, then the counted list; the public overloads pass
		/// WireByteSize.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
				
			__PackHelper1(discoveredRemotes, __destination, ref __index);
		}
		
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				{ "discoveredRemotes", __ToJsonHelper1(discoveredRemotes) }		
			};
		}
		
		/// <summary>
		/// Parsed remotes are appended after any already present.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue["discoveredRemotes"], discoveredRemotes);
		}

		private JsonNode __ToJsonHelper1(List<RemotesInfo> __member)
		{
			JsonArray arrRet = new JsonArray();
			foreach (RemotesInfo value in __member)
				arrRet.Add(value.ToJson());
			return arrRet;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<RemotesInfo> __l)
		{
			foreach(JsonNode value in (JsonArray)jvalue)
			{
				RemotesInfo marshalObj = new RemotesInfo();
				marshalObj.FromJson(value);
				__l.Add(marshalObj);
			}
		}

		/// <summary>
		/// Casts to DiscoveredRemotesInfo and compares the lists in order.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			
			DiscoveredRemotesInfo that = (DiscoveredRemotesInfo)__otherObj;
			
			if (!__CompareHelper1(discoveredRemotes, that.discoveredRemotes))
				return false;
			
			return true;
		}
		
		private int __MemberSizeHelper1(List<RemotesInfo> __member)
		{
			int __roSize = 4;
			foreach(RemotesInfo marshalObj in __member)
				__roSize += marshalObj.WireByteSize;
			return __roSize;
		}
		/// <summary>
		/// Stops with false when the count can't be read, the record ends before all counted
		/// remotes, or a remote fails to unpack.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<RemotesInfo> __sequenceList)
		{
			bool unpackSuccessful = true;
			if ((__currentIndex + 4) <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8)| (uint)__wireBytes[__currentIndex + 3];
				__currentIndex = __currentIndex + 4;
				for(int __i = 0; __i < __length; __i++)
				{
					RemotesInfo marshalObj = new RemotesInfo();
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					if (!marshalObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}
					__sequenceList.Add(marshalObj);
				}
				return unpackSuccessful;
			}
			return false;
		}

		/// <summary>
		/// Count then elements, matching __UnpackHelper1.
		/// </summary>
		private void __PackHelper1(List<RemotesInfo> __member, byte[] __destination, ref int __index)
		{
			int __length = __member.Count;
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)(__length);
			foreach (RemotesInfo marshalObj in __member)
			{
				marshalObj.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Lockstep comparison; a length difference surfaces when one enumerator ends before the
		/// other.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<RemotesInfo> __item1, IEnumerable<RemotesInfo> __item2)
		{
			using(var __e1 = __item1.GetEnumerator())
			using(var __e2 = __item2.GetEnumerator())
			{
				while(__e1.MoveNext())
				{
					if (!__e2.MoveNext())
						return false;
					if (!__e1.Current.ValueEquals(__e2.Current))
						return false;
				}
				return !__e2.MoveNext();
			}
		}
	}
}
