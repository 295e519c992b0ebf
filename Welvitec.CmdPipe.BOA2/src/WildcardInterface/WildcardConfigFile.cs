/*
 * Holds a version number, an id string, a unit number and a list of DSPConfigClass entries, and
 * converts them to and from JSON and a big-endian byte layout. In byte form a size that counts
 * itself comes first, then version, the id, unit, and finally an entry count followed by each
 * entry as it packs itself. The id is written as a buffer size, its UTF-8 bytes and a zero byte.
 * Private helpers handle the list for sizing, packing, unpacking, JSON and comparison, so the
 * public methods pass the list part to them. Unpacking and FromJson both append to whatever the
 * list already holds.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WildcardInterface
{
	public sealed class WildcardConfigFile : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private int version;
		private string id;
		private uint unit;
		/// <summary>
		/// The field is readonly and exposed by DSPConfig, so callers fill and edit this one list
		/// in place.
		/// </summary>
		private readonly List<DSPConfigClass> dSPConfig;

		public WildcardConfigFile()
		{
			version   = 0;
			id        = string.Empty;
			unit      = 0;
			dSPConfig = new List<DSPConfigClass>();
		}

		public int Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public uint Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

		public List<DSPConfigClass> DSPConfig
		{
			get
			{
				return dSPConfig;
			}
		}

		public int WireByteSize
		{
			// 12 covers the size prefix, version and unit. The id adds its byte count plus 5, and
			// the list adds a 4-byte count plus each entry's size. With id "u1" and an empty list
			// the total is 12 + 7 + 4 = 23.
			get { return 12 + (System.Text.Encoding.UTF8.GetBytes(id).Length + 5) + __MemberSizeHelper1(dSPConfig); }
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(WildcardConfigFile);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize   = 0;
			bool ret           = true;

			if(__currentIndex + 4 <= __indexLimit)
			{
				__structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				if(__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					// Adjust index limit to struct size, if necessary
					__indexLimit = __index + __structSize;

					// version
					if(__currentIndex + 4 <= __indexLimit)
					{
						// The int cast keeps the sign, so a version of -1 packed as FF FF FF FF
						// reads back as -1.
						version = (int)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;
					}
					else
					{
						ret = (__currentIndex == __indexLimit);
						goto done;
					}

					// id
					if(__currentIndex + 4 <= __indexLimit)
					{
						uint __stringBufferSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;

						// Comparing as uint makes an oversized or top-bit-set buffer size fail
						// here. The same rule as ItemClass applies: sizes 0 and 1 give an empty
						// id.
						if(__stringBufferSize <= (uint)(__indexLimit - __currentIndex))
						{
							// Subtract 1 for the \0 terminator.
							int __stringLength = (int)(__stringBufferSize) - 1;

							if(__stringBufferSize > 1)
							{
								id = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, __stringLength);
							}
							else
							{
								id = string.Empty;
							}

							__currentIndex += (int)__stringBufferSize;
						}
						else
						{
							ret = false;
							goto done;
						}
					}
					else
					{
						ret = (__currentIndex == __indexLimit);
						goto done;
					}

					// unit
					if(__currentIndex + 4 <= __indexLimit)
					{
						unit = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;
					}
					else
					{
						ret = (__currentIndex == __indexLimit);
						goto done;
					}

					// A structure that ends right after unit is accepted and leaves the list
					// untouched. With 1 to 3 bytes left, the helper cannot read a count and fails.
					if(__currentIndex == __indexLimit)
					{
						ret = true;
						goto done;
					}

					// dSPConfig
					if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, dSPConfig))
					{
						// The helper may already have appended some entries when it fails; they
						// stay in the list.
						ret = false;
						goto done;
					}
				}
				else
				{
					ret = false;
				}
			}
			else
			{
				ret = false;
			}

			done:

			// If structure unpacked ok increment buffer index
			if(ret)
			{
				// The index moves by the declared size, skipping any trailing bytes. On failure it
				// stays put, though fields read earlier keep their new values.
				__index += __structSize;
			}

			return ret;
		}

		public byte[] PackWireBytes()
		{
			byte[] __buffer = null;
			int __index     = 0;

			int __packedSize = WireByteSize;
			__buffer         = new byte[__packedSize];
			PackWireBytes(__buffer, ref __index, __packedSize);

			return __buffer;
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
			__destination[__index++] = (byte)(__structSize);

			{
				__destination[__index++] = (byte)(version >> 24);
				__destination[__index++] = (byte)(version >> 16);
				__destination[__index++] = (byte)(version >> 8);
				__destination[__index++] = (byte)(version);
			}


			{
				byte[] __stringBuffer = System.Text.Encoding.UTF8.GetBytes(id);
				int __stringBufferSize = __stringBuffer.Length + 1;

				__destination[__index++] = (byte)(__stringBufferSize >> 24);
				__destination[__index++] = (byte)(__stringBufferSize >> 16);
				__destination[__index++] = (byte)(__stringBufferSize >> 8);
				__destination[__index++] = (byte)(__stringBufferSize);

				__stringBuffer.CopyTo(__destination, __index);
				__index += __stringBuffer.Length;
				__destination[__index++] = 0;
			}

			{
				__destination[__index++] = (byte)(unit >> 24);
				__destination[__index++] = (byte)(unit >> 16);
				__destination[__index++] = (byte)(unit >> 8);
				__destination[__index++] = (byte)(unit);
			}

			// The count and entries come last, matching where UnpackWireBytes expects them.
			__PackHelper1(dSPConfig, __destination, ref __index);
		}

		public JsonNode ToJson()
		{
			JsonNode __jvalue = new JsonObject()
			{
				{ "version", version },
				{ "id", id },
				{ "unit", unit },
				{ "dSPConfig", __ToJsonHelper1(dSPConfig) },
			};

			return __jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			version = (int)jvalue["version"];
			id      = (string)jvalue["id"];
			unit    = (uint)jvalue["unit"];
			// Entries are appended after any already in the list, so calling this on a populated
			// object lengthens the list rather than replacing it.
			__FromJsonHelper1(jvalue["dSPConfig"], dSPConfig);
		}

		private JsonNode __ToJsonHelper1(List<DSPConfigClass> __member)
		{
			JsonArray __res = new JsonArray();
			foreach(DSPConfigClass item in __member)
			{
				__res.Add(item.ToJson());
			}
			return __res;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<DSPConfigClass> __l)
		{
			// The explicit cast throws InvalidCastException when "dSPConfig" holds something other
			// than a JSON array.
			foreach(JsonNode item in (JsonArray)jvalue)
			{
				DSPConfigClass __temp = new DSPConfigClass();
				__temp.FromJson(item);
				__l.Add(__temp);
			}
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}

			WildcardConfigFile __other = (WildcardConfigFile)__otherObj;

			if(version != __other.version)
			{
				return false;
			}

			if(id != __other.id)
			{
				return false;
			}

			if(unit != __other.unit)
			{
				return false;
			}

			if(!__CompareHelper1(dSPConfig, __other.dSPConfig))
			{
				return false;
			}

			return true;
		}

		private int __MemberSizeHelper1(List<DSPConfigClass> __member)
		{
			// Starts at 4 for the count; two entries of 20 and 30 bytes give 54.
			int __size = 4;
			foreach(DSPConfigClass item in __member)
			{
				__size += item.WireByteSize;
			}
			return __size;
		}

		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPConfigClass> __sequenceList)
		{
			if(__currentIndex + 4 <= __indexLimit)
			{
				uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24)     |
				                               (__wireBytes[__currentIndex + 1] << 16) |
				                               (__wireBytes[__currentIndex + 2] << 8)  |
				                               (__wireBytes[__currentIndex + 3]));

				__currentIndex += 4;

				// Each pass unpacks a fresh entry and appends it only after it has been read
				// without error.
				for(int i = 0; i < __sequenceLength; i++)
				{
					DSPConfigClass __temp = new DSPConfigClass();

					// An entry still expected at the limit means the count overstates the data, so
					// a count of 3 with bytes for only 2 entries returns false.
					if(__currentIndex == __indexLimit)
					{
						return false;
					}

					if(!__temp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}

					__sequenceList.Add(__temp);
				}
				return true;
			}

			return false;
		}

		private void __PackHelper1(List<DSPConfigClass> __member, byte[] __destination, ref int __index)
		{
			// Written as a big-endian 32-bit count ahead of the entries; __UnpackHelper1 uses it
			// as its loop bound.
			int __size              = __member.Count;
			__destination[__index++] = (byte)(__size  >> 24);
			__destination[__index++] = (byte)(__size  >> 16);
			__destination[__index++] = (byte)(__size  >> 8);
			__destination[__index++] = (byte)(__size);

			foreach(DSPConfigClass item in __member)
			{
				item.PackWireBytes(__destination, ref __index);
			}
		}

		private bool __CompareHelper1(IEnumerable<DSPConfigClass> __item1, IEnumerable<DSPConfigClass> __item2)
		{
			using IEnumerator<DSPConfigClass> e1 = __item1.GetEnumerator();
			using IEnumerator<DSPConfigClass> e2 = __item2.GetEnumerator();

			// Walks both lists in step. Comparing [a, b] with [a] fails on the second pass, when
			// e2 has nothing left.
			while(e1.MoveNext())
			{
				if (!e2.MoveNext())
				{
					return false;
				}

				if(!e1.Current.ValueEquals(e2.Current))
				{
					return false;
				}
			}

			// Catches a longer second list: [a] against [a, b] leaves b in e2, giving false. Two
			// empty lists give true.
			return e2.MoveNext() == false;
		}
	}
}
