using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Protocol;

namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
    /// <summary>
    /// Module connection state. On the wire it is a header, then two 4-byte booleans, then a
    /// length-prefixed profiles string, in that order.
    /// </summary>
    public sealed class BluetoothModuleStateType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Constructs an object of type BluetoothModuleStateType
        /// </summary>
        public BluetoothModuleStateType()
        {
            this.connected = default(bool);
            this.streaming = default(bool);
            this.profiles = String.Empty;
        }

        public bool Connected
        {
            get
            {
                return this.connected;
            }

            set
            {
                this.connected = value;
            }
        }

        public bool Streaming
        {
            get
            {
                return this.streaming;
            }

            set
            {
                this.streaming = value;
            }
        }

        /// <summary>
        /// Profiles text. It is sent as UTF-8 with a zero terminator counted in its length prefix.
        /// Keep it non-null, because the size and pack code do not handle null.
        /// </summary>
        public string Profiles
        {
            get
            {
                return this.profiles;
            }

            set
            {
                this.profiles = value;
            }
        }

        /// <summary>
        /// get: Get the byte size of the corresponding packed struct. 
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Example: with profiles "A2DP", the size is 4 header + (4+4+1) string + 4
                // connected + 4 streaming = 25 bytes.
                return WIRE_HEADER_SIZE +
                    (Encoding.UTF8.GetBytes(this.profiles).Length + 4 + 1) +
                    4 +
                    4;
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
            return typeof(BluetoothModuleStateType);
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

            __structSize = (__wireBytes[__runner] << 24) + (__wireBytes[__runner + 1] << 16) + (__wireBytes[__runner + 2] << 8) + __wireBytes[__runner + 3];
            __runner += WIRE_HEADER_SIZE;

            // The same size validation as the other structs applies. After this check, reads are
            // limited to this struct's own span.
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
            // Any nonzero byte in the 4-byte field reads as true. The packer only ever writes 0 or
            // 1 into the last byte.
            this.connected = !(__wireBytes[__runner] == 0
                    &&  __wireBytes[__runner + 1] == 0
                    &&  __wireBytes[__runner + 2] == 0
                    &&  __wireBytes[__runner + 3] == 0);
            __runner += 4;

            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }
            this.streaming = !(__wireBytes[__runner] == 0
                    &&  __wireBytes[__runner + 1] == 0
                    &&  __wireBytes[__runner + 2] == 0
                    &&  __wireBytes[__runner + 3] == 0);
            __runner += 4;

            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }

            // Length of profiles, including its terminator; a value of 0 or 1 decodes as an empty
            // string.
            uint __length_profiles = ((uint)__wireBytes[__runner] << 24) +
                ((uint)__wireBytes[__runner + 1] << 16) +
                ((uint)__wireBytes[__runner + 2] << 8) +
                ((uint)__wireBytes[__runner + 3]);
            __runner += WIRE_HEADER_SIZE;

            if(__runner + (long)__length_profiles > __indexLimit)
                return false;

            if(__length_profiles > 1)
                this.profiles = Encoding.UTF8.GetString(__wireBytes, __runner, (int)__length_profiles - 1);
            else
                this.profiles = String.Empty;
            __runner = (int)(__runner + __length_profiles);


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
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Each boolean goes out as a big-endian 32-bit value of 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.connected == true ? (byte)1 : (byte)0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.streaming == true ? (byte)1 : (byte)0;
            byte[] __tempBytes_profiles = Encoding.UTF8.GetBytes(this.profiles);
            int __tempLength_profiles = __tempBytes_profiles.Length + 1;
            __destination[__index++] = (byte)(__tempLength_profiles >> 24);
            __destination[__index++] = (byte)(__tempLength_profiles >> 16);
            __destination[__index++] = (byte)(__tempLength_profiles >> 8);
            __destination[__index++] = (byte)__tempLength_profiles;
            __tempBytes_profiles.CopyTo(__destination, __index);
            __index += __tempBytes_profiles.Length;
            __destination[__index++] = 0;
        }

        public JsonNode ToJson()
        {
            var __o = new JsonObject();

            __o["connected"] = this.connected;
            __o["streaming"] = this.streaming;
            __o["profiles"] = this.profiles;
            return __o;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Casting throws if "connected" or "streaming" is absent. A missing "profiles" sets
            // the field to null.
            this.connected = (bool)jvalue["connected"];
            this.streaming = (bool)jvalue["streaming"];
            this.profiles = (string)jvalue["profiles"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null)
                return false;
            // A different concrete type here throws on the cast.
            BluetoothModuleStateType __otherCast = (BluetoothModuleStateType)__otherObj;

            if(this.connected != __otherCast.connected)
                return false;
            if(this.streaming != __otherCast.streaming)
                return false;
            if(this.profiles != __otherCast.profiles)
                return false;

            return true;
        }

        private bool connected;
        /// <summary>
        /// Is bluetooth audio streaming session active
        /// </summary>
        private bool streaming;
        /// <summary>
        /// Bluetooth audio profiles supported
        /// </summary>
        private string profiles;
        private const int WIRE_HEADER_SIZE = 4;
    } // BluetoothModuleStateType
}
