/*
 * Carries one user log record, a severity value and a text message, and converts it to and from a
 * length-prefixed binary layout and JSON. The binary layout is a 4-byte big-endian total length
 * that counts itself, then the severity as a 4-byte big-endian integer. A 4-byte byte count
 * follows, then the UTF-8 message and one terminating zero byte. WireByteSize and the packer both
 * measure the message with UTF8.GetBytes, so the header matches the bytes written. UnpackWireBytes
 * may stop after the severity, leaving the message unchanged. In JSON the severity is written and
 * read by enum member name.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{

    public sealed class UserLogEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Welvitec.CmdPipe.BOA2.LabrinthTextLog.SeverityEnum severity;
        private string message;


        public UserLogEntry()
        {
            // Until set or unpacked, the severity is INVALID_SEVERITYENUM and the message is
            // empty.
            severity = Welvitec.CmdPipe.BOA2.LabrinthTextLog.SeverityEnum.INVALID_SEVERITYENUM;
            message = string.Empty;
        }

        public Welvitec.CmdPipe.BOA2.LabrinthTextLog.SeverityEnum Severity
        {
            get { return severity; }
            set { severity = value; }
        }

        /// <summary>
        /// Must be non-null before sizing or packing, because Encoding.GetBytes throws
        /// ArgumentNullException for a null string.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public int WireByteSize
        {
            // Counts UTF-8 bytes, not characters, plus the terminator and the size field. For "Hi"
            // this is 4 + 4 + (2 + 1 + 4) = 15, and a two-byte character such as é adds 2.
            get { return 4 + 4 + (System.Text.Encoding.UTF8.GetBytes(message).Length + 1 + 4); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(UserLogEntry);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __length = 0;

            bool __valid = (__currentIndex + 4 <= __indexLimit) ? true : false;
            if (__valid)
            {
                __length = ((int)__wireBytes[__currentIndex] << 24 |
                                    (int)__wireBytes[__currentIndex + 1] << 16 |
                                      (int)__wireBytes[__currentIndex + 2] << 8 |
                                        (int)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // Incoming length is struct length inclusive, so must be at least
                // 4 (size len).
                //
                if ((__length <= 4) || ((__index + __length) > __indexLimit))
                {
                    __valid = false;
                }
                else
                {
                    __indexLimit = __index + __length;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // Outer structure length insufficient to hold minimal data.
                        //
                        __valid = (__currentIndex == __indexLimit) ? true :
                                  false;
                    }
                    else
                    {

                        // The severity is read as a signed big-endian integer and cast without a
                        // range check, so a value matching no enum member is stored as that
                        // number.
                        severity = (Welvitec.CmdPipe.BOA2.LabrinthTextLog.SeverityEnum)((int)__wireBytes[__currentIndex] << 24 | (int)__wireBytes[__currentIndex + 1] << 16 | (int)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            // Outer structure length insufficient to hold minimal data.
                            //
                            __valid = (__currentIndex == __indexLimit) ? true :
                                      false;
                        }
                        else
                        {
                            uint __stringSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];

                            __currentIndex += 4;
                            // The size is unsigned, so it is compared with the remaining bytes
                            // without casting it to int.
                            if (__stringSize > (uint)(__indexLimit - __currentIndex))
                            {
                                // Insufficient bytes in content buffer to hold the expected string length.
                                //
                                __valid = false;
                            }
                            else
                            {
                                // The stored size includes the terminator, so size - 1 bytes are
                                // decoded and the final byte is skipped unchecked. For "Hi" the
                                // size is 3 and two bytes are decoded; a size of 0 or 1 gives an
                                // empty message.
                                if (__stringSize > 1)
                                {
                                    message = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringSize - 1);
                                }
                                else
                                {
                                    message = string.Empty;
                                }
                                // Advances by the full size including the terminator; a size of 0
                                // leaves the index in place.
                                __currentIndex += (int)__stringSize;
                            }
                        }
                    }
                }
            }
            if (__valid == true)
            {
                // Advance over the sequence, as it contains exactly one structure.
                //
                __index += __length;
            }
            return __valid;
        }


        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];

            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Unsigned shifts write the enum's 32-bit value most significant byte first, matching
            // the signed big-endian read in UnpackWireBytes.
            __destination[__index++] = (byte)((int)severity >>> 24);
            __destination[__index++] = (byte)((int)severity >>> 16);
            __destination[__index++] = (byte)((int)severity >>> 8);
            __destination[__index++] = (byte)severity;

            // Measured again here, so it must agree with the count in WireByteSize, because the
            // buffer and the header both come from that value.
            byte[] __stringBytes = System.Text.Encoding.UTF8.GetBytes(message);
            // stringBytes.length + 1 (null termination)
            int __stringSize = __stringBytes.Length + 1;
            __destination[__index++] = (byte)(__stringSize >> 24);
            __destination[__index++] = (byte)(__stringSize >> 16);
            __destination[__index++] = (byte)(__stringSize >> 8);
            __destination[__index++] = (byte)(__stringSize);
            __stringBytes.CopyTo(__destination, __index);
            __index += __stringBytes.Length;
            __destination[__index++] = (byte)'\0';
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            var __jobj = new System.Text.Json.Nodes.JsonObject();

            __jobj["severity"] = severity.ToString();
            __jobj["message"] = message;
            return __jobj;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Enum.Parse throws for a name that is not an enum member, and a missing severity key
            // throws when ToString is called on null.
            severity = (Welvitec.CmdPipe.BOA2.LabrinthTextLog.SeverityEnum)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.LabrinthTextLog.SeverityEnum), jvalue["severity"].ToString());
            message = (string)jvalue["message"];
        }
        /// <summary>
        /// A non-UserLogEntry argument makes the cast throw; the message comparison uses string !=,
        /// which is ordinal and case-sensitive.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            UserLogEntry __otherStruct = (UserLogEntry)__otherObj;


            if (severity != __otherStruct.severity)
            {
                return false;
            }

            if (message != __otherStruct.message)
            {
                return false;
            }
            return true;
        }


    }
}
