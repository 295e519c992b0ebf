/*
 * Holds seven meter readings (five floats and two flags) and converts them to and from a
 * length-prefixed big-endian wire record and a flat JSON object. Packing always emits 32 bytes: a
 * 4-byte total length, then each field as one 4-byte word in declaration order, with flags as 0 or
 * 1 in the last byte. Unpacking reads the same layout but accepts a record that stops early at a
 * field boundary, leaving the unread fields as they were, and skips any bytes past the last known
 * field. ValueEquals compares field by field, and the JSON form uses the field names as keys.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AGCInterface
{
    /// <summary>
    /// Instances are mutable and reused: UnpackWireBytes and FromJson overwrite fields in place,
    /// and AsValue hands back this same object rather than a copy.
    /// </summary>
    public sealed class AGCMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Every field starts at zero or false, and the wire order is the order of these
        /// declarations; pack and unpack both depend on that order.
        /// </summary>
        private System.Single gainLevel;
        private System.Single inputLevel;
        private System.Boolean limiterActive;
        private System.Boolean agcActive;
        private System.Single sideChainLevel;
        private System.Single noiseFloorLevel;
        private System.Single snrLevel;
        
        public AGCMeters()
        {
            this.gainLevel = 0;
            this.inputLevel = 0;
            this.limiterActive = false;
            this.agcActive = false;
            this.sideChainLevel = 0;
            this.noiseFloorLevel = 0;
            this.snrLevel = 0;
        }
        
        public System.Single GainLevel
        {
            get { return this.gainLevel; }
            set { this.gainLevel = value; }
        }
        
        public System.Single InputLevel
        {
            get { return this.inputLevel; }
            set { this.inputLevel = value; }
        }
        
        public System.Boolean LimiterActive
        {
            get { return this.limiterActive; }
            set { this.limiterActive = value; }
        }
        
        public System.Boolean AgcActive
        {
            get { return this.agcActive; }
            set { this.agcActive = value; }
        }
        
        public System.Single SideChainLevel
        {
            get { return this.sideChainLevel; }
            set { this.sideChainLevel = value; }
        }
        
        public System.Single NoiseFloorLevel
        {
            get { return this.noiseFloorLevel; }
            set { this.noiseFloorLevel = value; }
        }
        
        public System.Single SnrLevel
        {
            get { return this.snrLevel; }
            set { this.snrLevel = value; }
        }
        
        /// <summary>
        /// A 4-byte length prefix plus seven 4-byte fields gives 4 + 7 × 4 = 32. PackWireBytes()
        /// allocates exactly this many bytes and writes this value as the length prefix, so adding
        /// a field means changing this number and both byte routines together.
        /// </summary>
        public int WireByteSize { get { return 32; } }
        
        /// <summary>
        /// True because every field packs to a fixed four bytes whatever its value.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }
        
        public System.Type ValueType()
        {
            return typeof(AGCMeters);
        }
        
        /// <summary>
        /// Returns the live instance, so changes made through the result change this object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Reads one record from the start of the buffer, with the buffer's end as the limit; the
        /// advanced index is discarded, so bytes after the record are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            System.Int32 __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads the record at __index, bounded by __indexLimit. On success it advances __index by
        /// the record's declared length, not by the bytes actually parsed. On failure __index is
        /// unchanged, but fields read before the failing check keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref System.Int32 __index, System.Int32 __indexLimit)
        {
            System.Int32 __curIndex = __index;
            System.Int32 __structLen = 0;
            bool __retval = true;
            // The 4-byte length prefix must fit before the limit, or nothing is read.
            if((__curIndex + 4) <= __indexLimit)
            {
                // The length prefix is a big-endian Int32 that counts its own four bytes. A set
                // top bit makes it negative, which the next check rejects.
                __structLen = ((((((System.Int32)__wireBytes[(__curIndex + 0)]) << 24) | (((System.Int32)__wireBytes[(__curIndex + 1)]) << 16)) | (((System.Int32)__wireBytes[(__curIndex + 2)]) << 8)) | ((System.Int32)__wireBytes[(__curIndex + 3)]));
                __curIndex = (__curIndex + 4);
                // The length must exceed the prefix alone, and the whole record must fit inside
                // the caller's limit. The limit is then narrowed to the record's end so no field
                // reads into the next record.
                if(((__structLen > 4) && ((__index + __structLen) <= __indexLimit)))
                {
                    __indexLimit = (__index + __structLen);
                    // Each field is read only if a full word remains; if not, the record is valid
                    // only when it ends exactly here. With a declared length of 12, gainLevel and
                    // inputLevel are read, then 12 == 12 returns true and the other five fields
                    // keep their old values. A length of 14 leaves 2 stray bytes and returns
                    // false.
                    if((__curIndex + 4) > __indexLimit)
                    {
                        __retval = (__curIndex == __indexLimit);
                    }
                    else
                    {
                        // The four wire bytes of a float are reversed into a scratch array before
                        // BitConverter.ToSingle reads them, undoing the reversal PackWireBytes
                        // applies.
                        byte[] __floatBytes = new byte[4];
                        __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                        __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                        __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                        __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                        System.Single __value_gainLevel = BitConverter.ToSingle(__floatBytes, 0);
                        this.gainLevel = __value_gainLevel;
                        __curIndex = (__curIndex + 4);
                        if((__curIndex + 4) > __indexLimit)
                        {
                            __retval = (__curIndex == __indexLimit);
                        }
                        else
                        {
                            __floatBytes = new byte[4];
                            __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                            __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                            __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                            __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                            System.Single __value_inputLevel = BitConverter.ToSingle(__floatBytes, 0);
                            this.inputLevel = __value_inputLevel;
                            __curIndex = (__curIndex + 4);
                            if((__curIndex + 4) > __indexLimit)
                            {
                                __retval = (__curIndex == __indexLimit);
                            }
                            else
                            {
                                // A flag is true when any of its four bytes is nonzero, so 00 00
                                // 00 01 and 01 00 00 00 both read as true; packing writes only 00
                                // 00 00 01 or all zeros.
                                this.limiterActive = ((__wireBytes[(__curIndex + 0)] != 0) | (__wireBytes[(__curIndex + 1)] != 0) | (__wireBytes[(__curIndex + 2)] != 0) | (__wireBytes[(__curIndex + 3)] != 0));
                                __curIndex = (__curIndex + 4);
                                if((__curIndex + 4) > __indexLimit)
                                {
                                    __retval = (__curIndex == __indexLimit);
                                }
                                else
                                {
                                    this.agcActive = ((__wireBytes[(__curIndex + 0)] != 0) | (__wireBytes[(__curIndex + 1)] != 0) | (__wireBytes[(__curIndex + 2)] != 0) | (__wireBytes[(__curIndex + 3)] != 0));
                                    __curIndex = (__curIndex + 4);
                                    if((__curIndex + 4) > __indexLimit)
                                    {
                                        __retval = (__curIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        __floatBytes = new byte[4];
                                        __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                                        __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                                        __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                                        __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                                        System.Single __value_sideChainLevel = BitConverter.ToSingle(__floatBytes, 0);
                                        this.sideChainLevel = __value_sideChainLevel;
                                        __curIndex = (__curIndex + 4);
                                        if((__curIndex + 4) > __indexLimit)
                                        {
                                            __retval = (__curIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            __floatBytes = new byte[4];
                                            __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                                            __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                                            __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                                            __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                                            System.Single __value_noiseFloorLevel = BitConverter.ToSingle(__floatBytes, 0);
                                            this.noiseFloorLevel = __value_noiseFloorLevel;
                                            __curIndex = (__curIndex + 4);
                                            if((__curIndex + 4) > __indexLimit)
                                            {
                                                __retval = (__curIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                __floatBytes = new byte[4];
                                                __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                                                __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                                                __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                                                __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                                                System.Single __value_snrLevel = BitConverter.ToSingle(__floatBytes, 0);
                                                this.snrLevel = __value_snrLevel;
                                                __curIndex = (__curIndex + 4);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    __retval = false;
                }
            }
            else
            {
                __retval = false;
            }
            // Advancing by __structLen rather than to __curIndex skips any trailing bytes a longer
            // record carries beyond snrLevel. For example, a 40-byte record yields the seven
            // fields and moves __index by 40.
            if(__retval)
            {
                __index = (__index + __structLen);
            }
            return __retval;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            System.Int32 __index = 0;
            System.Int32 __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            this.PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }
        
        /// <summary>
        /// Writes the 32-byte record at __index and advances __index by 32. The destination must
        /// have that many bytes free; there is no length check here, so a short array throws
        /// IndexOutOfRangeException part way, after some bytes are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref System.Int32 __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref System.Int32 __index, System.Int32 __structSize)
        {
            // The length prefix is written big-endian and counts its own four bytes.
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)__structSize);
            // The float's bytes are copied in reverse, which is the order UnpackWireBytes swaps
            // back before BitConverter.ToSingle.
            byte[] __floatBytes = BitConverter.GetBytes(this.gainLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            __floatBytes = BitConverter.GetBytes(this.inputLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            // Each flag occupies a whole word, with its value in the last byte.
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.limiterActive != false) ? 1 : 0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.agcActive != false) ? 1 : 0));
            __floatBytes = BitConverter.GetBytes(this.sideChainLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            __floatBytes = BitConverter.GetBytes(this.noiseFloorLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            __floatBytes = BitConverter.GetBytes(this.snrLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
        }
        
        /// <summary>
        /// Keys match the field names; floats become JSON numbers and flags become JSON booleans.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "gainLevel", JsonValue.Create(this.gainLevel) },
                { "inputLevel", JsonValue.Create(this.inputLevel) },
                { "limiterActive", JsonValue.Create(this.limiterActive) },
                { "agcActive", JsonValue.Create(this.agcActive) },
                { "sideChainLevel", JsonValue.Create(this.sideChainLevel) },
                { "noiseFloorLevel", JsonValue.Create(this.noiseFloorLevel) },
                { "snrLevel", JsonValue.Create(this.snrLevel) }
            };
        }
        
        /// <summary>
        /// Every key must be present with a value of the right kind. Fields are set in order, so a
        /// cast that throws leaves the earlier fields already updated.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.gainLevel = ((System.Single) jvalue["gainLevel"]);
            this.inputLevel = ((System.Single) jvalue["inputLevel"]);
            this.limiterActive = ((System.Boolean) jvalue["limiterActive"]);
            this.agcActive = ((System.Boolean) jvalue["agcActive"]);
            this.sideChainLevel = ((System.Single) jvalue["sideChainLevel"]);
            this.noiseFloorLevel = ((System.Single) jvalue["noiseFloorLevel"]);
            this.snrLevel = ((System.Single) jvalue["snrLevel"]);
        }
        
        /// <summary>
        /// A null argument gives false, but an argument of another class throws
        /// InvalidCastException at the cast. Floats are compared with !=, so a NaN reading never
        /// equals anything, including itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) return false;
            AGCMeters __otherObjSame = (AGCMeters) __otherObj;
            if(this.gainLevel != __otherObjSame.gainLevel) return false;
            if(this.inputLevel != __otherObjSame.inputLevel) return false;
            if(this.limiterActive != __otherObjSame.limiterActive) return false;
            if(this.agcActive != __otherObjSame.agcActive) return false;
            if(this.sideChainLevel != __otherObjSame.sideChainLevel) return false;
            if(this.noiseFloorLevel != __otherObjSame.noiseFloorLevel) return false;
            if(this.snrLevel != __otherObjSame.snrLevel) return false;
            return true;
        }
    }
    
}
