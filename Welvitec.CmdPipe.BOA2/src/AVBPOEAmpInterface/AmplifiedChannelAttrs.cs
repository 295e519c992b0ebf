/*
 * Holds the settings of one amplified channel (mute, level, level range, invert and load
 * impedance) and converts them to and from a fixed 28-byte wire record and a JSON object. The
 * record is a big-endian 4-byte size prefix followed by six 4-byte words in field order, with each
 * flag carried in the last byte of its word. Unpacking checks bounds against both the caller's
 * limit and the record's own declared size, and it accepts a record that stops after any whole
 * field. Configuration packs, unpacks, serializes and compares its channel list through the public
 * members here.
 */
using System;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpInterface
{
    /// <summary>
    /// Fields start at the values set in the constructor. Unpacking overwrites only the fields its
    /// record contains, so any field the record does not reach keeps whatever it held before.
    /// </summary>
    public sealed class AmplifiedChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool mute;
        private float level;
        private float minLevel;
        private float maxLevel;
        private bool invert;
        private Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice.LoadImpedanceValue loadImpedance;

        public AmplifiedChannelAttrs()
        {
            mute = false;
            level = 0;
            minLevel = 0;
            maxLevel = 0;
            invert = false;
            // This default is used by a new instance and kept by any unpack whose record ends
            // before the impedance word.
            loadImpedance = Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice.LoadImpedanceValue.LOAD_8_OHMS;
        }

        public bool Mute
        {
            get { return mute; }
            set { this.mute = value; }
        }

        public float Level
        {
            get { return level; }
            set { this.level = value; }
        }

        public float MinLevel
        {
            get { return minLevel; }
            set { this.minLevel = value; }
        }

        public float MaxLevel
        {
            get { return maxLevel; }
            set { this.maxLevel = value; }
        }

        public bool Invert
        {
            get { return invert; }
            set { this.invert = value; }
        }

        public Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice.LoadImpedanceValue LoadImpedance
        {
            get { return loadImpedance; }
            set { this.loadImpedance = value; }
        }

        /// <summary>
        /// The record is seven 4-byte words: the size prefix plus mute, level, minLevel, maxLevel,
        /// invert and loadImpedance. Configuration.WireByteSize multiplies the channel count by
        /// this same 28.
        /// </summary>
        public int WireByteSize
        {
            get { return 28;  }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return(typeof(AmplifiedChannelAttrs));
        }

        public object AsValue()
        {
            return(this);
        }

        /// <summary>
        /// Treats the whole array as one record starting at offset 0. Bytes past the record's
        /// declared size are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __index = 0;
            return(this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Reads one record starting at __index without reading at or beyond __indexLimit. On
        /// success, __index moves past the declared record size even when that size differs from
        /// the bytes actually read. On failure __index is left unchanged, but fields decoded before
        /// the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success;

            __success = __currentIndex + 4 <= __indexLimit;
            if (__success)
            {
                // The size is a big-endian 32-bit value that includes these 4 bytes; for example,
                // bytes 00 00 00 1C give 28. A first byte of 0x80 or more yields a negative int,
                // which the next check rejects.
                __structSize = ((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex+1] << 16) | ((int)__wireBytes[__currentIndex+2] << 8) | ((int)__wireBytes[__currentIndex+3]) ;
                __currentIndex += 4;
                // A size of 4 or less leaves no room for any field, and a size running past the
                // limit would extend outside the caller's region.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;   // so what we're given may be the size of the containing structure
                                                             // either way, we're not going to read past the __indexLimit of the
                                                             // current structure now that we've got the size of the structure we're
                                                             // unmarshaling from the wire

                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Any nonzero byte in the word counts as true, while PackWireBytes writes
                        // the flag as 1 in the last byte.
                        mute =   (__wireBytes[__currentIndex + 0] != 0 ||  __wireBytes[__currentIndex + 1] != 0 ||  __wireBytes[__currentIndex + 2] != 0 ||  __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex += 4;
                          if (__currentIndex + 4 <= __indexLimit)
                          {
                              byte[] bytes = new byte[4];
                               // Reverses the big-endian wire bytes into the order
                               // BitConverter.ToSingle reads on a little-endian host, then decodes
                               // the float.
                               bytes[0] = __wireBytes[__currentIndex + 3]; bytes[1] = __wireBytes[__currentIndex + 2]; bytes[2] = __wireBytes[__currentIndex + 1]; bytes[3] = __wireBytes[__currentIndex + 0];
                              level = BitConverter.ToSingle(bytes, 0);
                              __currentIndex += 4;
                              if (__currentIndex + 4 <= __indexLimit)
                              {
                                  byte[] bytes1 = new byte[4];
                                   bytes1[0] = __wireBytes[__currentIndex + 3]; bytes1[1] = __wireBytes[__currentIndex + 2]; bytes1[2] = __wireBytes[__currentIndex + 1]; bytes1[3] = __wireBytes[__currentIndex + 0];
                                  minLevel = BitConverter.ToSingle(bytes1, 0);
                                  __currentIndex += 4;
                                  if (__currentIndex + 4 <= __indexLimit)
                                  {
                                      byte[] bytes2 = new byte[4];
                                       bytes2[0] = __wireBytes[__currentIndex + 3]; bytes2[1] = __wireBytes[__currentIndex + 2]; bytes2[2] = __wireBytes[__currentIndex + 1]; bytes2[3] = __wireBytes[__currentIndex + 0];
                                      maxLevel = BitConverter.ToSingle(bytes2, 0);
                                      __currentIndex += 4;
                                      if (__currentIndex + 4 <= __indexLimit)
                                      {
                                          invert =   (__wireBytes[__currentIndex + 0] != 0 ||  __wireBytes[__currentIndex + 1] != 0 ||  __wireBytes[__currentIndex + 2] != 0 ||  __wireBytes[__currentIndex + 3] != 0);
                                          __currentIndex += 4;
                                          if (__currentIndex + 4 <= __indexLimit)
                                          {
                                              // The raw 32-bit big-endian value becomes the enum
                                              // value directly.
                                              loadImpedance = (Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice.LoadImpedanceValue)(((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex+1] << 16) | ((int)__wireBytes[__currentIndex+2] << 8) | ((int)__wireBytes[__currentIndex+3]));
                                              __currentIndex += 4;
                                          }
                                          else
                                          {
                                              __success = __currentIndex == __indexLimit;
                                          }
                                      }
                                      else
                                      {
                                          __success = __currentIndex == __indexLimit;
                                      }
                                  }
                                  else
                                  {
                                      __success = __currentIndex == __indexLimit;
                                  }
                              }
                              else
                              {
                                  __success = __currentIndex == __indexLimit;
                              }
                          }
                          else
                          {
                              __success = __currentIndex == __indexLimit;
                          }
                    }
                    else
                    {
                        // Each else in this chain accepts the record only if it ends exactly at a
                        // field boundary. For example, a declared size of 12 reads mute and level,
                        // finds the index equal to the limit, and succeeds with the last four
                        // fields untouched. A size of 14 stops at the same point with 2 bytes left
                        // over and fails.
                        __success = __currentIndex == __indexLimit;
                    }

                }
            }

            // Advancing by the declared size rather than by the bytes read keeps the caller
            // aligned with the next record. This holds even when the record is longer or shorter
            // than 28; a declared size of 32, for instance, skips 4 unread bytes.
            if (__success)
                __index += __structSize;

            return(__success);
        }


        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the result is 28
        /// bytes whose size prefix reads 28.
        /// </summary>
        public byte [] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte [] __destination = new byte[__structSize];
            int __index = 0;

                this.PackWireBytes(__destination, ref __index, __structSize);

            return(__destination);
        }

        /// <summary>
        /// Writes 28 bytes at __index and leaves __index just past them. The caller must provide at
        /// least that much room, or array indexing throws IndexOutOfRangeException after part of
        /// the record has been written.
        /// </summary>
        public void PackWireBytes(byte [] __destination, ref int __index)
        {
                this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix from __structSize, then each field as a big-endian word in the
        /// same order that UnpackWireBytes reads them.
        /// </summary>
        void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
        {
                __destination[__index++] = (byte)(__structSize >> 24);
                __destination[__index++] = (byte)(__structSize >> 16);
                __destination[__index++] = (byte)(__structSize >> 8);
                __destination[__index++] = (byte)(__structSize >> 0);

                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = (byte)(mute ? 1 : 0);  // settingsBitfield
                  // BitConverter.GetBytes uses host byte order. Taking index 3 first puts the most
                  // significant byte first on a little-endian host, matching the reversal in
                  // UnpackWireBytes.
                  byte[] bytes = BitConverter.GetBytes(level);
                  __destination[__index++] = bytes[3];  // level
                  __destination[__index++] = bytes[2];  // level
                  __destination[__index++] = bytes[1];  // level
                  __destination[__index++] = bytes[0];  // level
                  byte[] bytes1 = BitConverter.GetBytes(minLevel);
                  __destination[__index++] = bytes1[3];  // minLevel
                  __destination[__index++] = bytes1[2];  // minLevel
                  __destination[__index++] = bytes1[1];  // minLevel
                  __destination[__index++] = bytes1[0];  // minLevel
                  byte[] bytes2 = BitConverter.GetBytes(maxLevel);
                  __destination[__index++] = bytes2[3];  // maxLevel
                  __destination[__index++] = bytes2[2];  // maxLevel
                  __destination[__index++] = bytes2[1];  // maxLevel
                  __destination[__index++] = bytes2[0];  // maxLevel
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = (byte)(invert ? 1 : 0);  // settingsBitfield
                __destination[__index++] = (byte)(((uint)loadImpedance) >> 24);  // loadImpedance
                __destination[__index++] = (byte)(((uint)loadImpedance) >> 16);  // loadImpedance
                __destination[__index++] = (byte)(((uint)loadImpedance) >> 8);  // loadImpedance
                __destination[__index++] = (byte)(((uint)loadImpedance) >> 0);  // loadImpedance
        }

        /// <summary>
        /// Writes loadImpedance as the enum member name, so the JSON carries text rather than the
        /// wire number.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
                       {
                            { "mute",  mute },
                            { "level",  level },
                            { "minLevel",  minLevel },
                            { "maxLevel",  maxLevel },
                            { "invert",  invert },
                            { "loadImpedance",  loadImpedance.ToString() }
                       };
        }

        /// <summary>
        /// Reads the same six keys that ToJson writes and overwrites every field.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            mute = (bool)(jvalue["mute"]);
            level = (float)((float)(jvalue["level"]));
            minLevel = (float)((float)(jvalue["minLevel"]));
            maxLevel = (float)((float)(jvalue["maxLevel"]));
            invert = (bool)(jvalue["invert"]);
            // Enum.Parse accepts the member name written by ToJson and also a numeric string. A
            // name that matches no member throws.
            loadImpedance = (Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice.LoadImpedanceValue)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice.LoadImpedanceValue), jvalue["loadImpedance"].ToString());
        }

        /// <summary>
        /// Compares field by field and returns false at the first difference. The argument is cast
        /// directly, so an object of another IBAWireStructMarshalingClass type throws
        /// InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
                if (__otherObj == null) return false;
                AmplifiedChannelAttrs otherObj = (AmplifiedChannelAttrs)(__otherObj);
                                                                if (mute != otherObj.mute) return false;
                                                                // Float != treats NaN as unequal to everything, so
                                                                // two instances that both hold a NaN level compare
                                                                // as different.
                                                                if (level != otherObj.level) return false;
                                                                if (minLevel != otherObj.minLevel) return false;
                                                                if (maxLevel != otherObj.maxLevel) return false;
                                                                if (invert != otherObj.invert) return false;
                                                                if (loadImpedance != otherObj.loadImpedance) return false;
            return true;
        }
    }
}
