/*
 * Carries a card's SIP transport mode and converts it to and from an eight-byte wire block (a
 * four-byte big-endian total size, then the mode as a four-byte integer) and a JSON object holding
 * the mode's name. Unpacking reads the same layout that packing writes, and ValueEquals compares
 * the single mode field.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerCardSipConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private SIPTransportMode transport;
        public PerCardSipConfig()
        {
            // Stays at the invalid marker until it is set, unpacked or read from JSON.
            this.transport = SIPTransportMode.INVALID_SIPTRANSPORTMODE;
        }
        public SIPTransportMode Transport
        {
            get { return this.transport;  }
            set { this.transport = value; }
        }
        public int WireByteSize
        {
            get
            {
                // Four bytes of size header plus four for the transport enum.
                int __size = 8;
                return __size;
            }
        }
        public bool SizeIsConstant
        {
            get { return true; }
        }
        public Type ValueType()
        {
            return typeof(PerCardSipConfig);
        }
        public object AsValue()
        {
            return (object)this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Trace: 00 00 00 08 00 00 00 02 gives a size of 8, a transport of 2 and an index advanced
        /// by 8. Because sizes of 4 or less are rejected, a successful unpack here always reads the
        /// transport.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __idx = __index;
            int __structSize = 0;
            bool __ret = true;

            // -- validate and extract the struct's size ---

            if ((__idx + 4) > __indexLimit) {
                
                __ret = false;
                goto __complete;
            }

            __structSize = (__wireBytes[__idx++] << 24) +
                           (__wireBytes[__idx++] << 16) +
                           (__wireBytes[__idx++] << 8) +
                           (__wireBytes[__idx++]);

            // The struct needs some space for content.
            //  
            if ((__structSize <= 4) ||
                ((__index + __structSize) > __indexLimit))
            {
                __ret = false;
                goto __complete;
            }
            
            // Readjust the index limit to the end of the struct.
            //          
            __indexLimit = __index + __structSize;

            // -- unpack the members of the struct -----------

            // BA_Type[56:32] : enum BA_SIPTransportMode transport
            if (__idx + 4 > __indexLimit)
            {
                // With a declared size of 5 to 7, one to three bytes remain and the unpack fails.
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            // The value is cast to the enum without checking that it is a defined member.
            transport = (SIPTransportMode)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));
            
        // A declared size above 8 is accepted; the extra bytes are skipped because the index moves
        // by the declared size.
        __complete:
            if (__ret)
                __index += __structSize;

            return __ret;
        }
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;

            byte[] __destination = new byte[__structSize];
            int __index = 0;
            
            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The caller must leave 8 bytes free from __index; no bounds are checked.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // write the struct size into the byte-buffer
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // BA_Type[56:32] : enum BA_SIPTransportMode transport
            __destination[__index++] = (byte)((int)transport >>> 24);
            __destination[__index++] = (byte)((int)transport >>> 16);
            __destination[__index++] = (byte)((int)transport >>> 8);
            __destination[__index++] = (byte)transport;
            
        }
        public JsonNode ToJson()
        {
            JsonNode __jstruct = new JsonObject {
                { "transport", this.transport.ToString() },
            };
            return __jstruct;
        }
        public void FromJson(JsonNode jvalue)
        {
            // Accepts either a member name or a numeric string, so an undefined value written by
            // ToJson as a number parses back; any other text throws.
            transport = (SIPTransportMode)Enum.Parse(typeof(SIPTransportMode), jvalue["transport"].ToString());
        }
        /// <summary>
        /// Returns false for null, and another type makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            PerCardSipConfig __other = (PerCardSipConfig)__otherObj;
            
            if (this.transport != __other.transport) 
                return false;
            
            return true;
        }
    }
}
