/*
 * Converts a DSP task record and its input and output entry lists between a big-endian wire
 * layout, a System.Text.Json node tree and plain fields, and compares two records field by field.
 * On the wire, each struct starts with a four-byte total size that includes the prefix itself, so
 * a reader can bound the struct and skip past it. Nested list entries are packed, unpacked,
 * serialized and compared by calling the same methods on each entry. WireByteSize must agree with
 * what PackWireBytes writes, because buffers are sized from it and the size prefix is taken from
 * it. Unpacking accepts a struct that stops early at a field boundary, and later fields keep
 * whatever values they already had.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{

    /// <summary>
    /// The wire order is size, cardIndex, dspIndex, type, typeName, numInputs, numOutputs,
    /// scheduleIndex, handle, inputOffset, outputOffset, the input list, the output list, then
    /// cycles. UnpackWireBytes, PackWireBytes and WireByteSize all follow that order, so a field
    /// added to one of them must be added to all three.
    /// </summary>
    public sealed class DSPTaskClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Sets every scalar to zero, the name to empty and both lists to empty, so a fresh
        /// instance packs to 44 + 5 + 4 + 4 = 57 bytes.
        /// </summary>
        public DSPTaskClass()
        {
            cardIndex_ = 0;
            dspIndex_ = 0;
            type_ = 0;
            typeName_ = System.String.Empty;
            numInputs_ = 0;
            numOutputs_ = 0;
            scheduleIndex_ = 0;
            handle_ = 0;
            inputOffset_ = 0;
            outputOffset_ = 0;
            dSPTaskInput_ = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BlockInterface.DSPTaskInputClass>();
            dSPTaskOutput_ = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BlockInterface.DSPTaskOutputClass>();
            // cycles_ starts at all ones rather than zero. Because unpacking may stop before the
            // last field, this is the value a decoded record keeps when the wire data ends before
            // cycles.
            cycles_ = 0xFFFFFFFF;
        }

        public UInt32 CardIndex
        {
            get { return cardIndex_; }
            set
            {
                cardIndex_ = value;
            }
        }

        public UInt32 DspIndex
        {
            get { return dspIndex_; }
            set
            {
                dspIndex_ = value;
            }
        }

        /// <summary>
        /// Signed, unlike the index fields, but packed and unpacked in the same four-byte
        /// big-endian layout; negative values round-trip because all 32 bits are written and
        /// reassembled.
        /// </summary>
        public System.Int32 Type
        {
            get { return type_; }
            set
            {
                type_ = value;
            }
        }

        public System.String TypeName
        {
            get { return typeName_; }
            set
            {
                typeName_ = value;
            }
        }

        public UInt32 NumInputs
        {
            get { return numInputs_; }
            set
            {
                numInputs_ = value;
            }
        }

        public UInt32 NumOutputs
        {
            get { return numOutputs_; }
            set
            {
                numOutputs_ = value;
            }
        }

        public UInt32 ScheduleIndex
        {
            get { return scheduleIndex_; }
            set
            {
                scheduleIndex_ = value;
            }
        }

        public UInt32 Handle
        {
            get { return handle_; }
            set
            {
                handle_ = value;
            }
        }

        public System.Int32 InputOffset
        {
            get { return inputOffset_; }
            set
            {
                inputOffset_ = value;
            }
        }

        public System.Int32 OutputOffset
        {
            get { return outputOffset_; }
            set
            {
                outputOffset_ = value;
            }
        }

        /// <summary>
        /// Returns the live list, so adding or removing entries changes WireByteSize and what gets
        /// packed; the count here is independent of NumInputs.
        /// </summary>
        public List<DSPTaskInputClass> DSPTaskInput
        {
            get { return dSPTaskInput_; }
        }

        public List<DSPTaskOutputClass> DSPTaskOutput
        {
            get { return dSPTaskOutput_; }
        }

        public UInt32 Cycles
        {
            get { return cycles_; }
            set
            {
                cycles_ = value;
            }
        }


        public int WireByteSize
        {
            get
            {
                // 44 covers the fixed part: the four-byte size prefix plus ten four-byte scalars
                // (cardIndex, dspIndex, type, numInputs, numOutputs, scheduleIndex, handle,
                // inputOffset, outputOffset and cycles).
                int __structSize = 44;
                {
                    // The string costs a four-byte length, its UTF-8 bytes and one terminating
                    // zero byte. For example, "FIR" adds 3 + 1 + 4 = 8, giving 52 so far.
                    // typeName_ must be non-null here and in PackWireBytes, since both encode it.
                    int __stringCount = (System.Text.Encoding.UTF8.GetBytes(typeName_).Length + 1) + 4;
                    __structSize += __stringCount;
                }
                // Each list adds a four-byte count plus 12 bytes per entry. With two inputs and
                // one output, the example grows to 52 + 4 + 24 + 4 + 12 = 96. The per-entry 12
                // must match the entries' packed size, or the prefix and buffer length will differ
                // from the bytes written.
                __structSize += 4 + dSPTaskInput_.Count * 12;
                __structSize += 4 + dSPTaskOutput_.Count * 12;
                return __structSize;
            }
        }

        /// <summary>
        /// False because the size depends on the type name length and on both list counts.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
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
        /// Decodes a whole array as one struct starting at offset 0, with the array length as the
        /// limit. The advanced index is discarded, so only success is reported.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index,__wireBytes.Length);
        }

        /// <summary>
        /// Decodes one struct starting at __index without reading past __indexLimit. Every read is
        /// guarded by a bounds check. On success, __index moves past the whole declared struct; on
        /// failure it is left unchanged, though fields read before the failure keep their new
        /// values. Decoded entries are appended to whatever the two lists already hold.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int structureSize = 0;
            bool success = true;

            // The four-byte size prefix must fit before anything else is read; otherwise the call
            // fails.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Read into a signed int, so a prefix whose top byte is 0x80 or more comes out
                // negative and is rejected by the check below.
                structureSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // The declared size must exceed the prefix alone and lie entirely inside the
                // caller's limit.
                if (structureSize > 4 && (__index + structureSize) <= __indexLimit)
                {
                    // Narrowing the limit to this struct's end keeps every later read, including
                    // nested list entries, from crossing into the next struct in the buffer.
                    __indexLimit = __index + structureSize;
                    // From here on, when a scalar does not fit, the struct is accepted only if it
                    // ends exactly at a field boundary, and the remaining fields keep their
                    // earlier values. For example, a declared size of 12 yields cardIndex and
                    // dspIndex, then succeeds at the type check with everything else untouched.
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        cardIndex_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            dspIndex_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                            __currentIndex += 4;
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                type_ = ((System.Int32)(__wireBytes[__currentIndex]) << 24) | ((System.Int32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.Int32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.Int32)(__wireBytes[__currentIndex + 3]));
                                __currentIndex += 4;
                                if (__currentIndex + 4 <= __indexLimit)
                                {
                                    // The stored string size counts the trailing zero byte, so a
                                    // stored size of 4 carries three bytes of text.
                                    UInt32 __stringWireSize = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                                    __currentIndex += 4;
                                    // The sum is computed in long (int plus uint), so a huge
                                    // stored size cannot wrap past this check. Unlike the scalars,
                                    // a string that runs past the struct's end fails the whole
                                    // decode instead of counting as an early end.
                                    if (__currentIndex + __stringWireSize <= __indexLimit)
                                    {
                                        // A stored size of 0 or 1 gives an empty string. Otherwise
                                        // the final byte is taken to be the terminator and left
                                        // out of the decoded text.
                                        if (__stringWireSize > 1)
                                        {
                                            typeName_ = System.Text.Encoding.UTF8.GetString(__wireBytes,__currentIndex,(int)__stringWireSize-1);
                                        }
                                        else
                                        {
                                            typeName_ = System.String.Empty;
                                        }
                                        // Advances by the full stored size, so a size of 0
                                        // consumes no bytes and a size of 1 consumes only the
                                        // terminator.
                                        __currentIndex = __currentIndex + (int)__stringWireSize;
                                        if (__currentIndex + 4 <= __indexLimit)
                                        {
                                            numInputs_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                                            __currentIndex += 4;
                                            if (__currentIndex + 4 <= __indexLimit)
                                            {
                                                numOutputs_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                                                __currentIndex += 4;
                                                if (__currentIndex + 4 <= __indexLimit)
                                                {
                                                    scheduleIndex_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                                                    __currentIndex += 4;
                                                    if (__currentIndex + 4 <= __indexLimit)
                                                    {
                                                        handle_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                                                        __currentIndex += 4;
                                                        if (__currentIndex + 4 <= __indexLimit)
                                                        {
                                                            inputOffset_ = ((System.Int32)(__wireBytes[__currentIndex]) << 24) | ((System.Int32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.Int32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.Int32)(__wireBytes[__currentIndex + 3]));
                                                            __currentIndex += 4;
                                                            if (__currentIndex + 4 <= __indexLimit)
                                                            {
                                                                outputOffset_ = ((System.Int32)(__wireBytes[__currentIndex]) << 24) | ((System.Int32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.Int32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.Int32)(__wireBytes[__currentIndex + 3]));
                                                                __currentIndex += 4;

                                                                // After the scalars, the chain reads the input list,
                                                                // then the output list, then cycles, and stops
                                                                // successfully at whichever of these starts exactly
                                                                // at the struct's end. A list that is present but
                                                                // malformed or cut short fails the decode.
                                                                if (__currentIndex == __indexLimit) { success = true; }
                                                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit,dSPTaskInput_)) { success = false; }
                                                                else if (__currentIndex == __indexLimit) { success = true; }
                                                                else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit,dSPTaskOutput_)) { success = false; }
                                                                else if (__currentIndex + 4 <= __indexLimit)
                                                                {
                                                                    // Once cycles is read, success stays true even if
                                                                    // declared bytes remain. Those bytes are skipped
                                                                    // because the caller's index advances by
                                                                    // structureSize, not by the bytes consumed.
                                                                    cycles_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                                                                    __currentIndex += 4;
                                                                }
                                                                else { success = __currentIndex == __indexLimit; }
                                                            } else { success = __currentIndex == __indexLimit; }
                                                        } else { success = __currentIndex == __indexLimit; }
                                                    } else { success = __currentIndex == __indexLimit; }
                                                } else { success = __currentIndex == __indexLimit; }
                                            } else { success = __currentIndex == __indexLimit; }
                                        } else { success = __currentIndex == __indexLimit; }
                                    } else { success = false; }
                                } else { success = __currentIndex == __indexLimit; }
                            } else { success = __currentIndex == __indexLimit; }
                        } else { success = __currentIndex == __indexLimit; }
                    } else { success = (__currentIndex == __indexLimit); }
                }
                else { success = false; }
            }
            else { success = false; }

            
            // Moving by the declared size rather than to __currentIndex lets the caller resume at
            // the next struct whether or not every field was present.
            if (success)
            {
                __index = __index + structureSize;
            }
            return success;
        }

        /// <summary>
        /// Packs into a new array of exactly WireByteSize bytes. WireByteSize is evaluated once and
        /// reused as the size prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __buf = new byte[__structSize];
            int __index = 0;

            this.PackWireBytes(__buf, ref __index, __structSize);
            return __buf;
        }

        
        /// <summary>
        /// Writes at __index in the caller's buffer and advances __index past the struct. The
        /// buffer must hold WireByteSize bytes from __index; a shorter array throws
        /// IndexOutOfRangeException partway through, with earlier bytes already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes every value most significant byte first, matching the shifts UnpackWireBytes uses
        /// to rebuild them. The size passed in becomes the prefix, so it must equal the number of
        /// bytes this method writes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(cardIndex_ >> 24);
            __destination[__index++] = (byte)(cardIndex_ >> 16);
            __destination[__index++] = (byte)(cardIndex_ >> 8);
            __destination[__index++] = (byte)(cardIndex_);

            __destination[__index++] = (byte)(dspIndex_ >> 24);
            __destination[__index++] = (byte)(dspIndex_ >> 16);
            __destination[__index++] = (byte)(dspIndex_ >> 8);
            __destination[__index++] = (byte)(dspIndex_);

            __destination[__index++] = (byte)(type_ >> 24);
            __destination[__index++] = (byte)(type_ >> 16);
            __destination[__index++] = (byte)(type_ >> 8);
            __destination[__index++] = (byte)(type_);

            // The UTF-8 bytes are computed here separately from WireByteSize, so both must see the
            // same typeName_ for the prefix to match the output.
            byte[] __typeName_Bytes = System.Text.Encoding.UTF8.GetBytes(typeName_);
            {
                // The stored length includes the terminator: "FIR" is written as 0,0,0,4 followed
                // by its three bytes and a zero.
                int __stringWireSize = __typeName_Bytes.Length +1;
                __destination[__index++] = (byte)(__stringWireSize >> 24);
                __destination[__index++] = (byte)(__stringWireSize >> 16);
                __destination[__index++] = (byte)(__stringWireSize >> 8);
                __destination[__index++] = (byte)(__stringWireSize);
            }
            System.Buffer.BlockCopy(__typeName_Bytes, 0, __destination, __index, __typeName_Bytes.Length);
            __index = __index + __typeName_Bytes.Length;
            __destination[__index++] = (byte)(0);

            __destination[__index++] = (byte)(numInputs_ >> 24);
            __destination[__index++] = (byte)(numInputs_ >> 16);
            __destination[__index++] = (byte)(numInputs_ >> 8);
            __destination[__index++] = (byte)(numInputs_);

            __destination[__index++] = (byte)(numOutputs_ >> 24);
            __destination[__index++] = (byte)(numOutputs_ >> 16);
            __destination[__index++] = (byte)(numOutputs_ >> 8);
            __destination[__index++] = (byte)(numOutputs_);

            __destination[__index++] = (byte)(scheduleIndex_ >> 24);
            __destination[__index++] = (byte)(scheduleIndex_ >> 16);
            __destination[__index++] = (byte)(scheduleIndex_ >> 8);
            __destination[__index++] = (byte)(scheduleIndex_);

            __destination[__index++] = (byte)(handle_ >> 24);
            __destination[__index++] = (byte)(handle_ >> 16);
            __destination[__index++] = (byte)(handle_ >> 8);
            __destination[__index++] = (byte)(handle_);

            __destination[__index++] = (byte)(inputOffset_ >> 24);
            __destination[__index++] = (byte)(inputOffset_ >> 16);
            __destination[__index++] = (byte)(inputOffset_ >> 8);
            __destination[__index++] = (byte)(inputOffset_);

            __destination[__index++] = (byte)(outputOffset_ >> 24);
            __destination[__index++] = (byte)(outputOffset_ >> 16);
            __destination[__index++] = (byte)(outputOffset_ >> 8);
            __destination[__index++] = (byte)(outputOffset_);

            // Each list is written as its own count followed by the packed entries. The count
            // comes from the list itself, not from numInputs_ or numOutputs_, which are written
            // above as separate fields.
            __PackHelper1(dSPTaskInput_, __destination, ref __index);
            __PackHelper2(dSPTaskOutput_, __destination, ref __index);

            // cycles is the final field, after both lists; UnpackWireBytes treats its absence as
            // an early end and keeps the previous value.
            __destination[__index++] = (byte)(cycles_ >> 24);
            __destination[__index++] = (byte)(cycles_ >> 16);
            __destination[__index++] = (byte)(cycles_ >> 8);
            __destination[__index++] = (byte)(cycles_);
        }
		
		 /// <summary>
		 /// Builds a JSON object with one property per field under camel-case names, turning each
		 /// list into an array of its entries' ToJson results. FromJson reads back the same keys.
		 /// </summary>
		 public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonObject jobj = new System.Text.Json.Nodes.JsonObject();

            jobj.Add("cardIndex", cardIndex_);
            jobj.Add("dspIndex", dspIndex_);
            jobj.Add("type", type_);
            jobj.Add("typeName", typeName_);
            jobj.Add("numInputs", numInputs_);
            jobj.Add("numOutputs", numOutputs_);
            jobj.Add("scheduleIndex", scheduleIndex_);
            jobj.Add("handle", handle_);
            jobj.Add("inputOffset", inputOffset_);
            jobj.Add("outputOffset", outputOffset_);
            jobj.Add("dSPTaskInput", __ToJsonHelper1(dSPTaskInput_));
            jobj.Add("dSPTaskOutput", __ToJsonHelper2(dSPTaskOutput_));
            jobj.Add("cycles", cycles_);

            return jobj;
        }
       
        /// <summary>
        /// Overwrites the fields from the keys ToJson writes. The value-type casts need each key
        /// present with a convertible number; otherwise the cast throws, and fields set before it
        /// stay changed. List entries are appended to the existing lists rather than replacing
        /// them.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            cardIndex_ = (System.UInt32)jvalue["cardIndex"];
            dspIndex_ = (System.UInt32)jvalue["dspIndex"];
            type_ = (System.Int32)jvalue["type"];
            typeName_ = (System.String)jvalue["typeName"];
            numInputs_ = (System.UInt32)jvalue["numInputs"];
            numOutputs_ = (System.UInt32)jvalue["numOutputs"];
            scheduleIndex_ = (System.UInt32)jvalue["scheduleIndex"];
            handle_ = (System.UInt32)jvalue["handle"];
            inputOffset_ = (System.Int32)jvalue["inputOffset"];
            outputOffset_ = (System.Int32)jvalue["outputOffset"];
            __FromJsonHelper1(jvalue["dSPTaskInput"],dSPTaskInput_);
            __FromJsonHelper2(jvalue["dSPTaskOutput"],dSPTaskOutput_);
            cycles_ = (System.UInt32)jvalue["cycles"];
        }

        /// <summary>
        /// Keeps list order, so the JSON array lines up with the wire order of the same entries.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BlockInterface.DSPTaskInputClass> __member)
        {
            System.Text.Json.Nodes.JsonArray jarr = new System.Text.Json.Nodes.JsonArray();
            foreach(var item in __member)
            {
                jarr.Add(item.ToJson());
            }
            return jarr;
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BlockInterface.DSPTaskOutputClass> __member)
        {
            System.Text.Json.Nodes.JsonArray jarr = new System.Text.Json.Nodes.JsonArray();
            foreach(var item in __member)
            {
                jarr.Add(item.ToJson());
            }
            return jarr;
        }



        /// <summary>
        /// The node must be a JSON array. Each element becomes a new DSPTaskInputClass, filled by
        /// its own FromJson and added in array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<DSPTaskInputClass> __l)
        {
            foreach(var __item in ((JsonArray)jvalue))
            {
                DSPTaskInputClass __member = new DSPTaskInputClass();
                __member.FromJson(__item);
                __l.Add(__member);
            }
        }

        /// <summary>
        /// Same as the input helper, but builds DSPTaskOutputClass entries for the output list.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<DSPTaskOutputClass> __l)
        {
            foreach(var __item in ((JsonArray)jvalue))
            {
                DSPTaskOutputClass __member = new DSPTaskOutputClass();
                __member.FromJson(__item);
                __l.Add(__member);
            }
        }

        /// <summary>
        /// Compares every field that PackWireBytes writes, including both lists entry by entry, and
        /// returns at the first difference. A null argument gives false; an argument of any type
        /// other than DSPTaskClass makes the cast below throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __other = (DSPTaskClass)__otherObj;
            if (this.cardIndex_ != __other.cardIndex_)
            {
                return false;
            }
            if (this.dspIndex_ != __other.dspIndex_)
            {
                return false;
            }
            if (this.type_ != __other.type_)
            {
                return false;
            }
            // String inequality compares contents ordinally, so two separately decoded names with
            // the same text count as equal.
            if (this.typeName_ != __other.typeName_)
            {
                return false;
            }
            if (this.numInputs_ != __other.numInputs_)
            {
                return false;
            }
            if (this.numOutputs_ != __other.numOutputs_)
            {
                return false;
            }
            if (this.scheduleIndex_ != __other.scheduleIndex_)
            {
                return false;
            }
            if (this.handle_ != __other.handle_)
            {
                return false;
            }
            if (this.inputOffset_ != __other.inputOffset_)
            {
                return false;
            }
            if (this.outputOffset_ != __other.outputOffset_)
            {
                return false;
            }
            // The lists must have the same length and equal entries at each position.
            if (!__CompareHelper1(this.dSPTaskInput_, __other.dSPTaskInput_))
            {
                return false;
            }

            if (!__CompareHelper2(this.dSPTaskOutput_, __other.dSPTaskOutput_))
            {
                return false;
            }
            if (this.cycles_ != __other.cycles_)
            {
                return false;
            }
            return true;
        }

        
       
        private System.UInt32 cardIndex_;
        private System.UInt32 dspIndex_;
        private System.Int32 type_;
        private System.String typeName_;
        private System.UInt32 numInputs_;
        private System.UInt32 numOutputs_;
        private System.UInt32 scheduleIndex_;
        private System.UInt32 handle_;
        private System.Int32 inputOffset_;
        private System.Int32 outputOffset_;
        /// <summary>
        /// The lists are readonly and exposed only through getters, so callers change their
        /// contents in place; the list instances themselves are never replaced.
        /// </summary>
        private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BlockInterface.DSPTaskInputClass> dSPTaskInput_;
        private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BlockInterface.DSPTaskOutputClass> dSPTaskOutput_;
        private System.UInt32 cycles_;
        /// <summary>
        /// Reads a four-byte entry count, then that many entries. Each entry is decoded by its own
        /// UnpackWireBytes within the struct's limit, which advances __currentIndex past that
        /// entry. A count of zero succeeds with nothing added; a missing count fails.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPTaskInputClass> __sequenceList)
        {
            bool success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceCount = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // The int counter is compared with a uint count in long arithmetic, so the loop
                // cannot wrap. A large count still ends early, because each decoded entry consumes
                // more than four bytes and the limit is reached first.
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    DSPTaskInputClass __v = new DSPTaskInputClass();
                    // Reaching the limit before the count is satisfied fails the list. Entries
                    // already added stay in the list.
                    if (__currentIndex == __indexLimit) { success = false; break; }
                    else if (!__v.UnpackWireBytes(__wireBytes,ref __currentIndex, __indexLimit)) { success = false; break; }
                    __sequenceList.Add(__v);
                }
                return success;
            }
            return false;
        }

        /// <summary>
        /// Same as the input helper, but builds DSPTaskOutputClass entries for the output list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPTaskOutputClass> __sequenceList)
        {
            bool success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceCount = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    DSPTaskOutputClass __v = new DSPTaskOutputClass();
                    if (__currentIndex == __indexLimit) { success = false; break; }
                    else if (!__v.UnpackWireBytes(__wireBytes,ref __currentIndex, __indexLimit)) { success = false; break; }
                    __sequenceList.Add(__v);
                }
                return success;
            }
            return false;
        }


        /// <summary>
        /// Writes the entry count big-endian, then packs each entry through its public
        /// PackWireBytes, which advances __index by that entry's size.
        /// </summary>
        private void __PackHelper1(List<DSPTaskInputClass> __member, byte[] __destination, ref int __index)
        {
            int __wireSize = __member.Count;

            __destination[__index++] = (byte)(__wireSize >> 24);
            __destination[__index++] = (byte)(__wireSize >> 16);
            __destination[__index++] = (byte)(__wireSize >> 8);
            __destination[__index++] = (byte)(__wireSize);
            foreach(var __i in __member)
            {
                     __i.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout as the input helper, applied to the output list.
        /// </summary>
        private void __PackHelper2(List<DSPTaskOutputClass> __member, byte[] __destination, ref int __index)
        {
            int __wireSize = __member.Count;

            __destination[__index++] = (byte)(__wireSize >> 24);
            __destination[__index++] = (byte)(__wireSize >> 16);
            __destination[__index++] = (byte)(__wireSize >> 8);
            __destination[__index++] = (byte)(__wireSize);
            foreach(var __i in __member)
            {
                     __i.PackWireBytes(__destination, ref __index);
            }
        }


        /// <summary>
        /// Walks both sequences in step. A differing pair, or one sequence ending before the other,
        /// gives false; two empty sequences are equal.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<DSPTaskInputClass> __item1, System.Collections.Generic.IEnumerable<DSPTaskInputClass> __item2)
        {
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext()) { return false; }
                    if (!__enum1.Current.ValueEquals(__enum2.Current)) { return false; }
                }
                // Catches the case where the second sequence still has entries after the first ran
                // out.
                if (__enum2.MoveNext()) { return false; }
            }
            return true;
        }


        private bool __CompareHelper2(System.Collections.Generic.IEnumerable<DSPTaskOutputClass> __item1, System.Collections.Generic.IEnumerable<DSPTaskOutputClass> __item2)
        {
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext()) { return false; }
                    if (!__enum1.Current.ValueEquals(__enum2.Current)) { return false; }
                }
                if (__enum2.MoveNext()) { return false; }
            }
            return true;
        }
    }


    /// <summary>
    /// A fixed 12-byte wire struct: the four-byte size prefix, then taskChanIndex and bufId, both
    /// big-endian. DSPTaskClass packs these back to back in its input list.
    /// </summary>
    public sealed class DSPTaskInputClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public DSPTaskInputClass()
        {
            taskChanIndex_ = 0;
            bufId_ = 0;
        }

        public UInt32 TaskChanIndex
        {
            get { return taskChanIndex_; }
            set
            {
                taskChanIndex_ = value;
            }
        }

        public System.Int32 BufId
        {
            get { return bufId_; }
            set
            {
                bufId_ = value;
            }
        }

       
        /// <summary>
        /// 4 + 4 + 4: the size prefix plus the two four-byte fields. DSPTaskClass.WireByteSize
        /// assumes the same 12 per entry.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int __structSize = 12;
                return __structSize;
            }
        }

        /// <summary>
        /// True because no field varies in length.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public System.Type ValueType()
        {
            return typeof(DSPTaskInputClass);
        }
        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes,ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Follows the same rules as DSPTaskClass.UnpackWireBytes: the prefix must exceed 4 and fit
        /// the limit, a struct ending at a field boundary is accepted, and on success __index jumps
        /// by the declared size. For example, a declared size of 8 yields taskChanIndex and
        /// succeeds with bufId unchanged, while a declared size of 16 reads both fields and skips
        /// the last four bytes.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int structureSize = 0;
            bool success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                structureSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                if (structureSize > 4 && (__index + structureSize) <= __indexLimit)
                {
                    // Bounding reads by this struct's end stops it from consuming the next entry's
                    // bytes inside the parent list.
                    __indexLimit = __index + structureSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        taskChanIndex_ = ((System.UInt32)(__wireBytes[__currentIndex]) << 24) | ((System.UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.UInt32)(__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            bufId_ = ((System.Int32)(__wireBytes[__currentIndex]) << 24) | ((System.Int32)(__wireBytes[__currentIndex + 1]) << 16) | ((System.Int32)(__wireBytes[__currentIndex + 2]) << 8) | ((System.Int32)(__wireBytes[__currentIndex + 3]));
                            __currentIndex += 4;
                        }
                        else { success = __currentIndex == __indexLimit; }
                    } else { success = (__currentIndex == __indexLimit); }
                }
                else { success = false; }
            }
            else { success = false; }

            if(success)
            {
                __index = __index + structureSize;
            }
            return success;
        }

        /// <summary>
        /// Returns a new 12-byte array holding just this struct.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __buf = new byte[__structSize];
            int __index = 0;

            this.PackWireBytes(__buf, ref __index, __structSize);

            return __buf;
        }

        /// <summary>
        /// Writes 12 bytes into the caller's buffer at __index and advances it; this is the
        /// overload DSPTaskClass calls for each entry.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination,ref __index,WireByteSize);
        }

        /// <summary>
        /// Big-endian, matching the shifts in UnpackWireBytes. Negative bufId values round-trip
        /// because all 32 bits are written and reassembled into an Int32.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(taskChanIndex_ >> 24);
            __destination[__index++] = (byte)(taskChanIndex_ >> 16);
            __destination[__index++] = (byte)(taskChanIndex_ >> 8);
            __destination[__index++] = (byte)(taskChanIndex_);

            __destination[__index++] = (byte)(bufId_ >> 24);
            __destination[__index++] = (byte)(bufId_ >> 16);
            __destination[__index++] = (byte)(bufId_ >> 8);
            __destination[__index++] = (byte)(bufId_);

        }

        /// <summary>
        /// Emits taskChanIndex and bufId as a JSON object; DSPTaskClass collects these into its
        /// dSPTaskInput array.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonObject jobj = new System.Text.Json.Nodes.JsonObject();

            jobj.Add("taskChanIndex", taskChanIndex_);
            jobj.Add("bufId", bufId_);

            return jobj;
        }

        /// <summary>
        /// Both keys must be present with numeric values for the casts to succeed.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            taskChanIndex_ = (System.UInt32)jvalue["taskChanIndex"];
            bufId_ = (System.Int32)jvalue["bufId"];
        }

        /// <summary>
        /// Null gives false, and a non-DSPTaskInputClass argument makes the cast throw; otherwise
        /// both fields must match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __other = (DSPTaskInputClass)__otherObj;
            if (this.taskChanIndex_ != __other.taskChanIndex_)
            {
                return false;
            }
            if (this.bufId_ != __other.bufId_)
            {
                return false;
            }
            return true;
        }

        private System.UInt32 taskChanIndex_;
        private System.Int32 bufId_;
    }
}
