/*
 * Describes a network card entry and converts it to and from a big-endian byte layout and a JSON
 * object. The wire form is a 4-byte length header that counts itself. Then come seven 4-byte
 * fields with a length-prefixed, zero-terminated UTF-8 name placed after the third of them. The
 * size is not fixed, so WireByteSize has to encode the name to find the byte count.
 * UnpackWireBytes accepts input that stops cleanly at a field boundary, and fields it does not
 * reach keep their current values. ToJson and FromJson map each field to a key of the same name,
 * with the enum stored by name.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes
{
    public sealed class MediaNetworkCardClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Int32 ioCardIndex;
        private MediaNetworkType networkType;
        /// <summary>
        /// Must be non-null before packing, because WireByteSize and PackWireBytes both pass it to
        /// Encoding.UTF8.GetBytes.
        /// </summary>
        private String networkName;
        private Int32 networkId;
        private Boolean rootNetwork;
        private Boolean backplaneClockSource;
        private Int32 rootClockDistance;
        private Boolean suppressClockSyncFault;

        public MediaNetworkCardClass
        (
            
        )
        {
            ioCardIndex = 0;
            networkType = MediaNetworkType.INVALID_MEDIANETWORKTYPE;
            networkName = String.Empty;
            networkId = 0;
            rootNetwork = false;
            backplaneClockSource = false;
            rootClockDistance = 0;
            suppressClockSyncFault = false;
        }

        public Int32 IoCardIndex
        {
            get { return ioCardIndex; }

            set { ioCardIndex = value; }
        }

        public MediaNetworkType NetworkType
        {
            get { return networkType; }

            set { networkType = value; }
        }

        public String NetworkName
        {
            get { return networkName; }

            set { networkName = value; }
        }

        public Int32 NetworkId
        {
            get { return networkId; }

            set { networkId = value; }
        }

        public Boolean RootNetwork
        {
            get { return rootNetwork; }

            set { rootNetwork = value; }
        }

        public Boolean BackplaneClockSource
        {
            get { return backplaneClockSource; }

            set { backplaneClockSource = value; }
        }

        public Int32 RootClockDistance
        {
            get { return rootClockDistance; }

            set { rootClockDistance = value; }
        }

        public Boolean SuppressClockSyncFault
        {
            get { return suppressClockSyncFault; }

            set { suppressClockSyncFault = value; }
        }

        public Int32 WireByteSize
        {
            get
            {
                // 32 covers the 4-byte header and the seven fixed 4-byte fields. The name adds a
                // 4-byte length, its UTF-8 bytes and a 1-byte terminator, which is the "+ 5". For
                // "net1" the total is 32 + 4 + 5 = 41.
                return 32 + (Encoding.UTF8.GetBytes(networkName).Length + 5);
            }
        }

        public Boolean SizeIsConstant
        {
            // The total changes with the UTF-8 length of networkName.
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(MediaNetworkCardClass);
        }

        public object AsValue()
        {
            return this;
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;

            // Reads from the start of the array and treats its whole length as the limit.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __ix = __index;
            Int32 __size = 0;

            // Nothing is read unless the 4-byte header fits; on failure the index stays where it
            // was.
            Boolean success = __ix + 4 <= __indexLimit;

            if (success)
            {
                __size = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                __ix += 4;

                // The size counts its own header, so a value of 4 or less carries no fields. A
                // first byte of 0x80 or more shifts to a negative value and fails here too.
                if ((__size <= 4) || (__index + __size) > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    // Every later read is bounded by this struct's declared end rather than by the
                    // caller's limit.
                    __indexLimit = __index + __size;

                    // success == true
                    if ((__ix + 4) > __indexLimit)
                    {
                        // "ioCardIndex"
                        success = (__ix == __indexLimit);
                    }
                    else
                    {
                        // Before each field, a guard treats fewer than 4 remaining bytes as
                        // success only if the data ends exactly there. Fields after that point
                        // keep their current values, while 1 to 3 stray bytes fail the whole
                        // unpack. Fields already assigned before a failure stay assigned.
                        ioCardIndex = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                        __ix += 4;

                        // success == true
                        if ((__ix + 4) > __indexLimit)
                        {
                            // "networkType"
                            success = (__ix == __indexLimit);
                        }
                        else
                        {
                            // The integer is cast straight to the enum, so a number with no named
                            // member is still stored as it is.
                            networkType = (MediaNetworkType)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                            __ix += 4;

                            // success == true
                            if ((__ix + 4) > __indexLimit)
                            {
                                // "networkName"
                                success = (__ix == __indexLimit);
                            }
                            else
                            {
                                // This length includes the terminating byte. An empty name packs
                                // as 1 and "net1" packs as 5.
                                UInt32 __stringSize = ((UInt32)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]));
                                __ix += 4;

                                // __ix is Int32 and __stringSize is UInt32, so the sum is computed
                                // as a long. A length with the high bit set therefore cannot wrap
                                // around and slip past this check.
                                if ((__ix + __stringSize) > __indexLimit)
                                {
                                    success = false;
                                }
                                else
                                {
                                    // success == true
                                    if (__stringSize > 1)
                                    {
                                        // Decodes one byte fewer than the length to drop the
                                        // terminator, and that last byte is not checked. With a
                                        // length of 5 and the bytes 6E 65 74 31 00, the name is
                                        // "net1".
                                        networkName = Encoding.UTF8.GetString(__wireBytes, (int)__ix, (int)__stringSize - 1);
                                    }
                                    else
                                    {
                                        // A length of 0 or 1 holds no characters, so the name is
                                        // set to empty.
                                        networkName = String.Empty;
                                    }

                                    // Skips the whole counted length, terminator included, so
                                    // networkId starts right after it without any alignment
                                    // padding.
                                    __ix += (int)__stringSize;

                                    // success == true
                                    if ((__ix + 4) > __indexLimit)
                                    {
                                        // "networkId"
                                        success = (__ix == __indexLimit);
                                    }
                                    else
                                    {
                                        networkId = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                                        __ix += 4;

                                        // success == true
                                        if ((__ix + 4) > __indexLimit)
                                        {
                                            // "rootNetwork"
                                            success = (__ix == __indexLimit);
                                        }
                                        else
                                        {
                                            // The flag is true if any of its 4 bytes is nonzero.
                                            // The packer writes 00 00 00 01 for true and all zeros
                                            // for false.
                                            rootNetwork = (__wireBytes[__ix] != 0 || __wireBytes[__ix + 1] != 0 || __wireBytes[__ix + 2] != 0 || __wireBytes[__ix + 3] != 0);
                                            __ix += 4;

                                            // success == true
                                            if ((__ix + 4) > __indexLimit)
                                            {
                                                // "backplaneClockSource"
                                                success = (__ix == __indexLimit);
                                            }
                                            else
                                            {
                                                backplaneClockSource = (__wireBytes[__ix] != 0 || __wireBytes[__ix + 1] != 0 || __wireBytes[__ix + 2] != 0 || __wireBytes[__ix + 3] != 0);
                                                __ix += 4;

                                                // success == true
                                                if ((__ix + 4) > __indexLimit)
                                                {
                                                    // "rootClockDistance"
                                                    success = (__ix == __indexLimit);
                                                }
                                                else
                                                {
                                                    rootClockDistance = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                                                    __ix += 4;

                                                    // success == true
                                                    if ((__ix + 4) > __indexLimit)
                                                    {
                                                        // "suppressClockSyncFault"
                                                        success = (__ix == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        suppressClockSyncFault = (__wireBytes[__ix] != 0 || __wireBytes[__ix + 1] != 0 || __wireBytes[__ix + 2] != 0 || __wireBytes[__ix + 3] != 0);
                                                        __ix += 4;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (success)
            {
                // The index advances by the declared size, so trailing fields from a longer struct
                // are skipped over.
                __index = __index + __size;
            }

            return success;
        }

        public Byte[] PackWireBytes()
        {
            // WireByteSize is computed once, so the array length and the header written into it
            // agree.
            Int32 __structSize = WireByteSize;
            Byte[] __outArr = new Byte[__structSize];
            Int32 index = 0;

            PackWireBytes(__outArr, ref index, __structSize);

            return __outArr;
        }

        /// <summary>
        /// The destination must have WireByteSize bytes free from the index. The size is recomputed
        /// from networkName here, so the name must not change between sizing the buffer and
        /// packing.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)__structSize;

            __destination[__index++] = (Byte)(ioCardIndex >> 24);
            __destination[__index++] = (Byte)(ioCardIndex >> 16);
            __destination[__index++] = (Byte)(ioCardIndex >> 8);
            __destination[__index++] = (Byte)ioCardIndex;

            __destination[__index++] = (Byte)((Int32)networkType >> 24);
            __destination[__index++] = (Byte)((Int32)networkType >> 16);
            __destination[__index++] = (Byte)((Int32)networkType >> 8);
            __destination[__index++] = (Byte)networkType;

            var __stringBytes = Encoding.UTF8.GetBytes(networkName);
            // Plus one for the terminating zero written after the copied bytes; this matches what
            // the reader strips.
            Int32 __stringBytesSize = __stringBytes.Length + 1;

            __destination[__index++] = (Byte)(__stringBytesSize >> 24);
            __destination[__index++] = (Byte)(__stringBytesSize >> 16);
            __destination[__index++] = (Byte)(__stringBytesSize >> 8);
            __destination[__index++] = (Byte)__stringBytesSize;

            // The encoded bytes go straight into the destination. CopyTo throws if fewer bytes
            // remain than the name needs.
            __stringBytes.CopyTo(__destination, __index);
            __index += __stringBytes.Length;

            __destination[__index++] = 0;

            __destination[__index++] = (Byte)(networkId >> 24);
            __destination[__index++] = (Byte)(networkId >> 16);
            __destination[__index++] = (Byte)(networkId >> 8);
            __destination[__index++] = (Byte)networkId;

            // Each flag takes a full 4-byte slot with the value in the last byte, matching the
            // any-nonzero test in the reader.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = rootNetwork ? (Byte)1 : (Byte)0;

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = backplaneClockSource ? (Byte)1 : (Byte)0;

            __destination[__index++] = (Byte)(rootClockDistance >> 24);
            __destination[__index++] = (Byte)(rootClockDistance >> 16);
            __destination[__index++] = (Byte)(rootClockDistance >> 8);
            __destination[__index++] = (Byte)rootClockDistance;

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = suppressClockSyncFault ? (Byte)1 : (Byte)0;
        }

        public JsonNode ToJson()
        {
            JsonObject retVal = new JsonObject( );

            retVal.Add("ioCardIndex", this.ioCardIndex);
            // The enum is written by name, and FromJson parses that name back.
            retVal.Add("networkType", this.networkType.ToString());
            retVal.Add("networkName", this.networkName);
            retVal.Add("networkId", this.networkId);
            retVal.Add("rootNetwork", this.rootNetwork);
            retVal.Add("backplaneClockSource", this.backplaneClockSource);
            retVal.Add("rootClockDistance", this.rootClockDistance);
            retVal.Add("suppressClockSyncFault", this.suppressClockSyncFault);

            return retVal;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each key must be present with a compatible value; a missing key makes the indexer
            // return null and the conversion throws. Fields assigned before the failing key keep
            // their new values.
            this.ioCardIndex = (System.Int32)jvalue["ioCardIndex"];
            // Enum.Parse throws if the text names no member.
            this.networkType = Enum.Parse<MediaNetworkType>(jvalue["networkType"].ToString());
            this.networkName = (System.String)jvalue["networkName"];
            this.networkId = (System.Int32)jvalue["networkId"];
            this.rootNetwork = (System.Boolean)jvalue["rootNetwork"];
            this.backplaneClockSource = (System.Boolean)jvalue["backplaneClockSource"];
            this.rootClockDistance = (System.Int32)jvalue["rootClockDistance"];
            this.suppressClockSyncFault = (System.Boolean)jvalue["suppressClockSyncFault"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            // A null argument gives false, but an object of another type makes this cast throw.
            var __lhs = (MediaNetworkCardClass)__otherObj;

            if (this.ioCardIndex != __lhs.ioCardIndex) return false;
            if (this.networkType != __lhs.networkType) return false;
            // The string operator compares characters ordinally and case-sensitively.
            if (this.networkName != __lhs.networkName) return false;
            if (this.networkId != __lhs.networkId) return false;
            if (this.rootNetwork != __lhs.rootNetwork) return false;
            if (this.backplaneClockSource != __lhs.backplaneClockSource) return false;
            if (this.rootClockDistance != __lhs.rootClockDistance) return false;
            if (this.suppressClockSyncFault != __lhs.suppressClockSyncFault) return false;

            return true;
        }
    }
}
