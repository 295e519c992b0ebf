/*
 * Holds an amplifier configuration: a header, a name, a power flag, three lists of channel and
 * logic records, a timeout in minutes and a nested blob. It converts this to and from a
 * big-endian, length-prefixed byte layout and a JSON object. Packing writes a 4-byte total length,
 * then the header and the name as a 4-byte count plus UTF-8 bytes and a zero terminator. The power
 * word, each list as a count plus records, the timeout word and the blob follow, and unpacking
 * reads the same order. WireByteSize must equal what PackWireBytes writes, because the packed
 * buffer is allocated from it. The JSON form carries every member except the header.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;


namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface 
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary>
        /// Packed, unpacked and compared as the first field but absent from ToJson and FromJson, so
        /// a JSON round trip keeps whatever header this object already holds.
        /// </summary>
        private readonly ConfigHeader hdr;

        /// <summary>
        /// Starts empty; WireByteSize and packing pass it to Encoding.UTF8.GetBytes, which throws
        /// ArgumentNullException on a null string.
        /// </summary>
        private string ampName;

        private bool ampPower;

        /// <summary>
        /// The list properties return these live lists, so callers edit them in place; unpacking
        /// and FromJson add to them.
        /// </summary>
        private readonly List<AmplifiedChannelAttrs> amplifiedChannels;

        private readonly List<FailoverChannelAttrs> failoverChannels;

        private readonly List<LogicSource> logicInputs;

        /// <summary>
        /// Packed as a plain big-endian 4-byte word after the logic inputs.
        /// </summary>
        private uint apdTimeoutMins;

        /// <summary>
        /// Nested struct packed last with its own length prefix; its own WireByteSize is added to
        /// this one.
        /// </summary>
        private readonly AmpBlobType ampBlob;


        public Configuration() 
        {
            this.hdr = new ConfigHeader();
            this.ampName = string.Empty;
            this.ampPower = false;
            this.amplifiedChannels = new List<AmplifiedChannelAttrs>();
            this.failoverChannels = new List<FailoverChannelAttrs>();
            this.logicInputs = new List<LogicSource>();
            this.apdTimeoutMins = 0;
            this.ampBlob = new AmpBlobType();
        }

        public ConfigHeader Hdr
        {
            get { return this.hdr; }
        }

        public string AmpName
        {
            get { return this.ampName; }
            set { this.ampName = value; }
        }

        public bool AmpPower
        {
            get { return this.ampPower; }
            set { this.ampPower = value; }
        }

        public List<AmplifiedChannelAttrs> AmplifiedChannels
        {
            get { return this.amplifiedChannels; }
        }

        public List<FailoverChannelAttrs> FailoverChannels
        {
            get { return this.failoverChannels; }
        }

        public List<LogicSource> LogicInputs
        {
            get { return this.logicInputs; }
        }

        public uint ApdTimeoutMins
        {
            get { return this.apdTimeoutMins; }
            set { this.apdTimeoutMins = value; }
        }

        public AmpBlobType AmpBlob
        {
            get { return this.ampBlob; }
        }


        /// <summary>
        /// Only the name, the lists and the blob are sized separately, so the constant 20 has to
        /// cover the length prefix, the header, the power word and the timeout word. Changing any
        /// of those fields means changing this constant.
        /// </summary>
        public int WireByteSize
        {
            get 
            {
                int size = 0;
                size += 20;
                // The name adds its UTF-8 byte count plus 5: a 4-byte count and a zero terminator.
                // Example: "Amp1" adds 4 + 5 = 9; a character such as é counts two bytes, not one.
                size += 0 + Encoding.UTF8.GetBytes(this.ampName).Length + 5;
                size += __MemberSizeHelper1(this.amplifiedChannels);
                // Failover records are counted at a fixed 36 bytes each plus a 4-byte count, while
                // the other two lists sum each record's own size.
                size += 0 + 4 + (this.failoverChannels.Count * 36);
                size += __MemberSizeHelper2(this.logicInputs);
                size += this.ampBlob.WireByteSize;
                return size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }


        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }


        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves past the whole declared length, skipping any bytes after the
        /// last decoded field. On failure __index stays put, but fields decoded before the failure
        /// keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) 
        {
            int oldIndex = __index;
            int oldStructLength = 0;
            bool success = (oldIndex + 4 <= __indexLimit);
            if (success)
            {
                oldStructLength = ((int)__wireBytes[oldIndex] << 24) | ((int)__wireBytes[oldIndex + 1] << 16) | (__wireBytes[oldIndex + 2] << 8) | (__wireBytes[oldIndex + 3] << 0);
                oldIndex += 4;

                // A length of 4 or less holds no field, and one past the limit means a truncated
                // buffer; both fail.
                if ((oldStructLength <= 4) || (__index + oldStructLength) > __indexLimit)
                {
                    success = false;
                }
            }
            if (success)
            {
                // The struct's own end now bounds every nested read, so no field can run into the
                // data that follows.
                __indexLimit = __index + oldStructLength;
                if (oldIndex == __indexLimit)
                {
                    success = true;
                }
                else if (!hdr.UnpackWireBytes(__wireBytes, ref oldIndex, __indexLimit))
                {
                    success = false;
                }
                else if (oldIndex + 4 > __indexLimit)
                {
                    success = (oldIndex == __indexLimit);
                }
                else
                {
                    // The name's byte count, which includes the zero terminator.
                    uint __nitems = ((((uint) __wireBytes[oldIndex]) & 0xff) << 24) | ((((uint) __wireBytes[oldIndex + 1]) & 0xff) << 16) | ((((uint) __wireBytes[oldIndex + 2]) & 0xff) << 8) | (((uint) __wireBytes[oldIndex + 3]) & 0xff);
                    oldIndex += 4;
                    // The long cast keeps a count near uint.MaxValue from wrapping, and the whole
                    // count must fit before the struct's end.
                    if (oldIndex + (long) __nitems > __indexLimit)
                    {
                        success = false;
                    }
                    else
                    {
                        // Only count - 1 bytes are decoded, dropping the terminator; a count of 0
                        // or 1 gives an empty name. Example: count 5 decodes 4 bytes and then
                        // skips 5.
                        if (__nitems > 1)
                        {
                            this.ampName = Encoding.UTF8.GetString(__wireBytes, oldIndex, (int) (__nitems - 1));
                        }
                        else
                        {
                            this.ampName = string.Empty;
                        }
                        // Skips the terminator byte too, without checking its value.
                        oldIndex += (int) __nitems;
                        if (oldIndex + 4 > __indexLimit)
                        {
                            success = (oldIndex == __indexLimit);
                        }
                        else
                        {
                            // Any nonzero byte in the 4-byte power word reads as true.
                            this.ampPower = (__wireBytes[oldIndex] != 0 || __wireBytes[oldIndex + 1] != 0 || __wireBytes[oldIndex + 2] != 0 || __wireBytes[oldIndex + 3] != 0);
                            oldIndex += 4;
                            if (oldIndex == __indexLimit)
                            {
                                success = true;
                            }
                            else
                            {
                                // Once any bytes remain, each list helper needs its own 4-byte
                                // count, so a struct cannot end inside a list header.
                                if (!__UnpackHelper1(__wireBytes, ref oldIndex, __indexLimit, this.amplifiedChannels))
                                {
                                    success = false;
                                }
                                else if (oldIndex == __indexLimit)
                                {
                                    success = true;
                                }
                                else
                                {
                                    if (!__UnpackHelper2(__wireBytes, ref oldIndex, __indexLimit, this.failoverChannels))
                                    {
                                        success = false;
                                    }
                                    else if (oldIndex == __indexLimit)
                                    {
                                        success = true;
                                    }
                                    else
                                    {
                                        if (!__UnpackHelper3(__wireBytes, ref oldIndex, __indexLimit, this.logicInputs))
                                        {
                                            success = false;
                                        }
                                        else if (oldIndex + 4 > __indexLimit)
                                        {
                                            success = (oldIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            this.apdTimeoutMins = (uint)__wireBytes[oldIndex] << 24 | (uint)__wireBytes[oldIndex + 1] << 16 | (uint)__wireBytes[oldIndex + 2] << 8 | __wireBytes[oldIndex + 3];
                                            oldIndex += 4;
                                            // The blob is read only if bytes remain; on success
                                            // anything after it is skipped by the final advance.
                                            if (oldIndex == __indexLimit)
                                            {
                                                success = true;
                                            }
                                            else if (!ampBlob.UnpackWireBytes(__wireBytes, ref oldIndex, __indexLimit))
                                            {
                                                success = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (success)
            {
                __index = __index + oldStructLength;
            }

            return success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from index 0.
        /// </summary>
        public byte[] PackWireBytes() 
        {
            int size = this.WireByteSize;
            byte[] destination = new byte[size];
            int destinationIndex = 0;

            this.PackWireBytes(destination, ref destinationIndex, size);

            return destination;
        }

        /// <summary>
        /// The buffer must hold WireByteSize bytes from __index; no bounds are checked, so a short
        /// buffer throws IndexOutOfRangeException midway.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The write order here must match the read order in UnpackWireBytes field for field.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The first word is the total size including itself, which is what UnpackWireBytes
            // checks.
            __destination[__index++] = (byte) ((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte) ((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte) ((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte) (__structSize & 0xff);
            this.hdr.PackWireBytes(__destination, ref __index);
            byte[] __strBytes = Encoding.UTF8.GetBytes(this.ampName);
            // The count includes the terminator, so even an empty name writes a count of 1 and one
            // zero byte.
            int __nitems = __strBytes.Length + 1;
            __destination[__index++] = (byte) ((__nitems >> 24) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 16) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 8) & 0xff);
            __destination[__index++] = (byte) (__nitems & 0xff);
            __strBytes.CopyTo(__destination, __index);
            __index += __strBytes.Length;
            // The first zero ends the name; the next three zeros and the following 0 or 1 form the
            // 4-byte power word.
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) ((this.ampPower) ? 1 : 0);
            __PackHelper1(this.amplifiedChannels, __destination, ref __index);
            __PackHelper2(this.failoverChannels, __destination, ref __index);
            __PackHelper3(this.logicInputs, __destination, ref __index);
            // The byte casts keep the low eight bits of each shift, giving the same big-endian
            // bytes as masking with 0xff.
            __destination[__index++] = (byte)(this.apdTimeoutMins >> 24);
            __destination[__index++] = (byte)(this.apdTimeoutMins >> 16);
            __destination[__index++] = (byte)(this.apdTimeoutMins >> 8);
            __destination[__index++] = (byte)this.apdTimeoutMins;
            this.ampBlob.PackWireBytes(__destination, ref __index);
        }


        /// <summary>
        /// The header is not written, and frameStatus-style enums do not appear here; the timeout
        /// is stored as a JSON number.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jobject = new JsonObject();
            jobject["ampName"] = this.ampName;
            jobject["ampPower"] = this.ampPower;
            jobject["amplifiedChannels"] = __ToJsonHelper1(this.amplifiedChannels);
            jobject["failoverChannels"] = __ToJsonHelper2(this.failoverChannels);
            jobject["logicInputs"] = __ToJsonHelper3(this.logicInputs);
            jobject["apdTimeoutMins"] = this.apdTimeoutMins;
            jobject["ampBlob"] = this.ampBlob.ToJson();
            return jobject;
        }

        /// <summary>
        /// Fills this object in place: list entries are added after any already present, the blob
        /// is filled through its own FromJson, and hdr is left as it is.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.ampName = (string)(jvalue["ampName"]);
            this.ampPower = (bool)(jvalue["ampPower"]);
            __FromJsonHelper1(jvalue["amplifiedChannels"], this.amplifiedChannels);
            __FromJsonHelper2(jvalue["failoverChannels"], this.failoverChannels);
            __FromJsonHelper3(jvalue["logicInputs"], this.logicInputs);
            this.apdTimeoutMins = (uint)(jvalue["apdTimeoutMins"]);
            this.ampBlob.FromJson(jvalue["ampBlob"]);
        }



        private JsonNode __ToJsonHelper1(List<AmplifiedChannelAttrs> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (AmplifiedChannelAttrs __obj in __member)
            {
                jarray.Add(__obj.ToJson());
            }
            return jarray;
        }

        private JsonNode __ToJsonHelper2(List<FailoverChannelAttrs> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (FailoverChannelAttrs __obj in __member)
            {
                jarray.Add(__obj.ToJson());
            }
            return jarray;
        }

        private JsonNode __ToJsonHelper3(List<LogicSource> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (LogicSource __obj in __member)
            {
                jarray.Add(__obj.ToJson());
            }
            return jarray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<AmplifiedChannelAttrs> __l)
        {
            // The cast throws InvalidCastException if the node is not a JSON array.
            foreach (JsonNode jnode in (JsonArray)jvalue)
            {
                AmplifiedChannelAttrs __element = new AmplifiedChannelAttrs();
                __element.FromJson(jnode);
                __l.Add(__element);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<FailoverChannelAttrs> __l)
        {
            foreach (JsonNode jnode in (JsonArray)jvalue)
            {
                FailoverChannelAttrs __element = new FailoverChannelAttrs();
                __element.FromJson(jnode);
                __l.Add(__element);
            }
        }

        private void __FromJsonHelper3(JsonNode jvalue, List<LogicSource> __l)
        {
            foreach (JsonNode jnode in (JsonArray)jvalue)
            {
                LogicSource __element = new LogicSource();
                __element.FromJson(jnode);
                __l.Add(__element);
            }
        }

        /// <summary>
        /// Null gives false; another type makes the cast throw InvalidCastException. Names compare
        /// with ordinal string equality, and each list must match in length and order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) 
        {
            if (__otherObj == null) return false;
            Configuration other = (Configuration) __otherObj;

            if (!hdr.ValueEquals(other.hdr)) return false;
            if (this.ampName != other.ampName) return false;
            if (this.ampPower != other.ampPower) return false;
            if (!__CompareHelper1(this.amplifiedChannels, other.amplifiedChannels)) return false;
            if (!__CompareHelper2(this.failoverChannels, other.failoverChannels)) return false;
            if (!__CompareHelper3(this.logicInputs, other.logicInputs)) return false;
            if (this.apdTimeoutMins != other.apdTimeoutMins) return false;
            if (!ampBlob.ValueEquals(other.ampBlob)) return false;
            return true;
        }

        /// <summary>
        /// Gives 4 for the count word plus each record's own size, so an empty list costs 4 bytes.
        /// </summary>
        private int __MemberSizeHelper1(List<AmplifiedChannelAttrs> __member)
        {
            int __total = 4;
            foreach (var __element in __member)
            {
                __total += __element.WireByteSize;
            }
            return __total;
        }

        private int __MemberSizeHelper2(List<LogicSource> __member)
        {
            int __total = 4;
            foreach (var __element in __member)
            {
                __total += __element.WireByteSize;
            }
            return __total;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many records bounded by the struct's end. It fails if
        /// the count does not fit or the bytes run out before the count is reached.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __nitems = ((((uint) __wireBytes[__currentIndex]) & 0xff) << 24) | ((((uint) __wireBytes[__currentIndex + 1]) & 0xff) << 16) | ((((uint) __wireBytes[__currentIndex + 2]) & 0xff) << 8) | (((uint) __wireBytes[__currentIndex + 3]) & 0xff);
                __currentIndex = __currentIndex + 4;
                // The long counter compares against any uint count without int overflow.
                for (long __i = 0; __i < __nitems; ++__i)
                {
                    AmplifiedChannelAttrs __element = new AmplifiedChannelAttrs();

                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    // Records are added as decoded, so after a failure the list keeps those
                    // already read.
                    __sequenceList.Add(__element);
                }
                return true;
            }
            return false;

        }

        /// <summary>
        /// Same count-then-records pattern for the failover list, each record decoding itself.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<FailoverChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __nitems = ((((uint) __wireBytes[__currentIndex]) & 0xff) << 24) | ((((uint) __wireBytes[__currentIndex + 1]) & 0xff) << 16) | ((((uint) __wireBytes[__currentIndex + 2]) & 0xff) << 8) | (((uint) __wireBytes[__currentIndex + 3]) & 0xff);
                __currentIndex = __currentIndex + 4;
                for (long __i = 0; __i < __nitems; ++__i)
                {
                    FailoverChannelAttrs __element = new FailoverChannelAttrs();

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
                return true;
            }
            return false;

        }

        /// <summary>
        /// Same count-then-records pattern for the logic inputs.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __nitems = ((((uint) __wireBytes[__currentIndex]) & 0xff) << 24) | ((((uint) __wireBytes[__currentIndex + 1]) & 0xff) << 16) | ((((uint) __wireBytes[__currentIndex + 2]) & 0xff) << 8) | (((uint) __wireBytes[__currentIndex + 3]) & 0xff);
                __currentIndex = __currentIndex + 4;
                for (long __i = 0; __i < __nitems; ++__i)
                {
                    LogicSource __element = new LogicSource();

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
                return true;
            }
            return false;

        }

        /// <summary>
        /// Writes the list's Count as a big-endian word, then each record in list order, matching
        /// the unpack helpers.
        /// </summary>
        private void __PackHelper1(List<AmplifiedChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __nitems = __member.Count;
            __destination[__index++] = (byte) ((__nitems >> 24) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 16) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 8) & 0xff);
            __destination[__index++] = (byte) (__nitems & 0xff);
            foreach (var __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper2(List<FailoverChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __nitems = __member.Count;
            __destination[__index++] = (byte) ((__nitems >> 24) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 16) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 8) & 0xff);
            __destination[__index++] = (byte) (__nitems & 0xff);
            foreach (var __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper3(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __nitems = __member.Count;
            __destination[__index++] = (byte) ((__nitems >> 24) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 16) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 8) & 0xff);
            __destination[__index++] = (byte) (__nitems & 0xff);
            foreach (var __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences together and returns false at the first unequal pair. At the end it
        /// is true only if the second has no items left, so [a] against [a, b] is false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<AmplifiedChannelAttrs> __item1, IEnumerable<AmplifiedChannelAttrs> __item2)
        {
            using var comparer1 = __item1.GetEnumerator();
            using var comparer2 = __item2.GetEnumerator();
            while (comparer1.MoveNext())
            {
                if (!comparer2.MoveNext())
                    return false;
                if (!comparer1.Current.ValueEquals(comparer2.Current))
                    return false;
            }
            return !comparer2.MoveNext();
        }

        private bool __CompareHelper2(IEnumerable<FailoverChannelAttrs> __item1, IEnumerable<FailoverChannelAttrs> __item2)
        {
            using var comparer1 = __item1.GetEnumerator();
            using var comparer2 = __item2.GetEnumerator();
            while (comparer1.MoveNext())
            {
                if (!comparer2.MoveNext())
                    return false;
                if (!comparer1.Current.ValueEquals(comparer2.Current))
                    return false;
            }
            return !comparer2.MoveNext();
        }

        private bool __CompareHelper3(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            using var comparer1 = __item1.GetEnumerator();
            using var comparer2 = __item2.GetEnumerator();
            while (comparer1.MoveNext())
            {
                if (!comparer2.MoveNext())
                    return false;
                if (!comparer1.Current.ValueEquals(comparer2.Current))
                    return false;
            }
            return !comparer2.MoveNext();
        }

    }
}
