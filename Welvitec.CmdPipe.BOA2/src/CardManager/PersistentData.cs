/*
 * Holds two flags and a signed fault count, and converts them to and from a fixed 16-byte
 * big-endian wire record and a JSON object. Each boolean takes a full 4-byte slot: packing writes
 * 00 00 00 01 for true and four zeros for false, and unpacking treats any nonzero byte in the slot
 * as true. The record starts with a length prefix that bounds the read. A record that stops at a
 * field boundary is accepted, and the caller's index advances by the declared length only on
 * success.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.CardManager
{
    public sealed class PersistentData : Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, Welvitec.CmdPipe.BOA2.IBAJsonClass, Welvitec.CmdPipe.BOA2.IBAObjectClass
    {
        public PersistentData()
        {
            // With both flags false and the count at zero, a new instance packs to 00 00 00 10
            // followed by twelve zero bytes.
            _disableAvb = false;
            _nonRecoverableFaultCount = 0;
            _nonRecoverableFaultCountValid = false;

        }

        public System.Boolean DisableAvb
        {
            get { return _disableAvb; }
            set { _disableAvb = value; }
        }

        public System.Int32 NonRecoverableFaultCount
        {
            get { return _nonRecoverableFaultCount; }
            set { _nonRecoverableFaultCount = value; }
        }

        public System.Boolean NonRecoverableFaultCountValid
        {
            get { return _nonRecoverableFaultCountValid; }
            set { _nonRecoverableFaultCountValid = value; }
        }

        #region Implementation of IBAWireStructMarshalingClass

        /// <summary>
        /// Four bytes of prefix plus three 4-byte slots, the booleans included; the size never
        /// varies, so SizeIsConstant is true.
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

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit and keeps the index advance
        /// local.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes,ref __currentIndex,__wireBytes.Length);
        }

        /// <summary>
        /// Fails when the prefix is unreadable, is 4 or less, or passes __indexLimit. A larger
        /// prefix is accepted, and its extra bytes are skipped. Fields decoded before a failure
        /// keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __declaredStructSize = 0;
            bool __unpackResult = (__currentIndex + 4 <= __indexLimit);
            if (__unpackResult)
            {
                __declaredStructSize = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                               (((uint) __wireBytes[__currentIndex++]) << 16) +
                                               (((uint) __wireBytes[__currentIndex++]) << 8) +
                                               (__wireBytes[__currentIndex++])));
                if ((__declaredStructSize > 4) && (((__index + __declaredStructSize) <= __indexLimit)))
                {
                    __indexLimit = __index + __declaredStructSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Any nonzero byte among the four gives true, so 00 00 00 01 and 01 00 00
                        // 00 both read as true. These reads use offsets rather than
                        // post-increment, so the index is moved by 4 on the next line.
                        _disableAvb = (
                            ((__wireBytes[__currentIndex+0] != 0) || 
                            (__wireBytes[__currentIndex+1] != 0) || 
                            (__wireBytes[__currentIndex+2] != 0) || 
                            (__wireBytes[__currentIndex+3] != 0)));
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            // The unsigned assembly is cast to int, so FF FF FF FF reads back as a
                            // count of -1.
                            _nonRecoverableFaultCount = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                            // A record that ends exactly before this slot succeeds and leaves
                            // NonRecoverableFaultCountValid unchanged. For example, a prefix of 12
                            // sets only the first two fields.
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                _nonRecoverableFaultCountValid = (
                            ((__wireBytes[__currentIndex+0] != 0) || 
                            (__wireBytes[__currentIndex+1] != 0) || 
                            (__wireBytes[__currentIndex+2] != 0) || 
                            (__wireBytes[__currentIndex+3] != 0)));
                                __currentIndex += 4;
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
                // The index moves by the declared size, not by the bytes read, so unread extra
                // bytes are skipped.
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
            // The destination must have 16 free bytes from __index, or a write throws
            // IndexOutOfRangeException.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)(__structSize);
            // Three zero bytes and then 0 or 1 make the boolean slot read back as a big-endian 0
            // or 1, which the unpack method turns into false or true.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((_disableAvb == false) ? 0 : 1);
            // The count is written most significant byte first; the byte cast keeps the low 8 bits
            // of each shift.
            __destination[__index++] = (byte)(_nonRecoverableFaultCount >> 24);
            __destination[__index++] = (byte)(_nonRecoverableFaultCount >> 16);
            __destination[__index++] = (byte)(_nonRecoverableFaultCount >> 8);
            __destination[__index++] = (byte)(_nonRecoverableFaultCount);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((_nonRecoverableFaultCountValid == false) ? 0 : 1);
        }
        #endregion

        #region Implementation of IBAJsonClass

        /// <summary>
        /// The flags become JSON true or false and the count a JSON number, under keys that
        /// FromJson reads back.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
                {
                    { "disableAvb" ,  _disableAvb},
                    { "nonRecoverableFaultCount" ,  _nonRecoverableFaultCount},
                    { "nonRecoverableFaultCountValid" ,  _nonRecoverableFaultCountValid}
                };
        }

        /// <summary>
        /// Fields are assigned one at a time, so if a conversion throws part-way, the earlier
        /// fields have already changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            _disableAvb = ((bool) jvalue["disableAvb"]);
            _nonRecoverableFaultCount = ((int) jvalue["nonRecoverableFaultCount"]);
            _nonRecoverableFaultCountValid = ((bool) jvalue["nonRecoverableFaultCountValid"]);
        }

        #endregion

        #region Implementation of IBAObjectClass

        /// <summary>
        /// Returns false for null. An argument of another class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            PersistentData __other = (PersistentData) __otherObj;
            if (_disableAvb != __other._disableAvb)
            {
                return false;
            }
            if (_nonRecoverableFaultCount != __other._nonRecoverableFaultCount)
            {
                return false;
            }
            if (_nonRecoverableFaultCountValid != __other._nonRecoverableFaultCountValid)
            {
                return false;
            }
                return true;
        }
        #endregion
        #region Implementation of MemberGetter/Setter Interface Methods

        private System.Boolean _disableAvb;

        private System.Int32 _nonRecoverableFaultCount;

        private System.Boolean _nonRecoverableFaultCountValid;

        #endregion
    }
}
