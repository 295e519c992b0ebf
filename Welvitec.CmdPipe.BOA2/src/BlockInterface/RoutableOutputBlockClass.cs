/*
 * Holds one routable output block (class code, class name, instance, device id and hdcpPriority)
 * and converts it to and from a big-endian wire record and a JSON object. The wire record starts
 * with a 4-byte total size that counts itself. The fields follow in declaration order, with the
 * name sent as a 4-byte length, its UTF-8 bytes and a null byte. WireByteSize sets both the size
 * header the pack methods write and the buffer PackWireBytes() allocates, so it must change with
 * the pack layout. Unpacking accepts a record that ends after the class code or any later whole
 * field, and it skips trailing bytes inside the stated size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    public sealed class RoutableOutputBlockClass: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        int classCode;
        string className;
        int instance;
        int deviceId;
        uint hdcpPriority;

        public RoutableOutputBlockClass()
        {
            this.classCode = 0;
            this.className = String.Empty;
            this.instance = 0;
            this.deviceId = 0;
            this.hdcpPriority = 0;
        }

        public int ClassCode
        {
            get
            {
                return this.classCode;
            }
            set
            {
                this.classCode = value;
            }
        }

        public string ClassName
        {
            get
            {
                return this.className;
            }
            set
            {
                this.className = value;
            }
        }

        public int Instance
        {
            get
            {
                return this.instance;
            }
            set
            {
                this.instance = value;
            }
        }

        public int DeviceId
        {
            get
            {
                return this.deviceId;
            }
            set
            {
                this.deviceId = value;
            }
        }

        public uint HdcpPriority
        {
            get
            {
                return this.hdcpPriority;
            }
            set
            {
                this.hdcpPriority = value;
            }
        }

        public int WireByteSize
        {
            // member variable sizes: first include the strings to know the size of the buffer to use
            get
            {
                // The 20 bytes are the size header plus the four integer fields at 4 bytes each.
                // The name adds its 4-byte length prefix and a null terminator, hence the +5. For
                // className "Out" (3 UTF-8 bytes) the size is 20 + 3 + 5 = 28.
                int __len = 20;
                // Encoding.GetBytes throws ArgumentNullException on a null string, so className
                // must not be null when sizing or packing.
                __len = __len + (Encoding.UTF8.GetBytes(className).Length + 5);
                return __len;
            }

        }

        public bool SizeIsConstant
        {
            get
            {
                // The record length depends on the UTF-8 length of className.
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(RoutableOutputBlockClass);
        }

        public object AsValue()
        {
            return (object)(this);
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Treats the whole array as one record starting at offset 0.
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// __index is the record's start and is moved past the whole record only on success;
        /// __indexLimit is the exclusive end of readable bytes. On a false result __index is
        /// unchanged, but fields read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }
            __structSize = ((int)(__wireBytes[__currentIndex + 0]) << 24) | ((int)(__wireBytes[__currentIndex + 1]) << 16) | ((int)(__wireBytes[__currentIndex + 2]) << 8) | ((int)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            // A size of 4 or less holds no field, and a record running past the caller's limit is
            // refused before any field is touched.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                return false;
            }
            // Narrowing the limit to this record's end keeps field reads from running into
            // whatever follows it in the buffer.
            __indexLimit = __index + __structSize;
            if (__currentIndex + 4 > __indexLimit)
            {
                // If the record ends exactly here it is accepted and the remaining fields keep
                // their current values; 1 to 3 leftover bytes make it fail.
                return __AdvanceIndex(ref __index, __structSize, __currentIndex == __indexLimit);
            }
            this.classCode = ((int)(__wireBytes[__currentIndex + 0]) << 24) | ((int)(__wireBytes[__currentIndex + 1]) << 16) | ((int)(__wireBytes[__currentIndex + 2]) << 8) | ((int)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return __AdvanceIndex(ref __index, __structSize, __currentIndex == __indexLimit);
            }
            // The length counts the trailing null byte, matching what the pack method writes.
            uint __stringLength = ((uint)(__wireBytes[__currentIndex + 0]) << 24) | ((uint)(__wireBytes[__currentIndex + 1]) << 16) | ((uint)(__wireBytes[__currentIndex + 2]) << 8) | ((uint)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            // A name running past the record fails outright, even though classCode has already
            // been overwritten.
            if ((__currentIndex + __stringLength) > __indexLimit)
            {
                return (false);
            }

            // Lengths 0 and 1 give an empty name. Otherwise the last byte is dropped as the
            // terminator, so "Out" sent as length 4 ('O','u','t',0) decodes 3 bytes.
            if (__stringLength > 1)
            {
                this.className = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLength - 1/* ignore null */);
            }
            else
            {
                this.className = String.Empty;
            }

            __currentIndex = __currentIndex + (int)__stringLength;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return __AdvanceIndex(ref __index, __structSize, __currentIndex == __indexLimit);
            }
            this.instance = ((int)(__wireBytes[__currentIndex + 0]) << 24) | ((int)(__wireBytes[__currentIndex + 1]) << 16) | ((int)(__wireBytes[__currentIndex + 2]) << 8) | ((int)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return __AdvanceIndex(ref __index, __structSize, __currentIndex == __indexLimit);
            }
            this.deviceId = ((int)(__wireBytes[__currentIndex + 0]) << 24) | ((int)(__wireBytes[__currentIndex + 1]) << 16) | ((int)(__wireBytes[__currentIndex + 2]) << 8) | ((int)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return __AdvanceIndex(ref __index, __structSize, __currentIndex == __indexLimit);
            }
            this.hdcpPriority = ((uint)(__wireBytes[__currentIndex + 0]) << 24) | ((uint)(__wireBytes[__currentIndex + 1]) << 16) | ((uint)(__wireBytes[__currentIndex + 2]) << 8) | ((uint)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;

            if (__success)
            {
                // Advancing by the stated size rather than by the bytes read skips unknown
                // trailing data. A record sized 32 after 28 bytes of fields leaves __index 32
                // bytes on.
                __index = __index + __structSize;
            }

            return __success;
        }

        /// <summary>
        /// Shared exit for records that end early: it advances __index by the full record size only
        /// when the record ended exactly on a field boundary.
        /// </summary>
        private static bool __AdvanceIndex(ref int __index, int __structSize, bool __success)
        {
            if (__success)
            {
                __index = __index + __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __totalSize = this.WireByteSize;
            // The buffer is exactly WireByteSize long, so the write fills it with nothing left
            // over.
            byte[] __destination = new byte[__totalSize];
            int __currentIndex = 0;
            PackWireBytes(__destination, ref __currentIndex, __totalSize);
            return __destination;
        }

        /// <summary>
        /// The destination must have WireByteSize bytes free from __index, or an
        /// IndexOutOfRangeException is thrown after a partial write. On return __index points just
        /// past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// The byte order here must match WireByteSize and UnpackWireBytes. __structSize is written
        /// as the header without being checked against the bytes that follow.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(this.classCode >> 24);
            __destination[__index++] = (byte)(this.classCode >> 16);
            __destination[__index++] = (byte)(this.classCode >> 8);
            __destination[__index++] = (byte)(this.classCode);
            byte[] nameStringBytes = Encoding.UTF8.GetBytes(this.className);
            // The prefix includes the null byte, which is why unpacking decodes length - 1 bytes.
            int nameStringLength = nameStringBytes.Length + 1/* null byte */;
            __destination[__index++] = (byte)(nameStringLength >> 24);
            __destination[__index++] = (byte)(nameStringLength >> 16);
            __destination[__index++] = (byte)(nameStringLength >> 8);
            __destination[__index++] = (byte)(nameStringLength);
            // copy out the string
            nameStringBytes.CopyTo(__destination, __index);
            __index = __index + nameStringBytes.Length;
            // The null terminator is counted in the length prefix and in the +5 of WireByteSize.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.instance >> 24);
            __destination[__index++] = (byte)(this.instance >> 16);
            __destination[__index++] = (byte)(this.instance >> 8);
            __destination[__index++] = (byte)(this.instance);
            __destination[__index++] = (byte)(this.deviceId >> 24);
            __destination[__index++] = (byte)(this.deviceId >> 16);
            __destination[__index++] = (byte)(this.deviceId >> 8);
            __destination[__index++] = (byte)(this.deviceId);
            __destination[__index++] = (byte)(this.hdcpPriority >> 24);
            __destination[__index++] = (byte)(this.hdcpPriority >> 16);
            __destination[__index++] = (byte)(this.hdcpPriority >> 8);
            __destination[__index++] = (byte)(this.hdcpPriority);
        }

        public JsonNode ToJson()
        {
            // The keys must match the ones FromJson reads.
            JsonObject jo = new JsonObject
            {
                { "classCode", this.classCode },
                { "className", this.className },
                { "instance", this.instance },
                { "deviceId", this.deviceId },
                { "hdcpPriority", this.hdcpPriority },
            };
            return jo;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each value goes through JsonNode's explicit conversions. If a conversion throws, the
            // fields assigned before it keep their new values.
            this.classCode = (Int32)jvalue["classCode"];
            this.className = (String)jvalue["className"];
            this.instance = (Int32)jvalue["instance"];
            this.deviceId = (Int32)jvalue["deviceId"];
            this.hdcpPriority = (uint)jvalue["hdcpPriority"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is unequal. An argument of another marshaling type makes the cast
            // below throw InvalidCastException.
            if (__otherObj == null)
            {
                return false;
            }
            RoutableOutputBlockClass __tmp = (RoutableOutputBlockClass)__otherObj;
            if (!(this.classCode == __tmp.classCode))
            {
                return false;
            }
            // String == compares ordinally, so names differing only in case are unequal.
            if (!(this.className == __tmp.className))
            {
                return false;
            }
            if (!(this.instance == __tmp.instance))
            {
                return false;
            }
            if (!(this.deviceId == __tmp.deviceId))
            {
                return false;
            }
            if (!(this.hdcpPriority == __tmp.hdcpPriority))
            {
                return false;
            }
            return true;
        }
    }
}
