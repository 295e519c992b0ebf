/*
 * Holds a comment string and a list of SimulatedDevice entries, converts them to and from a
 * big-endian binary wire form and a JSON object, and compares two instances by value. Packing
 * writes a 4-byte total size, then the comment as a length-prefixed, zero-terminated UTF-8 string,
 * then a 4-byte device count followed by each device's own packed bytes. WireByteSize must match
 * that layout byte for byte, because the packers size both the header and the buffer from it.
 * Unpacking walks the same layout within the declared size and hands each device to
 * SimulatedDevice.UnpackWireBytes. It also accepts a struct that ends right after the comment, and
 * both unpacking and FromJson add to the existing device list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    /// Device Discovery Simulation Settings
    public sealed class SimulateDiscoveredDeviceSettings : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string comments = string.Empty;
        /// Comments for the simulated device configuration.
        public string Comments 
        { 
            get { return comments; } 
            set { comments = value; } 
        }

        /// <summary>
        /// The field is readonly and the property has no setter, so callers fill the list in place;
        /// UnpackWireBytes and FromJson append decoded devices to it without clearing it first.
        /// </summary>
        private readonly List<SimulatedDevice> simulatedDevices = new List<SimulatedDevice>();
        /// List of simulated devices.
        public List<SimulatedDevice> SimulatedDevices { get { return simulatedDevices; } }

        /// WireByteSize property.
        public int WireByteSize
        { 
            // Four bytes for the size header, the comment's UTF-8 bytes plus 5 (a 4-byte length
            // prefix and a zero terminator), and the device sequence. For example, comment "ab"
            // with no devices gives 4 + 7 + 4 = 15. The comment is re-encoded on every read of
            // this property.
            get { return 4 
                + (new ReadOnlySpan<byte>(System.Text.Encoding.UTF8.GetBytes(comments)).Length + 5) 
                + __MemberSizeHelper1(simulatedDevices); } 
        }
        /// SizeIsConstant property.
        public bool SizeIsConstant { get { return false; } }
        /// ValueType method.
        public System.Type ValueType()
        {
            return typeof(SimulateDiscoveredDeviceSettings);
        }
        /// AsValue method.
        public object AsValue()
        {
            return this;
        }
        /// UnpackWireBytes method.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Treats the whole array as one struct starting at offset 0; the updated index is
            // discarded, so any bytes past the declared size are ignored.
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// UnpackWireBytes method.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // The 4-byte size header must fit before anything else is read; if it does not, the
            // method fails without touching the fields or the index.
            bool __status = __currentIndex + 4 <= __indexLimit;
            if (__status)
            {
                __structSize = (int) __wireBytes[__currentIndex++] << 24 | (int) __wireBytes[__currentIndex++] << 16 
                        | (int) __wireBytes[__currentIndex++] << 8 | (int) __wireBytes[__currentIndex++];
                // The declared size counts its own 4 header bytes, so a value of 4 or less leaves
                // no room for any field and is rejected, as is a size that would run past the
                // caller's limit.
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
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        uint __StringLength7 = 
                            (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                            | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                        // In C#, int plus uint widens to long, so a huge length read from the
                        // buffer cannot wrap around and slip past this bounds check.
                        if (__currentIndex + __StringLength7 <= __indexLimit)
                        {
                            // The length counts the trailing zero byte, so only length - 1 bytes
                            // are decoded; a length of 0 or 1 yields an empty string.
                            if (__StringLength7 > 1)
                            {
                                comments = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int) (__StringLength7 - 1)));
                            }
                            else
                            {
                                comments = string.Empty;
                            }
                            // Skips the whole counted length, terminator included; a length of 0
                            // skips nothing.
                            __currentIndex += (int) __StringLength7;
                            // The struct may end right after the comment, in which case the device
                            // list keeps its current contents.
                            if (__currentIndex == __indexLimit)
                            {
                                __status = true;
                                // This struct is the last value of a larger
                                // struct being marshaled.
                            }
                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, simulatedDevices))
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
            }
            if (__status)
            {
                // Advances by the declared size rather than by the bytes consumed, so unread bytes
                // inside the struct are skipped. On failure the index stays put, although a
                // comment decoded before the failure keeps its new value.
                __index = __index + __structSize;
            }
            return __status;
        }
        /// PackWireBytes method.
        public byte[] PackWireBytes()
        {
            // The size is computed once and passed down, so the header written into the data and
            // the buffer length agree.
            int __structSize = WireByteSize;
            byte[] __data = new byte[__structSize];
            int __i = 0;
            PackWireBytes(__data, ref __i, __structSize);
            return __data;
        }
        /// PackWireBytes method.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have at least WireByteSize bytes free from __index; nothing
            // here checks room beyond the array's own bounds.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// PackWireBytes method.
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            byte[] __StringBytes7 = System.Text.Encoding.UTF8.GetBytes(comments);
            // The written length counts the zero byte appended after the string, which mirrors the
            // length - 1 decode in UnpackWireBytes.
            int __StringLength7 = __StringBytes7.Length + 1;
            __destination[__index++] = (byte) (__StringLength7 >> 24);
            __destination[__index++] = (byte) (__StringLength7 >> 16);
            __destination[__index++] = (byte) (__StringLength7 >> 8);
            __destination[__index++] = (byte) __StringLength7;
            __StringBytes7.CopyTo(__destination, __index);
            __index = __index + __StringBytes7.Length;
            __destination[__index++] = 0;
            __PackHelper1(simulatedDevices, __destination, ref __index);
        }
        /// ToJson method.
        public JsonNode ToJson()
        {
            JsonObject jvalue = new JsonObject();
            jvalue["comments"] = comments;
            jvalue["simulatedDevices"] = __ToJsonHelper1(simulatedDevices);
            return jvalue;
        }
        /// FromJson method.
        public void FromJson(JsonNode jvalue)
        {
            // Expects the keys that ToJson writes. The devices are appended to whatever the list
            // already holds.
            comments = (string)jvalue["comments"]!;
            __FromJsonHelper1(jvalue["simulatedDevices"]!, simulatedDevices);
        }
        /// Json encode helper method.
        private JsonNode __ToJsonHelper1(List<SimulatedDevice> __member)
        {
            JsonArray jsonlist = new JsonArray();
            foreach(SimulatedDevice __value in __member)
            {
                jsonlist.Add(__value.ToJson());
            }
            return jsonlist;
        }
        /// Json decode helper method.
        private void __FromJsonHelper1(JsonNode jvalue, List<SimulatedDevice> __l)
        {
            // The node is cast to a JSON array; each element is decoded into a new SimulatedDevice
            // and appended in order.
            foreach(JsonNode __node in (JsonArray) jvalue)
            {
                SimulatedDevice __v = new SimulatedDevice();
                __v.FromJson(__node);
                __l.Add(__v);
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
            SimulateDiscoveredDeviceSettings __other = (SimulateDiscoveredDeviceSettings) __otherObj;
            // String != compares content ordinally, not by reference.
            if (this.comments != __other.comments)
            {
                return false;
            }
            if (!__CompareHelper1(simulatedDevices, __other.simulatedDevices))
            {
                return false;
            }
            return true;
        }
        /// Helper method to calculate size.
        private int __MemberSizeHelper1(List<SimulatedDevice> __member)
        {
            // Starts at 4 for the count prefix that __PackHelper1 writes, then adds each device's
            // own size, which already includes that device's 4-byte header.
            int __size = 4;
            foreach (SimulatedDevice __value in __member)
            {
                __size = __size + __value.WireByteSize;
            }
            return __size;
        }
        /// Helper method to unpack a sequence.
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<SimulatedDevice> __sequenceList)
        {
            bool __status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = 
                    (uint) __wireBytes[__currentIndex++] << 24 | (uint) __wireBytes[__currentIndex++] << 16 
                    | (uint) __wireBytes[__currentIndex++] << 8 | (uint) __wireBytes[__currentIndex++];
                // Every element is bounded by the limit, so a count larger than the data present
                // ends in failure at the checks below.
                for (int __i = 0; __i < __count; __i++)
                {
                    SimulatedDevice __value = new SimulatedDevice();
                    // No bytes left for the next device means the count overstates the data.
                    if (__currentIndex == __indexLimit)
                    {
                        //Buffer overrun or corrupted
                        return false;
                    }
                    // Each device reads its own size header and moves __currentIndex past its
                    // declared size.
                    if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // Return a failed status.
                        return false;
                    }
                    __sequenceList.Add(__value);
                }
                return __status;
            }
            return false;
        }
        /// Helper method to pack a sequence.
        private void __PackHelper1(List<SimulatedDevice> __member, byte[] __destination, ref int __index)
        {
            // The count is written as 4 big-endian bytes before the elements, and each element
            // packs its own size header.
            int size = __member.Count;
            __destination[__index++] = (byte) (size >> 24);
            __destination[__index++] = (byte) (size >> 16);
            __destination[__index++] = (byte) (size >> 8);
            __destination[__index++] = (byte) size;
            foreach (SimulatedDevice __value in __member)
            {
                __value.PackWireBytes(__destination, ref __index);
            }
        }
        /// Value equals helper method for an enumerator
        private bool __CompareHelper1(IEnumerable<SimulatedDevice> __item1, IEnumerable<SimulatedDevice> __item2)
        {
            // Walks both lists in step and returns false at the first unequal pair or when one
            // list is longer. For example, [a] versus [a, b] returns false at the final MoveNext.
            using (IEnumerator<SimulatedDevice> __enum1 = __item1.GetEnumerator(), __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                    {
                        return false;
                    }
                }
                return !__enum2.MoveNext();
            }
        }
    }
}
