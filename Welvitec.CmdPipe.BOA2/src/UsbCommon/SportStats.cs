/*
 * Holds nine UInt16 counters and converts them between object form, a fixed 22-byte big-endian
 * wire record and a flat JSON object. The wire record is a 4-byte length prefix that counts
 * itself, followed by the counters in declaration order, two bytes each. PackWireBytes and
 * UnpackWireBytes must agree on that order, and ToJson and FromJson must agree on the key names.
 * The nine fields are the only state, and unpacking and JSON loading overwrite them in place, so
 * one instance can be reused across reads.
 */
using System;
using System.Text.Json.Nodes;
using String = System.String;

namespace Welvitec.CmdPipe.BOA2.UsbCommon
{
    /// <summary>
    /// Every interface member works only on the nine counter fields below. A freshly constructed
    /// instance packs as a length of 22 followed by eighteen zero bytes.
    /// </summary>
    public sealed  class SportStats : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Fields are declared in the same order they are packed, unpacked, written to JSON and
        /// compared. Adding a counter means updating all four paths as well as WireByteSize.
        /// </summary>
        private UInt16 rxUnderflowCount;
        private UInt16 rxOverflowCount;
        private UInt16 rxDmaErrCount;
        private UInt16 rxGenErrCount;
        private UInt16 txUnderflowCount;
        private UInt16 txOverflowCount;
        private UInt16 txDmaErrCount;
        private UInt16 txGenErrCount;
        private UInt16 resyncCount;

        /// <summary>
        /// Starts every counter at zero, so unpacking a short record into a new instance leaves the
        /// counters it never reached at zero.
        /// </summary>
        public SportStats()
        {
            rxUnderflowCount = 0;
            rxOverflowCount = 0;
            rxDmaErrCount = 0;
            rxGenErrCount = 0;
            txUnderflowCount = 0;
            txOverflowCount = 0;
            txDmaErrCount = 0;
            txGenErrCount = 0;
            resyncCount = 0;
        }

        /// <summary>
        /// These accessors have no range checks. Any UInt16 value from 0 to 65535 round-trips
        /// through both the wire form and the JSON form.
        /// </summary>
        public UInt16 RxUnderflowCount
        {
            get
            {
                return rxUnderflowCount;
            }
            set
            {
                rxUnderflowCount = value;
            }
        }

        public UInt16 RxOverflowCount
        {
            get
            {
                return rxOverflowCount;
            }
            set
            {
                rxOverflowCount = value;
            }
        }

        public UInt16 RxDmaErrCount
        {
            get
            {
                return rxDmaErrCount;
            }
            set
            {
                rxDmaErrCount = value;
            }
        }

        public UInt16 RxGenErrCount
        {
            get
            {
                return rxGenErrCount;
            }
            set
            {
                rxGenErrCount = value;
            }
        }

        public UInt16 TxUnderflowCount
        {
            get
            {
                return txUnderflowCount;
            }
            set
            {
                txUnderflowCount = value;
            }
        }

        public UInt16 TxOverflowCount
        {
            get
            {
                return txOverflowCount;
            }
            set
            {
                txOverflowCount = value;
            }
        }

        public UInt16 TxDmaErrCount
        {
            get
            {
                return txDmaErrCount;
            }
            set
            {
                txDmaErrCount = value;
            }
        }

        public UInt16 TxGenErrCount
        {
            get
            {
                return txGenErrCount;
            }
            set
            {
                txGenErrCount = value;
            }
        }

        public UInt16 ResyncCount
        {
            get
            {
                return resyncCount;
            }
            set
            {
                resyncCount = value;
            }
        }

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// The number of bytes needed to hold the serialized version of this object.
        /// </summary>
        /// <exception cref="NotImplementedException"> If the struct is variable sized, this exception
        /// must be thrown.
        /// </exception>
        public int WireByteSize
        {
            // The prefix counts its own four bytes, so 4 plus nine two-byte counters gives 22.
            // Both pack paths write exactly this many bytes.
            get
            {
                // 4 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2;
                return 22;
            }
        }

