/*
 * Holds a filter block's configuration, made of a header, a list of float coefficients and a
 * bypass flag, and converts it to and from a big-endian, size-prefixed wire form and a JSON
 * object. PackWireBytes sizes a buffer from WireByteSize and then writes the size prefix, the
 * header, the count-prefixed coefficients and the bypass word, in that order. UnpackWireBytes
 * reads them back in the same order, staying inside the byte range the prefix declares.
 * MRFIRFilterBlock maps attribute ids to names and value types, with the whole Configuration under
 * id 0x8000.
 */
using WelvitecCPLibrary5;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.MRFIRFilterInterface
{
    /// <summary>
    /// Purpose : Configuration structure for the MRFIRFilter class
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The field is readonly, so Hdr always returns the same instance that packing, unpacking
        /// and ValueEquals use.
        /// </summary>
        private readonly ConfigHeader hdr;
        /// <summary>
        /// This is a readonly reference: unpacking and FromJson append into this same list, so a
        /// second read places new coefficients after the ones already held.
        /// </summary>
        private readonly List<float> filterCoefs;
        private bool bypass;

        public Configuration()
        {
            hdr = new ConfigHeader();
            filterCoefs = new List<float>();
            bypass = false;
        }

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        public List<float> FilterCoefs
        {
            get { return filterCoefs; }
        }

        public bool Bypass
        {
            get { return bypass; }
            set { bypass = value; }
        }

        public int WireByteSize
        {
            get
            {
                // The size is a fixed 16 bytes plus the list's 4-byte count and 4 bytes per
                // coefficient. With 3 coefficients this gives 16 + 4 + 12 = 32, the same value
                // PackWireBytes writes as the size prefix.
                return (16 + (4 + (int)(filterCoefs.Count * 4)));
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
            return typeof(Welvitec.CmdPipe.BOA2.MRFIRFilterInterface.Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index without passing __indexLimit. On success __index
        /// moves forward by the declared size, not by the bytes actually consumed, so extra
        /// trailing bytes inside a larger record are skipped. On failure __index stays where it
        /// was, but members read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __nextIndex = __index;
            int __size = 0;
            bool __retVal = (__nextIndex + 4 <= __indexLimit);

            if (__retVal)
            {
                // This is a big-endian 32-bit size that counts its own four bytes. A first byte of
                // 0x80 or more yields a negative int, which fails the check below.
                __size = (int)(__wireBytes[__nextIndex] << 24 | __wireBytes[__nextIndex + 1] << 16 | __wireBytes[__nextIndex + 2] << 8 | __wireBytes[__nextIndex + 3]);
                __nextIndex = __nextIndex + 4;
                // A size of 4 or less, or one that reaches past the limit, rejects the record.
                // Otherwise the limit shrinks to the record's end, so the nested reads cannot run
                // into whatever follows it.
                if ((__size > 4) && ((__index + __size) <= __indexLimit))
                {
                    __indexLimit = __index + __size;
                    // Members are optional from the end: if the record ends right after the
                    // prefix, the header or the coefficient list, reading stops there with success
                    // and the later members keep their current values.
                    if (__nextIndex == __indexLimit)
                        __retVal = true;
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __nextIndex, __indexLimit))
                        __retVal = false;
                    else if (__nextIndex == __indexLimit)
                        __retVal = true;
                    else if (!__UnpackHelper1(__wireBytes, ref __nextIndex, __indexLimit, filterCoefs))
                        __retVal = false;
                    else if ((__nextIndex + 4) > __indexLimit)
                        __retVal = (__nextIndex == __indexLimit);
                    else
                    {
                        // Any nonzero byte in the 4-byte word sets bypass. When fewer than 4 bytes
                        // remain at this point, success requires that none remain at all, so 1 to
                        // 3 stray bytes fail the record.
                        bypass = (__wireBytes[__nextIndex] != 0) || (__wireBytes[__nextIndex + 1] != 0) || (__wireBytes[__nextIndex + 2] != 0) || (__wireBytes[__nextIndex + 3] != 0);
                        __nextIndex = __nextIndex + 4;
                    }
                }
                else
                {
                    __retVal = false;
                }
            }
            if (__retVal)
                __index = __index + __size;
            return __retVal;
        }

        public byte[] PackWireBytes()
        {
            // The size is computed once and passed down, so the prefix written equals the buffer
            // length.
            int structSize = WireByteSize;
            byte[] __wireBytes = new byte[structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes into a caller-supplied buffer at __index and leaves __index just past the record.
        /// The buffer needs WireByteSize free bytes from __index, or the array indexer throws
        /// IndexOutOfRangeException partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(filterCoefs, __destination, ref __index);
            // Bypass is sent as a big-endian 32-bit 0 or 1, so true becomes 00 00 00 01; the three
            // shifted bytes are always zero.
            __destination[__index++] = (byte)(((bypass != false) ? 0x01 : 0x00) >> 24);
            __destination[__index++] = (byte)(((bypass != false) ? 0x01 : 0x00) >> 16);
            __destination[__index++] = (byte)(((bypass != false) ? 0x01 : 0x00) >> 8);
            __destination[__index++] = (byte)((bypass != false) ? 0x01 : 0x00);
        }

        /// <summary>
        /// The JSON form carries only filterCoefs and bypass. hdr is neither written here nor read
        /// in FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "filterCoefs", __ToJsonHelper1(filterCoefs)},
                { "bypass", bypass}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // The coefficients are appended to the current list, not substituted for it.
            __FromJsonHelper1(jvalue["filterCoefs"], filterCoefs);
            bypass = (bool)jvalue["bypass"];
        }

        private JsonNode __ToJsonHelper1(List<float> __member)
        {
            System.Text.Json.Nodes.JsonArray __node = new System.Text.Json.Nodes.JsonArray();
            foreach (float __item in __member)
            {
                __node.Add(__item);
            }
            return __node;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
        {
            foreach (var __f in (JsonArray)jvalue)
            {
                __l.Add((float)__f);
            }
        }

        /// <summary>
        /// A null argument gives false, and an object of another marshaling class throws
        /// InvalidCastException. The header, the coefficients and bypass must all match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            Welvitec.CmdPipe.BOA2.MRFIRFilterInterface.Configuration __item2 = (Welvitec.CmdPipe.BOA2.MRFIRFilterInterface.Configuration)__otherObj;

            if (!hdr.ValueEquals(__item2.hdr)) return false;
            if (!__CompareHelper1(this.filterCoefs, __item2.filterCoefs)) return false;
            if (this.bypass != __item2.bypass) return false;
            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {
            bool __retVal = true;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }
            // The element count is an unsigned big-endian value. A count claiming more floats than
            // the record holds fails on the per-element bounds check, and the floats already read
            // stay in the list.
            uint __ct = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int i = 0; i < __ct; i++)
            {
                if ((__currentIndex + 4) > __indexLimit)
                {
                    return false;
                }
                // The bytes are reversed before BitConverter.ToSingle, which decodes in host byte
                // order, so on a little-endian host this reads a big-endian IEEE float.
                var __t = BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__t);
            }
            return __retVal;
        }

        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (var __t in __member)
            {
                // The float's bytes are written high to low. For 1.0f, GetBytes on a little-endian
                // host gives 00 00 80 3F, which is sent as 3F 80 00 00.
                byte[] __w = BitConverter.GetBytes(__t);
                __destination[__index++] = __w[3];
                __destination[__index++] = __w[2];
                __destination[__index++] = __w[1];
                __destination[__index++] = __w[0];
            }
        }

        /// <summary>
        /// The lists are equal only when they have the same length and pairwise values that are
        /// equal under float comparison. So 0.0 and -0.0 match, while a NaN element matches
        /// nothing, not even NaN.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            var __enm1 = __item1.GetEnumerator();
            var __enm2 = __item2.GetEnumerator();
            try
            {
                while (__enm1.MoveNext())
                {
                    if (!__enm2.MoveNext()) return false;
                    if (__enm1.Current != __enm2.Current) return false;
                }
                if (__enm2.MoveNext()) return false;
            }
            finally
            {
                __enm1.Dispose();
                __enm2.Dispose();
            }
            return true;
        }
    }

    /// <summary>
    ///  MRFIRFilter class code definition
    /// </summary>
    public class MRFIRFilterBlock : Block
    {
        override public DSPBlockType BlockType { get; } = DSPBlockType.MRFIR_FILTER;

        /// <summary>
        /// Entries are keyed by attribute id, and each repeats its id as the first
        /// AttributeInformation argument. The 0x8000 entry carries the whole Configuration type,
        /// while the others name single-value attribute types.
        /// </summary>
        override public Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>() {
            {
                0x8000, //configuration attribute
                new AttributeInformation(0x8000, "k_config", typeof(Welvitec.CmdPipe.BOA2.MRFIRFilterInterface.Configuration), 0, true, true, false)
            },
            { 0x8001, new AttributeInformation(0x8001, "k_numFilterCoefs", typeof(UInt32Attribute), 0, true, false, false) },
            { 0x8002, new AttributeInformation(0x8002, "k_filterCoefs", typeof(ListAttribute<FloatAttribute>), 0, true, true, false) },
            { 0x8003, new AttributeInformation(0x8003, "k_bypass", typeof(BoolAttribute), 0, true, true, false) }
        };

        /// <summary>
        /// This block declares no services.
        /// </summary>
        override public Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>();
    }
}
