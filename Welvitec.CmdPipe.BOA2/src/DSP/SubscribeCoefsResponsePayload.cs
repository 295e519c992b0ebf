using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Marshaling .Net object supporting binary wire/JSON encoding for oc "BOA2/DSP/SubscribeCoefsResponsePayload" objct.
    /// </summary>
    public sealed class SubscribeCoefsResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// An 8-byte record: the length prefix and a single big-endian dspToken.
        /// </summary>
        private UInt32 dspToken;

        //constructor
        public SubscribeCoefsResponsePayload()
        {
            dspToken = (UInt32)0;
        }
        public UInt32 DspToken
        {
            get
            {
                return dspToken;
            }
            set
            {
                dspToken = value;
            }
        }
        //byte size of this object in a byte vector
        public int WireByteSize
        {
            get
            {
                // This is 4 for the prefix plus 4 for dspToken. It is also the value written as
                // the prefix.
                return 8;
            }
        }
        /// <summary>
        /// Indicates whether the wire byte size is the same for this marshaling object or can change.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        //returns the concrete type that we are wrapping
        public Type ValueType()
        {
            return typeof(SubscribeCoefsResponsePayload);
        }
        public object AsValue()
        {
            return ((object)this);
        }
        /// <summary>
        /// Deserializes the byte vector according to the wire protocol.
        /// </summary>
        /// <param name="__wireBytes">Byte array to deserialize.</param>
        /// <returns>false if deserialization failed</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref  __index, __wireBytes.Length));
        }
        /// <summary>
        /// Deserializes the byte vector according to the wire protocol.
        /// </summary>
        /// <param name="__wireBytes">Byte array to deserialize.</param>
        /// <param name="__index">Location within the bytes to start unmarshaling.</param>
        /// <param name="__indexLimit">Maximum index.</param>
        /// <returns>false if deserialization failed</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int CN_WIRE_BYTE_SIZE = 0;
            // The first four bytes are a big-endian length that counts itself. A full record
            // starts with 00 00 00 08.
            bool OK = ((i + (4)) <= __indexLimit);
            if (OK)
            {
                CN_WIRE_BYTE_SIZE = ((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])));
                i += 4;
                // A length of 4 or less, or one past the limit, is rejected. A negative length
                // from a set top bit is rejected too.
                if ((CN_WIRE_BYTE_SIZE <= 4) || (__index + CN_WIRE_BYTE_SIZE) > __indexLimit)
                {
                    OK = false;
                }
                else
                {
                    // The limit is narrowed to the declared record, so any extra bytes after
                    // dspToken are skipped.
                    __indexLimit = __index + CN_WIRE_BYTE_SIZE;
                    if (((i + (4)) > __indexLimit))
                    {
                        // A declared length of exactly... between 5 and 7 fails. The value 4 is
                        // already rejected above, so a record without dspToken never succeeds
                        // here.
                        OK = (i == __indexLimit);
                    }
                    else
                    {
                        dspToken = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                        i += 4;
                    }
                }
            }
            if (OK)
            {
                // The index moves by the declared length, so longer records are stepped over
                // whole.
                __index += CN_WIRE_BYTE_SIZE;
            }
            return OK;
        }
        /// <summary>
        /// Serializes the byte vector according to the device API wire protocol.
        /// </summary>
        /// <returns>A byte array containing the wire-formated object.</returns>
        public byte[] PackWireBytes()
        {
            int __wirebytes_size = WireByteSize;
            byte[] __wirebytes = new byte[__wirebytes_size];
            int __index = 0;
            PackWireBytes(__wirebytes, ref __index, __wirebytes_size);
            return __wirebytes;
        }
        /// <summary>
        /// Pre-allocated api to serialize the byte vector according to the wire protocol.
        /// </summary>
        /// <param name="__index">Location within the destination byte vector.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// __destination must hold 8 bytes from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize) >> 24);
            __destination[__index++] = (byte)((__structSize) >> 16);
            __destination[__index++] = (byte)((__structSize) >> 8);
            __destination[__index++] = (byte)((__structSize) >> 0);
            __destination[__index++] = (byte)((dspToken) >> 24);
            __destination[__index++] = (byte)((dspToken) >> 16);
            __destination[__index++] = (byte)((dspToken) >> 8);
            __destination[__index++] = (byte)((dspToken) >> 0);
        }
        /// <summary>
        /// Serializes this instance according to the json protocol.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "dspToken", JsonValue.Create(dspToken) },
            };
        }

        /// <summary>
        /// Provisions this instance based on the json protocol.
        /// </summary>
        /// <param name="jvalue">JSON node to deserialize.</param>
        public void FromJson(JsonNode jvalue)
        {
            dspToken = ((UInt32)(jvalue["dspToken"]));
        }

        /// <summary>
        /// Generic test interface to determine if two objects are marhsal equivalent.
        /// </summary>
        /// <returns>false if objects do not match</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws for another marshaling type. A null argument returns false.
            SubscribeCoefsResponsePayload other = ((SubscribeCoefsResponsePayload)(__otherObj));
            if ((dspToken != other.dspToken))
            {
                return false;
            }
            return true;
        }
    }
}
