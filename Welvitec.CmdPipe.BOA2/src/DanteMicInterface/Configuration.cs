/*
 * Holds one microphone configuration record and converts it between a big-endian, size-prefixed
 * byte layout, a JSON object, and a field-by-field equality check. Packing first sizes the record
 * with WireByteSize, then writes a 4-byte total size, the header, four 32-bit fields, a
 * count-prefixed logicInputs sequence, a 4-byte flag and a count-prefixed channelAttrs sequence.
 * Unpacking reads the same order inside the declared size and accepts a record that stops cleanly
 * after any field, leaving the later fields as they were. Both unpacking and FromJson append to
 * the two lists rather than replacing them, so callers wanting a fresh result should start from a
 * new instance.
 */
using System;
using System.Collections.Generic;

using Welvitec.CmdPipe.Interfaces;

using Welvitec.CmdPipe.BOA2.DanteTypes;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.DanteMicInterface
{
            /// <summary>
            /// Reports SizeIsConstant as false because the two sequences make the wire length
            /// depend on how many items each list holds.
            /// </summary>
            public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
        {
            /// <summary>
            /// Enum fields start at their INVALID_ members and latency at zero, so a field that an
            /// early-ending wire record never reaches keeps these values; with both lists empty the
            /// record packs to 40 bytes.
            /// </summary>
            public Configuration()
            {
                    hdr = new BlockInterface.ConfigHeader();
                    latencyInMicroseconds = 0;
                    micModel = DanteEndpointType.INVALID_DANTEENDPOINTTYPE;
                    micMode = MicrophoneMode.INVALID_MICROPHONEMODE;
                    ledLogic = MicrophoneLEDLogic.INVALID_MICROPHONELEDLOGIC;
                    logicInputs = new List<LogicSource>();
                    enableLogicOutputs = false;
                    channelAttrs = new List<PerChannelAttrs>();
            }

            /// <summary>
            /// Only a getter exists because hdr is readonly; the header is changed in place through
            /// this reference.
            /// </summary>
            public BlockInterface.ConfigHeader Hdr { get { return hdr; } }
            public UInt32 LatencyInMicroseconds
            {
                get { return latencyInMicroseconds;}
                set { latencyInMicroseconds = value;}
            }
            public DanteEndpointType MicModel
            {
                get { return micModel;}
                set { micModel = value;}
            }
            public MicrophoneMode MicMode
            {
                get { return micMode;}
                set { micMode = value;}
            }
            public MicrophoneLEDLogic LedLogic
            {
                get { return ledLogic;}
                set { ledLogic = value;}
            }
            /// <summary>
            /// The list itself is exposed, so callers add or remove items directly and WireByteSize
            /// follows those changes.
            /// </summary>
            public List<LogicSource> LogicInputs { get { return logicInputs; } }
            public bool EnableLogicOutputs
            {
                get { return enableLogicOutputs;}
                set { enableLogicOutputs = value;}
            }
            public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }
            /// <summary>
            /// The seven fixed terms, 32 bytes, match the seven fixed slots written by the packer
            /// in order: size prefix, header, latency, model, mode, LED logic and the output flag;
            /// each sequence helper adds its own 4-byte count plus its items.
            /// </summary>
            public int WireByteSize { get { return 4 + 8 + 4 + 4 + 4 + 4 + 4 + __MemberSizeHelper1(logicInputs) + __MemberSizeHelper2(channelAttrs); } }
            public bool SizeIsConstant { get { return false; } }
            public Type ValueType()
            {
                return typeof(Configuration);
            }

            /// <summary>
            /// Returns this same instance, so changes made through the returned object show up
            /// here.
            /// </summary>
            public Object AsValue()
            {
                return this;
            }

            /// <summary>
            /// Starts at offset 0 and lets the record use the whole array as its upper bound; the
            /// advanced index is discarded, so bytes after the declared size are ignored.
            /// </summary>
            public bool UnpackWireBytes(byte[] __wireBytes)
            {
                int __index = 0;
                return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
            }

            /// <summary>
            /// On success __index moves past exactly the declared size; on failure __index is left
            /// unchanged, but fields read before the failure have already been overwritten.
            /// </summary>
            public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
            {
                int __currentIndex = __index;
                int __structSize = 0;

                // verify enough space remains to declare this structure's actual size
                if (__currentIndex + 4 > __indexLimit)
                    goto InvalidSequence;

                // extract the actual size in bytes of this structure
                __structSize = (__wireBytes[__currentIndex]     << 24) | (__wireBytes[__currentIndex + 1] << 16)
                             | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3]);
                // The size is assembled with signed int shifts, so a first byte of 0x80 or more
                // gives a negative size, which the next check rejects along with any size of 4 or
                // less.
                __currentIndex += 4;
                // Example: starting at index 10 with a limit of 50, a declared size of 40 passes
                // (10 + 40 = 50) while 41 fails; nested reads are then bounded by this declared
                // size rather than by the outer limit.
                if (__structSize <= 4 || (__index + __structSize > __indexLimit))
                    goto InvalidSequence;

                // redefine the index limit to our declared struct size
                __indexLimit = __index + __structSize;

                // special case: only the size field is present
                if (__currentIndex == __indexLimit)
                    goto SuccessfulUnpack;


                // The header reads against the struct's own limit, so it cannot consume bytes
                // belonging to a following record.
                if (!(hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                    goto InvalidSequence;

                // pseudo verify bytes remain for next read op
                if (__currentIndex + 4 > __indexLimit) {
                    // exactly at the end of this struct is OK, fail elsewhere
                    if (__currentIndex == __indexLimit) {
                        // Ending exactly after a field counts as a complete record; only a partial
                        // 1 to 3 byte tail is rejected.
                        goto SuccessfulUnpack;
                    } else {
                        goto InvalidSequence;
                    }
                }

                // Read with uint casts so a first byte of 0x80 or more yields a large unsigned
                // latency instead of sign-extending.
                latencyInMicroseconds =  ((uint)__wireBytes[__currentIndex]     << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16)
                                      | (((uint)__wireBytes[__currentIndex + 2] << 8 ) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // pseudo verify bytes remain for next read op
                if (__currentIndex + 4 > __indexLimit) {
                    // exactly at the end of this struct is OK, fail elsewhere
                    if (__currentIndex == __indexLimit) {
                        goto SuccessfulUnpack;
                    } else {
                        goto InvalidSequence;
                    }
                }

                // Any 32-bit value is cast to the enum without range checking, so values with no
                // named member are kept as numbers.
                micModel = (DanteEndpointType)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                                             | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // pseudo verify bytes remain for next read op
                if (__currentIndex + 4 > __indexLimit) {
                    // exactly at the end of this struct is OK, fail elsewhere
                    if (__currentIndex == __indexLimit) {
                        goto SuccessfulUnpack;
                    } else {
                        goto InvalidSequence;
                    }
                }

                micMode = (MicrophoneMode)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                                         | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // pseudo verify bytes remain for next read op
                if (__currentIndex + 4 > __indexLimit) {
                    // exactly at the end of this struct is OK, fail elsewhere
                    if (__currentIndex == __indexLimit) {
                        goto SuccessfulUnpack;
                    } else {
                        goto InvalidSequence;
                    }
                }

                ledLogic = (MicrophoneLEDLogic)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                                              | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // special case: no more bytes can exist - g2g
                if (__currentIndex == __indexLimit)
                    goto SuccessfulUnpack;

                // Decoded items are appended after any already in logicInputs.
                if (!(__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, logicInputs)))
                    goto InvalidSequence;

                // pseudo verify bytes remain for next read op
                if (__currentIndex + 4 > __indexLimit) {
                    // exactly at the end of this struct is OK, fail elsewhere
                    if (__currentIndex == __indexLimit) {
                        goto SuccessfulUnpack;
                    } else {
                        goto InvalidSequence;
                    }
                }

                // Any nonzero byte among the four means true, while the packer only ever writes 0
                // or 1 in the last byte.
                enableLogicOutputs = (__wireBytes[__currentIndex] != 0
                                   || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0
                                   || __wireBytes[__currentIndex + 3] != 0);
                __currentIndex += 4;

                // special case: no more bytes can exist - g2g
                if (__currentIndex == __indexLimit)
                    goto SuccessfulUnpack;

                // No check follows the last sequence; any bytes left inside the declared size are
                // skipped because the index advances by __structSize.
                if (!(__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs)))
                    goto InvalidSequence;


            // Advancing by the declared size instead of __currentIndex lets a record carry extra
            // trailing bytes that this reader does not know about.
            SuccessfulUnpack:
                __index = __index + __structSize;
                return true;

             InvalidSequence:
               return false;
            }

            /// <summary>
            /// The array is sized exactly to WireByteSize, which also becomes the size prefix, so
            /// unpacking this output consumes the whole array.
            /// </summary>
            public byte[] PackWireBytes()
            {
                int __structSize = WireByteSize;
                byte[] __wireBytes = new System.Byte[__structSize];
                int __index = 0;
                PackWireBytes(__wireBytes, ref __index, __structSize);
                return __wireBytes;
            }

            /// <summary>
            /// The caller must supply WireByteSize free bytes starting at __index; __index ends
            /// just past the written record.
            /// </summary>
            public void PackWireBytes(byte[] __destination, ref int __index)
            {
                PackWireBytes(__destination, ref __index, WireByteSize);
            }

            /// <summary>
            /// The prefix written here must equal the bytes actually written, because the reader
            /// bounds every field and sequence by it; both paths pass WireByteSize.
            /// </summary>
            private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
            {
                 // pack the actual size of this structure
                 __destination[__index++] = (byte)(__structSize >> 24);
                 __destination[__index++] = (byte)(__structSize >> 16);
                 __destination[__index++] = (byte)(__structSize >>  8);
                 __destination[__index++] = (byte)(__structSize      );

                hdr.PackWireBytes(__destination, ref __index);

                __destination[__index++] = (byte)(latencyInMicroseconds >> 24);
                __destination[__index++] = (byte)(latencyInMicroseconds >> 16);
                __destination[__index++] = (byte)(latencyInMicroseconds >>  8);
                __destination[__index++] = (byte)(latencyInMicroseconds);

                // Enums are written as their int value, most significant byte first, matching the
                // shift order the reader uses.
                __destination[__index++] = (byte)(((int)(micModel)) >> 24);
                __destination[__index++] = (byte)(((int)(micModel)) >> 16);
                __destination[__index++] = (byte)(((int)(micModel)) >> 8);
                __destination[__index++] = (byte)(int)(micModel);

                __destination[__index++] = (byte)(((int)(micMode)) >> 24);
                __destination[__index++] = (byte)(((int)(micMode)) >> 16);
                __destination[__index++] = (byte)(((int)(micMode)) >> 8);
                __destination[__index++] = (byte)(int)(micMode);

                __destination[__index++] = (byte)(((int)(ledLogic)) >> 24);
                __destination[__index++] = (byte)(((int)(ledLogic)) >> 16);
                __destination[__index++] = (byte)(((int)(ledLogic)) >> 8);
                __destination[__index++] = (byte)(int)(ledLogic);

                __PackHelper1(logicInputs, __destination, ref __index);

                // The flag takes a full 4-byte slot so the layout keeps 32-bit fields; the value
                // sits in the last byte.
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = (byte)(enableLogicOutputs == true ? 1 : 0);

                __PackHelper2(channelAttrs, __destination, ref __index);

            }

            /// <summary>
            /// The header is not written to JSON, and enums appear by member name; a value with no
            /// named member becomes its number as text.
            /// </summary>
            public System.Text.Json.Nodes.JsonNode ToJson()
            {
                var jObj = new System.Text.Json.Nodes.JsonObject {
                    { "latencyInMicroseconds", latencyInMicroseconds },
                    { "micModel", micModel.ToString() },
                    { "micMode", micMode.ToString() },
                    { "ledLogic", ledLogic.ToString() },
                    { "logicInputs", __ToJsonHelper1(logicInputs) },
                    { "enableLogicOutputs", enableLogicOutputs },
                    { "channelAttrs", __ToJsonHelper2(channelAttrs) }
                };

                return jObj;
            }

            /// <summary>
            /// Leaves hdr untouched and appends the parsed list items to the existing lists;
            /// Enum.Parse accepts member names and also numeric strings, and throws on anything
            /// else.
            /// </summary>
            public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
            {
                latencyInMicroseconds = (System.UInt32)jvalue["latencyInMicroseconds"]; 
                micModel = (DanteEndpointType)Enum.Parse(typeof(DanteEndpointType), jvalue["micModel"].ToString());
                micMode = (MicrophoneMode)Enum.Parse(typeof(MicrophoneMode), jvalue["micMode"].ToString());
                ledLogic = (MicrophoneLEDLogic)Enum.Parse(typeof(MicrophoneLEDLogic), jvalue["ledLogic"].ToString());

                __FromJsonHelper1(jvalue["logicInputs"], logicInputs );
                enableLogicOutputs = (System.Boolean)jvalue["enableLogicOutputs"]; 
                __FromJsonHelper2(jvalue["channelAttrs"], channelAttrs );

            }

            /// <summary>
            /// Compares the header as well, which JSON does not carry, so a JSON round trip can
            /// give a record that is not ValueEquals to its source; an argument of another type
            /// throws InvalidCastException.
            /// </summary>
            public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
            {
                if (__otherObj == null)
                    return false;

                Configuration __otherConfiguration = (Configuration)__otherObj;

                if (!(hdr.ValueEquals(__otherConfiguration.hdr)))
                    return false;

                if (latencyInMicroseconds != __otherConfiguration.latencyInMicroseconds)
                    return false;

                if (micModel != __otherConfiguration.micModel)
                    return false;

                if (micMode != __otherConfiguration.micMode)
                    return false;

                if (ledLogic != __otherConfiguration.ledLogic)
                    return false;

                // Lists must have the same length and equal items in the same order.
                if (!__CompareHelper1(logicInputs, __otherConfiguration.logicInputs))
                    return false;

                if (enableLogicOutputs != __otherConfiguration.enableLogicOutputs)
                    return false;

                if (!__CompareHelper2(channelAttrs, __otherConfiguration.channelAttrs))
                    return false;


                return true;
            }

            // Place additional class methods below this line.
            // --------------------------------------------------------------------------

            // Size calculation helper for sequence logicInputs
            private int __MemberSizeHelper1(List<LogicSource> __member)
            {
                // Starts at 4 for the count prefix; example: two items of 12 bytes each give 4 +
                // 12 + 12 = 28.
                int __size = 4;
                foreach (LogicSource value in __member)
                {
                    __size += value.WireByteSize;
                }
                return __size;
            }

            // Size calculation helper for sequence channelAttrs
            private int __MemberSizeHelper2(List<PerChannelAttrs> __member)
            {
                // Same rule as the logicInputs helper: a 4-byte count plus each item's own
                // WireByteSize, so an empty list costs 4 bytes.
                int __size = 4;
                foreach (PerChannelAttrs value in __member)
                {
                    __size += value.WireByteSize;
                }
                return __size;
            }
            // Unpack helper for sequence logicInputs
            private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
            {
                // Fails when fewer than 4 bytes remain for the count; the caller only reaches here
                // when at least one byte is left.
                if (__currentIndex + 4 <= __indexLimit)
                {
                    uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24) |
                                          ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                          ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                          ((uint)__wireBytes[__currentIndex + 3]);
                    __currentIndex = __currentIndex + 4;
                    // The count is unsigned and taken from the wire as is; the loop stops early
                    // through the bounds checks below rather than by checking the count against
                    // remaining space.
                    for (uint __i=0; __i<__sequenceSize; __i++)
                    {
                        LogicSource value = new LogicSource();

                        // Running out of bytes before the stated count is reached is a failure;
                        // items already added stay in the list.
                        if (__currentIndex == __indexLimit)
                            goto InvalidSequence;

                        // Each item's unpack is bounded by the parent record's limit and advances
                        // __currentIndex past its own size.
                        if (!(value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                            goto InvalidSequence;
                        __sequenceList.Add(value);
                    }

                    return true;
                }

            InvalidSequence:
                return false;
            }
            // Unpack helper for sequence channelAttrs
            private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
            {
                // Same count-then-items layout as logicInputs, with the same failure on fewer than
                // 4 bytes for the count.
                if (__currentIndex + 4 <= __indexLimit)
                {
                    uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24) |
                                          ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                          ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                          ((uint)__wireBytes[__currentIndex + 3]);
                    __currentIndex = __currentIndex + 4;
                    for (uint __i=0; __i<__sequenceSize; __i++)
                    {
                        PerChannelAttrs value = new PerChannelAttrs();

                        // As with logicInputs, fewer items than the count is a failure, and items
                        // already decoded stay appended.
                        if (__currentIndex == __indexLimit)
                            goto InvalidSequence;

                        if (!(value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                            goto InvalidSequence;
                        __sequenceList.Add(value);
                    }

                    return true;
                }

            InvalidSequence:
                return false;
            }
            // Pack helper for sequence logicInputs
            private void __PackHelper1(List<LogicSource> __member, byte[] __destination, ref int __index)
            {
                // The count is written as 4 big-endian bytes ahead of the items, matching the 4
                // that the size helper adds.
                int __count = __member.Count;
                __destination[__index++] = (byte)(__count >> 24);
                __destination[__index++] = (byte)(__count >> 16);
                __destination[__index++] = (byte)(__count >> 8);
                __destination[__index++] = (byte)(__count);
                foreach (LogicSource value in __member)
                {
                    value.PackWireBytes(__destination, ref __index);
                }
            }

            // Pack helper for sequence channelAttrs
            private void __PackHelper2(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
            {
                // Writes the channelAttrs count the same way; each item then writes its own
                // size-prefixed record.
                int __count = __member.Count;
                __destination[__index++] = (byte)(__count >> 24);
                __destination[__index++] = (byte)(__count >> 16);
                __destination[__index++] = (byte)(__count >> 8);
                __destination[__index++] = (byte)(__count);
                foreach (PerChannelAttrs value in __member)
                {
                    value.PackWireBytes(__destination, ref __index);
                }
            }

            /// <summary>
            /// Each item becomes one array element in list order, through the item's own ToJson.
            /// </summary>
            private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<LogicSource> __member)
            {
                var __jsonArr = new System.Text.Json.Nodes.JsonArray();
                foreach (LogicSource value in __member)
                {
                    __jsonArr.Add(value.ToJson());
                }
                return __jsonArr;
            }

            // Member helper for sequence logicInputs
            private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<LogicSource> __l)
            {
                // The node must be a JSON array; the cast throws for any other node kind.
                foreach (var x in (System.Text.Json.Nodes.JsonArray)jvalue)
                {
                    var val = new LogicSource();
                    val.FromJson(x);
                    __l.Add(val);
                }
            }

            /// <summary>
            /// Keeps list order so FromJson rebuilds the items in the same sequence.
            /// </summary>
            private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<PerChannelAttrs> __member)
            {
                var __jsonArr = new System.Text.Json.Nodes.JsonArray();
                foreach (PerChannelAttrs value in __member)
                {
                    __jsonArr.Add(value.ToJson());
                }
                return __jsonArr;
            }

            // Member helper for sequence channelAttrs
            private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l)
            {
                // Each array element is read into a new PerChannelAttrs and appended in array
                // order.
                foreach (var x in (System.Text.Json.Nodes.JsonArray)jvalue)
                {
                    var val = new PerChannelAttrs();
                    val.FromJson(x);
                    __l.Add(val);
                }
            }

            // Comparison helper for sequence logicInputs
            private bool __CompareHelper1(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
            {
                // Walks both sequences in step; the first unequal pair or a shorter second
                // sequence returns false.
                using (var __e1 = __item1.GetEnumerator())
                using (var __e2 = __item2.GetEnumerator())
                {
                    while (__e1.MoveNext())
                    {
                        if (!__e2.MoveNext())
                            return false;
                        if (!__e1.Current.ValueEquals(__e2.Current))
                            return false;
                    }

                    // True only if the second sequence is also exhausted, so two empty lists
                    // compare equal and extra items in the second make them unequal.
                    return !__e2.MoveNext();
                }
            }
            // Comparison helper for sequence channelAttrs
            private bool __CompareHelper2(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
            {
                // Same in-step walk as the logicInputs comparison, using each item's ValueEquals.
                using (var __e1 = __item1.GetEnumerator())
                using (var __e2 = __item2.GetEnumerator())
                {
                    while (__e1.MoveNext())
                    {
                        if (!__e2.MoveNext())
                            return false;
                        if (!__e1.Current.ValueEquals(__e2.Current))
                            return false;
                    }

                    return !__e2.MoveNext();
                }
            }
    /// <summary>
    /// Readonly, so the header object stays the same instance for this record's whole life.
    /// </summary>
    private readonly BlockInterface.ConfigHeader hdr;
    private UInt32 latencyInMicroseconds;
    private DanteEndpointType micModel;
    private MicrophoneMode micMode;
    private MicrophoneLEDLogic ledLogic;
    /// <summary>
    /// Readonly reference; contents are changed only by appending or by callers through
    /// LogicInputs.
    /// </summary>
    private readonly List<LogicSource> logicInputs;
    /// <summary>
    /// Stored as a bool but takes 4 bytes on the wire.
    /// </summary>
    private bool enableLogicOutputs;
    private readonly List<PerChannelAttrs> channelAttrs;
        }
}
