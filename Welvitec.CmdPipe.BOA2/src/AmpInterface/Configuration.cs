/*
 * Holds an amplifier configuration and converts it between three forms: a length-prefixed
 * big-endian wire format, a JSON object, and a field-by-field value comparison. WireByteSize sizes
 * the buffer before packing. PackWireBytes writes a 4-byte total size, then the header, the scalar
 * fields and three count-prefixed lists. UnpackWireBytes reads the same fields back in that order,
 * so any change to field order must be made in both, and in WireByteSize too. The JSON form
 * carries every field except the header, so a JSON round trip leaves the header untouched.
 */
using System;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.Basic;

namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
#nullable enable
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer 
    {
        /// <summary>
        /// The header is packed, unpacked and compared, but it is absent from the JSON form.
        /// </summary>
        private readonly ConfigHeader hdr;
        private bool ampPower;
        private ampStandbyTimeoutValue standbyTimeout;
        private bool muteAll;
        /// <summary>
        /// The three lists are readonly and exposed by reference, so callers fill them in place.
        /// Unpacking and FromJson append to them and never clear them.
        /// </summary>
        private readonly List<AmplifiedChannelAttrs> amplifiedChannels;
        private readonly List<FailoverChannelAttrs> failoverChannels;
        private readonly List<LogicSource> logicInputs;
        /// <summary>
        /// Starts at the invalid load-type value and stays there unless it is set, decoded from the
        /// wire or read from JSON.
        /// </summary>
        private loadTypeValue loadType;
        private bool frontPanelLock;
        public Configuration()
        {
            hdr = new ConfigHeader();
            ampPower = false;
            standbyTimeout = ampStandbyTimeoutValue.STANDBY_TIMEOUT_15;
            muteAll = false;
            amplifiedChannels = new List<AmplifiedChannelAttrs>();
            failoverChannels = new List<FailoverChannelAttrs>();
            logicInputs = new List<LogicSource>();
            loadType = loadTypeValue.INVALID_LOADTYPEVALUE;
            frontPanelLock = false;
        }

        public ConfigHeader Hdr => hdr;        
        public bool AmpPower 
        { 
            get => ampPower;
            set => ampPower = value;
        }        
        public ampStandbyTimeoutValue StandbyTimeout 
        { 
            get => standbyTimeout;
            set => standbyTimeout = value;
        }        
        public bool MuteAll 
        { 
            get => muteAll;
            set => muteAll = value;
        }        
        public List<AmplifiedChannelAttrs> AmplifiedChannels => amplifiedChannels;        
        public List<FailoverChannelAttrs> FailoverChannels => failoverChannels;        
        public List<LogicSource> LogicInputs => logicInputs;        
        public loadTypeValue LoadType 
        { 
            get => loadType;
            set => loadType = value;
        }        
        public bool FrontPanelLock 
        { 
            get => frontPanelLock;
            set => frontPanelLock = value;
        }
        /// <summary>
        /// The constant 32 covers the size prefix, the header and the five 4-byte scalar fields.
        /// Amplified and failover channels are counted at a fixed 60 and 36 bytes each, while logic
        /// inputs are summed item by item. Example: 2 amplified channels, 1 failover channel and no
        /// logic inputs give 32 + (4 + 120) + (4 + 36) + 4 = 200.
        /// </summary>
        public int WireByteSize => 
            (32 +
            (4 + amplifiedChannels.Count * 60) +
            (4 + failoverChannels.Count * 36) +
            __MemberSizeHelper1(logicInputs));

        public bool SizeIsConstant => false;

        public Type ValueType() { return typeof(Configuration); }

        public object AsValue() { return this; }

        /// <summary>
        /// Decodes a buffer that holds exactly one configuration, starting at offset 0 and bounded
        /// by the array length.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = (int)0;
            return UnpackWireBytes(__wireBytes, ref __index, (int)__wireBytes.Length);
        }

        /// <summary>
        /// Returns false on malformed input, but fields and lists decoded before the failure keep
        /// their new values. On success, __index moves past the whole struct; on failure it is left
        /// unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = (int)0;
            // At least 4 bytes are needed to read the big-endian size prefix.
            bool retVal = (__startIndex + 4 <= __indexLimit);
            if (retVal) {
                __structSize =
                    (int)(((uint)(__wireBytes[__startIndex] << 24)) |
                    ((uint)(__wireBytes[__startIndex + 1] << 16)) |
                    ((uint)(__wireBytes[__startIndex + 2] << 8)) |
                    ((uint)(__wireBytes[__startIndex + 3])));
                __startIndex += 4;
                // The size counts its own 4 prefix bytes, so a value of 4 or less cannot hold any
                // field. A struct that runs past the caller's limit is also rejected.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
                    retVal = false;
                } else {
                    // Narrowing the limit to this struct's end stops nested decoders from reading
                    // into whatever follows it in the buffer.
                    __indexLimit = __index + __structSize;
                    if (__startIndex == __indexLimit) {
                        retVal = true;
                    } else if (!hdr.UnpackWireBytes(__wireBytes, ref __startIndex, __indexLimit)) {
                        retVal = false;
                    } else if (__startIndex + 4 > __indexLimit) {
                        // If the struct ends exactly at a field boundary, decoding succeeds and
                        // the remaining fields keep their current values. A partial field of 1 to
                        // 3 bytes fails.
                        retVal = (__startIndex == __indexLimit);
                    } else {
                        // Booleans take a full 4-byte word, and any nonzero value decodes as true.
                        this.ampPower =
                            ((int)(((uint)(__wireBytes[__startIndex] << 24)) |
                            ((uint)(__wireBytes[__startIndex + 1] << 16)) |
                            ((uint)(__wireBytes[__startIndex + 2] << 8)) |
                            ((uint)(__wireBytes[__startIndex + 3]))) != 0);
                        __startIndex += 4;
                        if (__startIndex + 4 > __indexLimit) {
                            retVal = (__startIndex == __indexLimit);
                        } else {
                            this.standbyTimeout =
                                (ampStandbyTimeoutValue)(int)(((uint)(__wireBytes[__startIndex] << 24)) |
                                ((uint)(__wireBytes[__startIndex + 1] << 16)) |
                                ((uint)(__wireBytes[__startIndex + 2] << 8)) |
                                ((uint)(__wireBytes[__startIndex + 3])));
                            __startIndex += 4;
                            if (__startIndex + 4 > __indexLimit) {
                                retVal = (__startIndex == __indexLimit);
                            } else {
                                this.muteAll =
                                    ((int)(((uint)(__wireBytes[__startIndex] << 24)) |
                                    ((uint)(__wireBytes[__startIndex + 1] << 16)) |
                                    ((uint)(__wireBytes[__startIndex + 2] << 8)) |
                                    ((uint)(__wireBytes[__startIndex + 3]))) != 0);
                                __startIndex += 4;
                                // From here on, each list or field is optional in the same way:
                                // reaching the struct's end exactly between two items counts as
                                // success.
                                if (__startIndex == __indexLimit) {
                                    retVal = true;
                                } else if (!__UnpackHelper1(__wireBytes, ref __startIndex, __indexLimit, amplifiedChannels)) {
                                    retVal = false;
                                } else if (__startIndex == __indexLimit) {
                                    retVal = true;
                                } else if (!__UnpackHelper2(__wireBytes, ref __startIndex, __indexLimit, failoverChannels)) {
                                    retVal = false;
                                } else if (__startIndex == __indexLimit) {
                                    retVal = true;
                                } else if (!__UnpackHelper3(__wireBytes, ref __startIndex, __indexLimit, logicInputs)) {
                                    retVal = false;
                                } else if (__startIndex + 4 > __indexLimit) {
                                    retVal = (__startIndex == __indexLimit);
                                } else {
                                    this.loadType =
                                        (loadTypeValue)(int)(((uint)(__wireBytes[__startIndex] << 24)) |
                                        ((uint)(__wireBytes[__startIndex + 1] << 16)) |
                                        ((uint)(__wireBytes[__startIndex + 2] << 8)) |
                                        ((uint)(__wireBytes[__startIndex + 3])));
                                    __startIndex += 4;
                                    if (__startIndex + 4 > __indexLimit) {
                                        retVal = (__startIndex == __indexLimit);
                                    } else {
                                        this.frontPanelLock =
                                            ((int)(((uint)(__wireBytes[__startIndex] << 24)) |
                                            ((uint)(__wireBytes[__startIndex + 1] << 16)) |
                                            ((uint)(__wireBytes[__startIndex + 2] << 8)) |
                                            ((uint)(__wireBytes[__startIndex + 3]))) != 0);
                                        __startIndex += 4;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The index advances by the declared size, not by the bytes read, so unknown trailing
            // bytes inside the struct are skipped.
            if (retVal) {
                __index = __index + __structSize;
            }
            return retVal;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes. Nothing is written beyond the struct, so the size
        /// prefix equals the array length.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __innerSize = WireByteSize;
            byte[] __destination = new byte[__innerSize];
            int __index = (int)0;
            PackWireBytes(__destination, ref __index, __innerSize);
            return __destination;
        }

        /// <summary>
        /// The destination must have at least WireByteSize bytes free from __index; otherwise an
        /// IndexOutOfRangeException is thrown partway through writing.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }

        /// <summary>
        /// The written prefix is taken from __structSize, so it must match the bytes actually
        /// written, or a reader would land at the wrong offset after this struct.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Write the size of the structure at the start of the array
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            // A boolean is written as three zero bytes followed by 0 or 1, giving the 4-byte word
            // that the decoder tests for nonzero.
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(this.ampPower == false ? 0 : 1);
            // The enum's integer value is written most significant byte first; for example,
            // 0x00000102 becomes 00 00 01 02.
            __destination[__index++] = (byte)(((int)this.standbyTimeout) >>>24);
            __destination[__index++] = (byte)(((int)this.standbyTimeout) >>>16);
            __destination[__index++] = (byte)(((int)this.standbyTimeout) >>> 8);
            __destination[__index++] = (byte)((int)this.standbyTimeout);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(this.muteAll == false ? 0 : 1);
            __PackHelper1(amplifiedChannels, __destination, ref __index);
            __PackHelper2(failoverChannels, __destination, ref __index);
            __PackHelper3(logicInputs, __destination, ref __index);
            // Casting to uint before shifting gives the same four bytes as the int form used for
            // standbyTimeout above.
            __destination[__index++] = (byte)(((uint)this.loadType) >>> 24);
            __destination[__index++] = (byte)(((uint)this.loadType) >>> 16);
            __destination[__index++] = (byte)(((uint)this.loadType) >>> 8);
            __destination[__index++] = (byte)((uint)this.loadType);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(this.frontPanelLock == false ? 0 : 1);
        }

        /// <summary>
        /// Enums are written as their names rather than their numbers, and lists become arrays of
        /// each element's own JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "ampPower", ampPower },
                { "standbyTimeout", standbyTimeout.ToString() },
                { "muteAll", muteAll },
                { "amplifiedChannels", __ToJsonHelper1(this.amplifiedChannels) },
                { "failoverChannels", __ToJsonHelper2(this.failoverChannels) },
                { "logicInputs", __ToJsonHelper3(this.logicInputs) },
                { "loadType", loadType.ToString() },
                { "frontPanelLock", frontPanelLock }
            };
        }

        /// <summary>
        /// Every key must be present, and the header is not read. A missing enum key throws
        /// NullReferenceException when ToString is called on the null node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.ampPower = (bool)jvalue["ampPower"];
            // Enum.Parse throws on a name it does not recognise. It also accepts a numeric string,
            // which is then stored even if it matches no named member.
            this.standbyTimeout = (ampStandbyTimeoutValue)Enum.Parse(typeof(ampStandbyTimeoutValue), jvalue["standbyTimeout"].ToString());
            this.muteAll = (bool)jvalue["muteAll"];
            // Elements are appended after any entries the list already holds.
            __FromJsonHelper1(jvalue["amplifiedChannels"] , amplifiedChannels);
            __FromJsonHelper2(jvalue["failoverChannels"] , failoverChannels);
            __FromJsonHelper3(jvalue["logicInputs"] , logicInputs);
            this.loadType = (loadTypeValue)Enum.Parse(typeof(loadTypeValue), jvalue["loadType"].ToString());
            this.frontPanelLock = (bool)jvalue["frontPanelLock"];
        }

        private JsonNode __ToJsonHelper1(List<AmplifiedChannelAttrs> __member)
        {
            var jsonArray = new JsonArray();
            foreach (AmplifiedChannelAttrs i in __member) { jsonArray.Add(i.ToJson()); }
            return jsonArray;
        }
        private JsonNode __ToJsonHelper2(List<FailoverChannelAttrs> __member)
        {
            var jsonArray = new JsonArray();
            foreach (FailoverChannelAttrs i in __member) { jsonArray.Add(i.ToJson()); }
            return jsonArray;
        }
        private JsonNode __ToJsonHelper3(List<LogicSource> __member)
        {
            var jsonArray = new JsonArray();
            foreach (LogicSource i in __member) { jsonArray.Add(i.ToJson()); }
            return jsonArray;
        }

        private void __FromJsonHelper1 (JsonNode jvalue, List<AmplifiedChannelAttrs> __l)
        {
            // The cast throws InvalidCastException if the value is not a JSON array.
            JsonArray jsonArray = (JsonArray)jvalue;
            foreach(JsonNode elem in jsonArray) {
                AmplifiedChannelAttrs e = new AmplifiedChannelAttrs();
                e.FromJson(elem);
                __l.Add(e);
            }
        }
        private void __FromJsonHelper2 (JsonNode jvalue, List<FailoverChannelAttrs> __l)
        {
            JsonArray jsonArray = (JsonArray)jvalue;
            foreach(JsonNode elem in jsonArray) {
                FailoverChannelAttrs e = new FailoverChannelAttrs();
                e.FromJson(elem);
                __l.Add(e);
            }
        }
        private void __FromJsonHelper3 (JsonNode jvalue, List<LogicSource> __l)
        {
            JsonArray jsonArray = (JsonArray)jvalue;
            foreach(JsonNode elem in jsonArray) {
                LogicSource e = new LogicSource();
                e.FromJson(elem);
                __l.Add(e);
            }
        }

        /// <summary>
        /// Compares the header, the scalars and each list in order. The header is included here
        /// even though JSON ignores it.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null)
            {
                return false;
            }
            // Any non-null object that is not a Configuration throws InvalidCastException instead
            // of returning false.
            Configuration __otherValue = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__otherValue.hdr)) return false;
            if (this.ampPower != __otherValue.ampPower) return false;
            if (this.standbyTimeout != __otherValue.standbyTimeout) return false;
            if (this.muteAll != __otherValue.muteAll) return false;
            if (!__CompareHelper1(amplifiedChannels, __otherValue.amplifiedChannels)) return false;
            if (!__CompareHelper2(failoverChannels, __otherValue.failoverChannels)) return false;
            if (!__CompareHelper3(logicInputs, __otherValue.logicInputs)) return false;
            if (this.loadType != __otherValue.loadType) return false;
            if (this.frontPanelLock != __otherValue.frontPanelLock) return false;
            return true;
        }

        /// <summary>
        /// Logic inputs can differ in size, so their sizes are summed one by one after the 4-byte
        /// count.
        /// </summary>
        private int __MemberSizeHelper1(List<LogicSource> __member)
        {
            int __byteSize = 4;
            foreach (LogicSource __currentItem in __member) {
                __byteSize += __currentItem.WireByteSize;
            }
            return __byteSize;
        }

        /// <summary>
        /// Reads a big-endian element count and then decodes that many elements, appending each to
        /// the list. A count of 0 succeeds with no elements. A count larger than the data can hold
        /// fails once the limit is reached, so the loop cannot run past the buffer.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelAttrs> __sequenceList)
        {
            bool retVal = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __repeatCount =
                    (((uint)__wireBytes[__currentIndex] << 24) |
                    ((uint)__wireBytes[__currentIndex + 1] << 16) |
                    ((uint)__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (uint __currentItemIndex = 0; __currentItemIndex < __repeatCount; __currentItemIndex++) {
                    AmplifiedChannelAttrs __currentItem = new AmplifiedChannelAttrs();
                    // Reaching the limit with elements still owed means the count promised more
                    // than the struct holds.
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }
                    if (!__currentItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }
                    __sequenceList.Add(__currentItem);
                }
                return retVal;
            }
            return false;
        }
        /// <summary>
        /// Works like __UnpackHelper1, but for failover channels.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<FailoverChannelAttrs> __sequenceList)
        {
            bool retVal = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __repeatCount =
                    (((uint)__wireBytes[__currentIndex] << 24) |
                    ((uint)__wireBytes[__currentIndex + 1] << 16) |
                    ((uint)__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (uint __currentItemIndex = 0; __currentItemIndex < __repeatCount; __currentItemIndex++) {
                    FailoverChannelAttrs __currentItem = new FailoverChannelAttrs();
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }
                    if (!__currentItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }
                    __sequenceList.Add(__currentItem);
                }
                return retVal;
            }
            return false;
        }
        /// <summary>
        /// Works like __UnpackHelper1, but for logic inputs.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            bool retVal = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __repeatCount =
                    (((uint)__wireBytes[__currentIndex] << 24) |
                    ((uint)__wireBytes[__currentIndex + 1] << 16) |
                    ((uint)__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (uint __currentItemIndex = 0; __currentItemIndex < __repeatCount; __currentItemIndex++) {
                    LogicSource __currentItem = new LogicSource();
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }
                    if (!__currentItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }
                    __sequenceList.Add(__currentItem);
                }
                return retVal;
            }
            return false;
        }

        /// <summary>
        /// Writes the list length as a 4-byte big-endian count, then each element's own wire form,
        /// matching what __UnpackHelper1 expects.
        /// </summary>
        private void __PackHelper1(List<AmplifiedChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __repeatCount = __member.Count;
            __destination[__index++] = (byte)(__repeatCount >>> 24);
            __destination[__index++] = (byte)(__repeatCount >>> 16);
            __destination[__index++] = (byte)(__repeatCount >>> 8);
            __destination[__index++] = (byte)__repeatCount;
            foreach (AmplifiedChannelAttrs __currentItem in __member) {
                __currentItem.PackWireBytes(__destination, ref __index);
            }
        }
        private void __PackHelper2(List<FailoverChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __repeatCount = __member.Count;
            __destination[__index++] = (byte)(__repeatCount >>> 24);
            __destination[__index++] = (byte)(__repeatCount >>> 16);
            __destination[__index++] = (byte)(__repeatCount >>> 8);
            __destination[__index++] = (byte)__repeatCount;
            foreach (FailoverChannelAttrs __currentItem in __member) {
                __currentItem.PackWireBytes(__destination, ref __index);
            }
        }
        private void __PackHelper3(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __repeatCount = __member.Count;
            __destination[__index++] = (byte)(__repeatCount >>> 24);
            __destination[__index++] = (byte)(__repeatCount >>> 16);
            __destination[__index++] = (byte)(__repeatCount >>> 8);
            __destination[__index++] = (byte)__repeatCount;
            foreach (LogicSource __currentItem in __member) {
                __currentItem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Steps both sequences in lockstep and returns false on the first unequal pair or on a
        /// length mismatch. For example, [a, b] against [a] fails when the second sequence runs
        /// out; [a] against [a, b] fails at the final MoveNext check.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<AmplifiedChannelAttrs> __item1, IEnumerable<AmplifiedChannelAttrs> __item2)
        {
            using (IEnumerator<AmplifiedChannelAttrs> e1 = __item1.GetEnumerator(), e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext()) return false;
                    if (!e1.Current.ValueEquals(e2.Current)) return false;
                }
                return !e2.MoveNext();
            }
        }
        /// <summary>
        /// Works like __CompareHelper1, but for failover channels.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<FailoverChannelAttrs> __item1, IEnumerable<FailoverChannelAttrs> __item2)
        {
            using (IEnumerator<FailoverChannelAttrs> e1 = __item1.GetEnumerator(), e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext()) return false;
                    if (!e1.Current.ValueEquals(e2.Current)) return false;
                }
                return !e2.MoveNext();
            }
        }
        /// <summary>
        /// Works like __CompareHelper1, but for logic inputs.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            using (IEnumerator<LogicSource> e1 = __item1.GetEnumerator(), e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext()) return false;
                    if (!e1.Current.ValueEquals(e2.Current)) return false;
                }
                return !e2.MoveNext();
            }
        }
    }
#nullable disable
}
