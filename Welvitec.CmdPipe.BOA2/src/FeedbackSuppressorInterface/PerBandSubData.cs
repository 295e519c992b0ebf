namespace Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Numerics;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.Tag;
    
    /// <summary>
    /// Defines a serializer/deserializer class for the PerBandSubData data type.
    /// </summary>
    public sealed class PerBandSubData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>Defines a constructor for the PerBandSubData class.</summary>
        public PerBandSubData()
        {
            // All five floats start at zero, so packing a fresh instance yields a 24-byte record
            // whose payload is twenty zero bytes after the size prefix.
            this.gain = 0.0f;
            this.frequency = 0.0f;
            this.bandwidth = 0.0f;
            this.sinTheta1 = 0.0f;
            this.sinTheta2 = 0.0f;
        }

        public float Gain
        {
            get { return this.gain; }
            set { this.gain = value; }
        }

        public float Frequency
        {
            get { return this.frequency; }
            set { this.frequency = value; }
        }

        public float Bandwidth
        {
            get { return this.bandwidth; }
            set { this.bandwidth = value; }
        }

        public float SinTheta1
        {
            get { return this.sinTheta1; }
            set { this.sinTheta1 = value; }
        }

        public float SinTheta2
        {
            get { return this.sinTheta2; }
            set { this.sinTheta2 = value; }
        }

        /// <summary>ByteSize property. The number of bytes occupied by the value in it's wire format.</summary>
        /// <typeparam name="int">System.Int32</typeparam>
        /// <value>int</value>
        /// <returns>Returns a integer representing the bytes the models value consumes in its wire format.</returns>
        public int WireByteSize { get { return 24; } }

        /// <summary>SizeIsConstant property. Indicates if the size of the datatype is always a constant or changes based on its value.</summary>
        /// <typeparam name="bool">System.Boolean</typeparam>
        /// <value>bool</value>
        /// <returns>Returns a boolean indicating whether the size used to calculate the bytes occupied by the value is either a constant, true, or a variable, false.</returns>
        public bool SizeIsConstant { get { return true; } }

        /// <summary>ValueType method. Gets type information about the current value.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
        /// <typeparam name="System.Type">System.Type</typeparam>
        /// <returns>Returns the underlying type object of the current value instance.</returns>
        public Type ValueType()
        {
            return typeof(PerBandSubData);
        }

        /// <summary>AsValue method. Gets the IBA object model instance.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
        /// <returns>Returns the IBA object model instance.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the consecutive wire bytes from a full message packet buffer, starting at the beginning of the buffer.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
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
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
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
            // The four-byte size prefix must fit before anything is read; a buffer with fewer than
            // four bytes left fails without touching the fields or the caller's index.
            bool __returnValue = (__localIndex + 4) <= __indexLimit;
            if (__returnValue)
            {
                // Unpack the struct prefix size.
                __structSize = (int)(((int)__wireBytes[__localIndex] << 24) | ((int)__wireBytes[__localIndex+1] << 16) | ((int)__wireBytes[__localIndex+2] << 8) | (int)__wireBytes[__localIndex+3]);
                __localIndex += 4;
                // A prefix of 4 or less cannot hold any field, and a prefix that runs past the
                // limit would read beyond the caller's region, so both are rejected.
                if (__structSize <= 4 || (__index+__structSize) > __indexLimit)
                {
                    __returnValue = false;
                }
                else
                {
                    // Shrink the index limit to our structure size.
                    __indexLimit = __index + __structSize;
                    // Each field is read only if four more bytes fit inside the declared size,
                    // which lets a shorter record from a peer with fewer fields still unpack.
                    if ((__localIndex + 4) <= __indexLimit)
                    {
                        // The wire order is big-endian, so the bytes are reversed before
                        // BitConverter reads them; this matches a little-endian host only.
                        byte[] preBuffer1 = new byte[4];
                        preBuffer1[0] = __wireBytes[__localIndex+3];
                        preBuffer1[1] = __wireBytes[__localIndex+2];
                        preBuffer1[2] = __wireBytes[__localIndex+1];
                        preBuffer1[3] = __wireBytes[__localIndex];
                        this.gain = BitConverter.ToSingle(preBuffer1, 0);
                        __localIndex += 4;
                        if ((__localIndex + 4) <= __indexLimit)
                        {
                            byte[] preBuffer2 = new byte[4];
                            preBuffer2[0] = __wireBytes[__localIndex+3];
                            preBuffer2[1] = __wireBytes[__localIndex+2];
                            preBuffer2[2] = __wireBytes[__localIndex+1];
                            preBuffer2[3] = __wireBytes[__localIndex];
                            this.frequency = BitConverter.ToSingle(preBuffer2, 0);
                            __localIndex += 4;
                            if ((__localIndex + 4) <= __indexLimit)
                            {
                                byte[] preBuffer3 = new byte[4];
                                preBuffer3[0] = __wireBytes[__localIndex+3];
                                preBuffer3[1] = __wireBytes[__localIndex+2];
                                preBuffer3[2] = __wireBytes[__localIndex+1];
                                preBuffer3[3] = __wireBytes[__localIndex];
                                this.bandwidth = BitConverter.ToSingle(preBuffer3, 0);
                                __localIndex += 4;
                                if ((__localIndex + 4) <= __indexLimit)
                                {
                                    byte[] preBuffer4 = new byte[4];
                                    preBuffer4[0] = __wireBytes[__localIndex+3];
                                    preBuffer4[1] = __wireBytes[__localIndex+2];
                                    preBuffer4[2] = __wireBytes[__localIndex+1];
                                    preBuffer4[3] = __wireBytes[__localIndex];
                                    this.sinTheta1 = BitConverter.ToSingle(preBuffer4, 0);
                                    __localIndex += 4;
                                    if ((__localIndex + 4) <= __indexLimit)
                                    {
                                        byte[] preBuffer5 = new byte[4];
                                        preBuffer5[0] = __wireBytes[__localIndex+3];
                                        preBuffer5[1] = __wireBytes[__localIndex+2];
                                        preBuffer5[2] = __wireBytes[__localIndex+1];
                                        preBuffer5[3] = __wireBytes[__localIndex];
                                        this.sinTheta2 = BitConverter.ToSingle(preBuffer5, 0);
                                        __localIndex += 4;
                                    }
                                    else
                                    {
                                        // When the record ends exactly at a field boundary the
                                        // remaining fields keep their previous values and the
                                        // unpack still succeeds; a partial field fails it.
                                        __returnValue = (__localIndex == __indexLimit);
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
                // The caller's index always advances by the declared size rather than the bytes
                // consumed, so trailing bytes from a longer record are skipped.
                __index += __structSize;
            }

            return __returnValue;
        }

        /// <summary>
        /// Packs the local value into a byte array using the wire format structure layout, starting at byte element 0 of
        /// the array.
        /// </summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
        /// <typeparam name="byte">System.Byte</typeparam>
        /// <returns>Returns a byte array of the local value using the wire format structure layout.</returns>
        public byte[] PackWireBytes()
        {
            // Get the allocation wire size of the user type.
            int __structSize = this.WireByteSize;
            // The buffer is sized from WireByteSize, which is fixed at 24: 4 size bytes plus five
            // 4-byte floats.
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
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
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
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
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
            // The size prefix counts itself, so a full record writes 24 here even though only 20
            // payload bytes follow.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // BitConverter yields host order; writing index 3 first produces big-endian on a
            // little-endian host, mirroring the reversal in UnpackWireBytes.
            byte[] preBuffer1 = BitConverter.GetBytes(this.gain);
            __destination[__index++] = preBuffer1[3];
            __destination[__index++] = preBuffer1[2];
            __destination[__index++] = preBuffer1[1];
            __destination[__index++] = preBuffer1[0];
            byte[] preBuffer2 = BitConverter.GetBytes(this.frequency);
            __destination[__index++] = preBuffer2[3];
            __destination[__index++] = preBuffer2[2];
            __destination[__index++] = preBuffer2[1];
            __destination[__index++] = preBuffer2[0];
            byte[] preBuffer3 = BitConverter.GetBytes(this.bandwidth);
            __destination[__index++] = preBuffer3[3];
            __destination[__index++] = preBuffer3[2];
            __destination[__index++] = preBuffer3[1];
            __destination[__index++] = preBuffer3[0];
            byte[] preBuffer4 = BitConverter.GetBytes(this.sinTheta1);
            __destination[__index++] = preBuffer4[3];
            __destination[__index++] = preBuffer4[2];
            __destination[__index++] = preBuffer4[1];
            __destination[__index++] = preBuffer4[0];
            byte[] preBuffer5 = BitConverter.GetBytes(this.sinTheta2);
            __destination[__index++] = preBuffer5[3];
            __destination[__index++] = preBuffer5[2];
            __destination[__index++] = preBuffer5[1];
            __destination[__index++] = preBuffer5[0];
        }

        /// <summary>ToJson method. Packs model into json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
        /// <returns>Returns a json node of the object.</returns>
        public JsonNode ToJson()
        {
            // Floats are stored as JSON numbers under these exact keys, which FromJson reads back
            // by the same names.
            JsonNode __jMainObj60 = new JsonObject() {
                { "gain", this.gain },
                { "frequency", this.frequency },
                { "bandwidth", this.bandwidth },
                { "sinTheta1", this.sinTheta1 },
                { "sinTheta2", this.sinTheta2 }
            };
            return __jMainObj60;
        }

        /// <summary>FromJson method. Unpacks values from json node.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
        /// <typeparam name="JsonNode">System.Text.Json.Nodes.JsonNode</typeparam>
        /// <param name="value">JsonNode that contains the object values to unpack.</param>
        /// <returns>No return value.</returns>
        public void FromJson(JsonNode jvalue)
        {
            // Each key must be present and numeric; the explicit float conversion throws if it is
            // missing or holds another type.
            this.gain = (float)jvalue["gain"];
            this.frequency = (float)jvalue["frequency"];
            this.bandwidth = (float)jvalue["bandwidth"];
            this.sinTheta1 = (float)jvalue["sinTheta1"];
            this.sinTheta2 = (float)jvalue["sinTheta2"];
        }

        /// <summary>ValueEquals method. Compares two objects for equality.</summary>
        /// <see langword="namespace">Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface</see>
        /// <see langword="class">PerBandSubData</see>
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

            // The direct cast throws InvalidCastException when the other object is a different
            // marshaling type rather than returning false.
            PerBandSubData __castValue = (PerBandSubData)__otherObj;
            
            // Float comparison with != treats NaN as unequal to itself, so a record holding NaN
            // never equals even its own copy.
            if (this.gain != __castValue.gain)
            {
                return false;
            }
            
            if (this.frequency != __castValue.frequency)
            {
                return false;
            }
            
            if (this.bandwidth != __castValue.bandwidth)
            {
                return false;
            }
            
            if (this.sinTheta1 != __castValue.sinTheta1)
            {
                return false;
            }
            
            if (this.sinTheta2 != __castValue.sinTheta2)
            {
                return false;
            }
            return true;
        }

        private float gain;
        private float frequency;
        private float bandwidth;
        private float sinTheta1;
        private float sinTheta2;
    }
}
