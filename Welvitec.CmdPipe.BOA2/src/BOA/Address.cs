/*
 * Holds three unsigned 32-bit numbers and converts them to and from a fixed 16-byte big-endian
 * wire record and a JSON object. Packing writes a 4-byte length prefix, which is always 16, and
 * then DeviceId, ClassCode and InstanceNum, each most significant byte first. Unpacking reads the
 * prefix and confines itself to that many bytes. It decodes the fields in the same order and, on
 * success, moves the caller's index past the whole declared record, so records can be read back to
 * back from one buffer. ValueEquals compares the three numbers.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.BOA
{
    public sealed class Address : Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, Welvitec.CmdPipe.BOA2.IBAJsonClass, Welvitec.CmdPipe.BOA2.IBAObjectClass
    {
        /// <summary>
        /// A new instance has all three numbers at zero, so it packs to 00 00 00 10 followed by
        /// twelve zero bytes.
        /// </summary>
        public Address()
        {
            _deviceId = 0;
            _classCode = 0;
            _instanceNum = 0;

        }

        public System.UInt32 DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        public System.UInt32 ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }

        public System.UInt32 InstanceNum
        {
            get { return _instanceNum; }
            set { _instanceNum = value; }
        }

        #region Implementation of IBAWireStructMarshalingClass

        /// <summary>
        /// Four bytes of prefix plus three 4-byte fields give 16. The field contents never change
        /// the size, which is why SizeIsConstant reports true.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int __wireSize = 16;
                return __wireSize;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return GetType();
        }

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result show up in
        /// this object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes a record that starts at offset 0 and may use the whole array. The index advance
        /// goes into a local, so the caller only learns success or failure.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes,ref __currentIndex,__wireBytes.Length);
        }

        /// <summary>
        /// Returns false when fewer than 4 bytes are left for the prefix, when the prefix is 4 or
        /// less, or when the prefix runs past __indexLimit. A prefix larger than 16 is accepted:
        /// the three fields are read and the extra bytes are skipped. __index changes only on
        /// success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __declaredStructSize = 0;
            bool __unpackResult = (__currentIndex + 4 <= __indexLimit);
            if (__unpackResult)
            {
                // The prefix is big-endian, so bytes 00 00 00 10 give 16. A prefix with its top
                // bit set turns negative after the int cast and fails the check below.
                __declaredStructSize = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                               (((uint) __wireBytes[__currentIndex++]) << 16) +
                                               (((uint) __wireBytes[__currentIndex++]) << 8) +
                                               (__wireBytes[__currentIndex++])));
                if ((__declaredStructSize > 4) && (((__index + __declaredStructSize) <= __indexLimit)))
                {
                    // From here on the limit is the end of this record, so the field checks below
                    // never read into whatever follows it in the buffer.
                    __indexLimit = __index + __declaredStructSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        _deviceId = ((uint) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            _classCode = ((uint) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                            // A record that ends exactly where a field would begin still succeeds,
                            // and the missing trailing fields keep their previous values. For
                            // example, a prefix of 12 sets DeviceId and ClassCode and leaves
                            // InstanceNum unchanged. A prefix of 14 ends inside a field and fails,
                            // yet the fields already decoded keep their new values.
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                _instanceNum = ((uint) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                            }
                            else
                                __unpackResult = (__currentIndex == __indexLimit);
                        }
                        else
                            __unpackResult = (__currentIndex == __indexLimit);
                    }
                    else
                        __unpackResult = (__currentIndex == __indexLimit);

                }
                else
                    __unpackResult = false;
            }
            if ((__unpackResult))
            {
                // Advances by the declared size rather than by the bytes actually read, so any
                // unread extra bytes are skipped.
                __index = __index + __declaredStructSize;
            }
            return __unpackResult;
        }
        /// <summary>
        /// This function allocates a new byte array, packs the object into it, and returns the byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __currentIndex = 0;
            PackWireBytes(__wireBytes, ref __currentIndex, __structSize);
            return __wireBytes;
        }
        /// <summary>
        /// This function assumes that the destination byte array is large enough to contain the packed object.
        /// It also assumes that the value of __index is the index value at which the packed data should be written.
        /// The value of __index will be updated to be the index pointing to the next data index in the destination
        /// array after the packed bytes.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller's array needs 16 free bytes from __index. If it is shorter, a write
            // throws IndexOutOfRangeException after some bytes are already written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes in the order the unpack method reads; changing one order without the other breaks
        /// round trips. Each value is shifted and truncated to a byte, most significant byte first,
        /// so 0x01020304 is written as 01 02 03 04.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(_deviceId >> 24);
            __destination[__index++] = (byte)(_deviceId >> 16);
            __destination[__index++] = (byte)(_deviceId >> 8);
            __destination[__index++] = (byte)(_deviceId);
            __destination[__index++] = (byte)(_classCode >> 24);
            __destination[__index++] = (byte)(_classCode >> 16);
            __destination[__index++] = (byte)(_classCode >> 8);
            __destination[__index++] = (byte)(_classCode);
            __destination[__index++] = (byte)(_instanceNum >> 24);
            __destination[__index++] = (byte)(_instanceNum >> 16);
            __destination[__index++] = (byte)(_instanceNum >> 8);
            __destination[__index++] = (byte)(_instanceNum);
        }
        #endregion

        #region Implementation of IBAJsonClass

        /// <summary>
        /// FromJson reads back these same keys, so the two methods must stay in step.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
                {
                    { "deviceId" ,  _deviceId},
                    { "classCode" ,  _classCode},
                    { "instanceNum" ,  _instanceNum}
                };
        }

        /// <summary>
        /// Fields are assigned one at a time, so if a conversion throws part-way, the earlier
        /// fields have already changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            _deviceId = ((uint) jvalue["deviceId"]);
            _classCode = ((uint) jvalue["classCode"]);
            _instanceNum = ((uint) jvalue["instanceNum"]);
        }

        #endregion

        #region Implementation of IBAObjectClass

        /// <summary>
        /// Returns false for null. An argument of a class other than Address makes the cast throw
        /// InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            Address __other = (Address) __otherObj;
            if (_deviceId != __other._deviceId)
            {
                return false;
            }
            if (_classCode != __other._classCode)
            {
                return false;
            }
            if (_instanceNum != __other._instanceNum)
            {
                return false;
            }
                return true;
        }
        #endregion
        #region Implementation of MemberGetter/Setter Interface Methods

        private System.UInt32 _deviceId;

        private System.UInt32 _classCode;

        private System.UInt32 _instanceNum;

        #endregion
    }
}
