/*
 * Holds two text fields, a name and a privilege group, and converts them to and from a
 * length-prefixed big-endian byte layout and to and from a JSON object. The wire form is a 4-byte
 * total length that counts itself, followed by each string as a 4-byte count that includes a
 * trailing zero byte, then the UTF-8 bytes, then that zero. WireByteSize must agree with what
 * PackWireBytes writes, because the packer stamps it as the length prefix and PackWireBytes()
 * sizes its buffer from it. Unpacking accepts a structure that stops cleanly between members, and
 * it skips any bytes past the last known member.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
    // Principal Info
    public sealed class PrincipalInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Neither string field is checked for null, and a null here makes WireByteSize and packing
        /// throw, because Encoding.UTF8.GetBytes rejects null.
        /// </summary>
        private String name;
        private String privilegeGroup;

        // Structure Constructor
        public PrincipalInfo()
        {
            name = String.Empty;
            privilegeGroup = String.Empty;
        }

        // Member Accessors
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String PrivilegeGroup
        {
            get { return privilegeGroup; }
            set { privilegeGroup = value; }
        }

        // IBAWireStructMarshalingClass methods
        public int WireByteSize
        {
            get
            {
                // Each string costs its UTF-8 length plus 4 count bytes plus 1 terminator, so name
                // "ab" with an empty privilegeGroup gives 4 + (2+4+1) + (0+4+1) = 16.
                return 4  // structure length
                     + Encoding.UTF8.GetBytes(name).Length + 4 + 1 // name
                     + Encoding.UTF8.GetBytes(privilegeGroup).Length + 4 + 1; // privilegeGroup
            }
        }

        /// <summary>
        /// False because the size follows the string contents.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(PrincipalInfo);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads one structure from offset 0, bounded by the whole array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int  __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes from __index up to __indexLimit. On success __index moves past the whole
        /// declared structure. On failure it keeps its old value, though name may already have been
        /// replaced. A member absent from the data keeps its current value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = 0;

            // unpack the struct size
            bool __success = ((__startIndex + 4) <= __indexLimit);
            if (__success)
            {
                // Big-endian length of the whole structure, its own 4 bytes included.
                __structSize = ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex+1] << 16) | (__wireBytes[__startIndex+2] << 8) | (__wireBytes[__startIndex+3]));
                __startIndex += 4;
                // validate the length
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    // A length of 4 or less leaves room for no member, and a length running past
                    // the limit cannot be complete.
                    __success = false;
                }
                else
                {
                    // reset the limit to the structure end
                    __indexLimit = __index + __structSize;
                    // First member
                    if ((__startIndex + 4) > __indexLimit)
                    {
                        // With fewer than 4 bytes left for the count, ending exactly here means
                        // this member was not sent, which is accepted and keeps the current
                        // values, while stray bytes fail.
                        __success = (__startIndex == __indexLimit);
                    }
                    else
                    {
                        // Count of string bytes including the terminator, read as uint. In the
                        // check below, int plus uint widens to long, so a huge count cannot wrap
                        // past the limit.
                        uint __tempULongValue = (uint) (__wireBytes[__startIndex] << 24) | (uint) (__wireBytes[__startIndex+1] << 16) | (uint) (__wireBytes[__startIndex+2] << 8) | (uint) (__wireBytes[__startIndex+3]);
                        __startIndex += 4;
                        if ((__startIndex + __tempULongValue) > __indexLimit)
                        {
                            __success = false;
                        }
                        else
                        {
                            // A count of 0 or 1 carries no text. Otherwise the last counted byte
                            // is the terminator and is left out, so a count of 3 yields 2 text
                            // bytes.
                            if (__tempULongValue > 1)
                            {
                                name = Encoding.UTF8.GetString(__wireBytes, __startIndex, ((int) __tempULongValue)-1);
                            }
                            else
                            {
                                name = String.Empty;
                            }
                            // Steps over the text and terminator together.
                            __startIndex += ((int) __tempULongValue);
                            // Second member
                            if ((__startIndex + 4) > __indexLimit)
                            {
                                // Same rule as for name: ending exactly here keeps the current
                                // privilegeGroup.
                                __success = (__startIndex == __indexLimit);
                            }
                            else
                            {
                                __tempULongValue = (uint) (__wireBytes[__startIndex] << 24) | (uint) (__wireBytes[__startIndex+1] << 16) | (uint) (__wireBytes[__startIndex+2] << 8) | (uint) (__wireBytes[__startIndex+3]);
                                __startIndex += 4;
                                if ((__startIndex + __tempULongValue) > __indexLimit)
                                {
                                    __success = false;
                                }
                                else
                                {
                                    if (__tempULongValue > 1)
                                    {
                                        privilegeGroup = Encoding.UTF8.GetString(__wireBytes, __startIndex, ((int) __tempULongValue)-1);
                                    }
                                    else
                                    {
                                        privilegeGroup = String.Empty;
                                    }
                                    __startIndex += ((int) __tempULongValue);
                                }
                            }
                        }
                    }
                }
            }
            // Advances by the declared size rather than by the bytes read, so trailing bytes after
            // privilegeGroup are skipped.
            if (__success)
            {
                // update the index
                __index = __index + __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is sized exactly to WireByteSize, so the packer fills it end to end.
            int __structSize = WireByteSize;
            byte[] __destination = new Byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// Writes at __index into a caller-owned buffer that must have WireByteSize free bytes from
        /// there, and plain array indexing throws otherwise. __index ends just past the structure.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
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
            // Array type
            byte[] __arrayElements = Encoding.UTF8.GetBytes(name);
            // The count includes the zero terminator appended after the text.
            int __numElements = __arrayElements.Length+1;
            // Array size
            __destination[__index++] = (byte)(__numElements >> 24);
            __destination[__index++] = (byte)(__numElements >> 16);
            __destination[__index++] = (byte)(__numElements >> 8);
            __destination[__index++] = (byte)(__numElements);
            // Array elements
            __arrayElements.CopyTo(__destination, __index);
            __index += __arrayElements.Length;
            // Add the null terminator
            __destination[__index++] = 0;
            // Second Member
            // Array type
            __arrayElements = Encoding.UTF8.GetBytes(privilegeGroup);
            __numElements = __arrayElements.Length+1;
            // Array size
            __destination[__index++] = (byte)(__numElements >> 24);
            __destination[__index++] = (byte)(__numElements >> 16);
            __destination[__index++] = (byte)(__numElements >> 8);
            __destination[__index++] = (byte)(__numElements);
            // Array elements
            __arrayElements.CopyTo(__destination, __index);
            __index += __arrayElements.Length;
            // Add the null terminator
            __destination[__index++] = 0;
        }

        ///////////////////////////////////////////////////////////////////////

        // IBAJsonClass methods
        public JsonNode ToJson()
        {
            JsonObject uj = new JsonObject();
            // JSON holds the plain strings, without count or terminator.
            uj.Add("name", name); 
            uj.Add("privilegeGroup", privilegeGroup); 
            return uj;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Overwrites both fields from the keys ToJson writes, so the key names on both sides
            // must match.
            name = (String) jvalue["name"];
            privilegeGroup = (String) jvalue["privilegeGroup"];
        }

        // IBAObjectClass methods
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException when the other object is a different wire type,
            // and the string comparisons below are by value.
            PrincipalInfo __other = (PrincipalInfo) __otherObj;

            if (name != __other.name)
                return false;

            if (privilegeGroup != __other.privilegeGroup)
                return false;

            return true;
        }
    } // end PrincipalInfo
}
