/*
 * Holds a channel number, a port type and a port index, and converts them to and from a 16-byte
 * big-endian wire record and a JSON object. The record is a 4-byte size that counts itself,
 * followed by the three 4-byte fields in declaration order. Unpacking tolerates a record that ends
 * after any whole field and leaves later fields at their prior values. It then advances the
 * caller's index by the declared size, so trailing bytes inside a larger record are skipped. In
 * JSON the port type travels as its enum name rather than its number.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBlock;
using Welvitec.CmdPipe.BOA2.AVDevice;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Common;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    public sealed class OneAVPortId : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Private class members
        uint avChan;
        /// <summary>
        /// Starts as INVALID_AVPORTTYPE, which stays the value when a received record ends before
        /// this field.
        /// </summary>
        AVPortType portType;
        uint portIndex;

        // Constructor
        public OneAVPortId()
        {
            avChan = 0;
            portType = AVPortType.INVALID_AVPORTTYPE;
            portIndex = 0;
        }

        // Public members
        public uint AvChan { get { return avChan; } set { avChan = value; } }
        public AVPortType PortType { get { return portType; } set { portType = value; } }
        public uint PortIndex { get { return portIndex; } set { portIndex = value; } }

        public int WireByteSize
        {
            get
            {
                // 16 = the 4-byte size prefix plus avChan, portType and portIndex at 4 bytes each.
                return 16;
            }
        }

        public bool SizeIsConstant { get { return true; } }
        public Type ValueType()
        {
            return typeof(OneAVPortId);
        }

        public object AsValue()
        {
            return (object)this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Unpacks from offset 0 with the whole array length as the limit.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            var structSize = 0;
            // Starts false when fewer than 4 bytes remain, so a missing size prefix fails without
            // a separate else branch.
            bool status = currentIndex + 4 <= __indexLimit;

            // First portion is struct size
            if (currentIndex + 4 <= __indexLimit)
            {
                // The size is big-endian, so 00 00 00 10 gives 16. A first byte of 0x80 or more
                // yields a negative int, which is rejected just below.
                structSize = __wireBytes[currentIndex++] << 24;
                structSize |= __wireBytes[currentIndex++] << 16;
                structSize |= __wireBytes[currentIndex++] << 8;
                structSize |= __wireBytes[currentIndex++];
                // Overflow check - Struct can't fit in bytes left in this buffer
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    // A size of 4 or less carries no fields, and a size past __indexLimit overruns
                    // the caller's region. On failure __index stays unchanged.
                    status = false;
                }
                else
                {
                    // Adjust index limit to account for new struct size, this way any was available for 
                    // extending the struct is ignored by this unpack, but accommodated by the surrounding 
                    // protocol.
                    __indexLimit = __index + structSize;

                    // Every field follows the same rule: a record ending exactly before it
                    // succeeds with the remaining fields untouched, while one ending partway
                    // through it fails. For example, a record of size 8 reads only avChan and
                    // succeeds, leaving portType and portIndex as they were.
                    if (currentIndex + 4 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    avChan = (uint)__wireBytes[currentIndex++] << 24;
                    avChan |= (uint)__wireBytes[currentIndex++] << 16;
                    avChan |= (uint)__wireBytes[currentIndex++] << 8;
                    avChan |= __wireBytes[currentIndex++];
                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    // Each byte is shifted and OR-ed into the enum's underlying value. Values with
                    // no named member are kept as read.
                    portType = (AVPortType)(__wireBytes[currentIndex++] << 24);
                    portType |= (AVPortType)(__wireBytes[currentIndex++] << 16);
                    portType |= (AVPortType)(__wireBytes[currentIndex++] << 8);
                    portType |= (AVPortType)__wireBytes[currentIndex++];
                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    portIndex = (uint)__wireBytes[currentIndex++] << 24;
                    portIndex |= (uint)__wireBytes[currentIndex++] << 16;
                    portIndex |= (uint)__wireBytes[currentIndex++] << 8;
                    portIndex |= __wireBytes[currentIndex++];
                }
            }
        L_Status:
            if (status)
            {
                // Moves past the whole declared record, even when fewer fields were read or the
                // record holds bytes beyond portIndex.
                __index = __index + structSize;
            }
            return status;
        }

        public byte[] PackWireBytes()
        {
            var size = (int)WireByteSize;
            // Returns a fresh 16-byte array with the size prefix at offset 0.
            byte[] __wireBytes = new byte[size];
            var __index = 0;
            PackWireBytes(__wireBytes, ref __index, size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs 16 free bytes from __index, and __index ends just past the
            // record.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(avChan >> 24);
            __destination[__index++] = (byte)(avChan >> 16);
            __destination[__index++] = (byte)(avChan >> 8);
            __destination[__index++] = (byte)(avChan);
            // portType is cast to uint before shifting, so its underlying value is written
            // big-endian like the other fields.
            __destination[__index++] = (byte)((uint)portType >> 24);
            __destination[__index++] = (byte)((uint)portType >> 16);
            __destination[__index++] = (byte)((uint)portType >> 8);
            __destination[__index++] = (byte)(portType);
            __destination[__index++] = (byte)(portIndex >> 24);
            __destination[__index++] = (byte)(portIndex >> 16);
            __destination[__index++] = (byte)(portIndex >> 8);
            __destination[__index++] = (byte)(portIndex);
        }

        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            jvalue.Add("avChan", avChan);
            // Writes the enum name, for example INVALID_AVPORTTYPE, rather than its number.
            jvalue.Add("portType", portType.ToString());
            jvalue.Add("portIndex", portIndex);
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            avChan = (uint)jvalue["avChan"];
            // Enum.Parse accepts the name that ToJson writes, or a numeric string. It matches
            // case-sensitively and throws on a name it doesn't know.
            portType = (AVPortType)Enum.Parse(typeof(AVPortType), jvalue["portType"].ToString());
            portIndex = (uint)jvalue["portIndex"];
        }

        /// Perform a deep comparison of every field contained within __otherObj.
        /// Return whether they were equal.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws for any other marshaling type. Fields compare in declaration order,
            // and the first difference returns false.
            var other = (OneAVPortId)__otherObj;
            if (avChan != other.avChan)
            {
                return false;
            }
            if (portType != other.portType)
            {
                return false;
            }
            if (portIndex != other.portIndex)
            {
                return false;
            }
            return true;
        }
    }
}
