/*
 * Converts a configuration record (a ConfigHeader, an audio port type, a network delay and a list
 * of PerAVChannelAttrs) to and from a big-endian wire format, and converts everything except the
 * header to and from JSON. The wire layout is a 4-byte total size, the header's own packed bytes,
 * the port type and delay as 4-byte values, a 4-byte channel count and each channel's packed
 * bytes. Unpacking accepts a record that stops cleanly after any complete field, leaving later
 * fields unchanged. ValueEquals compares the header along with the other fields.
 */
using Welvitec.CmdPipe.BOA2.Basic;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The header is created once and exposed by reference through Hdr. Callers change it in
        /// place, and unpacking decodes into this same instance.
        /// </summary>
        private readonly ConfigHeader hdr;
        private Welvitec.CmdPipe.BOA2.AVBlockCommon.AudioPortType portType;
        private uint networkDelay;
        /// <summary>
        /// The list instance is fixed for the object's life. Unpacking and FromJson append to it
        /// rather than replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<PerAVChannelAttrs> channelAttrs;

        public Configuration()
        {
            hdr = new ConfigHeader();
            // Starts at the INVALID_AUDIOPORTTYPE member until it is set or decoded.
            portType = Welvitec.CmdPipe.BOA2.AVBlockCommon.AudioPortType.INVALID_AUDIOPORTTYPE;
            networkDelay = 0;
            channelAttrs = new System.Collections.Generic.List<PerAVChannelAttrs>();
        }

        public ConfigHeader Hdr 
        {
            get { return hdr; }
        }

        /**
        =============================================================================
         *  <summary>
         *  Configures the type of port driving the AV stream.
         *  </summary>
         *  Configuration public read-write
         =============================================================================
         */
        public Welvitec.CmdPipe.BOA2.AVBlockCommon.AudioPortType PortType
        {
            get { return portType; }
            set { portType = value; }
        }
        /**
        =============================================================================
         *  <summary>
         *  Network delay in milliseconds.
         *  </summary>
         *  Configuration public read-write
         =============================================================================
         */
        public uint NetworkDelay
        {
            get { return networkDelay; }
            set { networkDelay = value; }
        }
        public System.Collections.Generic.List<PerAVChannelAttrs> ChannelAttrs
        {
            get { return channelAttrs; }
        }
        public int WireByteSize {
            // The fixed 0x14 (20) bytes account for the size prefix, the header and the two 4-byte
            // scalars. __MemberSizeHelper1 adds 4 for the count plus each channel's own
            // WireByteSize, so two channels of 16 bytes each give 20 + 4 + 32 = 56.
            get { return 0x14 +
                (__MemberSizeHelper1(channelAttrs)); }
        }

        public bool SizeIsConstant { get { return false; } }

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
        /// <summary>
        /// Decodes one record from __index within __indexLimit, advancing __index by the declared
        /// size only on success. Fields decoded before a failure keep their new values, and __index
        /// stays where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackSucceeded = __currentIndex + 4 <= __indexLimit;
            if (__unpackSucceeded) {
                __structSize = (__wireBytes[__currentIndex + 0] << 24) |
                              (__wireBytes[__currentIndex + 1] << 16) |
                              (__wireBytes[__currentIndex + 2] << 8) |
                              (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // A declared size of 4 or less holds no field, and a size past the limit would
                // leave the caller's range.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
                    __unpackSucceeded = false; /* packet is corrupt; hence we're unable to
 * decode it */
                }
                else {
                    // Narrows reads to this record's own end so the header and channels cannot
                    // consume bytes belonging to what follows.
                    __indexLimit = __index + __structSize;

                    /* end of struct? */
                    if (__currentIndex == __indexLimit) {
                        __unpackSucceeded = true;
                    }
                    /* Unpack struct member */ 
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        __unpackSucceeded = false;
                    }
                    else if (__currentIndex + 4 > __indexLimit) {
                        __unpackSucceeded = (__currentIndex == __indexLimit);
                    }
                    else {
                        /* Unpack scalar member variables */ 
                        portType = (Welvitec.CmdPipe.BOA2.AVBlockCommon.AudioPortType)((__wireBytes[__currentIndex + 0] << 24) |
                                      (__wireBytes[__currentIndex + 1] << 16) |
                                      (__wireBytes[__currentIndex + 2] << 8) |
                                      (__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;

                        // Same end rule as after the header: a record ending right after portType
                        // decodes and keeps the previous networkDelay and channels.
                        if (__currentIndex + 4 > __indexLimit) {
                            __unpackSucceeded = (__currentIndex == __indexLimit);
                        }
                        else {
                            /* Unpack scalar member variables */ 
                            networkDelay = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                      (__wireBytes[__currentIndex + 1] << 16) |
                                      (__wireBytes[__currentIndex + 2] << 8) |
                                      (__wireBytes[__currentIndex + 3]));
                            __currentIndex += 4;

                            // Ending right after networkDelay is a complete record with no channel
                            // data; otherwise the count and the channels follow.
                            if (__currentIndex == __indexLimit) {
                                __unpackSucceeded = true;
                            }
                            else {
                                /* Unpack sequence member variables */ 
                                __unpackSucceeded = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs);
                            }
                        }
                    }
                }
            }
            if (__unpackSucceeded) {
                __index += __structSize;
            }
            return __unpackSucceeded;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __currentIndex = 0;
            PackWireBytes(__wireBytes, ref __currentIndex, __structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The port type is cast to uint before shifting, so its bytes come out like any other
        /// 32-bit field. The header is packed between the size prefix and the port type, the same
        /// order unpacking reads.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)((uint)((uint)portType) >> 24);
            __destination[__index++] = (byte)((uint)((uint)portType) >> 16);
            __destination[__index++] = (byte)((uint)((uint)portType) >> 8);
            __destination[__index++] = (byte)((uint)(portType));

            __destination[__index++] = (byte)(networkDelay >> 24);
            __destination[__index++] = (byte)(networkDelay >> 16);
            __destination[__index++] = (byte)(networkDelay >> 8);
            __destination[__index++] = (byte)(networkDelay);

            __PackHelper1(channelAttrs, __destination, ref __index);
        }
        /// <summary>
        /// The header is not part of the JSON object. The port type is written by name, and a value
        /// with no named member is written as its number.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "portType", portType.ToString() },

                { "networkDelay", networkDelay },

                { "channelAttrs", __ToJsonHelper1(channelAttrs) }
            };
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and throws for a name that matches no member; it also
        /// accepts a numeric string, so a number written by ToJson reads back. Hdr is left as it
        /// was, and channels are appended to the existing list.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            portType = (Welvitec.CmdPipe.BOA2.AVBlockCommon.AudioPortType)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AVBlockCommon.AudioPortType), jvalue["portType"].ToString());

            networkDelay = (uint)jvalue["networkDelay"];

            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerAVChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonNode __j = new System.Text.Json.Nodes.JsonArray();
            foreach (PerAVChannelAttrs __l in __member) {
                ((System.Text.Json.Nodes.JsonArray)__j).Add(__l.ToJson());
            }
            return __j;
        }
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerAVChannelAttrs> __l)
        {
            foreach(System.Text.Json.Nodes.JsonNode __i in (System.Text.Json.Nodes.JsonArray)jvalue) {
                PerAVChannelAttrs __item = new PerAVChannelAttrs();
                __item.FromJson(__i);
                __l.Add(__item);
            }
        }

        /// <summary>
        /// The header is compared first, then the scalars, then the channels in order. A null
        /// argument gives false, and a different concrete type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null)  { return false; }
            Configuration __o = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__o.hdr)) { return false; }
            if(portType != __o.portType)  { return false; }
            if(networkDelay != __o.networkDelay)  { return false; }
            if(!__CompareHelper1(channelAttrs, __o.channelAttrs))  { return false; }
            return true;
        }

        /// <summary>
        /// Unlike the fixed per-item size used for aux ports, this sums each channel's actual
        /// WireByteSize after the 4-byte count; an empty list adds just 4.
        /// </summary>
        private int __MemberSizeHelper1(System.Collections.Generic.List<PerAVChannelAttrs> __member) {
            int __structSize = 0x04;   /* sizeof countof(variable length array) */
            foreach (PerAVChannelAttrs __l in __member) {
                __structSize += __l.WireByteSize;
            }
            return __structSize;
        }

        /// <summary>
        /// Reads the channel count, then decodes channels back to back within the record. It fails
        /// when the record ends before the counted channels are read or when any channel fails, and
        /// channels decoded before that point stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerAVChannelAttrs> __sequenceList)
        {
            bool __unpackSucceeded = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __itemCount = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                          (__wireBytes[__currentIndex + 1] << 16) |
                                          (__wireBytes[__currentIndex + 2] << 8) |
                                          (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;    /* span 4 bytes */
                for (int __i = 0; __i < (long)__itemCount; ++__i) {
                    PerAVChannelAttrs __item = new PerAVChannelAttrs();
                    if (__currentIndex == __indexLimit) {   /* wire bytes has ended */
                        return false;
                    }

                    __unpackSucceeded = __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
                    if (!__unpackSucceeded) {   /* parsing error; quit */
                        break;
                    }
                    __sequenceList.Add(__item);
                }
                return __unpackSucceeded;
            }
            return false;
        }

        /// <summary>
        /// Count first, then each channel's packed bytes in list order, matching what
        /// __UnpackHelper1 expects.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<PerAVChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __itemCount = __member.Count;
            __destination[__index++] = (byte)(__itemCount >> 24);
            __destination[__index++] = (byte)(__itemCount >> 16);
            __destination[__index++] = (byte)(__itemCount >> 8);
            __destination[__index++] = (byte)(__itemCount);

            foreach (PerAVChannelAttrs __l in __member) {
                __l.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Lists are equal only when they have the same length and each pair at the same position
        /// is ValueEquals; a longer first list fails inside the loop, and a longer second list
        /// fails at the final MoveNext.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerAVChannelAttrs> __item1, System.Collections.Generic.IEnumerable<PerAVChannelAttrs> __item2) {
            using (System.Collections.Generic.IEnumerator<PerAVChannelAttrs> __s1 = __item1.GetEnumerator(),
                                              __s2 = __item2.GetEnumerator()) {
                while (__s1.MoveNext()) {
                   if (!__s2.MoveNext()) { return false; } /* item1 is not smaller than item2 */
                   if (!__s1.Current.ValueEquals(__s2.Current)) { return false; }
                }
                return !__s2.MoveNext();   /* true if item2 == item1, else false since
item1 is smaller than item2 */
            }
        }
    }
}
