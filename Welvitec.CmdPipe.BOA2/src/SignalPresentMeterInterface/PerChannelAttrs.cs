/*
 * Holds one channel's signal-present settings: a threshold, invert flag, on and off delays and a
 * text label. It converts them between the object, a variable-length big-endian wire record and
 * JSON. The record is a 4-byte size prefix, four 4-byte fields, then the label as a 4-byte length,
 * its UTF-8 bytes and a zero terminator, with the length counting the terminator. WireByteSize
 * computes the record size from the label, PackWireBytes writes that size as the prefix, and
 * UnpackWireBytes uses the prefix to bound its reads. Unpacking fills the existing instance, so
 * fields past the end of a short record keep their prior values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Support;

namespace Welvitec.CmdPipe.BOA2.SignalPresentMeterInterface
{
    /********************************************************************
    * ATTRIBUTE PerChannelAttrs - Structure describing per channel attribute data.
    */
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts with an empty label rather than null because WireByteSize and packing pass label
        /// to Encoding.UTF8.GetBytes, which throws ArgumentNullException on null.
        /// </summary>
        public PerChannelAttrs()
        {
            this.threshold = 0.0f;
            this.invert = false;
            this.onDelay = 0;
            this.offDelay = 0;
            this.label = string.Empty;
        }

        public float Threshold { get => threshold; set => threshold = value; }
        private float threshold;

        public bool Invert { get => invert; set => invert = value; }
        private bool invert;

        public uint OnDelay { get => onDelay; set => onDelay = value; }
        private uint onDelay;

        public uint OffDelay { get => offDelay; set => offDelay = value; }
        private uint offDelay;

        public string Label { get => label; set => label = value; }
        /// <summary>
        /// Must stay non-null for sizing and packing to work.
        /// </summary>
        private string label;

        //IBAWireStructMarshalingClass
        public int WireByteSize => 20 + (Encoding.UTF8.GetBytes(label).Length + 5);
        /// <summary>
        /// WireByteSize above is 20 bytes for the prefix and the four fixed fields, plus the label
        /// bytes, plus 5 for the label's length field and terminator. A 3-byte label such as "Mic"
        /// gives 28, and because the size follows the label, SizeIsConstant is false.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses a record starting at offset 0 with the whole array length as the limit,
        /// discarding the final index.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;

            // No prepended length here since there is no aggregate field data.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the size prefix, rejects a size of 4 or less or one that overruns __indexLimit,
        /// then bounds every later read by the end of the record. A fixed field that does not fit
        /// is tolerated only when the record ends exactly before it, which leaves that field
        /// unchanged; a partial field fails. On success __index advances by the declared size; on
        /// failure it is left alone.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int __objectByteSize = 0;
            bool __res = i + 4 <= __indexLimit;
            if (__res)
            {
                __objectByteSize = __wireBytes[i++] << 24;
                __objectByteSize += __wireBytes[i++] << 16;
                __objectByteSize += __wireBytes[i++] << 8;
                __objectByteSize += __wireBytes[i++];

                if ((__objectByteSize <= 4) || ((__index + __objectByteSize) > __indexLimit))
                {
                    return false;
                }
                else
                {
                    __indexLimit = __index + __objectByteSize;
                }

                if (i + sizeof(float) > __indexLimit)
                {
                    __res = (i == __indexLimit);
                }
                else
                {
                    byte[] __tmp = new byte[sizeof(float)];

                    __tmp[0] = __wireBytes[i + 3];
                    __tmp[1] = __wireBytes[i + 2];
                    __tmp[2] = __wireBytes[i + 1];
                    __tmp[3] = __wireBytes[i];

                    threshold = BitConverter.ToSingle(__tmp, 0);
                    i += sizeof(float);

                    if (i + 4 > __indexLimit)
                    {
                        __res = (i == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte in the slot counts as true; PackWireBytes writes three
                        // zero padding bytes, then 0 or 1.
                        invert = (__wireBytes[i] != 0) || (__wireBytes[i + 1] != 0) || (__wireBytes[i + 2] != 0) || (__wireBytes[i + 3] != 0);
                        i += 4;

                        if (i + 4 > __indexLimit)
                        {
                            __res = (i == __indexLimit);
                        }
                        else
                        {
                            // On and off delays are unsigned big-endian integers; bytes 00 00 01
                            // F4 give 500.
                            onDelay = (uint)__wireBytes[i++] << 24;
                            onDelay += (uint)__wireBytes[i++] << 16;
                            onDelay += (uint)__wireBytes[i++] << 8;
                            onDelay += (uint)__wireBytes[i++];

                            if (i + 4 > __indexLimit)
                            {
                                __res = (i == __indexLimit);
                            }
                            else
                            {
                                offDelay = (uint)__wireBytes[i++] << 24;
                                offDelay += (uint)__wireBytes[i++] << 16;
                                offDelay += (uint)__wireBytes[i++] << 8;
                                offDelay += (uint)__wireBytes[i++];

                                if (i + 4 > __indexLimit)
                                {
                                    __res = (i == __indexLimit);
                                }
                                else
                                {
                                    // Unpack array size.
                                    UInt32 labelLen = ((UInt32)__wireBytes[i++] << 24);
                                    labelLen += ((UInt32)__wireBytes[i++] << 16);
                                    labelLen += ((UInt32)__wireBytes[i++] << 8);
                                    labelLen += __wireBytes[i++];

                                    // An int plus a uint is evaluated as long, so a huge labelLen
                                    // cannot wrap around and slip past this check. Unlike the
                                    // fixed fields, a label length that runs past the record
                                    // always fails, with label left unchanged.
                                    if (i + labelLen > __indexLimit)
                                    {
                                        return false;
                                    }

                                    // Unpack label.
                                    if (labelLen > 1)
                                    {
                                        // The length counts the terminator, so labelLen 4 decodes
                                        // 3 bytes. The final byte is stepped over below without
                                        // being checked for zero, and lengths 0 and 1 both give an
                                        // empty label.
                                        label = Encoding.UTF8.GetString(__wireBytes, i, (int)(labelLen - 1));
                                    }
                                    else
                                    {
                                        label = string.Empty;
                                    }

                                    i += (int)labelLen;
                                }
                            }
                        }
                    }
                }
            }

            if (__res)
            {
                // Advancing by the declared size skips any bytes the record holds after the label.
                __index = __index + __objectByteSize;
            }
            return __res;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, which encodes the label once just to measure it,
        /// then packs from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __bytes = new byte[__structSize];

            int __index = 0;
            PackWireBytes(__bytes, ref __index, __structSize);
            return __bytes;
        }

        /// <summary>
        /// Writes from __index and leaves it just past the record; the buffer must hold
        /// WireByteSize bytes from there.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // Floats are stored in the reverse of BitConverter's byte order, mirroring the
            // reversal in UnpackWireBytes.
            byte[] __scratch = BitConverter.GetBytes(threshold);
            __destination[__index++] = __scratch[3];
            __destination[__index++] = __scratch[2];
            __destination[__index++] = __scratch[1];
            __destination[__index++] = __scratch[0];

            // Print 3 bytes of padding to maintain legacy alignment of struct.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;

            __destination[__index++] = (byte)(invert ? 1 : 0);
            __destination[__index++] = (byte)(onDelay >> 24);
            __destination[__index++] = (byte)(onDelay >> 16);
            __destination[__index++] = (byte)(onDelay >> 8);
            __destination[__index++] = (byte)onDelay;

            __destination[__index++] = (byte)(offDelay >> 24);
            __destination[__index++] = (byte)(offDelay >> 16);
            __destination[__index++] = (byte)(offDelay >> 8);
            __destination[__index++] = (byte)offDelay;

            // Pack array size.
            byte[] __stringbytes = Encoding.UTF8.GetBytes(this.label);
            // The length written includes the zero terminator, so "Mic" goes out as length 4
            // followed by its 3 bytes and a 00.
            int __stringlen = __stringbytes.Length + 1;
            __destination[__index++] = (byte)(__stringlen >> 24);
            __destination[__index++] = (byte)(__stringlen >> 16);
            __destination[__index++] = (byte)(__stringlen >> 8);
            __destination[__index++] = (byte)__stringlen;

            // Pack array element data contiguously.
            __stringbytes.CopyTo(__destination, __index);
            __index += __stringbytes.Length;
            __destination[__index++] = 0;
        }

        /// <summary>
        /// Keys match the ones FromJson reads, and the delays are written as unsigned numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "threshold", this.threshold },
                { "invert", this.invert },
                { "onDelay", this.onDelay },
                { "offDelay", this.offDelay },
                { "label", this.label },
            };
        }

        /// <summary>
        /// Overwrites every field from its matching key; label must come back as a string for later
        /// sizing and packing to work.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.threshold = (float)jvalue["threshold"];
            this.invert = (bool)jvalue["invert"];
            this.onDelay = (UInt32)jvalue["onDelay"];
            this.offDelay = (UInt32)jvalue["offDelay"];
            this.label = (string)jvalue["label"];
        }

        /// <summary>
        /// Null gives false, and an argument of another type makes the cast throw
        /// InvalidCastException. Threshold is compared with ==, so NaN never matches, and labels
        /// are compared ordinally by string ==.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj is null)
            {
                return false;
            }
            PerChannelAttrs __o = (PerChannelAttrs)__otherObj;

            if (this.threshold != __o.threshold)
            {
                return false;
            }

            if (this.invert != __o.invert)
            {
                return false;
            }

            if (this.onDelay != __o.onDelay)
            {
                return false;
            }

            if (this.offDelay != __o.offDelay)
            {
                return false;
            }

            if (this.label != __o.label)
            {
                return false;
            }
            return true;
        }
    }
}
