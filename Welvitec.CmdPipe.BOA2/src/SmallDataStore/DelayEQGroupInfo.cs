using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Marshal;
using Welvitec.CmdPipe.JSON;
using Welvitec.Common.LogControl;
using Welvitec.CmdPipe.BOA2.SmallDataStore;

namespace Welvitec.CmdPipe.BOA2.SmallDataStore 
{


    /// <summary>
    /// This type, DelayEQGroupInfo, is a custom marshaling class.
    /// </summary>
    public sealed class DelayEQGroupInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        // Structure Members
        private string groupName;
        private uint groupInstanceID;

        /// <summary>
        /// Constructs and initializes a new DelayEQGroupInfo
        /// </summary>
        public DelayEQGroupInfo()
        {
            groupName=string.Empty;
            groupInstanceID=0;
        }
        public string GroupName { get => groupName; set => groupName = value; }
        public uint GroupInstanceID { get => groupInstanceID; set => groupInstanceID = value; }


        //-----------------------------------------------------
        // Wire marshaling methods:
        //-----------------------------------------------------

        /// <summary>
        /// WireByteSize calculates the number of bytes on the wire for an instance
        /// </summary>
        public int WireByteSize
        {
            get 
            {
                // 8 is the size prefix plus groupInstanceID. The name takes a 4-byte length, its
                // UTF-8 bytes and a trailing zero byte, which is the extra 5. For example, "Main"
                // gives 8 + 4 + 5 = 17.
                return 8 + (Encoding.UTF8.GetBytes(groupName).Length + 5);
            }
        }



        /// <summary>
        /// Fixed wire byte size indication
        /// This returns true if the wire byte size is constant
        /// for this type and false if it is not.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }


        /// <summary>
        /// Always return the Type here.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(DelayEQGroupInfo);
        }

        /// <summary>
        /// Returns a stored value, such as DValue, Int, Double or whatever.
        /// This is an operational class which contains only one value.
        /// Always return that value with this function.
        /// For this class always return a reference to "this", the class object instance.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// UnpackWireBytes will attempt to unpack a byte array into
        /// the structure elements.
        /// 
        /// A true return value indicates success.  False indicates
        /// failure.
        /// 
        /// Calling UnpackWireBytes long enough to unpack all fields
        /// successfully will unpack all fields from a stream at the
        /// exact start of the first byte for this struct.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index=0;

            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// UnpackWireBytes will attempt to unpack a byte array into
        /// the structure elements, starting at __index and will use
        /// characters up to __indexLimit (not including the char
        /// at __indexLimit).  On a successful full unpack, the value
        /// of __index will be incremented by the size of the message.
        ///
        /// If unpacking is not successful, __index returns its original
        /// value to the caller.
        ///
        /// This function fundamentally works while unpacking a variant
        /// array message as well as of unpacking the message from the
        /// start of the __wireBytes array. (__index==0 and __indexLimit=__wireBytes.Length)
        /// 
        /// A return value of true from this function indicates success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
			int __sizeOfMessage = 0;
            bool __retVal = false;

            if (__currentIndex + 4 <= __indexLimit)
            {
                __sizeOfMessage = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                // Sizes of 4 or less, or sizes that reach past __indexLimit, are rejected, and
                // __index is left unchanged.
                if (__sizeOfMessage <= 4 || __index + __sizeOfMessage > __indexLimit )
                {
                    __retVal=false;
                }
                else
                {
                    // From here, every read is bounded by this struct's declared size.
                    __indexLimit = __index + __sizeOfMessage;
                    __retVal = true;
                    // Ending right after the size prefix is accepted, and the existing values are
                    // kept.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        uint __sz_groupName = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++];
                        // The name length counts the trailing zero. It must fit inside the message
                        // or unpacking fails.
                        if (__currentIndex + __sz_groupName > __indexLimit)
                        {
                            __retVal = false;
                        }
                        else
                        {
                            // The length includes the terminator, so one byte is dropped when
                            // decoding. A length of 0 or 1 means an empty name.
                            if (__sz_groupName > 1)
                            {
                                groupName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__sz_groupName - 1);
                            }
                            else
                            {
                                groupName = string.Empty;
                            }

                            __currentIndex += (int)__sz_groupName;
                            // A message that ends after the name is valid, and groupInstanceID
                            // keeps its previous value.
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __retVal = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                uint __groupInstanceID = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++];
                                groupInstanceID = __groupInstanceID;
                            }
                        }
                    }
                }
            }
            if (__retVal)
            {
                // __index advances by the declared size even if fewer bytes were consumed.
                __index += __sizeOfMessage;
            }

            return __retVal;
        }

        /// <summary>
        /// Packs an instance of the struct into a bytes array for wire
        /// transmission, returning the byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __retVal = new byte[__structSize];
            int __offset = 0;

            PackWireBytes(__retVal, ref __offset, __structSize);

            return __retVal;
        }

        /// <summary>
        /// PackWireBytes packs the structure to buffer __destination
        /// starting at index __index.
        /// 
        /// PackWireBytes advances __index to one byte past the last
        /// byte written to __destination.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref Int32 __index)
        {
		    int __structSize = WireByteSize;

            PackWireBytes(__destination, ref __index, __structSize);
        }

		/// <summary>
		/// This is the PackWireBytes private routine that all other variants rely
        /// upon.
		/// </summary>
        private void PackWireBytes(byte[] __destination, ref Int32 __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            byte[] __b = Encoding.UTF8.GetBytes(groupName);
            // The length written includes the zero terminator added after the bytes. It must match
            // the +5 in WireByteSize.
            int __t = __b.Length + 1;
            __destination[__index++] = (byte)(__t >> 24);
            __destination[__index++] = (byte)(__t >> 16);
            __destination[__index++] = (byte)(__t >> 8);
            __destination[__index++] = (byte)(__t);
            __b.CopyTo(__destination, __index);
            __index+=__b.Length;
            __destination[__index++] = 0;

            __destination[__index++] = (byte)(groupInstanceID >> 24);
            __destination[__index++] = (byte)(groupInstanceID >> 16);
            __destination[__index++] = (byte)(groupInstanceID >> 8);
            __destination[__index++] = (byte)(groupInstanceID);
        }
        //-----------------------------------------------------

        /// <summary>
        /// Returns the JSON representation of an instance of this struct
        /// as a JsonNode. 
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"groupName", groupName},
                    {"groupInstanceID", groupInstanceID}
                }
            ;
        }

        /// <summary>
        /// Set this instance to the values stored in a JSON JsonNode containing
        /// a copy of this structure.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // A missing "groupName" key sets the name to null, and WireByteSize and packing would
            // then throw.
            groupName = (string)jvalue["groupName"];
            groupInstanceID = (uint)jvalue["groupInstanceID"];  // uint32
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // This cast throws when given another marshaling class.
            DelayEQGroupInfo __o = (DelayEQGroupInfo)__otherObj;
            if (groupName != __o.groupName)
            {
                return false;
            }
            if (groupInstanceID != __o.groupInstanceID)
            {
                return false;
            }

            return true;
        }


    } // End Custom Struct DelayEQGroupInfo
}
