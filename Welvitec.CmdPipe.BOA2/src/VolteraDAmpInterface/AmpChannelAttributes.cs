/*
 * Converts one amplifier channel's five settings between object form, a fixed 24-byte wire record
 * and a JSON object. The wire record begins with a 4-byte big-endian size that counts itself,
 * followed by one 4-byte slot per field in declaration order. UnpackWireBytes checks that size,
 * narrows its read limit to it and reads the fields in order, and PackWireBytes writes the size
 * and the fields in the same order. The overloads without a range start at offset zero and pass
 * the work on to the ranged ones. ToJson and FromJson use keys spelled like the fields and carry
 * the expected load as the enum's text.
 */
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.AmpCommon;
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.VolteraDAmpInterface
{
	/// <summary>
	/// Holds the attributes of one amplifier channel.
	/// </summary>
	public sealed class AmpChannelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		#pragma warning disable CS0169, CS0414, IDE0060, IDE1006

		private Welvitec.CmdPipe.BOA2.AmpCommon.expectedLoadValue expectedLoad;

		private uint allowedPowerWatts;

		private bool mute;

		private float level;

		private bool invert;


		/// <summary>
		/// Initializes the structure.
		/// </summary>
		public AmpChannelAttributes()
		{
			// A fresh instance carries INVALID_EXPECTEDLOADVALUE until a wire record, a JSON
			// object or a setter supplies a load. Unpacking a short record keeps these starting
			// values for every field the record leaves out.
			this.expectedLoad = Welvitec.CmdPipe.BOA2.AmpCommon.expectedLoadValue.INVALID_EXPECTEDLOADVALUE;
			this.allowedPowerWatts = 0;
			this.mute = false;
			this.level = 0f;
			this.invert = false;
		}

		public Welvitec.CmdPipe.BOA2.AmpCommon.expectedLoadValue ExpectedLoad
		{
			get
			{
				return this.expectedLoad;
			}
			set
			{
				this.expectedLoad = value;
			}
		}

		public uint AllowedPowerWatts
		{
			get
			{
				return this.allowedPowerWatts;
			}
			set
			{
				this.allowedPowerWatts = value;
			}
		}

		public bool Mute
		{
			get
			{
				return this.mute;
			}
			set
			{
				this.mute = value;
			}
		}

		public float Level
		{
			get
			{
				return this.level;
			}
			set
			{
				this.level = value;
			}
		}

		public bool Invert
		{
			get
			{
				return this.invert;
			}
			set
			{
				this.invert = value;
			}
		}


		/// <summary>
		/// Gets the number of bytes required to marshal this instance into its wire representation.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// The size prefix plus one slot for each of the five fields gives 24 bytes.
				// PackWireBytes writes exactly this many bytes and also stores this number as the
				// record's size prefix.
				return (4 + 4 + 4 + 4 + 4 + 4);
			}
		}

		/// <summary>
		/// Gets whether this instance's WireByteSize is constant.
		/// </summary>
		public bool SizeIsConstant
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the the type of this value.
		/// </summary>
		public Type ValueType()
		{
			return typeof(AmpChannelAttributes);
		}

		/// <summary>
		/// Gets this instance as a value type object.
		/// </summary>
		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Unmarshals the structure from its wire representation.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			// Treats the whole array as one record that starts at offset 0. The advanced index is
			// thrown away, so the caller gets only the success flag.
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Unmarshals the structure from its wire representation.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,
			int __indexLimit)
		{

			// Reads through a local cursor so that __index moves only on success. After a failure
			// the caller's offset is unchanged, but any fields already read stay overwritten.
			int __i = __index;

			int __structSize = 0;
			bool __status = ((__i + 4) <= __indexLimit);
			if (__status)
			{
				/* structure size */
				__structSize = (__wireBytes[__i++] << 24) |
					(__wireBytes[__i++] << 16) |
					(__wireBytes[__i++] << 8) |
					(__wireBytes[__i++]);

				// A size of 4 or less has no room for a field, and a size that runs past the limit
				// would read outside the caller's range. Either case rejects the record before any
				// field changes.
				if (__structSize <= 4 || __index + __structSize >
					__indexLimit)
				{
					// bad structure size
					return false;
				}
				else
				{
					// From here on the limit is this record's own end, so no field can be read
					// from the next record in the buffer. Example: index 10 and size 24 give a
					// limit of 34.
					__indexLimit = __index + __structSize;
				}
			}

			if (__status)
			{
				// If fewer than 4 bytes remain, the record is accepted only when the cursor sits
				// exactly at its end. This lets a shorter record leave out trailing fields, which
				// then keep their current values. Example: a size of 12 ends after
				// allowedPowerWatts, so mute, level and invert are left as they were.
				if ((__i + 4) > __indexLimit)
				{
					__status = (__i == __indexLimit);
				}
				else
				{
				// The big-endian 32-bit value is cast straight to the enum, so a number with no
				// named member is kept as it is.
				this.expectedLoad = (Welvitec.CmdPipe.BOA2.AmpCommon.expectedLoadValue)((__wireBytes[__i++] << 24) |
					(__wireBytes[__i++] << 16) |
					(__wireBytes[__i++] << 8) |
					(__wireBytes[__i++]));
			}
			}

			if (__status)
			{
				if ((__i + 4) > __indexLimit)
				{
					__status = (__i == __indexLimit);
				}
				else
				{
					this.allowedPowerWatts = (uint)((__wireBytes[__i++] << 24) |
						(__wireBytes[__i++] << 16) |
						(__wireBytes[__i++] << 8) |
						(__wireBytes[__i++]));
				}
			}

			if (__status)
			{
				if ((__i + 4) > __indexLimit)
				{
					__status = (__i == __indexLimit);
				}
				else
				{
					// Any nonzero byte in the 4-byte slot reads as true, so both 00 00 00 01 and
					// 01 00 00 00 mean muted.
					this.mute = (__wireBytes[__i] != 0 ||
						__wireBytes[__i + 1] != 0 ||
						__wireBytes[__i + 2] != 0 ||
						__wireBytes[__i + 3] != 0);
					__i += 4;
				}
			}

			if (__status)
			{
				if ((__i + 4) > __indexLimit)
				{
					__status = (__i == __indexLimit);
				}
				else
				{
					// The wire holds the float with its most significant byte first, and
					// BitConverter reads in the host's byte order. Reversing the bytes into a
					// scratch array rebuilds the value on a little-endian host.
					byte[] convert = new byte[4];
					convert[0] = __wireBytes[__i + 3];
					convert[1] = __wireBytes[__i + 2];
					convert[2] = __wireBytes[__i + 1];
					convert[3] = __wireBytes[__i + 0];
					this.level = System.BitConverter.ToSingle(convert, 0);
					__i += 4;
				}
			}

			if (__status)
			{
				if ((__i + 4) > __indexLimit)
				{
					__status = (__i == __indexLimit);
				}
				else
				{
					this.invert = (__wireBytes[__i] != 0 ||
						__wireBytes[__i + 1] != 0 ||
						__wireBytes[__i + 2] != 0 ||
						__wireBytes[__i + 3] != 0);
					__i += 4;
				}
			}
			if (__status)
			{
				// Advances by the declared size rather than by the cursor, so any bytes in the
				// record after the last known field are skipped.
				__index = __index + __structSize;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Marshals the structure into its wire representation.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = this.WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			int __index = 0;
			this.PackWireBytes(__wireBytes, ref __index, __structSize);
			return __wireBytes;
		}

		/// <summary>
		/// Marshals the structure into its wire representation.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// Always writes WireByteSize bytes starting at __index, so the destination needs at
			// least 24 free bytes there. __index ends just past the record.
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}

		/// <summary>
		/// Marshals the structure into its wire representation.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index,
			int __structSize)
		{
			/* set the structure size */
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
		// Writes the enum's 32-bit value with the most significant byte first, which is the order
		// the unpack side reads.
		__destination[__index++] = (byte)((int)this.expectedLoad >> 24);
		__destination[__index++] = (byte)((int)this.expectedLoad >> 16);
		__destination[__index++] = (byte)((int)this.expectedLoad >> 8);
		__destination[__index++] = (byte)((int)this.expectedLoad);
		__destination[__index++] = (byte)(this.allowedPowerWatts >> 24);
		__destination[__index++] = (byte)(this.allowedPowerWatts >> 16);
		__destination[__index++] = (byte)(this.allowedPowerWatts >> 8);
		__destination[__index++] = (byte)(this.allowedPowerWatts);
		__destination[__index++] = (byte)(0);
		__destination[__index++] = (byte)(0);
		__destination[__index++] = (byte)(0);
		__destination[__index++] = (byte)((this.mute != false)? 1: 0);
		{
			// GetBytes follows the host's byte order. Copying the bytes in reverse puts the most
			// significant byte first on a little-endian host.
			var __FloatNumberBytes = System.BitConverter.GetBytes(this.level);

			__destination[__index++] = __FloatNumberBytes[3];
			__destination[__index++] = __FloatNumberBytes[2];
			__destination[__index++] = __FloatNumberBytes[1];
			__destination[__index++] = __FloatNumberBytes[0];
			__destination[__index++] = (byte)(0);
		}
		__destination[__index++] = (byte)(0);
		__destination[__index++] = (byte)(0);
		__destination[__index++] = (byte)((this.invert != false)? 1: 0);
		}

		/// <summary>
		/// Return a representation of the structure in a JSON Node.
		/// </summary>
		public JsonNode ToJson()
		{
			// The expected load is written as the enum's ToString text, which FromJson turns back
			// into the enum with Enum.Parse. The other values are stored as JSON numbers and
			// booleans.
			return new JsonObject { {"expectedLoad", this.expectedLoad.ToString()},
			 {"allowedPowerWatts", this.allowedPowerWatts},
			 {"mute", this.mute},
			 {"level", this.level},
			 {"invert", this.invert} }; 
		}

		/// <summary>
		/// Fill the structure from a JSON Node.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			// Enum.Parse throws when the text names no member and is not a number. The casts that
			// follow convert each JSON value to its field's type.
			this.expectedLoad = (Welvitec.CmdPipe.BOA2.AmpCommon.expectedLoadValue)Enum.Parse(
												typeof(Welvitec.CmdPipe.BOA2.AmpCommon.expectedLoadValue),
												jvalue["expectedLoad"].ToString());
			this.allowedPowerWatts = (uint)jvalue["allowedPowerWatts"];
			this.mute = (bool)jvalue["mute"];
			this.level = (float)jvalue["level"];
			this.invert = (bool)jvalue["invert"];
		}

		/// <summary>
		///  Compares two instances of this struct and returns whether all its values are the same.
		/// </summary>		
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}
			
			// The cast throws InvalidCastException if the argument is a different marshaling
			// class. Level is compared with float !=, so a NaN level never matches anything, not
			// even itself.
			AmpChannelAttributes __typedOtherObj = (AmpChannelAttributes)__otherObj;
			if (this.expectedLoad != __typedOtherObj.expectedLoad) return false;
			if (this.allowedPowerWatts != __typedOtherObj.allowedPowerWatts) return false;
			if (this.mute != __typedOtherObj.mute) return false;
			if (this.level != __typedOtherObj.level) return false;
			if (this.invert != __typedOtherObj.invert) return false;
			return true;
		}
	}
}
