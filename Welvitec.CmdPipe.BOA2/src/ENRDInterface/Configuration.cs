using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.ENRDInterface
{
    /// <summary>
    /// Same layout and rules as the launch block's Configuration: size field, header, then a
    /// counted list of 16-byte channel entries.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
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
                // 12 for the size field and header, 4 for the count, and 16 per channel. For
                // example, 4 channels give 80.
                return 12 + (4 + ((channelAttrs.Count * 16))); 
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

            if (__currentIndex == __indexLimit) // empty/nil struct
            {
                __index += __structSize;
                return true;
            }

            do
            {
                if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {__status = false;
                    break;
                }

                if (__currentIndex == __indexLimit)
                {
                    break; // last member
                }

                // Entries are appended to the existing list, so reusing an object adds to its
                // previous channels.
                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                {
                    __status = false; 
                    break;
                }
            } while (false);

            if (__status)
            {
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

            hdr.PackWireBytes (__destination, ref __index);

            // Text equivalent of following: 
            //     pack the 'channelAttrs' member in order.
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            var jsonObject = new  System.Text.Json.Nodes.JsonObject { 
                { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            };

            return jsonObject;
        } // ToJson()

        public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The header is not included in JSON, and entries are appended to the existing list
            // rather than replacing it.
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

            Configuration x = (Configuration)__otherObj;

            if (!hdr.ValueEquals(x.hdr))
            {
                return false;
            }

            if (!__CompareHelper1(channelAttrs, x.channelAttrs))
            {
                return false;
            }

            return true;
        } // ValueEquals

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex,  int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __status = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __numElems = (((uint)(__wireBytes[__currentIndex++])) << 24) | 
                           (((uint)(__wireBytes[__currentIndex++])) << 16) |
                           (((uint)(__wireBytes[__currentIndex++])) << 8) | 
                           (((uint)(__wireBytes[__currentIndex++])));
                
                for (uint __elemIndex = 0;  __elemIndex < __numElems; __elemIndex++)
                {
                    PerChannelAttrs __item = new PerChannelAttrs();
                    // Stops a large wire count from iterating past the data; each missing entry
                    // makes the whole unpack fail.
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
                    __sequenceList.Add(__item);
                }
                return __status;
            }

            return false;
        } // __UnpackHelper1()

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __n = __member.Count;
            __destination[__index++] = (byte)(__n >> 24); // serialize number of elements in list of value types
            __destination[__index++] = (byte)(__n >> 16);
            __destination[__index++] = (byte)(__n >> 8);
            __destination[__index++] =  (byte)__n;

            foreach (PerChannelAttrs __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index); // each item 
            }
        }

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
                it1.Dispose();
                it2.Dispose();
            }
        }
    }
}
