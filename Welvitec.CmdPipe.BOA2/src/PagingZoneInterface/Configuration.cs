/*
 * Holds a paging-zone configuration record and converts it to and from three forms: a big-endian
 * wire form with a length prefix, a JSON object, and a field-by-field comparison. Packing writes a
 * 4-byte size, the nested ConfigHeader, a 32-bit channel count, four 32-bit floats and a 4-byte
 * flag, in that order. Unpacking reads them back in the same order and stops cleanly wherever the
 * declared size ends. The header takes part in packing, unpacking and comparison, but not in JSON.
 * UnpackWireBytes and FromJson overwrite fields in place, so one instance can be refilled
 * repeatedly.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.PagingZoneInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The reference is fixed at construction, but UnpackWireBytes rewrites the header's
        /// contents in place.
        /// </summary>
        readonly ConfigHeader hdr;
        uint numChannels;
        Single duckingLevel;
        Single pageLevel;
        Single minPageLevel;
        Single maxPageLevel;
        Boolean pageActiveLogicOutputEnable;

        public Configuration()
        {
            // The Convert calls only produce typed zeros, so a new instance packs as zero fields
            // after its prefix and header.
            hdr = new ConfigHeader();
            numChannels = Convert.ToUInt32(0);
            duckingLevel = Convert.ToSingle(0.0F);
            pageLevel = Convert.ToSingle(0.0F);
            minPageLevel = Convert.ToSingle(0.0F);
            maxPageLevel = Convert.ToSingle(0.0F);
            pageActiveLogicOutputEnable = Convert.ToBoolean(false);
        }

        public ConfigHeader Hdr { get { return hdr; } }


        public UInt32 NumChannels
        {
            get { return numChannels; }
            set { numChannels = value; }
        }


        public Single DuckingLevel
        {
            get { return duckingLevel; }
            set { duckingLevel = value; }
        }


        public Single PageLevel
        {
            get { return pageLevel; }
            set { pageLevel = value; }
        }


        public Single MinPageLevel
        {
            get { return minPageLevel; }
            set { minPageLevel = value; }
        }


        public Single MaxPageLevel
        {
            get { return maxPageLevel; }
            set { maxPageLevel = value; }
        }


        public Boolean PageActiveLogicOutputEnable
        {
            get { return pageActiveLogicOutputEnable; }
            set { pageActiveLogicOutputEnable = value; }
        }


        public Int32 WireByteSize {
            get {
                // The prefix, numChannels, four floats and the flag take 4 + 4 + 16 + 4 = 28
                // bytes. So 36 fits only when the header packs to exactly 8 bytes.
                return 36;
            }
        }
        public Boolean SizeIsConstant {
            get {
                return true;
            }
        }
        public System.Type ValueType () {
            return typeof(Configuration);
        }

        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Parses from the start of the array and treats the whole array length as the limit.
            // The advanced index is discarded.
            int __zero = 0;
            return UnpackWireBytes(__wireBytes, ref __zero, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __current = __index;
            int __thisStructSize = 0;
            bool __result = true;

            // The big-endian size prefix counts itself. It must exceed 4, and the struct must end
            // within the limit. Otherwise the result is false and __index is not moved.
            if (__result) __result = (__current + 4 <= __indexLimit);
            if (__result) {
                __thisStructSize = (__wireBytes[__current++] << 24) | (__wireBytes[__current++] << 16) | (__wireBytes[__current++] << 8) | __wireBytes[__current++];
                if (__result) __result = (__thisStructSize > 4) && ((__index + __thisStructSize) <= __indexLimit);
                
                if (__result) {
                	// Narrowing the limit to the struct's declared end keeps the header and the
                	// fields from reading into whatever follows the struct.
                	__indexLimit = __index + __thisStructSize;
                	
                	if (__current == __indexLimit) {
                		__result = true;
                	} else if (!hdr.UnpackWireBytes(__wireBytes, ref __current, __indexLimit)) {
                		__result = false;
                	} else if (__current + 4 > __indexLimit) {
                		// Fields are optional from the tail. When fewer than 4 bytes remain,
                		// parsing succeeds only if it stopped exactly at the limit, and unread
                		// fields keep their earlier values. Example: size 20 at index 0 puts
                		// current at 12 after an 8-byte header. Reading numChannels and
                		// duckingLevel brings it to 20, and parsing succeeds with pageLevel and
                		// the later fields unchanged.
                		__result = (__current == __indexLimit);
                	} else {
                        numChannels = (UInt32) ((__wireBytes[__current++] << 24) | (__wireBytes[__current++] << 16) | (__wireBytes[__current++] << 8) | __wireBytes[__current++]);

                		if (__current + 4 > __indexLimit) {
                			__result = (__current == __indexLimit);
                		} else {
                            // The four bytes are reversed before BitConverter.ToSingle so that the
                            // big-endian wire order is read correctly on a little-endian host.
                            duckingLevel = (Single) BitConverter.ToSingle(new Byte[4] { __wireBytes[__current + 3], __wireBytes[__current + 2], __wireBytes[__current+1], __wireBytes[__current + 0] }, 0);
                            __current += 4;

                			if (__current + 4 > __indexLimit) {
                				__result = (__current == __indexLimit);
                			} else {
                                pageLevel = (Single) BitConverter.ToSingle(new Byte[4] { __wireBytes[__current + 3], __wireBytes[__current + 2], __wireBytes[__current+1], __wireBytes[__current + 0] }, 0);
                                __current += 4;

                				if (__current + 4 > __indexLimit) {
                					__result = (__current == __indexLimit);
                				} else {
                                    minPageLevel = (Single) BitConverter.ToSingle(new Byte[4] { __wireBytes[__current + 3], __wireBytes[__current + 2], __wireBytes[__current+1], __wireBytes[__current + 0] }, 0);
                                    __current += 4;

                					if (__current + 4 > __indexLimit) {
                						__result = (__current == __indexLimit);
                					} else {
                                        maxPageLevel = (Single) BitConverter.ToSingle(new Byte[4] { __wireBytes[__current + 3], __wireBytes[__current + 2], __wireBytes[__current+1], __wireBytes[__current + 0] }, 0);
                                        __current += 4;

                						if (__current + 4 > __indexLimit) {
                							__result = (__current == __indexLimit);
                						} else {
                                            // Any nonzero byte among the four counts as true,
                                            // although packing writes only 0 or 1, and only in the
                                            // last byte.
                                            pageActiveLogicOutputEnable = (__wireBytes[__current + 0] != 0) || (__wireBytes[__current + 1] != 0) || (__wireBytes[__current + 2] != 0) || (__wireBytes[__current + 3] != 0);
                                            __current += 4;
                						}
                					}
                				}
                			}
                		}
                	}

                }
            }

            if (__result)
            {
                // Advancing by the declared size rather than to __current skips any trailing bytes
                // in a longer record, so the caller lands at the next struct.
                __index = __index + __thisStructSize;
            }
            return __result;
        }

        public byte[] PackWireBytes()
        {
            // Allocates exactly WireByteSize bytes and packs at offset 0.
            var __structSize = WireByteSize;
            var __destination = new byte[__structSize];
            var __index = 0;

            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must supply at least WireByteSize bytes from __index. Nothing checks
            // bounds, so a short array throws IndexOutOfRangeException partway through and leaves
            // the bytes already written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix is the fixed WireByteSize, not a count of bytes written, so it matches
            // the output only while the header packs to its expected size.
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize >> 0);

            hdr.PackWireBytes(__destination, ref __index);

            __destination[__index++] = (byte) (numChannels >> 24);
            __destination[__index++] = (byte) (numChannels >> 16);
            __destination[__index++] = (byte) (numChannels >> 8);
            __destination[__index++] = (byte) (numChannels >> 0);


            // Each float's bytes from BitConverter are written in reverse, mirroring the reversal
            // in UnpackWireBytes.
            var duckingLevel__tmpBytes = System.BitConverter.GetBytes(duckingLevel);
            __destination[__index++] = duckingLevel__tmpBytes[3];
            __destination[__index++] = duckingLevel__tmpBytes[2];
            __destination[__index++] = duckingLevel__tmpBytes[1];
            __destination[__index++] = duckingLevel__tmpBytes[0];


            var pageLevel__tmpBytes = System.BitConverter.GetBytes(pageLevel);
            __destination[__index++] = pageLevel__tmpBytes[3];
            __destination[__index++] = pageLevel__tmpBytes[2];
            __destination[__index++] = pageLevel__tmpBytes[1];
            __destination[__index++] = pageLevel__tmpBytes[0];


            var minPageLevel__tmpBytes = System.BitConverter.GetBytes(minPageLevel);
            __destination[__index++] = minPageLevel__tmpBytes[3];
            __destination[__index++] = minPageLevel__tmpBytes[2];
            __destination[__index++] = minPageLevel__tmpBytes[1];
            __destination[__index++] = minPageLevel__tmpBytes[0];


            var maxPageLevel__tmpBytes = System.BitConverter.GetBytes(maxPageLevel);
            __destination[__index++] = maxPageLevel__tmpBytes[3];
            __destination[__index++] = maxPageLevel__tmpBytes[2];
            __destination[__index++] = maxPageLevel__tmpBytes[1];
            __destination[__index++] = maxPageLevel__tmpBytes[0];
            // The flag goes out as a 4-byte big-endian value of 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = pageActiveLogicOutputEnable ? (byte) 1 : (byte) 0;

        }

        public JsonNode ToJson()
        {
            // The header is not included, so a ToJson and FromJson round trip copies only these
            // six fields.
            return new JsonObject
            {
                { "numChannels", numChannels },
                { "duckingLevel", duckingLevel },
                { "pageLevel", pageLevel },
                { "minPageLevel", minPageLevel },
                { "maxPageLevel", maxPageLevel },
                { "pageActiveLogicOutputEnable", pageActiveLogicOutputEnable }
            };
        }
        public void FromJson(JsonNode jvalue)
        {
        	// The keys must match those written by ToJson. The header keeps its current contents.
        	numChannels = (UInt32) jvalue["numChannels"];
        	duckingLevel = (Single) jvalue["duckingLevel"];
        	pageLevel = (Single) jvalue["pageLevel"];
        	minPageLevel = (Single) jvalue["minPageLevel"];
        	maxPageLevel = (Single) jvalue["maxPageLevel"];
        	pageActiveLogicOutputEnable = (Boolean) jvalue["pageActiveLogicOutputEnable"];
        }

    	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    	{
            if (__otherObj == null) return false;
            // The cast throws InvalidCastException when the other object is not a Configuration.
            var __other = (Configuration)__otherObj;

    		if (!hdr.ValueEquals(__other.hdr)) return false;
    		if (numChannels != __other.numChannels) return false;
    		// Floats are compared with !=, so a NaN level makes an object unequal even to itself,
    		// while 0.0 and -0.0 compare equal.
    		if (duckingLevel != __other.duckingLevel) return false;
    		if (pageLevel != __other.pageLevel) return false;
    		if (minPageLevel != __other.minPageLevel) return false;
    		if (maxPageLevel != __other.maxPageLevel) return false;
    		if (pageActiveLogicOutputEnable != __other.pageActiveLogicOutputEnable) return false;

            return true;
    	}
    }
}
