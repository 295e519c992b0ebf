/*
 * Turns a launch block's per-channel settings into big-endian wire bytes and JSON, and back.
 * Configuration holds a header and a list of PerChannelAttrs records, and ENRDLaunchBlock lists
 * those types as its attributes. Every encoding starts with a 4-byte size that counts itself and
 * is followed by the members in declaration order. Unpacking reads that size, narrows the limit to
 * it, decodes members in the same order and moves the caller's index past the whole struct only on
 * success. Packing needs a destination with at least WireByteSize bytes left at the index.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.AecAlgorithmCommon;

namespace Welvitec.CmdPipe.BOA2.ENRDLaunchInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Header and channel list are readonly references whose contents are changed in place by
        /// unpacking and FromJson.
        /// </summary>
        readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        readonly    List<PerChannelAttrs> channelAttrs;

        public   Configuration()
        {
            hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            channelAttrs = new  List<PerChannelAttrs>();
        }

        public  Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get {return hdr;}
        }

        public   List<PerChannelAttrs> ChannelAttrs
        {
            get {return channelAttrs;}
        }

        public int WireByteSize
        {
            get
            {
                // Allots 12 bytes to hdr, 4 to the element count and 16
                // (PerChannelAttrs.WireByteSize) to each channel; two channels give 12 + 4 + 32 =
                // 48.
                return 12 + (4 + ((channelAttrs.Count * 16))); 
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // The size grows with the channel count, so callers must size buffers per
                // instance.
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public Object AsValue()
        {
            return this;
        }

        /// Populates/modifies this C# object by unmarshalling the contents of the byte array containing 
        /// the wire bytes representation of this C# object.
        /// returns boolean TRUE if successful, FALSE on bytes unpacking error.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Starts at offset 0 and lets the whole array be the limit, so bytes after the encoded
            // struct are allowed and ignored.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// Populates/modifies this C# object by unmarshalling the contents of the byte array starting at the specified index.
        /// On success the index parameter is advanced past the unpacked struct.
        /// returns boolean TRUE if successful, FALSE on bytes unpacking error.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            int __structSize = 0;
            bool __status = true;

            // At least the 4-byte size prefix must fit before the limit.
            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }

            // Big-endian: bytes 00 00 00 30 decode to 48.
            __structSize = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) |
                           (__wireBytes[__currentIndex++] << 8) | (__wireBytes[__currentIndex++]);

            // A size of 4 or less cannot hold any member; a value with the top bit set turns
            // negative and is also rejected here.
            if (__structSize <= 4) // Size from wire includes the size field itself.
            {
                return false;
            }

            // The declared size must fit before the caller's limit; with __index 10 and size 48
            // the limit must be at least 58.
            if (__index + __structSize > __indexLimit)
            {
                return false;
            }

            // New upper limit.
            __indexLimit = __index + __structSize;

            if (__currentIndex == __indexLimit) // empty/nil struct
            {
                __index += __structSize;
                return true;
            }

            do
            {
                // The header decodes first and moves __currentIndex past its own encoding, bounded
                // by this struct's limit.
                if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {__status = false;
                    break;
                }

                // A struct that ends right after the header is accepted, and channelAttrs is left
                // as it was.
                if (__currentIndex == __indexLimit)
                {
                    break; // last member
                }

                // Decoded channels are added after any entries already in channelAttrs, since the
                // list is not emptied first.
                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                {
                    __status = false; 
                    break;
                }
            } while (false);

            if (__status)
            {
                // Jumps by the declared size rather than by the bytes read, so any trailing bytes
                // inside the struct are skipped; from 10 with size 48 the index becomes 58.
                __index += __structSize;
            }

            return __status;
        } // UnpackWireBytes()

        /// Packs/marshalls the contents of this C# object into a byte array using the wire-bytes representation for this object.  
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            // The array is exactly WireByteSize long, and that same value is written as the size
            // prefix.
            byte [] __destination = new byte[structSize];

            int index = 0;
            PackWireBytes (__destination, ref index, structSize);
            
            return __destination;
        }
        /// <summary>
        /// Writes into the caller's array at __index and leaves __index just past the struct; the
        /// caller must supply WireByteSize free bytes.
        /// </summary>
        public void PackWireBytes (byte[] __destination, ref int __index)
        {
            PackWireBytes (__destination, ref __index, WireByteSize);        
        }

        private void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix, most significant byte first, matching the read in UnpackWireBytes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // The header packs itself, including whatever prefix it writes, before the channel
            // count.
            hdr.PackWireBytes (__destination, ref __index);

            // Text equivalent of following: 
            //     pack the 'channelAttrs' member in order.
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // Only the channel list is written; hdr has no JSON form here.
            var jsonObject = new  System.Text.Json.Nodes.JsonObject { 
                { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            };

            return jsonObject;
        } // ToJson()

        public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Parsed channels are appended to channelAttrs and hdr is not touched; a missing key
            // gives null, and iterating it throws.
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        } // FromJson()

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray __list = new System.Text.Json.Nodes.JsonArray();

            foreach (PerChannelAttrs __item in __member)
            {
                __list.Add (__item.ToJson());
            }

            return __list;
        } // __ToJsonHelper1()

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // The cast throws if the value is not a JSON array.
            foreach ( System.Text.Json.Nodes.JsonNode jnode in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                PerChannelAttrs __item = new PerChannelAttrs();
                __item.FromJson(jnode); 
                __l.Add(__item);
            }
        } // __FromJsonHelper1()

        /// Compares this object with another object. This object is equal to otherObj if and only if all of the members
        /// are equal.
        /// Returns TRUE if members are equal, false otherwise.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws InvalidCastException when the other object is a different marshaling
            // class.
            Configuration x = (Configuration)__otherObj;

            if (!hdr.ValueEquals(x.hdr))
            {
                return false;
            }

            // Channel lists must match element by element and in the same order.
            if (!__CompareHelper1(channelAttrs, x.channelAttrs))
            {
                return false;
            }

            return true;
        } // ValueEquals

        /// <summary>
        /// Reads a 4-byte unsigned big-endian element count and then that many self-sized
        /// PerChannelAttrs, all bounded by __indexLimit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex,  int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __status = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __numElems = (((uint)(__wireBytes[__currentIndex++])) << 24) | 
                           (((uint)(__wireBytes[__currentIndex++])) << 16) |
                           (((uint)(__wireBytes[__currentIndex++])) << 8) | 
                           (((uint)(__wireBytes[__currentIndex++])));
                
                // If the count is 3 but only two items fit, the third pass finds __currentIndex at
                // the limit and fails, leaving the two decoded items in the list.
                for (uint __elemIndex = 0;  __elemIndex < __numElems; __elemIndex++)
                {
                    PerChannelAttrs __item = new PerChannelAttrs();
                    // Stops before reading an item when the struct's bytes are used up, so an
                    // inflated count cannot run past the limit.
                    if (__currentIndex == __indexLimit)
                    {
                        __status = false;
                        break;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __status = false;
                        break;
                    }
                    // Items are added only after they decode successfully; items added earlier
                    // stay in the list even if a later one fails.
                    __sequenceList.Add(__item);
                }
                return __status;
            }

            // Fewer than 4 bytes left for the count is a failure, unlike a missing list, which the
            // caller checks first.
            return false;
        } // __UnpackHelper1()

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __n = __member.Count;
            // Count is written big-endian as 4 bytes, matching the uint read in __UnpackHelper1.
            __destination[__index++] = (byte)(__n >> 24); // serialize number of elements in list of value types
            __destination[__index++] = (byte)(__n >> 16);
            __destination[__index++] = (byte)(__n >> 8);
            __destination[__index++] =  (byte)__n;

            foreach (PerChannelAttrs __item in __member)
            {
                // Each item writes its own 16-byte, size-prefixed encoding.
                __item.PackWireBytes(__destination, ref __index); // each item 
            }
        }

        /// <summary>
        /// Walks both sequences in step; [a,b] against [a] fails when the second runs out, and [a]
        /// against [a,b] fails when the final MoveNext still finds an element.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            IEnumerator<PerChannelAttrs> it1 = __item1.GetEnumerator();
            IEnumerator<PerChannelAttrs> it2 = __item2.GetEnumerator();
            
            // It is possible that the lists are not equal length; in that case 
            // loop out on the first one that ends but counting down the second.
            try
            {
                while (it1.MoveNext())
                {
                    if (!it2.MoveNext())
                    {
                        return false;
                    }
                    if (!it1.Current.ValueEquals(it2.Current))
                    {
                        return false;
                    }
                }
                return !it2.MoveNext();
            }
            finally
            {
                // Both enumerators are disposed on every return path.
                it1.Dispose();
                it2.Dispose();
            }
        }
    }

    /// <summary>
    /// One channel's settings, 16 bytes on the wire: the size prefix 16, nlpMode and nrdMode as
    /// big-endian int32 values, and bypass as 4 bytes with 0 or 1 in the last byte.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        NonlinearProcessingMode nlpMode;
        AECInterface.NoiseRedMode nrdMode;
        bool bypass;

        public   PerChannelAttrs()
        {
            // New objects start at the INVALID_ enum members, so fields that an unpack skips keep
            // those values.
            nlpMode = NonlinearProcessingMode.INVALID_NONLINEARPROCESSINGMODE;
            nrdMode = AECInterface.NoiseRedMode.INVALID_NOISEREDMODE;
            bypass = false;
        }

        public NonlinearProcessingMode NlpMode
        {
            get {return this.nlpMode;}
            set {nlpMode = value;}
        }

        public AECInterface.NoiseRedMode NrdMode
        {
            get {return this.nrdMode;}
            set {nrdMode = value;}
        }

        public bool Bypass
        {
            get {return this.bypass;}
            set {bypass = value;}
        }

        public int WireByteSize
        {
            get
            {
                return 16;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public Object AsValue()
        {
            return this;
        }

        /// Populates/modifies this C# object by unmarshalling the contents of the byte array containing 
        /// the wire bytes representation of this C# object.
        /// returns boolean TRUE if successful, FALSE on bytes unpacking error.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // The whole array is the limit, so extra bytes after the 16-byte record are ignored.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// Populates/modifies this C# object by unmarshalling the contents of the byte array starting at the specified index.
        /// On success the index parameter is advanced past the unpacked struct.
        /// returns boolean TRUE if successful, FALSE on bytes unpacking error.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            int __structSize = 0;
            bool __status = true;

            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }

            __structSize = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) |
                           (__wireBytes[__currentIndex++] << 8) | (__wireBytes[__currentIndex++]);

            if (__structSize <= 4) // Size from wire includes the size field itself.
            {
                return false;
            }

            if (__index + __structSize > __indexLimit)
            {
                return false;
            }

            // New upper limit.
            __indexLimit = __index + __structSize;

            do
            {
                // Each field is read only if its 4 bytes fit; ending exactly on a field boundary
                // counts as success and leaves the remaining fields unchanged.
                if ((__currentIndex + 4) > __indexLimit)
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        // Ending partway through a field is a failure.
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                // The int is cast straight to the enum with no range check, so any value is stored
                // as is.
                nlpMode = (NonlinearProcessingMode) ((__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) |
                                                     (__wireBytes[__currentIndex++] << 8) | (__wireBytes[__currentIndex++]));

                // With size 12, nlpMode and nrdMode are read and this check ends the loop with
                // bypass unchanged.
                if ((__currentIndex + 4) > __indexLimit)
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                nrdMode = (AECInterface.NoiseRedMode) ((__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) |
                                                        (__wireBytes[__currentIndex++] << 8) | (__wireBytes[__currentIndex++]));

                if ((__currentIndex + 4) > __indexLimit)
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                // Any nonzero byte among the four counts as true; packing always writes 00 00 00
                // 01 for true.
                bypass = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 ||
                          __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                __currentIndex += 4;
            }
            while (false);

            if (__status)
            {
                // Moves by the declared size, so a 20-byte encoding has its last 4 unread bytes
                // skipped.
                __index += __structSize;
            }

            return __status;
        } // UnpackWireBytes()

        /// Packs/marshalls the contents of this C# object into a byte array using the wire-bytes representation for this object.  
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte [] __destination = new byte[structSize];

            int index = 0;
            // Passes the constant 16 so the prefix and the array length agree.
            PackWireBytes (__destination, ref index, structSize);
            
            return __destination;
        }
        public void PackWireBytes (byte[] __destination, ref int __index)
        {
            PackWireBytes (__destination, ref __index, WireByteSize);        
        }

        private void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // The enum's int value is written big-endian; the fields go in the same order
            // UnpackWireBytes reads them.
            __destination[__index++] = (byte)((int)nlpMode >> 24);
            __destination[__index++] = (byte)((int)nlpMode >> 16);
            __destination[__index++] = (byte)((int)nlpMode >> 8);
            __destination[__index++] = (byte)(int)nlpMode;

            __destination[__index++] = (byte)((int)nrdMode >> 24);
            __destination[__index++] = (byte)((int)nrdMode >> 16);
            __destination[__index++] = (byte)((int)nrdMode >> 8);
            __destination[__index++] = (byte)(int)nrdMode;

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(bypass ? 1 : 0);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // Enums are written by name; a value with no named member comes out as its number in
            // text.
            var jsonObject = new  System.Text.Json.Nodes.JsonObject { 
                { "nlpMode", nlpMode.ToString() },
                { "nrdMode", nrdMode.ToString() },
                { "bypass", bypass }
            };

            return jsonObject;
        } // ToJson()

        public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Enum.Parse accepts member names or numeric strings and throws on anything else; a
            // missing key throws before parsing.
            nlpMode = (NonlinearProcessingMode) Enum.Parse(typeof(NonlinearProcessingMode), jvalue["nlpMode"].ToString());
            nrdMode = (AECInterface.NoiseRedMode) Enum.Parse(typeof(AECInterface.NoiseRedMode), jvalue["nrdMode"].ToString());
            // The cast throws if bypass is missing or is not a JSON boolean.
            bypass = (bool)jvalue["bypass"];
        } // FromJson()

        /// Compares this object with another object. This object is equal to otherObj if and only if all of the members
        /// are equal.
        /// Returns TRUE if members are equal, false otherwise.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // Throws InvalidCastException if the other object is not a PerChannelAttrs.
            PerChannelAttrs x = (PerChannelAttrs)__otherObj;

            if ((nlpMode) != (x.nlpMode))
            {
                return false;
            }

            if ((nrdMode) != (x.nrdMode))
            {
                return false;
            }

            if ((bypass) != (x.bypass))
            {
                return false;
            }

            return true;
        } // ValueEquals
    }

    /// <summary>
    /// Ties the launch block's type to its attribute table; attribute values use the marshaling
    /// classes declared above.
    /// </summary>
    public class ENRDLaunchBlock : Block
{
    public override DSPBlockType BlockType {get;} = DSPBlockType.ENHANCED_NRD_LAUNCH;

    /// <summary>
    /// Each key repeats the first constructor argument, so lookups by key return the entry with the
    /// same id; k_config carries a whole Configuration and the others carry one enum or bool value.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes {get;} = new Dictionary<int, AttributeInformation>()
    {

        {0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false)},
        {0x8001, new AttributeInformation(0x8001, "k_nrdMode", typeof(EnumAttribute<AECInterface.NoiseRedMode>), 1, true, true, false)},
        {0x8002, new AttributeInformation(0x8002, "k_nlpMode", typeof(EnumAttribute<NonlinearProcessingMode>), 1, true, true, false)},
        {0x8003, new AttributeInformation(0x8003, "k_bypass", typeof(BoolAttribute), 1, true, true, false)}

    };

    /// <summary>
    /// No services are listed for this block.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
    {
    };

    public ENRDLaunchBlock() { }
}
}
