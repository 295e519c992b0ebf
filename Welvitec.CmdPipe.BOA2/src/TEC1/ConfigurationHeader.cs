using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TEC1
{
    /// <summary>
    /// Configurable settings for custom user interface items
    /// </summary>
    public sealed class ConfigurationHeader : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Text that prompts the selection of the component menu from an IR remote. ERASE to eliminate.
        /// </summary>
        private string triggerSelectText;

        /// <summary>
        /// Flag to enable the user controls
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Font Size Setting
        /// </summary>
        private FontSizeType fontSize;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConfigurationHeader()
        {
            triggerSelectText = string.Empty;
            enabled = false;
            fontSize = FontSizeType.INVALID_FONTSIZETYPE;
        }

        /// <summary>
        /// Text that prompts the selection of the component menu from an IR remote. ERASE to eliminate.
        /// </summary>
        public string TriggerSelectText
        {
            get
            {
                return triggerSelectText;
            }

            set
            {
                triggerSelectText = value;
            }
        }

        /// <summary>
        /// Flag to enable the user controls
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }

            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Font Size Setting
        /// </summary>
        public FontSizeType FontSize
        {
            get
            {
                return fontSize;
            }

            set
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// Size of this object in bytes
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Example: "Zone" packs as 4 size + 4 length + 4 text + 1 terminator + 4 enabled +
                // 4 font size = 21 bytes; the trailing 5 covers the terminator plus the struct
                // size prefix left over from 3 * 4.
                return 3 * 4
                       + Encoding.UTF8.GetBytes(triggerSelectText).Length + 5;
            }
        }

        /// <summary>
        /// Does this class have a constant wire size
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the type description of this object.
        /// </summary>
        /// <returns></returns>
        public Type ValueType()
        {
            return typeof(ConfigurationHeader);
        }

        /// <summary>
        /// Gets the value of this object.
        /// </summary>
        /// <returns></returns>
        public Object AsValue()
        {
            return this;
        }

        /// <summary>Unpack a byte array</summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // The whole array is treated as one record, so the limit is the array length and the
            // updated index is discarded.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>Unpack a wire byte array at 'index'</summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int implicitSize = 0;

            // Every record starts with a 4-byte big-endian total size that includes the size field
            // itself.
            bool good = (i + 4 <= __indexLimit);
            if (good)
            {
                implicitSize = ((__wireBytes[i++] << 24) |
                                (__wireBytes[i++] << 16) |
                                (__wireBytes[i++] <<  8) |
                                (__wireBytes[i++]) );

                // A size of 4 or less cannot hold any field, and a size past the limit would read
                // beyond the buffer, so both reject the record without touching the index.
                if ( implicitSize <= 4 || ((__index + implicitSize) > __indexLimit) )
                {
                    good = false;
                }
                else
                {
                    // From here on all reads are bounded by this record's own declared size, not
                    // the caller's limit, so trailing bytes of a following record are never
                    // consumed.
                    __indexLimit = __index + implicitSize;

                    if ( i + 4 > __indexLimit ) // triggerSelectText length field
                    {
                        // A record may end cleanly before any optional field; fields not present
                        // keep their current values, while a partial field is rejected.
                        good = (i == __indexLimit);
                    }
                    else
                    {
                        // The length counts the terminating zero byte, so "Zone" is sent as 5.
                        uint elemCount = ((uint)(__wireBytes[i++] << 24) |
                                        (uint)(__wireBytes[i++] << 16) |
                                        (uint)(__wireBytes[i++] <<  8) |
                                        (uint)(__wireBytes[i++]) );

                        // Here elemCount is a uint, so the comparison is done in unsigned
                        // arithmetic.
                        if ( i + elemCount > __indexLimit ) // triggerSelectText is too long
                        {
                            good = false;
                        }
                        else
                        {
                            // A length of 0 or 1 holds no characters and yields an empty string;
                            // otherwise the last byte is dropped as the terminator.
                            if (elemCount > 1)
                            {
                                triggerSelectText = Encoding.UTF8.GetString(__wireBytes, i, (int)elemCount - 1); // remove null character
                            }
                            else
                            {
                                triggerSelectText = string.Empty;
                            }
                            // The index advances by the full length, terminator included.
                            i += (int)elemCount;

                            if ( i + 4 > __indexLimit ) // enabled field
                            {
                                good = (i == __indexLimit);
                            } 
                            else
                            {
                                // Any nonzero 32-bit value reads as true, though packing only
                                // writes 0 or 1.
                                enabled = (  0 != ( (uint)(__wireBytes[i++] << 24) |
                                                    (uint)(__wireBytes[i++] << 16) |
                                                    (uint)(__wireBytes[i++] <<  8) |
                                                    (uint)(__wireBytes[i++]) ) );

                                if ( i + 4 > __indexLimit ) // fontSize field
                                {
                                    good = (i == __indexLimit);
                                }
                                else
                                {
                                    // The value is cast straight to the enum, so numbers with no
                                    // named member are kept as is.
                                    fontSize = (FontSizeType)((__wireBytes[i++] << 24) |
                                                            (__wireBytes[i++] << 16) |
                                                            (__wireBytes[i++] <<  8) |
                                                            (__wireBytes[i++]) );
                                }
                            } // end else
                        } // end else
                    } // end else
                } // end else
            } // end if (good)

            if (good)
            { // size limiting is resolved above
                // The caller's index advances by the declared size even when fewer fields were
                // read, so the next record is found by size rather than by what was parsed.
                __index += implicitSize;
            }

            return good;
        }

        /// <summary>Pack the wire byte array</summary>
        public byte[] PackWireBytes()
        {
            int size = WireByteSize;
            byte[] packbuffer = new byte[size];
            int __dummy__index = 0;
            // The buffer is sized from WireByteSize and filled from offset 0; the advanced index
            // is not needed.
            PackWireBytes(packbuffer, ref __dummy__index, size);
            return packbuffer;
        }

        /// <summary>Pack the wire byte array at 'index'</summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have at least WireByteSize bytes free from __index; no bounds
            // are checked.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >>  8);
            __destination[__index++] = (byte)(__structSize);

            // Encoded once here; WireByteSize encodes separately, and both must agree for the size
            // prefix to match the bytes written.
            byte[] byteString = Encoding.UTF8.GetBytes(triggerSelectText);
            int elemCount = byteString.Length + 1;
            __destination[__index++] = (byte)(elemCount >> 24);
            __destination[__index++] = (byte)(elemCount >> 16);
            __destination[__index++] = (byte)(elemCount >>  8);
            __destination[__index++] = (byte)(elemCount);
            byteString.CopyTo(__destination, __index);
            __index += byteString.Length;
            __destination[__index++] = 0; // trigger select text always requires null termination

            // The boolean takes a full 4-byte big-endian word: three zero bytes, then 0 or 1 in
            // the low byte.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;

            __destination[__index++] = (enabled? (byte)0x01 : (byte)0x00);

            __destination[__index++] = (byte)((uint)fontSize >> 24);
            __destination[__index++] = (byte)((uint)fontSize >> 16);
            __destination[__index++] = (byte)((uint)fontSize >> 8);
            __destination[__index++] = (byte)((uint)fontSize);
        }

        /// <summary>Produce the JSON tree form of this object</summary>
        public JsonNode ToJson()
        {
            var node = new JsonObject();

            node.Add("triggerSelectText", triggerSelectText);

            node.Add("enabled", enabled);

            // The enum is stored by name, so JSON survives renumbering but not renaming.
            node.Add("fontSize", fontSize.ToString());

            return node;
        }

        /// <summary>Set this object from a JSON tree form</summary>
        public void FromJson(JsonNode jvalue)
        {
            // Missing or mistyped keys make these conversions throw, and a partly applied object
            // is left behind.
            triggerSelectText = (string)jvalue["triggerSelectText"];

            enabled = (bool)jvalue["enabled"];

            // Enum.Parse also accepts a numeric string, so a number works as well as a name.
            fontSize = (FontSizeType)Enum.Parse(typeof(FontSizeType), jvalue["fontSize"].ToString());
        }

        /// <summary>Compare equality with another object of the same type</summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws InvalidCastException when the argument is another record type,
            // rather than returning false.
            ConfigurationHeader other = (ConfigurationHeader)__otherObj;

            // String comparison is ordinal and exact.
            if ( triggerSelectText != other.triggerSelectText )
            {
                return false;
            }

            if ( enabled != other.enabled )
            {
                return false;
            }

            if ( fontSize != other.fontSize )
            {
                return false;
            }

            return true;
        }
    }
}
