/*
 * Converts a record of seven integer indexes and a buffer format between this object, a fixed
 * 36-byte big-endian byte form and a JSON object. The bytes hold a 4-byte size header followed by
 * the eight fields, each a 4-byte integer with the most significant byte first. PackWireBytes
 * always writes 36 as the header. UnpackWireBytes bounds its reads by the header it finds and
 * moves the caller's index past that many bytes, so records can be read one after another from a
 * shared buffer. ToJson and FromJson carry the same fields by name, with the format as its enum
 * member name.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    #region --- Marshaling Support Code ---
    /// <summary>
    /// Encapsulates a 'c-struct equivalent' replacement class
    /// capable of packing/unpacking itself to/from the equivalent binary byte[array] form.
    /// <br />
    /// Built from - NetworkIOChan{ ... }
    /// <br />
    /// </summary>
    public sealed class NetworkIOChanClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int		blockChanIndex;
        private int		ioCardIndex;
        private int		ioNetworkIndex;
        private int		ioRelIndex;
        private int		dspCardIndex;
        private int		dspRelIndex;
        private int		bufId;
        /// <summary>
        /// Starts at INVALID_BUFFERDATAFORMATTYPE. It is packed as the enum's underlying integer
        /// and written to JSON as the member name.
        /// </summary>
        private BufferDataFormatType		format;

        /// <summary>
        /// Gives every field a defined value. UnpackWireBytes leaves untouched any field that a
        /// shorter record lacks, so those fields keep these defaults.
        /// </summary>
        public NetworkIOChanClass()
        {
            blockChanIndex		= default;
            ioCardIndex		= default;
            ioNetworkIndex		= default;
            ioRelIndex		= default;
            dspCardIndex		= default;
            dspRelIndex		= default;
            bufId		= default;
            format		= BufferDataFormatType.INVALID_BUFFERDATAFORMATTYPE;
        }

        // ( 1)
        public int BlockChanIndex { get => blockChanIndex; set => blockChanIndex = value; }

        // ( 2)
        public int IoCardIndex { get => ioCardIndex; set => ioCardIndex = value; }

        // ( 3)
        public int IoNetworkIndex { get => ioNetworkIndex; set => ioNetworkIndex = value; }

        // ( 4)
        public int IoRelIndex { get => ioRelIndex; set => ioRelIndex = value; }

        // ( 5)
        public int DspCardIndex { get => dspCardIndex; set => dspCardIndex = value; }

        // ( 6)
        public int DspRelIndex { get => dspRelIndex; set => dspRelIndex = value; }

        // ( 7)
        public int BufId { get => bufId; set => bufId = value; }

        // ( 8)
        public BufferDataFormatType Format { get => format; set => format = value; }

        #region IBAWireStructMarshalingClass Impl

        // Constant-Sized Class
        public int WireByteSize => 36;

        /// <summary>
        /// True because every field is a fixed 4-byte integer: a 4-byte header plus eight fields of
        /// 4 bytes makes 36, whatever the values.
        /// </summary>
        public bool SizeIsConstant => true;

        public Type ValueType()
        {
            // Reports this class, matching AsValue, which returns this same instance.
            return typeof(NetworkIOChanClass);
        }

        public object AsValue()
        {
            return this;
        }

        #region - UNPACK -

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Reads from offset 0 with the array length as the outer limit, then drops the
            // advanced index.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record at __index without touching bytes at or past __indexLimit. On true,
        /// __index advances by the size header's value, which may differ from 36. On false, __index
        /// is unchanged, though fields decoded before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index, packageSize = 0;
            // Fails at once if even the 4-byte size header does not fit.
            bool success = (index + (4)) <= __indexLimit;
            if (success)
            {
                // Unpack Size of Package
                packageSize = ((__wireBytes[index++]) << 24)
                     | ((__wireBytes[index++]) << 16)
                     | ((__wireBytes[index++]) << 8)
                     | ((__wireBytes[index++]));

                // Rejects a size no larger than the header itself, a negative size from a first
                // byte of 0x80 or more, and a record that runs past the caller's limit. Example: a
                // size of 20 at __index 0 with limit 36 passes, and covers only the header and the
                // first four integers.
                if (packageSize > (4) && __index + packageSize <= __indexLimit)
                {
                    // Later reads are bounded by this record's end, so no field is taken from the
                    // bytes after it.
                    __indexLimit = __index + packageSize; // MAX limit is always overwritten to package size.
                    if (index + 4 <= __indexLimit)
                    {
                        this.blockChanIndex = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        // A field is read only when its 4 bytes fit inside the record. In the
                        // size-20 example, index reaches 20 after ioRelIndex, so every later else
                        // sets success to true and dspCardIndex through format keep their old
                        // values. A record that ends mid-field leaves index below the limit and
                        // fails.
                        success = index == __indexLimit;
                    } // ( 1)
                    if (index + 4 <= __indexLimit)
                    {
                        this.ioCardIndex = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        success = index == __indexLimit;
                    } // ( 2)
                    if (index + 4 <= __indexLimit)
                    {
                        this.ioNetworkIndex = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        success = index == __indexLimit;
                    } // ( 3)
                    if (index + 4 <= __indexLimit)
                    {
                        this.ioRelIndex = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        success = index == __indexLimit;
                    } // ( 4)
                    if (index + 4 <= __indexLimit)
                    {
                        this.dspCardIndex = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        success = index == __indexLimit;
                    } // ( 5)
                    if (index + 4 <= __indexLimit)
                    {
                        this.dspRelIndex = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        success = index == __indexLimit;
                    } // ( 6)
                    if (index + 4 <= __indexLimit)
                    {
                        this.bufId = ((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++]));
                    }
                    else
                    {
                        success = index == __indexLimit;
                    } // ( 7)
                    if (index + 4 <= __indexLimit)
                    {
                        // The integer is cast straight to the enum with no check that a named
                        // member exists.
                        this.format = (BufferDataFormatType)(((__wireBytes[index++]) << 24)
                             | ((__wireBytes[index++]) << 16)
                             | ((__wireBytes[index++]) << 8)
                             | ((__wireBytes[index++])));
                    }
                    else
                    {
                        // Reached whenever format does not fit. Like each earlier else, this
                        // succeeds only when the record ended exactly on a field boundary.
                        success = index == __indexLimit;
                    } // ( 8)
                }
                else
                {
                    // The size header failed the checks above, so nothing after it was read.
                    success = false;
                }
            }

            if (success)
            {
                // Advancing by the declared size skips any extra bytes that a longer record
                // carries after format, and keeps the caller aligned on the next record.
                __index += packageSize;
            }
            return success;
        }

        #endregion - UNPACK -

        #region - PACK -

        public byte[] PackWireBytes()
        {
            // Must match WireByteSize, because it both sizes the array and becomes the size
            // header.
            const int fullPackageSize = 36;
            byte[] wireBytes = new byte[fullPackageSize];
            int index = 0;

            PackWireBytes(wireBytes, ref index, fullPackageSize);
            return wireBytes;
        }

        /// <summary>
        /// The caller must provide 36 bytes from __index, or the array access throws partway
        /// through. On return, __index points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the header and the eight fields in the order UnpackWireBytes reads them, each
        /// with the most significant byte first, 36 bytes in all.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack Size of Package
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // ( 1)
            __destination[__index++] = (byte)(blockChanIndex >> 24);
            __destination[__index++] = (byte)(blockChanIndex >> 16);
            __destination[__index++] = (byte)(blockChanIndex >> 8);
            __destination[__index++] = (byte)(blockChanIndex);

            // ( 2)
            __destination[__index++] = (byte)(ioCardIndex >> 24);
            __destination[__index++] = (byte)(ioCardIndex >> 16);
            __destination[__index++] = (byte)(ioCardIndex >> 8);
            __destination[__index++] = (byte)(ioCardIndex);

            // ( 3)
            __destination[__index++] = (byte)(ioNetworkIndex >> 24);
            __destination[__index++] = (byte)(ioNetworkIndex >> 16);
            __destination[__index++] = (byte)(ioNetworkIndex >> 8);
            __destination[__index++] = (byte)(ioNetworkIndex);

            // ( 4)
            __destination[__index++] = (byte)(ioRelIndex >> 24);
            __destination[__index++] = (byte)(ioRelIndex >> 16);
            __destination[__index++] = (byte)(ioRelIndex >> 8);
            __destination[__index++] = (byte)(ioRelIndex);

            // ( 5)
            __destination[__index++] = (byte)(dspCardIndex >> 24);
            __destination[__index++] = (byte)(dspCardIndex >> 16);
            __destination[__index++] = (byte)(dspCardIndex >> 8);
            __destination[__index++] = (byte)(dspCardIndex);

            // ( 6)
            __destination[__index++] = (byte)(dspRelIndex >> 24);
            __destination[__index++] = (byte)(dspRelIndex >> 16);
            __destination[__index++] = (byte)(dspRelIndex >> 8);
            __destination[__index++] = (byte)(dspRelIndex);

            // ( 7)
            __destination[__index++] = (byte)(bufId >> 24);
            __destination[__index++] = (byte)(bufId >> 16);
            __destination[__index++] = (byte)(bufId >> 8);
            __destination[__index++] = (byte)(bufId);

            // ( 8)
            __destination[__index++] = (byte)((int)format >>> 24);
            // The >>> shift is unsigned, but the byte cast keeps only the low 8 bits, so the bytes
            // equal those that >> would give.
            __destination[__index++] = (byte)((int)format >>> 16);
            __destination[__index++] = (byte)((int)format >>> 8);
            __destination[__index++] = (byte)((int)format);
        }

        #endregion - PACK -

        #endregion IBAWireStructMarshalingClass Impl

        #region - To/From JSON support -

        /// <summary>
        /// Integers become JSON numbers and format becomes its member name, which is the form
        /// FromJson parses back.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "blockChanIndex", this.blockChanIndex },
                { "ioCardIndex", this.ioCardIndex },
                { "ioNetworkIndex", this.ioNetworkIndex },
                { "ioRelIndex", this.ioRelIndex },
                { "dspCardIndex", this.dspCardIndex },
                { "dspRelIndex", this.dspRelIndex },
                { "bufId", this.bufId },
                { "format", this.format.ToString() }
            };
        }

        /// <summary>
        /// Expects every key that ToJson writes. format must be a member name spelled exactly,
        /// because this Enum.Parse overload matches case-sensitively.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.blockChanIndex = (int)jvalue["blockChanIndex"];
            this.ioCardIndex = (int)jvalue["ioCardIndex"];
            this.ioNetworkIndex = (int)jvalue["ioNetworkIndex"];
            this.ioRelIndex = (int)jvalue["ioRelIndex"];
            this.dspCardIndex = (int)jvalue["dspCardIndex"];
            this.dspRelIndex = (int)jvalue["dspRelIndex"];
            this.bufId = (int)jvalue["bufId"];
            this.format = (BufferDataFormatType)System.Enum.Parse(typeof(BufferDataFormatType), (jvalue["format"]).ToString());
        }

        /// <summary>
        /// Compares the eight fields in order and stops at the first difference. A null argument
        /// gives false, and an argument of another class makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals (IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null)
            {
                return false;
            }
            NetworkIOChanClass otherObj = (NetworkIOChanClass)(object)__otherObj;

            //( 1)
            if (this.blockChanIndex != otherObj.blockChanIndex)
            {
                return false;
            }

            //( 2)
            if (this.ioCardIndex != otherObj.ioCardIndex)
            {
                return false;
            }

            //( 3)
            if (this.ioNetworkIndex != otherObj.ioNetworkIndex)
            {
                return false;
            }

            //( 4)
            if (this.ioRelIndex != otherObj.ioRelIndex)
            {
                return false;
            }

            //( 5)
            if (this.dspCardIndex != otherObj.dspCardIndex)
            {
                return false;
            }

            //( 6)
            if (this.dspRelIndex != otherObj.dspRelIndex)
            {
                return false;
            }

            //( 7)
            if (this.bufId != otherObj.bufId)
            {
                return false;
            }

            //( 8)
            if (this.format != otherObj.format)
            {
                return false;
            }

            return true;
        }

        #endregion - To/From JSON support -
    }
    #endregion  --- Marshaling Support Code ---

}
