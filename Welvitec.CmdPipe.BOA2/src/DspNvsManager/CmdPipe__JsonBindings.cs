/*
 * Converts two fixed-size records, a 128-byte block and a four-part revision, to and from a
 * big-endian wire layout and to and from JSON. Each wire form starts with a 4-byte big-endian
 * total length that counts the prefix itself, followed by the members in declaration order.
 * PackWireBytes writes that layout. UnpackWireBytes checks the prefix against the caller's limit,
 * reads members only inside the declared length, and on success advances the caller's index by the
 * declared length. The ref-index overloads let a caller pack or unpack several records back to
 * back in one shared buffer, and ValueEquals compares two records member by member.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.DspNvsManager
{
    using System.Text.Json.Nodes;

    /// <summary>
    /// Wraps a fixed 128-byte buffer whose wire form is the 4-byte length prefix followed by the
    /// 128 bytes.
    /// </summary>
    public sealed class DataChunk : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The array is created once and never replaced, and Data returns this same array, so
        /// callers write into it directly and unpacking overwrites it in place.
        /// </summary>
        private readonly byte[] data;

        public DataChunk()
        {
            this.data = new byte[128];
        }

        public byte[] Data { get { return this.data; } }


        public int WireByteSize
        {
            get
            {
                // 4 bytes of length prefix plus the 128 data bytes.
                return 132;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.DspNvsManager.DataChunk);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks from offset 0 with the whole array as the limit; the advanced index is
        /// discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index without reading past __indexLimit. It returns false
        /// and leaves __index unchanged when fewer than 4 bytes remain, when the declared size is 4
        /// or less or runs past the limit, or when the 128 data bytes don't fit. In that last case
        /// data may already be partly overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            uint __structSize = 0;
            bool __ret = __currentIndex + 4 <= __indexLimit;

            if (__ret)
            {
                // Big-endian length: the bytes 00 00 00 84 give 132.
                __structSize = ((uint)__wireBytes[__currentIndex] << 24) |
                               ((uint)__wireBytes[__currentIndex + 1] << 16) |
                               ((uint)__wireBytes[__currentIndex + 2] << 8) |
                               ((uint)__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                // __index + __structSize mixes int and uint, so it is evaluated as long, and a
                // huge declared size cannot wrap around and pass this check.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __ret = false;
                }
                else
                {
                    // From here on, member reads are bounded by the record's own end instead of
                    // the caller's limit.
                    __indexLimit = __index + (int)__structSize;

                    if (__currentIndex == __indexLimit)
                    {
                        __ret = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.data))
                    {
                        __ret = false;
                    }
                }
            }

            if (__ret)
            {
                // Advancing by the declared size rather than by what was read skips any bytes
                // after the data. For example, a prefix of 140 reads 128 data bytes and moves
                // __index by 140.
                __index += (int)__structSize;
            }

            return __ret;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            Int32 __neededSize = this.WireByteSize;
            byte[] __bytes = new byte[__neededSize];
            int __zeroIndex = 0;
            this.PackWireBytes(__bytes, ref __zeroIndex, __neededSize);
            return __bytes;
        }

        /// <summary>
        /// The caller must supply room for WireByteSize bytes from __index; afterwards __index
        /// points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// __structSize becomes the prefix, and both public overloads pass WireByteSize for it.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __PackHelper1(this.data, __destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "data", __ToJsonHelper1(this.data) },
            };
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["data"], this.data);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(byte[] __member)
        {
            return new JsonObject();
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, byte[] __l)
        {
        }

        /// <summary>
        /// __otherObj must be a DataChunk, because the direct cast throws InvalidCastException for
        /// any other type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // if the other object is null, it cannot have value equality
            if (__otherObj == null)
            {
                return false;
            }

            DataChunk __castObject = (DataChunk)__otherObj;

            // compare each member
            if (!__CompareHelper1(this.data, __castObject.data))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Copies exactly 128 bytes into the target array and fails if the record ends first. For
        /// example, a record declaring 100 bytes has 96 payload bytes and fails at element 96.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, byte[] __arrayBeingUnpacked)
        {
            bool __ret = true;

            for (int __i = 0; __i < 128; __i++)
            {
                if (__currentIndex >= __indexLimit)
                {
                    return false;
                }

                __arrayBeingUnpacked[__i] = __wireBytes[__currentIndex++];
            }

            return __ret;
        }

        /// <summary>
        /// Writes the 128 bytes in order, so the destination must have room for them from __index.
        /// </summary>
        private void __PackHelper1(byte[] __member, byte[] __destination, ref int __index)
        {
            for (int __i = 0; __i < 128; __i++)
            {
                __destination[__index++] = __member[__i];
            }
        }

        /// <summary>
        /// Compares the two 128-byte buffers byte by byte and stops at the first difference.
        /// </summary>
        private bool __CompareHelper1(byte[] __item1, byte[] __item2)
        {

            for (int __i = 0; __i < 128; __i++)
            {
                if (__item1[__i] != __item2[__i])
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Holds four one-byte revision numbers; the wire form is the 4-byte prefix plus majorRev,
    /// minorRev, dotRev and buildRev in that order, 8 bytes in all.
    /// </summary>
    public sealed class FirmwareRevision : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private byte majorRev;
        private byte minorRev;
        private byte dotRev;
        private byte buildRev;

        public FirmwareRevision()
        {
            this.majorRev = 0;
            this.minorRev = 0;
            this.dotRev = 0;
            this.buildRev = 0;
        }

        public byte MajorRev
        {
            get
            {
                return this.majorRev;
            }

            set
            {
                this.majorRev = value;
            }
        }

        public byte MinorRev
        {
            get
            {
                return this.minorRev;
            }

            set
            {
                this.minorRev = value;
            }
        }

        public byte DotRev
        {
            get
            {
                return this.dotRev;
            }

            set
            {
                this.dotRev = value;
            }
        }

        public byte BuildRev
        {
            get
            {
                return this.buildRev;
            }

            set
            {
                this.buildRev = value;
            }
        }


        public int WireByteSize
        {
            get
            {
                return 8;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.DspNvsManager.FirmwareRevision);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Applies the same prefix checks as DataChunk, then reads the four bytes one at a time. If
        /// the record ends right after some field, reading stops there and succeeds, and later
        /// fields keep their previous values; a prefix of 6 fills only majorRev and minorRev. Bytes
        /// after the fourth are skipped because __index moves by the declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            uint __structSize = 0;
            bool __ret = __currentIndex + 4 <= __indexLimit;

            if (__ret)
            {
                __structSize = ((uint)__wireBytes[__currentIndex] << 24) |
                               ((uint)__wireBytes[__currentIndex + 1] << 16) |
                               ((uint)__wireBytes[__currentIndex + 2] << 8) |
                               ((uint)__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __ret = false;
                }
                else
                {
                    __indexLimit = __index + (int)__structSize;

                    if (__currentIndex >= __indexLimit)
                    {
                        __ret = (__currentIndex == __indexLimit) ? true : false;
                    }
                    else
                    {
                        this.majorRev = __wireBytes[__currentIndex++];

                        if (__currentIndex >= __indexLimit)
                        {
                            __ret = (__currentIndex == __indexLimit) ? true : false;
                        }
                        else
                        {
                            this.minorRev = __wireBytes[__currentIndex++];

                            if (__currentIndex >= __indexLimit)
                            {
                                __ret = (__currentIndex == __indexLimit) ? true : false;
                            }
                            else
                            {
                                this.dotRev = __wireBytes[__currentIndex++];

                                if (__currentIndex >= __indexLimit)
                                {
                                    __ret = (__currentIndex == __indexLimit) ? true : false;
                                }
                                else
                                {
                                    this.buildRev = __wireBytes[__currentIndex++];
                                }
                            }
                        }
                    }
                }
            }

            if (__ret)
            {
                __index += (int)__structSize;
            }

            return __ret;
        }

        public byte[] PackWireBytes()
        {
            Int32 __neededSize = this.WireByteSize;
            byte[] __bytes = new byte[__neededSize];
            int __zeroIndex = 0;
            this.PackWireBytes(__bytes, ref __zeroIndex, __neededSize);
            return __bytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = this.majorRev;
            __destination[__index++] = this.minorRev;
            __destination[__index++] = this.dotRev;
            __destination[__index++] = this.buildRev;
        }

        /// <summary>
        /// The keys match the ones FromJson reads, so the output round-trips.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "majorRev", this.majorRev },
                { "minorRev", this.minorRev },
                { "dotRev", this.dotRev },
                { "buildRev", this.buildRev },
            };
        }

        /// <summary>
        /// Each key is read through JsonNode's explicit conversion to byte.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.majorRev = (byte)jvalue["majorRev"];
            this.minorRev = (byte)jvalue["minorRev"];
            this.dotRev = (byte)jvalue["dotRev"];
            this.buildRev = (byte)jvalue["buildRev"];
        }

        /// <summary>
        /// Compares all four fields in order; the argument must be a FirmwareRevision for the cast
        /// to succeed.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // if the other object is null, it cannot have value equality
            if (__otherObj == null)
            {
                return false;
            }

            FirmwareRevision __castObject = (FirmwareRevision)__otherObj;

            // compare each member
            if (this.majorRev != __castObject.majorRev)
            {
                return false;
            }

            // compare each member
            if (this.minorRev != __castObject.minorRev)
            {
                return false;
            }

            // compare each member
            if (this.dotRev != __castObject.dotRev)
            {
                return false;
            }

            // compare each member
            if (this.buildRev != __castObject.buildRev)
            {
                return false;
            }

            return true;
        }
    }

}
