/*
 * Defines a record that converts between a typed object, a big-endian binary wire layout and a
 * JSON object. The record holds eleven fixed fields, a name string and three child lists. On the
 * wire it is a 4-byte total length, then the fields in declaration order, then the string with a
 * length prefix and a trailing zero byte, then each list as a 4-byte count followed by its
 * elements. WireByteSize must match what PackWireBytes writes, because the packer sizes its buffer
 * and writes its length prefix from it. Unpacking and FromJson fill the existing object in place,
 * and the child lists are appended to rather than replaced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WildcardInterface
{
    /// <summary>
    /// Each child element packs, unpacks, converts to JSON and compares itself through its own
    /// methods of the same names, so this class only frames the lists and walks them.
    /// </summary>
    public sealed class DSPTaskClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The field order here is the order in which the fields are written to and read from the
        /// wire, so reordering fields here does not change the wire layout unless both the pack and
        /// unpack sequences change with it.
        /// </summary>
        private UInt32 cardIndex;
        private UInt32 dspIndex;
        /// <summary>
        /// type, inputOffset and outputOffset are signed, and they make a two's-complement round
        /// trip through the same four-byte big-endian form as the unsigned fields.
        /// </summary>
        private Int32 type;
        private string typeName;
        private UInt32 numInputs;
        private UInt32 numOutputs;
        private UInt32 scheduleIndex;
        private UInt32 cycles;
        private Int32 inputOffset;
        private Int32 outputOffset;
        private UInt32 handle;
        /// <summary>
        /// The list references are readonly and are created once in the constructor, so every
        /// reader, writer and property shares the same three instances for the life of the object.
        /// </summary>
        private readonly List<DSPCreationDataClass> dSPCreationData;
        private readonly List<DSPTaskInputClass> dSPTaskInput;
        private readonly List<DSPTaskOutputClass> dSPTaskOutput;

        /// <summary>
        /// Starting with empty lists rather than null lets WireByteSize, PackWireBytes, ToJson and
        /// ValueEquals iterate without null checks, and an untouched object packs each list as a
        /// zero count.
        /// </summary>
        public DSPTaskClass()
        {
            cardIndex = 0;
            dspIndex = 0;
            type = 0;
            typeName = String.Empty;
            numInputs = 0;
            numOutputs = 0;
            scheduleIndex = 0;
            cycles = 0;
            inputOffset = 0;
            outputOffset = 0;
            handle = 0;
            dSPCreationData = new List<DSPCreationDataClass>();
            dSPTaskInput = new List<DSPTaskInputClass>();
            dSPTaskOutput = new List<DSPTaskOutputClass>();
        }

        public UInt32 CardIndex
        {
            get { return cardIndex; }
            set { cardIndex = value; }
        }

        public UInt32 DspIndex
        {
            get { return dspIndex; }
            set { dspIndex = value; }
        }

        public Int32 Type
        {
            get { return type; }
            set { type = value; }
        }

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        public UInt32 NumInputs
        {
            get { return numInputs; }
            set { numInputs = value; }
        }

        public UInt32 NumOutputs
        {
            get { return numOutputs; }
            set { numOutputs = value; }
        }

        public UInt32 ScheduleIndex
        {
            get { return scheduleIndex; }
            set { scheduleIndex = value; }
        }

        public UInt32 Cycles
        {
            get { return cycles; }
            set { cycles = value; }
        }

        public Int32 InputOffset
        {
            get { return inputOffset; }
            set { inputOffset = value; }
        }

        public Int32 OutputOffset
        {
            get { return outputOffset; }
            set { outputOffset = value; }
        }

        public UInt32 Handle
        {
            get { return handle; }
            set { handle = value; }
        }

        /// <summary>
        /// The list properties have getters only, so callers add or remove elements on the returned
        /// list in place, and the next WireByteSize or PackWireBytes call reflects those changes.
        /// </summary>
        public List<DSPCreationDataClass> DSPCreationData
        {
            get { return dSPCreationData; }
        }

        public List<DSPTaskInputClass> DSPTaskInput
        {
            get { return dSPTaskInput; }
        }

        public List<DSPTaskOutputClass> DSPTaskOutput
        {
            get { return dSPTaskOutput; }
        }

        /// <summary>
        /// The total includes the 4-byte length prefix itself. Example: typeName "AB" with all
        /// lists empty gives 8 + 4 + 4 + (4 + 2 + 1) + 7×4 + 4 + 4 + 4 = 63 bytes, and 63 is also
        /// the value written into the prefix.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int len;

                len = 4 + 4;
                len += 4;
                len += 4;
                // The size is computed from the UTF-8 byte count and not from the character count,
                // so a two-byte character such as "é" adds 2, plus 1 for the zero terminator and 4
                // for the length.
                len += 4 + Encoding.UTF8.GetBytes(typeName).Length + 1;
                len += 4;
                len += 4;
                len += 4;
                len += 4;
                len += 4;
                len += 4;
                len += 4;

                len += __MemberSizeHelper1(dSPCreationData);
                // Input and output elements are each counted as a fixed 12 bytes, while
                // creation-data elements are summed one by one from their own WireByteSize.
                len += 4 + ((int)(dSPTaskInput.Count))* 12;
                len += 4 + ((int)(dSPTaskOutput.Count))* 12;

                return len;
            }
        }

        /// <summary>
        /// The result is false because the string and the three lists make the encoded length vary
        /// from one instance to the next.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(DSPTaskClass);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// This overload parses from the start of the array and uses the whole array length as the
        /// limit, and it discards the final position.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int idx = 0;

            return UnpackWireBytes(__wireBytes, ref idx, __wireBytes.Length); 
        }

        /// <summary>
        /// The result is true only if a complete record was read. On success __index advances by
        /// the declared length, and on failure __index is left unchanged, although fields may
        /// already have been overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            bool __rc = true;
            UInt32 structLen = 0;

            if (__currentIndex + 4 > __indexLimit)
                return false;

            structLen = ((uint)__wireBytes[__currentIndex++] << 24);
            structLen |= ((uint)__wireBytes[__currentIndex++] << 16);
            structLen |= ((uint)__wireBytes[__currentIndex++] << 8);
            structLen |= ((uint)__wireBytes[__currentIndex++]);

            // A declared length of 4 or less cannot hold any field beyond the prefix, and a length
            // that runs past the limit means the record is cut off, so both are rejected before
            // any field is touched.
            if (structLen <= 4 || __index + structLen > __indexLimit)
                return false;

            // Narrowing the limit to this record's own end stops the member and child parsers from
            // reading into whatever follows in the buffer.
            __indexLimit = __index + (int)structLen;

            __rc = __UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit);

            if (__rc)
            {
                // Advancing by the declared length rather than by __currentIndex skips any
                // trailing bytes that the member reader did not consume, so the next record starts
                // at the right offset.
                __index += ((int)structLen); // return the incremented index value
            }
            return __rc;
        }

        /// <summary>
        /// If the data ends exactly at a field boundary, this returns true and leaves the remaining
        /// fields and lists at their current values. If it ends partway into a 4-byte field, it
        /// returns false.
        /// </summary>
        bool __UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            cardIndex = ((uint)__wireBytes[__currentIndex++] << 24);
            cardIndex |= ((uint)__wireBytes[__currentIndex++] << 16);
            cardIndex |= ((uint)__wireBytes[__currentIndex++] << 8);
            cardIndex |= ((uint)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            dspIndex = ((uint)__wireBytes[__currentIndex++] << 24);
            dspIndex |= ((uint)__wireBytes[__currentIndex++] << 16);
            dspIndex |= ((uint)__wireBytes[__currentIndex++] << 8);
            dspIndex |= ((uint)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            // Example: the bytes FF FF FF FE shift into int as FF000000 | FF0000 | FF00 | FE,
            // which gives -2, the same value that the packer wrote.
            type = ((int)__wireBytes[__currentIndex++] << 24);
            type |= ((int)__wireBytes[__currentIndex++] << 16);
            type |= ((int)__wireBytes[__currentIndex++] << 8);
            type |= ((int)__wireBytes[__currentIndex++]);

            // extract length of encoded string variable

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            UInt32 __strLen = ((uint)__wireBytes[__currentIndex++] << 24);

            __strLen |= ((uint)__wireBytes[__currentIndex++] << 16);
            __strLen |= ((uint)__wireBytes[__currentIndex++] << 8);
            __strLen |= ((uint)__wireBytes[__currentIndex++]);

            // The string length counts the zero terminator, so "AB" arrives as length 3 followed
            // by 41 42 00, and the whole span must fit before this record's end.
            if (__currentIndex + __strLen > __indexLimit)
                return false;

            // The final byte is the terminator and is excluded from decoding, and a length of 0 or
            // 1 gives an empty name.
            if (__strLen > 1)
            {
                typeName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)((uint)__strLen - 1));
            }
            else
            {
                typeName = String.Empty;
            }

            // The cursor skips the full declared length, terminator included, whichever branch
            // ran.
            __currentIndex += (int)__strLen;

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            numInputs = ((uint)__wireBytes[__currentIndex++] << 24);
            numInputs |= ((uint)__wireBytes[__currentIndex++] << 16);
            numInputs |= ((uint)__wireBytes[__currentIndex++] << 8);
            numInputs |= ((uint)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            numOutputs = ((uint)__wireBytes[__currentIndex++] << 24);
            numOutputs |= ((uint)__wireBytes[__currentIndex++] << 16);
            numOutputs |= ((uint)__wireBytes[__currentIndex++] << 8);
            numOutputs |= ((uint)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            scheduleIndex = ((uint)__wireBytes[__currentIndex++] << 24);
            scheduleIndex |= ((uint)__wireBytes[__currentIndex++] << 16);
            scheduleIndex |= ((uint)__wireBytes[__currentIndex++] << 8);
            scheduleIndex |= ((uint)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            cycles = ((uint)__wireBytes[__currentIndex++] << 24);
            cycles |= ((uint)__wireBytes[__currentIndex++] << 16);
            cycles |= ((uint)__wireBytes[__currentIndex++] << 8);
            cycles |= ((uint)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            inputOffset = ((int)__wireBytes[__currentIndex++] << 24);
            inputOffset |= ((int)__wireBytes[__currentIndex++] << 16);
            inputOffset |= ((int)__wireBytes[__currentIndex++] << 8);
            inputOffset |= ((int)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            outputOffset = ((int)__wireBytes[__currentIndex++] << 24);
            outputOffset |= ((int)__wireBytes[__currentIndex++] << 16);
            outputOffset |= ((int)__wireBytes[__currentIndex++] << 8);
            outputOffset |= ((int)__wireBytes[__currentIndex++]);

            if (__currentIndex + 4 > __indexLimit)
            {
                 return (__currentIndex == __indexLimit);
            }

            handle = ((uint)__wireBytes[__currentIndex++] << 24);
            handle |= ((uint)__wireBytes[__currentIndex++] << 16);
            handle |= ((uint)__wireBytes[__currentIndex++] << 8);
            handle |= ((uint)__wireBytes[__currentIndex++]);

            // Each list may be absent from a shorter record, but once its 4-byte count has begun
            // it must be complete, because the helpers return false on a short count.
            if (__currentIndex == __indexLimit)
                return true;

            // Parsed elements are appended to the existing lists, so unpacking into an object that
            // already holds elements keeps the old elements ahead of the new ones.
            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, dSPCreationData))
                return false;

            if (__currentIndex == __indexLimit)
                return true;

            if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, dSPTaskInput))
                return false;

            if (__currentIndex == __indexLimit)
                return true;

            if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, dSPTaskOutput))
                return false;

            return true;
        }

        /// <summary>
        /// The array is sized from WireByteSize, so the packed output exactly fills it and the
        /// final index equals its length.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireByteCount = WireByteSize;
            byte[] __wireBytes = new byte[__wireByteCount];
            int idx = 0;

            PackWireBytes(__wireBytes, ref idx, __wireByteCount);

            return __wireBytes;
        }

        /// <summary>
        /// The caller's buffer must have at least WireByteSize bytes free from __index onward,
        /// otherwise the writes throw IndexOutOfRangeException. On return __index points just past
        /// this record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize is written as the prefix and is not checked against the bytes that follow,
        /// so it must be the same WireByteSize value that the callers pass.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // encode length for DSPTaskClass structure

            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize) & 0xFF);


            __destination[__index++] = (byte)((cardIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((cardIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((cardIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)((cardIndex) & 0xFF);


            __destination[__index++] = (byte)((dspIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((dspIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((dspIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)((dspIndex) & 0xFF);


            // Shifting a negative int is arithmetic, and masking with 0xFF keeps only each byte,
            // so -2 is written as FF FF FF FE.
            __destination[__index++] = (byte)((type >> 24) & 0xFF);
            __destination[__index++] = (byte)((type >> 16) & 0xFF);
            __destination[__index++] = (byte)((type >> 8) & 0xFF);
            __destination[__index++] = (byte)((type) & 0xFF);


            byte[] __stringBytesTypeName = Encoding.UTF8.GetBytes(typeName);
            // The +1 reserves space for the zero terminator written after the bytes, which matches
            // the unpacker's rule that the final byte is not text.
            int __typeNameLen = __stringBytesTypeName.Length+1;

            __destination[__index++] = (byte)((__typeNameLen >> 24) & 0xFF);
            __destination[__index++] = (byte)((__typeNameLen >> 16) & 0xFF);
            __destination[__index++] = (byte)((__typeNameLen >> 8) & 0xFF);
            __destination[__index++] = (byte)((__typeNameLen) & 0xFF);


            __stringBytesTypeName.CopyTo(__destination, __index);

            __index += __stringBytesTypeName.Length;

            __destination[__index++] = (byte)0;//null termination

            __destination[__index++] = (byte)((numInputs >> 24) & 0xFF);
            __destination[__index++] = (byte)((numInputs >> 16) & 0xFF);
            __destination[__index++] = (byte)((numInputs >> 8) & 0xFF);
            __destination[__index++] = (byte)((numInputs) & 0xFF);


            __destination[__index++] = (byte)((numOutputs >> 24) & 0xFF);
            __destination[__index++] = (byte)((numOutputs >> 16) & 0xFF);
            __destination[__index++] = (byte)((numOutputs >> 8) & 0xFF);
            __destination[__index++] = (byte)((numOutputs) & 0xFF);


            __destination[__index++] = (byte)((scheduleIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((scheduleIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((scheduleIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)((scheduleIndex) & 0xFF);


            __destination[__index++] = (byte)((cycles >> 24) & 0xFF);
            __destination[__index++] = (byte)((cycles >> 16) & 0xFF);
            __destination[__index++] = (byte)((cycles >> 8) & 0xFF);
            __destination[__index++] = (byte)((cycles) & 0xFF);


            __destination[__index++] = (byte)((inputOffset >> 24) & 0xFF);
            __destination[__index++] = (byte)((inputOffset >> 16) & 0xFF);
            __destination[__index++] = (byte)((inputOffset >> 8) & 0xFF);
            __destination[__index++] = (byte)((inputOffset) & 0xFF);


            __destination[__index++] = (byte)((outputOffset >> 24) & 0xFF);
            __destination[__index++] = (byte)((outputOffset >> 16) & 0xFF);
            __destination[__index++] = (byte)((outputOffset >> 8) & 0xFF);
            __destination[__index++] = (byte)((outputOffset) & 0xFF);


            __destination[__index++] = (byte)((handle >> 24) & 0xFF);
            __destination[__index++] = (byte)((handle >> 16) & 0xFF);
            __destination[__index++] = (byte)((handle >> 8) & 0xFF);
            __destination[__index++] = (byte)((handle) & 0xFF);


            // Each list is written as a 4-byte element count followed by its elements in list
            // order, the same framing that the unpack helpers expect.
            __PackHelper1(dSPCreationData, __destination, ref __index);

            __PackHelper2(dSPTaskInput, __destination, ref __index);

            __PackHelper3(dSPTaskOutput, __destination, ref __index);

        }

        /// <summary>
        /// The field values become JSON numbers and a string, and each list becomes an array of its
        /// elements' own ToJson output, with key names that match FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "cardIndex", cardIndex },
                { "dspIndex", dspIndex },
                { "type", type },
                { "typeName", typeName },
                { "numInputs", numInputs },
                { "numOutputs", numOutputs },
                { "scheduleIndex", scheduleIndex },
                { "cycles", cycles },
                { "inputOffset", inputOffset },
                { "outputOffset", outputOffset },
                { "handle", handle },
                { "dSPCreationData", __ToJsonHelper1(dSPCreationData) },
                { "dSPTaskInput", __ToJsonHelper2(dSPTaskInput) },
                { "dSPTaskOutput", __ToJsonHelper3(dSPTaskOutput) }
            };
        }

        /// <summary>
        /// The scalar fields are overwritten from the node, but the lists are appended to rather
        /// than cleared, so calling this on an object that already holds elements grows the lists.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            cardIndex = (UInt32)jvalue["cardIndex"];
            dspIndex = (UInt32)jvalue["dspIndex"];
            type = (Int32)jvalue["type"];
            typeName = (string)jvalue["typeName"];
            numInputs = (UInt32)jvalue["numInputs"];
            numOutputs = (UInt32)jvalue["numOutputs"];
            scheduleIndex = (UInt32)jvalue["scheduleIndex"];
            cycles = (UInt32)jvalue["cycles"];
            inputOffset = (Int32)jvalue["inputOffset"];
            outputOffset = (Int32)jvalue["outputOffset"];
            handle = (UInt32)jvalue["handle"];
            __FromJsonHelper1(jvalue["dSPCreationData"], dSPCreationData);
            __FromJsonHelper2(jvalue["dSPTaskInput"], dSPTaskInput);
            __FromJsonHelper3(jvalue["dSPTaskOutput"], dSPTaskOutput);
        }

        /// <summary>
        /// Array order follows list order, so a ToJson then FromJson into a fresh object restores
        /// the same sequence.
        /// </summary>
        JsonNode __ToJsonHelper1(List<DSPCreationDataClass> __member)
        {
            JsonArray __l = new JsonArray();

            foreach (DSPCreationDataClass x in __member)
            {
                __l.Add(x.ToJson());
            }
            return __l;
        }

        JsonNode __ToJsonHelper2(List<DSPTaskInputClass> __member)
        {
            JsonArray __l = new JsonArray();

            foreach (DSPTaskInputClass x in __member)
            {
                __l.Add(x.ToJson());
            }
            return __l;
        }

        JsonNode __ToJsonHelper3(List<DSPTaskOutputClass> __member)
        {
            JsonArray __l = new JsonArray();

            foreach (DSPTaskOutputClass x in __member)
            {
                __l.Add(x.ToJson());
            }
            return __l;
        }

        /// <summary>
        /// The node must be a JSON array, because the explicit cast throws InvalidCastException on
        /// any other node type. Each item is read into a new element before it is added.
        /// </summary>
        void __FromJsonHelper1(JsonNode jvalue, List<DSPCreationDataClass> __l)
        {
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                DSPCreationDataClass __member = new DSPCreationDataClass();
                __member.FromJson(item);
                __l.Add(__member);
            }
        }

        void __FromJsonHelper2(JsonNode jvalue, List<DSPTaskInputClass> __l)
        {
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                DSPTaskInputClass __member = new DSPTaskInputClass();
                __member.FromJson(item);
                __l.Add(__member);
            }
        }

        void __FromJsonHelper3(JsonNode jvalue, List<DSPTaskOutputClass> __l)
        {
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                DSPTaskOutputClass __member = new DSPTaskOutputClass();
                __member.FromJson(item);
                __l.Add(__member);
            }
        }

        /// <summary>
        /// The result is true only when every scalar field matches, the names match, and all three
        /// lists have equal lengths with pairwise equal elements. A null argument gives false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(((object)__otherObj) == null) return false;

            // This is a direct cast, so passing another IBAWireStructMarshalingClass
            // implementation throws InvalidCastException instead of returning false.
            DSPTaskClass otherObj =  (DSPTaskClass)__otherObj;

            if(cardIndex != otherObj.cardIndex)
            {
                return false;
            }
            if(dspIndex != otherObj.dspIndex)
            {
                return false;
            }
            if(type != otherObj.type)
            {
                return false;
            }
            // String != is an ordinal, case-sensitive comparison, so "ab" and "AB" make the
            // objects differ.
            if(typeName != otherObj.typeName)
            {
                return false;
            }
            if(numInputs != otherObj.numInputs)
            {
                return false;
            }
            if(numOutputs != otherObj.numOutputs)
            {
                return false;
            }
            if(scheduleIndex != otherObj.scheduleIndex)
            {
                return false;
            }
            if(cycles != otherObj.cycles)
            {
                return false;
            }
            if(inputOffset != otherObj.inputOffset)
            {
                return false;
            }
            if(outputOffset != otherObj.outputOffset)
            {
                return false;
            }
            if(handle != otherObj.handle)
            {
                return false;
            }

            // The lists are compared only after every scalar matches, so the cheap checks can end
            // the comparison before any element is walked.
            if(!__CompareHelper1(dSPCreationData, otherObj.dSPCreationData))
                return false;

            if(!__CompareHelper2(dSPTaskInput, otherObj.dSPTaskInput))
                return false;

            if(!__CompareHelper3(dSPTaskOutput, otherObj.dSPTaskOutput))
                return false;

            return true;
        }


        /// <summary>
        /// The leading 4 counts the element-count prefix, so an empty list contributes exactly 4
        /// bytes, and each element adds its own variable size.
        /// </summary>
        int __MemberSizeHelper1(List<DSPCreationDataClass> __member)
        {
            int len = 4;

            foreach(DSPCreationDataClass x in __member)
            {
                len += x.WireByteSize;
            }
            return len;
        }

        /// <summary>
        /// The count read here drives the loop, and every element must parse completely within this
        /// record's limit, otherwise the whole list fails with false. Elements parsed before a
        /// failure remain in the list.
        /// </summary>
        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPCreationDataClass> __sequenceList)
        {
            UInt32 __sequenceCount = 0;

            bool __rc = true;

            if (__currentIndex + 4 > __indexLimit)
                return false;

            __sequenceCount = ((uint)__wireBytes[__currentIndex++] << 24);

            __sequenceCount |= ((uint)__wireBytes[__currentIndex++] << 16);
            __sequenceCount |= ((uint)__wireBytes[__currentIndex++] << 8);
            __sequenceCount |= ((uint)__wireBytes[__currentIndex++]);



            for (int i = 0; i < __sequenceCount; ++i)
            {
                DSPCreationDataClass __element = new DSPCreationDataClass();


                // If the record ends while the count still promises more elements, this returns
                // false. For example, a count of 2 with one element present fails on the second
                // pass.
                if (__currentIndex == __indexLimit)
                {
                    return false;
                }

                // The element gets this record's limit, so its own length check rejects any child
                // that would extend past the parent record.
                if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }

                __sequenceList.Add(__element);

            }

            return __rc;
        }

        /// <summary>
        /// This follows the same steps as __UnpackHelper1, applied to input elements, with their
        /// unpack advancing the shared cursor.
        /// </summary>
        bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPTaskInputClass> __sequenceList)
        {
            UInt32 __sequenceCount = 0;

            bool __rc = true;

            if (__currentIndex + 4 > __indexLimit)
                return false;

            __sequenceCount = ((uint)__wireBytes[__currentIndex++] << 24);

            __sequenceCount |= ((uint)__wireBytes[__currentIndex++] << 16);
            __sequenceCount |= ((uint)__wireBytes[__currentIndex++] << 8);
            __sequenceCount |= ((uint)__wireBytes[__currentIndex++]);



            for (int i = 0; i < __sequenceCount; ++i)
            {
                DSPTaskInputClass __element = new DSPTaskInputClass();


                if (__currentIndex == __indexLimit)
                {
                    return false;
                }

                if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }

                __sequenceList.Add(__element);

            }

            return __rc;
        }

        /// <summary>
        /// This follows the same steps as __UnpackHelper1, applied to output elements.
        /// </summary>
        bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPTaskOutputClass> __sequenceList)
        {
            UInt32 __sequenceCount = 0;

            bool __rc = true;

            if (__currentIndex + 4 > __indexLimit)
                return false;

            __sequenceCount = ((uint)__wireBytes[__currentIndex++] << 24);

            __sequenceCount |= ((uint)__wireBytes[__currentIndex++] << 16);
            __sequenceCount |= ((uint)__wireBytes[__currentIndex++] << 8);
            __sequenceCount |= ((uint)__wireBytes[__currentIndex++]);



            for (int i = 0; i < __sequenceCount; ++i)
            {
                DSPTaskOutputClass __element = new DSPTaskOutputClass();


                if (__currentIndex == __indexLimit)
                {
                    return false;
                }

                if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }

                __sequenceList.Add(__element);

            }

            return __rc;
        }

        /// <summary>
        /// The count is written from List.Count at pack time, so the list must not change between
        /// WireByteSize and this call, or the prefix and the contents disagree.
        /// </summary>
        void __PackHelper1(List<DSPCreationDataClass> __member, byte[] __destination, ref int __index)
        {
            int length = __member.Count;

            __destination[__index++] = (byte)((length >> 24) & 0xFF);
            __destination[__index++] = (byte)((length >> 16) & 0xFF);
            __destination[__index++] = (byte)((length >> 8) & 0xFF);
            __destination[__index++] = (byte)((length) & 0xFF);

            foreach(DSPCreationDataClass x in __member)
            {
                x.PackWireBytes(__destination, ref __index);
            }
        }

        void __PackHelper2(List<DSPTaskInputClass> __member, byte[] __destination, ref int __index)
        {
            int length = __member.Count;

            __destination[__index++] = (byte)((length >> 24) & 0xFF);
            __destination[__index++] = (byte)((length >> 16) & 0xFF);
            __destination[__index++] = (byte)((length >> 8) & 0xFF);
            __destination[__index++] = (byte)((length) & 0xFF);

            foreach(DSPTaskInputClass x in __member)
            {
                x.PackWireBytes(__destination, ref __index);
            }
        }

        void __PackHelper3(List<DSPTaskOutputClass> __member, byte[] __destination, ref int __index)
        {
            int length = __member.Count;

            __destination[__index++] = (byte)((length >> 24) & 0xFF);
            __destination[__index++] = (byte)((length >> 16) & 0xFF);
            __destination[__index++] = (byte)((length >> 8) & 0xFF);
            __destination[__index++] = (byte)((length) & 0xFF);

            foreach(DSPTaskOutputClass x in __member)
            {
                x.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// The enumerators are walked in lockstep, and the result is true only for equal lengths
        /// with pairwise equal elements. Example: [a, b] against [a] fails when e2 has no second
        /// element, and [a] against [a, b] fails on the final MoveNext.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<DSPCreationDataClass> __item1, IEnumerable<DSPCreationDataClass> __item2)
        {

            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!(e2.MoveNext() && __compareHelper(e1.Current, e2.Current))) return false;
                }

                return !e2.MoveNext();
            }
        }

        /// <summary>
        /// This delegates to the element's own ValueEquals, so each child type's comparison rules
        /// apply.
        /// </summary>
        private bool __compareHelper(IBAWireStructMarshalingClass __item1, IBAWireStructMarshalingClass __item2)
        {
            return __item1.ValueEquals(__item2);
        }

        /// <summary>
        /// This has the same lockstep logic as __CompareHelper1, applied to input elements.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<DSPTaskInputClass> __item1, IEnumerable<DSPTaskInputClass> __item2)
        {

            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!(e2.MoveNext() && __compareHelper(e1.Current, e2.Current))) return false;
                }

                return !e2.MoveNext();
            }
        }

        /// <summary>
        /// This has the same lockstep logic as __CompareHelper1, applied to output elements.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<DSPTaskOutputClass> __item1, IEnumerable<DSPTaskOutputClass> __item2)
        {

            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!(e2.MoveNext() && __compareHelper(e1.Current, e2.Current))) return false;
                }

                return !e2.MoveNext();
            }
        }



    }
}
