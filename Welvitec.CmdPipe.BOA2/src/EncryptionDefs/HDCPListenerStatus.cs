using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AvbDefs;

namespace Welvitec.CmdPipe.BOA2.EncryptionDefs
{
    /// <summary>
    /// Pairs one listener's MAC address with its content-protection status. On the wire it is a
    /// 4-byte size followed by the two nested structs, each with its own size prefix; the 46-byte
    /// total assumes MacAddress packs to 10 bytes beside HDCPStatus's 32.
    /// </summary>
    public sealed class HDCPListenerStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Both members are readonly and created in the constructor, so they are never null. Unpack
        /// and FromJson fill them in place instead of replacing them.
        /// </summary>
        private readonly MacAddress listenerMac;
        private readonly HDCPStatus status;

        public HDCPListenerStatus()
        {
            listenerMac = new MacAddress();
            status = new HDCPStatus();
        }

        public MacAddress ListenerMac
        {
            get
            {
                return listenerMac;
            }
            
        }

        public HDCPStatus Status
        {
            get
            {
                return status;
            }
            
        }

        /// <summary>
        /// The Size in Bytes of the Class on the wire
        /// </summary>
        public int WireByteSize => 46;

        /// <summary>
        /// True if the size of the class is constant, false otherwise
        /// </summary>
        public bool SizeIsConstant => true;

        /// <summary>
        /// Returns the Type of the class
        /// </summary>
        /// <returns>The Type of the class</returns>
        public System.Type ValueType()
        {
            return typeof(HDCPListenerStatus);
        }

        /// <summary>
        /// Returns this class instance as an object
        /// </summary>
        /// <returns>This class instance as an object</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the class from the wire bytes
        /// </summary>
        /// <param name="__wireBytes">The byte array holding the wire bytes</param>
        /// <returns>True if the unpack is successful, false otherwise.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Unpacks the contents of the array containing the wire bytes of
        /// the value class while taking a starting index into the array
        /// as input and updating the index as an out parameter.  Enables
        /// the deframing of contiguous memory into instance fields and
        /// is useful when multiple classes are wrap within another class.
        /// No checks are made to insure the wire bytes array is large
        /// enough to hold the value class.  True is returned if the
        /// value class is removed from the wire bytes array successfully.
        /// </summary>
        /// <param name="__wireBytes">The array to unpack the value class from</param>
        /// <param name="__index">The starting index</param>
        /// <returns>True if the unpack is successful, false otherwise.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;

            // for tracking struct size
            int mPackedSize = 0;
            bool retVal = (index + 4 <= __indexLimit);
            if (retVal)
            {
                mPackedSize  = __wireBytes[index++] << 24;
                mPackedSize |= __wireBytes[index++] << 16;
                mPackedSize |= __wireBytes[index++] << 8;
                mPackedSize |= __wireBytes[index++] << 0;
                uint expectedPackedSize = (uint)mPackedSize;

                // Ensure full structure is within buffer being previously filled
                // by a multi-packet message.
                if (expectedPackedSize <= 4 || (__index + expectedPackedSize) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    // The nested unpacks are bounded by this struct's declared end, so a member
                    // can't run into whatever follows.
                    __indexLimit = __index + (int)expectedPackedSize;

                    // Read packed structure.
                    if (index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!this.listenerMac.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        retVal = false;
                    }
                    else if (index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!this.status.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        retVal = false;
                    }
                }
            }

            if (retVal)
            {
                // The index moves by the declared size, so bytes past the two members are skipped
                // as trailing data.
                __index = __index + mPackedSize;
            }

            return retVal;
        }

        /// <summary>
        /// Packs this value class instance and returns wire bytes held
        /// in a newly allocated byte array.
        /// </summary>
        /// <returns>The wire bytes of the value class</returns>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] destination = new byte[structSize];
            int curIndex = 0;
            PackWireBytes(destination, ref curIndex, structSize);

            return destination;
        }

        /// <summary>
        /// Adds the wire bytes of the value class to the array of
        /// wire bytes with start index.
        /// </summary>
        /// <param name="__destination">The destination array to hold the wire bytes</param>
        /// <param name="__index">The starting index</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Add the size to the array first
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize & 0xff));

            // Now place each value in order
            this.listenerMac.PackWireBytes(__destination, ref __index);
            this.status.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Converts the class to a JSON Representation
        /// </summary>
        /// <returns>The JSON value of the class.</returns>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            jvalue.Add("listenerMac", listenerMac.ToJson());
            jvalue.Add("status", status.ToJson());
            return jvalue;
        }

        /// <summary>
        /// Populates the class from a JSON Representation
        /// </summary>
        /// <param name="jvalue">The JSON representation of the class</param>
        public void FromJson(JsonNode jvalue)
        {
            // Nested FromJson calls update the existing member objects in place. A missing key
            // passes null down to them.
            listenerMac.FromJson(jvalue["listenerMac"]);
            status.FromJson(jvalue["status"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            HDCPListenerStatus otherObj = (HDCPListenerStatus)__otherObj;

            if (!this.listenerMac.ValueEquals(otherObj.listenerMac))
                return false;
            if (!this.status.ValueEquals(otherObj.status))
                return false;

            return true;
        }
    };
}
