/*
 * Holds an amplifier card's model description (card type, channel and wattage figures, supply
 * voltage, two ADC full-scale floats and a list of AmpOutputMapping entries) and converts it to
 * and from a length-prefixed, big-endian wire format and a JSON object. Packing writes a 4-byte
 * total size, seven 4-byte fields, then a 4-byte mapping count followed by each mapping's own
 * packed bytes. Unpacking reads the same layout, bounds every read by the size header and hands
 * each mapping to AmpOutputMapping.UnpackWireBytes. ValueEquals compares field by field and then
 * the two mapping lists in order.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    // The AmpModel struct is the data from the Abyss amp model file.
    public sealed class AmpModel : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        #region Fields

        /// <summary>
        /// Fields are packed in declaration order, each as four bytes; the two floats are carried
        /// as their IEEE single-precision bit patterns.
        /// </summary>
        private InternalHWTypes.CardType cardType;
        private uint channelCount;
        private uint wattsPerChannel;
        private uint totalWatts;
        private uint powerSupplyVolts;
        private float aDCCurrentFS;
        private float aDCVoltageFS;
        /// <summary>
        /// Readonly, so the same list instance lives for the object's lifetime; UnpackWireBytes and
        /// FromJson add to it rather than replacing it.
        /// </summary>
        private readonly List<AmpOutputMapping> outputMappings;
        #endregion


        #region Constructors

        /// <summary>
        /// Starts every number at zero with an empty mapping list; the card type stays
        /// INVALID_CARDTYPE until it is set or decoded.
        /// </summary>
        public AmpModel() // Instantiate a default structure.
        {
            this.cardType = InternalHWTypes.CardType.INVALID_CARDTYPE;
            this.channelCount = 0;
            this.wattsPerChannel = 0;
            this.totalWatts = 0;
            this.powerSupplyVolts = 0;
            this.aDCCurrentFS = 0;
            this.aDCVoltageFS = 0;
            this.outputMappings = new List<AmpOutputMapping>();
        }
        #endregion

        #region Properties

        public InternalHWTypes.CardType CardType
        {
            get
            {
                return this.cardType;
            }
            set
            {
                this.cardType = value;
            }
        }
        public uint ChannelCount
        {
            get
            {
                return this.channelCount;
            }
            set
            {
                this.channelCount = value;
            }
        }
        public uint WattsPerChannel
        {
            get
            {
                return this.wattsPerChannel;
            }
            set
            {
                this.wattsPerChannel = value;
            }
        }
        public uint TotalWatts
        {
            get
            {
                return this.totalWatts;
            }
            set
            {
                this.totalWatts = value;
            }
        }
        public uint PowerSupplyVolts
        {
            get
            {
                return this.powerSupplyVolts;
            }
            set
            {
                this.powerSupplyVolts = value;
            }
        }
        public float ADCCurrentFS
        {
            get
            {
                return this.aDCCurrentFS;
            }
            set
            {
                this.aDCCurrentFS = value;
            }
        }
        public float ADCVoltageFS
        {
            get
            {
                return this.aDCVoltageFS;
            }
            set
            {
                this.aDCVoltageFS = value;
            }
        }
        /// <summary>
        /// Getter-only and returns the live list, so callers add or remove mappings on it directly;
        /// each change alters WireByteSize and what PackWireBytes emits.
        /// </summary>
        public List<AmpOutputMapping> OutputMappings
        {
            get
            {
                return this.outputMappings;
            }
        }
        #endregion

        #region Methods

        // Declare wireByteSize for marshaling the struct.
        public int WireByteSize
        {
            // 32 covers the 4-byte size header plus seven 4-byte fields; the mapping sequence adds
            // a 4-byte count and 24 bytes per AmpOutputMapping. Example: two mappings give 32 + 4
            // + 48 = 84.
            get
            {
                // Add up for each element. 
                int wireSize = 32;
                // The wire size of the outputMappings list is the count times the wire size of the element plus
                // 4 bytes for a count of the sequence.
                wireSize += 4 + (this.outputMappings.Count * 24);
                return wireSize;
            }
        }

        // SizeIsConstant is true if it can be proven that the sizes of the elements is constant.
        public bool SizeIsConstant
        {
            // Always false because the packed length grows with the number of output mappings.
            get
            {
                return false;
            }
        }

        // ValueType returns a type of the structure.  This is for the enumeration of types for encoding discovered types.
        public Type ValueType()
        {
            return typeof(AmpModel);
        }

        // This method returns an Object of the struct as C# requires it for polymorthism.  
        // This means that there is no need to cast to an AmpModel.
        public object AsValue()
        {
            return this;
        }

        // This method reads a byte buffer into this struct.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Treats the whole array as one struct starting at offset 0; the result is false when
            // the buffer is shorter than the size header claims.
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        // This method reads a byte buffer at a possibly differing starting position.
        // A struct that ends exactly at the limit before all elements are read is accepted.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Reads advance a local copy, so the caller's index only moves when the struct decodes
            // as valid.
            int currentIndex = __index;
            int structSize = 0;
            bool valid = false;

            if (currentIndex + 4 <= __indexLimit)
            {
                // The header is the struct's total length including these four bytes, read most
                // significant byte first into a signed int; a first byte of 0x80 or more yields a
                // negative value, which the next check rejects.
                structSize =
                    (__wireBytes[currentIndex++] << 24) |
                    (__wireBytes[currentIndex++] << 16) |
                    (__wireBytes[currentIndex++] << 8) |
                    (__wireBytes[currentIndex++]);
                // The do/while(false) block lets every stop condition break to the single exit
                // that decides whether to advance __index.
                do
                {
                    // A size of four or less holds no fields, and a size running past the caller's
                    // limit cannot fit; both leave valid false with no field changed.
                    if (structSize <= 4 || __index + structSize > __indexLimit)
                    {
                        break;
                    }
                    // From here reads are bounded by the end this struct declares, not by the
                    // caller's limit, so a nested mapping cannot read past its parent.
                    __indexLimit = __index + structSize;
                    // Each field is guarded the same way: if fewer than four bytes remain,
                    // decoding stops and succeeds only when the struct ended exactly here, leaving
                    // later fields with their previous values. Example: a header of 12 carries
                    // only cardType and channelCount.
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    // The integer is cast straight to the enum, so a value with no named CardType
                    // member is stored as is.
                    this.cardType = (InternalHWTypes.CardType)(((Int32)__wireBytes[currentIndex++] << 24) |
                        (((Int32)__wireBytes[currentIndex++]) << 16) |
                        (((Int32)__wireBytes[currentIndex++]) << 8) |
                        (__wireBytes[currentIndex++]));
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.channelCount = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.wattsPerChannel = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.totalWatts = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.powerSupplyVolts = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    // Wire bytes arrive most significant first and are reversed into the scratch
                    // array before BitConverter.ToSingle reads them in host byte order.
                    byte[] scratchFloat0 = new byte[4] { 0, 0, 0, 0 };
                    scratchFloat0[3] = __wireBytes[currentIndex++];
                    scratchFloat0[2] = __wireBytes[currentIndex++];
                    scratchFloat0[1] = __wireBytes[currentIndex++];
                    scratchFloat0[0] = __wireBytes[currentIndex++];
                    this.aDCCurrentFS = (float)(BitConverter.ToSingle(scratchFloat0, 0));
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    byte[] scratchFloat1 = new byte[4] { 0, 0, 0, 0 };
                    scratchFloat1[3] = __wireBytes[currentIndex++];
                    scratchFloat1[2] = __wireBytes[currentIndex++];
                    scratchFloat1[1] = __wireBytes[currentIndex++];
                    scratchFloat1[0] = __wireBytes[currentIndex++];
                    this.aDCVoltageFS = (float)(BitConverter.ToSingle(scratchFloat1, 0));
                    // A struct that ends right after the fixed fields is valid with no mapping
                    // data; any byte left over makes the sequence mandatory.
                    if (currentIndex == __indexLimit)
                    {
                        valid = true;
                        break;
                    }
                    // Decoded mappings are appended to the existing outputMappings list, which is
                    // not cleared beforehand.
                    valid = this.__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, outputMappings);
                } while (false);
            }
            if (valid)
            {
                // The index advances by the declared size, not by the bytes consumed, so any
                // trailing bytes inside the struct are skipped.
                __index += structSize;
            }
            return valid;
        }

        // This method serializes a struct into a byte buffer for transmission.
        public byte[] PackWireBytes()
        {
            // The buffer is sized exactly by WireByteSize, so the packed output fills it
            // completely.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            int index = 0;
            PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        // This method serializes a struct into a byte buffer for transmission.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller's buffer must have WireByteSize bytes free from __index; nothing checks
            // this, and an array too short raises IndexOutOfRangeException.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /* Use this method to serialize with an index and a wire size.  This is
         * used when testing for constant encoding so that we aren't computing 
         * the length of each struct in the description.
        */
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size header is written first so the reader can bound the struct; every integer
            // follows most significant byte first, matching UnpackWireBytes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)((Int32)this.cardType >> 24);
            __destination[__index++] = (byte)((Int32)this.cardType >> 16);
            __destination[__index++] = (byte)((Int32)this.cardType >> 8);
            __destination[__index++] = (byte)((Int32)this.cardType);
            __destination[__index++] = (byte)(this.channelCount >> 24);
            __destination[__index++] = (byte)(this.channelCount >> 16);
            __destination[__index++] = (byte)(this.channelCount >> 8);
            __destination[__index++] = (byte)(this.channelCount);
            __destination[__index++] = (byte)(this.wattsPerChannel >> 24);
            __destination[__index++] = (byte)(this.wattsPerChannel >> 16);
            __destination[__index++] = (byte)(this.wattsPerChannel >> 8);
            __destination[__index++] = (byte)(this.wattsPerChannel);
            __destination[__index++] = (byte)(this.totalWatts >> 24);
            __destination[__index++] = (byte)(this.totalWatts >> 16);
            __destination[__index++] = (byte)(this.totalWatts >> 8);
            __destination[__index++] = (byte)(this.totalWatts);
            __destination[__index++] = (byte)(this.powerSupplyVolts >> 24);
            __destination[__index++] = (byte)(this.powerSupplyVolts >> 16);
            __destination[__index++] = (byte)(this.powerSupplyVolts >> 8);
            __destination[__index++] = (byte)(this.powerSupplyVolts);
            // Writing index 3 down to 0 of the host-order bytes mirrors the reversal in
            // UnpackWireBytes, so a float round-trips on the same host.
            byte[] floatToBytes0 = BitConverter.GetBytes(this.aDCCurrentFS);
            __destination[__index++] = floatToBytes0[3];
            __destination[__index++] = floatToBytes0[2];
            __destination[__index++] = floatToBytes0[1];
            __destination[__index++] = floatToBytes0[0];
            byte[] floatToBytes1 = BitConverter.GetBytes(this.aDCVoltageFS);
            __destination[__index++] = floatToBytes1[3];
            __destination[__index++] = floatToBytes1[2];
            __destination[__index++] = floatToBytes1[1];
            __destination[__index++] = floatToBytes1[0];

            // The mapping count and each mapping's packed bytes follow the fixed fields, filling
            // the 4 + 24-per-entry part counted in WireByteSize.
            this.__PackHelper1(outputMappings, __destination, ref __index);
        }

        // This handles encoding to a Json Stream.
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // cardType is written as its enum name rather than its number; the mapping list
            // becomes a JSON array of each entry's own object.
            var jvalue = new System.Text.Json.Nodes.JsonObject {
                {"cardType", this.cardType.ToString()},
                {"channelCount", channelCount},
                {"wattsPerChannel", wattsPerChannel},
                {"totalWatts", totalWatts},
                {"powerSupplyVolts", powerSupplyVolts},
                {"aDCCurrentFS", aDCCurrentFS},
                {"aDCVoltageFS", aDCVoltageFS},
                {"outputMappings", this.__ToJsonHelper1(this.outputMappings) }
            };
            return jvalue;
        }

        // This handles decoding from a Json Stream.
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // cardType is parsed back from its text with Enum.Parse, the inverse of the ToString
            // used in ToJson; mappings are appended to the existing list rather than replacing it.
            this.cardType = System.Enum.Parse<InternalHWTypes.CardType>(jvalue["cardType"].ToString());
            channelCount = (UInt32)jvalue["channelCount"];
            wattsPerChannel = (UInt32)jvalue["wattsPerChannel"];
            totalWatts = (UInt32)jvalue["totalWatts"];
            powerSupplyVolts = (UInt32)jvalue["powerSupplyVolts"];
            aDCCurrentFS = (float)(float)jvalue["aDCCurrentFS"];
            aDCVoltageFS = (float)(float)jvalue["aDCVoltageFS"];
            this.__FromJsonHelper1(jvalue["outputMappings"], this.outputMappings);
        }

        /// <summary>
        /// Builds the JSON array in list order so FromJson restores the mappings in the same order.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<AmpOutputMapping> __member)
        {
            var jsonList = new System.Text.Json.Nodes.JsonArray();
            foreach (AmpOutputMapping __any in __member)
                jsonList.Add(__any.ToJson());
            return jsonList;
        }

        /// <summary>
        /// The node is cast to JsonArray, so outputMappings must be a JSON array; each entry
        /// becomes a new AmpOutputMapping added to the end of the list.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<AmpOutputMapping> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __jentry in ((System.Text.Json.Nodes.JsonArray)jvalue))
            {
                var __entry = new AmpOutputMapping();
                __entry.FromJson(__jentry);
                __l.Add(__entry);
            }
        }

        // This handles compairing for mutual agreement for an IBAAttribute.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument compares unequal rather than throwing.
            if (__otherObj == null)
                return false;
            // The explicit cast throws InvalidCastException if the argument is some other
            // IBAWireStructMarshalingClass.
            AmpModel __other = (AmpModel)__otherObj;

            if (this.cardType != __other.cardType)
            {
                return false;
            }
            if (this.channelCount != __other.channelCount)
            {
                return false;
            }
            if (this.wattsPerChannel != __other.wattsPerChannel)
            {
                return false;
            }
            if (this.totalWatts != __other.totalWatts)
            {
                return false;
            }
            if (this.powerSupplyVolts != __other.powerSupplyVolts)
            {
                return false;
            }
            // Floats are compared with !=, so a NaN in either ADC field makes the models unequal,
            // even when compared with itself.
            if (this.aDCCurrentFS != __other.aDCCurrentFS)
            {
                return false;
            }
            if (this.aDCVoltageFS != __other.aDCVoltageFS)
            {
                return false;
            }
            // Mappings must match in count and, position by position, in value.
            if (!this.__CompareHelper1(outputMappings, __other.outputMappings))
                return false;
            return true;
        }
        // Sequence unpack routine for outputMappings
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmpOutputMapping> __sequenceList)
        {
            // Having bytes past the fixed fields but not a full 4-byte count makes the whole
            // struct invalid.
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }
            // The count is read big-endian as unsigned; it is not checked against the remaining
            // space, so the per-entry checks below are what stop the loop early.
            UInt32 __parseLen = (UInt32)(__wireBytes[__currentIndex++] << 24 |
                                __wireBytes[__currentIndex++] << 16 |
                                __wireBytes[__currentIndex++] << 8 |
                                __wireBytes[__currentIndex++]);
            // Each entry is read from where the previous one ended, so the per-entry size headers
            // chain the mappings together.
            for (int __i = 0; __i < (long)__parseLen; __i++)
            {
                var tempMember = new AmpOutputMapping();
                // Running out of bytes before the declared count is reached fails the sequence,
                // unlike a truncated fixed field.
                if (__currentIndex == __indexLimit)
                    return false;
                // A failed entry aborts the sequence, though entries already added stay in the
                // list.
                if (!tempMember.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    return false;
                __sequenceList.Add(tempMember);
            }
            return true;
        }

        // Sequence packbytes routine for outputMappings
        private void __PackHelper1(List<AmpOutputMapping> __member, byte[] __destination, ref int __index)
        {
            // The count is written as four big-endian bytes from the list's Count, which the
            // unpacker reads back as the loop bound.
            int sequenceCount = __member.Count;
            __destination[__index++] = (byte)(sequenceCount >> 24);
            __destination[__index++] = (byte)(sequenceCount >> 16);
            __destination[__index++] = (byte)(sequenceCount >> 8);
            __destination[__index++] = (byte)(sequenceCount);
            foreach (AmpOutputMapping __any in __member)
            {
                __any.PackWireBytes(__destination, ref __index);
            }
        }

        // Sequence compare routine for outputMappings
        private bool __CompareHelper1(IEnumerable<AmpOutputMapping> __item1,
                                                             IEnumerable<AmpOutputMapping> __item2)
        {
            // Walks both sequences in lock step; the enumerators are disposed in finally even on
            // an early return.
            var __enumerator1 = __item1.GetEnumerator();
            var __enumerator2 = __item2.GetEnumerator();
            try
            {
                // Check all of list1 against list2.
                while (__enumerator1.MoveNext())
                {
                    // If list 2 has ended, the result is false.
                    if (!__enumerator2.MoveNext())
                        return false;
                    // Entries are compared by ValueEquals, not by reference.
                    if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                        return false;
                }
                // If they are the same length, we have made it this far and item2 should be at the end.
                return __enumerator2.MoveNext() == false;
            }
            finally
            {
                __enumerator1.Dispose();
                __enumerator2.Dispose();
            }
        }
        #endregion
    }
}
