/*
 * Holds the settings of one frame-sync stage, four 32-bit integers (one of them signed) and two
 * booleans. It converts them to and from a fixed 28-byte big-endian layout and a JSON object.
 * UnpackWireBytes reads fields in the same order PackWireBytes writes them, and both depend on
 * WireByteSize matching that layout. A received struct may end after any field, in which case
 * later fields keep their values.
 */
using System;
using System.Data.Common;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.FrameSyncController
{
    public sealed class FrameSyncBlockStage : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint      enable;
        private Int32     offsetNs;
        private uint      frameRate;
        private uint      framePointerOffset;
        private Boolean   freeze;
        private Boolean   noPeriod;

        public FrameSyncBlockStage()
        {
            enable             = 0;
            offsetNs           = 0;
            frameRate          = 0;
            framePointerOffset = 0;
            freeze             = false;
            noPeriod           = false;
        }

        /// <summary>
        /// Determines whether the stage is on or off.
        /// </summary>
        public uint Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        /// <summary>
        /// Extra delay compensation in nanoseconds.
        /// </summary>
        public Int32 OffsetNs
        {
            get { return offsetNs; }
            set { offsetNs = value; }
        }

        /// <summary>
        /// The division factor specifies the ratio between the master WordClock 
        /// and this stage output.
        /// </summary>
        public uint FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        /// <summary>
        /// Frame pointer offset allows the timing of irregular frame events to 
        /// be controlled by adjusting the offset of the frame pointer.
        /// </summary>
        public uint FramePointerOffset
        {
            get { return framePointerOffset; }
            set { framePointerOffset = value; }
        }

        /// <summary>
        /// Freezes the current divider value.
        /// </summary>
        public Boolean Freeze
        {
            get { return freeze; }
            set { freeze = value; }
        }

        /// <summary>
        /// Clock does not complete periods: effective immediately.
        /// </summary>
        public Boolean NoPeriod
        {
            get { return noPeriod; }
            set { noPeriod = value; }
        }


        #region BOA2 Implementation Artifacts

        /// <summary>
        /// A 4-byte size prefix plus six 4-byte fields: 4 + 6 × 4 = 28.
        /// </summary>
        public int WireByteSize { get { return 28; } }

        /// <summary>
        /// True because no field varies in length.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        public Type ValueType()
        {
            return typeof(FrameSyncBlockStage);
        }

        public object AsValue()
        {
            return(this);
        }

        /// <summary>
        /// Decodes from index 0, using the array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __rcvIndex = 0;
            return(this.UnpackWireBytes(__wireBytes, ref __rcvIndex, __wireBytes.Length));
        }

        /// <summary>
        /// Reads the big-endian total size, which includes its own 4 bytes. It rejects sizes of 4
        /// or less and sizes that run past __indexLimit, then decodes fields while whole 4-byte
        /// slots remain. On success __index advances by the declared size, so bytes beyond the six
        /// known fields but inside that size are skipped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex            = __index;
            int __structSize              = 0;
            bool __memberSerializeSuccess = false;      

    __memberSerializeSuccess      = __currentIndex + (int)4 <= __indexLimit;
    if(__memberSerializeSuccess) {
        __structSize =  (int)((uint)__wireBytes[__currentIndex] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3]);
        __currentIndex += (int)4;
        if (__structSize <= (int)4 || __index + __structSize > __indexLimit) { __memberSerializeSuccess = false; }
        else
        {
            // Narrows the limit to this struct's end so no field can read into following data.
            __indexLimit = __index +__structSize;
            // If fewer than 4 bytes are left, decoding stops and succeeds only when the struct
            // ends exactly here. A declared size of 12 fills enable and offsetNs and leaves the
            // other fields unchanged.
            if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
            else {
                // Unsigned fields are assembled most significant byte first, so 00 00 01 00 gives
                // 256.
                this.enable                           = (uint)__wireBytes[__currentIndex + 0] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex                        += (int)4;

                if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                else {
                    // The unsigned bits are reinterpreted as two's complement, so FF FF FF FE
                    // decodes to -2.
                    this.offsetNs                         = (Int32)((uint)__wireBytes[__currentIndex + 0] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3]);
                    __currentIndex                        = __currentIndex + (int)4;

                    if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                    else {
                        this.frameRate                        = (uint)__wireBytes[__currentIndex + 0] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3];
                        __currentIndex                        += (int)4;

                        if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                        else {
                            this.framePointerOffset               = (uint)__wireBytes[__currentIndex + 0] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3];
                            __currentIndex                        += (int)4;

                            if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                            else {
                                // True when any of the four bytes is nonzero.
                                this.freeze                           = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                __currentIndex                        += (int)4;

                                if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                                else {
                                    this.noPeriod                         = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                    __currentIndex                        += (int)4;  
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    // The caller's index moves only on success. On failure it still points at this struct's
    // prefix, though fields read before the failure stay changed.
    if(__memberSerializeSuccess) { __index = __index + __structSize; }
    return(__memberSerializeSuccess);
}

        /// <summary>
        /// Allocates exactly 28 bytes and fills them starting at index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
  int totalByteSize      = this.WireByteSize;
  byte[] destinationBytes = new byte[totalByteSize];
  int pkIndex            = 0;
  PackWireBytes(destinationBytes, ref pkIndex, totalByteSize);
  return(destinationBytes);
}

        /// <summary>
        /// The destination must have WireByteSize bytes free from __index, and __index ends just
        /// past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
  PackWireBytes(__destination, ref __index, this.WireByteSize);
}

        /// <summary>
        /// Writes the prefix, then each field big-endian in the order the unpacker reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
 __destination[__index++] = (byte)((uint)__structSize >> 24);
 __destination[__index++] = (byte)((uint)__structSize >> 16);
 __destination[__index++] = (byte)((uint)__structSize >>  8);
 __destination[__index++] = (byte)(uint)__structSize;

  __destination[__index++] = (byte)(this.enable >> 24);
  __destination[__index++] = (byte)(this.enable >> 16);
  __destination[__index++] = (byte)(this.enable >>  8);
  __destination[__index++] = (byte)this.enable;
  // Each byte cast keeps the low 8 bits of the shifted signed value, so -2 goes out as FF FF FF
  // FE.
  __destination[__index++] = (byte)(this.offsetNs >> 24);
  __destination[__index++] = (byte)(this.offsetNs >> 16);
  __destination[__index++] = (byte)(this.offsetNs >>  8);
  __destination[__index++] = (byte)this.offsetNs;
  __destination[__index++] = (byte)(this.frameRate >> 24);
  __destination[__index++] = (byte)(this.frameRate >> 16);
  __destination[__index++] = (byte)(this.frameRate >>  8);
  __destination[__index++] = (byte)this.frameRate;
  __destination[__index++] = (byte)(this.framePointerOffset >> 24);
  __destination[__index++] = (byte)(this.framePointerOffset >> 16);
  __destination[__index++] = (byte)(this.framePointerOffset >>  8);
  __destination[__index++] = (byte)this.framePointerOffset;
  // Each boolean goes out as three zero bytes followed by 0 or 1.
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = (byte)(this.freeze != false ? 1 : 0);
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = (byte)(this.noPeriod != false ? 1 : 0); 
}

        /// <summary>
        /// Keys match the field names, and the integer fields are stored as JSON numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
	{ "enable", this.enable },
	{ "offsetNs", this.offsetNs },
	{ "frameRate", this.frameRate },
	{ "framePointerOffset", this.framePointerOffset },
	{ "freeze", this.freeze },
	{ "noPeriod", this.noPeriod }
};
        }

        /// <summary>
        /// Expects the six keys that ToJson writes; each value is cast to its field's type.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.enable               = (uint)jvalue["enable"];
            this.offsetNs             = (Int32)jvalue["offsetNs"];
            this.frameRate            = (uint)jvalue["frameRate"];
            this.framePointerOffset   = (uint)jvalue["framePointerOffset"];
            this.freeze               = (Boolean)jvalue["freeze"];
            this.noPeriod             = (Boolean)jvalue["noPeriod"];
        }

        /// <summary>
        /// Returns false for null, and another concrete type fails the cast with
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }

            var struct_otherObj = (FrameSyncBlockStage)__otherObj;

            if (this.enable != struct_otherObj.enable) { return false; }

            if (this.offsetNs != struct_otherObj.offsetNs) { return false; }

            if (this.frameRate != struct_otherObj.frameRate) { return false; }

            if (this.framePointerOffset != struct_otherObj.framePointerOffset) { return false; }

            if (this.freeze != struct_otherObj.freeze) { return false; }

            if (this.noPeriod != struct_otherObj.noPeriod) { return false; }


            return true;
        }
        #endregion
    }
}
