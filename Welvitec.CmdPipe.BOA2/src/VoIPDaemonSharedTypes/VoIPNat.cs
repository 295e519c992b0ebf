/*
 * Converts a NAT settings record between its in-memory form, a length-prefixed big-endian wire
 * format and a JSON object, and compares two records field by field. The record holds three on/off
 * flags plus a nested VoIPServer and VoIPAuthInfo. UnpackWireBytes reads the 4-byte size header
 * and then the flags, then hands the shared cursor to the nested objects so each can advance it
 * past its own bytes. PackWireBytes writes the same layout in the same order, so the field order
 * in both methods must stay matched. The nested objects are created once in the constructor, and
 * every path fills or reads them in place.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    using System;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;

    public sealed class VoIPNAT : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Each flag travels as a 4-byte field on the wire and as a JSON boolean.
        /// </summary>
        private Boolean keepalive;
        private Boolean ice;
        private Boolean turnEnable;
        /// <summary>
        /// Readonly and created in the constructor, so they are never null; unpacking and FromJson
        /// overwrite their contents instead of assigning new instances.
        /// </summary>
        private readonly VoIPServer stunTurnSrv;
        private readonly VoIPAuthInfo auth;

        public VoIPNAT()
        {
            this.keepalive = false;
            this.ice = false;
            this.turnEnable = false;
            this.stunTurnSrv = new VoIPServer();
            this.auth = new VoIPAuthInfo();
        }

        public Boolean Keepalive { get => this.keepalive; set => this.keepalive = value; }

        public Boolean Ice { get => this.ice; set => this.ice = value; }

        public Boolean TurnEnable { get => this.turnEnable; set => this.turnEnable = value; }

        public VoIPServer StunTurnSrv => stunTurnSrv;

        public VoIPAuthInfo Auth => this.auth;

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// The size header takes 4 bytes and each of the three flags takes 4, giving 16, then the
        /// nested objects' own WireByteSize values are added; if they report 10 and 20 bytes, the
        /// total is 46.
        /// </summary>
        public Int32 WireByteSize => 16 + this.stunTurnSrv.WireByteSize + this.auth.WireByteSize;

        public Boolean SizeIsConstant => false;

        public Type ValueType()
        {
            return typeof(VoIPNAT);
        }

        public Object AsValue()
        {
            return this;
        }

        // Unpack with processing bounded to the available size of buffer provided
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            // Starts at offset 0 and bounds the read by the whole array, so bytes past the
            // declared struct size are ignored rather than rejected.
            Int32 __curIndex = 0;
            return this.UnpackWireBytes(__wireBytes, ref __curIndex, __wireBytes.Length);
        }

        // Unpack with processing bounded by value contained within the buffer
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {

            // Works on a copy so the caller's __index moves only after the whole struct is read
            // successfully.
            Int32 curIndex = __index;
            Int32 struct_size = 0;

                    Boolean success = curIndex + 4 <= __indexLimit;
                    if(success)
                    {
                        // The 32-bit size is big-endian and counts its own 4 header bytes, so a
                        // struct holding only the three flags declares 16.
                        struct_size = (((__wireBytes[curIndex]) << 24) + ((__wireBytes[curIndex+1]) << 16)
                                    + ((__wireBytes[curIndex+2]) << 8) + ((__wireBytes[curIndex+3])));

                        curIndex += 4;

                        // A size of 4 or less leaves no room for any field, and a size reaching
                        // past __indexLimit would read outside the caller's bounds; either one
                        // rejects the struct.
                        if((struct_size <= 4) || (__index + struct_size > __indexLimit))
                        {
                            success = false;
                        }
                        else
                        {
                            // From here the limit is the declared end of this struct, so no field
                            // read below can run into whatever follows it in the buffer.
                            __indexLimit = __index + struct_size;
                            if(curIndex + 4 > __indexLimit)
                            {
                                // Running out of bytes exactly at the declared end counts as
                                // success and leaves the remaining fields with their current
                                // values. With a declared size of 8, only keepalive is read, while
                                // a leftover of 1 to 3 bytes fails.
                                success = (curIndex == __indexLimit);
                            }
                            else
                            {

                        // Any nonzero byte among the four reads as true, so both 00 00 00 01 and
                        // 01 00 00 00 decode to true.
                        this.keepalive = (__wireBytes[curIndex+0] != 0||__wireBytes[curIndex+1] != 0||__wireBytes[curIndex+2] != 0||__wireBytes[curIndex+3] != 0);
                        curIndex += 4;
                    if(curIndex + 4 > __indexLimit)
                    {
                        success = (curIndex == __indexLimit);
                    }
                    else
                    {

                        this.ice = (__wireBytes[curIndex+0] != 0||__wireBytes[curIndex+1] != 0||__wireBytes[curIndex+2] != 0||__wireBytes[curIndex+3] != 0);
                        curIndex += 4;
                    if(curIndex + 4 > __indexLimit)
                    {
                        success = (curIndex == __indexLimit);
                    }
                    else
                    {

                        this.turnEnable = (__wireBytes[curIndex+0] != 0||__wireBytes[curIndex+1] != 0||__wireBytes[curIndex+2] != 0||__wireBytes[curIndex+3] != 0);
                        curIndex += 4;
                    // Reaching the end right after the flags leaves both nested objects untouched.
                    // Otherwise each nested unpack is bounded by this struct's end and advances
                    // curIndex, and a failure in either one fails the whole struct.
                    if(curIndex == __indexLimit) { success = true; } else
                    if(!this.stunTurnSrv.UnpackWireBytes(__wireBytes, ref curIndex, __indexLimit))
                        { success = false; }
                    else if(curIndex == __indexLimit) { success = true; } else
                    if(!this.auth.UnpackWireBytes(__wireBytes, ref curIndex, __indexLimit))
                        { success = false; }
                    }
                    }
                    }
                    }
                    }
        // The caller's index advances by the declared size, not by the bytes actually consumed, so
        // a shorter record still lands on the next struct. On failure __index stays put, although
        // fields already assigned keep their new values.
        if(success) { __index += struct_size; }
        return success;

        }

        // Marshalling with no bounds check
        public Byte[] PackWireBytes()
        {
            // The size is computed once and the array is allocated to exactly that length, and
            // passing it down spares the private overload a second computation.
            var messageStructSize = WireByteSize;
            var __wireBytes = new Byte[messageStructSize];
            var __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, messageStructSize);
            return __wireBytes;
        }

        // Marshalling with no bounds check
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // __index is a reference and is therefore preserved across subsequent parameterized pack methods
            this.PackWireBytes(__destination, ref __index, -1);
        }

        // Marshalling with no bounds check
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {

                            // A negative size is the signal from the ref overload to compute
                            // WireByteSize here.
                            var messageStructSize = __structSize >= 0 ? __structSize : WireByteSize;
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 24);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 16);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 8);
                            __destination[__index++] = (Byte)((Int32)messageStructSize);
                        // Each flag is written as three zero bytes followed by 0 or 1, the 4-byte
                        // layout UnpackWireBytes expects.
                        __destination[__index++] = 0;
                        __destination[__index++] = 0;
                        __destination[__index++] = 0;
                        __destination[__index++] = keepalive ? (Byte)(1) : (Byte)(0);
                    __destination[__index++] = 0;
                    __destination[__index++] = 0;
                    __destination[__index++] = 0;
                    __destination[__index++] = ice ? (Byte)(1) : (Byte)(0);
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = turnEnable ? (Byte)(1) : (Byte)(0);
            // The nested objects follow the flags in the same order the unpack reads them, each
            // advancing the shared __index.
            this.stunTurnSrv.PackWireBytes(__destination, ref __index);
            this.auth.PackWireBytes(__destination, ref __index);
        }
# endregion

#region IBAJsonClass Members

        public JsonNode ToJson()
        {
            // Keys match the field names, and the nested objects contribute their own JSON nodes.
            return new JsonObject
            {
                [ "keepalive" ] = keepalive,
                [ "ice" ] = ice,
                [ "turnEnable" ] = turnEnable,
                [ "stunTurnSrv" ] = this.stunTurnSrv.ToJson(),
                [ "auth" ] = this.auth.ToJson()
            };
        }

        public void FromJson(JsonNode jvalue)
        {
                this.keepalive = (Boolean)jvalue["keepalive"];
                this.ice = (Boolean)jvalue["ice"];
                this.turnEnable = (Boolean)jvalue["turnEnable"];
            // The nested objects parse their own sub-objects in place.
            this.stunTurnSrv.FromJson(jvalue["stunTurnSrv"]);
            this.auth.FromJson(jvalue["auth"]);
        }
#endregion

#region IBAObjectClass Members
        // Used to allow comparison of one object with another. Since we know both object are of same type this doesn't break
        // strong typing and yet allows for collection comparisons of diverse types.
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) {
                return false;
            }

            var __asOther = (VoIPNAT)__otherObj; // cast will succeed as other object is guranteed to be of same type.

                // Fields compare in wire order and the first difference returns false; the nested
                // objects delegate to their own ValueEquals.
                if(keepalive != __asOther.keepalive)
                { return false; }

                if(ice != __asOther.ice)
                { return false; }

                if(turnEnable != __asOther.turnEnable)
                { return false; }

            if(!this.stunTurnSrv.ValueEquals(__asOther.stunTurnSrv))
            { return false; }

            if(!this.auth.ValueEquals(__asOther.auth))
            { return false; }
            return true;
        }
#endregion
    }
}
