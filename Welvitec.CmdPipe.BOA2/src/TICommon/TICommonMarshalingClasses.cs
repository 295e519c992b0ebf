//≡===============================================≡
// M A R S H A L   F I L E   ≡   D O   N O T
// Y O U   E D I T   T H I S ≡   F I L E ! ! !
//≡===============================================≡

using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

// Mappings
// int8 -> sbyte (SByte)
// uint8 -> byte (Byte)
// int16 -> short (Int16)
// uint16 -> ushort (UInt16)
// int32 -> int (Int32)
// uint32 -> uint (UInt32)
// int64 -> long (Int64)
// uint64 -> ulong (UInt64)
// float -> float (Single)
// double -> double (Double)

namespace Welvitec.CmdPipe.BOA2.TICommon
{
    /// <summary>
    /// Holds one call's state record and converts it to and from a big-endian wire form and a JSON
    /// object. The wire form is a 4-byte total size that counts itself, then state, lineId, callId
    /// and action as 4 bytes each, then cid as a 4-byte length followed by its UTF-8 bytes and a
    /// zero byte, and last prompt as 4 bytes. TINotification packs, unpacks and compares lists of
    /// these records through the public members.
    /// </summary>
    public sealed class TICallStateInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Fields start at the INVALID_ enum values, zero ids and an empty cid. When an unpack ends
        /// early, the fields it did not reach keep these values on a fresh instance.
        /// </summary>
        private TICallState state = TICallState.INVALID_TICALLSTATE;
        private uint lineId = 0;
        private uint callId = 0;
        private UiAction action = UiAction.INVALID_UIACTION;
        private string cid = string.Empty;
        private TIPrompt prompt = TIPrompt.INVALID_TIPROMPT;

        public TICallState State
        {
          get { return state; }
          set { state = value; }
        }

        public uint LineId
        {
          get { return lineId; }
          set { lineId = value; }
        }

        public uint CallId
        {
          get { return callId; }
          set { callId = value; }
        }

        public UiAction Action
        {
          get { return action; }
          set { action = value; }
        }

        /// <summary>
        /// The setter accepts any string, but WireByteSize and packing both pass cid to
        /// Encoding.UTF8.GetBytes, which throws ArgumentNullException for null. So cid must not be
        /// null when the record is sized or packed.
        /// </summary>
        public string Cid
        {
          get { return cid; }
          set { cid = value; }
        }

        public TIPrompt Prompt
        {
          get { return prompt; }
          set { prompt = value; }
        }

