/*
 * Holds an on/off flag and an unsigned identifier and converts them to and from a fixed 12-byte
 * big-endian record and a JSON object, and can compare two of them field by field. The record is a
 * 4-byte total length, the flag as 4 bytes with 0 or 1 in the last, and the identifier as 4 bytes.
 * UnpackWireBytes also accepts a record that ends right after the flag or one that carries extra
 * trailing bytes.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class NetworkVlan : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
     {
        public NetworkVlan()
        {
            this.vlanEnable = false;
            this.vlanId = (uint)0;
        }
        public bool VlanEnable
        {
            get
            {
                return this.vlanEnable;
            }
            set
            {
                this.vlanEnable = value;
            }
        }
        public uint VlanId
        {
            get
            {
                return this.vlanId;
            }
            set
            {
                this.vlanId = value;
            }
        }
        public int WireByteSize
        {
            get
            {
                // 4 header bytes plus 4 for the flag plus 4 for the identifier; no field varies in
                // length.
                return 12;
            }
        }

        public bool SizeIsConstant { get { return true; } }
        public Type ValueType()
        {
            return typeof(NetworkVlan);
        }
        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record at __index within __indexLimit; on success __index moves by the
        /// declared size, and on failure it stays put, though the flag may already have been set.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __structStartIndex = __index;
            int __structSize = 0;
            bool __status = (__structStartIndex + 4) <= __indexLimit;
            if (__status)
            {
                __structSize = (__wireBytes[__structStartIndex++] << 24)
                | (__wireBytes[__structStartIndex++] << 16)
                | (__wireBytes[__structStartIndex++] << 8)
                | __wireBytes[__structStartIndex++];
                // A size of 4 or less, including a negative one from a first byte of 0x80 or more,
                // or a size past the limit, is rejected.
                if (__structSize <= 4
                    || (__index + __structSize) > __indexLimit)
                {
                    __status = false;
                }
            }
            if (__status)
            {
                __indexLimit = __index + __structSize;
                if ((__structStartIndex + 4) > __indexLimit)
                {

                    // A declared size of 5 to 7 fails here, because the flag would be cut short.
                    __status = (__structStartIndex == __indexLimit);
                }
                else
                {
                    // Any nonzero byte reads as true, although the packer only ever sets the last
                    // byte.
                    this.vlanEnable = ((__wireBytes[__structStartIndex++] | __wireBytes[__structStartIndex++] | __wireBytes[__structStartIndex++] | __wireBytes[__structStartIndex++]) != 0);
                    if ((__structStartIndex + 4) > __indexLimit)
                    {

                        // A declared size of 8 succeeds here with only the flag read, and vlanId
                        // keeps its previous value.
                        __status = (__structStartIndex == __indexLimit);
                    }
                    else
                    {
                        this.vlanId = ((uint)__wireBytes[__structStartIndex++] << 24)
                              | ((uint)__wireBytes[__structStartIndex++] << 16)
                              | ((uint)__wireBytes[__structStartIndex++] << 8)
                              | __wireBytes[__structStartIndex++];
                    }
                }
            }
            if (__status)
            {
                // Advancing by the declared size skips any bytes past the identifier that a longer
                // record carries.
                __index += __structSize;
            }
            return __status;
        }
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // For example, an enabled flag with identifier 100 packs as 00 00 00 0C 00 00 00 01 00
            // 00 00 64.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.vlanEnable ? 1 : 0);
            __destination[__index++] = (byte)(this.vlanId >> 24);
            __destination[__index++] = (byte)(this.vlanId >> 16);
            __destination[__index++] = (byte)(this.vlanId >> 8);
            __destination[__index++] = (byte)(this.vlanId);
        }

        public JsonNode ToJson()
        {
            JsonObject __jsonObject = new JsonObject
            {
                { "vlanEnable", (JsonNode)this.vlanEnable },
                { "vlanId", (JsonNode)this.vlanId }
            };
            return (JsonNode)__jsonObject;
        }
        /// <summary>
        /// Expects both keys that ToJson writes, as a JSON boolean and a number.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.vlanEnable = (bool)jvalue["vlanEnable"];
            this.vlanId = (uint)jvalue["vlanId"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            // Null returns false, but an argument of another non-null type throws
            // InvalidCastException on this cast.
            NetworkVlan __converted_otherObj = (NetworkVlan)__otherObj;
            {
                if (this.vlanEnable != __converted_otherObj.vlanEnable)
                {
                    return false;
                }
                if (this.vlanId != __converted_otherObj.vlanId)
                {
                    return false;
                }
            }
            return true;
        }

        #region constituent values
        private bool vlanEnable;
        private uint vlanId;
        #endregion
    }
}
