/*
 * Holds a router configuration and converts it between a big-endian, length-prefixed wire form and
 * JSON. Packing writes a 4-byte total size, then Hdr, NumInputs and three count-prefixed
 * sequences: Outputs as 4-byte integers, then InputAttrs and OutputAttrs as nested PerChannelAttrs
 * structs. Unpacking reads the same order and keeps every nested read inside the declared size.
 * WireByteSize must match what packing writes, because the pack methods either allocate exactly
 * that many bytes or assume the caller did. ToJson and FromJson cover NumInputs and the three
 * lists, while ValueEquals compares every field including Hdr.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.RouterInterface
{
    /// <summary>
    /// Instance configuration. Only valid for instances.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Only the reference is read-only; callers change its contents through Hdr, and it is
        /// packed straight after the size prefix.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        /// <summary>
        /// Nothing in this class keeps this count in step with InputAttrs.Count; it is packed and
        /// compared as an independent value.
        /// </summary>
        private UInt32 numInputs = 0;
        /// <summary>
        /// The properties below hand out these live lists, so callers fill them directly and every
        /// change shows up in the next WireByteSize and pack.
        /// </summary>
        private readonly List<UInt32> outputs = new List<UInt32>();
        private readonly List<PerChannelAttrs> inputAttrs = new List<PerChannelAttrs>();
        private readonly List<PerChannelAttrs> outputAttrs = new List<PerChannelAttrs>();

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        public UInt32 NumInputs
        {
            get { return this.numInputs; }
            set { this.numInputs = value; }
        }

        public List<UInt32> Outputs
        {
            get {  return this.outputs; }
        }

        public List<PerChannelAttrs> InputAttrs
        {
            get { return this.inputAttrs; }
        }

        public List<PerChannelAttrs> OutputAttrs
        {
            get { return this.outputAttrs; }
        }

        /// <summary>
        /// Example: two outputs, one input attr labelled "A" (4 + (1 + 5) = 10 bytes) and no output
        /// attrs give 16 + (4 + 8) + (4 + 10) + 4 = 46.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // 16 covers everything packed ahead of the Outputs count: the 4-byte size prefix,
                // Hdr and the 4-byte NumInputs.
                int size = 16;
                size += 4 + (this.outputs.Count * 4);
                size += __MemberSizeHelper1(inputAttrs);
                size += __MemberSizeHelper2(outputAttrs);
                return size;
            }
        }

        /// <summary>
        /// False because the three sequences and the labels inside them vary in length.
        /// </summary>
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
            // Returns this instance itself, so changes made through the returned object change
            // this configuration.
            return this;
        }


        /// <summary>
        /// Treats the whole array as one struct starting at offset 0.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without reading past __indexLimit; on success
        /// __index moves past the struct, and on failure it is left where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __result = false;

            // first do a sanity check to test if there are enough bytes to unpack
            if (__currentIndex + 4 <= __indexLimit)
            {
                //first extract the size
                __structSize = (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                // A prefix with its top bit set reads as a negative int and fails the > 4 test, as
                // does any size that runs past the limit.
                if (__structSize > 4 && __index + __structSize <= __indexLimit)
                {
                    // Narrowing the limit to this struct's end means Hdr and the nested items
                    // cannot read into whatever follows in the buffer.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        /* Struct has no members. */
                        __result = true;
                    }
                    /* Unpack ConfigHeader Hdr */
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                    }
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // After Hdr, 1 to 3 leftover bytes cannot hold NumInputs and fail; being
                        // exactly at the end succeeds with the later fields unchanged.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        /* Unpack UInt32 NumInputs */
                        numInputs = (UInt32)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                        // A struct may end after any field; the fields that follow keep the values
                        // they held before the call.
                        if (__currentIndex == __indexLimit)
                        {
                            /* Struct fully unpacked. */
                            __result = true;
                        }
                        /* Unpack sequence<UInt32> Outputs */
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, outputs))
                        {
                            __result = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            /* Struct fully unpacked. */
                            __result = true;
                        }
                        /* Unpack sequence<PerChannelAttrs> InputAttrs */
                        else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, inputAttrs))
                        {
                            __result = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            /* Struct fully unpacked. */
                            __result = true;
                        }
                        else
                        {
                            /* Unpack sequence<PerChannelAttrs> OutputAttrs */
                            __result = __UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, outputAttrs);
                        }
                    }
                }
            }

            // The index moves by the declared size, not by the bytes consumed, so any bytes left
            // inside the struct after the last field read are skipped. On failure, fields already
            // read keep their new values.
            if (__result)
            {
                __index += __structSize;
            }
            return __result;
        }

        public byte[] PackWireBytes()
        {
            // WireByteSize is computed once and used both to allocate and as the packed prefix, so
            // the two always agree.
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __currentIndex = 0;
            PackWireBytes(__destination, ref __currentIndex, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must supply room for WireByteSize bytes from __index; nothing is checked
        /// here, so a short buffer raises IndexOutOfRangeException partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix is the total size including these 4 bytes, written most significant byte
            // first, matching how UnpackWireBytes reads it.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            /* Pack Hdr */
            hdr.PackWireBytes(__destination, ref __index);

            /* Pack NumInputs */
            __destination[__index++] = (byte)(numInputs >> 24);
            __destination[__index++] = (byte)(numInputs >> 16);
            __destination[__index++] = (byte)(numInputs >> 8);
            __destination[__index++] = (byte)numInputs;

            /* Pack Outputs */
            __PackHelper1(outputs, __destination, ref __index);

            /* Pack InputAttrs */
            __PackHelper2(inputAttrs, __destination, ref __index);

            /* Pack OutputAttrs */
            __PackHelper3(outputAttrs, __destination, ref __index);

        }

        /// <summary>
        /// Hdr is not part of the JSON form; the keys match those FromJson reads.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                {"numInputs", numInputs},
                {"outputs", __ToJsonHelper1(outputs)},
                {"inputAttrs", __ToJsonHelper2(inputAttrs)},
                {"outputAttrs", __ToJsonHelper3(outputAttrs)}
            };
        }

        /// <summary>
        /// Reads the same keys ToJson writes; each attrs entry becomes a new PerChannelAttrs built
        /// by its own FromJson.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.numInputs = (UInt32)jvalue["numInputs"];
            __FromJsonHelper1(jvalue["outputs"], outputs);
            __FromJsonHelper2(jvalue["inputAttrs"], inputAttrs);
            __FromJsonHelper3(jvalue["outputAttrs"], outputAttrs);
        }

        /// <summary>
        /// Builds a JSON array of plain numbers in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<UInt32> __member)
        {
            JsonArray __result = new JsonArray();
            foreach (UInt32 __listItem in __member)
            {
                __result.Add(__listItem);
            }
            return __result;
        }

        /// <summary>
        /// Each element is the item's own JSON object, in list order.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<PerChannelAttrs> __member)
        {
            JsonArray __result = new JsonArray();
            foreach (PerChannelAttrs __listItem in __member)
            {
                __result.Add(__listItem.ToJson());
            }
            return __result;
        }

        private JsonNode __ToJsonHelper3(List<PerChannelAttrs> __member)
        {
            JsonArray __result = new JsonArray();
            foreach (PerChannelAttrs __listItem in __member)
            {
                __result.Add(__listItem.ToJson());
            }
            return __result;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<UInt32> __l)
        {
            // The cast needs a JSON array; any other node kind throws InvalidCastException.
            foreach (JsonNode __listItem in (JsonArray)jvalue)
            {
                __l.Add((UInt32)__listItem);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode __listItem in (JsonArray)jvalue)
            {
                PerChannelAttrs itemFromJson = new PerChannelAttrs();
                itemFromJson.FromJson(__listItem);
                __l.Add(itemFromJson);
            }
        }

        private void __FromJsonHelper3(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode __listItem in (JsonArray)jvalue)
            {
                PerChannelAttrs itemFromJson = new PerChannelAttrs();
                itemFromJson.FromJson(__listItem);
                __l.Add(itemFromJson);
            }
        }


        /* Struct comparison method */
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException when the other object is a different
            // IBAWireStructMarshalingClass type, instead of returning false.
            Configuration __object = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__object.hdr))
            {
                return false;
            }
            if (this.numInputs != __object.numInputs)
            {
                return false;
            }
            if (!__CompareHelper1(this.outputs, __object.outputs))
            {
                return false;
            }
            if (!__CompareHelper2(this.inputAttrs, __object.inputAttrs))
            {
                return false;
            }
            if (!__CompareHelper3(this.outputAttrs, __object.outputAttrs))
            {
                return false;
            }
            return true;
        }

    /// <summary>
    /// 4 bytes for the count prefix plus each item's own WireByteSize; an empty list adds 4.
    /// </summary>
    private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
    {
        int size = 4;
        foreach (object __listItem in __member)
        {
            size += ((IBAWireStructMarshalingClass)__listItem).WireByteSize;
        }
        return size;
    }

    private int __MemberSizeHelper2(List<PerChannelAttrs> __member)
    {
        int size = 4;
        foreach (object __listItem in __member)
        {
            size += ((IBAWireStructMarshalingClass)__listItem).WireByteSize;
        }
        return size;
    }




    /// <summary>
    /// Reads a 4-byte count and that many 4-byte big-endian values into the list; fails when even
    /// the count does not fit before the limit.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<UInt32> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                /* Unpack Size field from byte vector */
                UInt32 __memberSize = (UInt32)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                // The count is not checked against the space left, but each item is, so a huge
                // bogus count fails at the first short item. Items read before that stay in the
                // list.
                for (int __i = 0; __i < __memberSize; ++__i)
                {
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }
                    /* Unpack member item from byte vector */
                    UInt32 __listItem = (UInt32)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);

                    /* Add member item to list */
                    __sequenceList.Add(__listItem);
                }
                return true;
            }

            return false;
        }
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                /* Unpack Size field from byte vector */
                UInt32 __memberSize = (UInt32)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                for (int __i = 0; __i < __memberSize; ++__i)
                {
                    /* Unpack member item from byte vector */
                    PerChannelAttrs __listItem = new PerChannelAttrs();
                    // Stops with a failure as soon as the struct ends before the promised number
                    // of items has been read.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__listItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    /* Add member item to list */
                    __sequenceList.Add(__listItem);
                }
                return true;
            }

            return false;
        }
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                /* Unpack Size field from byte vector */
                UInt32 __memberSize = (UInt32)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                for (int __i = 0; __i < __memberSize; ++__i)
                {
                    /* Unpack member item from byte vector */
                    PerChannelAttrs __listItem = new PerChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__listItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    /* Add member item to list */
                    __sequenceList.Add(__listItem);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the count, then each value big-endian; this is the layout __UnpackHelper1 reads
        /// back.
        /// </summary>
        private void __PackHelper1(List<UInt32> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (UInt32 __listItem in __member)
            {
                /* Pack member item from list */
                __destination[__index++] = (byte)(__listItem >> 24);
                __destination[__index++] = (byte)(__listItem >> 16);
                __destination[__index++] = (byte)(__listItem >> 8);
                __destination[__index++] = (byte)(__listItem);
            }
        }
        /// <summary>
        /// Writes the count, then each item as its own size-prefixed struct, matching
        /// __UnpackHelper2 and __UnpackHelper3.
        /// </summary>
        private void __PackHelper2(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (PerChannelAttrs __listItem in __member)
            {
                /* Pack member item from list */
                __listItem.PackWireBytes(__destination, ref __index);
            }
        }
        private void __PackHelper3(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (PerChannelAttrs __listItem in __member)
            {
                /* Pack member item from list */
                __listItem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in lockstep, so they match only with equal length and equal values
        /// in the same order. Example: [1, 2] against [1, 2, 3] matches both items, then the final
        /// MoveNext finds 3 and returns false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<UInt32> __item1, IEnumerable<UInt32> __item2)
        {
            using var __e1 = __item1.GetEnumerator();
            using var __e2 = __item2.GetEnumerator();
            while (__e1.MoveNext())
            {
                if (!__e2.MoveNext())
                {
                    return false;
                }

                if (__e1.Current != __e2.Current)
                {
                    return false;
                }
            }

            // True only when the second sequence is also exhausted.
            return !__e2.MoveNext();
        }

        /// <summary>
        /// Same lockstep walk, with each pair compared through PerChannelAttrs.ValueEquals.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using var __e1 = __item1.GetEnumerator();
            using var __e2 = __item2.GetEnumerator();
            while (__e1.MoveNext())
            {
                if (!__e2.MoveNext())
                {
                    return false;
                }

                if (!__e1.Current.ValueEquals(__e2.Current))
                {
                    return false;
                }
            }

            return !__e2.MoveNext();
        }

        private bool __CompareHelper3(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using var __e1 = __item1.GetEnumerator();
            using var __e2 = __item2.GetEnumerator();
            while (__e1.MoveNext())
            {
                if (!__e2.MoveNext())
                {
                    return false;
                }

                if (!__e1.Current.ValueEquals(__e2.Current))
                {
                    return false;
                }
            }

            return !__e2.MoveNext();
        }

    }
}
