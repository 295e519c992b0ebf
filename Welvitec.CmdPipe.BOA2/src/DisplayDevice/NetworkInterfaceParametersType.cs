/*
 * Holds one network interface's host name, interface id, IP address, gateway, subnet mask, MAC
 * address and link state, and converts them to and from a big-endian wire form and a JSON object.
 * The wire form is a 4-byte total size, then each string as a 4-byte length, its UTF-8 bytes and a
 * zero terminator, then linkConnected as 4 bytes. WireByteSize computes that total from the
 * current strings, and the pack methods write exactly that many bytes, so field values must not
 * change between sizing a buffer and packing into it. Unpacking uses the size prefix to bound
 * every field and overwrites fields in place as it reads them.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DataTypes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.DisplayDevice
{
   public sealed class NetworkInterfaceParametersType :
      IBAWireStructMarshalingClass,
      IBAJsonClass,
      IBAObjectClass
   {
      /// <summary>
      /// The six strings travel in declaration order, followed by linkConnected. The properties
      /// pass values through unchecked, but WireByteSize and PackWireBytes call
      /// Encoding.UTF8.GetBytes on each string, so every string must be non-null when packing.
      /// </summary>
      private string hostName;
      private string interfaceId;
      private string ipAddress;
      private string gateway;
      private string subnetMask;
      private string macAddress;
      private bool linkConnected;

      // Default constructor
      public NetworkInterfaceParametersType()
      {
         // Empty strings rather than null keep sizing and packing working on a new instance; an
         // empty string packs as length 1, which is just the terminator.
         hostName = string.Empty;
         interfaceId = string.Empty;
         ipAddress = string.Empty;
         gateway = string.Empty;
         subnetMask = string.Empty;
         macAddress = string.Empty;
         linkConnected = false;
      }


      #region Properties

      public string HostName
      {
         get { return hostName; }
         set { hostName = value; }
      }

      public string InterfaceId
      {
         get { return interfaceId; }
         set { interfaceId = value; }
      }

      public string IpAddress
      {
         get { return ipAddress; }
         set { ipAddress = value; }
      }

      public string Gateway
      {
         get { return gateway; }
         set { gateway = value; }
      }

      public string SubnetMask
      {
         get { return subnetMask; }
         set { subnetMask = value; }
      }

      public string MacAddress
      {
         get { return macAddress; }
         set { macAddress = value; }
      }

      public bool LinkConnected
      {
         get { return linkConnected; }
         set { linkConnected = value; }
      }
      #endregion


      #region IBAWireStructMarshalingClass Interface


      /// <summary>
      /// 8 is the 4-byte size prefix plus 4 bytes for linkConnected. Each string adds its UTF-8
      /// length, one terminator byte and a 4-byte length. With all strings empty the total is 8 + 6
      /// × 5 = 38, and a hostName of "abc" makes it 41. The strings are re-encoded on every read of
      /// this property.
      /// </summary>
      public int WireByteSize
      {
         get
         { 
            return 8 + 	// size prefix and linkConnected
             (Encoding.UTF8.GetBytes(hostName).Length + 1) + 4 + // end of wire byte and length delimiter
             (Encoding.UTF8.GetBytes(interfaceId).Length + 1) + 4 +           // end of wire byte and length delimiter
             (Encoding.UTF8.GetBytes(ipAddress).Length + 1) + 4 +           // end of wire byte and length delimiter
             (Encoding.UTF8.GetBytes(gateway).Length + 1) + 4 +           // end of wire byte and length delimiter
             (Encoding.UTF8.GetBytes(subnetMask).Length + 1) + 4 +           // end of wire byte and length delimiter
             (Encoding.UTF8.GetBytes(macAddress).Length + 1) + 4 +           // end of wire byte and length delimiter
             0;
         }
      }
      /// <summary>
      /// False because the total depends on string lengths, so callers must query WireByteSize for
      /// each instance.
      /// </summary>
      public bool SizeIsConstant
      { 
         get{ return false; } 
      }

      public System.Type ValueType()
      {
         return typeof(NetworkInterfaceParametersType);
      }

      public object AsValue()
      {
         return this;
      }

      /// <summary>
      /// Decodes a buffer that starts with this struct, using the whole array as the limit.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int i = 0;
         return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
      }

      /// <summary>
      /// Starts reading at __index but moves __index only on success. It then advances by the size
      /// prefix rather than by the bytes read, so trailing bytes inside a longer struct are
      /// skipped. Fields decoded before a failure keep their new values.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int structSize = 0;
         int i = __index;
         bool valid = (i + 4) <= __indexLimit;
         if (valid)
         {
            structSize = (int)((((uint)__wireBytes[i]) << 24) | (((uint)__wireBytes[i + 1]) << 16) | (((uint)__wireBytes[i + 2]) << 8) | ((uint)__wireBytes[i + 3]));
            i += 4;
            // A size of 4 or less cannot hold any field, and a size that runs past __indexLimit is
            // rejected. Otherwise the limit shrinks to the end of the struct, so no field is read
            // beyond it.
            if ((structSize <= 4) || ((__index + structSize) > __indexLimit))
               valid = false;
            else
               __indexLimit = __index + structSize;
         }
			// hostName
			if (valid)
			{
				// Fewer than 4 bytes left is accepted only when the struct ends exactly here. In
				// that case this field and all later ones keep their current values, which lets a
				// shorter struct decode.
				if ((i + 4) <= __indexLimit)
				{
					uint nbytes = ((uint)__wireBytes[i])<<24 | ((uint)__wireBytes[i+1])<<16 | ((uint)__wireBytes[i+2])<<8 | ((uint)__wireBytes[i+3]);
					i += 4;
					// i + nbytes mixes int and uint, so it is evaluated as long and a huge length
					// cannot wrap around this check.
					if ((i + nbytes) > __indexLimit)
						valid = false;
					else
					{
						// nbytes includes the terminator. A length of 4 for "abc" decodes 3 bytes,
						// while a length of 0 or 1 gives an empty string. The last byte is skipped
						// without being checked.
						if (nbytes > 1)
						{
							hostName = Encoding.UTF8.GetString(__wireBytes, i, (int)nbytes-1);
						}
						else
						{
							hostName = string.Empty;
						}
						// Advancing by the full length, terminator included, leaves i on the next
						// field's length prefix.
						i += (int)nbytes;
					}
				}
				else
					valid = i == __indexLimit;
			}
			// interfaceId
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					uint nbytes = ((uint)__wireBytes[i])<<24 | ((uint)__wireBytes[i+1])<<16 | ((uint)__wireBytes[i+2])<<8 | ((uint)__wireBytes[i+3]);
					i += 4;
					if ((i + nbytes) > __indexLimit)
						valid = false;
					else
					{
						if (nbytes > 1)
						{
							interfaceId = Encoding.UTF8.GetString(__wireBytes, i, (int)nbytes-1);
						}
						else
						{
							interfaceId = string.Empty;
						}
						i += (int)nbytes;
					}
				}
				else
					valid = i == __indexLimit;
			}
			// ipAddress
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					uint nbytes = ((uint)__wireBytes[i])<<24 | ((uint)__wireBytes[i+1])<<16 | ((uint)__wireBytes[i+2])<<8 | ((uint)__wireBytes[i+3]);
					i += 4;
					if ((i + nbytes) > __indexLimit)
						valid = false;
					else
					{
						if (nbytes > 1)
						{
							ipAddress = Encoding.UTF8.GetString(__wireBytes, i, (int)nbytes-1);
						}
						else
						{
							ipAddress = string.Empty;
						}
						i += (int)nbytes;
					}
				}
				else
					valid = i == __indexLimit;
			}
			// gateway
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					uint nbytes = ((uint)__wireBytes[i])<<24 | ((uint)__wireBytes[i+1])<<16 | ((uint)__wireBytes[i+2])<<8 | ((uint)__wireBytes[i+3]);
					i += 4;
					if ((i + nbytes) > __indexLimit)
						valid = false;
					else
					{
						if (nbytes > 1)
						{
							gateway = Encoding.UTF8.GetString(__wireBytes, i, (int)nbytes-1);
						}
						else
						{
							gateway = string.Empty;
						}
						i += (int)nbytes;
					}
				}
				else
					valid = i == __indexLimit;
			}
			// subnetMask
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					uint nbytes = ((uint)__wireBytes[i])<<24 | ((uint)__wireBytes[i+1])<<16 | ((uint)__wireBytes[i+2])<<8 | ((uint)__wireBytes[i+3]);
					i += 4;
					if ((i + nbytes) > __indexLimit)
						valid = false;
					else
					{
						if (nbytes > 1)
						{
							subnetMask = Encoding.UTF8.GetString(__wireBytes, i, (int)nbytes-1);
						}
						else
						{
							subnetMask = string.Empty;
						}
						i += (int)nbytes;
					}
				}
				else
					valid = i == __indexLimit;
			}
			// macAddress
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					uint nbytes = ((uint)__wireBytes[i])<<24 | ((uint)__wireBytes[i+1])<<16 | ((uint)__wireBytes[i+2])<<8 | ((uint)__wireBytes[i+3]);
					i += 4;
					if ((i + nbytes) > __indexLimit)
						valid = false;
					else
					{
						if (nbytes > 1)
						{
							macAddress = Encoding.UTF8.GetString(__wireBytes, i, (int)nbytes-1);
						}
						else
						{
							macAddress = string.Empty;
						}
						i += (int)nbytes;
					}
				}
				else
					valid = i == __indexLimit;
			}
			// linkConnected
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					// Any nonzero byte among the four reads as true, so the packed 00 00 00 01 and
					// any other nonzero pattern decode as connected.
					linkConnected = ((__wireBytes[i]) | (__wireBytes[i + 1]) | (__wireBytes[i + 2]) | (__wireBytes[i + 3])) != 0;
					i += 4;
				}
				else 
            valid = i == __indexLimit;
			}

         // Advancing by structSize keeps a caller that walks consecutive structs aligned, even
         // when this struct carried more bytes than were read.
         if (valid)
            __index += structSize;

         return valid;
      }

      /// <summary>
      /// Allocates exactly WireByteSize bytes and passes the same size down, so the prefix and the
      /// buffer length agree.
      /// </summary>
      public byte[] PackWireBytes()
      {
         int structSize = WireByteSize;
         byte[] bytes = new byte[structSize];
         int i = 0;
         PackWireBytes(bytes, ref i, structSize);
         return bytes;
      }

      /// <summary>
      /// The caller must have WireByteSize bytes free from __index onward; __index ends just past
      /// the written struct.
      /// </summary>
      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      /// <summary>
      /// Writes fields in the same order UnpackWireBytes reads them. __structSize is only written
      /// as the prefix and is not checked against the bytes produced.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
			__destination[__index++] = (byte)((__structSize >> 24) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 16) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 8) & 0xff);
			__destination[__index++] = (byte)(__structSize & 0xff);

			// hostName
			byte[] bytes = Encoding.UTF8.GetBytes(hostName);
			// For "abc" this writes 00 00 00 04, then the bytes 61 62 63, then 00.
			int length = bytes.Length + 1;	// include delimiter
			__destination[__index++] = (byte)((length >> 24) & 0xff);
			__destination[__index++] = (byte)((length >> 16) & 0xff);
			__destination[__index++] = (byte)((length >> 8) & 0xff);
			__destination[__index++] = (byte)(length & 0xff);
			bytes.CopyTo(__destination, __index);
			__index += bytes.Length;
			__destination[__index++] = 0x00;
			// interfaceId
			bytes = Encoding.UTF8.GetBytes(interfaceId);
			length = bytes.Length + 1;	// include delimiter
			__destination[__index++] = (byte)((length >> 24) & 0xff);
			__destination[__index++] = (byte)((length >> 16) & 0xff);
			__destination[__index++] = (byte)((length >> 8) & 0xff);
			__destination[__index++] = (byte)(length & 0xff);
			bytes.CopyTo(__destination, __index);
			__index += bytes.Length;
			__destination[__index++] = 0x00;
			// ipAddress
			bytes = Encoding.UTF8.GetBytes(ipAddress);
			length = bytes.Length + 1;	// include delimiter
			__destination[__index++] = (byte)((length >> 24) & 0xff);
			__destination[__index++] = (byte)((length >> 16) & 0xff);
			__destination[__index++] = (byte)((length >> 8) & 0xff);
			__destination[__index++] = (byte)(length & 0xff);
			bytes.CopyTo(__destination, __index);
			__index += bytes.Length;
			__destination[__index++] = 0x00;
			// gateway
			bytes = Encoding.UTF8.GetBytes(gateway);
			length = bytes.Length + 1;	// include delimiter
			__destination[__index++] = (byte)((length >> 24) & 0xff);
			__destination[__index++] = (byte)((length >> 16) & 0xff);
			__destination[__index++] = (byte)((length >> 8) & 0xff);
			__destination[__index++] = (byte)(length & 0xff);
			bytes.CopyTo(__destination, __index);
			__index += bytes.Length;
			__destination[__index++] = 0x00;
			// subnetMask
			bytes = Encoding.UTF8.GetBytes(subnetMask);
			length = bytes.Length + 1;	// include delimiter
			__destination[__index++] = (byte)((length >> 24) & 0xff);
			__destination[__index++] = (byte)((length >> 16) & 0xff);
			__destination[__index++] = (byte)((length >> 8) & 0xff);
			__destination[__index++] = (byte)(length & 0xff);
			bytes.CopyTo(__destination, __index);
			__index += bytes.Length;
			__destination[__index++] = 0x00;
			// macAddress
			bytes = Encoding.UTF8.GetBytes(macAddress);
			length = bytes.Length + 1;	// include delimiter
			__destination[__index++] = (byte)((length >> 24) & 0xff);
			__destination[__index++] = (byte)((length >> 16) & 0xff);
			__destination[__index++] = (byte)((length >> 8) & 0xff);
			__destination[__index++] = (byte)(length & 0xff);
			bytes.CopyTo(__destination, __index);
			__index += bytes.Length;
			__destination[__index++] = 0x00;
			// linkConnected
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = linkConnected != false ? (byte)1 : (byte)0;
      }

      /// <summary>
      /// Produces an object keyed by the field names, so the JSON form carries the same seven
      /// values as the wire form.
      /// </summary>
      public JsonNode ToJson()
      {
         var value = new JsonObject{
 {"hostName", (System.Text.Json.Nodes.JsonNode)this.hostName}, 
{"interfaceId", (System.Text.Json.Nodes.JsonNode)this.interfaceId}, 
{"ipAddress", (System.Text.Json.Nodes.JsonNode)this.ipAddress}, 
{"gateway", (System.Text.Json.Nodes.JsonNode)this.gateway}, 
{"subnetMask", (System.Text.Json.Nodes.JsonNode)this.subnetMask}, 
{"macAddress", (System.Text.Json.Nodes.JsonNode)this.macAddress}, 
{"linkConnected", (System.Text.Json.Nodes.JsonNode)this.linkConnected}
			};
         return (JsonNode)value;
      }

      /// <summary>
      /// Reads back the seven keys ToJson writes, converting each node with an explicit string or
      /// bool cast.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         this.hostName = (string)jvalue["hostName"];
         this.interfaceId = (string)jvalue["interfaceId"];
         this.ipAddress = (string)jvalue["ipAddress"];
         this.gateway = (string)jvalue["gateway"];
         this.subnetMask = (string)jvalue["subnetMask"];
         this.macAddress = (string)jvalue["macAddress"];
         this.linkConnected = (bool)jvalue["linkConnected"];
      }

      /// <summary>
      /// Compares all seven fields, using ordinal equality for the strings. A null argument gives
      /// false, and an argument of another class throws InvalidCastException at the cast.
      /// </summary>
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null)
            return false;
         var otherValue = (NetworkInterfaceParametersType)__otherObj;
         if(hostName != otherValue.hostName)
            return false;
         if(interfaceId != otherValue.interfaceId)
            return false;
         if(ipAddress != otherValue.ipAddress)
            return false;
         if(gateway != otherValue.gateway)
            return false;
         if(subnetMask != otherValue.subnetMask)
            return false;
         if(macAddress != otherValue.macAddress)
            return false;
         if(linkConnected != otherValue.linkConnected)
            return false;
         return true;
      } //ValueEquals
      #endregion
   }//NetworkInterfaceParametersType
}//namespace
