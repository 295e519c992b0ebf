/*
 * Converts a composite made of one PerCardAttrs and a list of PerChannelAttrs to and from a
 * length-prefixed, big-endian byte layout and to and from JSON, and compares two instances by
 * value. The layout is a 4-byte total size that counts itself, then the card attributes, then a
 * 4-byte item count, then the items. WireByteSize gives the exact byte count that PackWireBytes
 * writes, so buffers must be sized from it. UnpackWireBytes reads the same layout back. Unpacking
 * and FromJson fill the existing member objects in place and append to the channel list rather
 * than replacing it.
 */
using Welvitec.CmdPipe.BOA2.VoIPCommon;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class CardConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {            
        /// <summary>
        /// Filled in place by UnpackWireBytes and FromJson; the property returns this same
        /// instance, so callers edit it directly.
        /// </summary>
        private readonly PerCardAttrs cardAttrs;

        /// <summary>
        /// Packed after cardAttrs as a count-prefixed sequence; its length is what makes the wire
        /// size vary.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        public CardConfiguration()
        {
            this.cardAttrs = new PerCardAttrs();
            this.channelAttrs = new List<PerChannelAttrs>();
        }

        public PerCardAttrs CardAttrs
        {
             get
             {
                 return this.cardAttrs;
             }
        }

        public List<PerChannelAttrs> ChannelAttrs
        {
             get
             {
                 return this.channelAttrs;
             }
        }

        /// <summary>
        /// Example: if cardAttrs needs 10 bytes and there are two channels of 6 bytes each, the
        /// result is 4 + 10 + (4 + 6 + 6) = 30, which is also the value written into the leading
        /// size field.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return   4 + cardAttrs.WireByteSize 
                         + __MemberSizeHelper1(channelAttrs);
            }
        }

        /// <summary>
        /// False because the total depends on how many channel entries the list holds.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(CardConfiguration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index and never reads past __indexLimit. On success
        /// __index moves forward by the declared size. On failure __index is left unchanged,
        /// although members may already have been partly filled.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,  
                                    ref int __index, 
                                    int __indexLimit)
        {
            int __currentIndex = __index;
            int structSize = 0;
            bool __success = (__currentIndex + 4 <= __indexLimit);

            if (__success)
            {
                // Big-endian 32-bit size. A first byte of 0x80 or above makes the int negative,
                // and the check below then rejects it as at most 4.
                structSize = (__wireBytes[__currentIndex] << 24) + 
                             (__wireBytes[__currentIndex+1] << 16) + 
                             (__wireBytes[__currentIndex+2] << 8) + 
                             (__wireBytes[__currentIndex+3]);
                __currentIndex += 4;

                if (structSize <= 4 || 
                    (__index + structSize > __indexLimit))
                {
                    // failed to unpack struct size 
                    __success = false;
                }
                else
                {
                    // Narrows the limit to this struct's declared extent, so nested members cannot
                    // read into the bytes that follow it.
                    __indexLimit = __index + structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!cardAttrs.UnpackWireBytes(__wireBytes, 
                                                       ref __currentIndex,
                                                       __indexLimit))
                    {
                        // failed to unpack cardAttrs member 
                        __success = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        // Data ending right after cardAttrs is accepted; channelAttrs then keeps
                        // whatever it held before.
                        __success = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, 
                                             ref __currentIndex, 
                                             __indexLimit, 
                                             channelAttrs))
                    {
                        // failed to unpack channelAttrs member 
                        __success = false;
                    }
                }
            }
            
            if (__success)
            {
                // Advances by the declared size rather than by the bytes consumed, so unread bytes
                // inside the declared extent are skipped.
                __index = __index + structSize;
            }

            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0, so every byte of the array
        /// is written.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[structSize];
            int zero = 0;
            this.PackWireBytes(__wireBytes, ref zero, structSize);

            return __wireBytes;
        }

        /// <summary>
        /// The caller must supply at least WireByteSize bytes after __index; afterwards __index
        /// points just past the written struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            int structSize = this.WireByteSize;
            this.PackWireBytes(__destination, ref __index, structSize);
        }

        private void PackWireBytes(byte[] __destination, 
                                   ref int __index, 
                                   int __structSize)
        {
            // Size header in big-endian order, matching what UnpackWireBytes decodes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
    
            cardAttrs.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"cardAttrs", cardAttrs.ToJson()},
                {"channelAttrs", __ToJsonHelper1(channelAttrs)}
            };
        }

        /// <summary>
        /// Expects an object with "cardAttrs" and "channelAttrs" keys; channel entries are appended
        /// to the current list.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            cardAttrs.FromJson(jvalue["cardAttrs"]);
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __j = new JsonArray();
            foreach (var __item in __member)
            {
                __j.Add(__item.ToJson());
            }
            return __j;
        }

        private void __FromJsonHelper1(JsonNode jvalue, 
                                       List<PerChannelAttrs> __l)
        {
            // If the value is not a JSON array, this cast throws. If the key is missing, the value
            // is null and the foreach throws.
            foreach (JsonNode jitem in (JsonArray)jvalue)
            {
                PerChannelAttrs item = new PerChannelAttrs();
                item.FromJson(jitem);
                __l.Add(item);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // An object of another IBAWireStructMarshalingClass type makes this cast throw
            // InvalidCastException.
            var __other = (CardConfiguration)__otherObj;

            if (! cardAttrs.ValueEquals(__other.cardAttrs))
            {
                return false;
            }
       
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts at 4 to cover the count prefix that __PackHelper1 writes before the items.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int ret = 4; // list wireByteSize size

            foreach (var __item in __member)
            {
                ret += __item.WireByteSize;
            }
            return ret;
        }

        private bool __UnpackHelper1(byte[] __wireBytes,
                                    ref int __currentIndex,
                                    int __indexLimit,
                                    List<PerChannelAttrs> __sequenceList)
        {
            bool __success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                // Item count, read big-endian as unsigned, so values above int.MaxValue stay
                // positive.
                uint __length = (uint)((__wireBytes[__currentIndex] << 24) | 
                               (__wireBytes[__currentIndex+1] << 16) | 
                               (__wireBytes[__currentIndex+2] << 8) | 
                               (__wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                
                for (ulong __idx = 0; __idx < __length; __idx++)
                {
                     PerChannelAttrs __item = new PerChannelAttrs();
                    
                    // Each declared item needs at least one remaining byte, so a count larger than
                    // the data supports ends here with false. Items already read stay appended to
                    // the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (! __item.UnpackWireBytes(__wireBytes,
                                                      ref __currentIndex,
                                                      __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add( __item);
                }

                return __success;
            }   

            return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member,
                                   byte[] __destination, 
                                   ref int __index)
        {
            // The count is written as an unsigned 32-bit value and read back by __UnpackHelper1.
            int __length = __member.Count;
            __destination[__index++] = (byte)(((uint)__length) >> 24);
            __destination[__index++] = (byte)(((uint)__length) >> 16);
            __destination[__index++] = (byte)(((uint)__length) >> 8);
            __destination[__index++] = (byte)(((uint)__length));
                
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Compares item by item in order, so lists that differ in length or order are unequal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, 
                                      IEnumerable<PerChannelAttrs> __item2)
        {
            using var iter1 = __item1.GetEnumerator();
            using var iter2 = __item2.GetEnumerator();

            while (iter1.MoveNext())
            {
                if (!iter2.MoveNext())
                {
                    return false;
                }

                if (!iter1.Current.ValueEquals(iter2.Current))
                {
                    return false;
                }
            }

            // True only if the second sequence is also exhausted.
            return !iter2.MoveNext();
        }
    }
}    
