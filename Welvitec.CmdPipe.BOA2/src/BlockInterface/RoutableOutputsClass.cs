/*
 * Holds a port type and an ordered list of RoutableOutputBlockClass records, and converts the set
 * to and from a big-endian wire record and a JSON object. The wire record is a 4-byte total size
 * that counts itself, the port type as a 4-byte integer, a 4-byte element count, and then each
 * block's own sized record. Each block sizes, packs, unpacks, compares and converts itself to JSON
 * through its own methods, and the helpers here loop over the list. UnpackWireBytes and FromJson
 * both append to the existing Block list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBlockCommon;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    public sealed class RoutableOutputsClass: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        AVPortType portType;
        /// <summary>
        /// The list is created once and handed out directly by Block, so callers fill it in place.
        /// </summary>
        readonly List<RoutableOutputBlockClass> block;

        public RoutableOutputsClass()
        {
            this.portType = AVPortType.INVALID_AVPORTTYPE;
            block = new List<RoutableOutputBlockClass>();
        }

        public AVPortType PortType
        {
            get
            {
                return this.portType;
            }
            set
            {
                this.portType = value;
            }
        }

        /// <summary>
        /// Returns the live list. Adding or removing items changes what is sized, packed, compared
        /// and serialized.
        /// </summary>
        public List<RoutableOutputBlockClass> Block
        {
            get
            {
                return this.block;
            }
        }

        public int WireByteSize
        {

            get
            {
                // The 8 bytes are the size header plus portType. The helper adds the count and
                // every block. Two blocks named "Out" at 28 bytes each give 8 + 4 + 56 = 68.
                int __len = 8 + __MemberSizeHelper1(block);
                return __len;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(RoutableOutputsClass);
        }

        public object AsValue()
        {
            return (object)(this);
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// __index is the record's start and advances by the stated size only on success. On
        /// failure portType and any blocks already appended stay changed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }
            __structSize = ((int)(__wireBytes[__currentIndex + 0]) << 24) | ((int)(__wireBytes[__currentIndex + 1]) << 16) | ((int)(__wireBytes[__currentIndex + 2]) << 8) | ((int)(__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            // A size of 4 or less holds no field, and a record past the caller's limit is refused
            // before anything is read.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                return false;
            }
            // Limiting reads to this record's end means element records cannot run into the bytes
            // that follow it.
            __indexLimit = __index + __structSize;
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex == __indexLimit)
                {
                    __index = __index + __structSize;
                    return true;
                }
                return false;
            }
            this.portType = (AVPortType)(((int)(__wireBytes[__currentIndex + 0]) << 24) | ((int)(__wireBytes[__currentIndex + 1]) << 16) | ((int)(__wireBytes[__currentIndex + 2]) << 8) | ((int)(__wireBytes[__currentIndex + 3])));
            __currentIndex = __currentIndex + 4;
            // A record holding only the port type is accepted, and Block keeps whatever it already
            // held.
            if (__currentIndex == __indexLimit)
            {
                __index = __index + __structSize;
                return true;
            }

            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, block))
            {
                return (false);
            }

            // Advancing by the stated size skips any bytes left after the last element.
            __index = __index + __structSize;

            return true;
        }

        public byte[] PackWireBytes()
        {
            int __totalSize = this.WireByteSize;
            byte[] __destination = new byte[__totalSize];
            int __currentIndex = 0;
            PackWireBytes(__destination, ref __currentIndex, __totalSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // The enum is sent as its underlying int, big-endian.
            __destination[__index++] = (byte)(((int)(this.portType)) >> 24);
            __destination[__index++] = (byte)(((int)(this.portType)) >> 16);
            __destination[__index++] = (byte)(((int)(this.portType)) >> 8);
            __destination[__index++] = (byte)(((int)(this.portType)));
            // The count and the blocks follow, matching the 4 + sum of sizes in
            // __MemberSizeHelper1.
            __PackHelper1(block, __destination, ref __index);
        }

        public JsonNode ToJson()
        {

            JsonObject jo = new JsonObject
            {
                { "portType", this.portType.ToString() },
                { "block", __ToJsonHelper1(this.block) },
            };
            return jo;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse accepts a member name or a numeric string and throws ArgumentException
            // for anything else.
            this.portType = (AVPortType)Enum.Parse(typeof(AVPortType), jvalue["portType"].ToString());
            // New blocks are appended after any already in the list.
            __FromJsonHelper1(jvalue["block"], block);
        }


        private JsonNode __ToJsonHelper1(List<RoutableOutputBlockClass> __member)
        {
            JsonArray arr = new JsonArray();
            foreach (RoutableOutputBlockClass c in __member)
            {
                arr.Add(c.ToJson());
            }
            return arr;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<RoutableOutputBlockClass> __l)
        {
            // A non-array value makes the cast throw. A missing or null "block" makes the foreach
            // throw NullReferenceException.
            JsonArray jArray = (JsonArray)jvalue;
            foreach (JsonNode j in jArray)
            {
                RoutableOutputBlockClass c = new RoutableOutputBlockClass();
                c.FromJson(j);
                __l.Add(c);
            }
        }

        /// <summary>
        /// A null argument is unequal. Another marshaling type makes the cast throw
        /// InvalidCastException. Equal means the same port type and pairwise equal blocks in the
        /// same order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            RoutableOutputsClass __tmp = (RoutableOutputsClass)__otherObj;
            if (!(this.portType == __tmp.portType))
            {
                return false;
            }
            if (!__CompareHelper1(this.block, __tmp.block))
            {
                return false;
            }
            return true;
        }

        private int __MemberSizeHelper1(List<RoutableOutputBlockClass> __member)
        {
            // The 4 bytes hold the element count written by __PackHelper1.
            int __listSize = 4; // int count
            foreach (RoutableOutputBlockClass r in __member)
            {
                __listSize = __listSize + r.WireByteSize;
            }
            return __listSize;
        }

        /// <summary>
        /// Reads a 4-byte element count, then that many block records, each bounded by the outer
        /// record's end. A count of 0 succeeds without adding anything. Elements are appended as
        /// they are read, so on failure the earlier ones stay in the list.
        /// </summary>
        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<RoutableOutputBlockClass> __sequenceList)
        {
            bool __success = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __seqLength = ((uint)(__wireBytes[__currentIndex + 0]) << 24) | ((uint)(__wireBytes[__currentIndex + 1]) << 16) | ((uint)(__wireBytes[__currentIndex + 2]) << 8) | ((uint)(__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (int __i = 0; __i < __seqLength; __i++)
                {
                    RoutableOutputBlockClass __element = new RoutableOutputBlockClass();
                    // Reaching the record's end before the count is met means the data is short,
                    // so the read fails.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    // Each element moves __currentIndex by its own size header.
                    if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__element);
                }
                return __success;
            }
            return false;
        }

        private void __PackHelper1(List<RoutableOutputBlockClass> __member, byte[] __destination, ref int __index)
        {
            // The count is the list's current Count. Each block then packs itself, recomputing its
            // own size for its header.
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (RoutableOutputBlockClass r in __member)
            {
                r.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. It fails on the first unequal pair, when the second runs
        /// out first ([a,b] vs [a]), or when the second has extras ([a] vs [a,b]).
        /// </summary>
        private bool __CompareHelper1(IEnumerable<RoutableOutputBlockClass> __item1, IEnumerable<RoutableOutputBlockClass> __item2)
        {

            IEnumerator<RoutableOutputBlockClass> em1 = __item1.GetEnumerator();
            IEnumerator<RoutableOutputBlockClass> em2 = __item2.GetEnumerator();
            try
            {
                while (em1.MoveNext())
                {
                    if (!em2.MoveNext())
                    {
                        return false;
                    }
                    if (!em1.Current.ValueEquals(em2.Current))
                    {
                        return false;
                    }
                }
                if (em2.MoveNext())
                {
                    return false;
                }
            }
            finally
            {
                // The finally block disposes both enumerators on every exit path, including the
                // early returns.
                em1.Dispose();
                em2.Dispose();
            }
            return true;
        }

    }
}
