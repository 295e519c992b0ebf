/*
 * Holds one control item, made of a numeric index, a text label, a control kind and a logic-in
 * flag, and converts it between a length-prefixed big-endian wire record, a JSON object and its
 * in-memory fields. PackWireBytes sizes the record with WireByteSize and then writes the fields in
 * a fixed order. UnpackWireBytes reads them back in that same order, so the two must change
 * together. The record starts with its own total size, which lets a reader skip it or accept a
 * shortened one. ValueEquals compares the four fields one after another.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TEC1
{
    /// <summary>
    /// Component item configurations
    /// </summary>
    public sealed class ControlItemType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Instance ID
        /// </summary>
        private uint index;
        
        /// <summary>
        /// Component label
        /// </summary>
        private string label;

        /// <summary>
        /// Control type
        /// </summary>
        private ControlType control;
        
        /// <summary>
        /// Logic input mode flag
        /// </summary>
        private bool logicIn;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ControlItemType()
        {
            // Defaults are index 0, an empty label, the invalid control value and logic-in off. An
            // unpack that stops early leaves the later fields at whatever they held before.
            index = 0;            
            label = string.Empty;
            control = ControlType.INVALID_CONTROLTYPE;
            logicIn = false;
        }

        /// <summary>
        /// Uniquely assigned index for this control item
        /// </summary>
        public UInt32 Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        /// <summary>
        /// Control item text description
        /// </summary>
        public string Label
        {
            get
            {
                return label;
            }

            set
            {
                label = value;
            }
        }

        /// <summary>
        /// Control style
        /// </summary>
        public ControlType Control
        {
            get
            {
                return control;
            }

            set
            {
                control = value;
            }
        }

        /// <summary>
        /// Flag to configure control for Logic In authority mode operation
        /// </summary>
        public bool LogicIn
        {
            get
            {
                return logicIn;
            }

            set
            {
                logicIn = value;
            }
        }

        /// <summary>
        /// Size of this object in bytes
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Four fixed 4-byte words (size prefix, index, control, logic-in), plus the
                // label's 4-byte length word and its terminating zero, which make the extra 5. For
                // the label "Vol" that is 16 + 3 + 5 = 24 bytes.
                return 4 * 4
                       + Encoding.UTF8.GetBytes(label).Length + 5;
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
        /// <returns>The type description of this object.</returns>
        public Type ValueType()
        {
            return typeof(ControlItemType);
        }
        /// <summary>
        /// Gets the value of this object.
        /// </summary>
        /// <returns>The value of this object.</returns>
        public Object AsValue()
        {
            return this;
        }

        /// <summary>Unpack a byte array</summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Treats the whole array as one record starting at offset 0. The advanced index is
            // discarded, so any bytes after the record are ignored.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>Unpack a wire byte array at 'index'</summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int implicitSize = 0;

            // Fails without reading anything when fewer than 4 bytes remain for the size prefix.
            bool good = (i + 4 <= __indexLimit);
            if (good)
            {
                implicitSize = ((__wireBytes[i++] << 24) |
                                (__wireBytes[i++] << 16) |
                                (__wireBytes[i++] <<  8) |
                                (__wireBytes[i++]) );

                // A size of 4 or less would cover no field, and a size reaching past the limit
                // means the record is cut off, so both are rejected.
                if ( implicitSize <= 4 || ((__index + implicitSize) > __indexLimit) )
                {
                    good = false;
                }
                else
                {
                    // From here on the limit is the end of this record, so no field read can run
                    // into whatever follows it.
                    __indexLimit = __index + implicitSize;

                    // When a field does not fit, the record is accepted only if it ends exactly at
                    // that field boundary, and the remaining fields keep their earlier values. The
                    // same check repeats before each field.
                    if ( i + 4 > __indexLimit )
                    {
                        good = (i == __indexLimit);
                    }
                    else
                    {
                        // Bytes are combined most significant first, matching the big-endian order
                        // PackWireBytes writes.
                        index = ((uint)(__wireBytes[i++] << 24) |
                                    (uint)(__wireBytes[i++] << 16) |
                                    (uint)(__wireBytes[i++] <<  8) |
                                    (uint)(__wireBytes[i++]) );

                        if ( i + 4 > __indexLimit )
                        {
                            good = (i == __indexLimit);
                        }
                        else
                        {
                            uint len_label = ((uint)(__wireBytes[i++] << 24) |
                                        (uint)(__wireBytes[i++] << 16) |
                                        (uint)(__wireBytes[i++] <<  8) |
                                        (uint)(__wireBytes[i++]) );

                            // An int index plus a uint length is evaluated as long, so an
                            // oversized length fails here instead of wrapping.
                            if ( i + len_label > __indexLimit )
                            {
                                good = false;
                            }
                            else
                            {
                                // The length counts the trailing zero byte, so one byte less is
                                // decoded, and a length of 0 or 1 yields an empty label. For "Vol"
                                // the length is 4 and three bytes are decoded.
                                if (len_label > 1)
                                {
                                    label = Encoding.UTF8.GetString(__wireBytes, i, (int)len_label - 1); // remove null character
                                }
                                else
                                {
                                    label = string.Empty;
                                }
                                // Skips the full counted length, including the terminator.
                                i += (int)len_label;

                                if ( i + 4 > __indexLimit )
                                {
                                    good = (i == __indexLimit);
                                }
                                else
                                {
                                    // The 32-bit value is cast straight to ControlType without
                                    // checking that it names a defined member.
                                    control = (ControlType)((__wireBytes[i++] << 24) |
                                                            (__wireBytes[i++] << 16) |
                                                            (__wireBytes[i++] <<  8) |
                                                            (__wireBytes[i++]) );

                                    if ( i + 4 > __indexLimit )
                                    {
                                        good = (i == __indexLimit);
                                    }
                                    else
                                    {
                                        // Any nonzero word counts as true, although packing only
                                        // ever writes 0 or 1 in the last byte.
                                        logicIn = (  0 != ( (uint)(__wireBytes[i++] << 24) |
                                                            (uint)(__wireBytes[i++] << 16) |
                                                            (uint)(__wireBytes[i++] <<  8) |
                                                            (uint)(__wireBytes[i++]) ) );
                                    }
                                } // end else
                            } // end else
                        } // end else
                    } // end else
                } // end else
            } // end if (good)

            if (good)
            { // size limiting is resolved above
                // Advances by the declared size rather than by the bytes actually read, so unread
                // bytes inside the record are skipped. On failure the caller's index is left
                // unchanged, though fields already read have been overwritten.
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
            // The buffer is sized from the same WireByteSize value that is written into the
            // prefix, so it is filled exactly.
            PackWireBytes(packbuffer, ref __dummy__index, size);
            return packbuffer;
        }

        /// <summary>Pack the wire byte array at 'index'</summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must provide room for WireByteSize bytes from __index, or array indexing
            // throws.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The write order mirrors the read order in UnpackWireBytes: size, index, label length,
        /// label bytes, zero terminator, control, logic-in.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >>  8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(index >> 24);
            __destination[__index++] = (byte)(index >> 16);
            __destination[__index++] = (byte)(index >>  8);
            __destination[__index++] = (byte)(index);

            byte[] byteString = Encoding.UTF8.GetBytes(label);
            // The length written includes the zero terminator appended below, so "Vol" is sent
            // with length 4.
            int elemCount = byteString.Length + 1;
            __destination[__index++] = (byte)(elemCount >> 24);
            __destination[__index++] = (byte)(elemCount >> 16);
            __destination[__index++] = (byte)(elemCount >>  8);
            __destination[__index++] = (byte)(elemCount);
            byteString.CopyTo(__destination, __index);
            __index += byteString.Length;
            __destination[__index++] = 0; // label always requires null termination

            __destination[__index++] = (byte)((uint)control >> 24);
            __destination[__index++] = (byte)((uint)control >> 16);
            __destination[__index++] = (byte)((uint)control >> 8);
            __destination[__index++] = (byte)((uint)control);

            // Logic-in occupies a full big-endian word, made of three zero bytes followed by 0 or
            // 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;

            __destination[__index++] = (logicIn? (byte)0x01 : (byte)0x00);
        }

        /// <summary>Produce the JSON tree form of this object</summary>
        public JsonNode ToJson()
        {
            var node = new JsonObject();

            node.Add("index", index);

            node.Add("label", label);

            // The control is stored by its enum name, which FromJson turns back into a value with
            // Enum.Parse.
            node.Add("control", control.ToString());

            node.Add("logicIn", logicIn);

            return node;
        }

        /// <summary>Set this object from a JSON tree form</summary>
        public void FromJson(JsonNode jvalue)
        {
            // Reads the keys under the same names ToJson writes, so a round trip restores all four
            // fields.
            index = (uint)jvalue["index"];

            label = (string)jvalue["label"];

            control = (ControlType)Enum.Parse(typeof(ControlType), jvalue["control"].ToString());

            logicIn = (bool)jvalue["logicIn"];
        }

        /// <summary>Compare equality with another object of the same type</summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // A non-null argument of another type makes this cast throw instead of returning
            // false.
            ControlItemType other = (ControlItemType)__otherObj;

            if ( index != other.index )
            {
                return false;
            }

            // Labels compare with string equality, which is ordinal and case-sensitive.
            if ( label != other.label )
            {
                return false;
            }

            if ( control != other.control )
            {
                return false;
            }

            if ( logicIn != other.logicIn )
            {
                return false;
            }

            return true;
        }
    }
}
