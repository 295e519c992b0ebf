/*
 * Holds a card's QoS settings (a mode, a layer-2 value, a nested PerChannelQoSToS block and a
 * DiffServ setting) and converts them to and from a big-endian, size-prefixed wire block and a
 * JSON object. The nested block belongs to this object for its whole life: it is created once,
 * exposed without a setter, filled in place by unpacking and FromJson, and written in place by
 * packing. Members are packed and unpacked in one fixed order, with the nested block's own
 * size-prefixed bytes between otherL2 and otherDiffServ. Enums travel as four-byte integers on the
 * wire but as names in JSON.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerCardQoS : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private QoSMode mode;
        private uint otherL2;
        /// <summary>
        /// The reference never changes, so callers edit the nested settings through OtherToSL3
        /// instead of replacing them.
        /// </summary>
        private readonly PerChannelQoSToS otherToSL3;
        private QoSDiffServ otherDiffServ;
        public PerCardQoS()
        {
            this.mode = QoSMode.INVALID_QOSMODE;
            this.otherL2 = 0;
            this.otherToSL3 = new PerChannelQoSToS();
            this.otherDiffServ = QoSDiffServ.INVALID_QOSDIFFSERV;
        }
        public QoSMode Mode
        {
            get { return this.mode;  }
            set { this.mode = value; }
        }
        public uint OtherL2
        {
            get { return this.otherL2;  }
            set { this.otherL2 = value; }
        }
        public PerChannelQoSToS OtherToSL3
        {
            get { return this.otherToSL3; }
        }
        public QoSDiffServ OtherDiffServ
        {
            get { return this.otherDiffServ;  }
            set { this.otherDiffServ = value; }
        }
        public int WireByteSize
        {
            get
            {
                // Covers the four-byte header and three four-byte members (16 bytes) plus whatever
                // otherToSL3 packs, so the constant must track that nested size; nothing checks it
                // at run time.
                int __size = 40;
                return __size;
            }
        }
        public bool SizeIsConstant
        {
            // True only while the nested block's packed size is fixed, since it is part of the 40.
            get { return true; }
        }
        public Type ValueType()
        {
            return typeof(PerCardQoS);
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

            // BA_Type[56:4] : enum BA_QoSMode mode
            if (__idx + 4 > __indexLimit)
            {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            // Any 32-bit value is cast to the enum without checking that it names a defined
            // member.
            mode = (QoSMode)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));

            // BA_Type[56:5] : uint32_t otherL2
            if (__idx + 4 > __indexLimit)
            {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            otherL2 = (uint)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));

            // BA_Type[56:6] : struct BA_PerChannelQoSToS otherToSL3
            if (__idx == __indexLimit)
            {
                __ret = true;
                goto __complete;
            }
            // The nested unpack checks its own size header against the narrowed limit and, on
            // success, advances __idx by its declared size.
            if (!otherToSL3.UnpackWireBytes(__wireBytes, ref __idx, __indexLimit))
            {
                __ret = false;
                goto __complete;
            }

            // BA_Type[56:7] : enum BA_QoSDiffServ otherDiffServ
            if (__idx + 4 > __indexLimit)
            {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            otherDiffServ = (QoSDiffServ)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));
            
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
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // write the struct size into the byte-buffer
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // BA_Type[56:4] : enum BA_QoSMode mode
            __destination[__index++] = (byte)((int)mode >>> 24);
            __destination[__index++] = (byte)((int)mode >>> 16);
            __destination[__index++] = (byte)((int)mode >>> 8);
            __destination[__index++] = (byte)mode;
            
            // BA_Type[56:5] : uint32_t otherL2
            __destination[__index++] = (byte)(otherL2 >> 24);
            __destination[__index++] = (byte)(otherL2 >> 16);
            __destination[__index++] = (byte)(otherL2 >> 8);
            __destination[__index++] = (byte)otherL2;
            
            // BA_Type[56:6] : struct BA_PerChannelQoSToS otherToSL3
            otherToSL3.PackWireBytes(__destination, ref __index);
            
            // BA_Type[56:7] : enum BA_QoSDiffServ otherDiffServ
            __destination[__index++] = (byte)((int)otherDiffServ >>> 24);
            __destination[__index++] = (byte)((int)otherDiffServ >>> 16);
            __destination[__index++] = (byte)((int)otherDiffServ >>> 8);
            __destination[__index++] = (byte)otherDiffServ;
            
        }
        public JsonNode ToJson()
        {
            // Enums are stored as names; an undefined value becomes its number as text, which
            // Enum.Parse accepts back.
            JsonNode __jstruct = new JsonObject {
                { "mode", this.mode.ToString() },
                { "otherL2", this.otherL2 },
                { "otherToSL3", this.otherToSL3.ToJson() },
                { "otherDiffServ", this.otherDiffServ.ToString() },
            };
            return __jstruct;
        }
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse throws on text that is neither a member name nor a number, and a missing
            // key fails at ToString, after earlier fields were already assigned.
            mode = (QoSMode)Enum.Parse(typeof(QoSMode), jvalue["mode"].ToString());
            otherL2 = (uint)jvalue["otherL2"];
            // Fills the existing nested object in place rather than creating a new one.
            otherToSL3.FromJson(jvalue["otherToSL3"]);
            otherDiffServ = (QoSDiffServ)Enum.Parse(typeof(QoSDiffServ), jvalue["otherDiffServ"].ToString());
        }
        /// <summary>
        /// Returns false for null; another type makes the cast throw. The nested block is compared
        /// field by field through its own ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            PerCardQoS __other = (PerCardQoS)__otherObj;
            
            if (this.mode != __other.mode) 
                return false;
            if (this.otherL2 != __other.otherL2) 
                return false;
            if (!this.otherToSL3.ValueEquals(__other.otherToSL3)) 
                return false;
            if (this.otherDiffServ != __other.otherDiffServ) 
                return false;
            
            return true;
        }
    }
}
