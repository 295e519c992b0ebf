using System;
using System.Linq;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Protocol;

namespace Welvitec.CmdPipe.BOA2.BluetoothDevice
{
    /// <summary>
    /// Channel configuration: a nested ChannelAttributes struct with its own header, then
    /// partitionId, bufId and inUse, each 4 bytes big-endian.
    /// </summary>
    public sealed class ChannelConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Constructs an object of type ChannelConfiguration
        /// </summary>
        public ChannelConfiguration()
        {
            // chnlAttrs is created here once and never replaced. Unpack and FromJson fill this
            // same instance in place.
            this.chnlAttrs = new ChannelAttributes();
            this.partitionId = default(int);
            this.bufId = default(int);
            this.inUse = default(bool);
        }

        public ChannelAttributes ChnlAttrs
        {
            get
            {
                return this.chnlAttrs;
            }
        }

        public int PartitionId
        {
            get
            {
                return this.partitionId;
            }

            set
            {
                this.partitionId = value;
            }
        }

        public int BufId
        {
            get
            {
                return this.bufId;
            }

            set
            {
                this.bufId = value;
            }
        }

        public bool InUse
        {
            get
            {
                return this.inUse;
            }

            set
            {
                this.inUse = value;
            }
        }

        /// <summary>
        /// get: Get the byte size of the corresponding packed struct. 
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Example: 4 header + 16 for the nested attributes + 4 + 4 + 4 = 32 bytes.
                return WIRE_HEADER_SIZE +
                    (this.chnlAttrs.WireByteSize) +
                    sizeof(int) +
                    sizeof(int) +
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
            return typeof(ChannelConfiguration);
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
            if(__runner == __indexLimit)
            {
                __index += __structSize;
                return true;
            }

            // The nested unpack advances the runner by its own declared size. A failure there
            // fails the whole struct, leaving fields up to that point updated.
            if(!(this.chnlAttrs.UnpackWireBytes(__wireBytes, ref __runner, __indexLimit)))
                return false;

            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }
            // The value is read as a signed big-endian int; bytes of 0x80 and above at the top
            // give a negative ID.
            this.partitionId = (__wireBytes[__runner] << 24)
                        + (__wireBytes[__runner + 1] << 16)
                        + (__wireBytes[__runner + 2] << 8)
                        + (__wireBytes[__runner + 3]);
            __runner += sizeof(int);

            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }
            this.bufId = (__wireBytes[__runner] << 24)
                        + (__wireBytes[__runner + 1] << 16)
                        + (__wireBytes[__runner + 2] << 8)
                        + (__wireBytes[__runner + 3]);
            __runner += sizeof(int);

            //Check if off the end of the buffer
            if(__runner + 4 > __indexLimit)
            {
                __returnResult = __runner == __indexLimit;
                if(__returnResult == true)
                    __index += __structSize;
                return __returnResult;
            }
            this.inUse = !(__wireBytes[__runner] == 0
                    &&  __wireBytes[__runner + 1] == 0
                    &&  __wireBytes[__runner + 2] == 0
                    &&  __wireBytes[__runner + 3] == 0);
            __runner += 4;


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
            // The nested struct writes its own header and advances the index by its 16 bytes.
            this.chnlAttrs.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(this.partitionId >> 24);
            __destination[__index++] = (byte)(this.partitionId >> 16);
            __destination[__index++] = (byte)(this.partitionId >> 8);
            __destination[__index++] = (byte)this.partitionId;
            __destination[__index++] = (byte)(this.bufId >> 24);
            __destination[__index++] = (byte)(this.bufId >> 16);
            __destination[__index++] = (byte)(this.bufId >> 8);
            __destination[__index++] = (byte)this.bufId;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.inUse != false ? (byte)1 : (byte)0;
        }

        public JsonNode ToJson()
        {
            var __o = new JsonObject();

            __o["chnlAttrs"] = this.chnlAttrs.ToJson();
            __o["partitionId"] = this.partitionId;
            __o["bufId"] = this.bufId;
            __o["inUse"] = this.inUse;
            return __o;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Throws if "chnlAttrs" is missing, since FromJson is called on a null node.
            this.chnlAttrs.FromJson(jvalue["chnlAttrs"]);
            this.partitionId = (int)jvalue["partitionId"];
            this.bufId = (int)jvalue["bufId"];
            this.inUse = (bool)jvalue["inUse"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null)
                return false;
            ChannelConfiguration __otherCast = (ChannelConfiguration)__otherObj;

            // Nested attribute equality is checked first, using the same rules as
            // ChannelAttributes, including the NaN level case.
            if(this.chnlAttrs.ValueEquals(__otherCast.chnlAttrs) == false)
                return false;

            if(this.partitionId != __otherCast.partitionId)
                return false;
            if(this.bufId != __otherCast.bufId)
                return false;
            if(this.inUse != __otherCast.inUse)
                return false;
            return true;
        }

        private readonly ChannelAttributes chnlAttrs;
        private int partitionId;
        private int bufId;
        private bool inUse;
        private const int WIRE_HEADER_SIZE = 4;
    } // ChannelConfiguration
}
