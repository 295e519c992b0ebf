/*
 * Defines three host-discovery records that can each be written to and read from a compact
 * big-endian byte format and a JSON object. In the byte format each record starts with a 4-byte
 * total size, then its fields in a fixed order. Strings carry a 4-byte length that counts a
 * trailing null byte, and each bool takes 4 bytes. WireByteSize must be read, or a buffer of that
 * size supplied, before packing, because the packers write the size first and do not check the
 * buffer length. HostTableType holds a schema version and a list of HostEntryType records, and it
 * packs, unpacks, converts and compares that list by calling each entry's own methods.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
	/// <summary>
	///  Host entry: IP address, hostname and presence flag
	/// 
    ///  A list of these is held in the HostTableType type
	/// </summary>
	public sealed class HostEntryType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string ip;

		private string hostname;

		/// <summary>
		/// Packed as a 4-byte big-endian word whose last byte is 1 or 0.
		/// </summary>
		private bool isPresent;


		/// <summary>
		/// The strings start as empty rather than null because WireByteSize and PackWireBytes pass
		/// them to Encoding.UTF8.GetBytes, which throws ArgumentNullException for a null string.
		/// </summary>
		public HostEntryType()
		{
			this.ip = String.Empty;
			this.hostname = String.Empty;
			this.isPresent = false;
		}

		public string Ip {
			get { return this.ip; }
			set { this.ip = value; }
		}

		public string Hostname {
			get { return this.hostname; }
			set { this.hostname = value; }
		}

		public bool IsPresent {
			get { return this.isPresent; }
			set { this.isPresent = value; }
		}

		/// <summary>
		/// The byte count is recomputed from the current UTF-8 encodings on each read. For example,
		/// ip "ab" and hostname "pc1" give 4 + (4+2+1) + (4+3+1) + 4 = 23.
		/// </summary>
		public int WireByteSize {
			get {
				int structSize =
					(4) + //length
					(4 + System.Text.Encoding.UTF8.GetBytes(this.ip).Length + 1) + //ip
					(4 + System.Text.Encoding.UTF8.GetBytes(this.hostname).Length + 1) + //hostname
					(4) //isPresent
				;
				return structSize;
			}
		}

		/// <summary>
		/// This is false because both string fields change the packed length.
		/// </summary>
		public bool SizeIsConstant {
			get { return false; }
		}
		
		public Type ValueType()
		{
			return typeof(HostEntryType);
		}

		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Unpacks from offset 0 with the whole array as the limit, so the record must start at the
		/// first byte.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Reads one record at __index without reading past __indexLimit. On success __index moves
		/// past the whole record. On failure __index is left unchanged, but any fields already read
		/// keep their new values.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __startIndex = __index;
			int __structSize = 0;
			// If there are fewer than 4 bytes for the size prefix, the method returns false and
			// reads nothing.
			bool __marshalResult = __startIndex + 4 <= __indexLimit;
			if (__startIndex + 4 <= __indexLimit)
			{
				// The size is read big-endian into an int. A first byte of 0x80 or higher makes it
				// negative, so the validity check below rejects it.
				__structSize =
					(__wireBytes[__startIndex] << 24) |
					(__wireBytes[__startIndex + 1] << 16) |
					(__wireBytes[__startIndex + 2] << 8) |
					(__wireBytes[__startIndex + 3]);
				__startIndex += 4;
				//Check to see that the byte count is valid
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					// The limit shrinks to the end of this record, so no later field can read into
					// bytes that belong to whatever follows it in the buffer.
					__indexLimit = __index + __structSize;
				}
				else
				{
					__marshalResult = false;
					goto __function_exit;
				}

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					// A record that ends before this field is accepted only if it ends exactly on
					// the limit. The fields that were not read keep their previous values, which
					// lets a shorter record from an older sender unpack.
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				// The length prefix is a uint, so the bounds check below adds int and uint as
				// long, and a very large length fails the check instead of wrapping around.
				uint __remaining = (uint) ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex + 1] << 16) | (__wireBytes[__startIndex + 2] << 8) | (__wireBytes[__startIndex + 3]));
				__startIndex += 4;
				if(__startIndex + __remaining > __indexLimit)
				{
					__marshalResult = false;
					goto __function_exit;
				}
				// The length includes the null byte, so only length minus one bytes are decoded.
				// For "pc1" the prefix is 4 and three bytes are decoded.
				if (__remaining > 1) //Count must include 1 byte for null termination
					ip = System.Text.Encoding.UTF8.GetString(__wireBytes, __startIndex, (int) (__remaining - 1));
				else
					ip = string.Empty; //Zero length and no termination character
				// This step skips the text and its terminator together, so the index then sits on
				// the next field's prefix.
				__startIndex += (int) __remaining;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				__remaining = (uint) ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex + 1] << 16) | (__wireBytes[__startIndex + 2] << 8) | (__wireBytes[__startIndex + 3]));
				__startIndex += 4;
				if(__startIndex + __remaining > __indexLimit)
				{
					__marshalResult = false;
					goto __function_exit;
				}
				if (__remaining > 1) //Count must include 1 byte for null termination
					hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __startIndex, (int) (__remaining - 1));
				else
					hostname = string.Empty; //Zero length and no termination character
				__startIndex += (int) __remaining;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				// Any nonzero value in the four bytes counts as true, although the packer only
				// writes 0 or 1.
				isPresent = (__wireBytes[__startIndex] << 24 |
				            __wireBytes[__startIndex + 1] << 16 |
				            __wireBytes[__startIndex + 2] << 8 |
				            __wireBytes[__startIndex + 3] << 0) != 0;
				__startIndex += 4;
			}

			__function_exit:
			if (__marshalResult) {
				// The index moves by the declared size, not by the bytes actually read. Any
				// trailing fields that this type does not know are therefore skipped, and the next
				// record in the buffer is still found.
				__index += __structSize; //Set the offset write the end of the struct 
			}
			return __marshalResult;
		}

		/// <summary>
		/// Allocates exactly WireByteSize bytes and fills them from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __destination = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __structSize);
			return __destination;
		}

		/// <summary>
		/// The caller must make sure that WireByteSize bytes fit in __destination from __index
		/// onward. If they do not, the writes go past the end of the array and throw.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The write order must match the read order in UnpackWireBytes: size, ip, hostname,
		/// isPresent. Strings are encoded again here, so changing a field between reading
		/// WireByteSize and packing would make the size prefix wrong.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >> 8);
			__destination[__index++] = (byte) (__structSize);

			byte[] __member1Bytes = System.Text.Encoding.UTF8.GetBytes(this.ip);
			int __member1Size = __member1Bytes.Length + 1; //Add 1 for terminating null character
			__destination[__index++] = (byte) (__member1Size >> 24);
			__destination[__index++] = (byte) (__member1Size >> 16);
			__destination[__index++] = (byte) (__member1Size >> 8);
			__destination[__index++] = (byte) (__member1Size);
			__member1Bytes.CopyTo(__destination, __index);
			__index += __member1Bytes.Length;
			// This writes the null terminator that the length prefix counted.
			__destination[__index++] = 0;

			byte[] __member2Bytes = System.Text.Encoding.UTF8.GetBytes(this.hostname);
			int __member2Size = __member2Bytes.Length + 1; //Add 1 for terminating null character
			__destination[__index++] = (byte) (__member2Size >> 24);
			__destination[__index++] = (byte) (__member2Size >> 16);
			__destination[__index++] = (byte) (__member2Size >> 8);
			__destination[__index++] = (byte) (__member2Size);
			__member2Bytes.CopyTo(__destination, __index);
			__index += __member2Bytes.Length;
			__destination[__index++] = 0;

			// The three zero bytes and the 1-or-0 byte form a big-endian 4-byte value.
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(isPresent ? 1 : 0);
		}

		/// <summary>
		/// Field names in the JSON are the lower camel case forms that FromJson reads back.
		/// </summary>
		public JsonNode ToJson()
		{
		  return new JsonObject()
		  {
		    {"ip", ip},
		    {"hostname", hostname},
		    {"isPresent", isPresent}
		  };
		}

		/// <summary>
		/// Each key is cast explicitly from its JsonNode, and all three fields are overwritten.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
		  ip = (string) jvalue["ip"];
		  hostname = (string) jvalue["hostname"];
		  isPresent = (bool) jvalue["isPresent"];
		}

		/// <summary>
		/// A non-null argument of another class throws InvalidCastException from the cast below,
		/// not false. String fields are compared by value with the string operator.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			HostEntryType __o = (HostEntryType) __otherObj;
			if (this.ip != __o.ip)
				return false;
			if (this.hostname != __o.hostname)
				return false;
			if (this.isPresent != __o.isPresent)
				return false;
			return true;
		}

	}

	/// <summary>
	///  Host information
	/// </summary>
	public sealed class HostInfoType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string interfaceId;

		private string ip;

		private string hostname;

		private bool isPresent;

		private bool isSleeping;

		private string factoryDefaultName;


		/// <summary>
		/// As in HostEntryType, the strings start empty so that sizing and packing can encode them.
		/// </summary>
		public HostInfoType()
		{
			this.interfaceId = String.Empty;
			this.ip = String.Empty;
			this.hostname = String.Empty;
			this.isPresent = false;
			this.isSleeping = false;
			this.factoryDefaultName = String.Empty;
		}

		public string InterfaceId {
			get { return this.interfaceId; }
			set { this.interfaceId = value; }
		}

		public string Ip {
			get { return this.ip; }
			set { this.ip = value; }
		}

		public string Hostname {
			get { return this.hostname; }
			set { this.hostname = value; }
		}

		public bool IsPresent {
			get { return this.isPresent; }
			set { this.isPresent = value; }
		}

		public bool IsSleeping {
			get { return this.isSleeping; }
			set { this.isSleeping = value; }
		}

		public string FactoryDefaultName {
			get { return this.factoryDefaultName; }
			set { this.factoryDefaultName = value; }
		}

		/// <summary>
		/// Four strings and two bools are counted. With all strings empty the total is 4 + 5 + 5 +
		/// 5 + 4 + 4 + 5 = 32.
		/// </summary>
		public int WireByteSize {
			get {
				int structSize =
					(4) + //length
					(4 + System.Text.Encoding.UTF8.GetBytes(this.interfaceId).Length + 1) + //interfaceId
					(4 + System.Text.Encoding.UTF8.GetBytes(this.ip).Length + 1) + //ip
					(4 + System.Text.Encoding.UTF8.GetBytes(this.hostname).Length + 1) + //hostname
					(4) + //isPresent
					(4) + //isSleeping
					(4 + System.Text.Encoding.UTF8.GetBytes(this.factoryDefaultName).Length + 1) //factoryDefaultName
				;
				return structSize;
			}
		}

		public bool SizeIsConstant {
			get { return false; }
		}
		
		public Type ValueType()
		{
			return typeof(HostInfoType);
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

		/// <summary>
		/// The bounds, truncation and skipping rules are the same as in
		/// HostEntryType.UnpackWireBytes. The field order is interfaceId, ip, hostname, isPresent,
		/// isSleeping, factoryDefaultName.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __startIndex = __index;
			int __structSize = 0;
			bool __marshalResult = __startIndex + 4 <= __indexLimit;
			if (__startIndex + 4 <= __indexLimit)
			{
				__structSize =
					(__wireBytes[__startIndex] << 24) |
					(__wireBytes[__startIndex + 1] << 16) |
					(__wireBytes[__startIndex + 2] << 8) |
					(__wireBytes[__startIndex + 3]);
				__startIndex += 4;
				//Check to see that the byte count is valid
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					// Everything after this point is bounded by the record's own size.
					__indexLimit = __index + __structSize;
				}
				else
				{
					__marshalResult = false;
					goto __function_exit;
				}

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					// A record that stops after interfaceId leaves the remaining five fields
					// unchanged.
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				uint __remaining = (uint) ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex + 1] << 16) | (__wireBytes[__startIndex + 2] << 8) | (__wireBytes[__startIndex + 3]));
				__startIndex += 4;
				if(__startIndex + __remaining > __indexLimit)
				{
					__marshalResult = false;
					goto __function_exit;
				}
				// A prefix of 0 or 1 both produce an empty string.
				if (__remaining > 1) //Count must include 1 byte for null termination
					interfaceId = System.Text.Encoding.UTF8.GetString(__wireBytes, __startIndex, (int) (__remaining - 1));
				else
					interfaceId = string.Empty; //Zero length and no termination character
				__startIndex += (int) __remaining;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				__remaining = (uint) ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex + 1] << 16) | (__wireBytes[__startIndex + 2] << 8) | (__wireBytes[__startIndex + 3]));
				__startIndex += 4;
				if(__startIndex + __remaining > __indexLimit)
				{
					__marshalResult = false;
					goto __function_exit;
				}
				if (__remaining > 1) //Count must include 1 byte for null termination
					ip = System.Text.Encoding.UTF8.GetString(__wireBytes, __startIndex, (int) (__remaining - 1));
				else
					ip = string.Empty; //Zero length and no termination character
				__startIndex += (int) __remaining;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				__remaining = (uint) ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex + 1] << 16) | (__wireBytes[__startIndex + 2] << 8) | (__wireBytes[__startIndex + 3]));
				__startIndex += 4;
				if(__startIndex + __remaining > __indexLimit)
				{
					__marshalResult = false;
					goto __function_exit;
				}
				if (__remaining > 1) //Count must include 1 byte for null termination
					hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __startIndex, (int) (__remaining - 1));
				else
					hostname = string.Empty; //Zero length and no termination character
				__startIndex += (int) __remaining;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				// Any nonzero 4-byte value is read as true.
				isPresent = (__wireBytes[__startIndex] << 24 |
				            __wireBytes[__startIndex + 1] << 16 |
				            __wireBytes[__startIndex + 2] << 8 |
				            __wireBytes[__startIndex + 3] << 0) != 0;
				__startIndex += 4;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				// isSleeping directly follows isPresent, and both are 4-byte words.
				isSleeping = (__wireBytes[__startIndex] << 24 |
				            __wireBytes[__startIndex + 1] << 16 |
				            __wireBytes[__startIndex + 2] << 8 |
				            __wireBytes[__startIndex + 3] << 0) != 0;
				__startIndex += 4;

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					// This check lets a record that ends after isSleeping unpack without
					// factoryDefaultName.
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				// factoryDefaultName is the last field, so a sender that appends more fields is
				// handled by the size-based skip at the exit.
				__remaining = (uint) ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex + 1] << 16) | (__wireBytes[__startIndex + 2] << 8) | (__wireBytes[__startIndex + 3]));
				__startIndex += 4;
				if(__startIndex + __remaining > __indexLimit)
				{
					__marshalResult = false;
					goto __function_exit;
				}
				if (__remaining > 1) //Count must include 1 byte for null termination
					factoryDefaultName = System.Text.Encoding.UTF8.GetString(__wireBytes, __startIndex, (int) (__remaining - 1));
				else
					factoryDefaultName = string.Empty; //Zero length and no termination character
				__startIndex += (int) __remaining;
			}

			__function_exit:
			if (__marshalResult) {
				// On success the index advances by the declared record size, as in HostEntryType.
				__index += __structSize; //Set the offset write the end of the struct 
			}
			return __marshalResult;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __destination = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __structSize);
			return __destination;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The packed order must stay the same as the unpack order. Adding a field only at the end
		/// keeps older readers working, because of their early-termination and skip rules.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >> 8);
			__destination[__index++] = (byte) (__structSize);

			byte[] __member1Bytes = System.Text.Encoding.UTF8.GetBytes(this.interfaceId);
			int __member1Size = __member1Bytes.Length + 1; //Add 1 for terminating null character
			__destination[__index++] = (byte) (__member1Size >> 24);
			__destination[__index++] = (byte) (__member1Size >> 16);
			__destination[__index++] = (byte) (__member1Size >> 8);
			__destination[__index++] = (byte) (__member1Size);
			__member1Bytes.CopyTo(__destination, __index);
			__index += __member1Bytes.Length;
			__destination[__index++] = 0;

			byte[] __member2Bytes = System.Text.Encoding.UTF8.GetBytes(this.ip);
			int __member2Size = __member2Bytes.Length + 1; //Add 1 for terminating null character
			__destination[__index++] = (byte) (__member2Size >> 24);
			__destination[__index++] = (byte) (__member2Size >> 16);
			__destination[__index++] = (byte) (__member2Size >> 8);
			__destination[__index++] = (byte) (__member2Size);
			__member2Bytes.CopyTo(__destination, __index);
			__index += __member2Bytes.Length;
			__destination[__index++] = 0;

			byte[] __member3Bytes = System.Text.Encoding.UTF8.GetBytes(this.hostname);
			int __member3Size = __member3Bytes.Length + 1; //Add 1 for terminating null character
			__destination[__index++] = (byte) (__member3Size >> 24);
			__destination[__index++] = (byte) (__member3Size >> 16);
			__destination[__index++] = (byte) (__member3Size >> 8);
			__destination[__index++] = (byte) (__member3Size);
			__member3Bytes.CopyTo(__destination, __index);
			__index += __member3Bytes.Length;
			__destination[__index++] = 0;

			// isPresent and isSleeping are written as two big-endian 4-byte words with values 0 or
			// 1.
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(isPresent ? 1 : 0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(isSleeping ? 1 : 0);

			// factoryDefaultName is written last, with the same length-plus-terminator layout as
			// the other strings.
			byte[] __member7Bytes = System.Text.Encoding.UTF8.GetBytes(this.factoryDefaultName);
			int __member7Size = __member7Bytes.Length + 1; //Add 1 for terminating null character
			__destination[__index++] = (byte) (__member7Size >> 24);
			__destination[__index++] = (byte) (__member7Size >> 16);
			__destination[__index++] = (byte) (__member7Size >> 8);
			__destination[__index++] = (byte) (__member7Size);
			__member7Bytes.CopyTo(__destination, __index);
			__index += __member7Bytes.Length;
			__destination[__index++] = 0;
		}

		public JsonNode ToJson()
		{
		  return new JsonObject()
		  {
		    {"interfaceId", interfaceId},
		    {"ip", ip},
		    {"hostname", hostname},
		    {"isPresent", isPresent},
		    {"isSleeping", isSleeping},
		    {"factoryDefaultName", factoryDefaultName}
		  };
		}

		/// <summary>
		/// All six keys are read and every field is overwritten.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
		  interfaceId = (string) jvalue["interfaceId"];
		  ip = (string) jvalue["ip"];
		  hostname = (string) jvalue["hostname"];
		  isPresent = (bool) jvalue["isPresent"];
		  isSleeping = (bool) jvalue["isSleeping"];
		  factoryDefaultName = (string) jvalue["factoryDefaultName"];
		}

		/// <summary>
		/// Fields are compared in declaration order, and the first difference returns false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			HostInfoType __o = (HostInfoType) __otherObj;
			if (this.interfaceId != __o.interfaceId)
				return false;
			if (this.ip != __o.ip)
				return false;
			if (this.hostname != __o.hostname)
				return false;
			if (this.isPresent != __o.isPresent)
				return false;
			if (this.isSleeping != __o.isSleeping)
				return false;
			if (this.factoryDefaultName != __o.factoryDefaultName)
				return false;
			return true;
		}

	}

	/// <summary>
	///  Host Table information
	/// 
    ///  A schema version and the list of known host entries
	/// </summary>
	public sealed class HostTableType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private uint schemaVersion;

		/// <summary>
		/// The list object is created once and never replaced. Unpacking and FromJson add to it and
		/// do not clear it.
		/// </summary>
		private readonly List<HostEntryType> hostEntries;


		public HostTableType()
		{
			this.schemaVersion = 0;
			this.hostEntries = new List<HostEntryType>();
		}

		public uint SchemaVersion {
			get { return this.schemaVersion; }
			set { this.schemaVersion = value; }
		}

		/// <summary>
		/// Only a getter is exposed, so callers change the entries in place.
		/// </summary>
		public List<HostEntryType> HostEntries {
			get { return this.hostEntries; }
		}

		/// <summary>
		/// The list part is a 4-byte count plus each entry's own size. An empty table is 12 bytes,
		/// and one 23-byte entry makes it 35.
		/// </summary>
		public int WireByteSize {
			get {
				int structSize =
					(4) + //length
					(4) + //schemaVersion
					__MemberSizeHelper1(this.hostEntries) //hostEntries
				;
				return structSize;
			}
		}

		public bool SizeIsConstant {
			get { return false; }
		}
		
		public Type ValueType()
		{
			return typeof(HostTableType);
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

		/// <summary>
		/// Reads the size prefix and schemaVersion, then passes the entry list to __UnpackHelper1
		/// with the limit set to this table's end. On failure the index stays put, but any entries
		/// unpacked before the failure remain in HostEntries.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __startIndex = __index;
			int __structSize = 0;
			bool __marshalResult = __startIndex + 4 <= __indexLimit;
			if (__startIndex + 4 <= __indexLimit)
			{
				__structSize =
					(__wireBytes[__startIndex] << 24) |
					(__wireBytes[__startIndex + 1] << 16) |
					(__wireBytes[__startIndex + 2] << 8) |
					(__wireBytes[__startIndex + 3]);
				__startIndex += 4;
				//Check to see that the byte count is valid
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					__indexLimit = __index + __structSize;
				}
				else
				{
					__marshalResult = false;
					goto __function_exit;
				}

				//Handle backwards compatibility - early termination of unpacking
				if(__startIndex + 4 > __indexLimit)
				{
					// A table that ends before schemaVersion is accepted only if it ends exactly
					// at the limit.
					__marshalResult = __startIndex == __indexLimit;
					goto __function_exit;
				}
				// schemaVersion is read as a big-endian uint, so values of 0x80000000 and above
				// keep their full range.
				schemaVersion =
				(uint) ((__wireBytes[__startIndex] << 24) |
				(__wireBytes[__startIndex + 1] << 16) |
				(__wireBytes[__startIndex + 2] << 8) |
				(__wireBytes[__startIndex + 3] << 0));
				__startIndex += 4;

				//Handle backwards compatibility - early termination of unpacking
				if (__startIndex == __indexLimit)
				{
					// A table that ends right after schemaVersion carries no list, and HostEntries
					// is left as it was.
					__marshalResult = true;
					goto __function_exit;
				}
				// The helper advances __startIndex itself. The outer exit still moves __index by
				// the declared table size.
				if (!__UnpackHelper1(__wireBytes, ref __startIndex, __indexLimit, hostEntries))
				{
					__marshalResult = false;
					goto __function_exit;
				}
			}

			__function_exit:
			if (__marshalResult) {
				__index += __structSize; //Set the offset write the end of the struct 
			}
			return __marshalResult;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __destination = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __structSize);
			return __destination;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The layout is size, schemaVersion, then the list in the layout written by __PackHelper1.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >> 8);
			__destination[__index++] = (byte) (__structSize);
			__destination[__index++] = (byte) (this.schemaVersion >> 24);
			__destination[__index++] = (byte) (this.schemaVersion >> 16);
			__destination[__index++] = (byte) (this.schemaVersion >> 8);
			__destination[__index++] = (byte) (this.schemaVersion);
			__PackHelper1(this.hostEntries, __destination, ref __index);
		}

        /// <summary>
        /// Builds a JSON array in list order from each entry's ToJson.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<HostEntryType> __member)
		{
			var jarray = new JsonArray();
			foreach (var item in __member)
			{
				jarray.Add(item.ToJson());
			}
			return jarray;
		}

		/// <summary>
		/// Appends one new HostEntryType for each array element. Existing items in the list are
		/// kept, so calling FromJson twice doubles the entries.
		/// </summary>
		private void __FromJsonHelper1(JsonNode jvalue, List<HostEntryType> __l)
		{
			foreach (var item in jvalue.AsArray())
			{
				var __lvalue = new HostEntryType();
				__lvalue.FromJson(item);
				__l.Add(__lvalue);
			}
		}

		/// <summary>
		/// schemaVersion is written as a JSON number and hostEntries as an array.
		/// </summary>
		public JsonNode ToJson()
		{
		  return new JsonObject()
		  {
		    {"schemaVersion", schemaVersion},
		    {"hostEntries", __ToJsonHelper1(hostEntries)}
		  };
		}

		/// <summary>
		/// schemaVersion must convert to uint, and hostEntries is read as a JSON array.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
		  schemaVersion = (uint) jvalue["schemaVersion"];
		  __FromJsonHelper1(jvalue["hostEntries"], hostEntries);
		}

		/// <summary>
		/// Two tables are equal when their versions match and their entries are equal pairwise in
		/// the same order.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			HostTableType __o = (HostTableType) __otherObj;
			if (this.schemaVersion != __o.schemaVersion)
				return false;
			if (!__CompareHelper1(this.hostEntries, __o.hostEntries))
				return false;
			return true;
		}

		/// <summary>
		/// Starts at 4 bytes for the count, then adds each entry's WireByteSize, which includes
		/// that entry's own size prefix.
		/// </summary>
		private int __MemberSizeHelper1(List<HostEntryType> __member)
		{
			int __memberSize = 4;//Account for the sequence count
			foreach (var item in __member)
			{
				__memberSize += item.WireByteSize;
			}
			return __memberSize;
		}

		/// <summary>
		/// Reads a 4-byte entry count and then unpacks up to that many entries, adding each to
		/// __sequenceList. Returns false when fewer than 4 bytes remain for the count.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<HostEntryType> __sequenceList)
		{
			bool __marshalResult = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __count = (uint) ((__wireBytes[__currentIndex] << 24) | 
				                      (__wireBytes[__currentIndex + 1] << 16) | 
				                      (__wireBytes[__currentIndex + 2] << 8) | 
				                      (__wireBytes[__currentIndex + 3]));
				__currentIndex += 4;
				// The loop compares int with uint by widening both to long. A large count only
				// runs until the bytes run out or an entry fails.
				for (int i = 0; i < __count; i++)
				{
					var __lvalue = new HostEntryType();

                    //Handle backwards compatibility - early termination of unpacking
                    if (__currentIndex == __indexLimit)
                    {
                        __marshalResult = true;
                        goto __function_exit;
                    }

					// Each entry is bounded by the table's limit and advances __currentIndex by
					// its own declared size.
					if (!__lvalue.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						__marshalResult = false;
						goto __function_exit;
					}
					__sequenceList.Add(__lvalue);
				}
				// This is reached only after all __count entries unpacked.
				return __marshalResult;
			}

            __function_exit:
            return false;
		}


		/// <summary>
		/// Writes the entry count big-endian, then each entry packed after it. Every entry carries
		/// its own size prefix, so a reader can step over entries of differing lengths.
		/// </summary>
		private void __PackHelper1(List<HostEntryType> __member, byte[] __destination, ref int __index)
		{
			int __memberSize = __member.Count;
			__destination[__index++] = (byte) (__memberSize >> 24);
			__destination[__index++] = (byte) (__memberSize >> 16);
			__destination[__index++] = (byte) (__memberSize >> 8);
			__destination[__index++] = (byte) (__memberSize);

			foreach (var item in __member)
			{
				item.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Walks both sequences in step and calls ValueEquals on each pair. Each element must
		/// implement IBAWireStructMarshalingClass, or the cast throws.
		/// </summary>
		private bool __CompareHelper1<T>(IEnumerable<T> __item1, IEnumerable<T> __item2)
		{
			using var enu1 = __item1.GetEnumerator();
			using var enu2 = __item2.GetEnumerator();
			while (enu1.MoveNext())
			{
				if (!enu2.MoveNext())
					return false; // enu2 is shorter than enu1
				if (!((IBAWireStructMarshalingClass)enu1.Current).ValueEquals((IBAWireStructMarshalingClass) enu2.Current))
					return false;//not equal
			}
			// The result is true only if the second sequence is also exhausted. For example, lists
			// of 2 and 3 equal entries give false here.
			return !enu2.MoveNext();//return true if next is null i.e. equal length
		}
	}

}
