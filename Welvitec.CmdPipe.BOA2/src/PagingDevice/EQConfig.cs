using System.Collections.Generic;
namespace Welvitec.CmdPipe.BOA2.PagingDevice
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Nodes;

    /// <summary>
    /// EQConfig class
    /// </summary>
    public sealed class EQConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// EQConfig default constructor
        /// </summary>
        public EQConfig()
        {
            biquads = new List< Biquad >();
        }
        
        /// <summary>
        /// Accessor for biquads
        /// </summary>
        public List< Biquad > Biquads
        {
            get { return biquads; }
        }

        /// <summary>
        /// Wired size of the current instance when packed
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int ___currentSize = 4;
                // Size is 4 for the record prefix plus the list's own 4-byte count and each
                // Biquad's wire size. An empty list gives 4 + 4 = 8 bytes.
                ___currentSize += __MemberSizeHelper1( biquads );
                return ___currentSize;
            }
        }
        
        /// <summary>
        /// Indicates that wired byte size does not vary by instance.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// The value type of this instance.
        /// </summary>
        /// <returns>The value type</returns>
        public Type ValueType()
        {
            return typeof(EQConfig);
        }

        /// <summary>
        /// Value of the current instance.
        /// </summary>
        /// <returns>Value of the current instance</returns>
        public object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Unpack method
        /// </summary>
        /// <param name="__wireBytes">Array of packed bytes</param>
        /// <returns>Unpacking successful</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int initialIndex = 0;
            return UnpackWireBytes(__wireBytes, ref initialIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Unpack method
        /// </summary>
        /// <param name="__wireBytes">Array of packed bytes</param>
        /// <param name="__index">Index of first byte to unpack</param>
        /// <param name="__indexLimit">Limit of unpacking</param>
        /// <returns>Unpacking successful</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackResult = __currentIndex + 4 <= __indexLimit;

            if (__unpackResult)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __unpackResult = false;
                }
                else
                {
                    // Biquads are read only up to the declared record end. An item that runs past
                    // it fails the whole unpack.
                    __indexLimit = (__index + __structSize);
                    
                    // A record holding only its prefix (not possible, since sizes of 4 or less
                    // fail above) would leave the list unchanged. Otherwise the count and items
                    // must parse within the record.
                    if (__currentIndex == __indexLimit)
                    {
                        __unpackResult = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, biquads))
                    {
                        __unpackResult = false;
                    }
                }
            }
            if (__unpackResult)
            {
                // On success the index skips to the declared end. On failure it stays put, though
                // the list may already hold the items added before the failure.
                __index = __index + __structSize;
            }
            return __unpackResult;
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <returns>Packed bytes.</returns>
        public byte[] PackWireBytes()
        {
            int ___structSize = WireByteSize;
            byte[] ___packedBytes = new byte[___structSize];
            int ___index = 0;
            PackWireBytes(___packedBytes, ref ___index, ___structSize);
            return ___packedBytes;
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <param name="__destination">Destination array of bytes to pack into.</param>
        /// <param name="__index">Current array index.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <param name="__destination">Destination array of bytes to pack into.</param>
        /// <param name="__index">Current array index.</param>
        /// <param name="__structSize">Internal structure size (to avoid multiple calls to WireByteSize)</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            
            __PackHelper1( biquads, __destination, ref __index );
        }
        
        /// <summary>
        /// To Json method
        /// </summary>
        /// <returns>JsonNode object representing this class.</returns>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                ["biquads"] = __ToJsonHelper1( biquads )
            };
        }

        /// <summary>
        /// From Json method
        /// </summary>
        /// <param name="jvalue">JsonNode object representing this class.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Parsed biquads are appended to the current list, which is not cleared. A missing or
            // non-array "biquads" key makes the cast in the helper throw.
            __FromJsonHelper1( jvalue["biquads"], this.biquads );
        }
        
        /// <summary>
        /// __ToJsonHelper1
        /// </summary>
        private JsonNode __ToJsonHelper1(List< Biquad > __member) 
        {
            var jarr = new JsonArray();
            foreach(Biquad __item in __member)
            {
                jarr.Add(__item.ToJson());
            }
            return jarr;
        }
        
        /// <summary>
        /// __FromJsonHelper1
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<Biquad> __l) 
        {
            foreach(JsonNode __item in (JsonArray)jvalue)
            {
                var __x = new Biquad();
                __x.FromJson(__item);
                __l.Add(__x);
            }
        }
        
        /// <summary>
        /// ValueEquals method
        /// </summary>
        /// <param name="__otherObj">Object to compare with</param>
        /// <returns>True if values are equal, otherwise false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            EQConfig __otherInst = (EQConfig)__otherObj;
            if (!__CompareHelper1(biquads, __otherInst.biquads)) return false;
            return true;
        }
        
        /// <summary>
        /// __MemberSizeHelper1
        /// </summary>
        private int __MemberSizeHelper1(List< Biquad > __member)
        {
            int __memberSize = 4;
            foreach(Biquad __item in __member)
            {
                __memberSize += __item.WireByteSize;
            }
            return __memberSize;
        }

        /// <summary>
        /// __UnpackHelper1
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List< Biquad > __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is read as unsigned. A huge count does not allocate up front: the loop
                // stops at the first item that has no bytes left.
                uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | ((uint)__wireBytes[__currentIndex+3]);
                __currentIndex += 4;
                for (var __sequenceCount = 0; __sequenceCount < __sequenceSize; __sequenceCount++)
                {
                    var __seqItem = new Biquad();
                    // Running out of bytes before the stated count is reached is a failure, even
                    // though the items already read stay in the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__seqItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__seqItem);

                }
                return __result;
            }
            return false;
        }

        /// <summary>
        /// __PackHelper1
        /// </summary>
        private void __PackHelper1(List< Biquad > __member, byte[] __destination, ref int __index)
        {
            // Item count goes first as 4 bytes big-endian, then each Biquad with its own size
            // prefix, matching the unpack order.
            var __max = __member.Count;
            __destination[__index++] = (byte)((__max >> 24) & 0xFF);
            __destination[__index++] = (byte)((__max >> 16) & 0xFF);
            __destination[__index++] = (byte)((__max >> 8) & 0xFF);
            __destination[__index++] = (byte)((__max) & 0xFF);
            foreach(Biquad __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// Method __CompareHelper1 (overloaded)
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Biquad> __item1, IEnumerable<Biquad> __item2)
        {
            // Lists are equal only with the same length and pairwise value-equal items in the same
            // order.
            using var __first = __item1.GetEnumerator();
            using var __second = __item2.GetEnumerator();
        
            while (__first.MoveNext())
            {
                if (!__second.MoveNext())
                {
                    return false;
                }
                if (!__first.Current.ValueEquals(__second.Current))
                {
                    return false;
                }
            }
            // If the second list still has items after the first runs out, the lists differ in
            // length and are not equal.
            return !__second.MoveNext();
        }
        
        /// <summary>
        /// biquads
        /// </summary>
        private readonly List< Biquad > biquads;
    }
}
