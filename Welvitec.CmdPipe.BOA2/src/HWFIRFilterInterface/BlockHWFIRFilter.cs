/*
 * Defines a FIR filter configuration record and the block that exposes it through attributes.
 * Configuration packs to a big-endian layout: a 4-byte total size, then the nested ConfigHeader
 * with its own prefix. Next come a 4-byte count with each float coefficient as 4 big-endian bytes,
 * then bypass, numChannels and maxFilterCoefs as 4-byte fields. UnpackWireBytes checks the outer
 * size and bounds UnpackMembers to it, which reads in the same order and accepts a body ending at
 * a field boundary. HWFIRFilterBlock maps attribute ids to names and value types, with this
 * configuration at id 0x8000.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.User;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ControlServices;
using Welvitec.CmdPipe.BOA2.ControlAttributes;
using System.Text.Json.Nodes;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.HWFIRFilterInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Built once and filled in place by unpacking; Hdr exposes this same instance.
        /// </summary>
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Exposed directly through FilterCoefs, so callers change it in place; both unpacking and
        /// FromJson add to it rather than replacing it.
        /// </summary>
        private readonly List<float> filterCoefs;
        private bool bypass;
        private uint numChannels;
        private uint maxFilterCoefs;
        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.filterCoefs = new List<float>();
            this.bypass = false;
            this.numChannels = 0;
            this.maxFilterCoefs = 0;
        }
        public ConfigHeader Hdr
        {
            get
            {
                return this.hdr;
            }
        }
        public List<float> FilterCoefs
        {
            get
            {
                return this.filterCoefs;
            }
        }
        public bool Bypass
        {
            get
            {
                return this.bypass;
            }
            set
            {
                this.bypass = value;
            }
        }
        public uint NumChannels
        {
            get
            {
                return this.numChannels;
            }
            set
            {
                this.numChannels = value;
            }
        }
        public uint MaxFilterCoefs
        {
            get
            {
                return this.maxFilterCoefs;
            }
            set
            {
                this.maxFilterCoefs = value;
            }
        }
        public int WireByteSize
        {
            get
            {
                // A fixed 24 bytes, plus the 4-byte coefficient count and 4 bytes per coefficient.
                // Example: 3 coefficients give 24 + 4 + 12 = 40.
                int totalSize = 24;
                totalSize += (4 + (filterCoefs.Count * 4));
                return totalSize;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        public Type ValueType()
        {
            return typeof(Configuration);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Reads one record from the start of the buffer; the end index is not returned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int zero = 0;
            return this.UnpackWireBytes(__wireBytes, ref zero, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int messageSize = 0;
            bool unpackSucceed = true;
            if ((__index + 4) <= __indexLimit)
            {
                // The big-endian size counts its own 4 bytes; a size of 4 or less, a negative
                // value, or a size running past __indexLimit fails and leaves __index unchanged.
                messageSize = (__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]);
                if (messageSize > 4 && (__index + messageSize) <= __indexLimit)
                {
                    int currentIndex = __index + 4;
                    unpackSucceed = this.UnpackMembers(__wireBytes, ref currentIndex, __index + messageSize);
                }
                else
                {
                    unpackSucceed = false;
                }
            }
            else
            {
                unpackSucceed = false;
            }
            if (unpackSucceed)
            {
                __index = __index + messageSize;
            }
            return unpackSucceed;
        }
        private bool UnpackMembers(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // An empty body is valid and changes nothing.
            if (((__index + 0) == __indexLimit))
            {
                return true;
            }
            if (!(hdr.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)))
            {
                return false;
            }
            // A body that ends right after the header is also complete; the coefficients and
            // scalars keep their prior values.
            if (((__index + 0) == __indexLimit))
            {
                return true;
            }
            // Unlike the scalars below, a truncated coefficient list is a failure rather than an
            // early end.
            if (!(__UnpackHelper1(__wireBytes, ref __index, __indexLimit, filterCoefs)))
            {
                return false;
            }
            // From here each scalar is optional at the tail: fewer than 4 bytes left ends the
            // record, succeeding only at the exact limit.
            if ((__index + 4) > __indexLimit)
            {
                return (__index == __indexLimit);
            }
            // Any nonzero byte among the four counts as true, so the packed 00 00 00 01 and any
            // other nonzero pattern all read as bypass on.
            bypass = __wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0;
            __index = __index + 4;
            if ((__index + 4) > __indexLimit)
            {
                return (__index == __indexLimit);
            }
            numChannels = unchecked((((uint)(__wireBytes[__index]) << 24) | ((uint)(__wireBytes[__index + 1]) << 16) | ((uint)(__wireBytes[__index + 2]) << 8) | ((uint)(__wireBytes[__index + 3]))));
            __index = __index + 4;
            if ((__index + 4) > __indexLimit)
            {
                return (__index == __indexLimit);
            }
            maxFilterCoefs = unchecked((((uint)(__wireBytes[__index]) << 24) | ((uint)(__wireBytes[__index + 1]) << 16) | ((uint)(__wireBytes[__index + 2]) << 8) | ((uint)(__wireBytes[__index + 3]))));
            __index = __index + 4;
            return true;
        }
        /// <summary>
        /// Sizes the buffer from WireByteSize and packs from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int totalSize = WireByteSize;
            byte[] packBytes = new byte[totalSize];
            int index = 0;
            this.PackWireBytes(packBytes, ref index, totalSize);
            return packBytes;
        }
        /// <summary>
        /// Array indexing throws IndexOutOfRangeException if fewer than WireByteSize bytes remain
        /// after __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes in the order UnpackMembers reads; the prefix value is written as given.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(this.filterCoefs, __destination, ref __index);
            // The bool goes out as a 4-byte big-endian 0 or 1, matching the 4 bytes the reader
            // consumes.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.bypass ? 0x01 : 0x00);
            __destination[__index++] = (byte)(this.numChannels >> 24);
            __destination[__index++] = (byte)(this.numChannels >> 16);
            __destination[__index++] = (byte)(this.numChannels >> 8);
            __destination[__index++] = (byte)(this.numChannels);
            __destination[__index++] = (byte)(this.maxFilterCoefs >> 24);
            __destination[__index++] = (byte)(this.maxFilterCoefs >> 16);
            __destination[__index++] = (byte)(this.maxFilterCoefs >> 8);
            __destination[__index++] = (byte)(this.maxFilterCoefs);
        }
        /// <summary>
        /// Coefficients become a JSON array through __ToJsonHelper1, and the three scalars are
        /// written under their field names.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                {"filterCoefs", __ToJsonHelper1(filterCoefs)},
                {"bypass", this.bypass},
                {"numChannels", this.numChannels},
                {"maxFilterCoefs", this.maxFilterCoefs},
            };
        }
        /// <summary>
        /// Coefficients are appended to the existing list; the scalars are read from the keys
        /// ToJson writes.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["filterCoefs"], filterCoefs);
            this.bypass = (bool)jvalue["bypass"];
            this.numChannels = (uint)jvalue["numChannels"];
            this.maxFilterCoefs = (uint)jvalue["maxFilterCoefs"];
        }
        private JsonNode __ToJsonHelper1(List<float> __member)
        {
            JsonArray __jarray = new JsonArray();
            foreach (var __val in __member)
            {
                __jarray.Add(__val);
            }
            return __jarray;
        }
        /// <summary>
        /// Casts the node to JsonArray and converts each element to float, adding the values to __l
        /// in array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
        {
            foreach (var jsonItem in (JsonArray)jvalue)
            {
                __l.Add((float)jsonItem);
            }
        }
        /// <summary>
        /// Throws InvalidCastException for another marshaling type; the coefficient lists must
        /// match in length and in every value.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }
            Configuration otherStruct = (Configuration)__otherObj;
            if (this.hdr.ValueEquals(otherStruct.hdr) == false) { return false; }
            if (this.__CompareHelper1(this.filterCoefs, otherStruct.filterCoefs) == false) { return false; }
            if (this.bypass != otherStruct.bypass) { return false; }
            if (this.numChannels != otherStruct.numChannels) { return false; }
            if (this.maxFilterCoefs != otherStruct.maxFilterCoefs) { return false; }
            return true;
        }
        /// <summary>
        /// Reads a 4-byte unsigned count, then that many floats, checking for room before each one
        /// so that a bogus large count fails at the first missing element. Elements are added as
        /// they are read, so on failure the list holds a partial result. Example: a count of 2
        /// needs 12 bytes from __currentIndex.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {
            bool unpackStatus = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 count1 = unchecked((((UInt32)(__wireBytes[__currentIndex]) << 24) | ((UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((UInt32)(__wireBytes[__currentIndex + 2]) << 8) | ((UInt32)(__wireBytes[__currentIndex + 3]))));
                __currentIndex = __currentIndex + 4;
                for (int index1 = 0; index1 < count1; ++index1)
                {
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }
            
                    // The wire bytes are big-endian; reversing them before BitConverter.ToSingle
                    // gives the right value on a little-endian host, mirroring __PackHelper1.
                    float element1 = BitConverter.ToSingle(new byte[] {__wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex]}, 0);
                    __currentIndex = __currentIndex + 4;
                    __sequenceList.Add(element1);
                }
                return unpackStatus;
            }
            return false;
        }
        /// <summary>
        /// Writes the element count as a big-endian int, then each float's bytes in reversed
        /// BitConverter order, which is big-endian on a little-endian host. Example: 1.0f
        /// (0x3F800000) is written as 3F 80 00 00.
        /// </summary>
        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
        {
            int numElementItems = __member.Count;
            __destination[__index++] = (byte)(numElementItems >> 24);
            __destination[__index++] = (byte)(numElementItems >> 16);
            __destination[__index++] = (byte)(numElementItems >> 8);
            __destination[__index++] = (byte)(numElementItems);
            foreach (var item in __member)
            {
                { var __tempBytes1 = BitConverter.GetBytes(item); __destination[__index++] = __tempBytes1[3]; __destination[__index++] = __tempBytes1[2]; __destination[__index++] = __tempBytes1[1]; __destination[__index++] = __tempBytes1[0]; }
            }
        }
        /// <summary>
        /// Walks both sequences together: a shorter second list fails inside the loop, a longer one
        /// fails at the final MoveNext, and two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            using (var __item1Enumerator = __item1.GetEnumerator())
            using (var __item2Enumerator = __item2.GetEnumerator())
            {
                while (__item1Enumerator.MoveNext())
                {
                    if (!__item2Enumerator.MoveNext()) { return false; }
                    if (__item1Enumerator.Current != __item2Enumerator.Current) { return false; }
                }
                return !__item2Enumerator.MoveNext();
            }
        }
    }

    /// <summary>
    /// Describes the FIR block to the framework through its block type tag, attribute table and
    /// service table.
    /// </summary>
    public class HWFIRFilterBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.HWFIR_FILTER;

        /// <summary>
        /// Each key repeats the id passed as the first argument of its AttributeInformation, so a
        /// lookup by id finds the matching entry. 0x8000 carries the whole Configuration record;
        /// the others carry single values or a float list.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
            {0x8001, new AttributeInformation(0x8001, "k_numFilterCoefs", typeof(UInt32Attribute), 0, true, false, false) },
            {0x8002, new AttributeInformation(0x8002, "k_filterCoefs", typeof(ListAttribute<FloatAttribute>), 0, true, true, false) },
            {0x8003, new AttributeInformation(0x8003, "k_bypass", typeof(BoolAttribute), 0, true, true, false) },
            {0x8004, new AttributeInformation(0x8004, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
        };

        /// <summary>
        /// Empty, so this block defines no services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
} // End of namespace Welvitec.CmdPipe.BOA2.HWFIRFilterInterface
