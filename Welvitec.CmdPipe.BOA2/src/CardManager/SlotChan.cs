/*
 * Holds two unsigned 32-bit numbers and converts them to and from a fixed 12-byte big-endian wire
 * record and a JSON object. The record is a 4-byte length prefix followed by Slot and Channel,
 * each most significant byte first. Unpacking reads only within the declared record and the
 * caller's limit. On success it advances the caller's index by the declared length.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.CardManager
{
    public sealed class SlotChan : Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, Welvitec.CmdPipe.BOA2.IBAJsonClass, Welvitec.CmdPipe.BOA2.IBAObjectClass
    {
        /// <summary>
        /// A new instance packs to 00 00 00 0C followed by eight zero bytes.
        /// </summary>
        public SlotChan()
        {
            _slot = 0;
            _channel = 0;

        }

        public System.UInt32 Slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        public System.UInt32 Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        #region Implementation of IBAWireStructMarshalingClass

        /// <summary>
        /// Four bytes of prefix plus two 4-byte fields; the size never varies, so SizeIsConstant is
        /// true.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int __wireSize = 12;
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
        /// Decodes from offset 0 with the whole array as the limit and keeps the index advance
        /// local.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes,ref __currentIndex,__wireBytes.Length);
        }

        /// <summary>
        /// Fails when the prefix is unreadable, is 4 or less, or passes __indexLimit. A prefix
        /// larger than 12 is accepted, and its extra bytes are skipped. __index changes only on
        /// success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __declaredStructSize = 0;
            bool __unpackResult = (__currentIndex + 4 <= __indexLimit);
            if (__unpackResult)
            {
                // Bytes 00 00 00 0C give a prefix of 12. A top bit set makes the value negative
                // after the int cast, so it fails the check below.
                __declaredStructSize = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                               (((uint) __wireBytes[__currentIndex++]) << 16) +
                                               (((uint) __wireBytes[__currentIndex++]) << 8) +
                                               (__wireBytes[__currentIndex++])));
                if ((__declaredStructSize > 4) && (((__index + __declaredStructSize) <= __indexLimit)))
                {
                    // Narrowing the limit to the record's end keeps the field reads inside this
                    // record.
                    __indexLimit = __index + __declaredStructSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        _slot = ((uint) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                        // With a prefix of 8, only Slot is read and Channel keeps its previous
                        // value, yet the unpack succeeds. A prefix of 10 ends inside Channel and
                        // fails, with Slot already overwritten.
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            _channel = ((uint) ((((uint) __wireBytes[__currentIndex++]) << 24) +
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
                    __unpackResult = false;
            }
            if ((__unpackResult))
            {
                // Moves past the declared size so that the next record in the buffer can be read
                // from there.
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
            // The destination must have 12 free bytes from __index, or a write throws
            // IndexOutOfRangeException.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes in the same order the unpack method reads: 12 as 00 00 00 0C, then Slot, then
        /// Channel.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(_slot >> 24);
            __destination[__index++] = (byte)(_slot >> 16);
            __destination[__index++] = (byte)(_slot >> 8);
            __destination[__index++] = (byte)(_slot);
            __destination[__index++] = (byte)(_channel >> 24);
            __destination[__index++] = (byte)(_channel >> 16);
            __destination[__index++] = (byte)(_channel >> 8);
            __destination[__index++] = (byte)(_channel);
        }
        #endregion

        #region Implementation of IBAJsonClass

        /// <summary>
        /// FromJson reads back these same keys.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
                {
                    { "slot" ,  _slot},
                    { "channel" ,  _channel}
                };
        }

        /// <summary>
        /// Slot is assigned before Channel is read, so a failing Channel conversion leaves Slot
        /// already changed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            _slot = ((uint) jvalue["slot"]);
            _channel = ((uint) jvalue["channel"]);
        }

        #endregion

        #region Implementation of IBAObjectClass

        /// <summary>
        /// Returns false for null. An argument of another class makes the cast throw
        /// InvalidCastException. Otherwise, true only when both numbers match.
        /// </summary>
        public bool ValueEquals(Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            SlotChan __other = (SlotChan) __otherObj;
            if (_slot != __other._slot)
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

        private System.UInt32 _slot;

        private System.UInt32 _channel;

        #endregion
    }
}
