/*
 * Describes one expansion card: its type and link speed as enums, a list of byte sequences for MAC
 * addresses, and a serial number string, converted to and from a big-endian length-prefixed byte
 * format and a JSON object. The wire layout is a 4-byte struct size, then type and speed as 4-byte
 * integers, then the MAC list as a count of byte lists that each carry their own count, then the
 * serial number as a length that includes a trailing zero byte. WireByteSize, the private
 * PackWireBytes and UnpackWireBytes must agree on this layout and order. Unpacking accepts
 * structures that stop after any whole member.
 */
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.Faults;
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.SharedTypes;
using System;
using System.Collections.Generic;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// COM_IO_Card_t
    /// **
    ///  * Structure that describes a particular expansion card connected to the HD-NET.
    ///  *
    ///  */
    public sealed class IOCard :
        IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts as INVALID_IOCARDTYPE with LINK_NONE speed until unpacked or set, so a structure
        /// that ends early leaves these values in place.
        /// </summary>
        private IOCardType type;
        private LinkState speed;
        /// <summary>
        /// Readonly list of byte lists; unpacking and FromJson append to it rather than replace it.
        /// </summary>
        private readonly List<List<byte>> macAddrs;
        private string serialNumber;

        /// <summary>
        /// No-arg constructor.
        /// </summary>
        public IOCard()
        {
            // scalar types with a default constant value set, will be overriden if in input stream
            this.type = IOCardType.INVALID_IOCARDTYPE;
            this.speed = LinkState.LINK_NONE;
            // collection members (always read-only)
            this.macAddrs = new List<List<byte>>();
            // scalar types
            this.serialNumber = String.Empty;
        }

        public IOCardType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        public LinkState Speed
        {
            get
            {
                return this.speed;
            }
            set
            {
                this.speed = value;
            }
        }
        /// <summary>
        /// Returns the live list, so changes made through it are what gets packed and compared.
        /// </summary>
        public List<List<byte>> MacAddrs
        {
            get
            {
                return this.macAddrs;
            }
        }

        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Adds the 4-byte header, two 4-byte enum fields, the MAC list size, a 4-byte serial
        /// length and the UTF-8 serial bytes plus one terminator byte. Example: no MAC addresses
        /// and serial "AB" give 4+4+4+4+4+3 = 23 bytes; one 6-byte MAC address adds 10, making 33.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int length = 0;
                // size of Wire structure length header
                length += 4;
                length += 4; //Type
                length += 4; //Speed
                length += __MemberSizeHelper1(this.macAddrs); //macAddrs
                length += 4; //serialNumber stringLength
                // Uses the same UTF-8 encoding call as packing, so a multi-byte character counts
                // by its encoded bytes, not by string length.
                length += Encoding.UTF8.GetBytes(serialNumber).Length + 1; //serialNumber with null termination
                return length;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(IOCard);
        }
        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Validates a big-endian struct size that includes its own 4 bytes and fits under
        /// __indexLimit, narrows the limit to the structure's end, then reads fields in packing
        /// order. Before each fixed 4-byte field, fewer than 4 remaining bytes succeed only if none
        /// remain, so a structure ending exactly between members is accepted while a cut-off field
        /// fails. On success __index advances by the declared size, skipping unread trailing bytes.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int structByteSize = 0;
            bool success = currentIndex + 4 <= __indexLimit;
            if (success)
            {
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
                    if (currentIndex + 4 > __indexLimit)
                    {
                        success = (currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The 32-bit big-endian value is cast straight to the enum, so numbers
                        // without a named member are kept as they are.
                        this.type = (IOCardType)
                            ((__wireBytes[currentIndex] << 24) |
                            (__wireBytes[currentIndex + 1] << 16) |
                            (__wireBytes[currentIndex + 2] << 8) |
                            (__wireBytes[currentIndex + 3]));
                        currentIndex += 4;

                        if (currentIndex + 4 > __indexLimit)
                        {
                            success = (currentIndex == __indexLimit);
                        }
                        else
                        {
                            this.speed = (LinkState)
                                ((__wireBytes[currentIndex] << 24) |
                                (__wireBytes[currentIndex + 1] << 16) |
                                (__wireBytes[currentIndex + 2] << 8) |
                                (__wireBytes[currentIndex + 3]));
                            currentIndex += 4;

                            // Stopping right after speed leaves MacAddrs and SerialNumber
                            // unchanged.
                            if (currentIndex == __indexLimit)
                            {
                                success = true;
                            }
                            else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, macAddrs)) // call the unpack to decode the stream member
                            {
                                success = false;
                            }
                            else if (currentIndex + 4 > __indexLimit)
                            {
                                success = (currentIndex == __indexLimit);
                            }
                            else
                            {
                                // The length counts the terminating zero byte; it must fit before
                                // the structure's end or the whole unpack fails.
                                uint length = (uint)(__wireBytes[currentIndex] << 24 |
                                    __wireBytes[currentIndex + 1] << 16 |
                                    __wireBytes[currentIndex + 2] << 8 |
                                    __wireBytes[currentIndex + 3]);
                                currentIndex += 4;
                                if ((currentIndex + length) > __indexLimit)
                                {
                                    success = false;
                                }
                                else
                                {
                                    // Decodes length-1 bytes, dropping the final byte taken as the
                                    // terminator; lengths 0 and 1 give an empty string. Example:
                                    // 00 00 00 03 41 42 00 yields "AB" and spans 7 bytes in all.
                                    serialNumber = (length <= 1) ? String.Empty : Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)length - 1);
                                    currentIndex += (int)length;
                                }
                            }
                        }
                    }
                }
            }
            // Fields decoded before a failure keep their new values even though __index does not
            // move.
            if (success)
            {
                __index = __index + structByteSize;
            }
            return success;
        }

        /// <summary>
        /// The buffer is sized from WireByteSize, which must match what the private PackWireBytes
        /// writes byte for byte.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] destination = new byte[structSize];
            int index = 0;
            PackWireBytes(destination, ref index, structSize);
            return destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes each 4-byte value most significant byte first, the same order UnpackWireBytes
        /// reassembles.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)((int)type >> 24);
            __destination[__index++] = (byte)((int)type >> 16);
            __destination[__index++] = (byte)((int)type >> 8);
            __destination[__index++] = (byte)((int)type);
            __destination[__index++] = (byte)((int)speed >> 24);
            __destination[__index++] = (byte)((int)speed >> 16);
            __destination[__index++] = (byte)((int)speed >> 8);
            __destination[__index++] = (byte)((int)speed);
            __PackHelper1(macAddrs, __destination, ref __index);
            // Writes the UTF-8 length plus one, then the bytes, then a zero byte; an empty serial
            // packs as a length of 1 followed by a single zero.
            byte[] bytes = Encoding.UTF8.GetBytes(serialNumber);
            int length = bytes.Length + 1; // ensure zero byte at end
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)(length);
            bytes.CopyTo(__destination, __index);
            __index += bytes.Length;
            __destination[__index++] = 0; // null termination

        }

        /// <summary>
        /// Type and speed are written as enum names from ToString, and MAC addresses as arrays of
        /// numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jo = new JsonObject();
            jo.Add("type", type.ToString());
            jo.Add("speed", speed.ToString());
            jo.Add("macAddrs", __ToJsonHelper1(macAddrs));
            jo.Add("serialNumber", serialNumber);
            return jo;
        }

        /// <summary>
        /// Enum.Parse turns the stored text back into values and throws on text that is neither a
        /// member name nor a number. MAC lists are appended to the existing MacAddrs.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            type = (IOCardType)Enum.Parse(typeof(IOCardType), jvalue["type"].ToString());
            speed = (LinkState)Enum.Parse(typeof(LinkState), jvalue["speed"].ToString());
            __FromJsonHelper1(jvalue["macAddrs"], macAddrs);
            serialNumber = (string)jvalue["serialNumber"];
        }

        private JsonNode __ToJsonHelper1(List<List<byte>> __member)
        {
            JsonArray ja0 = new JsonArray();
            foreach (List<byte> __item in __member)
            {
                ja0.Add(__ToJsonHelper2(__item));
            }
            return ja0;
        }
        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            JsonArray ja0 = new JsonArray();
            foreach (byte __item in __member)
            {
                ja0.Add(__item);
            }
            return ja0;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<List<byte>> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                List<byte> __item = new List<byte>();
                __FromJsonHelper2(__jitem, __item);
                __l.Add(__item);
            }

        }
        /// <summary>
        /// Each element goes through the explicit JsonNode-to-byte conversion, so every number must
        /// fit in a byte.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                byte __item = (byte)__jitem;
                __l.Add(__item);
            }

        }
        /// <summary>
        /// Null gives false, and any argument that is not an IOCard makes the cast throw. MAC
        /// addresses compare byte by byte, and the serial by ordinal string equality.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            IOCard __other = (IOCard)__otherObj;
            if (this.type != __other.type) return false;
            if (this.speed != __other.speed) return false;
            if (!__CompareHelper1(this.macAddrs, __other.macAddrs)) return false;
            if (this.serialNumber != __other.serialNumber) return false;
            return true;
        }

        /// <summary>
        /// 4 bytes for the outer count, then per MAC address a 4-byte count plus its bytes; two
        /// 6-byte addresses give 4 + 10 + 10 = 24.
        /// </summary>
        private int __MemberSizeHelper1(List<List<byte>> __member) // helper function for computing packed element size
        {
            int length = 4; // count within length
            foreach (List<byte> __item in __member)
            {
                length += 4 + __item.Count; // size prefix in stream with count plus body size
            }
            return length;
        }

        /// <summary>
        /// Reads a big-endian count of byte lists, then each list through __UnpackHelper2. Reaching
        /// the limit before all announced lists are read returns false, and lists decoded before a
        /// failure remain appended to __sequenceList.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<byte>> __sequenceList)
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
                List<byte> __item = new List<byte>();
                if (__currentIndex == __indexLimit)
                {
                    return false; // data ends before all announced elements
                }
                if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, __item))
                {
                    return false; // return false to indicate a problem unpacking member stream
                }
                __sequenceList.Add(__item); // unpack the member stream and add it into list
            }
            return true;
        }
        /// <summary>
        /// Each byte list has no struct header, only its 4-byte count followed by raw bytes, and
        /// every byte is checked against the limit before it is read.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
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
                if (__currentIndex >= __indexLimit)
                {
                    return false; // data ends before all announced elements
                }
                byte __item = __wireBytes[__currentIndex++];
                __sequenceList.Add(__item); // unpack the member stream and add it into list
            }
            return true;
        }
        /// <summary>
        /// Writes the outer count, then each inner list as its own count and bytes, matching
        /// __UnpackHelper1 and __MemberSizeHelper1.
        /// </summary>
        private void __PackHelper1(List<List<byte>> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)(count);
            foreach (List<byte> __item in __member)
            {
                __PackHelper2(__item, __destination, ref __index);
            }
        }
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)(count);
            foreach (byte __item in __member)
            {
                __destination[__index++] = __item;
            }
        }
        /// <summary>
        /// Equal only when both hold the same number of lists and each pair matches byte by byte in
        /// order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<List<byte>> __item1, IEnumerable<List<byte>> __item2)
        {
            using var e1 = __item1.GetEnumerator();
            using var e2 = __item2.GetEnumerator();
            while (e1.MoveNext())
            {
                if (!e2.MoveNext()) return false;
                if (!__CompareHelper2(e1.Current, e2.Current)) return false;
            }
            return !e2.MoveNext();
        }
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var e1 = __item1.GetEnumerator();
            using var e2 = __item2.GetEnumerator();
            while (e1.MoveNext())
            {
                if (!e2.MoveNext()) return false;
                if (e1.Current != e2.Current) return false;
            }
            return !e2.MoveNext();
        }
    }
}
