/*
 * Holds a nested StreamID and MacAddress plus eight scalar fields, and converts them to and from a
 * big-endian wire record and a JSON object. Packing writes a 4-byte size header, then calls each
 * nested object's own PackWireBytes, then writes the scalars in declaration order. Unpacking
 * narrows the input to the declared size and decodes the nested records first through their
 * UnpackWireBytes, so each one advances the shared index by its own declared size. JSON nests the
 * two objects' ToJson output under their field names and writes status by name.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AvbDefs
{
    public sealed class TalkerState : IBAWireStructMarshalingClass,
                                        IBAJsonClass,IBAObjectClass
    {
        /// <summary>
        /// The nested objects are created once and decoded into in place. Sid and
        /// DestinationAddress return these live instances and have no setters.
        /// </summary>
        private readonly StreamID sid;
        private readonly MacAddress destinationAddress;
        private UInt16 vlanId;
        private UInt16 maxFrameSize;
        private UInt16 maxIntervalFrames;
        private Byte dataFramePriority;
        private Boolean rank;
        private UInt32 accumulatedLatency;
        private UInt64 bridgeId;
        private TalkerStatusCode status;

        /// <summary>
        /// Unpacking overwrites only the fields it reaches, so a short wire record leaves the
        /// remaining fields at these defaults or at their earlier values.
        /// </summary>
        public TalkerState() 
        {
            sid = new StreamID();
            destinationAddress = new MacAddress();
            vlanId = 0;
            maxFrameSize = 0;
            maxIntervalFrames = 0;
            dataFramePriority = 0;
            rank = false;
            accumulatedLatency = 0;
            bridgeId = 0;
            status = TalkerStatusCode.e_TalkerStatusNone;
        }


        public StreamID Sid
        {
            get
            {
                return sid;
            }
        }

        public MacAddress DestinationAddress
        {
            get
            {
                return destinationAddress;
            }
        }

        public UInt16 VlanId
        {
            get
            {
                return vlanId;
            }
            set
            {
                this.vlanId = value;
            }
        }

        public UInt16 MaxFrameSize
        {
            get
            {
                return maxFrameSize;
            }
            set
            {
                this.maxFrameSize = value;
            }
        }

        public UInt16 MaxIntervalFrames
        {
            get
            {
                return maxIntervalFrames;
            }
            set
            {
                this.maxIntervalFrames = value;
            }
        }

        public Byte DataFramePriority
        {
            get
            {
                return dataFramePriority;
            }
            set
            {
                this.dataFramePriority = value;
            }
        }

        public Boolean Rank
        {
            get
            {
                return rank;
            }
            set
            {
                this.rank = value;
            }
        }

        public UInt32 AccumulatedLatency
        {
            get
            {
                return accumulatedLatency;
            }
            set
            {
                this.accumulatedLatency = value;
            }
        }

        public UInt64 BridgeId
        {
            get
            {
                return bridgeId;
            }
            set
            {
                this.bridgeId = value;
            }
        }

        public TalkerStatusCode Status
        {
            get
            {
                return status;
            }
            set
            {
                this.status = value;
            }
        }


        /// <summary>
        /// 53 counts the 4-byte header, the 12-byte StreamID record and 27 bytes of scalars
        /// (2+2+2+1+4+4+8+4). The packed output has this length only if destinationAddress packs to
        /// 10 bytes.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 53;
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
            return typeof(TalkerState);
        }

        public object AsValue()
        {
            return this;
        }

        #region Unpacking / Decoding Methods

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The declared size includes its own header, must be more than 4, and must fit within
        /// __indexLimit. __index advances by that size only on success, so trailing bytes beyond
        /// the known fields are skipped. After a failed decode __index is unchanged, but any fields
        /// already decoded keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __retval = __currentIndex + 4 <= __indexLimit;

            if (__retval)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                                __wireBytes[__currentIndex + 3];

                __currentIndex += 4;

                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __retval = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    __retval = __UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit);
                }
            }

            if (__retval)
            {
                __index = __index + __structSize;
            }
            return __retval;
        }

        #endregion


        #region Helper Methods

        /// <summary>
        /// Decodes in wire order. It returns true when the record ends exactly at a field boundary,
        /// leaving the remaining fields as they were, and returns false when the record ends inside
        /// a scalar. For example, a declared size of 16 holds only the 12-byte sid record, so
        /// decoding stops right after sid and succeeds.
        /// </summary>
        private bool __UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex == __indexLimit)
                return true;

            // The nested record gets the outer limit, so its own size header cannot carry it past
            // this record, and a failure inside it fails the whole decode.
            if (sid.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) != true)
                return false;
            if (__currentIndex == __indexLimit)
                return true;

            if (destinationAddress.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) != true)
                return false;
            // This test also covers a record that ends right after destinationAddress: when
            // __currentIndex equals the limit it returns true.
            if (__currentIndex + 2 > __indexLimit) return __currentIndex == __indexLimit;
            vlanId= (UInt16)(__wireBytes[__currentIndex] << 8 | 
                __wireBytes[__currentIndex+1]);
            __currentIndex += 2;
            if (__currentIndex + 2 > __indexLimit) return __currentIndex == __indexLimit;
            maxFrameSize= (UInt16)(__wireBytes[__currentIndex] << 8 | 
                __wireBytes[__currentIndex+1]);
            __currentIndex += 2;
            if (__currentIndex + 2 > __indexLimit) return __currentIndex == __indexLimit;
            maxIntervalFrames= (UInt16)(__wireBytes[__currentIndex] << 8 | 
                __wireBytes[__currentIndex+1]);
            __currentIndex += 2;
            // The one-byte priority is followed directly by rank's 4-byte slot, with no padding
            // between them.
            if (__currentIndex >= __indexLimit) return __currentIndex == __indexLimit;
            dataFramePriority = (Byte)(__wireBytes[__currentIndex++]);
            if (__currentIndex + 4 > __indexLimit) return __currentIndex == __indexLimit;
            // rank reads as true if any of its 4 bytes is nonzero; packing writes 0 or 1 in the
            // last byte.
            rank= (Boolean)((__wireBytes[__currentIndex] | 
                 __wireBytes[__currentIndex+1] | 
                 __wireBytes[__currentIndex+2] | 
                 __wireBytes[__currentIndex+3]) != 0);
            __currentIndex += 4;
            if (__currentIndex + 4 > __indexLimit) return __currentIndex == __indexLimit;
            accumulatedLatency= (UInt32)__wireBytes[__currentIndex] << 24 | 
                (UInt32)__wireBytes[__currentIndex+1] << 16 | 
                (UInt32)__wireBytes[__currentIndex+2] << 8 | 
                __wireBytes[__currentIndex+3];
            __currentIndex += 4;
            if (__currentIndex + 8 > __indexLimit) return __currentIndex == __indexLimit;
            bridgeId= (UInt64)__wireBytes[__currentIndex] << 56 | 
                (UInt64)__wireBytes[__currentIndex+1] << 48 | 
                (UInt64)__wireBytes[__currentIndex+2] << 40 | 
                (UInt64)__wireBytes[__currentIndex+3] << 32 | 
                (UInt64)__wireBytes[__currentIndex+4] << 24 | 
                (UInt64)__wireBytes[__currentIndex+5] << 16 | 
                (UInt64)__wireBytes[__currentIndex+6] << 8 | 
                __wireBytes[__currentIndex+7];
            __currentIndex += 8;
            if (__currentIndex + 4 > __indexLimit) return __currentIndex == __indexLimit;
            // The cast has no range check, so a number with no TalkerStatusCode name is kept as
            // is.
            status= (TalkerStatusCode)(__wireBytes[__currentIndex] << 24 | 
                __wireBytes[__currentIndex+1] << 16 | 
                __wireBytes[__currentIndex+2] << 8 | 
                __wireBytes[__currentIndex+3]);
            __currentIndex += 4;
            return true;
        }

        #endregion

        #region Packing / Encoding Methods

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes with no bounds checks, so the destination needs WireByteSize bytes free from
        /// __index. Each nested PackWireBytes writes its own size header and moves the shared
        /// __index past its record.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            sid.PackWireBytes(__destination, ref __index);
            destinationAddress.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(vlanId >> 8);
            __destination[__index++] = (byte)vlanId;
            __destination[__index++] = (byte)(maxFrameSize >> 8);
            __destination[__index++] = (byte)maxFrameSize;
            __destination[__index++] = (byte)(maxIntervalFrames >> 8);
            __destination[__index++] = (byte)maxIntervalFrames;
            __destination[__index++] = dataFramePriority;
            // Fills rank's 4-byte slot with three zero bytes, then 0 or 1.
            __destination[__index] = 0;
            __destination[__index+1] = 0;
            __destination[__index+2] = 0;
            __index += 3;
            __destination[__index++] = (byte)(rank == true ? 1 : 0);
            __destination[__index++] = (byte)(accumulatedLatency >> 24);
            __destination[__index++] = (byte)(accumulatedLatency >> 16);
            __destination[__index++] = (byte)(accumulatedLatency >> 8);
            __destination[__index++] = (byte)accumulatedLatency;
            // bridgeId goes out most significant byte first; for example, 0x0102030405060708
            // becomes the bytes 01 02 03 04 05 06 07 08.
            __destination[__index++] = (byte)(bridgeId >> 56);
            __destination[__index++] = (byte)(bridgeId >> 48);
            __destination[__index++] = (byte)(bridgeId >> 40);
            __destination[__index++] = (byte)(bridgeId >> 32);
            __destination[__index++] = (byte)(bridgeId >> 24);
            __destination[__index++] = (byte)(bridgeId >> 16);
            __destination[__index++] = (byte)(bridgeId >> 8);
            __destination[__index++] = (byte)bridgeId;
            __destination[__index++] = (byte)((int)status >>> 24);
            __destination[__index++] = (byte)((int)status >>> 16);
            __destination[__index++] = (byte)((int)status >>> 8);
            __destination[__index++] = (byte)status;
        }


        #endregion

        #region Packing Helper Methods

        #endregion // Packing Helper Methods

        #region Json Marshaling

        /// <summary>
        /// The nested objects serialize through their own ToJson. The 64-bit bridgeId is written as
        /// a JSON number, and status is written by name, or as its number if it has no name, which
        /// FromJson can parse back.
        /// </summary>
        public JsonNode ToJson()
        {
            var __retnode = new JsonObject();
            __retnode["sid"] = this.sid.ToJson();
            __retnode["destinationAddress"] = this.destinationAddress.ToJson();
            __retnode["vlanId"] = vlanId;
            __retnode["maxFrameSize"] = maxFrameSize;
            __retnode["maxIntervalFrames"] = maxIntervalFrames;
            __retnode["dataFramePriority"] = dataFramePriority;
            __retnode["rank"] = rank;
            __retnode["accumulatedLatency"] = accumulatedLatency;
            __retnode["bridgeId"] = bridgeId;
            __retnode["status"] = status.ToString();
            return __retnode;
        }

        /// <summary>
        /// Only dataFramePriority is optional: if its key is missing, the current value stays. The
        /// other keys are read unconditionally, and a missing status throws NullReferenceException
        /// at ToString. The nested objects are read first, so if a later key fails they are left
        /// already updated.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.sid.FromJson(jvalue["sid"]);
            this.destinationAddress.FromJson(jvalue["destinationAddress"]);
            vlanId = (UInt16)jvalue["vlanId"];
            maxFrameSize = (UInt16)jvalue["maxFrameSize"];
            maxIntervalFrames = (UInt16)jvalue["maxIntervalFrames"];
            if (jvalue["dataFramePriority"] != null)
                dataFramePriority = (Byte)jvalue["dataFramePriority"];
            rank = (Boolean)jvalue["rank"];
            accumulatedLatency = (UInt32)jvalue["accumulatedLatency"];
            bridgeId = (UInt64)jvalue["bridgeId"];
            status = (TalkerStatusCode)Enum.Parse(typeof(TalkerStatusCode),jvalue["status"].ToString());
        }

        #endregion // Json Marshaling

        #region JSON Helper Methods

        #endregion


        #region Object Class

        /// <summary>
        /// Returns false for null and throws InvalidCastException for any other non-null class.
        /// Otherwise it compares the nested objects through their own ValueEquals, then each
        /// scalar, and stops at the first mismatch.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            TalkerState __obj = (TalkerState)__otherObj;

            if (!sid.ValueEquals(__obj.sid))
                return false;
            if (!destinationAddress.ValueEquals(__obj.destinationAddress))
                return false;
            if (this.vlanId != __obj.vlanId)
                return false;
            if (this.maxFrameSize != __obj.maxFrameSize)
                return false;
            if (this.maxIntervalFrames != __obj.maxIntervalFrames)
                return false;
            if (this.dataFramePriority != __obj.dataFramePriority)
                return false;
            if (this.rank != __obj.rank)
                return false;
            if (this.accumulatedLatency != __obj.accumulatedLatency)
                return false;
            if (this.bridgeId != __obj.bridgeId)
                return false;
            if (status != __obj.status)
                return false;
            return true;
        }



        #endregion // Object Class

        #region Comparison Helper Methods

        #endregion // Comparison Helper Methods
    }
}
