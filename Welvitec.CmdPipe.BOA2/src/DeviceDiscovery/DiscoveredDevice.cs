/*
 * Holds one discovered device's address, hostname, sleep flag, category and type, and converts it
 * to and from a big-endian wire record and a JSON object. The wire record starts with a 4-byte
 * total size that counts itself, followed by the fields in a fixed order. WireByteSize computes
 * that size, PackWireBytes writes the record, and UnpackWireBytes reads it back, accepting a
 * record that stops early at a field boundary. ToJson and FromJson use the same field names and
 * write the category as its enum name. ValueEquals compares all five fields.
 */
using WelvitecBAUtilities;
using System;
using System.Collections.Generic;
using System.Text;
using Welvitec.CmdPipe.BOA2.HWTypes;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    public sealed class DiscoveredDevice : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass 
    {
        /// <summary>
        /// Empty strings keep WireByteSize and packing working on a fresh instance, since
        /// UTF8.GetBytes throws on a null string; the category stays INVALID_DEVICECATEGORY until
        /// it is set or unpacked.
        /// </summary>
        public DiscoveredDevice()
        {
            this.ip = string.Empty;
            this.hostname = string.Empty;
            this.sleeping = false;
            this.deviceCategory = Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory.INVALID_DEVICECATEGORY;
            this.deviceType = 0;
        }

        #region Public Properties

        /// <summary>
        /// Setting null here makes WireByteSize and both PackWireBytes overloads throw, because
        /// each of them encodes the string with UTF8.GetBytes.
        /// </summary>
        public string Ip
        {
            get{ return this.ip; }
            
            set{ this.ip = value; }
        }

        public string Hostname
        {
            get{ return this.hostname; }
            
            set{ this.hostname = value; }
        }

        public bool Sleeping
        {
            get{ return this.sleeping; }
            
            set{ this.sleeping = value; }
        }

        public Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory DeviceCategory
        {
            get{ return this.deviceCategory; }
            
            set{ this.deviceCategory = value; }
        }

        public UInt32 DeviceType
        {
            get{ return this.deviceType; }
            
            set{ this.deviceType = value; }
        }

        #endregion

        #region Public Operations

        public int WireByteSize
        {
            get { return 16 
                    + (4 + 1 + System.Text.Encoding.UTF8.GetBytes(this.ip).Length)
                    + (4 + 1 + System.Text.Encoding.UTF8.GetBytes(this.hostname).Length)
                ; }
        }

        /// <summary>
        /// Always false, because both string lengths vary.
        /// </summary>
        public bool SizeIsConstant
        {
            get{ return false; }
        }

        public System.Type ValueType()
        {
            return typeof(DiscoveredDevice);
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

            // Reads one record from offset 0, bounded by the whole array; any bytes after the
            // record's declared size are ignored.
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /* unpack 
         * @return true if unpacked successfully, false otherwise
         */
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Parses with a private cursor so that __index moves only on success; on failure
            // __index stays put, but fields read before the failure keep their new values.
            int currentIndex = __index;
            int __structSize = 0;

            bool retval = (currentIndex + 4) <= __indexLimit;
            if (retval)
            {
                // Big-endian size that counts the prefix itself; a record with two empty strings
                // is 4 + 5 + 5 + 12 = 26.
                __structSize = (int)(uint)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                // A size of 4 or less leaves no room for any field, and a size that reaches past
                // __indexLimit means the record is cut off; both fail before any field changes. A
                // prefix with the top bit set turns negative through the int cast and is rejected
                // here too.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    retval = false;
                }
                else
                {
                    // Narrows the limit to this record's end, so no field read can spill into
                    // whatever follows the record in the buffer.
                    __indexLimit = __index + __structSize;
                    // The do/while(false) block lets each field step leave with break as soon as
                    // the record runs out or turns out to be malformed.
                    do
                    {
                    // unpack ip
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        // Ending exactly at a field boundary counts as success, and the remaining
                        // fields keep their current values; ending inside a 4-byte header fails.
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    UInt32 __length, __size = ((UInt32)  (uint)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]));
                    currentIndex += 4;

                    // The int + uint sum is a long in C#, so a huge declared length is rejected
                    // here instead of wrapping around.
                    if ((currentIndex + __size) > __indexLimit)
                    {
                        retval = false;
                        break;
                    }
                    else
                    {
                        // The wire length includes the NUL that packing appends, so only __size -
                        // 1 bytes are decoded: "dev" arrives with length 4. Lengths 0 and 1 both
                        // give an empty string.
                        if (__size > 1)
                        {
                            __length = __size - 1; // ASCII or UTF-8 encoding in C# has no space for the trailing NULL char
                            this.ip = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)__length);
                        }
                        else
                        {
                            this.ip = string.Empty;
                        }
                        // Skips the full declared length, NUL included, to land on the next field.
                        currentIndex += (int)__size;
                    }
                    // unpack hostname
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    UInt32 __length1, __size1 = ((UInt32)  (uint)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]));
                    currentIndex += 4;

                    if ((currentIndex + __size1) > __indexLimit)
                    {
                        retval = false;
                        break;
                    }
                    else
                    {
                        if (__size1 > 1)
                        {
                            __length1 = __size1 - 1; // ASCII or UTF-8 encoding in C# has no space for the trailing NULL char
                            this.hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)__length1);
                        }
                        else
                        {
                            this.hostname = string.Empty;
                        }
                        currentIndex += (int)__size1;
                    }
                    // unpack sleeping
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    // Any non-zero byte among the four reads as true; packing only ever sets the
                    // last byte.
                    this.sleeping = (__wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0);
                    currentIndex += 4;

                    // unpack deviceCategory
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    // Any 32-bit value becomes a category, including numbers that have no named
                    // member; ToJson would then write that number as text.
                    this.deviceCategory = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory)(int)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                    currentIndex += 4;

                    // unpack deviceType
                    if ((currentIndex + 4) > __indexLimit)
                    {
                        retval = (currentIndex == __indexLimit);
                        break;
                    }
                    this.deviceType = (UInt32)  (uint)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                    currentIndex += 4;
                    } while (false);
                }
            }

            if (retval)
            {
                // Advances by the declared size rather than by the bytes read, so any bytes after
                // deviceType inside the record are skipped.
                __index = __index + __structSize;
            }

            return retval;
        }

        /* pack into byte[] __wirebytes
        */
        public byte[] PackWireBytes()
        {
            // WireByteSize sizes the array and is also written as the prefix, so the packed record
            // fills the array exactly.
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
            // The caller must have WireByteSize bytes free from __index, or the writes throw
            // IndexOutOfRangeException; afterwards __index points just past the record.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This prefix matches the bytes written below only while ip and hostname stay
            // unchanged between computing the size and packing.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // pack ip
            byte[] __bytes = System.Text.Encoding.UTF8.GetBytes(ip);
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
            // pack hostname
            byte[] __bytes1 = System.Text.Encoding.UTF8.GetBytes(hostname);
            // pack strings with bytes with a space for the trailing null
            // we do this because it is much easier for dsp stacks,
            // and no one really knows if other stacks actually need to see
            // the NULL - so just work with it.
            int length1 = __bytes1.Length + 1;
            // insert u32: length
            __destination[__index++] = (byte)(length1 >> 24);
            __destination[__index++] = (byte)(length1 >> 16);
            __destination[__index++] = (byte)(length1 >> 8);
            __destination[__index++] = (byte)length1;
            // insert bytes
            __bytes1.CopyTo(__destination, __index);
            __index += __bytes1.Length;

            // insert terminating NULL
            __destination[__index++] = 0;
            // pack sleeping
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // The flag goes in the low byte of a 4-byte field.
            __destination[__index++] = (byte)(sleeping? 1 : 0);
            // pack deviceCategory
            __destination[__index++] = (byte)(((int)deviceCategory) >> 24);
            __destination[__index++] = (byte)(((int)deviceCategory) >> 16);
            __destination[__index++] = (byte)(((int)deviceCategory) >> 8);
            __destination[__index++] = (byte)deviceCategory;

            // pack deviceType
            __destination[__index++] = (byte)(deviceType >> 24);
            __destination[__index++] = (byte)(deviceType >> 16);
            __destination[__index++] = (byte)(deviceType >> 8);
            __destination[__index++] = (byte)deviceType;
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // The category is written by name, and FromJson parses it back; deviceType stays a
            // JSON number.
            System.Text.Json.Nodes.JsonNode o = new System.Text.Json.Nodes.JsonObject(){
                    { "ip", this.ip},
                    { "hostname", this.hostname},
                    { "sleeping", this.sleeping},
                    { "deviceCategory", this.deviceCategory.ToString()},
                    { "deviceType", this.deviceType},
             };
            return o;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.ip = (string)jvalue["ip"];
            this.hostname = (string)jvalue["hostname"];
            this.sleeping = (bool)jvalue["sleeping"];
            // Enum.Parse accepts either the member name written by ToJson or a numeric string.
            this.deviceCategory = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory),jvalue["deviceCategory"].ToString());
            this.deviceType = (UInt32)jvalue["deviceType"];
        }

        /// <summary>
        /// Compares field by field, using value equality for the strings; an argument that is not a
        /// DiscoveredDevice makes the cast throw InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            DiscoveredDevice __other = (DiscoveredDevice)__otherObj;
            if (ip != __other.ip)
            {
                return false;
            }
            if (hostname != __other.hostname)
            {
                return false;
            }
            if (sleeping != __other.sleeping)
            {
                return false;
            }
            if (deviceCategory != __other.deviceCategory)
            {
                return false;
            }
            if (deviceType != __other.deviceType)
            {
                return false;
            }
            return true;
        }
        #endregion

        private string ip;
        private string hostname;
        private bool sleeping;
        private Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory deviceCategory;
        private UInt32 deviceType;
    }
}
