/*
 * Holds a pair of unsigned 32-bit bounds and converts them to and from a big-endian wire struct
 * and a JSON object, and compares two instances by value. On the wire the struct is a 4-byte size
 * prefix that counts itself, then minimum, then maximum, each written most significant byte first.
 * Unpacking uses the prefix both to bound the scan and to decide how far the caller's index moves.
 * Packing always writes the full 12 bytes. The JSON form stores the two bounds as numbers under
 * the keys "minimum" and "maximum".
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.LEMDevice
{
    /* WSC:
     * typedef struct
     * {
     *     WireSize size;
     *     UInt32   minimum;
     *     UInt32   maximum;
     * } CalibrationData_t;
     */
    public sealed class CalibrationData : IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
    {
        /// <summary>
        /// Both bounds start at zero. A wire struct whose size prefix ends before a field leaves
        /// that field at its previous value rather than resetting it.
        /// </summary>
        private uint   minimum;
        private uint   maximum;
    
        public CalibrationData ()
        {
            this.minimum = 0;
            this.maximum = 0;
        }
    
        public uint Minimum 
        {
            get => minimum; 
            set => this.minimum = value;
        }

        public uint Maximum 
        {
            get => maximum; 
            set => this.maximum = value;
        }

        /// <summary>
        /// Fixed at 12: the 4-byte size prefix plus 4 bytes each for minimum and maximum. This is
        /// why SizeIsConstant can report true.
        /// </summary>
        public int WireByteSize  { get => 12; }
        
        public bool SizeIsConstant    => true;
        public Type ValueType ()      => typeof(CalibrationData);
        public Object AsValue ()      => this;     // No wrapping needed here.
        
        /// <summary>
        /// Treats the whole array as one struct starting at offset 0. Only the success flag comes
        /// back, because the advanced index is discarded.
        /// </summary>
        public bool UnpackWireBytes (Byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes (__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Decodes one struct starting at __index without reading at or past __indexLimit, and on
        /// success moves __index past the struct by its declared size. Fields are assigned as they
        /// are read, so a false result can still leave minimum changed.
        /// </summary>
        public bool UnpackWireBytes (Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __scanStartIndex = __index;
            int     __structSize = 0;
            // Fails at once unless the 4-byte size prefix fits before the limit.
            bool    __success    = (__scanStartIndex+4) <= __indexLimit;
        
            if (__success)
            {
                // The prefix is read big-endian into an int. A first byte of 0x80 or more makes it
                // negative, and the next test then rejects it as <= 4.
                __structSize = ((__wireBytes [__scanStartIndex+0] <<  24) 
                            |   (__wireBytes [__scanStartIndex+1] <<  16)
                            |   (__wireBytes [__scanStartIndex+2] <<   8)
                            |    __wireBytes [__scanStartIndex+3]);
                __scanStartIndex += 4;
                
                // A size of 4 or less cannot hold any member, and a size reaching past
                // __indexLimit means the buffer is truncated. Both cases fail without touching the
                // fields.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __success = false;  // Not enough data to unpack or not this kind of struct.
                }
                else
                {
                    __indexLimit = (__index + __structSize);       // Don't scan beyond the end of the struct.
        
                    // A struct may end early at a field boundary. Size 8 reads only minimum, finds
                    // 8 == limit and succeeds with maximum unchanged. Size 10 reads minimum, then
                    // fails because 4 bytes for maximum do not fit and 8 != 10.
                    if ((__scanStartIndex + 4) <= __indexLimit)
                    {
                        minimum = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                           |      ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                           |      ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                           |       (uint)__wireBytes [__scanStartIndex+3];
                        __scanStartIndex += 4;
                        if ((__scanStartIndex + 4) <= __indexLimit)
                        {
                            maximum = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                               |      ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                               |      ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                               |       (uint)__wireBytes [__scanStartIndex+3];
                            __scanStartIndex += 4;
                        }
                        else __success = (__scanStartIndex == __indexLimit);
                    }
                    else __success = (__scanStartIndex == __indexLimit);
                }
            }
        
            if (__success)
            {   // Indicate that we have have consumd the struct.
                // The index moves by the declared size, not by the bytes decoded, so a prefix of
                // 16 skips 4 trailing bytes this class never reads. On failure __index is left
                // where it was.
                __index += __structSize;
            }
        
            return __success;
        }
        
        public Byte[] PackWireBytes ()
        {
            // Allocates exactly WireByteSize bytes, which the private packer fills completely.
            int __structSize = WireByteSize;
            var __wireBytes = new Byte[__structSize];
            int __index     = 0;
            
            PackWireBytes (__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }
    
        // Below we always pack the full extent of any local struct data.
        public void PackWireBytes (Byte[] __destination, ref int __index)
        {
            // The caller must leave at least WireByteSize (12) bytes from __index. A shorter array
            // throws IndexOutOfRangeException partway through, after some bytes are already
            // written.
            PackWireBytes (__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the size prefix and both members most significant byte first and advances __index
        /// by 12. The prefix written is whatever __structSize the caller passes.
        /// </summary>
        private void PackWireBytes (Byte[] __destination, ref int __index, int __structSize)
        {
            /* Write size first. */
            __destination [__index++] = (Byte)(((UInt32) __structSize >> 24) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize >> 16) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize >>  8) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize      ) & 0xFF); 
    
            /* Packing member 'minimum' (endian-agnostic method) */
            __destination [__index++] = (Byte)((minimum >> 24) & 0xFF); 
            __destination [__index++] = (Byte)((minimum >> 16) & 0xFF); 
            __destination [__index++] = (Byte)((minimum >>  8) & 0xFF); 
            __destination [__index++] = (Byte)((minimum      ) & 0xFF); 
    
            /* Packing member 'maximum' (endian-agnostic method) */
            __destination [__index++] = (Byte)((maximum >> 24) & 0xFF); 
            __destination [__index++] = (Byte)((maximum >> 16) & 0xFF); 
            __destination [__index++] = (Byte)((maximum >>  8) & 0xFF); 
            __destination [__index++] = (Byte)((maximum      ) & 0xFF); 
    
        }
    
        /// <summary>
        /// Builds a new JsonObject on each call, storing both bounds as numeric values under their
        /// field names.
        /// </summary>
        public JsonNode ToJson ()
        {
            var __node = new JsonObject();
    
            /* Writing 'minimum' as unsigned integer. */
            __node.Add ("minimum", this.minimum);
            
            /* Writing 'maximum' as unsigned integer. */
            __node.Add ("maximum", this.maximum);
            
            return (JsonNode)__node;
        }
    
        public void FromJson (JsonNode jvalue)
        {
            // Each key is cast directly, so a missing key or a value that does not fit UInt32
            // throws. If the maximum cast fails, minimum has already been overwritten.
            this.minimum = (System.UInt32) jvalue["minimum"];
            this.maximum = (System.UInt32) jvalue["maximum"];
        }
        
    
        /// <summary>
        /// Compares the two bounds only; a null argument gives false.
        /// </summary>
        public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj is null)
            {
                return false;
            }
            
            // This cast throws InvalidCastException when the argument is some other
            // IBAWireStructMarshalingClass type, rather than returning false.
            var __other = (CalibrationData) __otherObj;
            if (this.minimum != __other.minimum)
                return false;
            if (this.maximum != __other.maximum)
                return false;
            return true;
        }
    }  /* class CalibrationData */
} /* namespace Welvitec.CmdPipe.BOA2.LEMDevice */
