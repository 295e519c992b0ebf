/*
 * Describes one simulated device (category, internal type, serial number, hostname, a list of
 * address strings and a list of I/O card types), converts it to and from a big-endian wire form
 * and JSON, and compares instances by value. The wire layout is a 4-byte total size, two 4-byte
 * enum values, two length-prefixed zero-terminated UTF-8 strings, a counted string sequence and a
 * counted sequence of 4-byte card values. WireByteSize, PackWireBytes and UnpackWireBytes all
 * follow this order, so a change to one needs the same change in the others. Unpacking accepts a
 * struct that stops after the hostname or after the address list, leaving later fields unchanged.
 * Both decoders append to the two lists, and SimulateDiscoveredDeviceSettings packs and unpacks
 * sequences of this type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.InternalHWTypes;
using ERDType = Welvitec.CmdPipe.BOA2.InternalHWTypes.ERDType;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    /// Simulated device discovery information.
    public sealed class SimulatedDevice : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts as INVALID_DEVICECATEGORY until it is set, unpacked or read from JSON.
        /// </summary>
        private DeviceCategory deviceCategory = DeviceCategory.INVALID_DEVICECATEGORY;
        /// Device category.
        public DeviceCategory DeviceCategory 
        { 
            get { return deviceCategory; } 
            set { deviceCategory = value; } 
        }

        /// <summary>
        /// Starts as INVALID_ERDTYPE until it is set, unpacked or read from JSON; the alias at the
        /// top of the file fixes which ERDType is meant.
        /// </summary>
        private ERDType internalDeviceType = ERDType.INVALID_ERDTYPE;
        /// Internal device type identifier.
        public ERDType InternalDeviceType 
        { 
            get { return internalDeviceType; } 
            set { internalDeviceType = value; } 
        }

        private string senderSerNo = string.Empty;
        /// Device serial number.
        public string SenderSerNo 
        { 
            get { return senderSerNo; } 
            set { senderSerNo = value; } 
        }

        private string hostName = string.Empty;
        /// Device hostname.
        public string HostName 
        { 
            get { return hostName; } 
            set { hostName = value; } 
        }

        /// <summary>
        /// The field is readonly and the property has no setter, so callers fill the list in place;
        /// UnpackWireBytes and FromJson append to it without clearing it first.
        /// </summary>
        private readonly List<string> avbMacAddrs = new List<string>();
        /// List of AVB MAC addresses for the device.
        public List<string> AvbMacAddrs { get { return avbMacAddrs; } }

        /// <summary>
        /// Each card takes a fixed 4 bytes on the wire, so the list's size is 4 for the count plus
        /// 4 per card, with no per-element length prefix.
        /// </summary>
        private readonly List<IOCardType> iOCards = new List<IOCardType>();
        /// List of I/O cards installed in the device.
        public List<IOCardType> IOCards { get { return iOCards; } }

        /// WireByteSize property.
        public int WireByteSize
        { 
            // 12 covers the size header and the two 4-byte enums. Each string adds its UTF-8 bytes
            // plus 5 (length prefix and terminator). The address list adds 4 plus each string's
            // bytes plus 5, and the cards add 4 plus 4 each. For example, serial "S1", hostname
            // "h", one address "aa" and one card give 12 + 7 + 6 + 11 + 8 = 44.
            get { return 12 
                + (new ReadOnlySpan<byte>(System.Text.Encoding.UTF8.GetBytes(senderSerNo)).Length + 5) 
                + (new ReadOnlySpan<byte>(System.Text.Encoding.UTF8.GetBytes(hostName)).Length + 5) 
                + __MemberSizeHelper1(avbMacAddrs) + (4 + iOCards.Count * 4); } 
        }
        /// SizeIsConstant property.
        public bool SizeIsConstant { get { return false; } }
        /// ValueType method.
        public System.Type ValueType()
        {
            return typeof(SimulatedDevice);
        }
        /// AsValue method.
        public object AsValue()
        {
            return this;
        }
        /// UnpackWireBytes method.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Treats the whole array as one struct at offset 0; the updated index is discarded.
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// UnpackWireBytes method.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // The 4-byte size header must fit first; if it does not, nothing is changed.
            bool __status = __currentIndex + 4 <= __indexLimit;
            if (__status)
            {
                __structSize = (int) __wireBytes[__currentIndex++] << 24 | (int) __wireBytes[__currentIndex++] << 16 
                        | (int) __wireBytes[__currentIndex++] << 8 | (int) __wireBytes[__currentIndex++];
                // The declared size includes its own 4 header bytes, so 4 or less cannot hold any
                // field; a size running past the caller's limit is also rejected.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __status = false;
                }
                else
                {
                    // If this struct is not the last field of a larger
                    // struct, restrict the number of bytes to the struct
                    // as specified by the __structSize field.
                    __indexLimit = __index + __structSize;
                    // With the limit narrowed to this struct, each fixed field is read only if its
                    // 4 bytes lie within it. When a field does not fit, decoding succeeds only if
                    // no bytes at all remain, which treats the struct as ending before that field.
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        // The 4 big-endian bytes are assembled as an int and cast to the enum
                        // without checking that the value names a member.
                        deviceCategory = (DeviceCategory) (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 
                                | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            internalDeviceType = (ERDType) (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 
                                    | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                uint __StringLength3 = 
                                    (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                                    | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                                // int plus uint widens to long, so a huge length from the buffer
                                // cannot wrap around this check.
                                if (__currentIndex + __StringLength3 <= __indexLimit)
                                {
                                    // The length includes the zero terminator, so length - 1 bytes
                                    // are decoded; a length of 0 or 1 gives an empty string.
                                    if (__StringLength3 > 1)
                                    {
                                        senderSerNo = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int) (__StringLength3 - 1)));
                                    }
                                    else
                                    {
                                        senderSerNo = string.Empty;
                                    }
                                    // Skips the full counted length, terminator included.
                                    __currentIndex += (int) __StringLength3;
                                    if (__currentIndex + 4 <= __indexLimit)
                                    {
                                        uint __StringLength4 = 
                                            (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                                            | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                                        // The same long-widened bounds check as for the serial
                                        // number guards the hostname bytes.
                                        if (__currentIndex + __StringLength4 <= __indexLimit)
                                        {
                                            if (__StringLength4 > 1)
                                            {
                                                hostName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int) (__StringLength4 - 1)));
                                            }
                                            else
                                            {
                                                hostName = string.Empty;
                                            }
                                            __currentIndex += (int) __StringLength4;
                                            // The struct may end after the hostname, or after the
                                            // address list below; the lists not yet reached then
                                            // keep their current contents.
                                            if (__currentIndex == __indexLimit)
                                            {
                                                __status = true;
                                                // This struct is the last value of a larger
                                                // struct being marshaled.
                                            }
                                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, avbMacAddrs))
                                            {
                                                __status = false;
                                            }
                                            else if (__currentIndex == __indexLimit)
                                            {
                                                __status = true;
                                                // This struct is the last value of a larger
                                                // struct being marshaled.
                                            }
                                            else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, iOCards))
                                            {
                                                __status = false;
                                            }
                                        }
                                        else
                                        {
                                            // Else fail. Overrun buffer or corrupt.
                                            __status = false;
                                        }
                                    }
                                    else
                                    {
                                        // Overflow or buffer has been corrupted.
                                        __status = __currentIndex == __indexLimit;
                                        // This struct is the last value of a larger
                                        // struct being marshaled.
                                    }
                                }
                                else
                                {
                                    // Else fail. Overrun buffer or corrupt.
                                    __status = false;
                                }
                            }
                            else
                            {
                                // Overflow or buffer has been corrupted.
                                __status = __currentIndex == __indexLimit;
                                // This struct is the last value of a larger
                                // struct being marshaled.
                            }
                        }
                        else
                        {
                            // Overflow or buffer has been corrupted.
                            __status = __currentIndex == __indexLimit;
                            // This struct is the last value of a larger
                            // struct being marshaled.
                        }
                    }
                    else
                    {
                        // Overflow or buffer has been corrupted.
                        __status = __currentIndex == __indexLimit;
                        // This struct is the last value of a larger
                        // struct being marshaled.
                    }
                }
            }
            if (__status)
            {
                // Moves the caller past the declared size, not past the bytes read. On failure the
                // index is unchanged, though fields decoded before the failure keep their new
                // values.
                __index = __index + __structSize;
            }
            return __status;
        }
        /// PackWireBytes method.
        public byte[] PackWireBytes()
        {
            // The size is computed once and used for both the buffer length and the header, so
            // they match.
            int __structSize = WireByteSize;
            byte[] __data = new byte[__structSize];
            int __i = 0;
            PackWireBytes(__data, ref __i, __structSize);
            return __data;
        }
        /// PackWireBytes method.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have WireByteSize bytes free from __index; the array's own
            // bounds are the only check.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// PackWireBytes method.
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            // The unsigned shift >>> and the byte cast keep only the low 8 bits of each shifted
            // value, so each enum is written as 4 big-endian bytes matching the way
            // UnpackWireBytes reassembles it.
            __destination[__index++] = (byte) (((int)this.deviceCategory) >>> 24);
            __destination[__index++] = (byte) (((int)this.deviceCategory) >>> 16);
            __destination[__index++] = (byte) (((int)this.deviceCategory) >>> 8);
            __destination[__index++] = (byte) (int)this.deviceCategory;
            __destination[__index++] = (byte) (((int)this.internalDeviceType) >>> 24);
            __destination[__index++] = (byte) (((int)this.internalDeviceType) >>> 16);
            __destination[__index++] = (byte) (((int)this.internalDeviceType) >>> 8);
            __destination[__index++] = (byte) (int)this.internalDeviceType;
            byte[] __StringBytes4 = System.Text.Encoding.UTF8.GetBytes(senderSerNo);
            // The written length counts the zero byte appended after the string bytes, mirroring
            // the length - 1 decode.
            int __StringLength4 = __StringBytes4.Length + 1;
            __destination[__index++] = (byte) (__StringLength4 >> 24);
            __destination[__index++] = (byte) (__StringLength4 >> 16);
            __destination[__index++] = (byte) (__StringLength4 >> 8);
            __destination[__index++] = (byte) __StringLength4;
            __StringBytes4.CopyTo(__destination, __index);
            __index = __index + __StringBytes4.Length;
            __destination[__index++] = 0;
            byte[] __StringBytes5 = System.Text.Encoding.UTF8.GetBytes(hostName);
            int __StringLength5 = __StringBytes5.Length + 1;
            __destination[__index++] = (byte) (__StringLength5 >> 24);
            __destination[__index++] = (byte) (__StringLength5 >> 16);
            __destination[__index++] = (byte) (__StringLength5 >> 8);
            __destination[__index++] = (byte) __StringLength5;
            __StringBytes5.CopyTo(__destination, __index);
            __index = __index + __StringBytes5.Length;
            __destination[__index++] = 0;
            // The sequences follow the fixed fields in the order UnpackWireBytes reads them:
            // addresses first, then cards.
            __PackHelper1(avbMacAddrs, __destination, ref __index);
            __PackHelper2(iOCards, __destination, ref __index);
        }
        /// ToJson method.
        public JsonNode ToJson()
        {
            JsonObject jvalue = new JsonObject();
            // Enums are written by name. For a value with no named member, ToString gives its
            // number, which Enum.Parse in FromJson also accepts.
            jvalue["deviceCategory"] = deviceCategory.ToString();
            jvalue["internalDeviceType"] = internalDeviceType.ToString();
            jvalue["senderSerNo"] = senderSerNo;
            jvalue["hostName"] = hostName;
            jvalue["avbMacAddrs"] = __ToJsonHelper1(avbMacAddrs);
            jvalue["iOCards"] = __ToJsonHelper2(iOCards);
            return jvalue;
        }
        /// FromJson method.
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse throws ArgumentException for a string that is neither a member name nor a
            // number, so FromJson can stop partway with the fields before it already overwritten.
            deviceCategory = (DeviceCategory) Enum.Parse(typeof(DeviceCategory), jvalue["deviceCategory"]!.ToString());
            internalDeviceType = (ERDType) Enum.Parse(typeof(ERDType), jvalue["internalDeviceType"]!.ToString());
            senderSerNo = (string)jvalue["senderSerNo"]!;
            hostName = (string)jvalue["hostName"]!;
            // Both lists are appended to, not replaced.
            __FromJsonHelper1(jvalue["avbMacAddrs"]!, avbMacAddrs);
            __FromJsonHelper2(jvalue["iOCards"]!, iOCards);
        }
        /// Json encode helper method.
        private JsonNode __ToJsonHelper1(List<string> __member)
        {
            JsonArray jsonlist = new JsonArray();
            foreach(string __value in __member)
            {
                jsonlist.Add(__value);
            }
            return jsonlist;
        }
        /// Json encode helper method.
        private JsonNode __ToJsonHelper2(List<IOCardType> __member)
        {
            JsonArray jsonlist = new JsonArray();
            foreach(IOCardType __value in __member)
            {
                jsonlist.Add(__value.ToString());
            }
            return jsonlist;
        }
        /// Json decode helper method.
        private void __FromJsonHelper1(JsonNode jvalue, List<string> __l)
        {
            // The node is cast to a JSON array, and each element is converted to a string and
            // appended in order.
            foreach(JsonNode __node in (JsonArray) jvalue)
            {
                __l.Add((string) __node!);
            }
        }
        /// Json decode helper method.
        private void __FromJsonHelper2(JsonNode jvalue, List<IOCardType> __l)
        {
            foreach(JsonNode __node in (JsonArray) jvalue)
            {
                // Each element must be a JSON string holding a card name or number;
                // GetValue<string> throws for any other node kind.
                __l.Add((IOCardType) Enum.Parse(typeof(IOCardType), __node.GetValue<string>()));
            }
        }
        /// Value equality method.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException when the other object is a different marshaling
            // class.
            SimulatedDevice __other = (SimulatedDevice) __otherObj;
            if (this.deviceCategory != __other.deviceCategory)
            {
                return false;
            }
            if (this.internalDeviceType != __other.internalDeviceType)
            {
                return false;
            }
            // String != compares the text ordinally, not by reference.
            if (this.senderSerNo != __other.senderSerNo)
            {
                return false;
            }
            if (this.hostName != __other.hostName)
            {
                return false;
            }
            if (!__CompareHelper1(avbMacAddrs, __other.avbMacAddrs))
            {
                return false;
            }
            if (!__CompareHelper2(iOCards, __other.iOCards))
            {
                return false;
            }
            return true;
        }
        /// Helper method to calculate size.
        private int __MemberSizeHelper1(List<string> __member)
        {
            // Starts at 4 for the count prefix, then adds each string's UTF-8 bytes plus 5 for its
            // prefix and terminator. For example, ["aa", ""] gives 4 + 7 + 5 = 16.
            int __size = 4;
            foreach (string __value in __member)
            {
                __size = __size + new ReadOnlySpan<byte>(System.Text.Encoding.UTF8.GetBytes(__value)).Length + 5;
            }
            return __size;
        }
        /// Helper method to unpack a sequence.
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<string> __sequenceList)
        {
            bool __status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = 
                    (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                    | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                // The count is only checked element by element against the limit, so a count
                // larger than the data present ends in failure at the checks below.
                for (int __i = 0; __i < __count; __i++)
                {
                    string __value;
                    // Each string needs at least its 4-byte length prefix inside the limit.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        //Buffer overrun or corrupted
                        return false;
                    }
                    uint __StringLength6 = 
                        (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                        | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                    // Widened to long as in the fixed string fields, so a huge length cannot wrap
                    // past this check.
                    if (__currentIndex + __StringLength6 > __indexLimit)
                    {
                        //Buffer overrun or corrupt
                        return false;
                    }
                    // The length counts the terminator, so length - 1 bytes are decoded; 0 or 1
                    // gives an empty string.
                    if (__StringLength6 > 1)
                    {
                        __value = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int) (__StringLength6 - 1)));
                    }
                    else
                    {
                        __value = string.Empty;
                    }
                    // Skips the whole counted length, terminator included.
                    __currentIndex += (int) __StringLength6;
                    __sequenceList.Add(__value);
                }
                return __status;
            }
            return false;
        }
        /// Helper method to unpack a sequence.
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<IOCardType> __sequenceList)
        {
            bool __status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is 4 big-endian bytes; the elements follow with no per-element prefix.
                uint __count = 
                    (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                    | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                for (int __i = 0; __i < __count; __i++)
                {
                    IOCardType __value;
                    // Each card value takes exactly 4 bytes, so fewer than that before the limit
                    // means the count overstates the data.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        //Buffer overrun or corrupted
                        return false;
                    }
                    // Cast to the enum without checking that the value names a member, as with the
                    // fixed enum fields.
                    __value = (IOCardType)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 
                            | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                    __sequenceList.Add(__value);
                }
                return __status;
            }
            return false;
        }
        /// Helper method to pack a sequence.
        private void __PackHelper1(List<string> __member, byte[] __destination, ref int __index)
        {
            // The count comes first, then each string is length-prefixed and zero-terminated, the
            // same as the single-string fields.
            int size = __member.Count;
            __destination[__index++] = (byte) (size >> 24);
            __destination[__index++] = (byte) (size >> 16);
            __destination[__index++] = (byte) (size >> 8);
            __destination[__index++] = (byte) size;
            foreach (string __value in __member)
            {
                byte[] __StringBytes6 = System.Text.Encoding.UTF8.GetBytes(__value);
                int __StringLength6 = __StringBytes6.Length + 1;
                __destination[__index++] = (byte) (__StringLength6 >> 24);
                __destination[__index++] = (byte) (__StringLength6 >> 16);
                __destination[__index++] = (byte) (__StringLength6 >> 8);
                __destination[__index++] = (byte) __StringLength6;
                __StringBytes6.CopyTo(__destination, __index);
                __index = __index + __StringBytes6.Length;
                __destination[__index++] = 0;
            }
        }
        /// Helper method to pack a sequence.
        private void __PackHelper2(List<IOCardType> __member, byte[] __destination, ref int __index)
        {
            int size = __member.Count;
            __destination[__index++] = (byte) (size >> 24);
            __destination[__index++] = (byte) (size >> 16);
            __destination[__index++] = (byte) (size >> 8);
            __destination[__index++] = (byte) size;
            foreach (IOCardType __value in __member)
            {
                // The same >>> and byte-cast pattern as the fixed enum fields writes each card as
                // 4 big-endian bytes.
                __destination[__index++] = (byte) (((int)__value) >>> 24);
                __destination[__index++] = (byte) (((int)__value) >>> 16);
                __destination[__index++] = (byte) (((int)__value) >>> 8);
                __destination[__index++] = (byte) (int)__value;
            }
        }
        /// Value equals helper method for an enumerator
        private bool __CompareHelper1(IEnumerable<string> __item1, IEnumerable<string> __item2)
        {
            // Walks both lists in step; an unequal pair or a difference in length gives false.
            using (IEnumerator<string> __enum1 = __item1.GetEnumerator(), __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (__enum1.Current != __enum2.Current)
                    {
                        return false;
                    }
                }
                return !__enum2.MoveNext();
            }
        }
        /// Value equals helper method for an enumerator
        private bool __CompareHelper2(IEnumerable<IOCardType> __item1, IEnumerable<IOCardType> __item2)
        {
            // Compares the numeric enum values in order, so the lists match only with the same
            // cards in the same sequence.
            using (IEnumerator<IOCardType> __enum1 = __item1.GetEnumerator(), __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (__enum1.Current != __enum2.Current)
                    {
                        return false;
                    }
                }
                return !__enum2.MoveNext();
            }
        }
    }
}
