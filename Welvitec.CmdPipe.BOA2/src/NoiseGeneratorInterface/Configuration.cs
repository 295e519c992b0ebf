/*
 * Holds a noise type, a level, a mute flag and minimum and maximum levels together with a
 * configuration header, and converts them to and from a big-endian wire record and a JSON object.
 * The wire record is a 4-byte size, then the header written by its own pack method, then five
 * 4-byte fields in the order type, level, mute, minLevel, maxLevel. UnpackWireBytes reads them
 * back in that same order, so PackWireBytes must stay in step with it. ToJson and FromJson cover
 * only the five settings, never the header, while ValueEquals compares the header and the settings
 * field by field.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These starting values still matter after unpacking, because UnpackWireBytes only
        /// overwrites a field when the record still holds it. A shorter record leaves these
        /// defaults, or earlier values, in place.
        /// </summary>
        public Configuration()
        {
            // initialize values
            hdr = new BlockInterface.ConfigHeader();
            type = NoiseType.INVALID_NOISETYPE;
            level = 0f;
            mute = false;
            minLevel = -100f;
            maxLevel = 36f;

        }

        /// <summary>
        /// Set only in the constructor and has no setter. It is packed, unpacked and compared with
        /// the other fields, but ToJson and FromJson leave it out.
        /// </summary>
        readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;

        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get
            {
                return hdr;
            }
        }


        NoiseType type;

        public NoiseType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }


        float level;

        public float Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }


        bool mute;

        public bool Mute
        {
            get
            {
                return mute;
            }
            set
            {
                mute = value;
            }
        }


        float minLevel;

        public float MinLevel
        {
            get
            {
                return minLevel;
            }
            set
            {
                minLevel = value;
            }
        }


        float maxLevel;

        public float MaxLevel
        {
            get
            {
                return maxLevel;
            }
            set
            {
                maxLevel = value;
            }
        }


        /// <summary>
        /// Fixed at 32 whatever the field values are. The size prefix and the five 4-byte fields
        /// take 24 bytes, which leaves 8 for the header. Both PackWireBytes overloads write this
        /// value as the record's size prefix.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return (32);
            }
        }

        /// <summary>
        /// True because no field has a variable width.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return (true);
            }
        }

        public Type ValueType() { return (typeof(Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface.Configuration)); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Reads one record at __index without reading past __indexLimit. On success it moves
        /// __index past the whole record, so a caller can unpack the next item from the same
        /// buffer. It returns false if the size prefix is missing or bad, the header fails, or a
        /// field is cut off part-way.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __structIndex = __index;
            int __structSize = 0;
            // The 4-byte size prefix must fit before the limit; otherwise nothing is read and
            // false is returned.
            bool __unpackSuccess = (__structIndex + 4 <= __indexLimit);
            if (__unpackSuccess)
            {
                // The size is big-endian: bytes 00 00 00 20 give 32. A first byte of 0x80 or more
                // gives a negative int, which the next check rejects.
                __structSize = ((int)__wireBytes[__structIndex++] << 24) | ((int)__wireBytes[__structIndex++] << 16) | ((int)__wireBytes[__structIndex++] << 8) | (int)__wireBytes[__structIndex++];
                // A record must be longer than its own prefix and must end within the caller's
                // limit.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit)) { __unpackSuccess = false; }
                else
                {
                    // From here on the limit is the end of this record, so the header and fields
                    // cannot read into whatever follows it.
                    __indexLimit = __index + __structSize;
                    if (__structIndex == __indexLimit)
                    {
                        // reaching indexLimit exactly is a normal way to exit the unpack
                        __unpackSuccess = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __structIndex, __indexLimit)) { __unpackSuccess = false; }
                    else
                    {
                        // A field is read only if all 4 of its bytes fit. A record that ends
                        // exactly on a field boundary succeeds and keeps the current values of the
                        // later fields, while 1 to 3 leftover bytes fail. Example: for a 24-byte
                        // record whose header ends at offset 12, type, level and mute are read and
                        // minLevel and maxLevel are kept.
                        if (__structIndex + 4 > __indexLimit)
                        {
                            // reaching indexLimit exactly is a normal way to exit the unpack
                            __unpackSuccess = (__structIndex == __indexLimit);
                        }
                        else
                        {
                            // Any 32-bit value is cast to NoiseType; nothing checks that it is a
                            // defined member.
                            type = (NoiseType)(((int)__wireBytes[__structIndex++] << 24) | ((int)__wireBytes[__structIndex++] << 16) | ((int)__wireBytes[__structIndex++] << 8) | (int)__wireBytes[__structIndex++]);
                            if (__structIndex + 4 > __indexLimit)
                            {
                                // reaching indexLimit exactly is a normal way to exit the unpack
                                __unpackSuccess = (__structIndex == __indexLimit);
                            }
                            else
                            {
                                // The wire holds the float big-endian. Its bytes are reversed into
                                // the little-endian order that BitConverter.ToSingle reads on a
                                // little-endian host, and PackWireBytes does the reverse step.
                                byte[] __floatBytes = new byte[4];
                                __floatBytes[0] = __wireBytes[__structIndex + 3];
                                __floatBytes[1] = __wireBytes[__structIndex + 2];
                                __floatBytes[2] = __wireBytes[__structIndex + 1];
                                __floatBytes[3] = __wireBytes[__structIndex];
                                level = BitConverter.ToSingle(__floatBytes, 0);
                                __structIndex += 4;
                                if (__structIndex + 4 > __indexLimit)
                                {
                                    // reaching indexLimit exactly is a normal way to exit the unpack
                                    __unpackSuccess = (__structIndex == __indexLimit);
                                }
                                else
                                {
                                    // Any nonzero byte among the four makes mute true, although
                                    // PackWireBytes only writes 0 or 1 in the last byte.
                                    mute = (__wireBytes[__structIndex] != 0) || (__wireBytes[__structIndex + 1] != 0) || (__wireBytes[__structIndex + 2] != 0) || (__wireBytes[__structIndex + 3] != 0);
                                    __structIndex += 4;
                                    if (__structIndex + 4 > __indexLimit)
                                    {
                                        // reaching indexLimit exactly is a normal way to exit the unpack
                                        __unpackSuccess = (__structIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        byte[] __minLevelBytes = new byte[4];
                                        __minLevelBytes[0] = __wireBytes[__structIndex + 3];
                                        __minLevelBytes[1] = __wireBytes[__structIndex + 2];
                                        __minLevelBytes[2] = __wireBytes[__structIndex + 1];
                                        __minLevelBytes[3] = __wireBytes[__structIndex];
                                        minLevel = BitConverter.ToSingle(__minLevelBytes, 0);
                                        __structIndex += 4;
                                        if (__structIndex + 4 > __indexLimit)
                                        {
                                            // reaching indexLimit exactly is a normal way to exit the unpack
                                            __unpackSuccess = (__structIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            byte[] __maxLevelBytes = new byte[4];
                                            __maxLevelBytes[0] = __wireBytes[__structIndex + 3];
                                            __maxLevelBytes[1] = __wireBytes[__structIndex + 2];
                                            __maxLevelBytes[2] = __wireBytes[__structIndex + 1];
                                            __maxLevelBytes[3] = __wireBytes[__structIndex];
                                            maxLevel = BitConverter.ToSingle(__maxLevelBytes, 0);
                                            // Any bytes between here and the record end are not
                                            // read. __index still moves to the declared end below,
                                            // so a longer record with extra trailing fields is
                                            // skipped over.
                                            __structIndex += 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // __index moves by the declared size, not by how far the fields were read. On failure
            // __index is left unchanged, but fields already read keep their new values.
            if (__unpackSuccess) __index = (__index + __structSize);
            return (__unpackSuccess);
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the returned array
        /// is one complete record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __len = WireByteSize;
            byte[] __ret = new byte[__len];
            int __tmpIndex = 0;
            PackWireBytes(__ret, ref __tmpIndex, __len);
            return (__ret);
        }

        /// <summary>
        /// The caller must leave room for the whole record from __index; afterwards __index points
        /// just past the bytes written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, this.WireByteSize); }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);

            __destination[__index++] = (byte)(((int)type >> 24));
            __destination[__index++] = (byte)(((int)type >> 16));
            __destination[__index++] = (byte)(((int)type >> 8));
            __destination[__index++] = (byte)((int)type);

            byte[] __floatBytes = BitConverter.GetBytes(level);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            // Mute takes a full 4-byte slot: three zero bytes, then 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute == false ? 0 : 1);

            __floatBytes = BitConverter.GetBytes(minLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];

            __floatBytes = BitConverter.GetBytes(maxLevel);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];

        }

        /// <summary>
        /// Type is written as its enum name. The header is not included, so a JSON round trip
        /// carries only the five settings.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject __retObj = new JsonObject() {
                        { "type",type.ToString() },
                        { "level",level },
                        { "mute",mute },
                        { "minLevel",minLevel },
                        { "maxLevel",maxLevel },
            };
            return (__retObj);
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse throws if the text names no NoiseType member, and a missing "type" key
            // throws when ToString is called. The header is not touched.
            type = Enum.Parse<NoiseType>(jvalue["type"]!.ToString());
            level = (float)jvalue["level"]!;
            mute = (bool)jvalue["mute"]!;
            minLevel = (float)jvalue["minLevel"]!;
            maxLevel = (float)jvalue["maxLevel"]!;
        }

        /// <summary>
        /// A non-null argument of another class makes the cast throw instead of returning false.
        /// Floats are compared with !=, so a NaN level or limit never compares equal, even to
        /// itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface.Configuration __o = (Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface.Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__o.hdr))
            {
                return (false);
            }
            if (this.type != __o.type)
            {
                return (false);
            }
            if (this.level != __o.level)
            {
                return (false);
            }
            if (this.mute != __o.mute)
            {
                return (false);
            }
            if (this.minLevel != __o.minLevel)
            {
                return (false);
            }
            if (this.maxLevel != __o.maxLevel)
            {
                return (false);
            }
            return (true);
        }

    }
}
