/*
 * Holds a text group name, a nested Address and a 32-bit timestamp, and converts them to and from
 * a big-endian wire form and a JSON object. The wire form is a 4-byte total size, then a
 * length-prefixed, null-terminated UTF-8 string, then the Address's own packed bytes, then the
 * 4-byte timestamp. WireByteSize must agree with what the private PackWireBytes writes, because
 * the public packers take both the buffer size and the size header from it. Unpacking reads the
 * fields in the same order and accepts a struct that ends early; fields it did not reach keep
 * their current values.
 */
namespace Welvitec.CmdPipe.BOA2.DeviceDynamicEQResponderInterface
{
    using System;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2.BOA;

    public sealed class DynamicDelayEQConstConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String delayEqGroup;
        /// <summary>
        /// Created once and readonly; unpacking and FromJson fill this same instance in place.
        /// </summary>
        private readonly Address dynamicDelay;
        private Int32 staticEqTimestampUs;

        public DynamicDelayEQConstConfig()
        {
            this.delayEqGroup = String.Empty;
            this.dynamicDelay = new Address();
            this.staticEqTimestampUs = (Int32)0;
        }

        public String DelayEqGroup { get => delayEqGroup; set => delayEqGroup = value; }

        public Address DynamicDelay => dynamicDelay;

        public Int32 StaticEqTimestampUs { get => staticEqTimestampUs; set => staticEqTimestampUs = value; }

        public int WireByteSize
        {
            get
            {
                // 24 covers the 4-byte size header and the 4-byte timestamp, leaving 16 for
                // dynamicDelay's packed form. The string adds its UTF-8 bytes, plus 4 for the
                // length prefix and 1 for the terminator. For DelayEqGroup "ab" the size is 24 + 2
                // + 5 = 31.
                return (24 + (Encoding.UTF8.GetBytes(this.DelayEqGroup).Length + 5)); 
            }
        }

        public bool SizeIsConstant => false;

