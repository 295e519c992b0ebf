/*
 * Holds one port's state (a name, two flags, a role and a neighbor propagation delay) and converts
 * it to and from a length-prefixed big-endian wire record and a JSON object. The name is the only
 * variable-size member, so it drives WireByteSize and carries its own byte-count prefix. PTPInfo
 * packs and unpacks a list of these inside its own record, passing its record end as the limit.
 */
using System;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class PTPPortInfo: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string name;
        private bool asCapable;
        private bool locked;
        private PTPPortRole role;
        private uint neighborPropDelayNs;
    
        public PTPPortInfo()
        {
            name = string.Empty;
            asCapable = false;
            locked = false;
            // INVALID_PTPPORTROLE is the role a fresh instance carries, and keeps after unpacking
            // a record that ends before the role field.
            role = PTPPortRole.INVALID_PTPPORTROLE;
            neighborPropDelayNs = 0;
        }
    
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        
        public bool AsCapable
        {
            get
            {
                return asCapable;
            }
            set
            {
                asCapable = value;
            }
        }
        
        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }
        
        public PTPPortRole Role
        {
            get
            {
                return role;
            }
            set
            {
                role = value;
            }
        }
        
        public uint NeighborPropDelayNs
        {
            get
            {
                return neighborPropDelayNs;
            }
            set
            {
                neighborPropDelayNs = value;
            }
        }
        
        public int WireByteSize
        {
            get
            {
                // Sums the 4-byte header, the name's UTF-8 byte count plus five, and four 4-byte
                // fields for the two flags, the role and the delay. The name is encoded to get its
                // byte count, so a non-ASCII character can count as several bytes; a three-letter
                // ASCII name gives 4 + 8 + 16 = 28.
                return 4 + (Encoding.UTF8.GetBytes(name).Length + 5) + 4 + 4 + 4 + 4;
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
            return typeof(PTPPortInfo);
        }
        
        public object AsValue()
        {
            return (object)this;
        }
        
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Follows the same scheme as the other records: a 4-byte self-inclusive length, members
        /// read in order while they fit, a clean stop between members leaving later ones unchanged,
        /// and __index advanced by the declared length only on success. The limit is narrowed to
        /// this record's end so no member can read into the next record.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int num = 0;
            bool flag = __currentIndex + 4 <= __indexLimit;
            if (flag)
            {
                num = (int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if (num > 4 && __index + num <= __indexLimit)
                {
                    __indexLimit = __index + num;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        flag = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // The name's count includes one trailing byte that is not part of the
                        // string, so count - 1 bytes are decoded; a count of 0 or 1 yields an
                        // empty name. Example: a count of 6 decodes five bytes and then moves past
                        // all six.
                        uint count = (uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3];
                        __currentIndex += 4;
                        // Widening to long keeps a very large unsigned count from wrapping the sum
                        // and slipping past the check.
                        if (__currentIndex + (long)count > __indexLimit)
                            flag = false;
                        else
                        {
                            if (count > 1U)
                                name = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)count - 1);
                            else
                                name = string.Empty;
                            // The bounds check above keeps count within the record, so the
                            // cast to int cannot turn it negative.
                            __currentIndex += (int) count;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                flag = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // Each flag takes four bytes and is true when any of them is
                                // nonzero.
                                asCapable = (__wireBytes[__currentIndex] != (int) 0 || __wireBytes[__currentIndex + 1] != (int) 0 || __wireBytes[__currentIndex + 2] != (int) 0 ? 1 : (__wireBytes[__currentIndex + 3] != (int) 0 ? 1 : 0)) != 0;
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    flag = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    locked = (__wireBytes[__currentIndex] != (int) 0 || __wireBytes[__currentIndex + 1] != (int) 0 || __wireBytes[__currentIndex + 2] != (int) 0 ? 1 : (__wireBytes[__currentIndex + 3] != (int) 0 ? 1 : 0)) != 0;
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        flag = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        // The role is a signed 32-bit value cast straight to the
                                        // enum, so a number with no named member is kept as it is.
                                        role = (PTPPortRole) ((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                        if (__currentIndex + 4 > __indexLimit)
                                        {
                                            flag = __currentIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            neighborPropDelayNs = (uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3];
                                            __currentIndex += 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    flag = false;
            }
            if (flag)
                __index += num;
            return flag;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from index 0; the two-argument overload
        /// does the same into a caller's buffer at __index and advances it.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            byte[] destination = new byte[wireByteSize];
            int index = 0;
            this.PackWireBytes(destination, ref index, wireByteSize);
            return destination;
        }
        
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        /// <summary>
        /// Writes the header with the value WireByteSize gives, then the name's count (its UTF-8
        /// length plus one), the name bytes, each flag as 0,0,0,0 or 0,0,0,1, then the role and the
        /// delay, all big-endian.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            byte[] bytes = Encoding.UTF8.GetBytes(this.name);
            int num = bytes.Length + 1;
            __destination[__index++] = (byte) (num >> 24);
            __destination[__index++] = (byte) (num >> 16);
            __destination[__index++] = (byte) (num >> 8);
            __destination[__index++] = (byte) num;
            bytes.CopyTo((Array) __destination, __index);
            __index += bytes.Length;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) ((asCapable == false ? (sbyte) 0 : (sbyte) 1) != 0 ? 1 : 0);
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) ((locked == false ? (sbyte) 0 : (sbyte) 1) != 0 ? 1 : 0);
            __destination[__index++] = (byte) ((uint) role >> 24);
            __destination[__index++] = (byte) ((uint) role >> 16);
            __destination[__index++] = (byte) ((uint) role >> 8);
            __destination[__index++] = (byte) role;
            __destination[__index++] = (byte) (neighborPropDelayNs >> 24);
            __destination[__index++] = (byte) (neighborPropDelayNs >> 16);
            __destination[__index++] = (byte) (neighborPropDelayNs >> 8);
            __destination[__index++] = (byte) neighborPropDelayNs;
        }
        
        
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // The role goes out by its enum name rather than its number, which the Enum.Parse in
            // FromJson reads back.
            return (System.Text.Json.Nodes.JsonNode) new System.Text.Json.Nodes.JsonObject() { ["name"] = (System.Text.Json.Nodes.JsonNode) name, ["asCapable"] = (System.Text.Json.Nodes.JsonNode) asCapable, ["locked"] = (System.Text.Json.Nodes.JsonNode) locked, ["role"] = (System.Text.Json.Nodes.JsonNode) role.ToString(), ["neighborPropDelayNs"] = (System.Text.Json.Nodes.JsonNode) neighborPropDelayNs};
        }
        
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            name = (string) jvalue["name"];
            asCapable = (bool) jvalue["asCapable"];
            locked = (bool) jvalue["locked"];
            // Enum.Parse accepts a member name or a numeric string and throws ArgumentException
            // for anything else; a missing role key makes the ToString call throw
            // NullReferenceException.
            role = (PTPPortRole) Enum.Parse(typeof(PTPPortRole), jvalue["role"].ToString());
            neighborPropDelayNs = (uint) jvalue["neighborPropDelayNs"];
        }
        
        /// <summary>
        /// Null gives false and any other type makes the cast throw. Names are compared with
        /// ordinal string equality, so case matters.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            PTPPortInfo ptpPortInfo = (PTPPortInfo) __otherObj;
            if (name != ptpPortInfo.name)
                return false;
            if (asCapable != ptpPortInfo.asCapable)
                return false;
            if (locked != ptpPortInfo.locked)
                return false;
            if (role != ptpPortInfo.role)
                return false;
            return neighborPropDelayNs == ptpPortInfo.neighborPropDelayNs;
        }
    }
}
