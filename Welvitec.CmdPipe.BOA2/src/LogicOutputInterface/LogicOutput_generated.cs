/*
 * Defines the logic-output configuration and the per-channel record it holds, each converting to
 * and from a length-prefixed big-endian wire form and JSON. Configuration packs a 4-byte size that
 * counts itself, then the header, a 4-byte power flag, and two counted sequences: logic sources
 * first, then channel records. Each PerChannelAttrs is nested as its own sized record holding a
 * 4-byte invert flag and a length-prefixed, NUL-terminated UTF-8 label. Unpacking reads fields in
 * packing order, accepts a record that ends early between fields, and advances the caller's index
 * by the declared size.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.LogicOutputInterface;

namespace Welvitec.CmdPipe.BOA2.LogicOutputInterface
{
    /// <summary>
    /// Represents the structure definition for Config
    /// </summary>
    
    public sealed class Configuration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {

        /// <summary>
        /// Header record packed right after the size prefix; it is never replaced, only filled in
        /// place by UnpackWireBytes.
        /// </summary>
        private readonly ConfigHeader hdr;
        
        /// <summary>
        /// Packed as four bytes with the flag in the last byte.
        /// </summary>
        private bool powerEnabled;
        
        /// <summary>
        /// Logic sources, packed before the channel list; UnpackWireBytes and FromJson append to
        /// this list rather than replace it.
        /// </summary>
        private readonly List<Logic.LogicSource> logicInputs;
        
        /// <summary>
        /// Per-channel invert and label records, packed last and also appended to on unpack and
        /// JSON load.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            powerEnabled = false;
            logicInputs = new List<Logic.LogicSource>();
            channelAttrs = new List<PerChannelAttrs>();
        }

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }
        public bool PowerEnabled
        {
            get { return powerEnabled; }
            set { powerEnabled = value; }
        }
        public List<Logic.LogicSource> LogicInputs
        {
            get { return logicInputs; }
        }
        public List<PerChannelAttrs> ChannelAttrs
        {
            get { return channelAttrs; }
        }

        #region IBAWireStructMarshalingClass implementation

        /// <summary>
        /// Gets the size of the wire byte.
        /// </summary>
        /// <value>
        /// The size of the wire byte.
        /// </value>
        public int WireByteSize
        {
            get
            {
                // 16 is the 4-byte size prefix, 8 bytes counted for the header (not measured) and
                // the 4-byte power flag; each helper adds a 4-byte count and its items. With both
                // lists empty the record is 16 + 4 + 4 = 24 bytes.
                return 16 + __MemberSizeHelper1(logicInputs) + __MemberSizeHelper2(channelAttrs);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value>
        /// <c>true</c> if [size is constant]; otherwise, <c>false</c>.
        /// </value>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the IBAObjectClass type for this instance.
        /// </summary>
        public Type ValueType()
        {
            return typeof(Configuration);
        }

        /// <summary>
        /// Return this reference as a native IBAObjectClass implementation.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int s = 0;
            // Treats the whole array as one record from offset 0, bounded by the array length.
            return UnpackWireBytes(__wireBytes, ref s, __wireBytes.Length);
        }

        /// <summary>
        /// Unpackes the structure from the given wire bytes and index limit.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns>
        /// true on success
        /// </returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Local cursor; the caller's __index moves only when the parse succeeds.
            int __currentIndex = __index;
            int __structSize = 0;

            bool __result = (__currentIndex + 4 <= __indexLimit);
            if(__result)
            {
            	// Big-endian size that counts these 4 bytes; a top byte of 0x80 or more comes out
            	// negative and fails the check below.
            	__structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
            	__currentIndex += 4;

                // For example, a 24-byte record at index 0 needs a limit of at least 24, and a
                // declared size of 4 or less is always rejected.
                if(__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // Narrows the limit to this record, so nested parses cannot run into whatever
                    // follows it in the buffer.
                    __indexLimit = __index + __structSize;
                    // Ending right after the prefix is a valid short record, and every field keeps
                    // its current value.
                    if(__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if(hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        __result = false;
                    }
                    else if(__currentIndex + 4 > __indexLimit)
                    {
                        // With fewer than 4 bytes left after the header, the parse succeeds only
                        // if none are left, so 1 to 3 stray bytes fail.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte reads as true, so 00 00 01 00 also enables power,
                        // although packing only ever writes 0 or 1 in the last byte.
                        powerEnabled = (__wireBytes[__currentIndex] |  __wireBytes[__currentIndex+1] | __wireBytes[__currentIndex+2] | __wireBytes[__currentIndex+3]) != 0;
                        __currentIndex += 4;

                        // The record may end between any two fields; that counts as success and
                        // leaves the remaining lists as they were.
                        if(__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if(__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, logicInputs) == false)
                        {
                            __result = false;
                        }
                        else if(__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if(__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs) == false)
                        {
                            __result = false;
                        }
                    }
                }
            }

            if(__result)
            {
            	// Advancing by the declared size skips any unread bytes at the record's end. On
            	// failure nothing is rolled back, so the flag and list items set before the
            	// failure remain.
            	__index = __index + __structSize;
            }

            return __result;
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <returns>
        /// byte array representing the structure.
        /// </returns>
        public byte[] PackWireBytes()
        {
            // The size is computed once, so the prefix and the array length agree.
            int __byteCount = WireByteSize;
            byte[] __byteArray = new byte[__byteCount];

            int __index = 0;
            PackWireBytes(__byteArray, ref __index, __byteCount);

            return __byteArray;
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="index">The index.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index; computing the size walks
            // both lists and every label.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="index">The index.</param>
        /// <param name="structSize">The size of the structure being marshaled.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
        	// The field order must match UnpackWireBytes exactly: size, header, power flag, logic
        	// inputs, channels.
        	__destination[__index++] = (byte)(__structSize >> 24);
        	__destination[__index++] = (byte)(__structSize >> 16);
        	__destination[__index++] = (byte)(__structSize >> 8);
        	__destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index); 
            // Power flag as a big-endian 32-bit 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((powerEnabled) ? 0x1 : 0x0);
            __PackHelper1(logicInputs, __destination, ref __index);
            __PackHelper2(channelAttrs, __destination, ref __index);
        }
        #endregion

        #region IBAJsonClass implementation

        /// <summary>
        /// Creates a JSON document from this structure instance.
        /// </summary>
        /// <returns>
        /// Returns JSON document representation for this structure.
        /// </returns>
        public JsonNode ToJson()
        {
            // The header is not part of the JSON form; each list becomes an array of its items'
            // own JSON objects.
            return new JsonObject
            {
                { "powerEnabled", powerEnabled },
                { "logicInputs", __ToJsonHelper1(logicInputs) },
                { "channelAttrs", __ToJsonHelper2(channelAttrs) }
            };
        }

        /// <summary>
        /// Loads from json.
        /// </summary>
        /// <param name="jvalue">The JSON value.</param>
        public void FromJson(JsonNode jvalue)
        { 
            // powerEnabled must be present and a JSON boolean; both arrays are appended to the
            // existing lists, not substituted for them.
            powerEnabled = (bool)jvalue["powerEnabled"];
            __FromJsonHelper1(jvalue["logicInputs"], logicInputs);
            __FromJsonHelper2(jvalue["channelAttrs"], channelAttrs);
        }
        #endregion

        #region Generated helper methods used for pack unpack

        private JsonNode __ToJsonHelper1(List<Logic.LogicSource> __member)
        {
            var __arrayResult = new JsonArray();
            foreach(var ___item in __member)
            {
                __arrayResult.Add(((IBAJsonClass)___item).ToJson());
            }
            return __arrayResult;
        }

        private JsonNode __ToJsonHelper2(List<PerChannelAttrs> __member)
        {
            var __arrayResult = new JsonArray();
            foreach(var ___item in __member)
            {
                __arrayResult.Add(((IBAJsonClass)___item).ToJson());
            }
            return __arrayResult;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<Logic.LogicSource> __l)
        {
            // The value must be a JSON array; a missing key yields null, and the loop then throws.
            foreach (var __value in (JsonArray)jvalue)
            {
                var ____parsedItem = new Logic.LogicSource();
                ((IBAJsonClass)____parsedItem).FromJson(__value);
                __l.Add(____parsedItem);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // Same rule as for logic sources: each array element becomes a new record appended to
            // the list.
            foreach (var __value in (JsonArray)jvalue)
            {
                var ____parsedItem = new PerChannelAttrs();
                ((IBAJsonClass)____parsedItem).FromJson(__value);
                __l.Add(____parsedItem);
            }
        }

        /// <summary>
        /// Compares the header, the flag, then both lists in order, stopping at the first
        /// difference. A different concrete type makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __o = (Configuration)__otherObj;

            if(((IBAWireStructMarshalingClass)hdr).ValueEquals(__o.hdr) == false)
            {
                return false;
            }

            if(powerEnabled != __o.powerEnabled)
            {
                return false;
            }

            if(__CompareHelper1(logicInputs, __o.logicInputs) == false)
            {
                return false;
            }

            if(__CompareHelper2(channelAttrs, __o.channelAttrs) == false)
            {
                return false;
            }

            return true;
        }

        private int __MemberSizeHelper1(List<Logic.LogicSource> __member)
        {
            // 4 bytes for the count, plus each logic source's own wire size.
            int ___size = 4;
            foreach(var ___item in __member)
            {
                ___size += ((IBAWireStructMarshalingClass)___item).WireByteSize;
            }

            return ___size;
        }

        private int __MemberSizeHelper2(List<PerChannelAttrs> __member)
        {
            // 4 bytes for the count, plus each channel record's size; two channels labelled "A"
            // and "Ch1" give 4 + 14 + 16 = 34.
            int ___size = 4;
            foreach(var ___item in __member)
            {
                ___size += ((IBAWireStructMarshalingClass)___item).WireByteSize;
            }

            return ___size;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList)
        {
            bool __result = true;
            // The count needs 4 bytes, otherwise the whole sequence is rejected.
            if((__currentIndex + 4 <= __indexLimit))
            {
                // Unsigned count, so a value with its top bit set does not go negative.
                uint __sequenceListCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;

                for(uint i = 0; i < __sequenceListCount; ++i)
                {
                    Logic.LogicSource ___parsed_val = new Logic.LogicSource();
                    // Reaching the record end before count items is accepted: a count of 3 with
                    // only one item present adds that item and returns true.
                    if(__currentIndex == __indexLimit)
                    {
                        __result = true;
                        break;
                    }
                    // A failing item stops the parse as a failure; earlier items stay in the list.
                    if(((IBAWireStructMarshalingClass)___parsed_val).UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        __result = false;
                        break;
                    }
                    __sequenceList.Add(___parsed_val);
                }

                return __result;
            }
            return false; 
        }

        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __result = true;
            if((__currentIndex + 4 <= __indexLimit))
            {
                // Same layout as the logic-source sequence: a big-endian count followed by sized
                // records.
                uint __sequenceListCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;

                for(uint i = 0; i < __sequenceListCount; ++i)
                {
                    PerChannelAttrs ___parsed_val = new PerChannelAttrs();
                    // An early record end again yields a shorter list and success.
                    if(__currentIndex == __indexLimit)
                    {
                        __result = true;
                        break;
                    }
                    if(((IBAWireStructMarshalingClass)___parsed_val).UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        __result = false;
                        break;
                    }
                    __sequenceList.Add(___parsed_val);
                }

                return __result;
            }
            return false; 
        }

        /// <summary>
        /// Count big-endian, then each source writes its own sized record.
        /// </summary>
        private void __PackHelper1(List<Logic.LogicSource> __member, byte[] __destination, ref int __index)
        {
            int ___count = __member.Count;
            __destination[__index++] = (byte)(___count >> 24);
            __destination[__index++] = (byte)(___count >> 16);
            __destination[__index++] = (byte)(___count >> 8);
            __destination[__index++] = (byte)(___count);

            foreach(var ___item in __member)
            {
                ((IBAWireStructMarshalingClass)___item).PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Count big-endian, then each channel writes its size, invert flag and label.
        /// </summary>
        private void __PackHelper2(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int ___count = __member.Count;
            __destination[__index++] = (byte)(___count >> 24);
            __destination[__index++] = (byte)(___count >> 16);
            __destination[__index++] = (byte)(___count >> 8);
            __destination[__index++] = (byte)(___count);

            foreach(var ___item in __member)
            {
                ((IBAWireStructMarshalingClass)___item).PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Lengths and each pair must match; two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Logic.LogicSource> __item1, IEnumerable<Logic.LogicSource> __item2)
        {
            using (var ___iter1 = __item1.GetEnumerator())
            using (var ___iter2 = __item2.GetEnumerator())
            {
                while (___iter1.MoveNext())
                {
                    if (___iter2.MoveNext()==false)
                    {
                        return false;
                    }
                        
                    if (((IBAWireStructMarshalingClass)___iter1.Current).ValueEquals(___iter2.Current) == false)
                    {
                        return false;
                    }
                }

                // Fails when the second list still has items.
                return (___iter2.MoveNext()==false);
            }
        }

        /// <summary>
        /// Same pairwise rule for channel records: equal length and each pair value-equal.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var ___iter1 = __item1.GetEnumerator())
            using (var ___iter2 = __item2.GetEnumerator())
            {
                while (___iter1.MoveNext())
                {
                    if (___iter2.MoveNext()==false)
                    {
                        return false;
                    }
                        
                    if (((IBAWireStructMarshalingClass)___iter1.Current).ValueEquals(___iter2.Current) == false)
                    {
                        return false;
                    }
                }

                return (___iter2.MoveNext()==false);
            }
        }
        #endregion

    }

    /// <summary>
    /// Represents the structure definition for ChannelAttrs
    /// </summary>
    
    public sealed class PerChannelAttrs: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        /// <summary>
        /// Packed as four bytes with the flag in the last byte; any nonzero byte reads back as
        /// true.
        /// </summary>
        private bool invert;
        
        /// <summary>
        /// Starts as an empty string and is packed as UTF-8 with a length that includes a trailing
        /// NUL.
        /// </summary>
        private string label;

        /// <summary>
        /// Initializes a new instance of the <see cref="PerChannelAttrs"/> class.
        /// </summary>
        public PerChannelAttrs()
        {
            invert = false;
            label = String.Empty;
        }

        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        #region IBAWireStructMarshalingClass implementation

        /// <summary>
        /// Gets the size of the wire byte.
        /// </summary>
        /// <value>
        /// The size of the wire byte.
        /// </value>
        public int WireByteSize
        {
            get
            {
                // 8 is the size prefix plus the invert field; the label part is a 4-byte length,
                // the UTF-8 bytes and one NUL. The label "Ch1" gives 8 + 3 + 5 = 16.
                return 8 + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value>
        /// <c>true</c> if [size is constant]; otherwise, <c>false</c>.
        /// </value>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the IBAObjectClass type for this instance.
        /// </summary>
        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        /// <summary>
        /// Return this reference as a native IBAObjectClass implementation.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int s = 0;
            // Treats the whole array as one record from offset 0.
            return UnpackWireBytes(__wireBytes, ref s, __wireBytes.Length);
        }

        /// <summary>
        /// Unpackes the structure from the given wire bytes and index limit.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns>
        /// true on success
        /// </returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            bool __result = (__currentIndex + 4 <= __indexLimit);
            if(__result)
            {
            	__structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
            	__currentIndex += 4;

                if(__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // A short record ending right after the prefix keeps the current values; 1 to
                    // 3 trailing bytes fail.
                    if(__currentIndex + 4 > __indexLimit)
                    {
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte sets invert.
                        invert = (__wireBytes[__currentIndex] |  __wireBytes[__currentIndex+1] | __wireBytes[__currentIndex+2] | __wireBytes[__currentIndex+3]) != 0;
                        __currentIndex += 4;

                        // The label may be absent if the record ends here, leaving the current
                        // label.
                        if(__currentIndex + 4 > __indexLimit)
                        {
                            __result = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // The length counts the trailing NUL, so "Ch1" arrives as 4.
                            uint __strlen_label = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                            __currentIndex += 4;

                            // Computed in long so that a length near uint's maximum cannot wrap
                            // around and pass the check.
                            if(__currentIndex + (long)__strlen_label > __indexLimit)
                            {
                                __result = false;
                            }
                            else
                            {
                                // The last byte is dropped as the NUL without being checked;
                                // lengths 0 and 1 both give an empty label.
                                if(__strlen_label > 1)
                                {
                                    label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strlen_label-1);
                                }
                                else
                                {
                                    label = String.Empty;
                                }

                                // The bounds check above keeps the length inside the record, so
                                // the cast to int keeps its value.
                                __currentIndex += (int)__strlen_label;
                            }
                        }
                    }
                }
            }

            if(__result)
            {
            	__index = __index + __structSize;
            }

            return __result;
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <returns>
        /// byte array representing the structure.
        /// </returns>
        public byte[] PackWireBytes()
        {
            int __byteCount = WireByteSize;
            byte[] __byteArray = new byte[__byteCount];

            int __index = 0;
            PackWireBytes(__byteArray, ref __index, __byteCount);

            return __byteArray;
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="index">The index.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Packes the structure to wire bytes.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="index">The index.</param>
        /// <param name="structSize">The size of the structure being marshaled.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
        	// Size prefix first, taken from WireByteSize by the callers.
        	__destination[__index++] = (byte)(__structSize >> 24);
        	__destination[__index++] = (byte)(__structSize >> 16);
        	__destination[__index++] = (byte)(__structSize >> 8);
        	__destination[__index++] = (byte)(__structSize);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // Invert as a big-endian 32-bit 0 or 1.
            __destination[__index++] = (byte)((invert) ? 0x1 : 0x0);

            byte[] __label_bytes = System.Text.Encoding.UTF8.GetBytes(label);
            {
                // The length field adds one for the NUL: "Ch1" has 3 bytes and a length field of
                // 4.
                int __strlen_label = __label_bytes.Length + 1;

                __destination[__index++] = (byte)(__strlen_label >> 24);
                __destination[__index++] = (byte)(__strlen_label >> 16);
                __destination[__index++] = (byte)(__strlen_label >> 8);
                __destination[__index++] = (byte)(__strlen_label);

                __label_bytes.CopyTo(__destination, __index);
                __index += __label_bytes.Length;
                // Terminating NUL, counted in the length field and dropped again on unpack.
                __destination[__index++] = 0;
            }
        }
        #endregion

        #region IBAJsonClass implementation

        /// <summary>
        /// Creates a JSON document from this structure instance.
        /// </summary>
        /// <returns>
        /// Returns JSON document representation for this structure.
        /// </returns>
        public JsonNode ToJson()
        {
            // Plain JSON object with the two fields and no size information.
            return new JsonObject
            {
                { "invert", invert },
                { "label", label }
            };
        }

        /// <summary>
        /// Loads from json.
        /// </summary>
        /// <param name="jvalue">The JSON value.</param>
        public void FromJson(JsonNode jvalue)
        { 
                // Both keys are read; invert must be a JSON boolean.
                invert = (bool)jvalue["invert"];
                label = (string)jvalue["label"];
            }
        #endregion

        #region Generated helper methods used for pack unpack

        /// <summary>
        /// Compares the invert flag, then the labels by ordinal string equality. A different
        /// concrete type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __o = (PerChannelAttrs)__otherObj;

            if(invert != __o.invert)
            {
                return false;
            }

            if(label != __o.label)
            {
                return false;
            }

            return true;
        }
        #endregion

    }
}
