/*
 * Converts a record of two VoIPDiffServ enum values, sipL3 and rtpL3, between its in-memory form,
 * a fixed-size big-endian wire format and a JSON object, and compares two records by value. On the
 * wire each value is its 32-bit integer form, placed after the 4-byte size header. In JSON each
 * value is the enum member's name. UnpackWireBytes and PackWireBytes must keep the same field
 * order, and WireByteSize holds at 12 only while the layout has exactly these two fields.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    using System;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;

    public sealed class VoIPQoS : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Both start as INVALID_VOIPDIFFSERV until they are set, unpacked or parsed.
        /// </summary>
        private VoIPDiffServ sipL3;
        private VoIPDiffServ rtpL3;

        public VoIPQoS()
        {
            this.sipL3 = VoIPDiffServ.INVALID_VOIPDIFFSERV;
            this.rtpL3 = VoIPDiffServ.INVALID_VOIPDIFFSERV;
        }

        public VoIPDiffServ SipL3 { get => this.sipL3; set => this.sipL3 = value; }

        public VoIPDiffServ RtpL3 { get => this.rtpL3; set => this.rtpL3 = value; }

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// A 4-byte size header plus two 4-byte enum values.
        /// </summary>
        public Int32 WireByteSize => 12;

        /// <summary>
        /// There are no strings or lists, so the size never depends on content.
        /// </summary>
        public Boolean SizeIsConstant => true;

        public Type ValueType()
        {
            return typeof(VoIPQoS);
        }

        public Object AsValue()
        {
            return this;
        }

        // Unpack with processing bounded to the available size of buffer provided
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __curIndex = 0;
            // Uses offset 0 and the whole array as the bound.
            return this.UnpackWireBytes(__wireBytes, ref __curIndex, __wireBytes.Length);
        }

        // Unpack with processing bounded by value contained within the buffer
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {

            // Works on a copy so the caller's index moves only on success.
            Int32 curIndex = __index;
            Int32 struct_size = 0;

                    Boolean success = curIndex + 4 <= __indexLimit;
                    if(success)
                    {
                        struct_size = (((__wireBytes[curIndex]) << 24) + ((__wireBytes[curIndex+1]) << 16)
                                    + ((__wireBytes[curIndex+2]) << 8) + ((__wireBytes[curIndex+3])));

                        curIndex += 4;

                        // Rejects a size with no room for fields or one past the caller's limit. A
                        // declared size larger than 12 is accepted, and its extra bytes are
                        // skipped when __index advances.
                        if((struct_size <= 4) || (__index + struct_size > __indexLimit))
                        {
                            success = false;
                        }
                        else
                        {
                            __indexLimit = __index + struct_size;
                            if(curIndex + 4 > __indexLimit)
                            {
                                // Ending exactly at the declared end succeeds and leaves the
                                // remaining value unchanged, so a declared size of 8 reads only
                                // sipL3.
                                success = (curIndex == __indexLimit);
                            }
                            else
                            {
                        // A big-endian 32-bit integer is cast to the enum; the cast accepts any
                        // value, named member or not.
                        this.sipL3 = (VoIPDiffServ)((__wireBytes[curIndex+0] << 24) + (__wireBytes[curIndex+1] << 16)
                                                + (__wireBytes[curIndex+2] << 8) + (__wireBytes[curIndex+3]));
                        curIndex += 4;
                    if(curIndex + 4 > __indexLimit)
                    {
                        success = (curIndex == __indexLimit);
                    }
                    else
                    {
                        this.rtpL3 = (VoIPDiffServ)((__wireBytes[curIndex+0] << 24) + (__wireBytes[curIndex+1] << 16)
                                                + (__wireBytes[curIndex+2] << 8) + (__wireBytes[curIndex+3]));
                        curIndex += 4;
                    }
                    }
                    }
                    }
        // Advances by the declared size. On failure __index is unchanged, though sipL3 may already
        // be updated.
        if(success) { __index += struct_size; }
        return success;

        }

        // Marshalling with no bounds check (because it can't grow, it's fixed length)
        public Byte[] PackWireBytes()
        {
            // Always allocates 12 bytes here.
            var messageStructSize = WireByteSize;
            var __wireBytes = new Byte[messageStructSize];
            var __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, messageStructSize);
            return __wireBytes;
        }

        // Marshalling with no bounds check (because it can't grow, it's fixed length)
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // __index is a reference and is therefore preserved across subsequent parameterized pack methods
            this.PackWireBytes(__destination, ref __index, -1);
        }

        // Marshalling with no bounds check (because it can't grow, it's fixed length)
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {

                            // A value of -1 from the ref overload means WireByteSize is used.
                            var messageStructSize = __structSize >= 0 ? __structSize : WireByteSize;
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 24);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 16);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 8);
                            __destination[__index++] = (Byte)((Int32)messageStructSize);
                        // Each enum is written as its 32-bit integer, most significant byte first.
                        __destination[__index++] = (Byte)((Int32)sipL3 >> 24);
                        __destination[__index++] = (Byte)((Int32)sipL3 >> 16);
                        __destination[__index++] = (Byte)((Int32)sipL3 >> 8);
                        __destination[__index++] = (Byte)sipL3;
                    __destination[__index++] = (Byte)((Int32)rtpL3 >> 24);
                    __destination[__index++] = (Byte)((Int32)rtpL3 >> 16);
                    __destination[__index++] = (Byte)((Int32)rtpL3 >> 8);
                    __destination[__index++] = (Byte)rtpL3;
        }
# endregion

#region IBAJsonClass Members

        /// <summary>
        /// Enum names rather than numbers go into JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                [ "sipL3" ] = sipL3.ToString(),
                [ "rtpL3" ] = rtpL3.ToString()
            };
        }

        public void FromJson(JsonNode jvalue)
        {
                // Enum.Parse turns the name back into the enum and is case-sensitive by default.
                this.sipL3 = (VoIPDiffServ)Enum.Parse(typeof(VoIPDiffServ), jvalue["sipL3"].ToString());
                this.rtpL3 = (VoIPDiffServ)Enum.Parse(typeof(VoIPDiffServ), jvalue["rtpL3"].ToString());
        }
#endregion

#region IBAObjectClass Members
        // Used to allow comparison of one object with another. Since we know both object are of same type this doesn't break
        // strong typing and yet allows for collection comparisons of diverse types.
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is never equal.
            if(__otherObj == null) {
                return false;
            }

            var __asOther = (VoIPQoS)__otherObj; // cast will succeed as other object is guranteed to be of same type.

                if(sipL3 != __asOther.sipL3)
                { return false; }

                if(rtpL3 != __asOther.rtpL3)
                { return false; }
            return true;
        }
#endregion
    }
}
