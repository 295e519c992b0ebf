/*
 * Holds one audio route as four byte values and converts it to and from a big-endian wire form and
 * a JSON object. The wire form is a 4-byte length that counts itself, followed by sourcePort,
 * sourceSlot, destPort and destSlot in that order, so a full entry is 8 bytes. PackWireBytes
 * writes that layout, UnpackWireBytes reads it back, and ValueEquals compares the four fields.
 */
using System;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BOA;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioSerializer {
    #region ---AudioRouteEntry---
    public sealed class AudioRouteEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

        #region ---Member Variables---
        private byte sourcePort = 0;
        private byte sourceSlot = 0;
        private byte destPort = 0;
        private byte destSlot = 0;
        #endregion
        
        #region ---Accessors---
        public byte SourcePort{ get{ return sourcePort; } set { sourcePort = value; } }
        public byte SourceSlot{ get{ return sourceSlot; } set { sourceSlot = value; } }
        public byte DestPort{ get{ return destPort; } set { destPort = value; } }
        public byte DestSlot{ get{ return destSlot; } set { destSlot = value; } }
        #endregion

        #region ---IBAWireStructMarshalingClass Methods--
        /// <summary>
        /// Fixed size: a 4-byte length prefix plus one byte per field. PackWireBytes writes this
        /// value as the prefix.
        /// </summary>
        public int WireByteSize { get { return 8; } }
        public bool SizeIsConstant { get { return true; } }
        #endregion

        #region ---IBAObjectClass Methods---
        public Type ValueType () { return typeof(AudioRouteEntry); }
        public object AsValue() { return this; }
        #endregion

        #region ---Unpacking Methods---
        public bool UnpackWireBytes(byte[] __wireBytes) { int index = 0; return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length); }
        /// <summary>
        /// Reads a length-prefixed entry starting at __index without reading past __indexLimit. The
        /// prefix counts its own 4 bytes, so the body ends at __index + length. A length of 4 or
        /// less fails, and so does one that runs past the limit. Fields are read in order until the
        /// body ends, and fields past a short body keep their previous values: a length of 6 sets
        /// only sourcePort and sourceSlot and still returns true.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int currentIndex = __index;
            int length = 0;
            bool val = currentIndex + 4 <= __indexLimit;

            if (val) {
                length = (__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                if (length <= 4 || __index + length > __indexLimit) {
                    val = false;
                }
                else {
                    // From here the limit is the end of this entry, so the field checks below stop
                    // at the entry's own boundary rather than the buffer's.
                    __indexLimit = __index + length;

                    if (currentIndex >= __indexLimit) {
                        val = currentIndex == __indexLimit;
                    }
                    else {
                        sourcePort = __wireBytes[currentIndex++];

                        if (currentIndex >= __indexLimit) {
                            val = currentIndex == __indexLimit;
                        }
                        else {
                            sourceSlot = __wireBytes[currentIndex++];

                            if (currentIndex >= __indexLimit) {
                                val = currentIndex == __indexLimit;
                            }
                            else {
                                destPort = __wireBytes[currentIndex++];

                                if (currentIndex >= __indexLimit) {
                                    val = currentIndex == __indexLimit;
                                }
                                else {
                                    destSlot = __wireBytes[currentIndex++];
                                }
                            }
                        }
                    }
                }
            }

            // On success __index moves by the declared length, not by the bytes read, so a length
            // of 12 skips 4 trailing bytes that this class does not read. On failure __index is
            // left unchanged.
            if (val) {__index = __index + length;}
            return val;
        }
        #endregion
        #region ---Packing Methods---
        /// <summary>
        /// Allocates exactly WireByteSize bytes and writes the entry from offset 0.
        /// </summary>
        public byte[] PackWireBytes() { int structSize = WireByteSize; byte[] argBuffer = new byte[structSize]; int index = 0; PackWireBytes(argBuffer, ref index, structSize); return argBuffer; }
        /// <summary>
        /// Writes 8 bytes at __index and advances it. __destination must have that much room from
        /// __index, or the array write throws IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            // wire struct length
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            
            __destination[__index++] = sourcePort;			
            __destination[__index++] = sourceSlot;			
            __destination[__index++] = destPort;			
            __destination[__index++] = destSlot;			
        }
        #endregion
        #region ---JSON Methods---
        /// <summary>
        /// The four numbers are written under these keys, and FromJson reads the same keys back.
        /// </summary>
        public JsonNode ToJson() { return new JsonObject() { {"sourcePort", sourcePort}, {"sourceSlot", sourceSlot}, {"destPort", destPort}, {"destSlot", destSlot}}; }
        public void FromJson(JsonNode jvalue)
        { sourcePort = (byte)jvalue["sourcePort"]; sourceSlot = (byte)jvalue["sourceSlot"]; destPort = (byte)jvalue["destPort"]; destSlot = (byte)jvalue["destSlot"]; }
        #endregion
        #region ---Comparison Methods---
        /// <summary>
        /// A null argument compares unequal. An argument of any type other than AudioRouteEntry
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            AudioRouteEntry __o = (AudioRouteEntry) __otherObj;
            
            if (sourcePort != __o.sourcePort) {
                return false;
            }			
            if (sourceSlot != __o.sourceSlot) {
                return false;
            }			
            if (destPort != __o.destPort) {
                return false;
            }			
            if (destSlot != __o.destSlot) {
                return false;
            }			
            return true;
        }
        #endregion
    }
    #endregion
}
