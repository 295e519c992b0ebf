using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Protocol;

namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
    /// <summary>
    /// Represents metadata about the Bluetooth module hardware.
    /// </summary>
    public sealed class BluetoothModuleInfoType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Constructs an object of type BluetoothModuleInfoType
        /// </summary>
        public BluetoothModuleInfoType()
        {
            this.moduleMACAddress = String.Empty;
            this.moduleFwVersion = String.Empty;
        }

        /// <summary>
        /// MAC address text. It is sent on the wire as UTF-8 with a length prefix that counts a
        /// trailing zero byte. A null value is not handled by the size or pack code, so keep it
        /// non-null.
        /// </summary>
        public string ModuleMACAddress
        {
            get
            {
                return this.moduleMACAddress;
            }

            set
            {
                this.moduleMACAddress = value;
            }
        }

        /// <summary>
        /// Firmware version text, encoded the same way as the MAC address: UTF-8, length prefix
        /// including the zero terminator. Keep it non-null for the same reason.
        /// </summary>
        public string ModuleFwVersion
        {
            get
            {
                return this.moduleFwVersion;
            }

            set
            {
                this.moduleFwVersion = value;
            }
        }

        /// <summary>
        /// get: Get the byte size of the corresponding packed struct. 
        /// </summary>
        public int WireByteSize
        {
            // Wire size is the 4-byte struct header plus, for each string, a 4-byte length prefix,
            // the UTF-8 bytes and one terminator byte. Example: MAC "AA" and an empty version give
            // 4 + (2+4+1) + (0+4+1) = 16 bytes.
            get
            {
                return WIRE_HEADER_SIZE +
                    (Encoding.UTF8.GetBytes(this.moduleMACAddress).Length + 4 + 1) +
                    (Encoding.UTF8.GetBytes(this.moduleFwVersion).Length + 4 + 1);
            }
        }

        /// <summary>
        /// get: Does the packed size of this structure change depending on the value
        /// of its variable-sized members, or is this packed size always the same
        /// given no changes to the layout of this struct or its members.
        /// 
        /// If this returns false, it means that this struct (or one of its
        /// members) has some variable-sized member variable(s), so its
        /// packed size is very likely to change over its lifetime.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the type of data to be sent. This is used only when the struct is 
        /// used for sending data back to the server in a call.
        /// If the client is sending an object up as the response to a call from the server,
        /// the type of the response must be known. This provides a means for that object
        /// to specify its type.
        /// </summary>
        public Type ValueType()
        {
            return typeof(BluetoothModuleInfoType);
        }

        /// <summary>
        /// Returns this object as its value.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Populate this structure by unmarshalling data from a byte array.
        /// </summary>
        /// <param name="__wireBytes">the byte array containing the wire data</param>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int position = 0;
            return UnpackWireBytes(__wireBytes, ref position, __wireBytes.Length);
        }

        /// <summary>
        /// Populate this structure by unmarshalling data from a byte array.
        /// Note that this function accepts an index into the byte array from which
        /// to begin unmarshalling, but also accepts an indexLimit which is an ending
        /// limit of the unmarshalling where the byte buffer's length is not
        /// the ending position of the struct's packed data.
        /// </summary>
        /// <param name="__wireBytes">the byte array containing the wire data</param>
        /// <param name="__index">the index from which to start unmarshalling,
        ///  and the index of the first byte following this structure's packed data</param>
        /// <param name="__indexLimit">the index by which the buffer should stop being
        /// unmarshalled</param>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __runner = __index;
            int __structSize = 0;

            bool __returnResult = true;
            if(!(__runner + WIRE_HEADER_SIZE <= __indexLimit))
                return false;

            // The struct size is read big-endian from the first four bytes. It is assembled as an
            // int, so a leading byte of 0x80 or more yields a negative size.
            __structSize = (__wireBytes[__runner] << 24) + (__wireBytes[__runner + 1] << 16) + (__wireBytes[__runner + 2] << 8) + __wireBytes[__runner + 3];
            __runner += WIRE_HEADER_SIZE;

            // The size must exceed the header and must fit within the limit. Every later read is
            // then bounded by the end of this struct rather than by the caller's limit.
            if((__structSize <= WIRE_HEADER_SIZE) || ((__index + __structSize) > __indexLimit))
                return false;

            __indexLimit = __index + __structSize;

            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }

            // Length prefix for the MAC address. It counts the zero terminator, so a value of 0 or
            // 1 means an empty string.
            uint __length_moduleMACAddress = ((uint)__wireBytes[__runner] << 24) +
                ((uint)__wireBytes[__runner + 1] << 16) +
                ((uint)__wireBytes[__runner + 2] << 8) +
                ((uint)__wireBytes[__runner + 3]);
            __runner += WIRE_HEADER_SIZE;

            if(__runner + (long)__length_moduleMACAddress > __indexLimit)
                return false;

            // The terminator byte is dropped by decoding length minus one bytes. The runner still
            // advances past the full prefixed length.
            if(__length_moduleMACAddress > 1)
                this.moduleMACAddress = Encoding.UTF8.GetString(__wireBytes, __runner, (int)__length_moduleMACAddress - 1);
            else
                this.moduleMACAddress = String.Empty;
            __runner = (int)(__runner + __length_moduleMACAddress);


            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }

            // Firmware version field, laid out exactly like the MAC address: a length that
            // includes the terminator, followed by the bytes.
            uint __length_moduleFwVersion = ((uint)__wireBytes[__runner] << 24) +
                ((uint)__wireBytes[__runner + 1] << 16) +
                ((uint)__wireBytes[__runner + 2] << 8) +
                ((uint)__wireBytes[__runner + 3]);
            __runner += WIRE_HEADER_SIZE;

            if(__runner + (long)__length_moduleFwVersion > __indexLimit)
                return false;

            if(__length_moduleFwVersion > 1)
                this.moduleFwVersion = Encoding.UTF8.GetString(__wireBytes, __runner, (int)__length_moduleFwVersion - 1);
            else
                this.moduleFwVersion = String.Empty;
            __runner = (int)(__runner + __length_moduleFwVersion);


            //Update the index to account for this object's wire size.
            if(__returnResult == true)
                __index += __structSize;

            return __returnResult;
        }

        /// <summary>
        /// Gets the packed size of this struct and returns it packed in a byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            // The size is computed once and used both to allocate the buffer and as the header
            // value, so the buffer and the header always agree.
            int __structSize = this.WireByteSize;
            byte[] __wireData = new byte[__structSize];
            int __position = 0;
            PackWireBytes(__wireData, ref __position, __structSize);
            return __wireData;
        }

        /// <summary>
        /// Packs this structure into an already created byte array given at the
        /// current index. Used for packing into a pre-existing array such as a
        /// byte array that contains an entire packed struct.
        /// </summary>
        /// <param name="__destination">the byte array to pack into.</param>
        /// <param name="__index">the index into the array to start packing.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have WireByteSize bytes free from the index; no bounds check is
            // made before writing.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The header holds the total struct size, including these four header bytes, in
            // big-endian order.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            byte[] __tempBytes_moduleMACAddress = Encoding.UTF8.GetBytes(this.moduleMACAddress);
            // The encoded length adds one for the zero byte written after the string data.
            int __tempLength_moduleMACAddress = __tempBytes_moduleMACAddress.Length + 1;
            __destination[__index++] = (byte)(__tempLength_moduleMACAddress >> 24);
            __destination[__index++] = (byte)(__tempLength_moduleMACAddress >> 16);
            __destination[__index++] = (byte)(__tempLength_moduleMACAddress >> 8);
            __destination[__index++] = (byte)__tempLength_moduleMACAddress;
            __tempBytes_moduleMACAddress.CopyTo(__destination, __index);
            __index += __tempBytes_moduleMACAddress.Length;
            __destination[__index++] = 0;
            byte[] __tempBytes_moduleFwVersion = Encoding.UTF8.GetBytes(this.moduleFwVersion);
            int __tempLength_moduleFwVersion = __tempBytes_moduleFwVersion.Length + 1;
            __destination[__index++] = (byte)(__tempLength_moduleFwVersion >> 24);
            __destination[__index++] = (byte)(__tempLength_moduleFwVersion >> 16);
            __destination[__index++] = (byte)(__tempLength_moduleFwVersion >> 8);
            __destination[__index++] = (byte)__tempLength_moduleFwVersion;
            __tempBytes_moduleFwVersion.CopyTo(__destination, __index);
            __index += __tempBytes_moduleFwVersion.Length;
            __destination[__index++] = 0;
        }

        public JsonNode ToJson()
        {
            var __o = new JsonObject();

            __o["moduleMACAddress"] = this.moduleMACAddress;
            __o["moduleFwVersion"] = this.moduleFwVersion;
            return __o;
        }

        public void FromJson(JsonNode jvalue)
        {
            // A missing key or a JSON null casts to a null string, which WireByteSize and packing
            // cannot encode.
            this.moduleMACAddress = (string)jvalue["moduleMACAddress"];
            this.moduleFwVersion = (string)jvalue["moduleFwVersion"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null)
                return false;
            // The argument must be a BluetoothModuleInfoType; any other type throws
            // InvalidCastException instead of returning false.
            BluetoothModuleInfoType __otherCast = (BluetoothModuleInfoType)__otherObj;

            // Strings are compared by ordinal value, so a difference in case counts as a mismatch.
            if(this.moduleMACAddress != __otherCast.moduleMACAddress)
                return false;
            if(this.moduleFwVersion != __otherCast.moduleFwVersion)
                return false;

            return true;
        }

        /// <summary>
        /// Null-terminated MAC address of Bluetooth module.
        /// </summary>
        private string moduleMACAddress;
        /// <summary>
        /// Null-terminated firmware version of Bluetooth module.
        /// </summary>
        private string moduleFwVersion;
        private const int WIRE_HEADER_SIZE = 4;
    } // BluetoothModuleInfoType
}
