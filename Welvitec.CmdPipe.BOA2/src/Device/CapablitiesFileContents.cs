/*
 * CapablitiesFileContents wraps one list of CapabilityPair elements and carries it through a
 * size-prefixed big-endian wire format and a JSON array. Packing writes a 4-byte total size, a
 * 4-byte element count and then each element's own packed bytes. Unpacking reads the count and
 * hands each element's bytes to CapabilityPair.UnpackWireBytes. Both unpacking and FromJson add to
 * the list already held, so decoding into an instance that has elements keeps the old ones ahead
 * of the new ones.
 */
using System;
using System.Text.Json.Nodes;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.Device
{
    public sealed class CapablitiesFileContents : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public CapablitiesFileContents()
        {
            this.caps = new List<CapabilityPair>();
        }

        // caps
        private readonly List<CapabilityPair> caps;
        /// <summary>
        /// Exposes the live list: callers add or remove pairs through it, and the reference itself
        /// never changes.
        /// </summary>
        public List<CapabilityPair> Caps => caps;

        /// <summary>
        /// Counts 4 bytes for the size header, 4 for the element count and 12 per element. Because
        /// packing uses each element's own PackWireBytes, this total equals the packed length only
        /// when every pair packs to 12 bytes. Example: 3 pairs give 4 + 4 + 36 = 44.
        /// </summary>
        public int WireByteSize => 4 + (4 + caps.Count * 12);

        public bool SizeIsConstant => false;

        public Type ValueType() => typeof(CapablitiesFileContents);

        public Object AsValue() => this;

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __dummyIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __dummyIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes one struct at __index bounded by __indexLimit. On success __index advances by
        /// the declared size, skipping any bytes beyond the list. On failure __index stays put,
        /// while pairs already decoded remain in caps.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = 0;
            bool __success = __startIndex + 4 <= __indexLimit;

            if (__startIndex + 4 <= __indexLimit)
            {
                __structSize = (int)__wireBytes[__startIndex++] << 24 | (int)__wireBytes[__startIndex++] << 16 | (int)__wireBytes[__startIndex++] << 8 | (int)__wireBytes[__startIndex++];
                // if size == 0, or size == ConstantSize, don't process. If size == 0, nothing more is known about the structure so return it e empty.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    // Sizes of 4 or less carry no list, and sizes past the caller's limit cannot
                    // be honoured, so both fail.
                    __success = false;
                }
                else
                {
                    // Narrows the limit to this struct's end so the list decode cannot stray into
                    // following data.
                    __indexLimit = __index + __structSize;

                    if (__startIndex == __indexLimit) // caps
                    {
                        __success = true;
                    }
                    else
                    {
                        // A count larger than the elements present runs into the narrowed limit
                        // and fails.
                        __success = this.__UnpackHelper1(__wireBytes, ref __startIndex, __indexLimit, this.caps);
                    }
                }
            }

            if (__success)
            {
                __index += __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] __wireBytes = new byte[__size];

            int __index = 0;
            // The header and the array are both sized from the same WireByteSize value.
            PackWireBytes(__wireBytes, ref __index, __size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must have room for WireByteSize bytes starting at __index.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Pack Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // caps
            this.__PackHelper1(caps, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject {
                ["caps"]           = __ToJsonHelper1(this.caps),
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // The "caps" node is cast to JsonArray, so the key must hold an array; each item
            // becomes a new CapabilityPair appended to the list.
            __FromJsonHelper1(jvalue["caps"], this.caps);
        }


        private JsonNode __ToJsonHelper1(List<CapabilityPair> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (CapabilityPair __element in __member)
            {
                __jsonArray.Add(__element.ToJson());
            }

            return __jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<CapabilityPair> __l)
        {
            foreach (JsonNode __itemIter2 in (JsonArray)(jvalue))
            {
                CapabilityPair __itemIter1 = new CapabilityPair();
                __itemIter1.FromJson(__itemIter2);
                __l.Add(__itemIter1);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException for another marshaling class rather than
            // returning false.
            CapablitiesFileContents __thisValue = (CapablitiesFileContents)__otherObj;
            if (!this.__CompareHelper1(this.caps, __thisValue.caps))
                return false;


            return true;
        }


        /// <summary>
        /// Reads a 4-byte element count, then decodes that many pairs in sequence, with each pair
        /// advancing __currentIndex past its own bytes. It returns false if the count header does
        /// not fit, if the cursor reaches the limit before the count is met, or if any element
        /// fails. A count of zero succeeds with nothing added.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<CapabilityPair> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++];

                for (uint __index = 0; __index < __count; __index++)
                {
                    CapabilityPair __seqElement = new CapabilityPair();
                    // An element cannot start at the limit, so reaching it means the count claims
                    // more elements than the struct holds.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__seqElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__seqElement);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each pair in list order, matching what
        /// __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(List<CapabilityPair> __member, byte[] __destination, ref int __index)
        {
            int __listSize = __member.Count;
            __destination[__index++] = (byte)(__listSize >> 24);
            __destination[__index++] = (byte)(__listSize >> 16);
            __destination[__index++] = (byte)(__listSize >> 8);
            __destination[__index++] = (byte)__listSize;

            foreach (CapabilityPair __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. An unequal pair, or one sequence ending first, gives
        /// false; true needs both to end together, so two empty lists are equal. The finally block
        /// disposes both enumerators on every return path.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<CapabilityPair> __item1, IEnumerable<CapabilityPair> __item2)
        {
            IEnumerator<CapabilityPair> __itemEnum1 = __item1.GetEnumerator();
            IEnumerator<CapabilityPair> __itemEnum2 = __item2.GetEnumerator();
            try
            {
                while (__itemEnum1.MoveNext())
                {
                    if (!__itemEnum2.MoveNext())
                    {
                        return false;
                    }
                    if (!__itemEnum1.Current.ValueEquals(__itemEnum2.Current))
                    {
                        return false;
                    }
                }
                return !__itemEnum2.MoveNext();
            }
            finally
            {
                __itemEnum1.Dispose();
                __itemEnum2.Dispose();
            }
        }
    }
}
