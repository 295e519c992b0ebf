/*
 * Holds one event's id, enabled flag, description and preset name, and converts it to and from a
 * size-prefixed big-endian byte layout and a JSON object. PackWireBytes writes a 4-byte total
 * size, then each field in a fixed order. UnpackWireBytes reads the same order back, bounded by
 * that size prefix, and moves the caller's index past the whole struct only on success.
 * WireByteSize has to agree with what the private PackWireBytes writes, because the public
 * overloads use it to size the buffer and the prefix. ValueEquals compares all four fields.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface
{
    /// <summary>
    /// The same object serves as the value, the wire codec and the JSON codec, so ValueType and
    /// AsValue both refer back to this instance.
    /// </summary>
    public sealed class BriefEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region ValueMembers

        /// <summary>
        /// Travels as a 4-byte big-endian unsigned value.
        /// </summary>
        private uint id;
        private bool enabled;
        /// <summary>
        /// Packed as a 4-byte length that counts the UTF-8 bytes plus one terminating zero, then
        /// those bytes, then the zero. An empty string still takes 5 bytes: length 1 and a lone
        /// zero.
        /// </summary>
        private string description;
        /// <summary>
        /// Uses the same length, text and terminator layout as description.
        /// </summary>
        private string presetName;

        #endregion

        public BriefEvent()
        {
            this.id = 0;
            this.enabled = false;
            this.description = String.Empty;
            this.presetName = String.Empty;
        }

        #region ValueMembers accessors

        public uint Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string PresetName
        {
            get { return this.presetName; }
            set { this.presetName = value; }
        }

        
        #endregion


        #region IBAWireStructMarshalingClass members

        /// <summary>
        /// Encodes both strings to UTF-8 on every read. For example, description "abc" (3 bytes)
        /// and an empty presetName give 4 + 4 + 4 + (4 + 4) + (4 + 1) = 25.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 4 + // header
                       4 + // id
                       4 + // enabled
                       (4 + (UTF8Encoding.UTF8.GetBytes(this.description).Length + 1)) + // description
                       (4 + (UTF8Encoding.UTF8.GetBytes(this.presetName).Length + 1)); // presetName
            }
        }

        /// <summary>
        /// The two strings make the size depend on content, so callers cannot assume a fixed width.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType()
        {
            return this.GetType();
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array as one struct starting at offset 0. Bytes beyond the struct's
        /// declared size are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads from __index up to __indexLimit. Each field is read only if the size prefix leaves
        /// room for it. If the struct ends exactly where a field would start, unpacking stops with
        /// success and that field and all later ones keep their current values, while a partly
        /// present field fails. On failure, fields read before the failing one stay overwritten and
        /// __index is unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,
                                    ref int __index,
                                    int __indexLimit)
        {
            // Working cursor. The caller's __index is moved only at the end, and then by the
            // declared size.
            int __currentIndex = __index;

            int __structSize = 0;
            // At least 4 bytes are needed for the size prefix itself.
            bool __success = (__currentIndex + 4 <= __indexLimit);
            if (__success)
            {
                // unpack __structSize
                __structSize =
                   (__wireBytes[__currentIndex + 0] << 24) |
                   (__wireBytes[__currentIndex + 1] << 16) |
                   (__wireBytes[__currentIndex + 2] << 8) |
                   (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The size counts its own 4 prefix bytes, so a value of 4 or less holds no fields.
                // The struct must also end within the caller's limit: at __index 10 with limit 30,
                // a size of 25 fails because 35 > 30.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __success = false;
                }
                else
                {
                    // From here the limit is the struct's own end, so no field check can reach
                    // into the data that follows it.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // Succeeds only if no bytes remain at all, meaning the struct was sent
                        // without this field and the ones after it.
                        __success = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Big-endian, so the bytes 00 00 01 02 give id 258.
                        this.id = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __success = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // The three alignment bytes and the flag byte are read as one 4-byte
                            // block. Any nonzero byte makes the flag true, so both 00 00 00 01 and
                            // 01 00 00 00 read as enabled.
                            this.enabled = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __success = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // compute this.description length
                                uint descriptionLength = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                // The length includes the terminator and must fit in what is left
                                // of the struct. Comparing as uint also rejects lengths above
                                // int.MaxValue, which would turn negative as int.
                                if (descriptionLength > (uint)(__indexLimit - __currentIndex))
                                {
                                    __success = false;
                                }
                                else
                                {
                                    // A length of 0 or 1 carries no text, so the field becomes
                                    // empty. Otherwise the last counted byte is the terminator and
                                    // is left out: length 4 over 61 62 63 00 gives "abc".
                                    if (descriptionLength > 1)
                                    {
                                        this.description = UTF8Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(descriptionLength - 1));
                                    }
                                    else
                                    {
                                        this.description = String.Empty;
                                    }
                                    // Skips the text and its terminator together, landing on the
                                    // presetName length.
                                    __currentIndex += (int)(descriptionLength);
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __success = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // compute this.presetName length
                                        uint presetNameLength = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                        // Same bound check as for description, against the bytes
                                        // left after the presetName length.
                                        if (presetNameLength > (uint)(__indexLimit - __currentIndex))
                                        {
                                            __success = false;
                                        }
                                        else
                                        {
                                            if (presetNameLength > 1)
                                            {
                                                this.presetName = UTF8Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(presetNameLength - 1));
                                            }
                                            else
                                            {
                                                this.presetName = String.Empty;
                                            }
                                            // Any bytes after presetName that still lie inside the
                                            // declared size are not read. The final index step
                                            // skips them.
                                            __currentIndex += (int)(presetNameLength);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__success)
            {
                // Advances by the declared size rather than by the cursor, so extra trailing bytes
                // in a larger struct are stepped over.
                __index += __structSize;
            }
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and writes the struct at offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int index = 0;
            PackWireBytes(__wireBytes, ref index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes at __index and leaves __index just past the struct. The destination needs
        /// WireByteSize free bytes from __index onward.
        /// </summary>
        public void PackWireBytes(byte[] __destination,
                                  ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the order and widths that UnpackWireBytes reads and that
        /// WireByteSize counts.
        /// </summary>
        private void PackWireBytes(byte[] __destination,
                                   ref int __index,
                                   int __structSize)
        {
            // pack __structSize
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // pack this.id
            __destination[__index++] = (byte)(this.id >> 24);
            __destination[__index++] = (byte)(this.id >> 16);
            __destination[__index++] = (byte)(this.id >> 8);
            __destination[__index++] = (byte)(this.id);

                // add 3 placeholder bytes for alignment purposes
                __destination[__index++] = 0;
                // These three zeros and the flag byte after them form the 4-byte block that the
                // reader tests as one value.
                __destination[__index++] = 0;
                __destination[__index++] = 0;

            // pack this.enabled
            __destination[__index++] = (byte)(this.enabled ? 1 : 0);

            // pack this.description
            byte[] description = UTF8Encoding.UTF8.GetBytes(this.description);
            // Adds one for the zero byte written after the text.
            int descriptionLength = description.Length + 1;
            // pack the length of this.description
            __destination[__index++] = (byte)(descriptionLength >> 24);
            __destination[__index++] = (byte)(descriptionLength >> 16);
            __destination[__index++] = (byte)(descriptionLength >> 8);
            __destination[__index++] = (byte)(descriptionLength);

            // Places the encoded text directly after its 4-byte length.
            description.CopyTo(__destination, __index);
            // increment by the length of description
            __index += description.Length;
            // pack null termination
            __destination[__index++] = 0;

            // pack this.presetName
            byte[] presetName = UTF8Encoding.UTF8.GetBytes(this.presetName);
            // Counts the terminator the same way as for description.
            int presetNameLength = presetName.Length + 1;
            // pack the length of this.presetName
            __destination[__index++] = (byte)(presetNameLength >> 24);
            __destination[__index++] = (byte)(presetNameLength >> 16);
            __destination[__index++] = (byte)(presetNameLength >> 8);
            __destination[__index++] = (byte)(presetNameLength);

            // The presetName bytes end the struct, so __index finishes exactly WireByteSize bytes
            // after where it started.
            presetName.CopyTo(__destination, __index);
            // increment by the length of presetName
            __index += presetName.Length;
            // pack null termination
            __destination[__index++] = 0;

        }
        #endregion // IBAWireStructMarshalingClass members
        #region IBAJsonClass members

        /// <summary>
        /// These key names must match the ones FromJson reads.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject 
            { 
                { "id", this.id },
                { "enabled", this.enabled },
                { "description", this.description },
                { "presetName", this.presetName }
            };
        }

        /// <summary>
        /// Unlike the month, day and other byte fields in Date and DateRange, no field here falls
        /// back to its current value when its key is missing.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.id = (uint)jvalue["id"];
            this.enabled = (bool)jvalue["enabled"];
            this.description = (string)jvalue["description"];
            this.presetName = (string)jvalue["presetName"];
        }

        #endregion // IBAJsonClass members

        /// <summary>
        /// Strings compare by content. __otherObj must be a BriefEvent, since the cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            BriefEvent __other = (BriefEvent)__otherObj;
            if (this.id != __other.id)
            {
                return false;
            }
            if (this.enabled != __other.enabled)
            {
                return false;
            }
            if (this.description != __other.description)
            {
                return false;
            }
            if (this.presetName != __other.presetName)
            {
                return false;
            }
            return true;
        }
    }
}
