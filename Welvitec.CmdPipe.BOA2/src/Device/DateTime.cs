/*
 * Holds a calendar date and time of day as six settable numeric fields, and converts them to and
 * from a length-prefixed big-endian wire record and a JSON object. Each wire record starts with a
 * 4-byte total size that counts itself. It is followed by month, day, a 2-byte year, hour, minute
 * and second. UnpackWireBytes checks that header against the caller's limit before reading fields,
 * and PackWireBytes writes it from WireByteSize, so both must follow the same field order. No
 * field is range-checked.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
	public sealed class DateTime : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		// Constructor - Set default values.
		public DateTime()
		{
			month = 0;
			day = 0;
			year = 0;
			hour = 0;
			minute = 0;
			second = 0;
		}

		// Member variables (externally read-writeable)
		public byte Month
		{
			get
			{
				return month;
			}
			set
			{
				month = value;
			}
		}
		public byte Day
		{
			get
			{
				return day;
			}
			set
			{
				day = value;
			}
		}
		public ushort Year
		{
			get
			{
				return year;
			}
			set
			{
				year = value;
			}
		}
		public byte Hour
		{
			get
			{
				return hour;
			}
			set
			{
				hour = value;
			}
		}
		public byte Minute
		{
			get
			{
				return minute;
			}
			set
			{
				minute = value;
			}
		}
		public byte Second
		{
			get
			{
				return second;
			}
			set
			{
				second = value;
			}
		}

		// Packing interface
		public int WireByteSize
		{
			get
			{
				// The leading 4 counts the size header itself and the fields add 7, so a packed
				// DateTime is 11 bytes and its header reads 0x0000000B.
				return 4 + (1+1+2+1+1+1);
			}
		}
		public bool SizeIsConstant
		{
			get
			{
				return true;
			}
		}
		public Type ValueType()
		{
			return (typeof(DateTime));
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
		/// Reads one record starting at __index, never past __indexLimit. A declared size of 4 or
		/// less, or one that runs past the limit, fails. The do-while makes one pass and uses break
		/// as an early exit. If the record ends exactly on a field boundary the call succeeds and
		/// later fields keep their old values, but a record ending inside the 2-byte year fails.
		/// Fields stored before a failure stay overwritten. On success __index moves by the
		/// declared size, so any extra trailing bytes in a larger record are skipped.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = (index + 4 <= __indexLimit);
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
					// Narrows the limit to this record so the field reads cannot run into whatever
					// follows it in the buffer.
					__indexLimit = __index + __structSize;
					do
					{
						if (index >= __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.month = (byte)(__wireBytes[index++]);
						if (index >= __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.day = (byte)(__wireBytes[index++]);
						if (index + 2 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						// The year is big-endian: bytes 0x07 0xE8 give 0x07E8 = 2024.
						this.year = (ushort)((((uint)__wireBytes[index]) << 8) | ((uint)__wireBytes[index+1]));
						index += 2;
						if (index >= __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.hour = (byte)(__wireBytes[index++]);
						if (index >= __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.minute = (byte)(__wireBytes[index++]);
						if (index >= __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.second = (byte)(__wireBytes[index++]);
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
		/// <summary>
		/// Writes exactly 11 bytes from __index with no bounds check, so the caller's array needs
		/// that much room; __index ends just past the record.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize >> 0);
			
			__destination[__index++] = (byte)(this.month);
			__destination[__index++] = (byte)(this.day);
			__destination[__index++] = (byte)(this.year >> 8);
			__destination[__index++] = (byte)(this.year >> 0);
			__destination[__index++] = (byte)(this.hour);
			__destination[__index++] = (byte)(this.minute);
			__destination[__index++] = (byte)(this.second);
		}

		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["month"] = this.month,
				["day"] = this.day,
				["year"] = this.year,
				["hour"] = this.hour,
				["minute"] = this.minute,
				["second"] = this.second,
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			// Year is cast with no fallback, while the other fields use nullable casts so that a
			// missing key leaves the current value in place.
			year = (ushort)jvalue["year"];
			month = (byte?)jvalue["month"] ?? month;
			day = (byte?)jvalue["day"] ?? day;
			hour = (byte?)jvalue["hour"] ?? hour;
			minute = (byte?)jvalue["minute"] ?? minute;
			second = (byte?)jvalue["second"] ?? second;
		}

		/// <summary>
		/// Compares all six fields; the cast throws if the argument is not a DateTime.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;

			DateTime __otherVal = (DateTime)__otherObj;
			if (month != __otherVal.month) return false;
			if (day != __otherVal.day) return false;
			if (year != __otherVal.year) return false;
			if (hour != __otherVal.hour) return false;
			if (minute != __otherVal.minute) return false;
			if (second != __otherVal.second) return false;
			return true;
		}

		// Member variables
		private byte month;
		private byte day;
		private ushort year;
		private byte hour;
		private byte minute;
		private byte second;
	}
}
