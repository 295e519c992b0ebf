/*
 * AncMeters carries five float levels and a clipped flag, and moves them between fields, a fixed
 * 28-byte big-endian wire struct and a JSON object. The wire form opens with a 4-byte byte count
 * covering the whole struct. UnpackWireBytes reads fields in declaration order inside that count
 * and advances the caller's index by it, and PackWireBytes writes the same order into a
 * caller-supplied buffer. The JSON methods use keys matching the field names, and ValueEquals
 * compares all six fields.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AncCommon
{
    /// <summary>
    /// After the prefix the layout is gainLevel, noiseLevel, programLevel, residualEchoLevel and
    /// micLevel at 4 bytes each, then clipped as a 4-byte flag. Reordering the fields changes the
    /// wire format.
    /// </summary>
    public sealed class AncMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These defaults stay in effect for any field that a short wire struct omits.
        /// </summary>
        public AncMeters() : base()
        {
            this.gainLevel = 0.0f;
            this.noiseLevel = 0.0f;
            this.programLevel = 0.0f;
            this.residualEchoLevel = 0.0f;
            this.micLevel = 0.0f;
            this.clipped = false;
        }
   
        public float GainLevel { get { return gainLevel; } set { gainLevel = value; } }
        public float NoiseLevel { get { return noiseLevel; } set { noiseLevel = value; } }
        public float ProgramLevel { get { return programLevel; } set { programLevel = value; } }
        public float ResidualEchoLevel { get { return residualEchoLevel; } set { residualEchoLevel = value; } }
        public float MicLevel { get { return micLevel; } set { micLevel = value; } }
        public bool Clipped { get { return clipped; } set { clipped = value; } }
        /// <summary>
        /// 28 = 4-byte prefix + 6 fields × 4 bytes. The value serves both as the allocated buffer
        /// size and as the packed prefix.
        /// </summary>
        public  int WireByteSize
        {
            get { return ((int)28); }
        }
        /// <summary>
        /// True because every field has a fixed 4-byte slot and there are no lists.
        /// </summary>
        public  bool SizeIsConstant
        {
            get { return true; }
        }

        public  Type ValueType()
        {
            return (typeof(AncMeters));
        }

        public  Object AsValue()
        {
            return ((Object)this);
        }

        /// <summary>
        /// Unpacks from offset 0, with the array length as the limit.
        /// </summary>
        public  bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Returns false and leaves __index alone when the prefix is unreadable or its size is not
        /// within (4, remaining bytes]. A struct cut inside a field also fails, though the fields
        /// before that point have already been written.
        /// </summary>
        public  bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = (int)__index;
            int __structSize = 0;
            bool __success = (__currentIndex + 4) <= __indexLimit;
            if (__success)
            {
                // The size is read big-endian; bytes 00 00 00 1C give 28.
                __structSize = (int)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 | __wireBytes[__currentIndex+2] << 8 | (int)__wireBytes[__currentIndex+3]);
                __currentIndex = (int)(__currentIndex + 4);
                // Sizes of 4 or less are rejected, including negative ones from a first byte of
                // 0x80 or more, as are sizes that run past the caller's limit.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __success = false;
                else
                {
                    // Narrowing the limit to this struct's end keeps field reads inside the
                    // declared size.
                    __indexLimit = (int)(__index + __structSize);
                    // Each field needs 4 more bytes, and a struct that ends exactly between fields
                    // succeeds. E.g. size 16 reads gainLevel, noiseLevel and programLevel, reaches
                    // offset 16 and stops with success, leaving residualEchoLevel, micLevel and
                    // clipped unchanged.
                    if ((__currentIndex + 4) > __indexLimit)
                        __success = (__currentIndex == __indexLimit);
                    else
                    {
                        // Reversing the four bytes before BitConverter.ToSingle decodes the
                        // big-endian wire float on a little-endian host.
                        this.gainLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                        __currentIndex = (int)(__currentIndex + 4);
                        if ((__currentIndex + 4) > __indexLimit)
                            __success = (__currentIndex == __indexLimit);
                        else
                        {
                            this.noiseLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                            __currentIndex = (int)(__currentIndex + 4);
                            if ((__currentIndex + 4) > __indexLimit)
                                __success = (__currentIndex == __indexLimit);
                            else
                            {
                                this.programLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                                __currentIndex = (int)(__currentIndex + 4);
                                if ((__currentIndex + 4) > __indexLimit)
                                    __success = (__currentIndex == __indexLimit);
                                else
                                {
                                    this.residualEchoLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                                    __currentIndex = (int)(__currentIndex + 4);
                                    if ((__currentIndex + 4) > __indexLimit)
                                        __success = (__currentIndex == __indexLimit);
                                    else
                                    {
                                        this.micLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                                        __currentIndex = (int)(__currentIndex + 4);
                                        if ((__currentIndex + 4) > __indexLimit)
                                            __success = (__currentIndex == __indexLimit);
                                        else
                                        {
                                            // Any nonzero byte among the four sets clipped.
                                            this.clipped = (bool)((__wireBytes[__currentIndex] !=0 || __wireBytes[__currentIndex+1] !=0 || __wireBytes[__currentIndex+2] !=0 || __wireBytes[__currentIndex+3] !=0));
                                            __currentIndex = (int)(__currentIndex + 4);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Advancing by the declared size skips any extra bytes a longer struct carries: size
            // 32 reads 28 bytes and moves __index by 32.
            if (__success)
                __index = (int)(__index + __structSize);
            return (__success);
        }

        /// <summary>
        /// Returns a new 28-byte array holding one packed struct.
        /// </summary>
        public  byte[] PackWireBytes()
        {
            int __structSize = (int)WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return (__destination);
        }

        /// <summary>
        /// Packs at __index and leaves it 28 bytes further on. A buffer with less room throws
        /// IndexOutOfRangeException after part of the struct is written.
        /// </summary>
        public  void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Big-endian prefix, written in the order UnpackWireBytes reads it.
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Each float is written as BitConverter's bytes in reverse order, and the reversed
            // array is rebuilt for every byte.
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.noiseLevel)[3],System.BitConverter.GetBytes(this.noiseLevel)[2],System.BitConverter.GetBytes(this.noiseLevel)[1],System.BitConverter.GetBytes(this.noiseLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.noiseLevel)[3],System.BitConverter.GetBytes(this.noiseLevel)[2],System.BitConverter.GetBytes(this.noiseLevel)[1],System.BitConverter.GetBytes(this.noiseLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.noiseLevel)[3],System.BitConverter.GetBytes(this.noiseLevel)[2],System.BitConverter.GetBytes(this.noiseLevel)[1],System.BitConverter.GetBytes(this.noiseLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.noiseLevel)[3],System.BitConverter.GetBytes(this.noiseLevel)[2],System.BitConverter.GetBytes(this.noiseLevel)[1],System.BitConverter.GetBytes(this.noiseLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.residualEchoLevel)[3],System.BitConverter.GetBytes(this.residualEchoLevel)[2],System.BitConverter.GetBytes(this.residualEchoLevel)[1],System.BitConverter.GetBytes(this.residualEchoLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.residualEchoLevel)[3],System.BitConverter.GetBytes(this.residualEchoLevel)[2],System.BitConverter.GetBytes(this.residualEchoLevel)[1],System.BitConverter.GetBytes(this.residualEchoLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.residualEchoLevel)[3],System.BitConverter.GetBytes(this.residualEchoLevel)[2],System.BitConverter.GetBytes(this.residualEchoLevel)[1],System.BitConverter.GetBytes(this.residualEchoLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.residualEchoLevel)[3],System.BitConverter.GetBytes(this.residualEchoLevel)[2],System.BitConverter.GetBytes(this.residualEchoLevel)[1],System.BitConverter.GetBytes(this.residualEchoLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[3];
            // clipped is written as 00 00 00 01 or as 00 00 00 00.
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipped ? 1 : 0) }))[0];
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipped ? 1 : 0) }))[1];
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipped ? 1 : 0) }))[2];
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipped ? 1 : 0) }))[3];
        }

        /// <summary>
        /// Keys match the field names, and FromJson reads them back the same way.
        /// </summary>
        public  JsonNode ToJson()
        {
            return ((JsonNode)new JsonObject() {
               { "gainLevel", (JsonNode)this.gainLevel },
               { "noiseLevel", (JsonNode)this.noiseLevel },
               { "programLevel", (JsonNode)this.programLevel },
               { "residualEchoLevel", (JsonNode)this.residualEchoLevel },
               { "micLevel", (JsonNode)this.micLevel },
               { "clipped", (JsonNode)this.clipped }
            });
        }

        /// <summary>
        /// Fields are assigned one by one, so a failing cast on a later key leaves the earlier
        /// fields already updated.
        /// </summary>
        public  void FromJson(JsonNode jvalue)
        {
            this.gainLevel = (float)jvalue["gainLevel"];
            this.noiseLevel = (float)jvalue["noiseLevel"];
            this.programLevel = (float)jvalue["programLevel"];
            this.residualEchoLevel = (float)jvalue["residualEchoLevel"];
            this.micLevel = (float)jvalue["micLevel"];
            this.clipped = (bool)jvalue["clipped"];
        }

        /// <summary>
        /// Null returns false, and a non-AncMeters argument throws InvalidCastException. Floats are
        /// compared with !=, so NaN never equals NaN, while 0.0f and -0.0f compare equal.
        /// </summary>
        public  bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (( __otherObj == null))
                return (false);
            AncMeters other = (AncMeters)__otherObj;
            if ((this.gainLevel != other.gainLevel))
                return (false);
            if ((this.noiseLevel != other.noiseLevel))
                return (false);
            if ((this.programLevel != other.programLevel))
                return (false);
            if ((this.residualEchoLevel != other.residualEchoLevel))
                return (false);
            if ((this.micLevel != other.micLevel))
                return (false);
            if ((this.clipped != other.clipped))
                return (false);
            return (true);
        }

        /// <summary>
        /// Backing fields, listed in wire order.
        /// </summary>
        float gainLevel;
        float noiseLevel;
        float programLevel;
        float residualEchoLevel;
        float micLevel;
        bool clipped;
    }
}
