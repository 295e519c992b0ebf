namespace Welvitec.CmdPipe.BOA2.Faults
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Numerics;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.Tag;
    
    /// <summary>
    /// Defines a serializer/deserializer class for the DeviceIndicator data type.
    /// </summary>
    public sealed class DeviceIndicator : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>Defines a constructor for the DeviceIndicator class.</summary>
        public DeviceIndicator()
        {
            this.hostname = string.Empty;
            // The list is created once and is readonly, so unpack and FromJson append to it
            // instead of replacing it.
            this.indicators = new List<InternalIndicator_data>();
        }

        public string Hostname
        {
            get { return this.hostname; }
            set { this.hostname = value; }
        }

        public List<InternalIndicator_data> Indicators
        {
            get { return this.indicators; }
        }

        /// <summary>ByteSize property. The number of bytes occupied by the value in it's wire format.</summary>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <value>int</value>
        /// <returns>Returns a integer representing the bytes the models value consumes in its wire format.</returns>
        public int WireByteSize { get { return 4 + (Encoding.UTF8.GetBytes(this.hostname).Length + 5) + this.__MemberSizeHelper1(this.indicators); } }

        /// <summary>SizeIsConstant property. Indicates if the size of the datatype is always a constant or changes based on its value.</summary>
        /// <typeparam name="bool">System.Boolean</typeparam>
        /// <value>bool</value>
        /// <returns>Returns a boolean indicating whether the size used to calculate the bytes occupied by the value is either a constant, true, or a variable, false.</returns>
        public bool SizeIsConstant { get { return false; } }

        /// <summary>ValueType method. Gets type information about the current value.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="System.Type">System.Type</typeparam>
        /// <returns>Returns the underlying type object of the current value instance.</returns>
        public Type ValueType()
        {
            return typeof(DeviceIndicator);
        }

        /// <summary>AsValue method. Gets the IBA object model instance.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <returns>Returns the IBA object model instance.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the consecutive wire bytes from a full message packet buffer, starting at the beginning of the buffer.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <param name="__wireBytes">An array of bytes to unpack.</param>
        /// <returns>Returns if unpacking the wire bytes was successful.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Unpacks the consecutive wire bytes from a full message packet buffer, starting at a location indicated by a
        /// reference parameter.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <param name="__wireBytes">An array of bytes to unpack.</param>
        /// <param name="__index">A reference parameter for the index into the wire byte buffer to start unpacking.
        /// </param>
        /// <param name="__indexLimit">The length of the buffer, and a terminal position.</param>
        /// <returns>Returns if unpacking the wire bytes was successful.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Get the index reference value.
            int __localIndex = __index;
            int __structSize = 0;
            bool __returnValue = (__localIndex + 4) <= __indexLimit;
            if (__returnValue)
            {
                // Unpack the struct prefix size.
                __structSize = (int)(((int)__wireBytes[__localIndex] << 24) | ((int)__wireBytes[__localIndex+1] << 16) | ((int)__wireBytes[__localIndex+2] << 8) | (int)__wireBytes[__localIndex+3]);
                __localIndex += 4;
                // A prefix of 4 or less has no room for a field, and one past the limit would
                // overrun the caller's region, so both fail.
                if (__structSize <= 4 || (__index+__structSize) > __indexLimit)
                {
                    __returnValue = false;
                }
                else
                {
                    // Shrink the index limit to our structure size.
                    __indexLimit = __index + __structSize;
                    if ((__localIndex + 4) <= __indexLimit)
                    {
                        // The string length counts the trailing zero byte written by the packer,
                        // so a value of 1 means an empty string.
                        uint __sizeValue1 = (uint)((uint)__wireBytes[__localIndex] << 24) | ((uint)__wireBytes[__localIndex+1] << 16) | ((uint)__wireBytes[__localIndex+2] << 8) | (uint)__wireBytes[__localIndex+3];
                        __localIndex += 4;
                        // The length is unsigned, so a huge value fails this check instead of
                        // turning negative; the sum is computed in long arithmetic.
                        if ((__localIndex + __sizeValue1) > __indexLimit)
                        {
                            __returnValue = false;
                        }
                        else
                        {
                            if (__sizeValue1 > 1)
                            {
                                // One byte is left off to drop the terminating zero; the zero
                                // itself is not checked.
                                this.hostname = Encoding.UTF8.GetString(__wireBytes, __localIndex, (int)__sizeValue1-1);
                            }
                            else
                            {
                                this.hostname = string.Empty;
                            }
                            __localIndex += (int)__sizeValue1;
                            // A record that ends right after the hostname is accepted with the
                            // indicator list left as it was.
                            if (__localIndex == __indexLimit)
                            {
                                __returnValue = true;
                            }
                            else if (!this.__UnpackHelper1(__wireBytes, ref __localIndex, __indexLimit, this.indicators))
                            {
                                __returnValue = false;
                            }
                        }
                    }
                    else
                    {
                        __returnValue = (__localIndex == __indexLimit);
                    }
                }
            }

            // Update the index value if successful.
            if (__returnValue)
            {
                // The index moves by the declared size even if the list ended earlier inside the
                // record.
                __index += __structSize;
            }

            return __returnValue;
        }

        /// <summary>
        /// Packs the local value into a byte array using the wire format structure layout, starting at byte element 0 of
        /// the array.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <returns>Returns a byte array of the local value using the wire format structure layout.</returns>
        public byte[] PackWireBytes()
        {
            // Get the allocation wire size of the user type.
            int __structSize = this.WireByteSize;
            byte[] preAllocBuffer = new byte[__structSize];
            int __index = 0;
            // WireByteSize is read once and passed down so the prefix and the allocation agree;
            // the public overload computes it again.
            this.PackWireBytes(preAllocBuffer, ref __index, __structSize);
            return preAllocBuffer;
        }

        /// <summary>
        /// Packs the local value into the provided buffer using the wire format structure layout, starting at the
        /// provided index reference parameter. The index reference parameter is updated after the call with the next
        /// available index in the buffer that can be packed with the next IBAWireStructMarshalingClass operation.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <param name="__destination">Byte collection to pack the local value into.</param>
        /// <param name="__index">The starting reference index into the array to pack the value to. Updates to provide the
        /// next starting index of an appended IBAWireStructMarshalingClass member when chaining of members is packed.
        /// </param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Packs the local value into the provided buffer using the wire format structure layout, starting at the
        /// provided index reference parameter. The index reference parameter is updated after the call with the next
        /// available index in the buffer that can be packed with the next IBAWireStructMarshalingClass operation.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <param name="__destination">Byte collection to pack the local value into.</param>
        /// <param name="__index">The starting reference index into the array to pack the value to. Updates to provide the
        /// next starting index of an appended IBAWireStructMarshalingClass member when chaining of members is packed.
        /// </param>
        /// <param name="__structSize">The total size of the structure required in bytes for the wire byte format.
        /// </param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            byte[] preBuffer1 = Encoding.UTF8.GetBytes(this.hostname);
            // The stored length includes the trailing zero byte; "dsp1" is written as length 5,
            // then 4 bytes, then 0.
            int __sizeValue1 = preBuffer1.Length + 1;
            __destination[__index++] = (byte)(__sizeValue1 >> 24);
            __destination[__index++] = (byte)(__sizeValue1 >> 16);
            __destination[__index++] = (byte)(__sizeValue1 >> 8);
            __destination[__index++] = (byte)(__sizeValue1);
            preBuffer1.CopyTo(__destination, __index);
            __index += preBuffer1.Length;
            __destination[__index++] = 0;
            // The list is written as a 4-byte count followed by each indicator's own size-prefixed
            // record.
            this.__PackHelper1(this.indicators, __destination, ref __index);
        }

        /// <summary>ToJson method. Packs model into json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <returns>Returns a json node of the object.</returns>
        public JsonNode ToJson()
        {
            JsonNode __jMainObj91 = new JsonObject() {
                { "hostname", this.hostname },
                { "indicators", this.__ToJsonHelper1(this.indicators) }
            };
            return __jMainObj91;
        }

        /// <summary>FromJson method. Unpacks values from json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="JsonNode">System.Text.Json.Nodes.JsonNode</typeparam>
        /// <param name="value">JsonNode that contains the object values to unpack.</param>
        /// <returns>No return value.</returns>
        public void FromJson(JsonNode jvalue)
        {
            // A missing or null "hostname" sets the field to null, after which WireByteSize and
            // packing would throw on Encoding.UTF8.GetBytes.
            this.hostname = (string)jvalue["hostname"];
            // Items are appended to the current list, so calling FromJson twice doubles the
            // indicators.
            this.__FromJsonHelper1(jvalue["indicators"], this.indicators);
        }

        /// <summary>__ToJsonHelper1 method. Packs model into json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="List&lt;&gt;">System.Collections.Generic.List&lt;&gt;</typeparam>
        /// <typeparam name="InternalIndicator_data">Welvitec.CmdPipe.BOA2.Faults.InternalIndicator_data</typeparam>
        /// <param name="__member">The list of objects to Json serialize.</param>
        /// <returns>Returns a Json node array which contains all the Json member items.</returns>
        private JsonNode __ToJsonHelper1(List<InternalIndicator_data> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (InternalIndicator_data __seqItem in __member)
            {
                __jsonArray.Add(__seqItem.ToJson());
            }
            return __jsonArray;
        }

        /// <summary>__FromJsonHelper1 method. Unpacks values from json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="JsonNode">System.Text.Json.Nodes.JsonNode</typeparam>
        /// <typeparam name="List&lt;&gt;">System.Collections.Generic.List&lt;&gt;</typeparam>
        /// <typeparam name="InternalIndicator_data">Welvitec.CmdPipe.BOA2.Faults.InternalIndicator_data</typeparam>
        /// <param name="value">JsonNode that contains the object values to unpack.</param>
        /// <param name="__l">The list of objects of unpacked Json serializated items.</param>
        /// <returns>No return value.</returns>
        private void __FromJsonHelper1(JsonNode jvalue, List<InternalIndicator_data> __l)
        {
            // The cast throws when "indicators" is missing or not an array.
            foreach (JsonNode __seqItem in (JsonArray)jvalue)
            {
                InternalIndicator_data __s = new InternalIndicator_data();
                __s.FromJson(__seqItem);
                __l.Add(__s);
            }
        }

        /// <summary>ValueEquals method. Compares two objects for equality.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="IBAWireStructMarshalingClass">Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass</typeparam>
        /// <param name="__otherObj">IBAWireStructMarshalingClass of the value being to compare to the current value.
        /// </param>
        /// <returns>Returns boolean if the objects are equal.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            DeviceIndicator __castValue = (DeviceIndicator)__otherObj;
            
            if (this.hostname != __castValue.hostname)
            {
                return false;
            }
            
            if (!this.__CompareHelper1(this.indicators, __castValue.indicators))
            {
                return false;
            }
            return true;
        }

        /// <summary>'__MemberSizeHelper1' method. Helper method to help calculate the size of the list serialized.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="List&lt;&gt;">System.Collections.Generic.List&lt;&gt;</typeparam>
        /// <typeparam name="InternalIndicator_data">Welvitec.CmdPipe.BOA2.Faults.InternalIndicator_data</typeparam>
        /// <param name="__member">The list of items to measure in bytes.</param>
        /// <returns>Returns the number of bytes required to serialize the list of items.</returns>
        private int __MemberSizeHelper1(List<InternalIndicator_data> __member)
        {
            // The 4 bytes are the count prefix, present even for an empty list.
            int __size = 4;
            foreach (InternalIndicator_data __seqItem in __member)
            {
                __size += __seqItem.WireByteSize;
            }
            return __size;
        }

        /// <summary>'__UnpackHelper1' method. Helper method to unpack a list of items from a byty buffer.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="bool">System.Boolean</typeparam>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <typeparam name="List&lt;&gt;">System.Collections.Generic.List&lt;&gt;</typeparam>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <typeparam name="InternalIndicator_data">Welvitec.CmdPipe.BOA2.Faults.InternalIndicator_data</typeparam>
        /// <param name="__wireBytes">The byte buffer to unpack the list of items from.</param>
        /// <param name="__currentIndex">The index for unpacking and will be moved.</param>
        /// <param name="__indexLimit">The maximum limit for the index.</param>
        /// <param name="__sequenceList">The list to pack the unpacked items to.</param>
        /// <returns>Returns if unpacking was successful.</returns>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<InternalIndicator_data> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __seqCount = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // Each declared item needs at least one byte left; reaching the limit early fails
                // the whole unpack, but items already added stay in the list.
                for (int __i = 0; __i < __seqCount; __i++)
                {
                    InternalIndicator_data __l = new InternalIndicator_data();
                    // This guards a count that claims more items than the record holds.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!__l.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__l);
                }
                return true;
            }

            return false;
        }

        /// <summary>'__PackHelper1' method. Helper method to pack a list of items to a byty buffer.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <typeparam name="IBAWireStructMarshalingClass">Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass</typeparam>
        /// <typeparam name="List&lt;&gt;">System.Collections.Generic.List&lt;&gt;</typeparam>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <typeparam name="InternalIndicator_data">Welvitec.CmdPipe.BOA2.Faults.InternalIndicator_data</typeparam>
        /// <param name="__member">The list of items to pack to the buffer.</param>
        /// <param name="__destination">The byte buffer to pack the list of items to.</param>
        /// <param name="__index">The index for packing and will be moved.</param>
        /// <returns>No return value. Packed buffer in __destination.</returns>
        private void __PackHelper1(List<InternalIndicator_data> __member, byte[] __destination, ref int __index)
        {
            // The count is written big-endian and must match the number of records that follow for
            // the reader's loop.
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)(__size);
            foreach (InternalIndicator_data __seqItem in __member)
            {
                __seqItem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>'__CompareHelper1' method. Helper method to compare two lists with the object IValueEquals method.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">DeviceIndicator</see>
        /// <typeparam name="bool">System.Boolean</typeparam>
        /// <typeparam name="IBAWireStructMarshalingClass">Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass</typeparam>
        /// <typeparam name="IEnumerable&lt;&gt;">System.Collections.Generic.IEnumerable&lt;&gt;</typeparam>
        /// <typeparam name="IEnumerator&lt;&gt;">System.Collections.Generic.IEnumerator&lt;&gt;</typeparam>
        /// <typeparam name="InternalIndicator_data">Welvitec.CmdPipe.BOA2.Faults.InternalIndicator_data</typeparam>
        /// <param name="__item1">The first list to iterate.</param>
        /// <param name="__item2">The second list to iterate.</param>
        /// <returns>Returns if the lists are equal.</returns>
        private bool __CompareHelper1(IEnumerable<InternalIndicator_data> __item1, IEnumerable<InternalIndicator_data> __item2)
        {
            // Lists are equal only with the same length and pairwise ValueEquals in order; the
            // final MoveNext catches a longer second list.
            using (IEnumerator<InternalIndicator_data> __i1 = __item1.GetEnumerator())
            using (IEnumerator<InternalIndicator_data> __i2 = __item2.GetEnumerator())
            {
                while (__i1.MoveNext())
                {
                    if (!__i2.MoveNext() || !__i1.Current.ValueEquals(__i2.Current))
                    {
                        return false;
                    }
                }

                return !__i2.MoveNext();
            }
        }

        private string hostname;
        private readonly List<InternalIndicator_data> indicators;
    }
}
