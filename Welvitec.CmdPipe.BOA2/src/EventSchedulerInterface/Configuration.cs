/*
 * Holds a configuration made of a header, a list of scheduled events and a list of schedulable
 * presets, and converts it to and from the size-prefixed big-endian wire layout and JSON. Packing
 * writes the 4-byte total size, then the header, then each list as a 4-byte element count followed
 * by each element's own packed bytes. Unpacking mirrors that order and hands each element to its
 * own UnpackWireBytes, bounded by this struct's end. Both unpacking and FromJson add to the
 * existing lists rather than replacing them, so they suit a freshly constructed instance. The JSON
 * form carries only the two lists.
 */
using System.Text.Json.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface
{
    /// <summary>
    /// Each wire and JSON step for the lists goes through a numbered helper pair: 1 handles events
    /// and 2 handles schedulable presets.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region ValueMembers

        /// <summary>
        /// Exposed without a setter. Its contents change in place through its own unpack method.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        /// <summary>
        /// The list object is fixed. Callers change its contents through Events, and both decoders
        /// append to it.
        /// </summary>
        private readonly List<ScheduledEvent> events;
        private readonly List<SchedulablePreset> schedulablePresets;

        #endregion

        public Configuration()
        {
            this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            this.events = new List<ScheduledEvent>();
            this.schedulablePresets = new List<SchedulablePreset>();
        }

        #region ValueMembers accessors

        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get { return this.hdr; }
        }

        public List<ScheduledEvent> Events
        {
            get { return this.events; }
        }

        public List<SchedulablePreset> SchedulablePresets
        {
            get { return this.schedulablePresets; }
        }

        
        #endregion

        #region IBAWireStructMarshalingClass members

        /// <summary>
        /// A fixed 12 covers the size prefix together with hdr, so hdr.PackWireBytes must write 8
        /// bytes for this size to match what is packed. Each list adds a 4-byte count plus its
        /// elements' sizes. For example, one 40-byte event and no presets give 12 + (4 + 40) + 4 =
        /// 60.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 12 + // header
                       __MemberSizeHelper1(this.events) + // events
                       __MemberSizeHelper2(this.schedulablePresets); // schedulablePresets
            }
        }

        /// <summary>
        /// The two lists make the size depend on content.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType()
        {
            return this.GetType();
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array as one struct starting at offset 0.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Unpacks hdr, then events, then presets. If the struct ends exactly between two of these
        /// parts, unpacking succeeds and the lists not yet reached stay as they were. A failure
        /// inside a list leaves the elements read so far already added.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,
                                    ref int __index,
                                    int __indexLimit)
        {
            int __currentIndex = __index;

            int __structSize = 0;
            bool __success = (__currentIndex + 4 <= __indexLimit);
            if (__success)
            {
                // unpack __structSize
                __structSize =
                   (__wireBytes[__currentIndex + 0] << 24) |
                   (__wireBytes[__currentIndex + 1] << 16) |
                   (__wireBytes[__currentIndex + 2] << 8) |
                   (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // Accepts only a size larger than the 4 prefix bytes that still ends within the
                // caller's limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __success = false;
                }
                else
                {
                    // Every nested unpack below is bounded by this struct's own end.
                    __indexLimit = __index + __structSize;
                    // A struct holding only its size prefix is accepted and changes nothing.
                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!this.hdr.UnpackWireBytes(__wireBytes,
                                                       ref __currentIndex,
                                                       __indexLimit))
                    {
                        __success = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.events))
                    {
                        __success = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.schedulablePresets))
                    {
                        __success = false;
                    }
                }
            }
            if (__success)
            {
                // Steps over the whole declared size, skipping any bytes past the presets list.
                __index += __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int index = 0;
            PackWireBytes(__wireBytes, ref index, __structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination,
                                  ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination,
                                   ref int __index,
                                   int __structSize)
        {
            // pack __structSize
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // hdr and each list element write their own bytes and advance the shared __index, so
            // the order of these calls is the wire order.
            this.hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(this.events, __destination, ref __index);
            __PackHelper2(this.schedulablePresets, __destination, ref __index);

        }
        #endregion // IBAWireStructMarshalingClass members
        #region IBAJsonClass members

        /// <summary>
        /// hdr is not part of the JSON form.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject 
            { 
                { "events", this.__ToJsonHelper1(this.events) },
                { "schedulablePresets", this.__ToJsonHelper2(this.schedulablePresets) }
            };
        }

        /// <summary>
        /// Both keys must be present and hold arrays, because the helpers cast them to JsonArray
        /// and iterate them. New entries go after any already in the lists.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.__FromJsonHelper1(jvalue["events"], events);
            this.__FromJsonHelper2(jvalue["schedulablePresets"], schedulablePresets);
        }

        /// <summary>
        /// Serializes each event through its own ToJson, keeping list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<ScheduledEvent> __member)
        {
            JsonArray __jarr = new JsonArray();
            foreach (ScheduledEvent entry in __member)
            {
                __jarr.Add(entry.ToJson());
            }
            return __jarr;
        }

        private JsonNode __ToJsonHelper2(List<SchedulablePreset> __member)
        {
            JsonArray __jarr = new JsonArray();
            foreach (SchedulablePreset entry in __member)
            {
                __jarr.Add(entry.ToJson());
            }
            return __jarr;
        }

        /// <summary>
        /// Builds each event through ScheduledEvent.FromJson, so that type's handling of missing
        /// keys applies to every entry.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<ScheduledEvent> __l)
        {
            foreach (JsonNode jentry in (JsonArray)jvalue)
            {
                ScheduledEvent __oe_value = new ScheduledEvent();
                __oe_value.FromJson(jentry);
                __l.Add(__oe_value);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<SchedulablePreset> __l)
        {
            foreach (JsonNode jentry in (JsonArray)jvalue)
            {
                SchedulablePreset __oe_value = new SchedulablePreset();
                __oe_value.FromJson(jentry);
                __l.Add(__oe_value);
            }
        }

        #endregion // IBAJsonClass members

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // __otherObj must be a Configuration, since the cast throws for any other type.
            Configuration __other = (Configuration)__otherObj;
            // hdr is compared even though the JSON form leaves it out.
            if (!this.hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(this.events, __other.events))
            {
                return false;
            }
            if (!__CompareHelper2(this.schedulablePresets, __other.schedulablePresets))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts 4 bytes for the element count, then each element's full WireByteSize, which
        /// already includes that element's own size prefix.
        /// </summary>
        private int __MemberSizeHelper1(List<ScheduledEvent> __member)
        {
            int __size = 4; // underlying size
            foreach (ScheduledEvent __el in __member)
            {
                __size += __el.WireByteSize; // collection member
            }
            return __size;
        }

        private int __MemberSizeHelper2(List<SchedulablePreset> __member)
        {
            int __size = 4; // underlying size
            foreach (SchedulablePreset __el in __member)
            {
                __size += __el.WireByteSize; // collection member
            }
            return __size;
        }

        /// <summary>
        /// Reads a 4-byte element count, then that many events, each bounded by the struct's limit.
        /// A count of zero succeeds and adds nothing. Running out of bytes before the count is
        /// reached fails: a count of 3 with only two events inside the struct fails at the third.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
                                    ref int __currentIndex,
                                    int __indexLimit,
                                    List<ScheduledEvent> __sequenceList)
        {
            bool __success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength =
                     ((uint)__wireBytes[__currentIndex + 0] << 24) |
                     ((uint)__wireBytes[__currentIndex + 1] << 16) |
                     ((uint)__wireBytes[__currentIndex + 2] << 8) |
                     (uint)(__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __seqIter = 0; __seqIter < __sequenceLength; ++__seqIter)
                {
                    ScheduledEvent __value = new ScheduledEvent();
                    // Fails as soon as the struct is used up while elements are still expected.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    __success = __value.UnpackWireBytes(__wireBytes,
                                                        ref __currentIndex,
                                                        __indexLimit);
                    if (!__success)
                    {
                        return false;
                    }
                    // Added only after a successful unpack, so a failed element never enters the
                    // list.
                    __sequenceList.Add(__value);
                }

                return __success;
            }

            // One to three leftover bytes cannot hold the count, so this is a failure; the caller
            // already treats an exact end before the list as success.
            return false;
        }

        /// <summary>
        /// Follows the same count-then-elements procedure as __UnpackHelper1, for presets.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes,
                                    ref int __currentIndex,
                                    int __indexLimit,
                                    List<SchedulablePreset> __sequenceList)
        {
            bool __success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength =
                     ((uint)__wireBytes[__currentIndex + 0] << 24) |
                     ((uint)__wireBytes[__currentIndex + 1] << 16) |
                     ((uint)__wireBytes[__currentIndex + 2] << 8) |
                     (uint)(__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __seqIter = 0; __seqIter < __sequenceLength; ++__seqIter)
                {
                    SchedulablePreset __value = new SchedulablePreset();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    __success = __value.UnpackWireBytes(__wireBytes,
                                                        ref __currentIndex,
                                                        __indexLimit);
                    if (!__success)
                    {
                        return false;
                    }
                    __sequenceList.Add(__value);
                }

                return __success;
            }

            return false;
        }

        /// <summary>
        /// Writes Count as 4 big-endian bytes, then each event packed in list order, which is the
        /// order the reader rebuilds.
        /// </summary>
        private void __PackHelper1(List<ScheduledEvent> __member, byte[] __destination, ref int __index)
        {
            int __sequenceSize = __member.Count;
            __destination[__index++] = (byte)(__sequenceSize >> 24);
            __destination[__index++] = (byte)(__sequenceSize >> 16);
            __destination[__index++] = (byte)(__sequenceSize >> 8);
            __destination[__index++] = (byte)(__sequenceSize);
            foreach (ScheduledEvent __val in __member)
            {
                __val.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for the presets list.
        /// </summary>
        private void __PackHelper2(List<SchedulablePreset> __member, byte[] __destination, ref int __index)
        {
            int __sequenceSize = __member.Count;
            __destination[__index++] = (byte)(__sequenceSize >> 24);
            __destination[__index++] = (byte)(__sequenceSize >> 16);
            __destination[__index++] = (byte)(__sequenceSize >> 8);
            __destination[__index++] = (byte)(__sequenceSize);
            foreach (SchedulablePreset __val in __member)
            {
                __val.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Equal only when both sequences have the same length and each pair in the same position
        /// is ValueEquals. Order matters, so the same events in a different order compare unequal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<ScheduledEvent> __item1, 
                                     IEnumerable<ScheduledEvent> __item2)
        {
            IEnumerator<ScheduledEvent> __enum1 = __item1.GetEnumerator();
            IEnumerator<ScheduledEvent> __enum2 = __item2.GetEnumerator();
            try
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                    {
                        return false;
                    }
                }
                // True only if the second sequence is exhausted too, which rejects a longer second
                // list.
                return !__enum2.MoveNext();
            }
            finally
            {
                // Disposes both enumerators however the loop exits.
                __enum1.Dispose();
                __enum2.Dispose();
            }
        }

        /// <summary>
        /// Same order-sensitive, length-checked comparison for presets.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<SchedulablePreset> __item1, 
                                     IEnumerable<SchedulablePreset> __item2)
        {
            IEnumerator<SchedulablePreset> __enum1 = __item1.GetEnumerator();
            IEnumerator<SchedulablePreset> __enum2 = __item2.GetEnumerator();
            try
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                    {
                        return false;
                    }
                }
                return !__enum2.MoveNext();
            }
            finally
            {
                __enum1.Dispose();
                __enum2.Dispose();
            }
        }
    }
}
