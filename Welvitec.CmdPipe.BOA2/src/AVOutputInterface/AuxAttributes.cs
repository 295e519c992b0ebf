/*
 * Converts an auxiliary attribute set, a delay plus a list of per-port entries, between an object,
 * a big-endian length-prefixed byte layout and a JSON object. The byte layout is a 4-byte total
 * size, the 4-byte delay, a 4-byte element count, then each PerAuxPortAttrs packed by its own
 * PackWireBytes. Unpacking reads the same order and accepts a struct that ends after the prefix or
 * after the delay. The per-port list belongs to the instance and is handed out by reference, and
 * both UnpackWireBytes and FromJson add to it, so decoding into a populated instance gives the old
 * entries followed by the new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

/*INDENT-OFF*/

namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    public sealed class AuxAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private UInt32 delay;

        private readonly List<PerAuxPortAttrs> portAttrs;

        public AuxAttributes()
        {
            delay = 0;
            portAttrs = new List<PerAuxPortAttrs>();
        }

        public UInt32 Delay { get { return delay; } set { delay = value; } }

        /// <summary>
        /// Returns the live list, so callers add or remove entries directly, and WireByteSize and
        /// packing read whatever it holds at that moment.
        /// </summary>
        public List<PerAuxPortAttrs> PortAttrs { get { return portAttrs; } }

        // Marshal.ObjectInterface //

        public int WireByteSize { get { return 8 + (4 + ((portAttrs.Count) * ((14 + 6) + 8))); } }
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType() { return typeof(AuxAttributes); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) { int __index = 0; return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length); }

        /// <summary>
        /// __indexLimit is the exclusive end of readable bytes. On success __index moves past the
        /// declared struct size; on failure it is unchanged, though delay and portAttrs may already
        /// hold newly decoded data.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            Int32 __structSize = 0;
            bool __ok = (__currentIndex + 4 <= __indexLimit);
            if (__ok)
            {
                // Big-endian 32-bit total size that counts these 4 prefix bytes too.
                __structSize = (Int32)((((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3])));
                __currentIndex += 4;
                // Sizes of 4 or less are rejected, including negative ones from a set top bit such
                // as bytes 80 00 00 00, as is any size that runs past the limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // With fewer than 4 bytes left, this succeeds only if the struct ends
                        // exactly here, leaving delay and the list as they were; 1 to 3 stray
                        // bytes fail.
                        __ok = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        this.delay = ((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex + 1]) << 16 | ((uint)__wireBytes[__currentIndex + 2]) << 8 | ((uint)__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex == __indexLimit)
                        {
                            __ok = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.portAttrs))
                        {
        __ok = false;
    }
                    }
                }
            }
            if (__ok)
            {
                // Advancing by the declared size rather than by bytes read skips any trailing
                // bytes inside the struct that this decoder does not read.
                __index += __structSize;
            }
            return __ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes from __index and advances it; the destination needs WireByteSize free bytes from
        /// __index or the indexing throws.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(delay >> 24);
            __destination[__index++] = (byte)(delay >> 16);
            __destination[__index++] = (byte)(delay >> 8);
            __destination[__index++] = (byte)(delay);
            __PackHelper1(portAttrs, __destination, ref __index);
        }

        // Marshal.JsonObjectInterface //

        public JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                { "delay", delay },
                { "portAttrs", __ToJsonHelper1(portAttrs) }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            this.delay = (uint)jvalue["delay"];
            __FromJsonHelper1(jvalue["portAttrs"], portAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerAuxPortAttrs> __member)
        {
            JsonArray __json = new JsonArray();
            foreach (var __item in __member)
            {
                __json.Add(__item.ToJson());
            }
            return __json;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerAuxPortAttrs> __l)
        {
            var __values = (JsonArray)jvalue;
            foreach (var __value in __values)
            {
                PerAuxPortAttrs __item = new PerAuxPortAttrs();
                __item.FromJson(__value);
                __l.Add(__item);
            }
        }

        // Marshal.ObjectInterface //

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            AuxAttributes __other = (AuxAttributes)__otherObj;
            if (this.delay != __other.delay)
            {
                return false;
            }
            if (!__CompareHelper1(this.portAttrs, __other.portAttrs))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the 4-byte big-endian count, then decodes entries in order. Returns false if fewer
        /// than 4 bytes remain for the count or an entry fails, and entries decoded before a
        /// failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerAuxPortAttrs> __sequenceList)
        {
            bool __isDone = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __it = 0; __it < __count; ++__it)
                {
                    PerAuxPortAttrs __value = new PerAuxPortAttrs();
                    // Reaching the struct end early is accepted: a count of 3 with room for only 2
                    // entries adds those 2 and returns true.
                    if (__currentIndex == __indexLimit)
                    {
                        __isDone = true;
                        break;
                    }
                    if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __isDone = false;
                        break;
                    }
                    __sequenceList.Add(__value);
                }
                return __isDone;
            }
            return false;
        }

        /// <summary>
        /// The count written is the list's current Count, followed by exactly that many packed
        /// entries.
        /// </summary>
        private void __PackHelper1(List<PerAuxPortAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step; a length difference or an unequal pair gives false, and
        /// two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerAuxPortAttrs> __item1, IEnumerable<PerAuxPortAttrs> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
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
    }
}
