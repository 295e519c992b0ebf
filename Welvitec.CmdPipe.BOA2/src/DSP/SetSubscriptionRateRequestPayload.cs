using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Marshaling .Net object supporting binary wire/JSON encoding for oc "BOA2/DSP/SetSubscriptionRateRequestPayload" objct.
    /// </summary>
    public sealed class SetSubscriptionRateRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// A 12-byte record: a 4-byte length prefix, then dspToken and rate, each 4 bytes,
        /// big-endian.
        /// </summary>
        private UInt32 dspToken;
        private UInt32 rate;

        //constructor
        public SetSubscriptionRateRequestPayload()
        {
            dspToken = (UInt32)0;
            rate = (UInt32)0;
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
        public UInt32 Rate
        {
            get
            {
                return rate;
            }
            set
            {
                rate = value;
            }
        }
        //byte size of this object in a byte vector
        public int WireByteSize
        {
            get
            {
                // This is also the value written as the length prefix. It must stay equal to 4
                // plus 4 for each packed field, or the packer writes past its buffer.
                return 12;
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
            return typeof(SetSubscriptionRateRequestPayload);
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
            // The first four bytes are a big-endian length. That length counts the prefix itself,
            // so a full record starts with 00 00 00 0C.
            bool OK = ((i + (4)) <= __indexLimit);
            if (OK)
            {
                CN_WIRE_BYTE_SIZE = ((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])));
                i += 4;
                // A length of 4 or less is rejected, as is a record that runs past the caller's
                // limit. A prefix with its top bit set reads as a negative int, so it also fails
                // here.
                if ((CN_WIRE_BYTE_SIZE <= 4) || (__index + CN_WIRE_BYTE_SIZE) > __indexLimit)
                {
                    OK = false;
                }
                else
                {
                    // From here on, reads are bounded by the declared length rather than the
                    // caller's limit. Bytes past the known fields are skipped, not read as the
                    // next record.
                    __indexLimit = __index + CN_WIRE_BYTE_SIZE;
                    if (((i + (4)) > __indexLimit))
                    {
                        // A shorter record that ends exactly on a field boundary is accepted. The
                        // fields it leaves out keep their current values. Ending in the middle of
                        // a field fails, but any fields before it have already been assigned.
                        OK = (i == __indexLimit);
                    }
                    else
                    {
                        dspToken = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                        i += 4;
                        if (((i + (4)) > __indexLimit))
                        {
                            OK = (i == __indexLimit);
                        }
                        else
                        {
                            rate = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                            i += 4;
                        }
                    }
                }
            }
            if (OK)
            {
                // The caller's index moves by the declared length, not by the bytes consumed. This
                // keeps a caller walking a sequence of records aligned.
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
        /// The destination must have WireByteSize bytes free from __index. No bounds check is done
        /// beyond the array's own indexing.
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
            __destination[__index++] = (byte)((rate) >> 24);
            __destination[__index++] = (byte)((rate) >> 16);
            __destination[__index++] = (byte)((rate) >> 8);
            __destination[__index++] = (byte)((rate) >> 0);
        }
        /// <summary>
        /// Serializes this instance according to the json protocol.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "dspToken", JsonValue.Create(dspToken) },
                { "rate", JsonValue.Create(rate) },
            };
        }

        /// <summary>
        /// Provisions this instance based on the json protocol.
        /// </summary>
        /// <param name="jvalue">JSON node to deserialize.</param>
        public void FromJson(JsonNode jvalue)
        {
            dspToken = ((UInt32)(jvalue["dspToken"]));
            rate = ((UInt32)(jvalue["rate"]));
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
            // The cast throws if the other object is a different marshaling type. A null argument
            // returns false instead.
            SetSubscriptionRateRequestPayload other = ((SetSubscriptionRateRequestPayload)(__otherObj));
            if ((dspToken != other.dspToken))
            {
                return false;
            }
            if ((rate != other.rate))
            {
                return false;
            }
            return true;
        }
    }
}