        /// <summary>
        /// 24 covers the 4-byte size prefix plus the five 4-byte numeric fields; cid adds its UTF-8
        /// length plus 4 for its length prefix and 1 for the terminating zero. Example: cid "ab"
        /// gives 24 + (2 + 5) = 31 bytes.
        /// </summary>
        public int WireByteSize
        {
            get { return 24 + (System.Text.Encoding.UTF8.GetBytes(cid).Length + 5); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(TICallStateInfo);
        }
        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
          int __index = 0;
          return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record that starts at __index and may not extend past __indexLimit. On success
        /// __index moves past the record's declared size. On failure __index is left unchanged, but
        /// any fields already decoded keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // At least the 4-byte size prefix must fit before anything is read.
            bool unpackSucceeded = ((__currentIndex + 4) <= __indexLimit);
            if (unpackSucceeded)
            {
                // Unpack the struct marshaling size
                {
                    // The size is read big-endian into an int, so a first byte of 0x80 or more
                    // gives a negative value, which the following <= 4 check rejects.
                    __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                    __currentIndex = __currentIndex + 4;
                }

                // Did the size marshal correctly?
                if ((__structSize <= 4) || (__index + __structSize) > __indexLimit)
                {
                    // Rejected when the declared size leaves no room for any field, or when it
                    // runs past the caller's limit.
                    unpackSucceeded = false;
                }
                else
                {
                    // Adjust the index limit based on the structure size
                    __indexLimit = __index + __structSize;

                    // If next field won't exist, need to check the they match anyway
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        // no next field -- if indices match -- we're okay
                        unpackSucceeded = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Unpack the state member
                        {
                            // The raw 32-bit value is cast straight to the enum; a number with no
                            // matching member is kept as is, without any check.
                            state = (TICallState)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                            __currentIndex = __currentIndex + 4;
                        }

                        // If next field won't exist, need to check the they match anyway
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            // no next field -- if indices match -- we're okay
                            unpackSucceeded = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Unpack the lineId member
                            {
                                // Each byte is cast to uint before shifting, so the combined value
                                // stays unsigned for the uint field.
                                lineId = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                                __currentIndex = __currentIndex + 4;
                            }

                            // If next field won't exist, need to check the they match anyway
                            if ((__currentIndex + 4) > __indexLimit)
                            {
                                // no next field -- if indices match -- we're okay
                                unpackSucceeded = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // Unpack the callId member
                                {
                                    callId = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                                    __currentIndex = __currentIndex + 4;
                                }

                                // If next field won't exist, need to check the they match anyway
                                if ((__currentIndex + 4) > __indexLimit)
                                {
                                    // no next field -- if indices match -- we're okay
                                    unpackSucceeded = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    // Unpack the action member
                                    {
                                        action = (UiAction)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                                        __currentIndex = __currentIndex + 4;
                                    }

                                    // If next field won't exist, need to check the they match anyway
                                    if ((__currentIndex + 4) > __indexLimit)
                                    {
                                        // no next field -- if indices match -- we're okay
                                        unpackSucceeded = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // Unpack the cid member
                                        uint __stringLen = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                                        __currentIndex = __currentIndex + 4;
                                        // The sum is done in long so that a huge length such as
                                        // 0xFFFFFFFF cannot wrap around in int arithmetic and slip
                                        // past the limit check.
                                        if (((long)__currentIndex + __stringLen) > __indexLimit)
                                        {
                                            unpackSucceeded = false;
                                        }
                                        else
                                        {
                                            // The length on the wire counts the terminating zero,
                                            // so a length of 0 or 1 carries no characters and
                                            // yields an empty cid.
                                            if (__stringLen > 1)
                                            {
                                                // Only length - 1 bytes are decoded, so the trailing
                                                // terminator is dropped. Example: length 3 with
                                                // bytes 'a', 'b', 0 gives "ab"; the last byte is not
                                                // checked to be zero.
                                                cid = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLen - 1);
                                            }
                                            else
                                            {
                                                cid = string.Empty; // default
                                            }
                                            // Skips the full length, terminator included, so the
                                            // next read lands on the prompt field.
                                            __currentIndex = __currentIndex + (int)__stringLen;

                                            // If next field won't exist, need to check the they match anyway
                                            if ((__currentIndex + 4) > __indexLimit)
                                            {
                                                // no next field -- if indices match -- we're okay
                                                unpackSucceeded = (__currentIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                // Unpack the prompt member
                                                {
                                                    // Prompt is the last field; any bytes left inside
                                                    // the declared size after it are not read.
                                                    prompt = (TIPrompt)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                                                    __currentIndex = __currentIndex + 4;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // All is well -- reset the index to the end of the struct and return
            if (unpackSucceeded)
            {
                // Advances by the declared size rather than by the bytes consumed, so extra
                // trailing bytes inside a record are skipped and the next record in a sequence
                // starts at the right place.
                __index = __index + __structSize;
            }
            return unpackSucceeded;
        }

        /// <summary>
        /// The buffer is exactly WireByteSize bytes, and that same value is written as the size
        /// prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__packedBytes, ref __index, __structSize);
            return __packedBytes;
        }

        /// <summary>
        /// Writes the record at __index and leaves __index just past it. The caller must leave
        /// WireByteSize bytes of room; if the array is too short, an IndexOutOfRangeException is
        /// thrown after a partial write.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The size is passed in, not recomputed, so the prefix written here matches the value the
        /// public callers used to size or place the buffer.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct marshaling size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack the state member
            {
                // The enum is cast to uint before shifting, so a negative member is written as its
                // two's-complement bytes, and unpacking reads the same value back.
                __destination[__index++] = (byte)(((uint)state) >> 24);
                __destination[__index++] = (byte)(((uint)state) >> 16);
                __destination[__index++] = (byte)(((uint)state) >> 8);
                __destination[__index++] = (byte)state;
            }

            // Pack the lineId member
            {
                __destination[__index++] = (byte)(lineId >> 24);
                __destination[__index++] = (byte)(lineId >> 16);
                __destination[__index++] = (byte)(lineId >> 8);
                __destination[__index++] = (byte)lineId;
            }

            // Pack the callId member
            {
                __destination[__index++] = (byte)(callId >> 24);
                __destination[__index++] = (byte)(callId >> 16);
                __destination[__index++] = (byte)(callId >> 8);
                __destination[__index++] = (byte)callId;
            }

            // Pack the action member
            {
                __destination[__index++] = (byte)(((uint)action) >> 24);
                __destination[__index++] = (byte)(((uint)action) >> 16);
                __destination[__index++] = (byte)(((uint)action) >> 8);
                __destination[__index++] = (byte)action;
            }

            // Pack the cid member
            {
                // cid is encoded here and again in WireByteSize, so both give the same byte count
                // as long as cid does not change between the two calls.
                byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(cid);
                // One more than the byte count, for the terminating zero. An empty cid is written
                // as length 1 followed by a single zero byte.
                int stringLen = stringBytes.Length + 1;
                __destination[__index++] = (byte)(stringLen >> 24);
                __destination[__index++] = (byte)(stringLen >> 16);
                __destination[__index++] = (byte)(stringLen >> 8);
                __destination[__index++] = (byte)stringLen;
                stringBytes.CopyTo(__destination, __index);
                __index = __index + stringBytes.Length;
                __destination[__index++] = 0; // terminating zero
            }

            // Pack the prompt member
            {
                __destination[__index++] = (byte)(((uint)prompt) >> 24);
                __destination[__index++] = (byte)(((uint)prompt) >> 16);
                __destination[__index++] = (byte)(((uint)prompt) >> 8);
                __destination[__index++] = (byte)prompt;
            }
        }

        // IBAJsonClass methods ... 

        public JsonNode ToJson()
        {
            // Enum fields are written as their member names, the ids as JSON numbers and cid as a
            // JSON string, which matches what FromJson reads back.
            return new JsonObject
            {
                { "state", state.ToString() },
                { "lineId", lineId },
                { "callId", callId },
                { "action", action.ToString() },
                { "cid", cid },
                { "prompt", prompt.ToString() },
            };
        }

        /// <summary>
        /// Overwrites every field from the JSON object. Enum.Parse accepts member names (and
        /// numeric strings) and throws ArgumentException for a name that is not defined.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            state= (TICallState)Enum.Parse(typeof(TICallState),jvalue["state"].ToString());
            lineId= (uint)jvalue["lineId"];
            callId= (uint)jvalue["callId"];
            action= (UiAction)Enum.Parse(typeof(UiAction),jvalue["action"].ToString());
            cid = (string)jvalue["cid"];
            prompt= (TIPrompt)Enum.Parse(typeof(TIPrompt),jvalue["prompt"].ToString());
        }

        /// <summary>
        /// Compares field by field and stops at the first difference. The cast throws
        /// InvalidCastException when the other object is a different marshaling class; cid is
        /// compared by string value.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            TICallStateInfo __other = (TICallStateInfo)__otherObj;
            if (state != __other.state)
            {
                return false;
            }
            if (lineId != __other.lineId)
            {
                return false;
            }
            if (callId != __other.callId)
            {
                return false;
            }
            if (action != __other.action)
            {
                return false;
            }
            if (cid != __other.cid)
            {
                return false;
            }
            if (prompt != __other.prompt)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Carries a variable-length list of TICallStateInfo records. On the wire it is a 4-byte total
    /// size, a 4-byte element count, and then each record in its own packed form with its own size
    /// prefix.
    /// </summary>
    public sealed class TINotification : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The list is created once and never replaced; callers fill it through CallStateInfo.
        /// UnpackWireBytes and FromJson add to it without clearing it first, so reusing an instance
        /// appends to the entries it already holds.
        /// </summary>
        private readonly List<TICallStateInfo> callStateInfo;

        public TINotification()
        {
            callStateInfo = new List<TICallStateInfo>();
        }

        public List<TICallStateInfo> CallStateInfo
        {
          get { return callStateInfo; }
        }

        public int WireByteSize
        {
            // The outer 4 is the struct size prefix; the helper adds 4 for the element count plus
            // each record's own size. Example: one record with cid "ab" gives 4 + (4 + 31) = 39.
            get { return 4 + __MemberSizeHelper1(callStateInfo); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(TINotification);
        }
        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
          int __index = 0;
          return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Follows the same size-prefix rules as TICallStateInfo, then hands the rest of the
        /// declared range to the sequence helper.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool unpackSucceeded = ((__currentIndex + 4) <= __indexLimit);
            if (unpackSucceeded)
            {
                // Unpack the struct marshaling size
                {
                    __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                    __currentIndex = __currentIndex + 4;
                }

                // Did the size marshal correctly?
                if ((__structSize <= 4) || (__index + __structSize) > __indexLimit)
                {
                    unpackSucceeded = false;
                }
                else
                {
                    // Adjust the index limit based on the structure size
                    __indexLimit = __index + __structSize;

                    // If next field won't exist, need to check the they match anyway
                    if (__currentIndex == __indexLimit)
                    {
                        // no next field -- everything is all good
                        unpackSucceeded = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, callStateInfo)) // TICallStateInfo
                    {
                        // A failed element makes the whole struct fail, so __index stays where it
                        // was, although the elements decoded before the failure remain in the
                        // list.
                        unpackSucceeded = false;
                    }
                }
            }

            // All is well -- reset the index to the end of the struct and return
            if (unpackSucceeded)
            {
                // Advances by the declared size, so any bytes after the last decoded element are
                // skipped.
                __index = __index + __structSize;
            }
            return unpackSucceeded;
        }

        public byte[] PackWireBytes()
        {
            // Allocates exactly the size that WireByteSize computes from the current list, so the
            // list must not change between sizing and packing.
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__packedBytes, ref __index, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The caller must pass the size that matches the current list; the public overloads do
        /// this through WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct marshaling size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack the callStateInfo member
            __PackHelper1(callStateInfo, __destination, ref __index);
        }

        // IBAJsonClass methods ... 

        public JsonNode ToJson()
        {
            // Each element is written as its own JSON object inside a "callStateInfo" array.
            return new JsonObject
            {
                { "callStateInfo", __ToJsonHelper1(callStateInfo) },
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["callStateInfo"],callStateInfo);
        }

        private JsonNode __ToJsonHelper1(List<TICallStateInfo> __member)
        {
            var __jarray= new JsonArray();
            foreach (var m in __member)
            {
                __jarray.Add(m.ToJson());
            }
            return __jarray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<TICallStateInfo> __l)
        {
            // The cast throws InvalidCastException when "callStateInfo" is not a JSON array; each
            // element is decoded into a new record and appended.
            JsonArray __jarray=(JsonArray)jvalue;
            foreach (JsonNode __i in __jarray)
            {
                TICallStateInfo __newVal= new TICallStateInfo();
                __newVal.FromJson(__i);
                __l.Add(__newVal);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            TINotification __other = (TINotification)__otherObj;
            if (!__CompareHelper1(callStateInfo, __other.callStateInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts at 4 for the element count and asks each record for its own size, since cid
        /// length varies from record to record.
        /// </summary>
        private int __MemberSizeHelper1(List<TICallStateInfo> __member)
        {
            int ___structSize = 4; // marshaling size
            foreach (TICallStateInfo __i in __member)
            {
                ___structSize += __i.WireByteSize;
            }
            return ___structSize;
        }

        /// <summary>
        /// Reads a 4-byte element count, then decodes up to that many records inside the limit. It
        /// returns false only when the count itself is missing or a record fails to decode.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<TICallStateInfo> __sequenceList)
        {
            bool __unpackSucceeded = true;

            // 'uint' element count must be present to unpack
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Unpack sequence element count
                uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                // The count is taken from the wire as is; the loop below is bounded by the bytes
                // present, not by this number.
                __currentIndex = __currentIndex + 4;

                // The int counter is compared against the uint count as a long, so even a count
                // above int.MaxValue does not end the loop early through overflow.
                for (int _loop1 = 0; _loop1 < __elementCount; _loop1++)
                {
                    TICallStateInfo __newVal = new TICallStateInfo();

                    // Sequence may end early with all following items taking default value
                    if (__currentIndex == __indexLimit)
                    {
                        // Reaching the limit with items still owed counts as success; those items
                        // are simply not added. Example: a count of 3 with only two records
                        // present adds 2 and succeeds.
                        __unpackSucceeded = true;
                        break;
                    }

                    // Individual item does not unpack -- no point in continuing.
                    if (!__newVal.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // A record that does not decode stops the sequence, and the failure is
                        // passed up to the caller.
                        __unpackSucceeded = false;
                        break;
                    }

                    // Only records that decoded fully are added, in wire order.
                    __sequenceList.Add(__newVal);
                }
                return __unpackSucceeded;
            }
            return false;
        }

        private void __PackHelper1(List<TICallStateInfo> __member, byte[] __destination, ref int __index)
        {
            // Pack the list element count
            int elementCount = __member.Count;
            __destination[__index++] = (byte)(elementCount >> 24);
            __destination[__index++] = (byte)(elementCount >> 16);
            __destination[__index++] = (byte)(elementCount >> 8);
            __destination[__index++] = (byte)elementCount;

            // Pack the list elements
            foreach (TICallStateInfo __number in __member)
            {
                // Each record writes its own size prefix and fields and moves __index past them,
                // so the records are laid out back to back.
                __number.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Order matters, and the lengths must match. Example: [a, b] against [a] returns false
        /// once the second enumerator runs out, and [a] against [a, b] returns false at the final
        /// MoveNext check.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<TICallStateInfo> __item1, IEnumerable<TICallStateInfo> __item2)
        {
            using (IEnumerator<TICallStateInfo> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator())
            {
                while (__enumerator1.MoveNext())
                {
                    if (!__enumerator2.MoveNext())
                    {
                        return false;
                    }
                    if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                    {
                        return false;
                    }
                }
                return !__enumerator2.MoveNext();
            }
        }

    }

    /// <summary>
    /// Carries a list of PerChannelVolatile entries, using the same size-prefix, element-count and
    /// back-to-back element layout as TINotification.
    /// </summary>
    public sealed class VolatileData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once and filled through ChannelVolatiles; unpacking and FromJson append to the
        /// existing contents.
        /// </summary>
        private readonly List<PerChannelVolatile> channelVolatiles;

        public VolatileData()
        {
            channelVolatiles = new List<PerChannelVolatile>();
        }

        public List<PerChannelVolatile> ChannelVolatiles
        {
          get { return channelVolatiles; }
        }

        public int WireByteSize
        {
            // Counts a fixed 60 bytes per element instead of asking each element for its size.
            // Example: 2 entries give 4 + (4 + 2 * 60) = 128. PackWireBytes() allocates this many
            // bytes, so each element must pack to exactly 60 bytes for the buffer to fit.
            get { return 4 + (4 + ((channelVolatiles.Count) * 60)); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(VolatileData);
        }
        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
          int __index = 0;
          return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Uses the same size-prefix checks as the other structs, then decodes the element sequence
        /// inside the declared range.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool unpackSucceeded = ((__currentIndex + 4) <= __indexLimit);
            if (unpackSucceeded)
            {
                // Unpack the struct marshaling size
                {
                    __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                    __currentIndex = __currentIndex + 4;
                }

                // Did the size marshal correctly?
                if ((__structSize <= 4) || (__index + __structSize) > __indexLimit)
                {
                    unpackSucceeded = false;
                }
                else
                {
                    // Adjust the index limit based on the structure size
                    __indexLimit = __index + __structSize;

                    // If next field won't exist, need to check the they match anyway
                    if (__currentIndex == __indexLimit)
                    {
                        // no next field -- everything is all good
                        unpackSucceeded = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelVolatiles)) // PerChannelVolatile
                    {
                        // A failing element fails the struct, so __index stays put, but the
                        // elements decoded before it remain in the list.
                        unpackSucceeded = false;
                    }
                }
            }

            // All is well -- reset the index to the end of the struct and return
            if (unpackSucceeded)
            {
                // Advances by the declared size, whatever the elements consumed.
                __index = __index + __structSize;
            }
            return unpackSucceeded;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__packedBytes, ref __index, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Writes at __index using the fixed per-element size; the destination must have that
            // much room from __index onward.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct marshaling size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack the channelVolatiles member
            __PackHelper1(channelVolatiles, __destination, ref __index);
        }

        // IBAJsonClass methods ... 

        public JsonNode ToJson()
        {
            // Each entry becomes its own JSON object inside a "channelVolatiles" array.
            return new JsonObject
            {
                { "channelVolatiles", __ToJsonHelper1(channelVolatiles) },
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelVolatiles"],channelVolatiles);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelVolatile> __member)
        {
            var __jarray= new JsonArray();
            foreach (var m in __member)
            {
                __jarray.Add(m.ToJson());
            }
            return __jarray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelVolatile> __l)
        {
            // A non-array value throws InvalidCastException at the cast; each item becomes a new
            // PerChannelVolatile that is appended to the list.
            JsonArray __jarray=(JsonArray)jvalue;
            foreach (JsonNode __i in __jarray)
            {
                PerChannelVolatile __newVal= new PerChannelVolatile();
                __newVal.FromJson(__i);
                __l.Add(__newVal);
            }
        }

        /// <summary>
        /// Delegates to the element-by-element comparison; a different marshaling class passed in
        /// throws InvalidCastException at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            VolatileData __other = (VolatileData)__otherObj;
            if (!__CompareHelper1(channelVolatiles, __other.channelVolatiles))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same sequence rules as in TINotification: a missing count fails, running out at the
        /// limit succeeds, and a bad element fails.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelVolatile> __sequenceList)
        {
            bool __unpackSucceeded = true;

            // 'uint' element count must be present to unpack
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Unpack sequence element count
                uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;

                for (int _loop1 = 0; _loop1 < __elementCount; _loop1++)
                {
                    PerChannelVolatile __newVal = new PerChannelVolatile();

                    // Sequence may end early with all following items taking default value
                    if (__currentIndex == __indexLimit)
                    {
                        // Items owed by the count but absent before the limit are left out of the
                        // list, not added with default values.
                        __unpackSucceeded = true;
                        break;
                    }

                    // Individual item does not unpack -- no point in continuing.
                    if (!__newVal.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // Stops at the first element that does not decode, and the failure passes
                        // up to the caller.
                        __unpackSucceeded = false;
                        break;
                    }

                    __sequenceList.Add(__newVal);
                }
                return __unpackSucceeded;
            }
            return false;
        }

        private void __PackHelper1(List<PerChannelVolatile> __member, byte[] __destination, ref int __index)
        {
            // Pack the list element count
            int elementCount = __member.Count;
            // The count is written big-endian from the list's Count, matching what the unpack
            // helper reads.
            __destination[__index++] = (byte)(elementCount >> 24);
            __destination[__index++] = (byte)(elementCount >> 16);
            __destination[__index++] = (byte)(elementCount >> 8);
            __destination[__index++] = (byte)elementCount;

            // Pack the list elements
            foreach (PerChannelVolatile __number in __member)
            {
                // Each element writes its own bytes and moves __index past them.
                __number.PackWireBytes(__destination, ref __index);
            }
        }

        private bool __CompareHelper1(IEnumerable<PerChannelVolatile> __item1, IEnumerable<PerChannelVolatile> __item2)
        {
            // Both lists are walked in step; a differing element or a different length returns
            // false.
            using (IEnumerator<PerChannelVolatile> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator())
            {
                while (__enumerator1.MoveNext())
                {
                    if (!__enumerator2.MoveNext())
                    {
                        return false;
                    }
                    if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                    {
                        return false;
                    }
                }
                // True only when the second list has no entries left once the first is exhausted.
                return !__enumerator2.MoveNext();
            }
        }

    }

} // end namespace Welvitec.CmdPipe.BOA2.TICommon