        /// <summary>
        /// The size of this type of object on on serialization. If the w
        /// object is variable sized, false must be returned.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // The size is constant because every field has a fixed width, so callers can rely
                // on WireByteSize without looking at the values.
                return true;
            }
        }

        /// <summary>
        /// The Type class for this type of object. This is handy for
        /// casting and it's a convenient switch value. Programmers are
        /// too lazy to use some other identifiers.
        /// </summary>
        /// <returns>
        /// The detected .net type.
        /// </returns>
        public System.Type ValueType()
        {
            // Lets a caller holding only the interface switch on, or cast to, SportStats.
            return typeof(SportStats);
        }

        /// <summary>
        /// Returns a reference to the object that implements this
        /// interface.
        /// </summary>
        /// <returns>
        /// A IBAObjectClass interface for this object.
        /// </returns>
        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Starting at zero with the whole array as the limit means the record must begin at
            // byte 0. Bytes after the declared length are ignored.
            int __index = 0;
            // Suppress the length check oby passing __wireBytes.Length
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Reads advance this local cursor, so the caller's __index moves only once the whole
            // record is accepted and stays put on failure.
            int __currentIndex = __index;
            int __structSize = 0;

            bool __result = false;

            // Get the length of this struct
            if (__currentIndex + 4 <= __indexLimit)   //  (4 being the number of bytes of our length size value)
            {
                // The length prefix is big-endian: bytes 00 00 00 16 give 22. A first byte of 0x80
                // or higher makes the shifted int negative, and the size check below rejects it.
                __structSize = __wireBytes[__currentIndex++] << 24;
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++];

                if (__structSize > 4 && __index + __structSize <= __indexLimit) // (4 being the number of bytes of our length size value)
                {
                    // Narrowing the limit to this record's end keeps field reads from running into
                    // whatever follows it in a larger buffer.
                    __indexLimit = __index + __structSize;

                    // Each counter is read only if two bytes remain before the record end. When
                    // one does not fit, the record is accepted only if the cursor sits exactly on
                    // the end, and the unread counters keep their previous values. Example: a
                    // declared size of 6 sets only rxUnderflowCount and succeeds, while a size of
                    // 7 fails because one stray byte is left.
                    if (__currentIndex + 2 <= __indexLimit)
                    {
                        // High byte first: bytes 0x01 0x02 decode to 258.
                        rxUnderflowCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                        rxUnderflowCount |= (UInt16)(__wireBytes[__currentIndex++]);
                        if (__currentIndex + 2 <= __indexLimit)
                        {
                            rxOverflowCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                            rxOverflowCount |= (UInt16)(__wireBytes[__currentIndex++]);
                            if (__currentIndex + 2 <= __indexLimit)
                            {
                                rxDmaErrCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                rxDmaErrCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                if (__currentIndex + 2 <= __indexLimit)
                                {
                                    rxGenErrCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                    rxGenErrCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                    if (__currentIndex + 2 <= __indexLimit)
                                    {
                                        txUnderflowCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                        txUnderflowCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                        if (__currentIndex + 2 <= __indexLimit)
                                        {
                                            txOverflowCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                            txOverflowCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                            if (__currentIndex + 2 <= __indexLimit)
                                            {
                                                txDmaErrCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                                txDmaErrCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                                if (__currentIndex + 2 <= __indexLimit)
                                                {
                                                    txGenErrCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                                    txGenErrCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                                    if (__currentIndex + 2 <= __indexLimit)
                                                    {
                                                        resyncCount = (UInt16)(__wireBytes[__currentIndex++] << 8);
                                                        resyncCount |= (UInt16)(__wireBytes[__currentIndex++]);
                                                        // All nine counters have been read. Any extra bytes
                                                        // inside the declared size are skipped, because the
                                                        // index later advances by __structSize rather than
                                                        // by the bytes consumed.
                                                        __result = true;
                                                    }
                                                    else
                                                        __result = (__currentIndex == __indexLimit);
                                                }
                                                else
                                                    __result = (__currentIndex == __indexLimit);
                                            }
                                            else
                                                __result = (__currentIndex == __indexLimit);
                                        }
                                        else
                                            __result = (__currentIndex == __indexLimit);
                                    }
                                    else
                                        __result = (__currentIndex == __indexLimit);
                                }
                                else
                                    __result = (__currentIndex == __indexLimit);
                            }
                            else
                                __result = (__currentIndex == __indexLimit);
                        }
                        else
                            __result = (__currentIndex == __indexLimit);
                    }
                    else
                        __result = (__currentIndex == __indexLimit);
                }
            }
            // Nothing resets the counters on failure, so fields decoded before the failing check
            // keep their new values even though false is returned.
            if (__result == true)
            {
                __index = __index + __structSize;
            }

            return __result;
        }

   
        /// <summary>
        /// Serialize this object into a byte[] buffer.
        /// </summary>
        /// <returns>
        /// A byte[] buffer containing the serialized object.
        /// </returns>
        public byte[] PackWireBytes()
        {
            // The buffer is exactly WireByteSize (22) bytes, so the private overload fills it with
            // no slack.
            int __structSize = WireByteSize;
            byte[] __buffer = new byte[__structSize];

            int __index = 0;
            PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }



        /// <summary>
        /// Serialize this object into a supplied byte[] buffer at a
        /// specified position. Designed to accept read and write
        /// buffers to reduce memory copying.
        /// </summary>
        /// <param name="__destination">
        /// A reference to the byte[] buffer where the objects serialized
        /// will be written. It is assumed that the supplier of the output
        /// buffer has made any desired bounds test.
        /// </param>
        /// <param name="__index">
        /// A reference to an int value where the serialized data will be
        /// written to, and on return, the index for the next byte after
        /// the serialized object will be stored.
        /// Updated on successful return.
        /// </param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Writes 22 bytes starting at __index and leaves it just past them. A destination that
            // is too short raises IndexOutOfRangeException part way through, after some bytes have
            // already been written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        // Manage packing a fully sized structure.
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix is the size passed in, which both callers take from WireByteSize, so the
            // unpacker's range check later sees 22.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // Each counter goes out high byte first, mirroring the decode in UnpackWireBytes:
            // 0x1234 becomes 0x12 then 0x34.
            __destination[__index++] = (byte)((rxUnderflowCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((rxUnderflowCount) & 0xFF);
            __destination[__index++] = (byte)((rxOverflowCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((rxOverflowCount) & 0xFF);
            __destination[__index++] = (byte)((rxDmaErrCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((rxDmaErrCount) & 0xFF);
            __destination[__index++] = (byte)((rxGenErrCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((rxGenErrCount) & 0xFF);

            __destination[__index++] = (byte)((txUnderflowCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((txUnderflowCount) & 0xFF);
            __destination[__index++] = (byte)((txOverflowCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((txOverflowCount) & 0xFF);
            __destination[__index++] = (byte)((txDmaErrCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((txDmaErrCount) & 0xFF);
            __destination[__index++] = (byte)((txGenErrCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((txGenErrCount) & 0xFF);

            // resyncCount is last on the wire, so a shorter record that the unpacker accepts drops
            // this counter first.
            __destination[__index++] = (byte)((resyncCount >> 8) & 0xFF);
            __destination[__index++] = (byte)((resyncCount) & 0xFF);
        }


        #endregion
        #region IBAJsonClass Members

        /// <summary>
        /// Encodes the data value of this objct to a Json encoded object.
        /// </summary>
        public JsonNode ToJson()
        {
            // Keys are the field names and the values are JSON numbers. FromJson looks up these
            // same keys, so renaming one here breaks the round trip.
            return new JsonObject
            {
                ["rxUnderflowCount"] = rxUnderflowCount,
                ["rxOverflowCount"] = rxOverflowCount,
                ["rxDmaErrCount"] = rxDmaErrCount,
                ["rxGenErrCount"] = rxGenErrCount,
                ["txUnderflowCount"] = txUnderflowCount,
                ["txOverflowCount"] = txOverflowCount,
                ["txDmaErrCount"] = txDmaErrCount,
                ["txGenErrCount"] = txGenErrCount,
                ["resyncCount"] = resyncCount
            };
        }

        /// <summary>
        /// Populates the data value of this object from a Json encoded object.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Each key must be present and hold a number that fits a UInt16. Assignments run in
            // order, so if a later conversion throws, the counters assigned before it keep their
            // new values.
            rxUnderflowCount = (UInt16)jvalue["rxUnderflowCount"];
            rxOverflowCount = (UInt16)jvalue["rxOverflowCount"];
            rxDmaErrCount = (UInt16)jvalue["rxDmaErrCount"];
            rxGenErrCount = (UInt16)jvalue["rxGenErrCount"];
            txUnderflowCount = (UInt16)jvalue["txUnderflowCount"];
            txOverflowCount = (UInt16)jvalue["txOverflowCount"];
            txDmaErrCount = (UInt16)jvalue["txDmaErrCount"];
            txGenErrCount = (UInt16)jvalue["txGenErrCount"];
            resyncCount = (UInt16)jvalue["resyncCount"];

        }
        #endregion
   
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument returns false rather than throwing.
            if (__otherObj == null)
                return false;
    
            // This cast is unchecked, so passing any other IBAWireStructMarshalingClass type
            // throws InvalidCastException.
            SportStats __other = (SportStats)__otherObj;
    
            // Compares every counter in wire order and stops at the first difference. Because the
            // size is fixed, equal objects pack to identical bytes.
            if (this.rxUnderflowCount != __other.rxUnderflowCount)
               return false;

            if (this.rxOverflowCount != __other.rxOverflowCount)
               return false;

            if (this.rxDmaErrCount != __other.rxDmaErrCount)
               return false;

            if (this.rxGenErrCount != __other.rxGenErrCount)
               return false;

            if (this.txUnderflowCount != __other.txUnderflowCount)
               return false;

            if (this.txOverflowCount != __other.txOverflowCount)
               return false;

            if (this.txDmaErrCount != __other.txDmaErrCount)
               return false;

            if (this.txGenErrCount != __other.txGenErrCount)
               return false;

            if (this.resyncCount != __other.resyncCount)
               return false;
    
            return true;
    
        }
    }
}
