/*
 * Holds one snapshot of fourteen per-channel values, two floats followed by twelve unsigned
 * integers. It converts that snapshot to and from a fixed 60-byte big-endian wire record and a
 * flat JSON object. Packing writes a 4-byte length prefix and then each field in declaration
 * order. Unpacking reads the prefix, bounds the record by it, and reads the fields back in the
 * same order, so the field order in the pack method, the unpack method, WireByteSize and any peer
 * reading the bytes must stay in step. Every conversion reads and writes the private fields
 * directly, so unpacking or loading JSON overwrites this instance in place.
 */
using Welvitec.CmdPipe.BOA2.TICommon;
using System;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.TICommon
{
    /// <summary>
    /// Sealed, so the cast in ValueEquals can only ever yield this exact class, and no subclass can
    /// change the fixed size reported by WireByteSize.
    /// </summary>
    public sealed class PerChannelVolatile : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Every field is set to zero, the same value a fresh object would hold anyway. On a new
        /// instance these zeros are what remain in any field that a short wire record does not
        /// reach during unpacking.
        /// </summary>
        public PerChannelVolatile()
        {
            fLineVoltage = 0.0f;
            fLineCurrent = 0.0f;
            uiRingState = 0U;
            uiLineFault = 0U;
            uiOffHook = 0U;
            uiDialToneDet = 0U;
            uiBusyToneDet = 0U;
            uiRingToneDet = 0U;
            uiLineReady = 0U;
            uiLineInUse = 0U;
            uiLineIntrusion = 0U;
            uiDialActive = 0U;
            uiCallState = 0U;
            uiChnl = 0U;
        }
        public float FLineVoltage
        {
            get
            {
                return fLineVoltage;
            }
            set
            {
                fLineVoltage = value;
            }
        }
        private float fLineVoltage;
        public float FLineCurrent
        {
            get
            {
                return fLineCurrent;
            }
            set
            {
                fLineCurrent = value;
            }
        }
        private float fLineCurrent;
        public uint UiRingState
        {
            get
            {
                return uiRingState;
            }
            set
            {
                uiRingState = value;
            }
        }
        private uint uiRingState;
        public uint UiLineFault
        {
            get
            {
                return uiLineFault;
            }
            set
            {
                uiLineFault = value;
            }
        }
        private uint uiLineFault;
        public uint UiOffHook
        {
            get
            {
                return uiOffHook;
            }
            set
            {
                uiOffHook = value;
            }
        }
        private uint uiOffHook;
        public uint UiDialToneDet
        {
            get
            {
                return uiDialToneDet;
            }
            set
            {
                uiDialToneDet = value;
            }
        }
        private uint uiDialToneDet;
        public uint UiBusyToneDet
        {
            get
            {
                return uiBusyToneDet;
            }
            set
            {
                uiBusyToneDet = value;
            }
        }
        private uint uiBusyToneDet;
        public uint UiRingToneDet
        {
            get
            {
                return uiRingToneDet;
            }
            set
            {
                uiRingToneDet = value;
            }
        }
        private uint uiRingToneDet;
        public uint UiLineReady
        {
            get
            {
                return uiLineReady;
            }
            set
            {
                uiLineReady = value;
            }
        }
        private uint uiLineReady;
        public uint UiLineInUse
        {
            get
            {
                return uiLineInUse;
            }
            set
            {
                uiLineInUse = value;
            }
        }
        private uint uiLineInUse;
        public uint UiLineIntrusion
        {
            get
            {
                return uiLineIntrusion;
            }
            set
            {
                uiLineIntrusion = value;
            }
        }
        private uint uiLineIntrusion;
        public uint UiDialActive
        {
            get
            {
                return uiDialActive;
            }
            set
            {
                uiDialActive = value;
            }
        }
        private uint uiDialActive;
        public uint UiCallState
        {
            get
            {
                return uiCallState;
            }
            set
            {
                uiCallState = value;
            }
        }
        private uint uiCallState;
        public uint UiChnl
        {
            get
            {
                return uiChnl;
            }
            set
            {
                uiChnl = value;
            }
        }
        private uint uiChnl;
        /// <summary>
        /// 60 is a 4-byte length prefix plus 14 fields of 4 bytes each (2 floats and 12 uints).
        /// PackWireBytes allocates and writes exactly this many bytes and also writes this value as
        /// the prefix, so adding or removing a field means changing this number too.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 60;
            }
        }
        /// <summary>
        /// True because no field has a variable length, so every packed record is WireByteSize
        /// bytes long. UnpackWireBytes still accepts records of other lengths as long as they end
        /// on a field boundary.
        /// </summary>
        public Boolean SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns this class's own type, which matches AsValue handing back the instance itself
        /// rather than a copy; changes made through that returned object affect this one.
        /// </summary>
        public Type ValueType()
        {
            return typeof(PerChannelVolatile);
        }
        public Object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Parses from offset 0 with the whole array as the limit. The updated offset is discarded,
        /// so a caller of this overload cannot learn how many bytes the record used. A null array
        /// throws when its Length is read.
        /// </summary>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record that starts at __index and goes no further than __indexLimit, returning
        /// false when the bytes don't form a valid record. On success __index moves past the whole
        /// record, as given by its length prefix. On failure __index is left unchanged, but any
        /// fields read before the failure keep their new values.
        /// </summary>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            int index, totalByteLength;
            bool retcode;
            index = __index;
            totalByteLength = 0;
            // The header check needs four bytes for the prefix, a prefix value above 4, and room
            // for the full record before the caller's limit. The prefix is read big-endian as a
            // signed int, so a prefix with its top bit set is negative and fails. For example, a
            // prefix of 60 at __index 10 needs an __indexLimit of at least 70.
            retcode = (((index + 4) <= __indexLimit)
            && ((totalByteLength = (__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3])) > 4)
            && ((__index + totalByteLength) <= __indexLimit));
            // The limit is narrowed to the end of this record before any field is read. Field
            // reads therefore cannot run into bytes beyond the record, even when the caller's
            // buffer is longer.
            if (retcode)
            {
                // register parent object's limit:
                __indexLimit = __index + totalByteLength;
                index += 4;
                // Every field read follows one rule: if four bytes remain before the record's end,
                // read them and advance; otherwise succeed only when the index sits exactly on the
                // record's end. A prefix of 12 covers just the two floats, so after they are read
                // the index is 12, every later field finds no room but the index equals the limit,
                // and the call returns true with the twelve uints unchanged. A prefix of 10 fails:
                // after the voltage the index is 8, 8+4 exceeds 10, and 8 is not 10.
                retcode = (index + 4 <= __indexLimit) ? ((Byte[])(Byte[])(
                new Byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }))
                 is var tval && 1==1 && ((fLineVoltage = BitConverter.ToSingle(tval, 0)) == fLineVoltage || float.IsNaN(fLineVoltage))
                && (index += 4) == index:
                (index == __indexLimit);
            }
            // Floats arrive big-endian, so the four bytes are reversed into a new array before
            // BitConverter.ToSingle, which reads in the machine's byte order; the result is
            // correct on little-endian hosts. The comparison after the assignment is always true
            // except for NaN, which never equals itself, so the IsNaN test keeps a NaN value from
            // failing the read. The trailing (index += 4) == index is always true and only
            // advances the index.
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((Byte[])(Byte[])(
            new Byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }))
             is var tval && 1==1 && ((fLineCurrent = BitConverter.ToSingle(tval, 0)) == fLineCurrent || float.IsNaN(fLineCurrent))
            && (index += 4) == index:
            (index == __indexLimit);
            // Unsigned fields are built directly from four big-endian bytes, most significant
            // first, so bytes 01 02 03 04 give 0x01020304. The comparison after the assignment is
            // always true; it exists only so the store can sit inside the boolean chain.
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiRingState = tval) == uiRingState
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiLineFault = tval) == uiLineFault
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiOffHook = tval) == uiOffHook
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiDialToneDet = tval) == uiDialToneDet
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiBusyToneDet = tval) == uiBusyToneDet
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiRingToneDet = tval) == uiRingToneDet
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiLineReady = tval) == uiLineReady
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiLineInUse = tval) == uiLineInUse
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiLineIntrusion = tval) == uiLineIntrusion
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiDialActive = tval) == uiDialActive
            && (index += 4) == index:
            (index == __indexLimit);
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiCallState = tval) == uiCallState
            && (index += 4) == index:
            (index == __indexLimit);
            // UiChnl is the last field, and a 60-byte record ends exactly after it. Any extra
            // bytes covered by a longer prefix are left unread.
            if (retcode) retcode = (index + 4 <= __indexLimit) ? ((UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]))
            is var tval && 1==1 && (uiChnl = tval) == uiChnl
            && (index += 4) == index:
            (index == __indexLimit);
            // The caller's offset advances by the prefix value, not by the bytes actually read, so
            // trailing bytes inside a longer record are skipped over.
            if (retcode)
            {
                __index = __index + totalByteLength;
            }
            return retcode;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the returned array
        /// is one complete record that UnpackWireBytes(byte[]) can read back.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            int structSize;
            Byte[] outBuff;
            int index;
            structSize = WireByteSize;
            outBuff = new Byte[structSize];
            index = 0;
            PackWireBytes(outBuff, ref index, structSize);
            return outBuff;
        }
        /// <summary>
        /// Writes one record at __index and advances it by WireByteSize (60). The destination must
        /// have 60 bytes free from __index; otherwise an IndexOutOfRangeException is thrown partway
        /// through, after some bytes have already been written.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// The size argument is written only as the prefix, while the fields that follow always
        /// take 56 bytes. The prefix therefore matches the data only when it equals WireByteSize,
        /// which is what both public callers pass.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            Byte[] tmp;
            // The length prefix is written big-endian, most significant byte first, so 60 becomes
            // 00 00 00 3C.
            __destination[(__index++)] = (Byte)(__structSize >> 24);
            __destination[(__index++)] = (Byte)(__structSize >> 16);
            __destination[(__index++)] = (Byte)(__structSize >> 8);
            __destination[(__index++)] = (Byte)(__structSize);
            // BitConverter.GetBytes returns the machine's byte order, and writing index 3 first
            // turns a little-endian result into big-endian. For example, 1.0f is 00 00 80 3F in
            // memory and is sent as 3F 80 00 00.
            tmp = BitConverter.GetBytes(FLineVoltage);
            __destination[(__index++)] = tmp[3];
            __destination[(__index++)] = tmp[2];
            __destination[(__index++)] = tmp[1];
            __destination[(__index++)] = tmp[0];
            tmp = BitConverter.GetBytes(FLineCurrent);
            __destination[(__index++)] = tmp[3];
            __destination[(__index++)] = tmp[2];
            __destination[(__index++)] = tmp[1];
            __destination[(__index++)] = tmp[0];
            // Unsigned fields are shifted out most significant byte first, and the (Byte) cast
            // keeps only the low eight bits of each shift.
            __destination[(__index++)] = (Byte)(UiRingState >> 24);
            __destination[(__index++)] = (Byte)(UiRingState >> 16);
            __destination[(__index++)] = (Byte)(UiRingState >> 8);
            __destination[(__index++)] = (Byte)(UiRingState);
            __destination[(__index++)] = (Byte)(UiLineFault >> 24);
            __destination[(__index++)] = (Byte)(UiLineFault >> 16);
            __destination[(__index++)] = (Byte)(UiLineFault >> 8);
            __destination[(__index++)] = (Byte)(UiLineFault);
            __destination[(__index++)] = (Byte)(UiOffHook >> 24);
            __destination[(__index++)] = (Byte)(UiOffHook >> 16);
            __destination[(__index++)] = (Byte)(UiOffHook >> 8);
            __destination[(__index++)] = (Byte)(UiOffHook);
            __destination[(__index++)] = (Byte)(UiDialToneDet >> 24);
            __destination[(__index++)] = (Byte)(UiDialToneDet >> 16);
            __destination[(__index++)] = (Byte)(UiDialToneDet >> 8);
            __destination[(__index++)] = (Byte)(UiDialToneDet);
            __destination[(__index++)] = (Byte)(UiBusyToneDet >> 24);
            __destination[(__index++)] = (Byte)(UiBusyToneDet >> 16);
            __destination[(__index++)] = (Byte)(UiBusyToneDet >> 8);
            __destination[(__index++)] = (Byte)(UiBusyToneDet);
            __destination[(__index++)] = (Byte)(UiRingToneDet >> 24);
            __destination[(__index++)] = (Byte)(UiRingToneDet >> 16);
            __destination[(__index++)] = (Byte)(UiRingToneDet >> 8);
            __destination[(__index++)] = (Byte)(UiRingToneDet);
            __destination[(__index++)] = (Byte)(UiLineReady >> 24);
            __destination[(__index++)] = (Byte)(UiLineReady >> 16);
            __destination[(__index++)] = (Byte)(UiLineReady >> 8);
            __destination[(__index++)] = (Byte)(UiLineReady);
            __destination[(__index++)] = (Byte)(UiLineInUse >> 24);
            __destination[(__index++)] = (Byte)(UiLineInUse >> 16);
            __destination[(__index++)] = (Byte)(UiLineInUse >> 8);
            __destination[(__index++)] = (Byte)(UiLineInUse);
            __destination[(__index++)] = (Byte)(UiLineIntrusion >> 24);
            __destination[(__index++)] = (Byte)(UiLineIntrusion >> 16);
            __destination[(__index++)] = (Byte)(UiLineIntrusion >> 8);
            __destination[(__index++)] = (Byte)(UiLineIntrusion);
            __destination[(__index++)] = (Byte)(UiDialActive >> 24);
            __destination[(__index++)] = (Byte)(UiDialActive >> 16);
            __destination[(__index++)] = (Byte)(UiDialActive >> 8);
            __destination[(__index++)] = (Byte)(UiDialActive);
            __destination[(__index++)] = (Byte)(UiCallState >> 24);
            __destination[(__index++)] = (Byte)(UiCallState >> 16);
            __destination[(__index++)] = (Byte)(UiCallState >> 8);
            __destination[(__index++)] = (Byte)(UiCallState);
            __destination[(__index++)] = (Byte)(UiChnl >> 24);
            __destination[(__index++)] = (Byte)(UiChnl >> 16);
            __destination[(__index++)] = (Byte)(UiChnl >> 8);
            __destination[(__index++)] = (Byte)(UiChnl);
        }
        /// <summary>
        /// Builds a new JsonObject with one entry per field, keyed by the field name; floats and
        /// uints become JSON numbers and the length prefix is not included. FromJson reads the same
        /// keys, so renaming a key here needs the same change there.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "fLineVoltage", fLineVoltage },
                { "fLineCurrent", fLineCurrent },
                { "uiRingState", uiRingState },
                { "uiLineFault", uiLineFault },
                { "uiOffHook", uiOffHook },
                { "uiDialToneDet", uiDialToneDet },
                { "uiBusyToneDet", uiBusyToneDet },
                { "uiRingToneDet", uiRingToneDet },
                { "uiLineReady", uiLineReady },
                { "uiLineInUse", uiLineInUse },
                { "uiLineIntrusion", uiLineIntrusion },
                { "uiDialActive", uiDialActive },
                { "uiCallState", uiCallState },
                { "uiChnl", uiChnl },
            };
        }
        /// <summary>
        /// Assigns the fields one by one in declaration order through JsonNode's explicit
        /// conversions. If any conversion throws, the fields assigned before it keep their new
        /// values and the rest keep their old ones. Keys other than the fourteen listed are
        /// ignored.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            fLineVoltage = (float)jvalue["fLineVoltage"];
            fLineCurrent = (float)jvalue["fLineCurrent"];
            uiRingState = (uint)jvalue["uiRingState"];
            uiLineFault = (uint)jvalue["uiLineFault"];
            uiOffHook = (uint)jvalue["uiOffHook"];
            uiDialToneDet = (uint)jvalue["uiDialToneDet"];
            uiBusyToneDet = (uint)jvalue["uiBusyToneDet"];
            uiRingToneDet = (uint)jvalue["uiRingToneDet"];
            uiLineReady = (uint)jvalue["uiLineReady"];
            uiLineInUse = (uint)jvalue["uiLineInUse"];
            uiLineIntrusion = (uint)jvalue["uiLineIntrusion"];
            uiDialActive = (uint)jvalue["uiDialActive"];
            uiCallState = (uint)jvalue["uiCallState"];
            uiChnl = (uint)jvalue["uiChnl"];
        }
        /// <summary>
        /// Compares all fourteen fields and stops at the first difference. Floats are compared with
        /// !=, so a NaN field makes an object unequal even to itself, while 0.0f and -0.0f compare
        /// equal.
        /// </summary>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException, rather than returning false, when the other
            // object is a different class implementing the interface.
            PerChannelVolatile __theObj = (PerChannelVolatile)__otherObj;
            if (fLineVoltage != __theObj.fLineVoltage)
            {
                return false;
            }
            if (fLineCurrent != __theObj.fLineCurrent)
            {
                return false;
            }
            if (uiRingState != __theObj.uiRingState)
            {
                return false;
            }
            if (uiLineFault != __theObj.uiLineFault)
            {
                return false;
            }
            if (uiOffHook != __theObj.uiOffHook)
            {
                return false;
            }
            if (uiDialToneDet != __theObj.uiDialToneDet)
            {
                return false;
            }
            if (uiBusyToneDet != __theObj.uiBusyToneDet)
            {
                return false;
            }
            if (uiRingToneDet != __theObj.uiRingToneDet)
            {
                return false;
            }
            if (uiLineReady != __theObj.uiLineReady)
            {
                return false;
            }
            if (uiLineInUse != __theObj.uiLineInUse)
            {
                return false;
            }
            if (uiLineIntrusion != __theObj.uiLineIntrusion)
            {
                return false;
            }
            if (uiDialActive != __theObj.uiDialActive)
            {
                return false;
            }
            if (uiCallState != __theObj.uiCallState)
            {
                return false;
            }
            if (uiChnl != __theObj.uiChnl)
            {
                return false;
            }
            return true;
        }
    }
}
