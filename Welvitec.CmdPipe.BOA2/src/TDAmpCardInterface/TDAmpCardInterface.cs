/*
 * Encodes, decodes, compares and converts to JSON three fixed-size records: an output mapping of
 * four unsigned fields and a flag, a header of two unsigned fields, and a pair of floats. Each
 * wire form is a 4-byte big-endian total size followed by the fields in declaration order, 4 bytes
 * apiece, which gives sizes of 24, 12 and 12 bytes. Decoding reads the size, then fills fields one
 * at a time up to the declared end; fields beyond a shorter body keep their previous values, and
 * the caller's index advances by the declared size. The JSON form is one object with a key for
 * each field, named after the field.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.TDAmpCardInterface {

    /// <summary>
    /// All fields can be changed through setters and start at zero or false.
    /// </summary>
    public sealed class AmpOutputMapping : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        
        // Returns the wire encoded size of the IBAWireStructMarshalingClass object.
        public int WireByteSize { get { return 24; } }
        
        // Identifies whether size of encoded IBAWireStructMarshalingClass object is constant (as in C language types) or is variable.
        public bool SizeIsConstant { get { return true; } }
        
        public System.Type ValueType() { return typeof(AmpOutputMapping); }
        
        public object AsValue() { return this; }
        
        private uint blockChannel = 0;
                
        public uint BlockChannel { get { return blockChannel; } set { blockChannel = value; } }
                
        private uint audioInput = 0;
                
        public uint AudioInput { get { return audioInput; } set { audioInput = value; } }
                
        private uint ampOutput = 0;
                
        public uint AmpOutput { get { return ampOutput; } set { ampOutput = value; } }
                
        private bool ampOutputInvert = false;
                
        public bool AmpOutputInvert { get { return ampOutputInvert; } set { ampOutputInvert = value; } }
                
        private uint secondaryMonitor = 0;
                
        public uint SecondaryMonitor { get { return secondaryMonitor; } set { secondaryMonitor = value; } }
        
        /// <summary>
        /// Leaves every field at its default, so packing a new instance writes the size 24 followed
        /// by 20 zero bytes.
        /// </summary>
        public AmpOutputMapping() {
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the size prefix and limits decoding to that many bytes from __index, then reads
        /// blockChannel, audioInput, ampOutput, the invert flag and secondaryMonitor in that order.
        /// Each field is read only when a full 4 bytes remain. Example: a declared size of 12 fills
        /// blockChannel and audioInput and returns true; a size of 14 stops after those two with 2
        /// bytes left and returns false; a size of 32 reads all five fields and skips the extra 8
        /// bytes.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            int __structSize = 0;
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Built as a signed int, so a top byte of 0x80 or more gives a negative size,
                // which the next check rejects along with any size of 4 or less; __index is left
                // untouched.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                // From here the limit is this record's end, so a larger caller limit cannot let
                // field reads run past it.
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Fewer than 4 bytes remain, so decoding stops here; ending exactly at the
                    // limit means the record is simply shorter and is accepted.
                    __retVal = __currentIndex == __indexLimit;
                }
                else
                {
                    // Each unsigned field is combined most significant byte first.
                    blockChannel = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        audioInput = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __retVal = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            ampOutput = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __retVal = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // Any nonzero byte among the four reads as true; the packer writes
                                // only 0,0,0,1 or four zeros.
                                ampOutputInvert = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __retVal = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    secondaryMonitor = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                    __currentIndex += 4;
                                }
                            }
                        }
                    }
                }

            }
            else {
                // There is no room for the 4-byte size prefix, so decoding fails with __index and
                // all fields unchanged.
                __retVal = false;
            }
            if (__retVal)
            {
                // Moves past the whole declared record even if fewer bytes were decoded, which
                // keeps the caller positioned at the next item.
                __index += __structSize;
            }

            return __retVal;
        }
        
        /// <summary>
        /// Returns a new 24-byte array that holds the size prefix and all five fields.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __retVal = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__retVal, ref __index, __structSize);
            return __retVal;
        }
        /// <summary>
        /// The caller's buffer must have WireByteSize bytes free from __index; afterwards __index
        /// points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The field order and widths here must match the reads in UnpackWireBytes exactly, or
        /// decoding shifts every later field.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(blockChannel >> 24);
            __destination[__index++] = (byte)(blockChannel >> 16);
            __destination[__index++] = (byte)(blockChannel >> 8);
            __destination[__index++] = (byte)(blockChannel);
            __destination[__index++] = (byte)(audioInput >> 24);
            __destination[__index++] = (byte)(audioInput >> 16);
            __destination[__index++] = (byte)(audioInput >> 8);
            __destination[__index++] = (byte)(audioInput);
            __destination[__index++] = (byte)(ampOutput >> 24);
            __destination[__index++] = (byte)(ampOutput >> 16);
            __destination[__index++] = (byte)(ampOutput >> 8);
            __destination[__index++] = (byte)(ampOutput);
            // The flag fills a full 4-byte slot, so all five fields are 4 bytes wide and the
            // record totals 24 bytes.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((ampOutputInvert != false) ? 1 : 0);
            __destination[__index++] = (byte)(secondaryMonitor >> 24);
            __destination[__index++] = (byte)(secondaryMonitor >> 16);
            __destination[__index++] = (byte)(secondaryMonitor >> 8);
            __destination[__index++] = (byte)(secondaryMonitor);
        }
    
        /// <summary>
        /// Unsigned values become JSON numbers and the flag becomes a JSON boolean, each keyed by
        /// its field name.
        /// </summary>
        public JsonNode ToJson() {
            var __jsonObject = new JsonObject();
            __jsonObject["blockChannel"] = blockChannel;
            __jsonObject["audioInput"] = audioInput;
            __jsonObject["ampOutput"] = ampOutput;
            __jsonObject["ampOutputInvert"] = ampOutputInvert;
            __jsonObject["secondaryMonitor"] = secondaryMonitor;
            return __jsonObject;
        }
        /// <summary>
        /// Reads the five keys that ToJson writes and overwrites every field, so the key names must
        /// stay in step with ToJson.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            blockChannel = (uint)jvalue["blockChannel"];
            audioInput = (uint)jvalue["audioInput"];
            ampOutput = (uint)jvalue["ampOutput"];
            ampOutputInvert = (bool)jvalue["ampOutputInvert"];
            secondaryMonitor = (uint)jvalue["secondaryMonitor"];
        }
    
        /// <summary>
        /// Compares field by field and returns false at the first difference. A null argument gives
        /// false; an argument of another class makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null)
            {
                return false;
            }

            AmpOutputMapping __objVal = (AmpOutputMapping)__otherObj;
            if (this.blockChannel != __objVal.blockChannel)
            {
                return false;
            }

            if (this.audioInput != __objVal.audioInput)
            {
                return false;
            }

            if (this.ampOutput != __objVal.ampOutput)
            {
                return false;
            }

            if (this.ampOutputInvert != __objVal.ampOutputInvert)
            {
                return false;
            }

            if (this.secondaryMonitor != __objVal.secondaryMonitor)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Stores two unsigned values and carries them through wire and JSON forms; nothing in this
    /// class computes or checks them.
    /// </summary>
    public sealed class D2FileHeader : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        
        // Returns the wire encoded size of the IBAWireStructMarshalingClass object.
        public int WireByteSize { get { return 12; } }
        
        // Identifies whether size of encoded IBAWireStructMarshalingClass object is constant (as in C language types) or is variable.
        public bool SizeIsConstant { get { return true; } }
        
        public System.Type ValueType() { return typeof(D2FileHeader); }
        
        public object AsValue() { return this; }
        
        private uint crc32 = 0;
                
        public uint Crc32 { get { return crc32; } set { crc32 = value; } }
                
        private uint length = 0;
                
        public uint Length { get { return length; } set { length = value; } }
        
        public D2FileHeader() {
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Uses the same scheme as the other records: size prefix, then crc32 and length while room
        /// remains. A declared size of 8 decodes crc32 only, succeeds and leaves length as it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            int __structSize = 0;
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // Rejects a negative size from a set top bit, a size of 4 or less, and a size that
                // runs past the caller's limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    __retVal = __currentIndex == __indexLimit;
                }
                else
                {
                    crc32 = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // After crc32, fewer than 4 bytes are left; decoding succeeds only if
                        // exactly at the limit.
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        length = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                    }
                }

            }
            else {
                __retVal = false;
            }
            if (__retVal)
            {
                // Advances by the declared size, for example from 0 to 12 for a full record.
                __index += __structSize;
            }

            return __retVal;
        }
        
        /// <summary>
        /// Returns a new 12-byte array holding the size prefix, crc32 and length.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __retVal = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__retVal, ref __index, __structSize);
            return __retVal;
        }
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Each value is written most significant byte first, mirroring the reads in
            // UnpackWireBytes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(crc32 >> 24);
            __destination[__index++] = (byte)(crc32 >> 16);
            __destination[__index++] = (byte)(crc32 >> 8);
            __destination[__index++] = (byte)(crc32);
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)(length);
        }
    
        /// <summary>
        /// Both values become JSON numbers under their field names, which are the same keys
        /// FromJson reads.
        /// </summary>
        public JsonNode ToJson() {
            var __jsonObject = new JsonObject();
            __jsonObject["crc32"] = crc32;
            __jsonObject["length"] = length;
            return __jsonObject;
        }
        public void FromJson(JsonNode jvalue) {
            crc32 = (uint)jvalue["crc32"];
            length = (uint)jvalue["length"];
        }
    
        /// <summary>
        /// A null argument gives false, and an argument of another class makes the cast throw
        /// InvalidCastException; otherwise both fields must match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null)
            {
                return false;
            }

            D2FileHeader __objVal = (D2FileHeader)__otherObj;
            if (this.crc32 != __objVal.crc32)
            {
                return false;
            }

            if (this.length != __objVal.length)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Holds two single-precision floats that travel on the wire as 4-byte IEEE 754 bit patterns.
    /// </summary>
    public sealed class ToneControl : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        
        // Returns the wire encoded size of the IBAWireStructMarshalingClass object.
        public int WireByteSize { get { return 12; } }
        
        // Identifies whether size of encoded IBAWireStructMarshalingClass object is constant (as in C language types) or is variable.
        public bool SizeIsConstant { get { return true; } }
        
        public System.Type ValueType() { return typeof(ToneControl); }
        
        public object AsValue() { return this; }
        
        private float toneControlFreqHz = 0;
                
        public float ToneControlFreqHz { get { return toneControlFreqHz; } set { toneControlFreqHz = value; } }
                
        private float toneControlGainDb = 0;
                
        public float ToneControlGainDb { get { return toneControlGainDb; } set { toneControlGainDb = value; } }
        
        /// <summary>
        /// Both floats start at 0, so a new instance packs as the size 12 followed by 8 zero bytes.
        /// </summary>
        public ToneControl() {
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes the size prefix, then up to two floats, stopping at the declared end as the
        /// other records do; a declared size of 8 fills only toneControlFreqHz.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            int __structSize = 0;
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    __retVal = __currentIndex == __indexLimit;
                }
                else
                {
                    // BitConverter reads bytes in host order, and the four wire bytes are copied
                    // in reverse first; on a little-endian host this turns the big-endian wire
                    // value into the native layout.
                    byte[] __floatBytes = new byte[4];
                    __floatBytes[0]= __wireBytes[__currentIndex + 3];
                    __floatBytes[1]= __wireBytes[__currentIndex + 2];
                    __floatBytes[2]= __wireBytes[__currentIndex + 1];
                    __floatBytes[3]= __wireBytes[__currentIndex + 0];
                    toneControlFreqHz = BitConverter.ToSingle(__floatBytes, 0);
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        byte[] __floatBytes2 = new byte[4];
                        __floatBytes2[0]= __wireBytes[__currentIndex + 3];
                        __floatBytes2[1]= __wireBytes[__currentIndex + 2];
                        __floatBytes2[2]= __wireBytes[__currentIndex + 1];
                        __floatBytes2[3]= __wireBytes[__currentIndex + 0];
                        toneControlGainDb = BitConverter.ToSingle(__floatBytes2, 0);
                        __currentIndex += 4;
                    }
                }

            }
            else {
                __retVal = false;
            }
            if (__retVal)
            {
                // Advances by the declared size, so any bytes after the two floats inside the
                // record are skipped.
                __index += __structSize;
            }

            return __retVal;
        }
        
        /// <summary>
        /// Returns a new 12-byte array holding the size prefix and both floats.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __retVal = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__retVal, ref __index, __structSize);
            return __retVal;
        }
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // BitConverter.GetBytes returns bytes in host order, and they are written in reverse,
            // so on a little-endian host the float goes out most significant byte first like the
            // integer fields.
            var __floatArray = BitConverter.GetBytes(toneControlFreqHz);
            __destination[__index++] = __floatArray[3];
            __destination[__index++] = __floatArray[2];
            __destination[__index++] = __floatArray[1];
            __destination[__index++] = __floatArray[0];
            var __floatArray2 = BitConverter.GetBytes(toneControlGainDb);
            __destination[__index++] = __floatArray2[3];
            __destination[__index++] = __floatArray2[2];
            __destination[__index++] = __floatArray2[1];
            __destination[__index++] = __floatArray2[0];
        }
    
        /// <summary>
        /// Both floats become JSON numbers under their field names.
        /// </summary>
        public JsonNode ToJson() {
            var __jsonObject = new JsonObject();
            __jsonObject["toneControlFreqHz"] = toneControlFreqHz;
            __jsonObject["toneControlGainDb"] = toneControlGainDb;
            return __jsonObject;
        }
        /// <summary>
        /// Reads the two keys that ToJson writes; both values must be JSON numbers that convert to
        /// float.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            toneControlFreqHz = (float)jvalue["toneControlFreqHz"];
            toneControlGainDb = (float)jvalue["toneControlGainDb"];
        }
    
        /// <summary>
        /// Uses float !=, so a NaN field never equals itself and makes the result false even when a
        /// record is compared with itself, while 0 and -0 compare equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null)
            {
                return false;
            }

            ToneControl __objVal = (ToneControl)__otherObj;
            if (this.toneControlFreqHz != __objVal.toneControlFreqHz)
            {
                return false;
            }

            if (this.toneControlGainDb != __objVal.toneControlGainDb)
            {
                return false;
            }

            return true;
        }
    }
}
