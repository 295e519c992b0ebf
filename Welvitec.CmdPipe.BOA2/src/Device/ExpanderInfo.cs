/*
 * Holds one common-info record plus two lists, one of IOCard records and one of Indicator_data
 * records, and converts the set to and from a length-prefixed big-endian byte format and to and
 * from a JSON object. Packing and unpacking walk the members in one fixed order: eRDInfo, then the
 * card list, then the indicator list, so both sides must keep that order. Size calculation,
 * packing and comparison hand each element to its own WireByteSize, PackWireBytes and ValueEquals.
 * The size computed first decides both the header written and the buffer allocated, while
 * unpacking and JSON reading fill the existing lists in place.
 */
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.Faults;
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.SharedTypes;
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// COM_Expander_Info_t
    /// **
    ///  * Structure that contains information about all the devices connected to the expanders
    ///  * Each device connected to an expander gets its own structure
    ///  * Includes information about ports and serial numbers
    ///  *
    ///  */
    public sealed class ExpanderInfo :
        IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Readonly and created in the constructor, so the record and lists are never replaced;
        /// unpacking and FromJson add into these same instances, and callers holding a list
        /// reference see the changes.
        /// </summary>
        private readonly ERDCommonInfo eRDInfo;
        private readonly List<IOCard> iOCards;
        private readonly List<Indicator_data> faultIndicators;

        /// <summary>
        /// No-arg constructor.
        /// </summary>
        public ExpanderInfo()
        {
            // collection and structure members (always read-only)
            this.eRDInfo = new Device.ERDCommonInfo();
            this.iOCards = new List<Welvitec.CmdPipe.BOA2.Device.IOCard>();
            this.faultIndicators = new List<Welvitec.CmdPipe.BOA2.Faults.Indicator_data>();
        }

        public ERDCommonInfo ERDInfo
        {
            get
            {
                return this.eRDInfo;
            }
        }
        public List<IOCard> IOCards
        {
            get
            {
                return this.iOCards;
            }
        }
        public List<Indicator_data> FaultIndicators
        {
            get
            {
                return this.faultIndicators;
            }
        }

        /// <summary>
        /// Sum of a 4-byte struct length header, the common record's own wire size, and for each
        /// list a 4-byte count plus each element's wire size. With both lists empty the result is
        /// 12 plus eRDInfo.WireByteSize, and every added card adds that card's own WireByteSize.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int length = 0;
                // size of Wire structure length header
                length += 4;
                length += this.eRDInfo.WireByteSize; //eRDInfo
                length += __MemberSizeHelper1(this.iOCards); //iOCards
                length += __MemberSizeHelper2(this.faultIndicators); //faultIndicators
                return length;
            }
        }

        /// <summary>
        /// Reported as variable because the lists can hold any number of elements.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(ExpanderInfo);
        }
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array as one structure starting at offset 0.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads a big-endian 4-byte size that counts the header itself, rejects sizes of 4 or less
        /// and sizes reaching past __indexLimit, then narrows the limit to the structure's end so
        /// nested members cannot read past it. __index moves only on success, and then jumps by the
        /// declared size, so bytes left over after the last known member are skipped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int structByteSize = 0;
            bool success = currentIndex + 4 <= __indexLimit;
            if (success)
            {
                // Example: header bytes 00 00 00 20 give 32, so with __index 10 the structure
                // occupies offsets 10 to 41 and __indexLimit becomes 42.
                structByteSize =
                    ((__wireBytes[currentIndex] << 24) |
                    (__wireBytes[currentIndex + 1] << 16) |
                    (__wireBytes[currentIndex + 2] << 8) |
                    (__wireBytes[currentIndex + 3]));
                currentIndex += 4;
                if ((structByteSize <= 4) || ((__index + structByteSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + structByteSize;

                    // members missing at the end of the structure data keep their defaults
                    if (currentIndex == __indexLimit)
                    {
                        success = true;
                    }
                    else if (!eRDInfo.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                    {
                        success = false;
                    }
                    else if (currentIndex == __indexLimit)
                    {
                        success = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, iOCards)) // call the unpack to decode the stream member
                    {
                        success = false;
                    }
                    else if (currentIndex == __indexLimit)
                    {
                        success = true;
                    }
                    else if (!__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, faultIndicators)) // call the unpack to decode the stream member
                    {
                        success = false;
                    }
                }
            }
            // On failure __index keeps its old value, though members read before the failure keep
            // what was decoded.
            if (success)
            {
                __index = __index + structByteSize;
            }
            return success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the packed output fills the returned array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] destination = new byte[structSize];
            int index = 0;
            PackWireBytes(destination, ref index, structSize);
            return destination;
        }

        /// <summary>
        /// The caller must leave WireByteSize bytes free in __destination from __index; __index
        /// ends just past the structure.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size header most significant byte first, followed by the members in the same
        /// order UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            eRDInfo.PackWireBytes(__destination, ref __index);
            __PackHelper1(iOCards, __destination, ref __index);
            __PackHelper2(faultIndicators, __destination, ref __index);
        }

        /// <summary>
        /// Keys are the member field names; each list becomes a JSON array of its elements' own
        /// JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jo = new JsonObject();
            jo.Add("eRDInfo", eRDInfo.ToJson());
            jo.Add("iOCards", __ToJsonHelper1(iOCards));
            jo.Add("faultIndicators", __ToJsonHelper2(faultIndicators));
            return jo;
        }

        /// <summary>
        /// Expects all three keys; the list helpers cast to JsonArray and iterate, so a missing or
        /// non-array list value throws. Entries are appended to the existing lists.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            eRDInfo.FromJson(jvalue["eRDInfo"]);
            __FromJsonHelper1(jvalue["iOCards"], iOCards);
            __FromJsonHelper2(jvalue["faultIndicators"], faultIndicators);
        }

        private JsonNode __ToJsonHelper1(List<IOCard> __member)
        {
            JsonArray ja0 = new JsonArray();
            foreach (IOCard __item in __member)
            {
                ja0.Add(__item.ToJson());
            }
            return ja0;
        }
        private JsonNode __ToJsonHelper2(List<Indicator_data> __member)
        {
            JsonArray ja0 = new JsonArray();
            foreach (Indicator_data __item in __member)
            {
                ja0.Add(__item.ToJson());
            }
            return ja0;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<IOCard> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                IOCard __item = new Welvitec.CmdPipe.BOA2.Device.IOCard();
                __item.FromJson(__jitem);
                __l.Add(__item);
            }

        }
        private void __FromJsonHelper2(JsonNode jvalue, List<Indicator_data> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                Indicator_data __item = new Welvitec.CmdPipe.BOA2.Faults.Indicator_data();
                __item.FromJson(__jitem);
                __l.Add(__item);
            }

        }
        /// <summary>
        /// Null gives false, and an argument of any type other than ExpanderInfo makes the cast
        /// throw InvalidCastException. Lists are compared element by element in order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            ExpanderInfo __other = (ExpanderInfo)__otherObj;
            if (!this.eRDInfo.ValueEquals(__other.eRDInfo)) return false;
            if (!__CompareHelper1(this.iOCards, __other.iOCards)) return false;
            if (!__CompareHelper2(this.faultIndicators, __other.faultIndicators)) return false;
            return true;
        }

        /// <summary>
        /// 4 bytes for the element count plus each card's own wire size; three cards of 30 bytes
        /// each give 94.
        /// </summary>
        private int __MemberSizeHelper1(List<IOCard> __member) // helper function for computing packed element size
        {
            int length = 4; // count within length
            foreach (Welvitec.CmdPipe.BOA2.Device.IOCard __item in __member)
            {
                length += __item.WireByteSize; // add the packed (wire protocol) length of member
            }
            return length;
        }
        private int __MemberSizeHelper2(List<Indicator_data> __member) // helper function for computing packed element size
        {
            int length = 4; // count within length
            foreach (Welvitec.CmdPipe.BOA2.Faults.Indicator_data __item in __member)
            {
                length += __item.WireByteSize; // add the packed (wire protocol) length of member
            }
            return length;
        }

        /// <summary>
        /// The count is a big-endian unsigned 32-bit value; each card carries its own size header,
        /// so the loop relies on IOCard.UnpackWireBytes to advance __currentIndex. Reaching the
        /// limit before the announced count is read returns false, and cards decoded before that
        /// point stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<IOCard> __sequenceList)
        {
            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }
            uint __size = ((uint)__wireBytes[__currentIndex] << 24 |
                (uint)(__wireBytes[__currentIndex + 1]) << 16 |
                (uint)(__wireBytes[__currentIndex + 2]) << 8 |
                __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            for (int __i = 0; __i < __size; __i++)
            {
                Welvitec.CmdPipe.BOA2.Device.IOCard __item = new Welvitec.CmdPipe.BOA2.Device.IOCard();
                if (__currentIndex == __indexLimit)
                {
                    return false; // data ends before all announced elements
                }
                if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false; // return false to indicate a problem unpacking member stream
                }
                __sequenceList.Add(__item); // unpack the member stream and add it into list
            }
            return true;
        }
        /// <summary>
        /// Same layout as the card list, with each indicator decoded by its own UnpackWireBytes.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Indicator_data> __sequenceList)
        {
            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }
            uint __size = ((uint)__wireBytes[__currentIndex] << 24 |
                (uint)(__wireBytes[__currentIndex + 1]) << 16 |
                (uint)(__wireBytes[__currentIndex + 2]) << 8 |
                __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            for (int __i = 0; __i < __size; __i++)
            {
                Welvitec.CmdPipe.BOA2.Faults.Indicator_data __item = new Welvitec.CmdPipe.BOA2.Faults.Indicator_data();
                if (__currentIndex == __indexLimit)
                {
                    return false; // data ends before all announced elements
                }
                if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false; // return false to indicate a problem unpacking member stream
                }
                __sequenceList.Add(__item); // unpack the member stream and add it into list
            }
            return true;
        }
        /// <summary>
        /// Writes the list count as 4 big-endian bytes, then each card with its own size header;
        /// this is the count __UnpackHelper1 reads back.
        /// </summary>
        private void __PackHelper1(List<IOCard> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)(count);
            foreach (IOCard __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        private void __PackHelper2(List<Indicator_data> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)(count);
            foreach (Indicator_data __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences together and returns true only if each pair is value-equal and both
        /// end at the same time; a shorter or longer second list gives false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<IOCard> __item1, IEnumerable<IOCard> __item2)
        {
            using var e1 = __item1.GetEnumerator();
            using var e2 = __item2.GetEnumerator();
            while (e1.MoveNext())
            {
                if (!e2.MoveNext()) return false;
                if (!e1.Current.ValueEquals(e2.Current)) return false;
            }
            return !e2.MoveNext();
        }
        private bool __CompareHelper2(IEnumerable<Indicator_data> __item1, IEnumerable<Indicator_data> __item2)
        {
            using var e1 = __item1.GetEnumerator();
            using var e2 = __item2.GetEnumerator();
            while (e1.MoveNext())
            {
                if (!e2.MoveNext()) return false;
                if (!e1.Current.ValueEquals(e2.Current)) return false;
            }
            return !e2.MoveNext();
        }

    }
}
