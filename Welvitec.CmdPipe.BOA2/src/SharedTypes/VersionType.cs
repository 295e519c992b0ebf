/*
 * Holds four unsigned revision numbers, major, minor, dot and build, and converts them to and from
 * a big-endian byte layout and a JSON object. The wire form is a 4-byte length header that counts
 * itself, followed by the four values in that order, 20 bytes in all. UnpackWireBytes checks the
 * header against the available bytes and reads as many values as the declared size holds. Values
 * past the declared end keep their current numbers. PackWireBytes writes the same layout back, and
 * ToJson and FromJson use the field names as keys.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes
{
    public sealed class VersionType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private UInt32 majorRev;
        private UInt32 minorRev;
        private UInt32 dotRev;
        private UInt32 buildRev;

        public VersionType
        (
            
        )
        {
            majorRev = 0;
            minorRev = 0;
            dotRev = 0;
            buildRev = 0;
        }

        public UInt32 MajorRev
        {
            get { return majorRev; }

            set { majorRev = value; }
        }

        public UInt32 MinorRev
        {
            get { return minorRev; }

            set { minorRev = value; }
        }

        public UInt32 DotRev
        {
            get { return dotRev; }

            set { dotRev = value; }
        }

        public UInt32 BuildRev
        {
            get { return buildRev; }

            set { buildRev = value; }
        }

        public Int32 WireByteSize
        {
            get
            {
                // The 4-byte header plus four 4-byte revision numbers.
                return 20;
            }
        }

        public Boolean SizeIsConstant
        {
            get { return true; }
        }

        public System.Type ValueType()
        {
            return typeof(VersionType);
        }

        public object AsValue()
        {
            return this;
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;

            // Reads from offset 0 and treats the whole array as available.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __ix = __index;
            Int32 __size = 0;

            // The 4-byte header must fit first; on failure nothing is read and the index stays.
            Boolean success = __ix + 4 <= __indexLimit;

            if (success)
            {
                __size = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                __ix += 4;

                // The size counts its own header, so 4 or less means no fields; a high first byte
                // makes it negative and also fails. A size that runs past the limit is rejected as
                // well.
                if ((__size <= 4) || (__index + __size) > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    // From here on reads are bounded by the declared end, not by the caller's
                    // limit.
                    __indexLimit = __index + __size;

                    // success == true
                    if ((__ix + 4) > __indexLimit)
                    {
                        // "majorRev"
                        success = (__ix == __indexLimit);
                    }
                    else
                    {
                        // Each value is read only if 4 bytes remain; ending exactly at a boundary
                        // is success. With a declared size of 12, majorRev and minorRev are set,
                        // while dotRev and buildRev keep their values. A size of 14 fails after
                        // minorRev is set, because 2 bytes are left over.
                        majorRev = (UInt32)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                        __ix += 4;

                        // success == true
                        if ((__ix + 4) > __indexLimit)
                        {
                            // "minorRev"
                            success = (__ix == __indexLimit);
                        }
                        else
                        {
                            // The cast to UInt32 keeps the bit pattern of the assembled int, so
                            // values of 2147483648 and above survive the round trip.
                            minorRev = (UInt32)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                            __ix += 4;

                            // success == true
                            if ((__ix + 4) > __indexLimit)
                            {
                                // "dotRev"
                                success = (__ix == __indexLimit);
                            }
                            else
                            {
                                dotRev = (UInt32)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                                __ix += 4;

                                // success == true
                                if ((__ix + 4) > __indexLimit)
                                {
                                    // "buildRev"
                                    success = (__ix == __indexLimit);
                                }
                                else
                                {
                                    buildRev = (UInt32)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                                    __ix += 4;
                                }
                            }
                        }
                    }
                }
            }

            if (success)
            {
                // The index advances by the declared size, so a longer struct with extra trailing
                // values is skipped whole.
                __index = __index + __size;
            }

            return success;
        }

        public Byte[] PackWireBytes()
        {
            // The array is sized from WireByteSize, so it holds exactly the header and four
            // values.
            Int32 __structSize = WireByteSize;
            Byte[] __outArr = new Byte[__structSize];
            Int32 index = 0;

            PackWireBytes(__outArr, ref index, __structSize);

            return __outArr;
        }

        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // The destination must have 20 bytes free from the index; the index ends just past
            // them.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)__structSize;

            __destination[__index++] = (Byte)(majorRev >> 24);
            __destination[__index++] = (Byte)(majorRev >> 16);
            __destination[__index++] = (Byte)(majorRev >> 8);
            __destination[__index++] = (Byte)majorRev;

            __destination[__index++] = (Byte)(minorRev >> 24);
            __destination[__index++] = (Byte)(minorRev >> 16);
            __destination[__index++] = (Byte)(minorRev >> 8);
            __destination[__index++] = (Byte)minorRev;

            __destination[__index++] = (Byte)(dotRev >> 24);
            __destination[__index++] = (Byte)(dotRev >> 16);
            __destination[__index++] = (Byte)(dotRev >> 8);
            __destination[__index++] = (Byte)dotRev;

            __destination[__index++] = (Byte)(buildRev >> 24);
            __destination[__index++] = (Byte)(buildRev >> 16);
            __destination[__index++] = (Byte)(buildRev >> 8);
            __destination[__index++] = (Byte)buildRev;
        }

        public JsonNode ToJson()
        {
            JsonObject retVal = new JsonObject( );

            // Each value is written as an unsigned JSON number under its field name.
            retVal.Add("majorRev", this.majorRev);
            retVal.Add("minorRev", this.minorRev);
            retVal.Add("dotRev", this.dotRev);
            retVal.Add("buildRev", this.buildRev);

            return retVal;
        }

        public void FromJson(JsonNode jvalue)
        {
            // All four keys must be present with values that fit a UInt32; a missing key makes the
            // conversion throw, leaving any earlier values already assigned.
            this.majorRev = (System.UInt32)jvalue["majorRev"];
            this.minorRev = (System.UInt32)jvalue["minorRev"];
            this.dotRev = (System.UInt32)jvalue["dotRev"];
            this.buildRev = (System.UInt32)jvalue["buildRev"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            // A null argument gives false, but an object of another type makes this cast throw.
            var __lhs = (VersionType)__otherObj;

            if (this.majorRev != __lhs.majorRev) return false;
            if (this.minorRev != __lhs.minorRev) return false;
            if (this.dotRev != __lhs.dotRev) return false;
            if (this.buildRev != __lhs.buildRev) return false;

            return true;
        }
    }
}
