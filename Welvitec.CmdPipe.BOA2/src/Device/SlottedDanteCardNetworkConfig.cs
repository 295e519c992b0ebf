/*
 * Pairs a 16-bit slot number with a nested DanteCardNetworkConfig and converts the pair to and
 * from a big-endian wire form and JSON. The wire form is a 4-byte total length that counts itself,
 * then the slot number as 2 bytes, then the nested structure's bytes, so the outer length includes
 * the nested size. Packing, unpacking, JSON and equality each hand the second member to the nested
 * object, which is created once in the constructor and kept for the object's lifetime.
 */
using System;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
    // Slotted Dante Card Network Configuration structure
    public sealed class SlottedDanteCardNetworkConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private ushort slotNum;
        /// <summary>
        /// Readonly and exposed only through a getter, so callers change the configuration in place
        /// on this one instance rather than replacing it.
        /// </summary>
        private readonly DanteCardNetworkConfig networkConfig;

        // Structure Constructor
        public SlottedDanteCardNetworkConfig()
        {
            slotNum = 0;
            networkConfig = new DanteCardNetworkConfig();
        }

        // Member Accessors
        public ushort SlotNum
        {
            get { return slotNum; }
            set { slotNum = value; }
        }

        public DanteCardNetworkConfig NetworkConfig
        {
            get { return networkConfig; }
        }

        // IBAWireStructMarshalingClass methods
        public int WireByteSize
        {
            get
            {
                // With a nested size of N the total is 6 + N.
                return 4  // structure length
                     + 2  // slotNum
                     + networkConfig.WireByteSize; // networkConfig
            }
        }

        /// <summary>
        /// False because the nested member's size is part of the total.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(SlottedDanteCardNetworkConfig);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int  __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes from __index within __indexLimit. On success __index moves past the declared
        /// outer size. On failure it keeps its old value, though slotNum or parts of networkConfig
        /// may already be set.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = 0;

            // unpack the struct size
            bool __success = ((__startIndex + 4) <= __indexLimit);
            if (__success)
            {
                // Big-endian outer length, covering these 4 bytes, the slot number and the nested
                // structure.
                __structSize = ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex+1] << 16) | (__wireBytes[__startIndex+2] << 8) | (__wireBytes[__startIndex+3]));
                __startIndex += 4;
                // validate the length
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __success = false;
                }
                else
                {
                    // reset the limit to the structure end
                    __indexLimit = __index + __structSize;
                    // First member
                    if ((__startIndex + 2) > __indexLimit)
                    {
                        // A length of 5 leaves one byte for the 2-byte slot number and fails.
                        __success = (__startIndex == __indexLimit);
                    }
                    else
                    {
                        // Slot number, most significant byte first.
                        slotNum = (ushort) ((__wireBytes[__startIndex] << 8) | (__wireBytes[__startIndex+1]));
                        __startIndex += 2;
                        // Second member
                        if (__startIndex == __indexLimit)
                        {
                            // A length of exactly 6 stops after the slot number and leaves
                            // networkConfig as it was.
                            __success = true;
                        }
                        else if (!networkConfig.UnpackWireBytes(__wireBytes, ref __startIndex, __indexLimit))
                        {
                            // The nested call gets this structure's end as its limit and moves
                            // __startIndex by ref, so a failure inside it fails the whole
                            // structure.
                            __success = false;
                        }
                    }
                }
            }
            // Advancing by the outer length skips any bytes left between the nested data and this
            // structure's end.
            if (__success)
            {
                // update the index
                __index = __index + __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new Byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index, and the nested packer
            // writes right after the slot number.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // pack the struct length
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // First Member
            __destination[__index++] = (byte)(slotNum >> 8);
            __destination[__index++] = (byte)(slotNum);
            // Second Member
            networkConfig.PackWireBytes(__destination, ref __index);
        }

        ///////////////////////////////////////////////////////////////////////

        // IBAJsonClass methods
        public JsonNode ToJson()
        {
            JsonObject uj = new JsonObject();
            uj.Add("slotNum", slotNum); 
            // The nested configuration is embedded as a JSON object under the networkConfig key.
            uj.Add("networkConfig", networkConfig.ToJson()); 
            return uj;
        }

        public void FromJson(JsonNode jvalue)
        {
            slotNum = (ushort) jvalue["slotNum"];
            // Loads into the existing nested instance rather than creating a new one.
            networkConfig.FromJson(jvalue["networkConfig"]);
        }

        // IBAObjectClass methods
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException for a different wire type, and the nested
            // comparison is handed to the nested object's ValueEquals.
            SlottedDanteCardNetworkConfig __other = (SlottedDanteCardNetworkConfig) __otherObj;

            if (slotNum != __other.slotNum)
                return false;

            if (!networkConfig.ValueEquals(__other.networkConfig))
                return false;

            return true;
        }
    } // end SlottedDanteCardNetworkConfig
}