        public Type ValueType()
        {
             return typeof(Welvitec.CmdPipe.BOA2.DeviceDynamicEQResponderInterface.DynamicDelayEQConstConfig);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without reading past __indexLimit. On success
        /// __index moves to the struct's end as given by its size header; on failure __index is
        /// unchanged, but fields already assigned stay assigned.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            if (__success)
            {
                __structSize = (int)__wireBytes[__currentIndex] << 24 |
                        (int)__wireBytes[__currentIndex + 1] << 16 |
                        (int)__wireBytes[__currentIndex + 2] << 8 |
                        (int)__wireBytes[__currentIndex + 3];
            
                __currentIndex += 4;
                // A size of 4 or less holds no field, and a size reaching past the limit means the
                // buffer is cut short.
                if (__structSize <= 4 || ((__index + __structSize) > __indexLimit)) 
                    __success = false;
                else 
                {
                    // From here the limit is this struct's own end, so no field reads into bytes
                    // that follow it.
                    __indexLimit = __index + __structSize;

                    // With fewer than 4 bytes left, ending exactly at the limit is a success that
                    // leaves every field as it was; 1 to 3 stray bytes fail.
                    if ((__currentIndex + 4) > __indexLimit) 
                        __success = __currentIndex == __indexLimit;
                    else
                    {
                        // The length counts the terminator, so 3 means two text bytes followed by
                        // a zero byte.
                        UInt32 delayEqGroupLength = (UInt32)__wireBytes[__currentIndex] << 24 |
                             (UInt32)__wireBytes[__currentIndex + 1] << 16 |
                             (UInt32)__wireBytes[__currentIndex + 2] << 8 |
                             (UInt32)__wireBytes[__currentIndex + 3];
                        __currentIndex += 4;

                        // An int plus a UInt32 is evaluated as long, so a huge length cannot wrap
                        // past this check.
                        if ((__currentIndex + delayEqGroupLength) > __indexLimit) 
                            __success = false;
                        else
                        {
                            // The terminator byte is dropped from the text; a length of 0 or 1
                            // gives an empty string.
                            if (delayEqGroupLength > 1)
                                this.delayEqGroup =  Encoding.UTF8.GetString(__wireBytes, __currentIndex, (Int32)delayEqGroupLength - 1);
                            else
                                this.delayEqGroup =  String.Empty;

                            __currentIndex += (int)delayEqGroupLength;

                            // Ending right after the string is accepted and leaves dynamicDelay
                            // and the timestamp unchanged. dynamicDelay reads against the same
                            // narrowed limit and advances __currentIndex itself.
                            if ((__currentIndex == __indexLimit))
                                __success = true;
                            else if (!dynamicDelay.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                                __success = false;
                            else if((__currentIndex + 4) > __indexLimit) 
                                __success = __currentIndex == __indexLimit;
                            else
                            {
                                this.staticEqTimestampUs = (int)__wireBytes[__currentIndex] << 24 |
                                                               (int)__wireBytes[__currentIndex + 1] << 16 |
                                                               (int)__wireBytes[__currentIndex + 2] << 8 |
                                                               (int)__wireBytes[__currentIndex + 3];
                                __currentIndex += 4;
                            }
                        }
                    }
                }

            }

            // Advancing by the header size rather than to __currentIndex skips any bytes inside
            // the struct beyond the last known field.
            if (__success) 
                __index = __index + __structSize;
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the result holds only this struct.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            int __packStructSize = this.WireByteSize;
            Byte[] __destination = new Byte[__packStructSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __packStructSize);
            return __destination;
        }

        /// <summary>
        /// The caller's buffer needs WireByteSize free bytes from __index; __index ends just past
        /// the written struct.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// The size header written first is the passed value, so it must equal the bytes the fields
        /// below take.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (Byte)((int)__structSize >> 24);
            __destination[__index++] = (Byte)((int)__structSize >> 16);
            __destination[__index++] = (Byte)((int)__structSize >>  8);
            __destination[__index++] = (Byte)((int)__structSize);
            Byte[] __stringBytes = Encoding.UTF8.GetBytes(this.delayEqGroup);
            // The length prefix includes the zero byte written after the text, which unpacking
            // strips off.
            int __stringLen = 1 + __stringBytes.Length;
            __destination[__index++] = (Byte)((int)__stringLen >> 24);
            __destination[__index++] = (Byte)((int)__stringLen >> 16);
            __destination[__index++] = (Byte)((int)__stringLen >>  8);
            __destination[__index++] = (Byte)((int)__stringLen);
            __stringBytes.CopyTo(__destination, __index);
            __index += (int)__stringBytes.Length;
            __destination[__index++] = (Byte)0;
            // Must sit between the string and the timestamp to match the order unpacking reads
            // them.
            dynamicDelay.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (Byte)(staticEqTimestampUs >> 24);
            __destination[__index++] = (Byte)(staticEqTimestampUs >> 16);
            __destination[__index++] = (Byte)(staticEqTimestampUs >> 8);
            __destination[__index++] = (Byte)(staticEqTimestampUs);
        }

        public JsonNode ToJson()
        {
            return new JsonObject 
            {
                { "delayEqGroup", this.delayEqGroup },
                { "dynamicDelay", dynamicDelay.ToJson() },
                { "staticEqTimestampUs", this.staticEqTimestampUs }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            this.delayEqGroup = (String)jvalue["delayEqGroup"];
            this.dynamicDelay.FromJson(jvalue["dynamicDelay"]);
            this.staticEqTimestampUs = (Int32)jvalue["staticEqTimestampUs"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            // This is a direct cast, so an argument of another type throws InvalidCastException
            // instead of returning false; the strings below compare by ordinal value.
            Welvitec.CmdPipe.BOA2.DeviceDynamicEQResponderInterface.DynamicDelayEQConstConfig __o = (Welvitec.CmdPipe.BOA2.DeviceDynamicEQResponderInterface.DynamicDelayEQConstConfig)__otherObj;

            if (delayEqGroup != __o.delayEqGroup) return false;
            if (!dynamicDelay.ValueEquals(__o.dynamicDelay)) return false;
            if (staticEqTimestampUs != __o.staticEqTimestampUs) return false;
            return true;
        }
    }
}
