/*
 * Carries nine on/off switches and converts them to and from a 40-byte record: a 4-byte big-endian
 * length prefix, then one 4-byte word per flag in declaration order. Unpacking walks the flags in
 * that same order and stops cleanly where the record ends, so a shorter record sets only its
 * leading flags. The flags also map to a JSON object with one key each and are compared field by
 * field.
 */
#pragma warning disable format
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Welvitec.CmdPipe.BOA2.BlockInterface;
namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC
{
    /// <summary>
    /// Each flag takes a full 4-byte word on the wire, so nine flags fill 36 bytes after the
    /// prefix.
    /// </summary>
    public sealed class AllFlags : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public AllFlags()
        {
            // All flags start false, which packs to nine all-zero words.
            aecBypass = false;
            aecBypassAdaptiveFilter = false;
            aecAdaptOff = false;
            nlpOff = false;
            nrdOff = false;
            refLoopback = false;
            testLoopback = false;
            genSpkNse = false;
            agcBypass = false;
        }
        private bool aecBypass;
        public bool AecBypass { get => aecBypass; set => aecBypass = value; }
        private bool aecBypassAdaptiveFilter;
        public bool AecBypassAdaptiveFilter { get => aecBypassAdaptiveFilter; set => aecBypassAdaptiveFilter = value; }
        private bool aecAdaptOff;
        public bool AecAdaptOff { get => aecAdaptOff; set => aecAdaptOff = value; }
        private bool nlpOff;
        public bool NlpOff { get => nlpOff; set => nlpOff = value; }
        private bool nrdOff;
        public bool NrdOff { get => nrdOff; set => nrdOff = value; }
        private bool refLoopback;
        public bool RefLoopback { get => refLoopback; set => refLoopback = value; }
        private bool testLoopback;
        public bool TestLoopback { get => testLoopback; set => testLoopback = value; }
        private bool genSpkNse;
        public bool GenSpkNse { get => genSpkNse; set => genSpkNse = value; }
        private bool agcBypass;
        public bool AgcBypass { get => agcBypass; set => agcBypass = value; }
        /// <summary>
        /// 4-byte prefix plus 9 flags × 4 bytes = 40.
        /// </summary>
        public int WireByteSize => 40;
        public bool SizeIsConstant => true;
        public Type ValueType() => typeof(AllFlags);
        public object AsValue() => this;
        /// <summary>
        /// Reads from offset 0, with the whole buffer length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __currentIndex = (int)0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Each nested step runs only if the previous flag fit, so a record of 4 + 4k bytes sets
        /// the first k flags and leaves the rest unchanged. For example, a 12-byte record sets only
        /// aecBypass and aecBypassAdaptiveFilter.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            var __structSize = (int)0;
            var __result = __currentIndex + 4 <= __indexLimit;
            if (__result)
            {
                __structSize = (int)__wireBytes[__currentIndex] << 24 |
                               (int)__wireBytes[__currentIndex + 1] << 16 |
                               (int)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                // A length of 4 or less, or one that runs past __indexLimit, is rejected before
                // any flag is touched.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // Bounds every flag read by this record's end rather than by the outer limit.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // Succeeds only when exactly at the end. Here 1 to 3 leftover bytes make
                        // the record fail with no flag changed.
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Any non-zero byte in the word sets the flag, so 00 00 00 02 and 01 00 00
                        // 00 both read as true.
                        aecBypass = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 ||
                                    __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                        __currentIndex = __currentIndex + 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            aecBypassAdaptiveFilter = __wireBytes[__currentIndex] != 0 ||
                                                      __wireBytes[__currentIndex + 1] != 0 ||
                                                      __wireBytes[__currentIndex + 2] != 0 ||
                                                      __wireBytes[__currentIndex + 3] != 0;
                            __currentIndex = __currentIndex + 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                // A failure here still leaves aecBypass and
                                // aecBypassAdaptiveFilter updated even though the result is false.
                                __result = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                aecAdaptOff = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 ||
                                              __wireBytes[__currentIndex + 2] != 0 ||
                                              __wireBytes[__currentIndex + 3] != 0;
                                __currentIndex = __currentIndex + 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __result = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    nlpOff = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 ||
                                             __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                    __currentIndex = __currentIndex + 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __result = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        nrdOff = __wireBytes[__currentIndex] != 0 ||
                                                 __wireBytes[__currentIndex + 1] != 0 ||
                                                 __wireBytes[__currentIndex + 2] != 0 ||
                                                 __wireBytes[__currentIndex + 3] != 0;
                                        __currentIndex = __currentIndex + 4;
                                        if (__currentIndex + 4 > __indexLimit)
                                        {
                                            __result = __currentIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            refLoopback = __wireBytes[__currentIndex] != 0 ||
                                                          __wireBytes[__currentIndex + 1] != 0 ||
                                                          __wireBytes[__currentIndex + 2] != 0 ||
                                                          __wireBytes[__currentIndex + 3] != 0;
                                            __currentIndex = __currentIndex + 4;
                                            if (__currentIndex + 4 > __indexLimit)
                                            {
                                                __result = __currentIndex == __indexLimit;
                                            }
                                            else
                                            {
                                                testLoopback = __wireBytes[__currentIndex] != 0 ||
                                                               __wireBytes[__currentIndex + 1] != 0 ||
                                                               __wireBytes[__currentIndex + 2] != 0 ||
                                                               __wireBytes[__currentIndex + 3] != 0;
                                                __currentIndex = __currentIndex + 4;
                                                if (__currentIndex + 4 > __indexLimit)
                                                {
                                                    __result = __currentIndex == __indexLimit;
                                                }
                                                else
                                                {
                                                    genSpkNse = __wireBytes[__currentIndex] != 0 ||
                                                                __wireBytes[__currentIndex + 1] != 0 ||
                                                                __wireBytes[__currentIndex + 2] != 0 ||
                                                                __wireBytes[__currentIndex + 3] != 0;
                                                    __currentIndex = __currentIndex + 4;
                                                    if (__currentIndex + 4 > __indexLimit)
                                                    {
                                                        __result = __currentIndex == __indexLimit;
                                                    }
                                                    else
                                                    {
                                                        // The ninth and last flag. Bytes after it that lie
                                                        // inside the declared size are ignored, because
                                                        // __index moves by __structSize.
                                                        agcBypass = __wireBytes[__currentIndex] != 0 ||
                                                                    __wireBytes[__currentIndex + 1] != 0 ||
                                                                    __wireBytes[__currentIndex + 2] != 0 ||
                                                                    __wireBytes[__currentIndex + 3] != 0;
                                                        __currentIndex = __currentIndex + 4;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Advancing by the declared size keeps a caller's cursor on the next record even when
            // this one is longer than nine flags.
            if (__result) __index = __index + __structSize;
            return __result;
        }
        /// <summary>
        /// Returns a new 40-byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            var __packSize = WireByteSize;
            var __destination = new byte[__packSize];
            var __packIndex = (int)0;
            PackWireBytes(__destination, ref __packIndex, __packSize);
            return __destination;
        }
        /// <summary>
        /// The caller's buffer must have 40 bytes free from __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) => PackWireBytes(__destination, ref __index,
            WireByteSize);

        /// <summary>
        /// Writes the prefix, then each flag as 00 00 00 01 or 00 00 00 00, in the order
        /// UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Three zero bytes pad each flag to a 4-byte word, with the value in the last byte.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(aecBypass ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(aecBypassAdaptiveFilter ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(aecAdaptOff ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(nlpOff ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(nrdOff ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(refLoopback ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(testLoopback ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(genSpkNse ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(agcBypass ? 1 : 0);
        }

        /// <summary>
        /// JSON keys are the field names, one per flag, in wire order.
        /// </summary>
        public JsonNode ToJson() => new JsonObject{{"aecBypass", aecBypass},{"aecBypassAdaptiveFilter", aecBypassAdaptiveFilter},{"aecAdaptOff", aecAdaptOff},{"nlpOff", nlpOff},{"nrdOff", nrdOff},{"refLoopback", refLoopback},{"testLoopback", testLoopback},{"genSpkNse", genSpkNse},{"agcBypass", agcBypass}};
        /// <summary>
        /// Flags are assigned one at a time in this order, so if a later cast fails, the earlier
        /// flags have already been changed.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            aecBypass = (bool)jvalue["aecBypass"];
            aecBypassAdaptiveFilter = (bool)jvalue["aecBypassAdaptiveFilter"];
            aecAdaptOff = (bool)jvalue["aecAdaptOff"];
            nlpOff = (bool)jvalue["nlpOff"];
            nrdOff = (bool)jvalue["nrdOff"];
            refLoopback = (bool)jvalue["refLoopback"];
            testLoopback = (bool)jvalue["testLoopback"];
            genSpkNse = (bool)jvalue["genSpkNse"];
            agcBypass = (bool)jvalue["agcBypass"];
        }
        /// <summary>
        /// Compares all nine flags. The cast throws when the other object is not AllFlags.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            var __cmpObj = (AllFlags)__otherObj;
            if (aecBypass != __cmpObj.aecBypass) return false;
            if (aecBypassAdaptiveFilter != __cmpObj.aecBypassAdaptiveFilter) return false;
            if (aecAdaptOff != __cmpObj.aecAdaptOff) return false;
            if (nlpOff != __cmpObj.nlpOff) return false;
            if (nrdOff != __cmpObj.nrdOff) return false;
            if (refLoopback != __cmpObj.refLoopback) return false;
            if (testLoopback != __cmpObj.testLoopback) return false;
            if (genSpkNse != __cmpObj.genSpkNse) return false;
            if (agcBypass != __cmpObj.agcBypass) return false;
            return true;
        }
    }
}
