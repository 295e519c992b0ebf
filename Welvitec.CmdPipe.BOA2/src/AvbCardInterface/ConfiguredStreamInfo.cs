/*
 * Holds a flag, a 32-bit count and a StreamType value, and converts them to and from a big-endian
 * wire record and a JSON object. Packing writes a 4-byte size header followed by three 4-byte
 * fields. Unpacking reads that header, decodes only within the declared size, and advances the
 * caller's index by that size only when decoding succeeds. ToJson and FromJson use the field names
 * as keys and write the enum by name, and ValueEquals compares the three fields in turn.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AvbCardInterface
{
    public sealed class ConfiguredStreamInfo : IBAWireStructMarshalingClass,
                                        IBAJsonClass,IBAObjectClass
    {
        private Boolean avbClockSourceStreamActive;
        private UInt32 numConfiguredStreams;
        private Welvitec.CmdPipe.BOA2.AVBTypes.StreamType avbClockSourceStreamType;

        /// <summary>
        /// Unpacking overwrites only the fields it reaches, so a short wire record leaves the rest
        /// at these defaults or at whatever they held before.
        /// </summary>
        public ConfiguredStreamInfo() 
        {
            avbClockSourceStreamActive = false;
            numConfiguredStreams = 0;
            avbClockSourceStreamType = Welvitec.CmdPipe.BOA2.AVBTypes.StreamType.AUDIO_TALKER;
        }


        public Boolean AvbClockSourceStreamActive
        {
            get
            {
                return avbClockSourceStreamActive;
            }
            set
            {
                this.avbClockSourceStreamActive = value;
            }
        }

        public UInt32 NumConfiguredStreams
        {
            get
            {
                return numConfiguredStreams;
            }
            set
            {
                this.numConfiguredStreams = value;
            }
        }

        public Welvitec.CmdPipe.BOA2.AVBTypes.StreamType AvbClockSourceStreamType
        {
            get
            {
                return avbClockSourceStreamType;
            }
            set
            {
                this.avbClockSourceStreamType = value;
            }
        }


        /// <summary>
        /// 16 is the 4-byte size header plus three 4-byte fields; packing writes exactly this many
        /// bytes and stores this value in the header.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 16;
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
            return typeof(ConfiguredStreamInfo);
        }

        public object AsValue()
        {
            return this;
        }

        #region Unpacking / Decoding Methods

        /// <summary>
        /// Decodes from offset 0 and uses the array's full length as the limit; a null array throws
        /// at the Length read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The declared size counts its own 4-byte header, must be more than 4, and must fit before
        /// __indexLimit. On success __index moves by the declared size, not by the bytes actually
        /// read, so a record declaring 20 bytes has its 4 unread trailing bytes skipped. On failure
        /// __index is unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __retval = __currentIndex + 4 <= __indexLimit;

            if (__retval)
            {
                // A first byte of 0x80 or more makes this int negative, and the <= 4 test below
                // rejects it.
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                                __wireBytes[__currentIndex + 3];

                __currentIndex += 4;

                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __retval = false;
                }
                else
                {
                    // Narrowing the limit stops member decoding from reading into whatever follows
                    // this record in the buffer.
                    __indexLimit = __index + __structSize;
                    __retval = __UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit);
                }
            }

            if (__retval)
            {
                __index = __index + __structSize;
            }
            return __retval;
        }

        #endregion


        #region Helper Methods

        /// <summary>
        /// Decodes the fields in wire order. When the record ends exactly on a field boundary it
        /// returns true and leaves later fields unchanged; when it ends partway through a field it
        /// returns false. For example, a declared size of 8 decodes only the flag and succeeds,
        /// while a size of 6 leaves 2 bytes for a 4-byte field and fails.
        /// </summary>
        private bool __UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex + 4 > __indexLimit) return __currentIndex == __indexLimit;
            // The flag takes a 4-byte slot and reads as true if any of its bytes is nonzero,
            // although packing puts the value only in the last byte.
            avbClockSourceStreamActive= (Boolean)((__wireBytes[__currentIndex] | 
                 __wireBytes[__currentIndex+1] | 
                 __wireBytes[__currentIndex+2] | 
                 __wireBytes[__currentIndex+3]) != 0);
            __currentIndex += 4;
            if (__currentIndex + 4 > __indexLimit) return __currentIndex == __indexLimit;
            numConfiguredStreams= (UInt32)__wireBytes[__currentIndex] << 24 | 
                (UInt32)__wireBytes[__currentIndex+1] << 16 | 
                (UInt32)__wireBytes[__currentIndex+2] << 8 | 
                __wireBytes[__currentIndex+3];
            __currentIndex += 4;
            if (__currentIndex + 4 > __indexLimit) return __currentIndex == __indexLimit;
            // The cast has no range check, so a number that matches no named StreamType is kept as
            // is.
            avbClockSourceStreamType= (Welvitec.CmdPipe.BOA2.AVBTypes.StreamType)(__wireBytes[__currentIndex] << 24 | 
                __wireBytes[__currentIndex+1] << 16 | 
                __wireBytes[__currentIndex+2] << 8 | 
                __wireBytes[__currentIndex+3]);
            __currentIndex += 4;
            return true;
        }

        #endregion

        #region Packing / Encoding Methods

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
        /// Writes with no bounds checks, so the destination needs WireByteSize bytes free from
        /// __index or the indexing throws; __index ends just past the record.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Fills the flag's 4-byte slot with three zero bytes, then 0 or 1.
            __destination[__index] = 0;
            __destination[__index+1] = 0;
            __destination[__index+2] = 0;
            __index += 3;
            __destination[__index++] = (byte)(avbClockSourceStreamActive == true ? 1 : 0);
            __destination[__index++] = (byte)(numConfiguredStreams >> 24);
            __destination[__index++] = (byte)(numConfiguredStreams >> 16);
            __destination[__index++] = (byte)(numConfiguredStreams >> 8);
            __destination[__index++] = (byte)numConfiguredStreams;
            __destination[__index++] = (byte)((int)avbClockSourceStreamType >>> 24);
            __destination[__index++] = (byte)((int)avbClockSourceStreamType >>> 16);
            __destination[__index++] = (byte)((int)avbClockSourceStreamType >>> 8);
            __destination[__index++] = (byte)avbClockSourceStreamType;
        }


        #endregion

        #region Packing Helper Methods

        #endregion // Packing Helper Methods

        #region Json Marshaling

        public JsonNode ToJson()
        {
            var __retnode = new JsonObject();
            __retnode["avbClockSourceStreamActive"] = avbClockSourceStreamActive;
            __retnode["numConfiguredStreams"] = numConfiguredStreams;
            // Writes the enum by name so FromJson can parse it back; a value with no name is
            // written as its number, which Enum.Parse also accepts.
            __retnode["avbClockSourceStreamType"] = avbClockSourceStreamType.ToString();
            return __retnode;
        }

        /// <summary>
        /// No key is checked for presence. A missing avbClockSourceStreamType throws
        /// NullReferenceException at ToString, and Enum.Parse throws ArgumentException for a name
        /// it does not recognise.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            avbClockSourceStreamActive = (Boolean)jvalue["avbClockSourceStreamActive"];
            numConfiguredStreams = (UInt32)jvalue["numConfiguredStreams"];
            avbClockSourceStreamType = (Welvitec.CmdPipe.BOA2.AVBTypes.StreamType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AVBTypes.StreamType),jvalue["avbClockSourceStreamType"].ToString());
        }

        #endregion // Json Marshaling

        #region JSON Helper Methods

        #endregion


        #region Object Class

        /// <summary>
        /// Returns false for null; a non-null argument of any other class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            ConfiguredStreamInfo __obj = (ConfiguredStreamInfo)__otherObj;

            if (this.avbClockSourceStreamActive != __obj.avbClockSourceStreamActive)
                return false;
            if (this.numConfiguredStreams != __obj.numConfiguredStreams)
                return false;
            if (avbClockSourceStreamType != __obj.avbClockSourceStreamType)
                return false;
            return true;
        }



        #endregion // Object Class

        #region Comparison Helper Methods

        #endregion // Comparison Helper Methods
    }
}
