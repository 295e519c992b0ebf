/*
 * Two network settings records, a DNS setup and an HTTP proxy setup, each convert to and from a
 * big-endian binary wire form and a JSON object. Every packed record starts with a 4-byte total
 * size that counts the prefix itself. Fixed fields follow as 4-byte words. Each string follows as
 * a 4-byte length, its UTF-8 bytes and a zero terminator, with the length counting that
 * terminator. PackWireBytes sizes its output from WireByteSize, so the two must agree byte for
 * byte. UnpackWireBytes reads fields back in the same order and checks each one against the
 * declared size.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.NetworkManager;
namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
	/// <summary>
	/// Carries two server address strings and a domain name string, serialized in that fixed field
	/// order.
	/// </summary>
	public sealed class DNSConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Starts as an empty string, which packs as a length of 1 followed by a single zero byte.
		/// </summary>
		private string primaryDNSServer;
		private string secondaryDNSServer;
		private string domainName;
		public DNSConfigType()
		{
			primaryDNSServer = string.Empty;
			secondaryDNSServer = string.Empty;
			domainName = string.Empty;
		}
		public string PrimaryDNSServer
		{
			get
			{
				return primaryDNSServer;
			}
			set
			{
				primaryDNSServer = value;
			}
		}
		public string SecondaryDNSServer
		{
			get
			{
				return secondaryDNSServer;
			}
			set
			{
				secondaryDNSServer = value;
			}
		}
		public string DomainName
		{
			get
			{
				return domainName;
			}
			set
			{
				domainName = value;
			}
		}
		public int WireByteSize 
		{
			get {
				return 4
					+ System.Text.Encoding.UTF8.GetBytes(primaryDNSServer).Length+5 
					+ System.Text.Encoding.UTF8.GetBytes(secondaryDNSServer).Length+5
					+ System.Text.Encoding.UTF8.GetBytes(domainName).Length+5;
		    }
		}
		/// <summary>
		/// The size depends on string contents, so callers must query WireByteSize per instance.
		/// </summary>
		public bool SizeIsConstant { get { return false; } }
		public Type ValueType()
		{
			return typeof(DNSConfigType);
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
		/// Reads one record starting at __index and never past __indexLimit. On success __index
		/// moves to the record's start plus its declared size. On failure __index is put back to
		/// where it started, though fields already decoded keep their new values.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __startIndex;
			int __theStructSize = 0;
			bool __valid;
			__startIndex = __index;
			// Fewer than 4 bytes left for the size prefix makes the record invalid without reading
			// anything.
			__valid = __index + 4 <= __indexLimit;
			while (__valid)
			{
				__theStructSize = (int)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				// A size of 4 or less, including values with the top bit set that become negative
				// as int, cannot hold any field and is rejected.
				if (__theStructSize <= 4)
				{
					__valid = false;
					break;
				}
				// The declared size may not run past the caller's limit.
				if (__startIndex + __theStructSize > __indexLimit)
				{
					__valid = false;
					break;
				}
				// Narrowing the limit to the record's end stops later fields from reading into
				// whatever follows the record.
				__indexLimit = __startIndex + __theStructSize;
				// A record that ends exactly at a field boundary is accepted, and the remaining
				// fields keep their current values. Ending partway into a length word is rejected.
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				uint __string_size0 = (uint)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				// int plus uint is evaluated as long here, so a huge length cannot wrap around and
				// pass the bounds check.
				if (__index + __string_size0 > __indexLimit)
				{
					__valid = false;
					break;
				}
				// The stored length includes the terminator, so size - 1 bytes are decoded. A
				// length of 0 or 1 yields an empty string.
				if (__string_size0 > 1)
				{
					primaryDNSServer = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__string_size0 - 1));
				} else {
				    primaryDNSServer = string.Empty;
				}
				// Skips the text and its terminator together, because both are counted in the
				// length.
				__index += (int)__string_size0;
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				uint __string_size1 = (uint)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				if (__index + __string_size1 > __indexLimit)
				{
					__valid = false;
					break;
				}
				if (__string_size1 > 1)
				{
					secondaryDNSServer = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__string_size1 - 1));
				} else {
				    secondaryDNSServer = string.Empty;
				}
				__index += (int)__string_size1;
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				uint __string_size2 = (uint)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				if (__index + __string_size2 > __indexLimit)
				{
					__valid = false;
					break;
				}
				if (__string_size2 > 1)
				{
					domainName = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__string_size2 - 1));
				} else {
				    domainName = string.Empty;
				}
				__index += (int)__string_size2;
				// End of unpack
				break;
			}
			// Jumping to start + declared size skips any trailing bytes inside the record that no
			// field consumed.
			if (__valid)
				__index = __startIndex + __theStructSize;
			else
				__index = __startIndex;
			return __valid;
		}
		/// <summary>
		/// Allocates exactly WireByteSize bytes, so the private overload fills the array
		/// completely.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __destination = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __wireByteSize);
			return __destination;
		}
		/// <summary>
		/// The caller must supply an array with at least WireByteSize bytes free from __index,
		/// since writes are not bounds-checked beyond normal array indexing.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		/// <summary>
		/// Writes the size prefix and then each string in the same order that UnpackWireBytes reads
		/// them.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize>>24); __destination[__index++] = (byte)(__structSize>>16); __destination[__index++] = (byte)(__structSize>>8); __destination[__index++] = (byte)(__structSize);
			byte[] __encodedBytes0 = Encoding.UTF8.GetBytes(primaryDNSServer);
			int __bytesLen0 = __encodedBytes0.Length + 1;
			// The length word counts the terminator byte written after the copied text.
			__destination[__index++] = (byte)(__bytesLen0>>24); __destination[__index++] = (byte)(__bytesLen0>>16); __destination[__index++] = (byte)(__bytesLen0>>8); __destination[__index++] = (byte)(__bytesLen0);
			Array.Copy(__encodedBytes0, 0, __destination, __index, __encodedBytes0.Length);
			__index += __encodedBytes0.Length;
			// The zero terminator is the extra byte counted in the length word; the unpacker skips
			// it rather than decoding it.
			__destination[__index++] = 0;
			byte[] __encodedBytes1 = Encoding.UTF8.GetBytes(secondaryDNSServer);
			int __bytesLen1 = __encodedBytes1.Length + 1;
			__destination[__index++] = (byte)(__bytesLen1>>24); __destination[__index++] = (byte)(__bytesLen1>>16); __destination[__index++] = (byte)(__bytesLen1>>8); __destination[__index++] = (byte)(__bytesLen1);
			Array.Copy(__encodedBytes1, 0, __destination, __index, __encodedBytes1.Length);
			__index += __encodedBytes1.Length;
			__destination[__index++] = 0;
			byte[] __encodedBytes2 = Encoding.UTF8.GetBytes(domainName);
			int __bytesLen2 = __encodedBytes2.Length + 1;
			__destination[__index++] = (byte)(__bytesLen2>>24); __destination[__index++] = (byte)(__bytesLen2>>16); __destination[__index++] = (byte)(__bytesLen2>>8); __destination[__index++] = (byte)(__bytesLen2);
			Array.Copy(__encodedBytes2, 0, __destination, __index, __encodedBytes2.Length);
			__index += __encodedBytes2.Length;
			__destination[__index++] = 0;
		}
		/// <summary>
		/// Uses the field names as JSON keys, and FromJson reads back the same keys.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonNode jsonValue = new JsonObject()
			{
				{ "primaryDNSServer", primaryDNSServer },
				{ "secondaryDNSServer", secondaryDNSServer },
				{ "domainName", domainName },
			};
			return jsonValue;
		}
		/// <summary>
		/// Each key is cast straight to string with no default applied.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			primaryDNSServer = (string)jvalue["primaryDNSServer"];
			secondaryDNSServer = (string)jvalue["secondaryDNSServer"];
			domainName = (string)jvalue["domainName"];
		}
		/// <summary>
		/// Compares field by field with ordinal string equality and stops at the first difference.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}
			// The argument must be this same class; any other implementation makes this cast throw
			// instead of returning false.
			DNSConfigType __obj = (DNSConfigType)__otherObj;

			if (primaryDNSServer != __obj.primaryDNSServer)
			{
				return false;
			}
			if (secondaryDNSServer != __obj.secondaryDNSServer)
			{
				return false;
			}
			if (domainName != __obj.domainName)
			{
				return false;
			}
			return true;
		}
	}
}
namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
	/// <summary>
	/// Packs as a size prefix, a 4-byte flag, a 4-byte port and then two strings, in declaration
	/// order.
	/// </summary>
	public sealed class HttpProxyConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private bool enabled;
		private uint listenPort;
		private string srcIpAddress;
		private string destIpAddress;
		public HttpProxyConfigType()
		{
			enabled = false;
			listenPort = 0u;
			srcIpAddress = string.Empty;
			destIpAddress = string.Empty;
		}
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		public uint ListenPort
		{
			get
			{
				return listenPort;
			}
			set
			{
				listenPort = value;
			}
		}
		public string SrcIpAddress
		{
			get
			{
				return srcIpAddress;
			}
			set
			{
				srcIpAddress = value;
			}
		}
		public string DestIpAddress
		{
			get
			{
				return destIpAddress;
			}
			set
			{
				destIpAddress = value;
			}
		}
		public int WireByteSize 
		{
			get {
				return 12
					+ System.Text.Encoding.UTF8.GetBytes(srcIpAddress).Length+5 
					+ System.Text.Encoding.UTF8.GetBytes(destIpAddress).Length+5;
		    }
		}
		public bool SizeIsConstant { get { return false; } }
		public Type ValueType()
		{
			return typeof(HttpProxyConfigType);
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
			int __startIndex;
			int __theStructSize = 0;
			bool __valid;
			__startIndex = __index;
			__valid = __index + 4 <= __indexLimit;
			while (__valid)
			{
				__theStructSize = (int)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				if (__theStructSize <= 4)
				{
					__valid = false;
					break;
				}
				if (__startIndex + __theStructSize > __indexLimit)
				{
					__valid = false;
					break;
				}
				__indexLimit = __startIndex + __theStructSize;
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				// Any non-zero byte in the word counts as true, so both 00 00 00 01 and 01 00 00
				// 00 read as enabled.
				enabled = (__wireBytes[__index]!=0 || __wireBytes[__index+1]!=0 || __wireBytes[__index+2]!=0 || __wireBytes[__index+3]!=0); __index += 4;
				// Example: a record whose declared size is 8 ends right after the flag word. It
				// unpacks as valid, with the port and both addresses left unchanged.
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				// All 32 bits are read, so values above 65535 are kept as they are.
				listenPort = (uint)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				uint __string_size2 = (uint)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				if (__index + __string_size2 > __indexLimit)
				{
					__valid = false;
					break;
				}
				if (__string_size2 > 1)
				{
					srcIpAddress = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__string_size2 - 1));
				} else {
				    srcIpAddress = string.Empty;
				}
				__index += (int)__string_size2;
				if (__index + 4 > __indexLimit)
				{
					__valid = __index == __indexLimit;
					break;
				}
				uint __string_size3 = (uint)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]); __index += 4;
				if (__index + __string_size3 > __indexLimit)
				{
					__valid = false;
					break;
				}
				if (__string_size3 > 1)
				{
					destIpAddress = Encoding.UTF8.GetString(__wireBytes, __index, (int)(__string_size3 - 1));
				} else {
				    destIpAddress = string.Empty;
				}
				__index += (int)__string_size3;
				// End of unpack
				break;
			}
			if (__valid)
				__index = __startIndex + __theStructSize;
			else
				__index = __startIndex;
			return __valid;
		}
		public byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __destination = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __wireByteSize);
			return __destination;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize>>24); __destination[__index++] = (byte)(__structSize>>16); __destination[__index++] = (byte)(__structSize>>8); __destination[__index++] = (byte)(__structSize);
			// The flag goes out as 00 00 00 01 or all zeros, which the unpacker's any-non-zero
			// test reads back the same way.
			__destination[__index++] = (byte)(0); __destination[__index++] = (byte)(0); __destination[__index++] = (byte)(0); __destination[__index++] = (byte)(enabled ? 1 : 0);
			__destination[__index++] = (byte)(listenPort>>24); __destination[__index++] = (byte)(listenPort>>16); __destination[__index++] = (byte)(listenPort>>8); __destination[__index++] = (byte)(listenPort);
			byte[] __encodedBytes2 = Encoding.UTF8.GetBytes(srcIpAddress);
			int __bytesLen2 = __encodedBytes2.Length + 1;
			__destination[__index++] = (byte)(__bytesLen2>>24); __destination[__index++] = (byte)(__bytesLen2>>16); __destination[__index++] = (byte)(__bytesLen2>>8); __destination[__index++] = (byte)(__bytesLen2);
			Array.Copy(__encodedBytes2, 0, __destination, __index, __encodedBytes2.Length);
			__index += __encodedBytes2.Length;
			__destination[__index++] = 0;
			byte[] __encodedBytes3 = Encoding.UTF8.GetBytes(destIpAddress);
			int __bytesLen3 = __encodedBytes3.Length + 1;
			__destination[__index++] = (byte)(__bytesLen3>>24); __destination[__index++] = (byte)(__bytesLen3>>16); __destination[__index++] = (byte)(__bytesLen3>>8); __destination[__index++] = (byte)(__bytesLen3);
			Array.Copy(__encodedBytes3, 0, __destination, __index, __encodedBytes3.Length);
			__index += __encodedBytes3.Length;
			__destination[__index++] = 0;
		}
		public JsonNode ToJson()
		{
			JsonNode jsonValue = new JsonObject()
			{
				{ "enabled", enabled },
				{ "listenPort", listenPort },
				{ "srcIpAddress", srcIpAddress },
				{ "destIpAddress", destIpAddress },
			};
			return jsonValue;
		}
		/// <summary>
		/// Missing or mistyped keys are not handled here; the explicit JsonNode casts decide the
		/// outcome.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			enabled = (bool)jvalue["enabled"];
			listenPort = (uint)jvalue["listenPort"];
			srcIpAddress = (string)jvalue["srcIpAddress"];
			destIpAddress = (string)jvalue["destIpAddress"];
		}
		/// <summary>
		/// Checks the flag and the port before the strings. A non-null argument of another class
		/// makes the cast throw.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}
			HttpProxyConfigType __obj = (HttpProxyConfigType)__otherObj;

			if (enabled != __obj.enabled)
			{
				return false;
			}
			if (listenPort != __obj.listenPort)
			{
				return false;
			}
			if (srcIpAddress != __obj.srcIpAddress)
			{
				return false;
			}
			if (destIpAddress != __obj.destIpAddress)
			{
				return false;
			}
			return true;
		}
	}
}
#pragma warning restore 109, 162, 219, 414
