/*
 * Bundles a DateTime, a time-zone offset in minutes, a time-zone string, a daylight-saving flag,
 * an NTPConfiguration and a raw byte list, and moves them between a length-prefixed big-endian
 * wire record and JSON. The nested DateTime, NTPConfiguration and list are created once in the
 * constructor and exposed only through getters. Both UnpackWireBytes and FromJson fill them in
 * place, so callers holding those references see the updates. On the wire each nested struct
 * carries its own size header, the string is a 4-byte length that counts a trailing zero byte, and
 * the byte list is a 4-byte count plus its bytes. The private helpers handle the byte list for
 * wire, JSON and equality.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
	public sealed class DeviceDateTimeSettings : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		// Constructor - Set default values.
		public DeviceDateTimeSettings()
		{
			// These nested objects and the list are never replaced afterwards, because their
			// fields are readonly.
			currentDateTime = new DateTime();
			timeZoneInMinutes = 0;
			timeZoneCookie = string.Empty;
			adjustForDst = false;
			nTPConfig = new NTPConfiguration();
			tzBinaryFile = new List<byte>();
		}

		// Member variables (externally read-writeable)
		public DateTime CurrentDateTime
		{
			get
			{
				return currentDateTime;
			}
		}
		public int TimeZoneInMinutes
		{
			get
			{
				return timeZoneInMinutes;
			}
			set
			{
				timeZoneInMinutes = value;
			}
		}
		public string TimeZoneCookie
		{
			get
			{
				return timeZoneCookie;
			}
			set
			{
				timeZoneCookie = value;
			}
		}
		public bool AdjustForDst
		{
			get
			{
				return adjustForDst;
			}
			set
			{
				adjustForDst = value;
			}
		}
		public NTPConfiguration NTPConfig
		{
			get
			{
				return nTPConfig;
			}
		}
		public List<byte> TzBinaryFile
		{
			get
			{
				return tzBinaryFile;
			}
		}

		// Packing interface
		public int WireByteSize
		{
			get
			{
				// Recomputed on every call by UTF-8 encoding the cookie, so the size follows the
				// cookie's encoded length and the byte list's count.
				return 4 + (currentDateTime.WireByteSize + 4 + (System.Text.Encoding.UTF8.GetBytes(timeZoneCookie).Length + 1 + 4) + 4 + nTPConfig.WireByteSize + (4 + (tzBinaryFile.Count)));
			}
		}
		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}
		public Type ValueType()
		{
			return (typeof(DeviceDateTimeSettings));
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}
		/// <summary>
		/// Reads one record bounded by its own declared size. The do-while makes one pass and uses
		/// break to stop early. The record may end at any member boundary, leaving later members as
		/// they were. A nested struct, the cookie or the byte list that does not fit fails the
		/// whole call. On success __index advances by the declared size, even if the members used
		/// fewer bytes.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = index + 4 <= __indexLimit;
			if (index + 4 <= __indexLimit)
			{
				__structSize = (int)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
				index += 4;
				if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
				{
					__success = false;
				}
				else
				{
					__indexLimit = __index + __structSize;
					do
					{
						// A body that is empty after the header counts as success.
						if (index == __indexLimit) { __success = true; break; }
						// The nested DateTime checks its own header against the same limit and
						// advances index by its own declared size.
						if (!this.currentDateTime.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
						{
							__success = false;
							break;
						}
						if (index + 4 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.timeZoneInMinutes = (int)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
						index += 4;
						{
							if (index + 4 > __indexLimit)
							{
								__success = (index == __indexLimit);
								break;
							}
							// The cookie length includes the zero terminator, so a length of 4
							// means 3 text bytes plus the zero.
							uint __length = ((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
							index += 4;
							// Adding a uint to an int is evaluated as long, so a huge length
							// cannot wrap around and pass this check.
							if (index + __length > __indexLimit)
							{
								__success = false;
							}
							else
							{
								// A length of 0 or 1 gives an empty string; index still moves past
								// all the counted bytes, which skips the terminator.
								if (__length > 1) this.timeZoneCookie = System.Text.Encoding.UTF8.GetString(__wireBytes, index, (int)__length - 1);
								else this.timeZoneCookie = string.Empty;
								index += (int)__length;
							}
						}
						if (!__success) break;
						if (index + 4 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						// The flag becomes true if any one of the four bytes is nonzero.
						this.adjustForDst = (((__wireBytes[index] != 0) | (__wireBytes[index+1] != 0) | (__wireBytes[index+2] != 0) | (__wireBytes[index+3] != 0)));
						index += 4;
						if (index == __indexLimit) { __success = true; break; }
						if (!this.nTPConfig.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
						{
							__success = false;
							break;
						}
						if (index == __indexLimit) { __success = true; break; }
						// The decoded bytes are appended to the existing list rather than
						// replacing its contents.
						if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, tzBinaryFile))
						{
							__success = false;
							break;
						}
						break;
					} while (__success);
				}
			}
			if (__success) __index += __structSize;
			return __success;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __sizedWireBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__sizedWireBytes, ref __index, __structSize);
			return __sizedWireBytes;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize >> 0);
			
			// The nested DateTime writes its own 11-byte record, header included.
			currentDateTime.PackWireBytes(__destination, ref __index);
			__destination[__index++] = (byte)(this.timeZoneInMinutes >> 24);
			__destination[__index++] = (byte)(this.timeZoneInMinutes >> 16);
			__destination[__index++] = (byte)(this.timeZoneInMinutes >> 8);
			__destination[__index++] = (byte)(this.timeZoneInMinutes >> 0);
			// The string goes out as a 4-byte length equal to its UTF-8 byte count plus one, then
			// the bytes, then a zero. For "x" that is 00 00 00 02, 'x', 00.
			byte[] __stringBytes_cookie = System.Text.Encoding.UTF8.GetBytes(this.timeZoneCookie);
			int __nullTerminatedStringLength_cookie = __stringBytes_cookie.Length + 1;
			__destination[__index++] = (byte)(__nullTerminatedStringLength_cookie >> 24);
			__destination[__index++] = (byte)(__nullTerminatedStringLength_cookie >> 16);
			__destination[__index++] = (byte)(__nullTerminatedStringLength_cookie >> 8);
			__destination[__index++] = (byte)(__nullTerminatedStringLength_cookie >> 0);
			__stringBytes_cookie.CopyTo(__destination, __index);
			__index += __stringBytes_cookie.Length;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(this.adjustForDst == true ? 1 : 0);
			nTPConfig.PackWireBytes(__destination, ref __index);
			__PackHelper1(tzBinaryFile, __destination, ref __index);
		}

		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["currentDateTime"] = this.currentDateTime.ToJson(),
				["timeZoneInMinutes"] = this.timeZoneInMinutes,
				["timeZoneCookie"] = this.timeZoneCookie,
				["adjustForDst"] = this.adjustForDst,
				["nTPConfig"] = this.nTPConfig.ToJson(),
				["tzBinaryFile"] = this.__ToJsonHelper1(tzBinaryFile),
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			// Nested objects are filled in place from their JSON sub-objects, and the scalar
			// members are cast directly with no fallback for a missing key.
			currentDateTime.FromJson(jvalue["currentDateTime"]);
			timeZoneInMinutes = (int)jvalue["timeZoneInMinutes"];
			timeZoneCookie = (string)jvalue["timeZoneCookie"];
			adjustForDst = (bool)jvalue["adjustForDst"];
			nTPConfig.FromJson(jvalue["nTPConfig"]);
			// Adds each array element to the existing list without clearing it first.
			__FromJsonHelper1(jvalue["tzBinaryFile"], tzBinaryFile);
		}


		private JsonNode __ToJsonHelper1(IReadOnlyList<byte> __member)
		{
			var __jArr = new JsonArray();
			foreach (byte __element in __member)
				__jArr.Add(__element);
			return __jArr;
		}
		/// <summary>
		/// The cast to JsonArray throws if the node is some other kind; each element is turned into
		/// a byte by the explicit JsonNode conversion.
		/// </summary>
		private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
		{
			foreach (byte __e in (JsonArray)jvalue)
			{
				__l.Add(__e);
			}
		}


		/// <summary>
		/// Compares members in order, passing nested structs to their own ValueEquals and the list
		/// to __CompareHelper1; the cast throws for another type.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;

			DeviceDateTimeSettings __otherVal = (DeviceDateTimeSettings)__otherObj;
			if (!currentDateTime.ValueEquals(__otherVal.currentDateTime)) return false;
			if (timeZoneInMinutes != __otherVal.timeZoneInMinutes) return false;
			if (timeZoneCookie != __otherVal.timeZoneCookie) return false;
			if (adjustForDst != __otherVal.adjustForDst) return false;
			if (!nTPConfig.ValueEquals(__otherVal.nTPConfig)) return false;
			if (!__CompareHelper1(tzBinaryFile, __otherVal.tzBinaryFile)) return false;
			return true;
		}

		/// <summary>
		/// Reads a 4-byte element count, then that many single bytes, appending each one to
		/// __sequenceList. It fails if the count header does not fit or if any element lies at or
		/// past __indexLimit. Elements added before such a failure stay in the list.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
		{
			bool __success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				// Get sequence length as an unsigned 32 bit number.
				uint __sequenceLength = ((((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex+1]) << 16) | (((uint)__wireBytes[__currentIndex+2]) << 8) | ((uint)__wireBytes[__currentIndex+3]));
				__currentIndex += 4;

				// Unpack elements one-by-one, adding them to the List.
				// Fail if the buffer ends before the sequence is complete.
				for (int __index = 0; __index < (long)__sequenceLength; __index++)
				{
					if (__currentIndex >= __indexLimit)
					{
						return false;
					}

					byte __element = (byte)__wireBytes[__currentIndex++];
					__sequenceList.Add(__element);
				}
				return __success;
			}

			return false;
		}

		/// <summary>
		/// Writes the count as 4 big-endian bytes, then each byte unchanged; an empty list writes
		/// only four zero bytes.
		/// </summary>
		private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
		{
			int __length = __member.Count;
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)(__length >> 0);

			foreach (byte __element in __member)
			{
				__destination[__index++] = (byte)__element;
			}
		}
		/// <summary>
		/// Steps through both sequences together and returns true only when every pair of bytes
		/// matches and both end together, so a list that is a shorter prefix of the other compares
		/// unequal.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
		{
			using (var enumerator1 = __item1.GetEnumerator())
			using (var enumerator2 = __item2.GetEnumerator())
			{
				while (enumerator1.MoveNext())
				{
					if (!enumerator2.MoveNext())
						return false;
					if (enumerator1.Current != enumerator2.Current)
						return false;
				}
				return !enumerator2.MoveNext();
			}
		}

		// Member variables
		private readonly DateTime currentDateTime;
		private int timeZoneInMinutes;
		private string timeZoneCookie;
		private bool adjustForDst;
		private readonly NTPConfiguration nTPConfig;
		private readonly List<byte> tzBinaryFile;
	}
}
