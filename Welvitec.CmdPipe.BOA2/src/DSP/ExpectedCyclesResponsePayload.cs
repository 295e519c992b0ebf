/*
 * Carries one unsigned 32-bit value, dspEstimatedCycles, and converts it to and from JSON and an
 * 8-byte big-endian wire record: a 4-byte length prefix and then the value. Unpacking checks the
 * prefix against the caller's limit and advances by the declared length, so a longer record is
 * accepted and its extra bytes are skipped.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    sealed public class ExpectedCyclesResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        uint dspEstimatedCycles;

        public ExpectedCyclesResponsePayload()
        {
            dspEstimatedCycles = new uint();
        }

        public uint DspEstimatedCycles
        {
            get { return dspEstimatedCycles; }
            set { dspEstimatedCycles = value; }
        }

        /// <summary>
        /// The 4-byte length prefix plus the single 4-byte value. The packed prefix holds this
        /// number.
        /// </summary>
        public int WireByteSize
        {
            get { return 8; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(ExpectedCyclesResponsePayload);
        }

        public object AsValue()
        {
            return (object)this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// __index changes only on success. A false result leaves it in place, and declared sizes 5
        /// to 7 fail before the value is read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __firstIndex = __index;
            int __structSize = 0;

            if ((__firstIndex + 4) <= __indexLimit)
            {
                // This is read as a signed int, so a top byte of 0x80 or more gives a negative
                // size that the check below rejects.
                __structSize = ((int)(__wireBytes[__firstIndex]) << 24) + ((int)(__wireBytes[__firstIndex + 1]) << 16) + ((int)(__wireBytes[__firstIndex + 2]) << 8) + (int)__wireBytes[__firstIndex + 3];
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    return false;
                __indexLimit = __index + __structSize;  // adjust for what is expected

                if ((__firstIndex + 4) > __indexLimit) return (__firstIndex == __indexLimit);
                // The int sum can go negative, but in the default unchecked context the cast keeps
                // the bits: FF FF FF FF gives 4294967295 and 00 01 00 00 gives 65536.
                dspEstimatedCycles = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
            }
            else return false;

            // Moving by the declared size skips any bytes after the value, so a 12-byte record
            // moves __index 12 and reads only the first 4 value bytes.
            __index = __index + __structSize;
            return true;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must leave 8 writable bytes from __index, or an array write throws partway
        /// through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((__structSize & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((__structSize & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((__structSize & 0x000000FF));
            __destination[__index++] = (byte)((dspEstimatedCycles & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((dspEstimatedCycles & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((dspEstimatedCycles & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((dspEstimatedCycles & 0x000000FF));
        }

        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject();
            jsonObj.Add("dspEstimatedCycles", dspEstimatedCycles);
            return jsonObj;
        }

        public void FromJson(JsonNode jvalue)
        {
            // The key must hold a value convertible to uint; a missing key or a negative number
            // makes the cast fail.
            dspEstimatedCycles = (uint)jvalue["dspEstimatedCycles"];
        }

        /// <summary>
        /// The cast throws for a non-null argument of another implementing type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            ExpectedCyclesResponsePayload __otherMessage = (ExpectedCyclesResponsePayload)__otherObj;
            if (!(dspEstimatedCycles == __otherMessage.dspEstimatedCycles)) return false;
            return true;
        }
    }
}
