/*
 * Holds an ordered list of calibration entries and converts it to and from the shared big-endian,
 * length-prefixed wire form and a JSON object with one calibrations array. On the wire, a 4-byte
 * total size is followed by a 4-byte entry count and then each entry's own 12-byte form. The size
 * is therefore computed from the count alone, with no call into the entries. Unpacking and
 * FromJson append to the list already held, and ValueEquals compares the entries pairwise in
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.Interop.SystemCore;
using Welvitec.Interop.SystemCore.System;


namespace Welvitec.CmdPipe.BOA2.BackPanelGPIOPersistence
{
    public sealed class BackPanelPersistedInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The list is readonly and exposed by reference, so callers add and remove entries
        /// directly. Every pack, unpack and JSON path works on this instance.
        /// </summary>
        private readonly List<CalibrationData>   calibrations;

        public BackPanelPersistedInfo()
        {
            this.calibrations = new List<CalibrationData>();
        }
        
        public List<CalibrationData> Calibrations
        {
            get { return this.calibrations; }
        }


        //
        // *** IBAWireStructMarshalingClass implementation - methods
        //
        public int WireByteSize
        {
            get 
            { 
                // Worked example: no entries give 4 + 4 = 8 bytes, and three entries give 8 + 3 *
                // 12 = 44. The 12 has to equal CalibrationData.WireByteSize, or the bytes packed
                // will not match the array allocated from this size.
                int __size = 4;  // structure size 
                __size += 4 + calibrations.Count * 12;
                return __size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof (BackPanelPersistedInfo);
        }

        public object AsValue()
        {
            return this;
        }

        //
        // *** IBAWireStructMarshalingClass implementation - unpack methods
        //
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct at __index, bounded by __indexLimit. On success __index moves by the
        /// declared size. On failure __index is unchanged, but entries unpacked before the failure
        /// remain in the list.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                               (__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                // Check if actual bytes avaiable is less than struct size if the case return false.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                // set new destination limit to known struct size
                __indexLimit = __index + __structSize;
                // if we are at limit we are done
                if (__currentIndex == __indexLimit)
                {
                    __index += __structSize;
                    return true;
                }

                // calibrations: sequence: struct
                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.calibrations))
                {
                    return false;
                }

                // Any bytes after the last entry inside the declared size are skipped by this
                // advance.
                __index += __structSize;
                return true;
            }

            return false;
        }


        //
        // *** IBAWireStructMarshalingClass implementation - pack methods
        //
        public byte[] PackWireBytes()
        {
            // Allocates exactly WireByteSize bytes. The entries are counted once for the size, so
            // the list must not change before the pack finishes.
            int     __structSize = WireByteSize;
            byte[]  __wireBytes = new byte[__structSize];
            int     __index = 0;

            this.PackWireBytes(__wireBytes, ref __index, __structSize);

            return __wireBytes;
        }

        /// <summary>
        /// The destination needs WireByteSize free bytes from __index, or an array write throws
        /// partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24 & 0xff);  
            __destination[__index++] = (byte)(__structSize >> 16 & 0xff);
            __destination[__index++] = (byte)(__structSize >> 8 & 0xff);  
            __destination[__index++] = (byte)(__structSize & 0xff);

            this.__PackHelper1(calibrations, __destination, ref __index);
        }

        //
        // *** IBAJsonClass implementation - methods
        //
        public JsonNode ToJson()
        {
            JsonObject __jmember = new JsonObject();
            __jmember.Add("calibrations", __ToJsonHelper1(this.calibrations));
            return __jmember;
        }

        public void FromJson(JsonNode jvalue)
        {
            // The key has to hold an array. A missing key gives a null node and the loop in the
            // helper throws, while a value that is not an array fails the cast.
            __FromJsonHelper1(jvalue["calibrations"], this.calibrations);
        }

        private JsonNode __ToJsonHelper1(List<CalibrationData> __member)
        {
            JsonArray   __elements = new JsonArray();

            foreach (CalibrationData __element in __member)
            {
                __elements.Add(__element.ToJson());
            }

            return __elements;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<CalibrationData> __l)
        {
            foreach (JsonNode __element in (JsonArray)jvalue)
            {
                // A new entry is created for each JSON element and appended after any existing
                // entries.
                CalibrationData __t = new CalibrationData();

                __t.FromJson(__element);
                __l.Add(__t);
            }
        }

        /// <summary>
        /// A null argument gives false, and an argument of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
        
            if (__otherObj == null)
            {
                return false;
            }

            BackPanelPersistedInfo __objB = (BackPanelPersistedInfo)__otherObj;
            
            if (!this.__CompareHelper1(this.calibrations, __objB.calibrations)) { return false; }

            return true;
        }


        /// <summary>
        /// Reads a 4-byte entry count and then unpacks that many entries. Each entry stays within
        /// the enclosing struct's limit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<CalibrationData> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is unsigned, so a count with a high first byte cannot turn negative.
                // Such a count fails once the bytes run out.
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                                              (__wireBytes[__currentIndex + 1] << 16) |
                                              (__wireBytes[__currentIndex + 2] << 8) |
                                              (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;
                for (int i = 0; i < __sequenceLength; i++)
                {
                    CalibrationData __item = new CalibrationData();
                    // Reaching the limit before all declared entries are read fails the unpack.
                    // Entries read so far are kept.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__item);
                }

                return true;
            }

            // Fewer than 4 bytes remain for the count, so the read fails.
            return false;
        }


        private void __PackHelper1(List<CalibrationData> __member, byte[] __destination, ref int __index)
        {
            // The count comes from List.Count and is written big-endian before the entries; for
            // example, 3 entries write 00 00 00 03.
            int __size = __member.Count;
            __destination[__index++] = (byte)((__size >> 24) & 0xFF);
            __destination[__index++] = (byte)((__size >> 16) & 0xFF);
            __destination[__index++] = (byte)((__size >> 8) & 0xFF);
            __destination[__index++] = (byte)(__size & 0xFF);

            foreach (CalibrationData __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both lists in step. Different lengths compare unequal, found either inside the
        /// loop or by the final MoveNext.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<CalibrationData> __item1, IEnumerable<CalibrationData> __item2)
        {
            using var __stumblingBlock2 = __item2.GetEnumerator();
            foreach (CalibrationData __item in __item1)
            {
                if (!__stumblingBlock2.MoveNext())
                {
                    return false;
                }

                if (!__item.ValueEquals(__stumblingBlock2.Current))
                {
                    return false;
                }
            }

            return !__stumblingBlock2.MoveNext();
        }


    } // class
} // namespace
