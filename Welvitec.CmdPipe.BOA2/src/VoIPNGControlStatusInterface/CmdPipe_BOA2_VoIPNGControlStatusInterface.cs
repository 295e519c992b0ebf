/*
 * Defines a configuration record that travels both as a length-prefixed big-endian binary struct
 * and as JSON, and a block type that registers it as its only attribute. Configuration holds a
 * header, card settings, an address and a growable list of logic sources. Packing writes a 4-byte
 * total size and then each member in a fixed order, and unpacking reads them back in that same
 * order inside the declared size. The size computation, packing and unpacking must agree on that
 * order and on the list's 4-byte count prefix. JSON conversion and value comparison walk the same
 * members, except that JSON leaves out the header.
 */
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.VoIPNGControlStatusInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, BOA2.IBALogicConnectionConsumer
    {
        /// <summary>
        /// The four members are created once in the constructor and never replaced. Unpacking and
        /// FromJson fill them in place, so references handed out by the getters stay valid.
        /// </summary>
        private readonly  BlockInterface.ConfigHeader hdr;
        private readonly  VoIPCommon.CardConfiguration cardConfig;
        private readonly  BOA.Address addr;
        /// <summary>
        /// Decoding appends to this list rather than replacing it, so unpacking into a reused
        /// instance yields the earlier items followed by the new ones.
        /// </summary>
        private readonly  List<LogicSource> logicInputs;
        public Configuration()
        {
            this.hdr = new BlockInterface.ConfigHeader();
            this.cardConfig = new VoIPCommon.CardConfiguration();
            this.addr = new BOA.Address();
            this.logicInputs = new List<LogicSource>();
        }
        public BlockInterface.ConfigHeader Hdr
        {
            get
            {
                return this.hdr;
            }
        }
        public VoIPCommon.CardConfiguration CardConfig
        {
            get
            {
                return this.cardConfig;
            }
        }
        public BOA.Address Addr
        {
            get
            {
                return this.addr;
            }
        }
        public List<LogicSource> LogicInputs
        {
            get
            {
                return this.logicInputs;
            }
        }
        public int WireByteSize
        {
            get
            {
                // Must equal exactly what PackWireBytes writes, since that method sizes its buffer
                // from here. The constant covers the 4-byte length prefix together with hdr and
                // addr, whose sizes are not queried, so it has to match what their PackWireBytes
                // write. For example, a 40-byte card configuration and two 10-byte logic sources
                // give 28 + 40 + (4 + 20) = 92.
                return 28 + this.cardConfig.WireByteSize + this.__MemberSizeHelper1(this.logicInputs);
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                // False because the logic source list can hold any number of entries, so the size
                // must be recomputed before each pack.
                return false;
            }
        }
        public System.Type ValueType()
        {
            return typeof(Configuration);
        }
        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a local cursor so a failure leaves the caller's index unchanged, although
            // members already decoded keep their new values.
            int __currentIndex = __index;
            int __structSize = 0;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian total size, which counts its own 4 bytes. A first byte of 0x80 or
                // higher gives a negative int, which the check below rejects.
                __structSize = ((((__wireBytes[__currentIndex] << 24) +
                    (__wireBytes[__currentIndex + 1] << 16)) +
                    (__wireBytes[__currentIndex + 2] << 8)) +
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // A size of 4 or less holds no members, and a size running past the limit means a
                // truncated buffer, so either case fails.
                if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                {
                    goto fail;
                }
                // Narrows the limit to this struct so nested members cannot read into whatever
                // follows it.
                __indexLimit = __index + __structSize;
                // Reaching the end between members counts as success. A shorter record is
                // accepted, and the remaining members keep their current values.
                if (__currentIndex == __indexLimit)
                {
                    goto succeed;
                }
                if (!this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    goto fail;
                }
                if (__currentIndex == __indexLimit)
                {
                    goto succeed;
                }
                if (!this.cardConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    goto fail;
                }
                if (__currentIndex == __indexLimit)
                {
                    goto succeed;
                }
                if (!this.addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    goto fail;
                }
                if (__currentIndex == __indexLimit)
                {
                    goto succeed;
                }
                if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.logicInputs))
                {
                    goto fail;
                }
            succeed:
                __index = __index + __structSize;
                return true;
            }

        fail:
            return false;
        }
        public byte[] PackWireBytes()
        {
            // The size is computed once and passed down so the prefix written matches the buffer
            // length.
            int __structSize = this.WireByteSize;
            byte[] __result = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__result, ref __index, __structSize);

            return __result;
        }
        /// <summary>
        /// The caller must ensure WireByteSize bytes fit in __destination from __index; otherwise
        /// the writes throw IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            int __currentIndex = __index;
            __destination[__currentIndex++] = (byte)(__structSize >> 24);
            __destination[__currentIndex++] = (byte)(__structSize >> 16);
            __destination[__currentIndex++] = (byte)(__structSize >> 8);
            __destination[__currentIndex++] = (byte)__structSize;
            // Member order here must mirror the unpack order and the size sum in WireByteSize.
            this.hdr.PackWireBytes(__destination, ref __currentIndex);
            this.cardConfig.PackWireBytes(__destination, ref __currentIndex);
            this.addr.PackWireBytes(__destination, ref __currentIndex);
            this.__PackHelper1(this.logicInputs, __destination, ref __currentIndex);
            __index = __currentIndex;
        }
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // The header is not included, so a JSON round trip carries only the card
            // configuration, address and logic inputs.
            return new
            System.Text.Json.Nodes.JsonObject
            {
                { "cardConfig", this.cardConfig.ToJson() },
                { "addr", this.addr.ToJson() },
                { "logicInputs", this.__ToJsonHelper1(this.logicInputs) },
            };
        }
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The header keeps its current value, and logic inputs are appended to the existing
            // list.
            this.cardConfig.FromJson(jvalue["cardConfig"]);
            this.addr.FromJson(jvalue["addr"]);
            this.__FromJsonHelper1(jvalue["logicInputs"], this.logicInputs);
        }
        private System.Text.Json.Nodes.JsonNode
        __ToJsonHelper1(List<LogicSource> __member)
        {
            System.Text.Json.Nodes.JsonArray __jsonArray = new System.Text.Json.Nodes.JsonArray();
            foreach (LogicSource item in __member)
            {
                __jsonArray.Add(item.ToJson());
            }

            return __jsonArray;
        }
        private void
        __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<LogicSource> __l)
        {
            // The node is cast directly to JsonArray, so a JSON object or value here throws
            // InvalidCastException.
            foreach (System.Text.Json.Nodes.JsonNode item in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
        LogicSource strongly_typed_item = new LogicSource();
                strongly_typed_item.FromJson(item);
                __l.Add(strongly_typed_item);
            }

        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // Direct cast: passing a different IBAWireStructMarshalingClass type throws
            // InvalidCastException instead of returning false.
            Configuration other = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(other.hdr))
            {
                return false;
            }

            if (!this.cardConfig.ValueEquals(other.cardConfig))
            {
                return false;
            }

            if (!this.addr.ValueEquals(other.addr))
            {
                return false;
            }

            // Lists are equal only if they have the same length and pairwise equal items in the
            // same order.
            if (!this.__CompareHelper1(this.logicInputs, other.logicInputs))
            {
                return false;
            }

            return true;
        }
        private int __MemberSizeHelper1(List<LogicSource> __member)
        {
            // Starts at 4 for the big-endian item count written before the items.
            int __byteSize = 4;
            foreach (LogicSource item in __member)
            {
                __byteSize += item.WireByteSize;
            }

            return __byteSize;
        }
        private bool
        __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __sequenceLength;
                // Item count as an unsigned big-endian value. Each item is then decoded as its own
                // size-prefixed struct.
                __sequenceLength = ((((UInt32)(__wireBytes[__currentIndex]) << 24) +
                    ((UInt32)(__wireBytes[__currentIndex + 1]) << 16)) +
                    ((UInt32)(__wireBytes[__currentIndex + 2]) << 8)) +
                    ((UInt32)(__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int i = 0; i < __sequenceLength; i++)
                {
                    LogicSource __sequenceItem;
        __sequenceItem = new LogicSource();
                    // Reaching the struct end before the count is satisfied means the count
                    // overstates the data, so the whole decode fails. For example, a count of 3
                    // with room for only two items fails on the third.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    // Items go straight into the caller's list, so items added before a later
                    // failure remain there.
                    __sequenceList.Add(__sequenceItem);
                }

                return __result;
            }

            return false;
        }
        private void __PackHelper1(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __sequenceLength = __member.Count;
            // Mirrors the count read in __UnpackHelper1: four bytes, most significant first.
            __destination[__index++] = (byte)(__sequenceLength >> 24);
            __destination[__index++] = (byte)(__sequenceLength >> 16);
            __destination[__index++] = (byte)(__sequenceLength >> 8);
            __destination[__index++] = (byte)__sequenceLength;
            foreach (LogicSource item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            }
        }
        private bool __CompareHelper1(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            using (IEnumerator<LogicSource> __myEnum = __item1.GetEnumerator())
            using (IEnumerator<LogicSource> __otherEnum = __item2.GetEnumerator())
            {
                // Walks both sequences in step, and running out on either side first means the
                // lengths differ.
                while (__myEnum.MoveNext())
                {
                    if (!(__otherEnum.MoveNext()))
                    {
                        return false;
                    }
                    if (!__myEnum.Current.ValueEquals(__otherEnum.Current))
                    {
                        return false;
                    }
                }

                if (__otherEnum.MoveNext())
                {
                    return false;
                }

            }

            return true;
        }
    }
    public class VoIPNGControlStatusBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.VOIP_CONTROLSTATUS_NG;
        /// <summary>
        /// Keyed by the attribute id, which repeats in hex as the first argument (32768 is 0x8000).
        /// The only attribute carries the Configuration type defined above.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
        };
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };

    }
}
