/*
 * Carries the status of one amplified channel and converts it to and from a big-endian wire struct
 * and a JSON object. The status is three StatusType values, each paired with a uint reason, plus a
 * flag for an active failover test. The wire struct is a 4-byte size prefix counting itself,
 * followed by the seven fields as 4-byte words in declaration order, 32 bytes in all. Unpack
 * bounds its scan by that prefix and lets the struct end early at any field boundary, while pack
 * always writes all 32 bytes. In JSON the status values travel as enum names.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface
{
    /* WSC:
     * typedef struct
     * {
     *     WireSize   size;
     *     StatusType signalStatus;
     *     UInt32     signalStatusReason;
     *     StatusType loadStatus;
     *     UInt32     loadStatusReason;
     *     StatusType ampStatus;
     *     UInt32     ampStatusReason;
     *     Boolean    failoverTestActive;
     * } AmplifiedChannelIndicatorsType_t;
     */
    public sealed class AmplifiedChannelIndicatorsType : IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
    {
        /// <summary>
        /// Status fields hold values of the StatusType enum from the AudioExpanderLabgruppen
        /// namespace. Each one is followed on the wire by its uint reason.
        /// </summary>
        private Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType   signalStatus;
        private uint      signalStatusReason;
        private Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType   loadStatus;
        private uint      loadStatusReason;
        private Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType   ampStatus;
        private uint      ampStatusReason;
        private Boolean    failoverTestActive;
    
        public AmplifiedChannelIndicatorsType ()
        {
            // A fresh instance starts every status at STATUS_OK with reason 0. These are the
            // values a short wire struct leaves in place for the fields it omits.
            this.signalStatus = Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType.STATUS_OK;
            this.signalStatusReason = 0;
            this.loadStatus = Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType.STATUS_OK;
            this.loadStatusReason = 0;
            this.ampStatus = Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType.STATUS_OK;
            this.ampStatusReason = 0;
            this.failoverTestActive = false;
        }
    
        public Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType SignalStatus 
        {
            get => signalStatus; 
            set => this.signalStatus = value;
        }

        public uint SignalStatusReason 
        {
            get => signalStatusReason; 
            set => this.signalStatusReason = value;
        }

        public Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType LoadStatus 
        {
            get => loadStatus; 
            set => this.loadStatus = value;
        }

        public uint LoadStatusReason 
        {
            get => loadStatusReason; 
            set => this.loadStatusReason = value;
        }

        public Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType AmpStatus 
        {
            get => ampStatus; 
            set => this.ampStatus = value;
        }

        public uint AmpStatusReason 
        {
            get => ampStatusReason; 
            set => this.ampStatusReason = value;
        }

        public bool FailoverTestActive 
        {
            get => failoverTestActive; 
            set => this.failoverTestActive = value;
        }

        /// <summary>
        /// The 4-byte prefix plus seven 4-byte fields. The size is constant because no field varies
        /// in length.
        /// </summary>
        public int WireByteSize  { get => 32; }
        
        public bool SizeIsConstant    => true;
        public Type ValueType ()      => typeof(AmplifiedChannelIndicatorsType);
        public Object AsValue ()      => this;     // No wrapping needed here.
        
        /// <summary>
        /// Unpacks from offset 0 using the whole array as the limit, and discards the advanced
        /// index.
        /// </summary>
        public bool UnpackWireBytes (Byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes (__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Decodes one struct at __index within __indexLimit, assigning each field as it is read.
        /// On success __index moves by the declared size; a false result may leave earlier fields
        /// overwritten.
        /// </summary>
        public bool UnpackWireBytes (Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __scanStartIndex = __index;
            int     __structSize = 0;
            // Needs at least the 4 prefix bytes before __indexLimit.
            bool    __success    = (__scanStartIndex+4) <= __indexLimit;
        
            if (__success)
            {
                // The prefix is read big-endian into an int. A high first byte makes it negative,
                // and it is rejected below.
                __structSize = ((__wireBytes [__scanStartIndex+0] <<  24) 
                            |   (__wireBytes [__scanStartIndex+1] <<  16)
                            |   (__wireBytes [__scanStartIndex+2] <<   8)
                            |    __wireBytes [__scanStartIndex+3]);
                __scanStartIndex += 4;
                
                // Sizes of 4 or less hold no field, and sizes past the limit mean truncated input.
                // Both fail with the fields untouched.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __success = false;  // Not enough data to unpack or not this kind of struct.
                }
                else
                {
                    // With a prefix of 32 at __index 100, the limit becomes 132 even if the caller
                    // allowed more.
                    __indexLimit = (__index + __structSize);       // Don't scan beyond the end of the struct.
        
                    if ((__scanStartIndex + 4) <= __indexLimit)
                    {
                        // The big-endian word is cast straight to StatusType with no check against
                        // its defined members, so an unknown code is stored as it is.
                        signalStatus = (Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType)((__wireBytes [__scanStartIndex+0] <<  24) 
                                   |   (__wireBytes [__scanStartIndex+1] <<  16)
                                   |   (__wireBytes [__scanStartIndex+2] <<   8)
                                   |    __wireBytes [__scanStartIndex+3]);
                        __scanStartIndex += 4;
                        // From here on, a field that does not fit is accepted only when the scan
                        // sits exactly at the struct end. A prefix of 12 reads signalStatus and
                        // signalStatusReason and stops with success. A prefix of 14 fails because
                        // 12 != 14.
                        if ((__scanStartIndex + 4) <= __indexLimit)
                        {
                            signalStatusReason = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                                   |      ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                                   |      ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                                   |       (uint)__wireBytes [__scanStartIndex+3];
                            __scanStartIndex += 4;
                            if ((__scanStartIndex + 4) <= __indexLimit)
                            {
                                loadStatus = (Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType)((__wireBytes [__scanStartIndex+0] <<  24) 
                                           |   (__wireBytes [__scanStartIndex+1] <<  16)
                                           |   (__wireBytes [__scanStartIndex+2] <<   8)
                                           |    __wireBytes [__scanStartIndex+3]);
                                __scanStartIndex += 4;
                                if ((__scanStartIndex + 4) <= __indexLimit)
                                {
                                    loadStatusReason = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                                           |      ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                                           |      ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                                           |       (uint)__wireBytes [__scanStartIndex+3];
                                    __scanStartIndex += 4;
                                    if ((__scanStartIndex + 4) <= __indexLimit)
                                    {
                                        ampStatus = (Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType)((__wireBytes [__scanStartIndex+0] <<  24) 
                                                   |   (__wireBytes [__scanStartIndex+1] <<  16)
                                                   |   (__wireBytes [__scanStartIndex+2] <<   8)
                                                   |    __wireBytes [__scanStartIndex+3]);
                                        __scanStartIndex += 4;
                                        if ((__scanStartIndex + 4) <= __indexLimit)
                                        {
                                            ampStatusReason = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                                                   |      ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                                                   |      ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                                                   |       (uint)__wireBytes [__scanStartIndex+3];
                                            __scanStartIndex += 4;
                                            if ((__scanStartIndex + 4) <= __indexLimit)
                                            {
                                                // Any nonzero word decodes as true.
                                                failoverTestActive = (UInt32)( (__wireBytes[__scanStartIndex+0] <<  24) | (__wireBytes[__scanStartIndex+1] <<  16) |
                                                 (__wireBytes[__scanStartIndex+2] <<   8) | (__wireBytes[__scanStartIndex+3]) ) != 0;
                                                __scanStartIndex += 4;
                                            }
                                            else __success = (__scanStartIndex == __indexLimit);
                                        }
                                        else __success = (__scanStartIndex == __indexLimit);
                                    }
                                    else __success = (__scanStartIndex == __indexLimit);
                                }
                                else __success = (__scanStartIndex == __indexLimit);
                            }
                            else __success = (__scanStartIndex == __indexLimit);
                        }
                        else __success = (__scanStartIndex == __indexLimit);
                    }
                    else __success = (__scanStartIndex == __indexLimit);
                }
            }
        
            if (__success)
            {   // Indicate that we have have consumd the struct.
                // Moves by the declared size, so a longer struct's extra trailing bytes are
                // skipped. __index is not moved on failure.
                __index += __structSize;
            }
        
            return __success;
        }
        
        public Byte[] PackWireBytes ()
        {
            // Always allocates 32 bytes, which the private packer fills completely.
            int __structSize = WireByteSize;
            var __wireBytes = new Byte[__structSize];
            int __index     = 0;
            
            PackWireBytes (__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }
    
        // Below we always pack the full extent of any local struct data.
        public void PackWireBytes (Byte[] __destination, ref int __index)
        {
            // Needs 32 free bytes from __index. A shorter array throws IndexOutOfRangeException
            // after some bytes have been written.
            PackWireBytes (__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the prefix and all seven fields most significant byte first, and advances __index
        /// by 32.
        /// </summary>
        private void PackWireBytes (Byte[] __destination, ref int __index, int __structSize)
        {
            /* Write size first. */
            __destination [__index++] = (Byte)(((UInt32) __structSize >> 24) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize >> 16) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize >>  8) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize      ) & 0xFF); 
    
            /* Packing member 'signalStatus' (endian-agnostic method) */
            __destination [__index++] = (Byte)(((UInt32)signalStatus >> 24) & 0xFF); 
            // Each status is cast to UInt32 before shifting. This is the counterpart of the
            // unpacker's cast from int back to StatusType.
            __destination [__index++] = (Byte)(((UInt32)signalStatus >> 16) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)signalStatus >>  8) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)signalStatus      ) & 0xFF); 
    
            /* Packing member 'signalStatusReason' (endian-agnostic method) */
            __destination [__index++] = (Byte)((signalStatusReason >> 24) & 0xFF); 
            __destination [__index++] = (Byte)((signalStatusReason >> 16) & 0xFF); 
            __destination [__index++] = (Byte)((signalStatusReason >>  8) & 0xFF); 
            __destination [__index++] = (Byte)((signalStatusReason      ) & 0xFF); 
    
            /* Packing member 'loadStatus' (endian-agnostic method) */
            __destination [__index++] = (Byte)(((UInt32)loadStatus >> 24) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)loadStatus >> 16) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)loadStatus >>  8) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)loadStatus      ) & 0xFF); 
    
            /* Packing member 'loadStatusReason' (endian-agnostic method) */
            __destination [__index++] = (Byte)((loadStatusReason >> 24) & 0xFF); 
            __destination [__index++] = (Byte)((loadStatusReason >> 16) & 0xFF); 
            __destination [__index++] = (Byte)((loadStatusReason >>  8) & 0xFF); 
            __destination [__index++] = (Byte)((loadStatusReason      ) & 0xFF); 
    
            /* Packing member 'ampStatus' (endian-agnostic method) */
            __destination [__index++] = (Byte)(((UInt32)ampStatus >> 24) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)ampStatus >> 16) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)ampStatus >>  8) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32)ampStatus      ) & 0xFF); 
    
            /* Packing member 'ampStatusReason' (endian-agnostic method) */
            __destination [__index++] = (Byte)((ampStatusReason >> 24) & 0xFF); 
            __destination [__index++] = (Byte)((ampStatusReason >> 16) & 0xFF); 
            __destination [__index++] = (Byte)((ampStatusReason >>  8) & 0xFF); 
            __destination [__index++] = (Byte)((ampStatusReason      ) & 0xFF); 
    
            /* Convert boolean for wire transmission */
            __destination [__index+0] = 0;
            __destination [__index+1] = 0;
            __destination [__index+2] = 0;
            __destination [__index+3] = (Byte)(failoverTestActive ? 1 : 0);
            // The flag occupies a full word: three zero bytes, then 1 or 0.
            __index          += 4;   // Advance...
    
        }
    
        /// <summary>
        /// Status values are written as their enum names via ToString, the reasons as numbers and
        /// the flag as a JSON boolean.
        /// </summary>
        public JsonNode ToJson ()
        {
            var __node = new JsonObject();
    
            /* Writing 'signalStatus' as enumeration(int32) */
            __node.Add ("signalStatus", signalStatus.ToString());
            
            /* Writing 'signalStatusReason' as unsigned integer. */
            __node.Add ("signalStatusReason", this.signalStatusReason);
            
            /* Writing 'loadStatus' as enumeration(int32) */
            __node.Add ("loadStatus", loadStatus.ToString());
            
            /* Writing 'loadStatusReason' as unsigned integer. */
            __node.Add ("loadStatusReason", this.loadStatusReason);
            
            /* Writing 'ampStatus' as enumeration(int32) */
            __node.Add ("ampStatus", ampStatus.ToString());
            
            /* Writing 'ampStatusReason' as unsigned integer. */
            __node.Add ("ampStatusReason", this.ampStatusReason);
            
            /* Writing 'failoverTestActive' as Boolean */
            __node.Add ("failoverTestActive", this.failoverTestActive);
            
            return (JsonNode)__node;
        }
    
        public void FromJson (JsonNode jvalue)
        {
            // Enum.Parse turns the stored name back into StatusType and throws for a name it does
            // not recognise; a missing key throws as well. Keys are read in field order, so
            // earlier fields are already set when a later one fails.
            this.signalStatus = (Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType)Enum.Parse (typeof(Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType), jvalue["signalStatus"].ToString());
            this.signalStatusReason = (System.UInt32) jvalue["signalStatusReason"];
            this.loadStatus = (Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType)Enum.Parse (typeof(Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType), jvalue["loadStatus"].ToString());
            this.loadStatusReason = (System.UInt32) jvalue["loadStatusReason"];
            this.ampStatus = (Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType)Enum.Parse (typeof(Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen.StatusType), jvalue["ampStatus"].ToString());
            this.ampStatusReason = (System.UInt32) jvalue["ampStatusReason"];
            this.failoverTestActive = (Boolean) jvalue["failoverTestActive"];
        }
        
    
        /// <summary>
        /// Compares all seven fields; null gives false.
        /// </summary>
        public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj is null)
            {
                return false;
            }
            
            // An argument of another class throws InvalidCastException here, instead of comparing
            // unequal.
            var __other = (AmplifiedChannelIndicatorsType) __otherObj;
            if (this.signalStatus != __other.signalStatus)
                return false;
            if (this.signalStatusReason != __other.signalStatusReason)
                return false;
            if (this.loadStatus != __other.loadStatus)
                return false;
            if (this.loadStatusReason != __other.loadStatusReason)
                return false;
            if (this.ampStatus != __other.ampStatus)
                return false;
            if (this.ampStatusReason != __other.ampStatusReason)
                return false;
            if (this.failoverTestActive != __other.failoverTestActive)
                return false;
            return true;
        }
    }  /* class AmplifiedChannelIndicatorsType */
} /* namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface */
