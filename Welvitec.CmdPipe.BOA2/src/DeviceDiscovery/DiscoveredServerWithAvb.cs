/*
 * Holds a discovered server's hostname, a major-fault flag, a list of AVB link states and a list
 * of byte lists (avbMacAddrs), and converts it to and from a big-endian wire record and JSON. The
 * record is a 4-byte size that counts itself, the hostname as a length-prefixed NUL-terminated
 * string, a 4-byte flag, then the two lists, each as a 4-byte count followed by its items.
 * Numbered pack, unpack, JSON and compare helpers handle the lists, and each helper numbered 2
 * calls its helper 3 for every inner byte list. Unpacking and FromJson append to the existing
 * lists rather than replacing them.
 */
using WelvitecBAUtilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Welvitec.CmdPipe.BOA2.SharedTypes;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    public sealed class DiscoveredServerWithAvb : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass 
    {
        /// <summary>
        /// The lists are created once here; their fields are readonly, so callers fill them through
        /// the getters.
        /// </summary>
        public DiscoveredServerWithAvb()
        {
            this.hostname = string.Empty;
            this.majorFaultInDevice = false;
            this.avbLinkStates = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState>();
            this.avbMacAddrs = new System.Collections.Generic.List<System.Collections.Generic.List<Byte>>();
        }

        #region Public Properties

        public string Hostname
        {
            get{ return this.hostname; }
            
            set{ this.hostname = value; }
        }

        public bool MajorFaultInDevice
        {
            get{ return this.majorFaultInDevice; }
            
            set{ this.majorFaultInDevice = value; }
        }

        /// <summary>
        /// There is no setter because the list instance is fixed; callers change its contents, and
        /// unpacking adds to it.
        /// </summary>
        public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> AvbLinkStates
        {
            get{ return this.avbLinkStates; }
        }

        public System.Collections.Generic.List<System.Collections.Generic.List<Byte>> AvbMacAddrs
        {
            get{ return this.avbMacAddrs; }
        }

        #endregion

        #region Public Operations

        /// <summary>
        /// 8 covers the size prefix and the 4-byte fault flag. The hostname adds 4 + its bytes + a
        /// NUL, the link states add a 4-byte count plus 4 per state, and __MemberSizeHelper1 sizes
        /// the byte lists. For hostname "srv", two states and two 6-byte lists this gives 8 + 8 +
        /// 12 + 24 = 52.
        /// </summary>
        public int WireByteSize
        {
            get { return 8 
                    + (4 + 1 + System.Text.Encoding.UTF8.GetBytes(this.hostname).Length)
                    + (4 + (avbLinkStates.Count * 4))
                    + __MemberSizeHelper1(avbMacAddrs)
                ; }
        }

        public bool SizeIsConstant
        {
            get{ return false; }
        }

        public System.Type ValueType()
        {
            return typeof(DiscoveredServerWithAvb);
        }

        public object AsValue()
        {
            return this;
        }

        /* unpack 
         * @return true if unpacked successfully, false otherwise
         */
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;

            // Reads one record from offset 0 within the whole array; bytes past the declared size
            // are ignored.
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /* unpack 
         * @return true if unpacked successfully, false otherwise
         */
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a copy of the index, so __index advances only when the whole record
            // succeeds. Fields and list items read before a failure keep their new values.
            int currentIndex = __index;
            int __structSize = 0;

            bool retval = (currentIndex + 4) <= __indexLimit;
            if (retval)
            {
                // Self-inclusive big-endian size, e.g. 52 for the example in WireByteSize.
                __structSize = (int)(uint)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                // Rejects sizes that leave nothing past the prefix or that overrun __indexLimit
                // before anything is changed; a prefix with the top bit set becomes negative and
                // falls under the first test.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    retval = false;
                }
                else
                {
                    // From here on, every read is bounded by this record's end rather than the
                    // buffer's.
                    __indexLimit = __index + __structSize;
                    do
                    {
                    // unpack hostname
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        // The record may stop cleanly before the hostname or the flag; stopping
                        // partway through a 4-byte header fails.
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    UInt32 __length, __size = ((UInt32)  (uint)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]));
                    currentIndex += 4;

                    // The int + uint sum is evaluated as a long, so an oversized length fails this
                    // check instead of wrapping.
                    if ((currentIndex + __size) > __indexLimit)
                    {
                        retval = false;
                        break;
                    }
                    else
                    {
                        // The declared length counts the NUL added by packing, so "srv" arrives as
                        // 4 and 3 bytes are decoded; lengths 0 and 1 both mean an empty hostname.
                        if (__size > 1)
                        {
                            __length = __size - 1; // ASCII or UTF-8 encoding in C# has no space for the trailing NULL char
                            this.hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)__length);
                        }
                        else
                        {
                            this.hostname = string.Empty;
                        }
                        currentIndex += (int)__size;
                    }
                    // unpack majorFaultInDevice
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    // The flag is true if any of the four bytes is non-zero; packing sets only the
                    // last one.
                    this.majorFaultInDevice = (__wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0);
                    currentIndex += 4;

                    // unpack avbLinkStates
                    if (currentIndex == __indexLimit)
                    {
                        // Each list is optional only as a whole: ending exactly here succeeds, but
                        // once any bytes remain the helper must read a complete count and every
                        // item.
                        retval = true;
                        break;
                    }
                    else
                    if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, avbLinkStates))
                    {
                        // Items decoded before the failure stay appended to the list.
                        retval = false;
                        break;
                    }

                    // unpack avbMacAddrs
                    if (currentIndex == __indexLimit)
                    {
                        retval = true;
                        break;
                    }
                    else
                    if (!__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, avbMacAddrs))
                    {
                        retval = false;
                        break;
                    }
                    } while (false);
                }
            }

            if (retval)
            {
                // Moves past the declared size, which skips any bytes that follow avbMacAddrs
                // inside the record.
                __index = __index + __structSize;
            }

            return retval;
        }

        /* pack into byte[] __wirebytes
        */
        public byte[] PackWireBytes()
        {
            // WireByteSize both sizes the array and becomes the prefix, so the packed record fills
            // the array exactly.
            int __unpackedStructBytes = WireByteSize;
            byte[] __wireBytes = new byte[__unpackedStructBytes];
            int index = 0;
            PackWireBytes(__wireBytes, ref index, __unpackedStructBytes);
            return __wireBytes;
        }

        /* pack into byte[] __destination
         * @index - index that will be updated by packing
        */
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Needs WireByteSize free bytes from __index; a shorter buffer throws
            // IndexOutOfRangeException partway through, after some bytes have already been
            // written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix comes from the caller and matches the writes below only while the
            // hostname and lists are unchanged since WireByteSize was read.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // pack hostname
            byte[] __bytes = System.Text.Encoding.UTF8.GetBytes(hostname);
            // pack strings with bytes with a space for the trailing null
            // we do this because it is much easier for dsp stacks,
            // and no one really knows if other stacks actually need to see
            // the NULL - so just work with it.
            int length = __bytes.Length + 1;
            // insert u32: length
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;
            // insert bytes
            __bytes.CopyTo(__destination, __index);
            __index += __bytes.Length;

            // insert terminating NULL
            __destination[__index++] = 0;
            // pack majorFaultInDevice
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // The flag occupies the low byte of a 4-byte field.
            __destination[__index++] = (byte)(majorFaultInDevice? 1 : 0);
            // pack avbLinkStates
            __PackHelper1(avbLinkStates, __destination, ref __index);

            // pack avbMacAddrs
            __PackHelper2(avbMacAddrs, __destination, ref __index);

        }

        /// <summary>
        /// Link states become their enum names, and each byte list becomes a nested array of
        /// numbers.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode o = new System.Text.Json.Nodes.JsonObject(){
                    { "hostname", this.hostname},
                    { "majorFaultInDevice", this.majorFaultInDevice},
                    { "avbLinkStates", __ToJsonHelper1(avbLinkStates)},
                    { "avbMacAddrs", __ToJsonHelper2(avbMacAddrs)},
             };
            return o;
        }

        /// <summary>
        /// The lists are appended to and not cleared, so items already present stay in front of the
        /// parsed ones; each list key must hold a JSON array.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.hostname = (string)jvalue["hostname"];
            this.majorFaultInDevice = (bool)jvalue["majorFaultInDevice"];
            __FromJsonHelper1(jvalue["avbLinkStates"], avbLinkStates);
            __FromJsonHelper2(jvalue["avbMacAddrs"], avbMacAddrs);

        }

        /// <summary>
        /// Writes each state with ToString; a value with no named member is written as its number.
        /// </summary>
        private JsonNode __ToJsonHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __member)
        {
            System.Text.Json.Nodes.JsonArray sequenceArray = new System.Text.Json.Nodes.JsonArray();
            
            foreach (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState __item in __member)
            {
                sequenceArray.Add(__item.ToString());
            }
            return sequenceArray;
        }

        /// <summary>
        /// One inner array per byte list, built by __ToJsonHelper3, so two lists [1,2] and [3]
        /// become [[1,2],[3]].
        /// </summary>
        private JsonNode __ToJsonHelper2(System.Collections.Generic.List<System.Collections.Generic.List<Byte>> __member)
        {
            System.Text.Json.Nodes.JsonArray sequenceArray = new System.Text.Json.Nodes.JsonArray();
            
            foreach (System.Collections.Generic.List<Byte> __item in __member)
            {
                sequenceArray.Add(__ToJsonHelper3(__item));
            }
            return sequenceArray;
        }

        /// <summary>
        /// Each byte is added as a JSON number, not as a string or base64.
        /// </summary>
        private JsonNode __ToJsonHelper3(System.Collections.Generic.List<Byte> __member)
        {
            System.Text.Json.Nodes.JsonArray sequenceArray = new System.Text.Json.Nodes.JsonArray();
            
            foreach (Byte __item in __member)
            {
                sequenceArray.Add(__item);
            }
            return sequenceArray;
        }

        /// <summary>
        /// Reads each element as a string and parses it with Enum.Parse, so both names from ToJson
        /// and numeric strings work; a non-string element makes GetValue throw.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __l)
        {
            
            foreach (System.Text.Json.Nodes.JsonNode __item in ((JsonArray)jvalue))
            {
                __l.Add((Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LinkState),__item.GetValue<string>()));
            }
        }

        /// <summary>
        /// Builds a fresh inner list for each element, fills it through __FromJsonHelper3, then
        /// appends it.
        /// </summary>
        private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<System.Collections.Generic.List<Byte>> __l)
        {
            
            foreach (System.Text.Json.Nodes.JsonNode __item in ((JsonArray)jvalue))
            {
                System.Collections.Generic.List<Byte> __item2 = new System.Collections.Generic.List<Byte>();
                __FromJsonHelper3(__item, __item2);
                __l.Add(__item2);
            }
        }

        private void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<Byte> __l)
        {
            
            foreach (System.Text.Json.Nodes.JsonNode __item in ((JsonArray)jvalue))
            {
                // GetValue<Byte> throws for elements that are not numbers in the byte range.
                __l.Add(__item.GetValue<Byte>());
            }
        }

        /// <summary>
        /// Compares the hostname and flag directly, then both lists element by element in order; an
        /// argument of another type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            DiscoveredServerWithAvb __other = (DiscoveredServerWithAvb)__otherObj;
            if (hostname != __other.hostname)
            {
                return false;
            }
            if (majorFaultInDevice != __other.majorFaultInDevice)
            {
                return false;
            }
            if (!__CompareHelper1(avbLinkStates, __other.avbLinkStates))
            {
                return false;
            }
            if (!__CompareHelper2(avbMacAddrs, __other.avbMacAddrs))
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Starts at 4 for the outer count, then adds each inner list's 4-byte count and its bytes:
        /// three 6-byte lists give 4 + 3 * 10 = 34.
        /// </summary>
        private int __MemberSizeHelper1(System.Collections.Generic.List<System.Collections.Generic.List<Byte>> __member)
        {
            int size = 4; // count

            foreach (System.Collections.Generic.List<Byte> __item in __member)
            {
                size = size + 4 + __item.Count;
            }
            return size;
        }
        /// <summary>
        /// Reads a big-endian count, then one big-endian 4-byte value per state, appending each one
        /// to the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __sequenceList)
        {
            bool retval = true;
            // There must be room for the count; if one to three bytes remain, the list is cut off
            // and the whole unpack fails.
            if ((__currentIndex + 4) <= (__indexLimit))    //  quick check to verify we are still within a chunk of data
            {
                UInt32 __count = (UInt32)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // Each item is bounds-checked before it is read, so a count larger than the
                // remaining bytes stops at the first missing item and returns false.
                for (UInt32 __i = 0; __i < __count; ++__i)
                {
                    Welvitec.CmdPipe.BOA2.SharedTypes.LinkState __item;
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        return false;
                    }
                    // Any 32-bit value is cast to LinkState, whether or not it is a named member.
                    __item = (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;

                    __sequenceList.Add(__item);
                }

                return retval;
            }

            return false;	// exceeding buffer size	
        }

        /// <summary>
        /// Same count-then-items shape as the link states, but each item is itself a counted byte
        /// list read by __UnpackHelper3.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<System.Collections.Generic.List<Byte>> __sequenceList)
        {
            bool retval = true;
            if ((__currentIndex + 4) <= (__indexLimit))    //  quick check to verify we are still within a chunk of data
            {
                UInt32 __count = (UInt32)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (UInt32 __i = 0; __i < __count; ++__i)
                {
                    System.Collections.Generic.List<Byte> __item = new System.Collections.Generic.List<Byte>();
                    // An inner list needs at least its own count, so reaching the limit before one
                    // is read fails; __UnpackHelper3 also checks for the full 4 bytes.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, __item))
                    {
                        return false;
                    }

                    __sequenceList.Add(__item);
                }

                return retval;
            }

            return false;	// exceeding buffer size	
        }

        /// <summary>
        /// Reads a count followed by that many single bytes: 00 00 00 02 followed by two bytes
        /// yields a two-element list.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<Byte> __sequenceList)
        {
            bool retval = true;
            if ((__currentIndex + 4) <= (__indexLimit))    //  quick check to verify we are still within a chunk of data
            {
                UInt32 __count = (UInt32)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (UInt32 __i = 0; __i < __count; ++__i)
                {
                    Byte __item;
                    // Each byte is checked against the record's end, so a count of 6 with only 4
                    // bytes left appends 4 bytes and then fails.
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }
                    __item = (Byte)(__wireBytes[__currentIndex++]);

                    __sequenceList.Add(__item);
                }

                return retval;
            }

            return false;	// exceeding buffer size	
        }

        /// <summary>
        /// Writes the count and then each state's int value, both big-endian, mirroring
        /// __UnpackHelper1.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __member, byte[] __destination, ref int __index)
        {
            // insert count
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;

            // loop through each element
            foreach (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState __item in __member)
            {
                __destination[__index++] = (byte)(((int)__item) >> 24);
                __destination[__index++] = (byte)(((int)__item) >> 16);
                __destination[__index++] = (byte)(((int)__item) >> 8);
                __destination[__index++] = (byte)__item;
            }
        }

        /// <summary>
        /// Writes the outer count, then each inner list through __PackHelper3, taking 4 plus the
        /// sum of (4 + length) bytes, as __MemberSizeHelper1 counts.
        /// </summary>
        private void __PackHelper2(System.Collections.Generic.List<System.Collections.Generic.List<Byte>> __member, byte[] __destination, ref int __index)
        {
            // insert count
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;

            // loop through each element
            foreach (System.Collections.Generic.List<Byte> __item in __member)
            {
                __PackHelper3(__item, __destination, ref __index);
            }
        }

        /// <summary>
        /// Inner bytes are written raw after their count, with no terminator or padding.
        /// </summary>
        private void __PackHelper3(System.Collections.Generic.List<Byte> __member, byte[] __destination, ref int __index)
        {
            // insert count
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;

            // loop through each element
            foreach (Byte __item in __member)
            {
                __destination[__index++] = __item;
            }
        }

        /// <summary>
        /// Order-sensitive sequence equality: walks both enumerators in step, and the final
        /// MoveNext on the second one makes a longer second list compare unequal.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __item2)
        {
            using IEnumerator<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __iter1 = __item1.GetEnumerator();
            using IEnumerator<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __iter2 = __item2.GetEnumerator();

            while (__iter1.MoveNext())
            {
                if (!__iter2.MoveNext())
                {
                    return false; // __item1.Count > __item2.Count
                }

                if (__iter1.Current != __iter2.Current)
                {
                    return false;
                }
            }

            return !__iter2.MoveNext();
        }

        /// <summary>
        /// Same walk over the outer lists, comparing the inner byte lists with __CompareHelper3.
        /// </summary>
        private bool __CompareHelper2(System.Collections.Generic.IEnumerable<System.Collections.Generic.List<Byte>> __item1, System.Collections.Generic.IEnumerable<System.Collections.Generic.List<Byte>> __item2)
        {
            using IEnumerator<System.Collections.Generic.List<Byte>> __iter1 = __item1.GetEnumerator();
            using IEnumerator<System.Collections.Generic.List<Byte>> __iter2 = __item2.GetEnumerator();

            while (__iter1.MoveNext())
            {
                if (!__iter2.MoveNext())
                {
                    return false; // __item1.Count > __item2.Count
                }

                if (!__CompareHelper3(__iter1.Current, __iter2.Current))
                {
                    return false;
                }
            }

            return !__iter2.MoveNext();
        }

        /// <summary>
        /// Byte-by-byte form of the same walk; two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper3(System.Collections.Generic.IEnumerable<Byte> __item1, System.Collections.Generic.IEnumerable<Byte> __item2)
        {
            using IEnumerator<Byte> __iter1 = __item1.GetEnumerator();
            using IEnumerator<Byte> __iter2 = __item2.GetEnumerator();

            while (__iter1.MoveNext())
            {
                if (!__iter2.MoveNext())
                {
                    return false; // __item1.Count > __item2.Count
                }

                if (__iter1.Current != __iter2.Current)
                {
                    return false;
                }
            }

            return !__iter2.MoveNext();
        }

        private string hostname;
        private bool majorFaultInDevice;
        /// <summary>
        /// Readonly references: list contents can change, but the list instances live as long as
        /// the object.
        /// </summary>
        private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> avbLinkStates;
        private readonly System.Collections.Generic.List<System.Collections.Generic.List<Byte>> avbMacAddrs;
    }
}
