/*
 * Holds a logic-input configuration, made of a header and a list of per-channel records, and
 * converts it to and from a length-prefixed big-endian wire form and a JSON object. On the wire
 * the record is a 4-byte total size that counts itself, then the header's bytes, then a 4-byte
 * item count followed by each item's own sized record. Packing asks WireByteSize first because the
 * size prefix is written before the fields. Unpacking fills the existing header in place and
 * appends to the existing list, so unpacking into an instance that already holds channels adds to
 * them.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.LogicInputInterface;

namespace Welvitec.CmdPipe.BOA2.LogicInputInterface
{
    /// <summary>
    /// Represents the structure definition for Config
    /// </summary>
    
    public sealed class Configuration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        /// <summary>
        /// Header record, packed right after the size prefix; it is never replaced, only filled in
        /// place by UnpackWireBytes.
        /// </summary>
        private readonly ConfigHeader hdr;
        
        /// <summary>
        /// Channel list created once and exposed as-is by ChannelAttrs, so items added by callers,
        /// by UnpackWireBytes and by FromJson all land in this same list.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }
        public List<PerChannelAttrs> ChannelAttrs
        {
            get { return channelAttrs; }
        }

        #region IBAWireStructMarshalingClass implementation

        /// <summary>
        /// Gets the size of the wire byte.
        /// </summary>
        /// <value>
        /// The size of the wire byte.
        /// </value>
        public int WireByteSize
        {
            get
            {
                // 12 covers the 4-byte size prefix plus 8 bytes counted for the header, which is
                // not measured here; the helper adds the 4-byte count and each item's size. With
                // no channels the record is 12 + 4 = 16 bytes.
                return 12 + __MemberSizeHelper1(channelAttrs);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value>
        /// <c>true</c> if [size is constant]; otherwise, <c>false</c>.
        /// </value>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the IBAObjectClass type for this instance.
        /// </summary>
        public Type ValueType()
        {
            return typeof(Configuration);
        }

        /// <summary>
        /// Return this reference as a native IBAObjectClass implementation.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int s = 0;
            // Parses the whole array as one record starting at offset 0, with the array length as
            // the limit.
            return UnpackWireBytes(__wireBytes, ref s, __wireBytes.Length);
        }

        /// <summary>
        /// Unpackes the structure from the given wire bytes and index limit.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns>
        /// true on success
        /// </returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a local cursor so that the caller's __index moves only when the parse
            // succeeds.
            int __currentIndex = __index;
            int __structSize = 0;

            bool __result = (__currentIndex + 4 <= __indexLimit);
            if(__result)
            {
            	// Big-endian size that includes these 4 bytes; a first byte of 0x80 or more makes
            	// the int negative, which the next check rejects.
            	__structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
            	__currentIndex += 4;

                // A record must be longer than its own prefix and fit inside the caller's limit;
                // for example, size 20 at index 10 needs a limit of at least 30.
                if(__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // From here on, nested parses cannot read past this record's own end, even
                    // when the caller's buffer continues.
                    __indexLimit = __index + __structSize;
                    // A record that ends right after the prefix, or right after the header, is
                    // accepted, and the fields not yet reached keep their current values.
                    if(__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if(hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        __result = false;
                    }
                    else if(__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if(__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs) == false)
                    {
                        __result = false;
                    }
                }
            }

            if(__result)
            {
            	// Advances by the declared size, not by the bytes consumed, so unread bytes at the
            	// record's end are skipped. On failure __index stays put, but fields read before
            	// the failure keep their new values.
            	__index = __index + __structSize;
            }

            return __result;
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <returns>
        /// byte array representing the structure.
        /// </returns>
        public byte[] PackWireBytes()
        {
            // The size is computed once and passed down, so the prefix matches the array length.
            int __byteCount = WireByteSize;
            byte[] __byteArray = new byte[__byteCount];

            int __index = 0;
            PackWireBytes(__byteArray, ref __index, __byteCount);

            return __byteArray;
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="index">The index.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must leave WireByteSize bytes free from __index onward; __index ends just
            // past the record.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="index">The index.</param>
        /// <param name="structSize">The size of the structure being marshaled.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
        	// Size prefix in big-endian order, matching the read in UnpackWireBytes.
        	__destination[__index++] = (byte)(__structSize >> 24);
        	__destination[__index++] = (byte)(__structSize >> 16);
        	__destination[__index++] = (byte)(__structSize >> 8);
        	__destination[__index++] = (byte)(__structSize);

            // The order must mirror the unpack path: header first, then the count and the items.
            hdr.PackWireBytes(__destination, ref __index); 
            __PackHelper1(channelAttrs, __destination, ref __index);
        }
        #endregion

        #region IBAJsonClass implementation

        /// <summary>
        /// Creates a JSON document from this structure instance.
        /// </summary>
        /// <returns>
        /// Returns JSON document representation for this structure.
        /// </returns>
        public JsonNode ToJson()
        {
            // Only the channel list is written; the header has no JSON form here.
            return new JsonObject
            {
                { "channelAttrs", __ToJsonHelper1(channelAttrs) }
            };
        }

        /// <summary>
        /// Loads from json.
        /// </summary>
        /// <param name="jvalue">The JSON value.</param>
        public void FromJson(JsonNode jvalue)
        { 
            // The channelAttrs value is parsed into new items that are appended to whatever the
            // list already holds.
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }
        #endregion

        #region Generated helper methods used for pack unpack

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            var __arrayResult = new JsonArray();
            foreach(var ___item in __member)
            {
                __arrayResult.Add(((IBAJsonClass)___item).ToJson());
            }
            return __arrayResult;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // The value must be a JSON array; a missing key yields null, and the loop then throws.
            foreach (var __value in (JsonArray)jvalue)
            {
                var ____parsedItem = new PerChannelAttrs();
                ((IBAJsonClass)____parsedItem).FromJson(__value);
                __l.Add(____parsedItem);
            }
        }

        /// <summary>
        /// Compares the header, then the channels element by element. The cast throws
        /// InvalidCastException when the other object is a different marshaling type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __o = (Configuration)__otherObj;

            if(((IBAWireStructMarshalingClass)hdr).ValueEquals(__o.hdr) == false)
            {
                return false;
            }

            if(__CompareHelper1(channelAttrs, __o.channelAttrs) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts at 4 for the count field, then adds each item's wire size; one 16-byte item gives
        /// 20.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int ___size = 4;
            foreach(var ___item in __member)
            {
                ___size += ((IBAWireStructMarshalingClass)___item).WireByteSize;
            }

            return ___size;
        }

        /// <summary>
        /// Reads a 4-byte count and then up to that many sized item records, appending each to the
        /// list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __result = true;
            // Without room for the count, the sequence is rejected.
            if((__currentIndex + 4 <= __indexLimit))
            {
                // Read as unsigned so that a count with its top bit set stays a large positive
                // loop bound.
                uint __sequenceListCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;

                for(uint i = 0; i < __sequenceListCount; ++i)
                {
                    PerChannelAttrs ___parsed_val = new PerChannelAttrs();
                    // Reaching the record end before count items stops early and still succeeds,
                    // so a count of 5 with only 2 items present yields 2 items.
                    if(__currentIndex == __indexLimit)
                    {
                        __result = true;
                        break;
                    }
                    // A bad item ends the parse as a failure; items already added stay in the
                    // list.
                    if(((IBAWireStructMarshalingClass)___parsed_val).UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        __result = false;
                        break;
                    }
                    __sequenceList.Add(___parsed_val);
                }

                return __result;
            }
            return false; 
        }

        /// <summary>
        /// Writes the count big-endian, then each item packs its own size-prefixed record.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int ___count = __member.Count;
            __destination[__index++] = (byte)(___count >> 24);
            __destination[__index++] = (byte)(___count >> 16);
            __destination[__index++] = (byte)(___count >> 8);
            __destination[__index++] = (byte)(___count);

            foreach(var ___item in __member)
            {
                ((IBAWireStructMarshalingClass)___item).PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// True only when both sequences have the same length and each pair is value-equal; two
        /// empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var ___iter1 = __item1.GetEnumerator())
            using (var ___iter2 = __item2.GetEnumerator())
            {
                while (___iter1.MoveNext())
                {
                    if (___iter2.MoveNext()==false)
                    {
                        return false;
                    }
                        
                    if (((IBAWireStructMarshalingClass)___iter1.Current).ValueEquals(___iter2.Current) == false)
                    {
                        return false;
                    }
                }

                // The second sequence must also be exhausted, since otherwise it is longer.
                return (___iter2.MoveNext()==false);
            }
        }
        #endregion

    }
}
