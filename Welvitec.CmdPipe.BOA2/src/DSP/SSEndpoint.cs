using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Marshaling .Net object supporting binary wire/JSON encoding for oc "BOA2/DSP/SSEndpoint" objct.
    /// </summary>
    public sealed class SSEndpoint : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// A 16-byte record: the length prefix, then slot, port and chan as signed big-endian
        /// 32-bit values.
        /// </summary>
        private int slot;
        private int port;
        private int chan;

        //constructor
        public SSEndpoint()
        {
            slot = (int)0;
            port = (int)0;
            chan = (int)0;
        }
        public int Slot
        {
            get
            {
                return slot;
            }
            set
            {
                slot = value;
            }
        }
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }
        public int Chan
        {
            get
            {
                return chan;
            }
            set
            {
                chan = value;
            }
        }
        //byte size of this object in a byte vector
        public int WireByteSize
        {
            get
            {
                // This must equal 4 plus 4 for each of the three fields, because the packer writes
                // this many bytes into a buffer of this size.
                return 16;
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
            return typeof(SSEndpoint);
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
            // starts with 00 00 00 10.
            bool OK = ((i + (4)) <= __indexLimit);
            if (OK)
            {
                CN_WIRE_BYTE_SIZE = ((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])));
                i += 4;
                // A length of 4 or less fails, as does one that runs past __indexLimit. A prefix
                // with its high bit set is negative as an int and fails here too.
                if ((CN_WIRE_BYTE_SIZE <= 4) || (__index + CN_WIRE_BYTE_SIZE) > __indexLimit)
                {
                    OK = false;
                }
                else
                {
                    // Reads are narrowed to the declared record, so a longer record's extra bytes
                    // are skipped.
                    __indexLimit = __index + CN_WIRE_BYTE_SIZE;
                    if (((i + (4)) > __indexLimit))
                    {
                        // A record that stops on a field boundary succeeds and leaves the later
                        // fields unchanged. For example, a length of 8 sets only slot. Stopping
                        // inside a field fails after the earlier fields are written.
                        OK = (i == __indexLimit);
                    }
                    else
                    {
                        // The assembled 32 bits are taken as two's complement, so FF FF FF FF
                        // reads as -1.
                        slot = ((int)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                        i += 4;
                        if (((i + (4)) > __indexLimit))
                        {
                            OK = (i == __indexLimit);
                        }
                        else
                        {
                            port = ((int)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                            i += 4;
                            if (((i + (4)) > __indexLimit))
                            {
                                OK = (i == __indexLimit);
                            }
                            else
                            {
                                chan = ((int)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                i += 4;
                            }
                        }
                    }
                }
            }
            if (OK)
            {
                // The index advances by the declared length, even when that is more than this type
                // reads.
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
        /// Negative values are written in two's complement, which round-trips through the int cast
        /// on unpack. __destination needs WireByteSize bytes free from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize) >> 24);
            __destination[__index++] = (byte)((__structSize) >> 16);
            __destination[__index++] = (byte)((__structSize) >> 8);
            __destination[__index++] = (byte)((__structSize) >> 0);
            __destination[__index++] = (byte)((slot) >> 24);
            __destination[__index++] = (byte)((slot) >> 16);
            __destination[__index++] = (byte)((slot) >> 8);
            __destination[__index++] = (byte)((slot) >> 0);
            __destination[__index++] = (byte)((port) >> 24);
            __destination[__index++] = (byte)((port) >> 16);
            __destination[__index++] = (byte)((port) >> 8);
            __destination[__index++] = (byte)((port) >> 0);
            __destination[__index++] = (byte)((chan) >> 24);
            __destination[__index++] = (byte)((chan) >> 16);
            __destination[__index++] = (byte)((chan) >> 8);
            __destination[__index++] = (byte)((chan) >> 0);
        }

        /// <summary>
        /// Serializes this instance according to the json protocol.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "slot", JsonValue.Create(slot) },
                { "port", JsonValue.Create(port) },
                { "chan", JsonValue.Create(chan) },
            };
        }

        /// <summary>
        /// Provisions this instance based on the json protocol.
        /// </summary>
        /// <param name="jvalue">JSON node to deserialize.</param>
        public void FromJson(JsonNode jvalue)
        {
            slot = ((int)(jvalue["slot"]));
            port = ((int)(jvalue["port"]));
            chan = ((int)(jvalue["chan"]));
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
            // The cast throws for any other marshaling type. A null argument returns false.
            SSEndpoint other = ((SSEndpoint)(__otherObj));
            if ((slot != other.slot))
            {
                return false;
            }
            if ((port != other.port))
            {
                return false;
            }
            if ((chan != other.chan))
            {
                return false;
            }
            return true;
        }
    }
}
