namespace Welvitec.CmdPipe.BOA2.Faults
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.Tag;
    
    /// <summary>
    /// Defines a serializer/deserializer class for the Fault_data data type.
    /// </summary>
    public sealed class Fault_data : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>Defines a constructor for the Fault_data class.</summary>
        public Fault_data()
        {
            // A new record starts with INVALID_FAULTID and empty strings, so packing it gives a
            // valid 18-byte record.
            this.id = FaultId.INVALID_FAULTID;
            this.name = string.Empty;
            this.instance = string.Empty;
        }

        public FaultId Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Instance
        {
            get { return this.instance; }
            set { this.instance = value; }
        }

        /// <summary>ByteSize property. The number of bytes occupied by the value in it's wire format.</summary>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <value>int</value>
        /// <returns>Returns a integer representing the bytes the models value consumes in its wire format.</returns>
        public int WireByteSize { get { return 4 + Convert.ToInt32(4) + (Encoding.UTF8.GetBytes(this.name).Length + 5) + (Encoding.UTF8.GetBytes(this.instance).Length + 5);} }

        /// <summary>SizeIsConstant property. Indicates if the size of the datatype is always a constant or changes based on its value.</summary>
        /// <typeparam name="bool">System.Boolean</typeparam>
        /// <value>bool</value>
        /// <returns>Returns a boolean indicating whether the size used to calculate the bytes occupied by the value is either a constant, true, or a variable, false.</returns>
        public bool SizeIsConstant { get { return false; } }

        /// <summary>ValueType method. Gets type information about the current value.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
        /// <typeparam name="System.Type">System.Type</typeparam>
        /// <returns>Returns the underlying type object of the current value instance.</returns>
        public Type ValueType()
        {
            return typeof(Fault_data);
        }

        /// <summary>AsValue method. Gets the IBA object model instance.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
        /// <returns>Returns the IBA object model instance.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the consecutive wire bytes from a full message packet buffer, starting at the beginning of the buffer.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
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
        /// <see langword="class">Fault_data</see>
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
                // A prefix of 4 or less holds no field, and one past the limit would overrun, so
                // both fail.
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
                        // The id is read as a signed big-endian 32-bit value and cast straight to
                        // the enum, so numbers without a named member still load.
                        this.id = (FaultId)((__wireBytes[__localIndex] << 24) | (__wireBytes[__localIndex+1] << 16) | (__wireBytes[__localIndex+2] << 8) | __wireBytes[__localIndex+3]);
                        __localIndex += 4;
                        if ((__localIndex + 4) <= __indexLimit)
                        {
                            // The length counts the trailing zero, so 1 means an empty name; an
                            // unsigned value too large for the record fails the check below.
                            uint __sizeValue1 = (uint)((uint)__wireBytes[__localIndex] << 24) | ((uint)__wireBytes[__localIndex+1] << 16) | ((uint)__wireBytes[__localIndex+2] << 8) | (uint)__wireBytes[__localIndex+3];
                            __localIndex += 4;
                            if ((__localIndex + __sizeValue1) > __indexLimit)
                            {
                                __returnValue = false;
                            }
                            else
                            {
                                if (__sizeValue1 > 1)
                                {
                                    this.name = Encoding.UTF8.GetString(__wireBytes, __localIndex, (int)__sizeValue1-1);
                                }
                                else
                                {
                                    this.name = string.Empty;
                                }
                                // The instance string is read only if another length prefix fits;
                                // a record ending after the name keeps the old instance.
                                __localIndex += (int)__sizeValue1;
                                if ((__localIndex + 4) <= __indexLimit)
                                {
                                    uint __sizeValue2 = (uint)((uint)__wireBytes[__localIndex] << 24) | ((uint)__wireBytes[__localIndex+1] << 16) | ((uint)__wireBytes[__localIndex+2] << 8) | (uint)__wireBytes[__localIndex+3];
                                    __localIndex += 4;
                                    if ((__localIndex + __sizeValue2) > __indexLimit)
                                    {
                                        __returnValue = false;
                                    }
                                    else
                                    {
                                        if (__sizeValue2 > 1)
                                        {
                                            this.instance = Encoding.UTF8.GetString(__wireBytes, __localIndex, (int)__sizeValue2-1);
                                        }
                                        else
                                        {
                                            this.instance = string.Empty;
                                        }
                                        __localIndex += (int)__sizeValue2;
                                    }
                                }
                                else
                                {
                                    __returnValue = (__localIndex == __indexLimit);
                                }
                            }
                        }
                        else
                        {
                            __returnValue = (__localIndex == __indexLimit);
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
                // The index advances by the declared size, skipping any bytes after the last field
                // read.
                __index += __structSize;
            }

            return __returnValue;
        }

        /// <summary>
        /// Packs the local value into a byte array using the wire format structure layout, starting at byte element 0 of
        /// the array.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <returns>Returns a byte array of the local value using the wire format structure layout.</returns>
        public byte[] PackWireBytes()
        {
            // Get the allocation wire size of the user type.
            int __structSize = this.WireByteSize;
            byte[] preAllocBuffer = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(preAllocBuffer, ref __index, __structSize);
            return preAllocBuffer;
        }

        /// <summary>
        /// Packs the local value into the provided buffer using the wire format structure layout, starting at the
        /// provided index reference parameter. The index reference parameter is updated after the call with the next
        /// available index in the buffer that can be packed with the next IBAWireStructMarshalingClass operation.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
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
        /// <see langword="class">Fault_data</see>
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
            // The enum is written as its big-endian int value, matching the read in
            // UnpackWireBytes.
            __destination[__index++] = (byte)((int)this.id >> 24);
            __destination[__index++] = (byte)((int)this.id >> 16);
            __destination[__index++] = (byte)((int)this.id >> 8);
            __destination[__index++] = (byte)(int)this.id;
            byte[] preBuffer1 = Encoding.UTF8.GetBytes(this.name);
            // The stored length includes the zero byte written after the text, as the reader
            // expects.
            int __sizeValue1 = preBuffer1.Length + 1;
            __destination[__index++] = (byte)(__sizeValue1 >> 24);
            __destination[__index++] = (byte)(__sizeValue1 >> 16);
            __destination[__index++] = (byte)(__sizeValue1 >> 8);
            __destination[__index++] = (byte)(__sizeValue1);
            preBuffer1.CopyTo(__destination, __index);
            __index += preBuffer1.Length;
            __destination[__index++] = 0;
            byte[] preBuffer2 = Encoding.UTF8.GetBytes(this.instance);
            int __sizeValue2 = preBuffer2.Length + 1;
            __destination[__index++] = (byte)(__sizeValue2 >> 24);
            __destination[__index++] = (byte)(__sizeValue2 >> 16);
            __destination[__index++] = (byte)(__sizeValue2 >> 8);
            __destination[__index++] = (byte)(__sizeValue2);
            preBuffer2.CopyTo(__destination, __index);
            __index += preBuffer2.Length;
            __destination[__index++] = 0;
        }

        /// <summary>ToJson method. Packs model into json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
        /// <returns>Returns a json node of the object.</returns>
        public JsonNode ToJson()
        {
            JsonNode __jMainObj135 = new JsonObject() {
                { "id", this.id.ToString() },
                { "name", this.name },
                { "instance", this.instance }
            };
            return __jMainObj135;
        }

        /// <summary>FromJson method. Unpacks values from json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
        /// <typeparam name="JsonNode">System.Text.Json.Nodes.JsonNode</typeparam>
        /// <param name="value">JsonNode that contains the object values to unpack.</param>
        /// <returns>No return value.</returns>
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse accepts both names and numeric strings and throws on a missing key or an
            // unknown name.
            this.id = (FaultId)Enum.Parse(typeof(FaultId), jvalue["id"].ToString());
            // Missing string keys give null, which later makes WireByteSize and packing throw.
            this.name = (string)jvalue["name"];
            this.instance = (string)jvalue["instance"];
        }

        /// <summary>ValueEquals method. Compares two objects for equality.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.Faults</see>
        /// <see langword="class">Fault_data</see>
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

            // A different marshaling type throws InvalidCastException here rather than returning
            // false.
            Fault_data __castValue = (Fault_data)__otherObj;
            
            if (this.id != __castValue.id)
            {
                return false;
            }
            
            // String != compares by ordinal value, so case and Unicode normalization differences
            // count as unequal.
            if (this.name != __castValue.name)
            {
                return false;
            }
            
            if (this.instance != __castValue.instance)
            {
                return false;
            }
            return true;
        }

        private FaultId id;
        private string name;
        private string instance;
    }
}
