using System;
using System.Linq;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Protocol;

namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
    /// <summary>
    /// Per-channel audio settings with a fixed 16-byte wire form: a 4-byte header, audioOn, mute,
    /// and a big-endian float level.
    /// </summary>
    public sealed class ChannelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Constructs an object of type ChannelAttributes
        /// </summary>
        public ChannelAttributes()
        {
            this.audioOn = default(bool);
            this.mute = default(bool);
            this.level = default(float);
        }

        public bool AudioOn
        {
            get
            {
                return this.audioOn;
            }

            set
            {
                this.audioOn = value;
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

        /// <summary>
        /// get: Get the byte size of the corresponding packed struct. 
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // The total is always 4 + 4 + 4 + 4 = 16 bytes, which is why SizeIsConstant
                // returns true.
                return WIRE_HEADER_SIZE +
                    4 +
                    4 +
                    sizeof(float);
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
                return true;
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
            return typeof(ChannelAttributes);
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
            // A field counts as on if any of its four bytes is nonzero.
            this.audioOn = !(__wireBytes[__runner] == 0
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
            this.mute = !(__wireBytes[__runner] == 0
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

            // The bytes are reversed because the wire is big-endian and BitConverter uses host
            // order. This assumes a little-endian host; a big-endian host would decode the level
            // wrongly.
            byte[] __data_level = new byte[4];
            __data_level[0] = __wireBytes[__runner + 3];
            __data_level[1] = __wireBytes[__runner + 2];
            __data_level[2] = __wireBytes[__runner + 1];
            __data_level[3] = __wireBytes[__runner + 0];
            // The level is taken as a raw IEEE single, so NaN and infinity pass through unchanged.
            this.level = BitConverter.ToSingle(__data_level, 0);
            __runner += sizeof(float);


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
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.audioOn == true ? (byte)1 : (byte)0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.mute == true ? (byte)1 : (byte)0;
            // The bytes are written in reverse for the big-endian wire, with the same
            // little-endian host assumption as unpacking.
            byte[] __tempBytes_level = BitConverter.GetBytes(this.level);
            __destination[__index++] = __tempBytes_level[3];
            __destination[__index++] = __tempBytes_level[2];
            __destination[__index++] = __tempBytes_level[1];
            __destination[__index++] = __tempBytes_level[0];
        }

        public JsonNode ToJson()
        {
            var __o = new JsonObject();

            __o["audioOn"] = this.audioOn;
            __o["mute"] = this.mute;
            __o["level"] = this.level;
            return __o;
        }

        public void FromJson(JsonNode jvalue)
        {
            this.audioOn = (bool)jvalue["audioOn"];
            this.mute = (bool)jvalue["mute"];
            // The cast throws if "level" is absent. A JSON number is narrowed to float, so
            // precision beyond single is lost.
            this.level = (float)jvalue["level"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null)
                return false;
            ChannelAttributes __otherCast = (ChannelAttributes)__otherObj;

            if(this.audioOn != __otherCast.audioOn)
                return false;
            if(this.mute != __otherCast.mute)
                return false;
            // The float is compared with !=, so a NaN level never equals itself. Two objects that
            // both hold NaN therefore compare unequal.
            if(this.level != __otherCast.level)
                return false;

            return true;
        }

        private bool audioOn;
        private bool mute;
        private float level;
        private const int WIRE_HEADER_SIZE = 4;
    } // ChannelAttributes
}
