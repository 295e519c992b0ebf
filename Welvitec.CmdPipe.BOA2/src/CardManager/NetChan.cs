/*
 * Holds three signed 32-bit numbers and converts them to and from a fixed 16-byte big-endian wire
 * record and a JSON object. The record is a 4-byte length prefix, always 16 here, followed by the
 * three fields in declaration order, most significant byte first. Unpacking checks the prefix
 * against the caller's limit and decodes what fits inside the declared record. It advances the
 * caller's index past the record only on success.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.CardManager
{
    public sealed class NetChan : Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, Welvitec.CmdPipe.BOA2.IBAJsonClass, Welvitec.CmdPipe.BOA2.IBAObjectClass
    {
        /// <summary>
        /// A new instance has all three numbers at zero, so it packs to 00 00 00 10 followed by
        /// twelve zero bytes.
        /// </summary>
        public NetChan()
        {
            _slot = 0;
            _networkIndx = 0;
            _channel = 0;

        }

        public System.Int32 Slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        public System.Int32 NetworkIndx
        {
            get { return _networkIndx; }
            set { _networkIndx = value; }
        }

        public System.Int32 Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        #region Implementation of IBAWireStructMarshalingClass

        /// <summary>
        /// Prefix plus three 4-byte fields. The field contents never change the size, so
        /// SizeIsConstant is true.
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
        /// Returns this same instance, not a copy.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 using the whole array as the limit. The index advance is kept
        /// local, so only success or failure reaches the caller.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes,ref __currentIndex,__wireBytes.Length);
        }

        /// <summary>
        /// Fails when the prefix cannot be read, is 4 or less, or runs past __indexLimit. A larger
        /// prefix is accepted, and its extra bytes are skipped by the final index advance.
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
                        // Bytes are assembled as an unsigned value and then cast to int, so
                        // negative numbers survive the round trip: FF FF FF FF becomes -1.
                        _slot = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            _networkIndx = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                            // If the record ends exactly before this field, Channel keeps its
                            // previous value and the unpack succeeds. For example, a prefix of 12
                            // sets only Slot and NetworkIndx. A record ending part-way through a
                            // field fails.
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                _channel = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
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
                // The index moves by the declared size, so the next record in the buffer starts
                // right after this one.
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
        /// <summary>
        /// Shifting an int right keeps its sign and the byte cast keeps the low 8 bits, so -2 is
        /// written as FF FF FF FE. The order must match the unpack method.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(_slot >> 24);
            __destination[__index++] = (byte)(_slot >> 16);
            __destination[__index++] = (byte)(_slot >> 8);
            __destination[__index++] = (byte)(_slot);
            __destination[__index++] = (byte)(_networkIndx >> 24);
            __destination[__index++] = (byte)(_networkIndx >> 16);
            __destination[__index++] = (byte)(_networkIndx >> 8);
            __destination[__index++] = (byte)(_networkIndx);
            __destination[__index++] = (byte)(_channel >> 24);
            __destination[__index++] = (byte)(_channel >> 16);
            __destination[__index++] = (byte)(_channel >> 8);
            __destination[__index++] = (byte)(_channel);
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
                    { "slot" ,  _slot},
                    { "networkIndx" ,  _networkIndx},
                    { "channel" ,  _channel}
                };
        }

        /// <summary>
        /// Each value is converted to int as it is read. If a conversion throws, the fields
        /// assigned before it have already changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            _slot = ((int) jvalue["slot"]);
            _networkIndx = ((int) jvalue["networkIndx"]);
            _channel = ((int) jvalue["channel"]);
        }

        #endregion

        #region Implementation of IBAObjectClass

        /// <summary>
        /// Returns false for null. An argument of another class makes the cast throw
        /// InvalidCastException. Otherwise, true only when all three numbers match.
        /// </summary>
        public bool ValueEquals(Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            NetChan __other = (NetChan) __otherObj;
            if (_slot != __other._slot)
            {
                return false;
            }
            if (_networkIndx != __other._networkIndx)
            {
                return false;
            }
            if (_channel != __other._channel)
            {
                return false;
            }
                return true;
        }
        #endregion
        #region Implementation of MemberGetter/Setter Interface Methods

        private System.Int32 _slot;

        private System.Int32 _networkIndx;

        private System.Int32 _channel;

        #endregion
    }
}
