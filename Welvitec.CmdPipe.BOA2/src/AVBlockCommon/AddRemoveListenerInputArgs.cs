using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Linq;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// Request to connect or disconnect a listener from a talker stream. Wire layout is a 4-byte
    /// big-endian total length, six 4-byte scalars, two count-prefixed byte sequences, then a
    /// 4-byte boolean.
    /// </summary>
    public sealed class AddRemoveListenerInputArgs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public AddRemoveListenerInputArgs()
        {
            this.talkerChanIndex = 0;
            this.talkerPortType = AVPortType.INVALID_AVPORTTYPE;
            this.talkerPortIndex = 0;
            this.listenerChanIndex = 0;
            this.listenerPort = AVPortType.INVALID_AVPORTTYPE;
            this.listenerPortIndex = 0;
            // The MAC lists are created once here and are never replaced, so callers fill them
            // through the getters, and unpacking and FromJson refill them.
            this.listenerPrimaryMac = new System.Collections.Generic.List<byte>();
            this.listenerSecondaryMac = new System.Collections.Generic.List<byte>();
            this.listenerHdcpEnable = false;
        }

        private uint talkerChanIndex;
        private AVPortType talkerPortType;
        private int talkerPortIndex;
        private uint listenerChanIndex;
        private AVPortType listenerPort;
        private int listenerPortIndex;
        private readonly System.Collections.Generic.List<byte> listenerPrimaryMac;
        private readonly System.Collections.Generic.List<byte> listenerSecondaryMac;
        private bool listenerHdcpEnable;

        public uint TalkerChanIndex { get { return this.talkerChanIndex; } set { this.talkerChanIndex = value; } }
        public AVPortType TalkerPortType { get { return this.talkerPortType; } set { this.talkerPortType = value; } }
        public int TalkerPortIndex { get { return this.talkerPortIndex; } set { this.talkerPortIndex = value; } }
        public uint ListenerChanIndex { get { return this.listenerChanIndex; } set { this.listenerChanIndex = value; } }
        public AVPortType ListenerPort { get { return this.listenerPort; } set { this.listenerPort = value; } }
        public int ListenerPortIndex { get { return this.listenerPortIndex; } set { this.listenerPortIndex = value; } }
        /// <summary>
        /// There is no setter, so a caller edits the list in place. WireByteSize follows the list's
        /// Count as it changes.
        /// </summary>
        public List<byte> ListenerPrimaryMac { get { return this.listenerPrimaryMac; } }
        public List<byte> ListenerSecondaryMac { get { return this.listenerSecondaryMac; } }
        public bool ListenerHdcpEnable { get { return this.listenerHdcpEnable; } set { this.listenerHdcpEnable = value; } }

        #region IBAWireStructMarshalingClass
        /// <summary>
        /// Wire size in bytes.
        /// This value is updated when the serialized sequences are changed.
        /// </summary>
        public int WireByteSize { get { int vsize = 32; vsize += 4 + this.listenerPrimaryMac.Count; vsize += 4 + this.listenerSecondaryMac.Count; return vsize; } }
        /// <summary>
        /// This is false because the two MAC sequences change the wire length.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(AddRemoveListenerInputArgs);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Initializes the struct from a byte buffer.
        /// </summary>
        /// <param name="__wireBytes">The packed byte stream.</param>
        /// <returns>True if successful.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // The whole array is treated as one struct, so the limit is the array length.
            int v = 0;
            return UnpackWireBytes(__wireBytes, ref v, __wireBytes.Length);
        }
        /// <summary>
        /// Initializes the struct from a byte buffer.
        /// </summary>
        /// <param name="__wireBytes">The packed byte stream.</param>
        /// <param name="__index">Index of the first byte to convert, updated to one after the last byte to convert.</param>
        /// <returns>True if successful.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int v = __index;
            int l=0;              // length of the whole struct, as read from the stream.
            // Fewer than 4 bytes left means there is no room for the length prefix, and the call
            // fails without touching the index.
            bool res = v + 4 <= __indexLimit;   // there must be enough wire bytes for a length.

            if (res)
            {
                // read the length of the whole struct.
                l = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
                // The length counts its own 4 bytes. For example, a struct with two 6-byte MACs
                // arrives with a length of 52.
                v += 4;                         // consume the length.
                // zero-length or too large structs are not allowed.
                if (l <= 4 || __index + l > __indexLimit) res = false;
                else res = __UnpackFields(__wireBytes, v, __index + l);    // unpack no further than the length of this struct.
            }
            // The index moves past the declared length, not past the bytes actually read, so
            // trailing fields from a newer sender are skipped.
            if (res) __index = __index + l;         // update the counter.
            return res;
        }

        /// <summary>
        /// Fields are read in wire order, and each one may be missing because a shorter struct is
        /// still accepted. Any field that is absent keeps its current value.
        /// </summary>
        private bool __UnpackFields(byte[] __wireBytes, int v, int __indexLimit)
        {
            // A partial field is a failure: when 1 to 3 bytes remain, v is not equal to the limit
            // and false is returned.
            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            talkerChanIndex = (uint)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            // The raw 32-bit value is cast to the enum without a range check, so unknown port
            // types pass through unchanged.
            talkerPortType = (AVPortType)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            talkerPortIndex = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            listenerChanIndex = (uint)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            listenerPort = (AVPortType)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            listenerPortIndex = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            // A sequence is only optional at an exact field boundary. After this point its 4-byte
            // count must be present.
            if (v == __indexLimit) return true;        // the struct may end before this field.
            // Each helper clears its list first, so the list holds only the MAC bytes read.
            if (!__UnpackHelper1(__wireBytes, ref v, __indexLimit, this.listenerPrimaryMac)) return false;     // unpack the sequence.

            if (v == __indexLimit) return true;        // the struct may end before this field.
            if (!__UnpackHelper2(__wireBytes, ref v, __indexLimit, this.listenerSecondaryMac)) return false;     // unpack the sequence.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            // Any nonzero byte in the 4-byte slot reads as true, even though packing only ever
            // writes 0 or 1 in the last byte.
            listenerHdcpEnable = __wireBytes[v] != 0 || __wireBytes[v + 1] != 0 || __wireBytes[v + 2] != 0 || __wireBytes[v + 3] != 0;
            v += 4;                         // consume the wire bytes.

            // if there are more fields, they are to be ignored (since we are in the "new" version of this struct).
            return true;
        }
        /// <summary>
        /// Serialize the whole struct as a byte buffer.
        /// </summary>
        public byte[] PackWireBytes()
        {
            // The size is read once, and that value both sizes the buffer and is written as the
            // length prefix, so the two always agree.
            int __structSize_ = WireByteSize;
            byte[] __destination = new byte[__structSize_];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize_);
            return __destination;
        }

        /// <summary>
        /// Serialize the whole struct as a byte buffer.
        /// </summary>
        /// <param name="__destination">Output byte array.</param>
        /// <param name="__index">Index of the first byte result; updated to next byte.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must supply a buffer with at least WireByteSize bytes free from __index
            // onward. No bounds check is made before writing.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The write order must match __UnpackFields exactly, and the byte count must equal
        /// WireByteSize: 28 bytes for the length and scalars, 4 plus Count for each MAC, and 4 for
        /// the flag.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            __destination[__index++] = (byte)((this.talkerChanIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.talkerChanIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.talkerChanIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.talkerChanIndex & 0xFF);
            __destination[__index++] = (byte)(((uint)this.talkerPortType >> 24) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.talkerPortType >> 16) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.talkerPortType >> 8) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.talkerPortType) & 0xFF);
            __destination[__index++] = (byte)((this.talkerPortIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.talkerPortIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.talkerPortIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.talkerPortIndex & 0xFF);
            __destination[__index++] = (byte)((this.listenerChanIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.listenerChanIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.listenerChanIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.listenerChanIndex & 0xFF);
            __destination[__index++] = (byte)(((uint)this.listenerPort >> 24) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.listenerPort >> 16) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.listenerPort >> 8) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.listenerPort) & 0xFF);
            __destination[__index++] = (byte)((this.listenerPortIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.listenerPortIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.listenerPortIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.listenerPortIndex & 0xFF);
            __PackHelper1(this.listenerPrimaryMac, __destination, ref __index);
            __PackHelper2(this.listenerSecondaryMac, __destination, ref __index);
            // The boolean takes a full 4-byte slot with its value in the last byte, keeping the
            // following data on a 4-byte boundary.
            __destination[__index++] = 0;     // alignment padding.
            __destination[__index++] = 0;     // alignment padding.
            __destination[__index++] = 0;     // alignment padding.
            __destination[__index++] = (byte)(this.listenerHdcpEnable != false ? 1 : 0);
        }

        #endregion
        #region IBAJsonClass

        /// <summary>
        /// Serialize the struct into a Json Node.
        /// </summary>
        public JsonNode ToJson()
        {
            // Port types go out as enum names rather than numbers. FromJson parses those names
            // back.
            return new JsonObject
            {
                {"talkerChanIndex", this.talkerChanIndex},
                {"talkerPortType", this.talkerPortType.ToString()},
                {"talkerPortIndex", this.talkerPortIndex},
                {"listenerChanIndex", this.listenerChanIndex},
                {"listenerPort", this.listenerPort.ToString()},
                {"listenerPortIndex", this.listenerPortIndex},
                {"listenerPrimaryMac", __ToJsonHelper1(this.listenerPrimaryMac)},
                {"listenerSecondaryMac", __ToJsonHelper2(this.listenerSecondaryMac)},
                {"listenerHdcpEnable", this.listenerHdcpEnable},
            };
        }

        /// <summary>
        /// Serialize the struct from a Json Node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Every key must be present. A missing key makes the indexer return null, and the
            // casts or ToString then throw.
            this.talkerChanIndex = (uint)jvalue["talkerChanIndex"];
            // Enum.Parse is case-sensitive here and also accepts numeric strings. An unknown name
            // throws.
            this.talkerPortType = (AVPortType)Enum.Parse(typeof(AVPortType), jvalue["talkerPortType"].ToString());
            this.talkerPortIndex = (int)jvalue["talkerPortIndex"];
            this.listenerChanIndex = (uint)jvalue["listenerChanIndex"];
            this.listenerPort = (AVPortType)Enum.Parse(typeof(AVPortType), jvalue["listenerPort"].ToString());
            this.listenerPortIndex = (int)jvalue["listenerPortIndex"];
            // Unlike wire unpacking, the JSON helpers clear each list before they fill it.
            __FromJsonHelper1(jvalue["listenerPrimaryMac"], this.listenerPrimaryMac);
            __FromJsonHelper2(jvalue["listenerSecondaryMac"], this.listenerSecondaryMac);
            this.listenerHdcpEnable = (bool)jvalue["listenerHdcpEnable"];
        }

        private JsonNode __ToJsonHelper1(System.Collections.Generic.List<byte> __member)
        {
            JsonArray __to = new JsonArray();
            foreach (byte __item in __member)
            {
                __to.Add(__item);
            }
            return __to;
        }

        private JsonNode __ToJsonHelper2(System.Collections.Generic.List<byte> __member)
        {
            JsonArray __to = new JsonArray();
            foreach (byte __item in __member)
            {
                __to.Add(__item);
            }
            return __to;
        }

        private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<byte> __l)
        {
            JsonArray ja = (JsonArray)jvalue;
            __l.Clear();
            foreach (JsonNode jitem in ja)
            {
                // Each element must be a JSON number in the 0..255 range, or the cast throws.
                __l.Add((byte)jitem);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, System.Collections.Generic.List<byte> __l)
        {
            JsonArray ja = (JsonArray)jvalue;
            __l.Clear();
            foreach (JsonNode jitem in ja)
            {
                __l.Add((byte)jitem);
            }
        }

        #endregion
        #region IBAObjectClass
        /// <summary>
        /// Deep compares list of simple types.
        /// </summary>
        bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using IEnumerator<byte> e1 = __item1.GetEnumerator();
            using IEnumerator<byte> e2 = __item2.GetEnumerator();
            // This is an ordered comparison. The sequences are equal only when they have the same
            // length and the same bytes in the same positions.
            while (e1.MoveNext())
            {
                if (!e2.MoveNext()) return false;
                if (e1.Current != e2.Current) return false;
            }
            if (e2.MoveNext()) return false;
            return true;
        }

        /// <summary>
        /// Deep compares list of simple types.
        /// </summary>
        bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using IEnumerator<byte> e1 = __item1.GetEnumerator();
            using IEnumerator<byte> e2 = __item2.GetEnumerator();
            while (e1.MoveNext())
            {
                if (!e2.MoveNext()) return false;
                if (e1.Current != e2.Current) return false;
            }
            if (e2.MoveNext()) return false;
            return true;
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // Passing another struct type throws InvalidCastException instead of returning false.
            AddRemoveListenerInputArgs __other = (AddRemoveListenerInputArgs)__otherObj;
            if (this.talkerChanIndex != __other.talkerChanIndex) return false;
            if (this.talkerPortType != __other.talkerPortType) return false;
            if (this.talkerPortIndex != __other.talkerPortIndex) return false;
            if (this.listenerChanIndex != __other.listenerChanIndex) return false;
            if (this.listenerPort != __other.listenerPort) return false;
            if (this.listenerPortIndex != __other.listenerPortIndex) return false;
            // The MAC lists are compared by content, not by reference.
            if (!__CompareHelper1(this.listenerPrimaryMac, __other.listenerPrimaryMac)) return false;
            if (!__CompareHelper2(this.listenerSecondaryMac, __other.listenerSecondaryMac)) return false;
            if (this.listenerHdcpEnable != __other.listenerHdcpEnable) return false;
            return true;
        }
        #endregion

        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
        {
            if (__currentIndex + 4 > __indexLimit) return false;   // there is not enough wire bytes for a sequence count.
            uint __count = (uint)((((uint)__wireBytes[__currentIndex]) << 24) + (((uint)__wireBytes[__currentIndex + 1]) << 16) + (((uint)__wireBytes[__currentIndex + 2]) << 8) + (((uint)__wireBytes[__currentIndex + 3])));
            __currentIndex += 4;            // consume the bytes.
            __sequenceList.Clear();
            // The count is unsigned and is not checked against the remaining length. A huge count
            // stops at the per-element bound check, but only after adding the bytes that were
            // available.
            for (int __ei = 0; __ei < __count; ++__ei)
            {
                // Running out of bytes partway through leaves the elements already read in the
                // list, and the whole unpack fails.
                if (__currentIndex >= __indexLimit) return false;   // there is not enough wire bytes for the sequence.
                byte __element = __wireBytes[__currentIndex++];
                __sequenceList.Add(__element);
            }
            return true;
        }
        bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
        {
            if (__currentIndex + 4 > __indexLimit) return false;   // there is not enough wire bytes for a sequence count.
            uint __count = (uint)((((uint)__wireBytes[__currentIndex]) << 24) + (((uint)__wireBytes[__currentIndex + 1]) << 16) + (((uint)__wireBytes[__currentIndex + 2]) << 8) + (((uint)__wireBytes[__currentIndex + 3])));
            __currentIndex += 4;            // consume the bytes.
            __sequenceList.Clear();
            for (int __ei = 0; __ei < __count; ++__ei)
            {
                if (__currentIndex >= __indexLimit) return false;   // there is not enough wire bytes for the sequence.
                byte __element = __wireBytes[__currentIndex++];
                __sequenceList.Add(__element);
            }
            return true;
        }
        void __PackHelper1(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
        {
            // The count is written as a 4-byte big-endian value, followed by one byte per element
            // with no padding, so the next field may start on an odd offset.
            int __scount = __member.Count;
            __destination[__index++] = (byte)((__scount >> 24) & 0xFF);
            __destination[__index++] = (byte)((__scount >> 16) & 0xFF);
            __destination[__index++] = (byte)((__scount >> 8) & 0xFF);
            __destination[__index++] = (byte)(__scount & 0xFF);
            foreach (byte __element in __member)
            {
                __destination[__index++] = __element;
            }
        }
        void __PackHelper2(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
        {
            int __scount = __member.Count;
            __destination[__index++] = (byte)((__scount >> 24) & 0xFF);
            __destination[__index++] = (byte)((__scount >> 16) & 0xFF);
            __destination[__index++] = (byte)((__scount >> 8) & 0xFF);
            __destination[__index++] = (byte)(__scount & 0xFF);
            foreach (byte __element in __member)
            {
                __destination[__index++] = __element;
            }
        }
    }
}
