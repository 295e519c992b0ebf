#pragma warning disable IDE0049
using Welvitec.CmdPipe.BAObject.BTPObject;
using Welvitec.CmdPipe.BAObject.BLANObject;
using Welvitec.CmdPipe.BOA2.UCICommon;
using Welvitec.UtilityComponents;
using Welvitec.UtilityComponents.BAJson;
using Welvitec.UtilityComponents.BASystem;
using Welvitec.UtilityComponents.BATraceable;
using Welvitec.UtilityComponents.IBA_SocketClient;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TDAmpCardInterface {
    /// <summary>
    /// Power-supply flags followed by a variable-length list of per-channel indicators. On the wire
    /// this is a big-endian size prefix, four 4-byte flags, a 4-byte count, and then one 16-byte
    /// record per channel.
    /// </summary>
    public sealed class AmpIndicatorType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private bool psuTempWarn;
        private bool psuTempFault;
        private bool psuPowerLimit;
        private bool psuPowerGood;
        private readonly List<ChannelIndicatorType> channelIndicators;

        /// <summary>
        /// Constructor
        /// </summary>
        public AmpIndicatorType() {
            psuTempWarn = false;
            psuTempFault = false;
            psuPowerLimit = false;
            psuPowerGood = false;
            channelIndicators = new List<ChannelIndicatorType>();
        }
        /// <summary>
        /// Gets or Sets PsuTempWarn
        /// </summary>
        public bool PsuTempWarn { get => psuTempWarn; set => psuTempWarn = value; }
        /// <summary>
        /// Gets or Sets PsuTempFault
        /// </summary>
        public bool PsuTempFault { get => psuTempFault; set => psuTempFault = value; }
        /// <summary>
        /// Gets or Sets PsuPowerLimit
        /// </summary>
        public bool PsuPowerLimit { get => psuPowerLimit; set => psuPowerLimit = value; }
        /// <summary>
        /// Gets or Sets PsuPowerGood
        /// </summary>
        public bool PsuPowerGood { get => psuPowerGood; set => psuPowerGood = value; }
        /// <summary>
        /// Gets ChannelIndicators
        /// </summary>
        public List<ChannelIndicatorType> ChannelIndicators { get => channelIndicators; }

        /// <summary>
        /// Gets the number of bytes in the wire format of this struct.
        /// </summary>
        public int WireByteSize { get => 20 + (4 + channelIndicators.Count * 16); }
        /// <summary>
        /// Gets whether the wire size of an instance of this struct is a constant known at compile time.
        /// </summary>
        public bool SizeIsConstant { get => false; }
        /// <summary>
        /// Returns the value type as a standard Type object.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() => typeof(AmpIndicatorType);
        /// <summary>
        /// Returns result of value conversion as a standard System.Object C# class.
        /// </summary> 
        /// <returns></returns>
        public object AsValue() => this;
        /// <summary>
        /// Intended to deserialize the packed representation into this struct.
        /// Individual values unpacked from the wire data are reassigned into matching member fields.
        /// </summary>
        /// <param name="__wireBytes">byte representation of the struct</param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Replacement of this instance member data.
        /// </summary> 
        /// <param name="__wireBytes">The buffer containing packed marshaled data.</param>
        /// <param name="__index">The index in the buffer. This method will update the reference by the number of bytes it 
        /// consumes that pertain to the unmarshaling of the Modeled object. Before existing the function updates the index to the original index + byteSize</param>
        /// <param name="__indexLimit">The limit to the range of bytes that can be used as a search space.</param> 
        /// <returns>Whether the unmarshaling was succesful or not.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                // The first four bytes are a big-endian size that counts the whole record, these
                // four bytes included. A packed record with two channels starts 00 00 00 38 (56).
                __structSize = ((int)__wireBytes[__currentIndex + 0] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // A size of 4 or less, or one that runs past the caller's limit, fails the whole
                // record. Otherwise the limit is narrowed to this record's end so that nested
                // reads cannot run into the next record.
                if (__structSize > 4 && __index + __structSize <= __indexLimit) {
                    __indexLimit = __index + __structSize;
                    // If the record ends exactly before a field, reading stops with success and
                    // the remaining fields keep their current values. A partial field fails.
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        // A flag takes four bytes, and any nonzero byte among them reads as true.
                        psuTempWarn = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit) {
                            __success = __currentIndex == __indexLimit;
                        }
                        else {
                            psuTempFault = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit) {
                                __success = __currentIndex == __indexLimit;
                            }
                            else {
                                psuPowerLimit = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit) {
                                    __success = __currentIndex == __indexLimit;
                                }
                                else {
                                    psuPowerGood = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                                    // The channel list is optional. A record that ends right after
                                    // the four flags succeeds, and the list is left as it was.
                                    if (__currentIndex == __indexLimit) { __success = true; }
                                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelIndicators)) { __success = false; }
                                }
                            }
                        }
                    }
                }
                else { __success = false; }
            }
            else { __success = false; }
            // The index moves by the declared size, not by the bytes actually read. Any trailing
            // bytes inside the record are skipped. On failure the index is left unchanged, but
            // fields read before the failure keep their new values.
            if (__success) { __index += __structSize; }
            return __success;
        }
        /// <summary>
        /// Serializes this instance into the wire representation of the struct.
        /// </summary>
        /// <returns>A byte array of the wire representation of the struct.</returns>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        /// <summary>
        /// Serializes this instance into the destination array at the provided index start. This function will adapt the index to this instance Wire Representation Size
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            // The size prefix is written big-endian, highest byte first.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Each flag is written as three zero bytes followed by 0 or 1, which is the big-endian
            // form of the integer 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((psuTempWarn) ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((psuTempFault) ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((psuPowerLimit) ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((psuPowerGood) ? 1 : 0);
            // The channel count and records must come after the four flags, because the reader
            // expects them in that order.
            __PackHelper1(channelIndicators, __destination, ref __index);
        }
        /// <summary>
        /// Returns a human-readable json representation of this class instance.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject
                { { "psuTempWarn" , psuTempWarn }
                , { "psuTempFault" , psuTempFault }
                , { "psuPowerLimit" , psuPowerLimit }
                , { "psuPowerGood" , psuPowerGood }
                , { "channelIndicators" , __ToJsonHelper1(channelIndicators)} };
        }
        /// <summary>
        /// Populates this instance from its json representation.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            // Each key must be present and hold a JSON boolean for the explicit conversion to
            // succeed.
            psuTempWarn = (bool)jvalue["psuTempWarn"];
            psuTempFault = (bool)jvalue["psuTempFault"];
            psuPowerLimit = (bool)jvalue["psuPowerLimit"];
            psuPowerGood = (bool)jvalue["psuPowerGood"];
            // Channels read from JSON replace the existing list rather than being appended to it.
            __FromJsonHelper1(jvalue["channelIndicators"], channelIndicators);
        }
        private JsonNode __ToJsonHelper1(List<ChannelIndicatorType> __member) {
            JsonArray __jarray = new JsonArray();
            foreach (var __val in __member) {
                __jarray.Add(__val.ToJson());
            }
            return __jarray;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<ChannelIndicatorType> __l) {
            __l.Clear();
            // The node must be a JSON array, or the cast throws.
            foreach (var __val in (JsonArray)jvalue) {
                var __newVal = new ChannelIndicatorType();
                __newVal.FromJson(__val);
                __l.Add(__newVal);
            }
        }
        /// <summary>
        /// Check equality with another object (which is assumed to be another instance of the same underlying type).
        /// </summary>
        /// <param name="__otherObj">The other object instance.</param>
        /// <returns>True or false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            // The cast throws InvalidCastException when the other object is of a different type.
            if (__otherObj == null) { return false; }
            AmpIndicatorType __other = (AmpIndicatorType)__otherObj;
            if (psuTempWarn != __other.psuTempWarn) return false;
            if (psuTempFault != __other.psuTempFault) return false;
            if (psuPowerLimit != __other.psuPowerLimit) return false;
            if (psuPowerGood != __other.psuPowerGood) return false;
            // Channel lists compare equal only when they have the same length and the same order,
            // with each pair equal by value.
            if (!__CompareHelper1(channelIndicators, __other.channelIndicators)) { return false; }
            return true;
        }
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ChannelIndicatorType> __sequenceList) {
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                // The count is unsigned big-endian. The loop below can end before reaching it when
                // the bytes run out.
                uint __count = (((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1]  << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                __sequenceList.Clear();
                for (int i = 0; i < __count; i++) {
                    var __newVal = new ChannelIndicatorType();
                    // Reaching the record's limit exactly before the counted channels are all read
                    // still counts as success. The list then holds only the channels that were
                    // present.
                    if (__currentIndex == __indexLimit) {
                        __success = true;
                        break;
                    }
                    // Each channel reads its own size prefix within the limit. A bad channel stops
                    // the loop, and the channels already added stay in the list.
                    if (!__newVal.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        __success = false;
                        break;
                    }
                    __sequenceList.Add(__newVal);
                }
                return __success;
            }
            else { 
                return false;
            }
        }
        private void __PackHelper1(List<ChannelIndicatorType> __member, byte[] __destination, ref int __index) {
            // The count written is the live list size, so it always matches the records that
            // follow.
            int __sizeOfList = __member.Count;
            __destination[__index++] = (byte)(__sizeOfList >> 24);
            __destination[__index++] = (byte)(__sizeOfList >> 16);
            __destination[__index++] = (byte)(__sizeOfList >> 8);
            __destination[__index++] = (byte)(__sizeOfList);
            foreach (var __val in __member) {
                __val.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences in step. A length mismatch in either direction returns false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<ChannelIndicatorType> __item1, IEnumerable<ChannelIndicatorType> __item2) {
            var __itemEnum1 = __item1.GetEnumerator();
            var __itemEnum2 = __item2.GetEnumerator();
            try {
                while (__itemEnum1.MoveNext()) {
                    if (!__itemEnum2.MoveNext()) { return false; }
                    if (!__itemEnum1.Current.ValueEquals(__itemEnum2.Current)) { return false; }
                }
                // The second sequence must also be exhausted. Otherwise it is longer than the
                // first.
                return !__itemEnum2.MoveNext();
            }
            finally {
                __itemEnum1.Dispose();
                __itemEnum2.Dispose();
            }
        }
     } // End of class.
    /// <summary>
    /// Three channel flags in a fixed 16-byte record: a 4-byte size prefix plus three 4-byte flags.
    /// </summary>
    public sealed class ChannelIndicatorType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private bool overcurrentWarning;
        private bool dcVoltageProtect;
        private bool isFaulted;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelIndicatorType() {
            overcurrentWarning = false;
            dcVoltageProtect = false;
            isFaulted = false;
        }
        /// <summary>
        /// Gets or Sets OvercurrentWarning
        /// </summary>
        public bool OvercurrentWarning { get => overcurrentWarning; set => overcurrentWarning = value; }
        /// <summary>
        /// Gets or Sets DcVoltageProtect
        /// </summary>
        public bool DcVoltageProtect { get => dcVoltageProtect; set => dcVoltageProtect = value; }
        /// <summary>
        /// Gets or Sets IsFaulted
        /// </summary>
        public bool IsFaulted { get => isFaulted; set => isFaulted = value; }

        /// <summary>
        /// Gets the number of bytes in the wire format of this struct.
        /// </summary>
        public int WireByteSize { get => 16; }
        /// <summary>
        /// Gets whether the wire size of an instance of this struct is a constant known at compile time.
        /// </summary>
        public bool SizeIsConstant { get => true; }
        /// <summary>
        /// Returns the value type as a standard Type object.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() => typeof(ChannelIndicatorType);
        /// <summary>
        /// Returns result of value conversion as a standard System.Object C# class.
        /// </summary> 
        /// <returns></returns>
        public object AsValue() => this;
        /// <summary>
        /// Intended to deserialize the packed representation into this struct.
        /// Individual values unpacked from the wire data are reassigned into matching member fields.
        /// </summary>
        /// <param name="__wireBytes">byte representation of the struct</param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Replacement of this instance member data.
        /// </summary> 
        /// <param name="__wireBytes">The buffer containing packed marshaled data.</param>
        /// <param name="__index">The index in the buffer. This method will update the reference by the number of bytes it 
        /// consumes that pertain to the unmarshaling of the Modeled object. Before existing the function updates the index to the original index + byteSize</param>
        /// <param name="__indexLimit">The limit to the range of bytes that can be used as a search space.</param> 
        /// <returns>Whether the unmarshaling was succesful or not.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                __structSize = ((int)__wireBytes[__currentIndex + 0] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The record is still read against its own declared size. A sender may declare
                // more than 16 bytes, and the extra bytes are skipped by the index update below.
                if (__structSize > 4 && __index + __structSize <= __indexLimit) {
                    __indexLimit = __index + __structSize;
                    // A record that stops exactly between fields succeeds, and the unread flags
                    // keep their previous values.
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        // Any nonzero byte in the four makes the flag true.
                        overcurrentWarning = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit) {
                            __success = __currentIndex == __indexLimit;
                        }
                        else {
                            dcVoltageProtect = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit) {
                                __success = __currentIndex == __indexLimit;
                            }
                            else {
                                isFaulted = (__wireBytes[__currentIndex + 0] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0); __currentIndex += 4;
                            }
                        }
                    }
                }
                else { __success = false; }
            }
            else { __success = false; }
            // Advances by the declared size, so a larger declared size skips unknown trailing
            // bytes.
            if (__success) { __index += __structSize; }
            return __success;
        }
        /// <summary>
        /// Serializes this instance into the wire representation of the struct.
        /// </summary>
        /// <returns>A byte array of the wire representation of the struct.</returns>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        /// <summary>
        /// Serializes this instance into the destination array at the provided index start. This function will adapt the index to this instance Wire Representation Size
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Always writes exactly 16 bytes: the size prefix, then each flag as 00 00 00 followed by
        /// 00 or 01.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((overcurrentWarning) ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((dcVoltageProtect) ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((isFaulted) ? 1 : 0);
        }
        /// <summary>
        /// Returns a human-readable json representation of this class instance.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject
                { { "overcurrentWarning" , overcurrentWarning }
                , { "dcVoltageProtect" , dcVoltageProtect }
                , { "isFaulted" , isFaulted } };
        }
        /// <summary>
        /// Populates this instance from its json representation.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            // The JSON must contain all three keys as booleans.
            overcurrentWarning = (bool)jvalue["overcurrentWarning"];
            dcVoltageProtect = (bool)jvalue["dcVoltageProtect"];
            isFaulted = (bool)jvalue["isFaulted"];
        }
        /// <summary>
        /// Check equality with another object (which is assumed to be another instance of the same underlying type).
        /// </summary>
        /// <param name="__otherObj">The other object instance.</param>
        /// <returns>True or false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) { return false; }
            ChannelIndicatorType __other = (ChannelIndicatorType)__otherObj;
            if (overcurrentWarning != __other.overcurrentWarning) return false;
            if (dcVoltageProtect != __other.dcVoltageProtect) return false;
            if (isFaulted != __other.isFaulted) return false;
            return true;
        }
     } // End of class.
    /// <summary>
    /// Versioned power history made of a stored time value, a list of single-precision readings,
    /// and an index value. All integers are unsigned big-endian, and the floats are sent as
    /// big-endian IEEE 754.
    /// </summary>
    public sealed class AggPowerPersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private uint version;
        private uint lasttime;
        private readonly List<float> powerValues;
        private uint powerValuesIndex;

        /// <summary>
        /// Constructor
        /// </summary>
        public AggPowerPersistentData() {
            version = 0;
            lasttime = 0;
            powerValues = new List<float>();
            powerValuesIndex = 0;
        }
        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        public uint Version { get => version; set => version = value; }
        /// <summary>
        /// Gets or Sets Lasttime
        /// </summary>
        public uint Lasttime { get => lasttime; set => lasttime = value; }
        /// <summary>
        /// Gets PowerValues
        /// </summary>
        public List<float> PowerValues { get => powerValues; }
        /// <summary>
        /// Gets or Sets PowerValuesIndex
        /// </summary>
        public uint PowerValuesIndex { get => powerValuesIndex; set => powerValuesIndex = value; }

        /// <summary>
        /// Gets the number of bytes in the wire format of this struct.
        /// </summary>
        public int WireByteSize { get => 16 + (4 + powerValues.Count * 4); }
        /// <summary>
        /// Gets whether the wire size of an instance of this struct is a constant known at compile time.
        /// </summary>
        public bool SizeIsConstant { get => false; }
        /// <summary>
        /// Returns the value type as a standard Type object.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() => typeof(AggPowerPersistentData);
        /// <summary>
        /// Returns result of value conversion as a standard System.Object C# class.
        /// </summary> 
        /// <returns></returns>
        public object AsValue() => this;
        /// <summary>
        /// Intended to deserialize the packed representation into this struct.
        /// Individual values unpacked from the wire data are reassigned into matching member fields.
        /// </summary>
        /// <param name="__wireBytes">byte representation of the struct</param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Replacement of this instance member data.
        /// </summary> 
        /// <param name="__wireBytes">The buffer containing packed marshaled data.</param>
        /// <param name="__index">The index in the buffer. This method will update the reference by the number of bytes it 
        /// consumes that pertain to the unmarshaling of the Modeled object. Before existing the function updates the index to the original index + byteSize</param>
        /// <param name="__indexLimit">The limit to the range of bytes that can be used as a search space.</param> 
        /// <returns>Whether the unmarshaling was succesful or not.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                __structSize = ((int)__wireBytes[__currentIndex + 0] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if (__structSize > 4 && __index + __structSize <= __indexLimit) {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        version = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]); __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit) {
                            __success = __currentIndex == __indexLimit;
                        }
                        else {
                            lasttime = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]); __currentIndex += 4;
                            // Ending right after lasttime succeeds. The readings list and the
                            // index value are then left as they were.
                            if (__currentIndex == __indexLimit) { __success = true; }
                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, powerValues)) { __success = false; }
                            else if (__currentIndex + 4 > __indexLimit) {
                                __success = __currentIndex == __indexLimit;
                            }
                            else {
                                // Decoded as an unsigned big-endian value. For bytes 00 00 01 02
                                // the result is 258.
                                powerValuesIndex = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]); __currentIndex += 4;
                            }
                        }
                    }
                }
                else { __success = false; }
            }
            else { __success = false; }
            if (__success) { __index += __structSize; }
            return __success;
        }
        /// <summary>
        /// Serializes this instance into the wire representation of the struct.
        /// </summary>
        /// <returns>A byte array of the wire representation of the struct.</returns>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        /// <summary>
        /// Serializes this instance into the destination array at the provided index start. This function will adapt the index to this instance Wire Representation Size
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(version >> 24);
            __destination[__index++] = (byte)(version >> 16);
            __destination[__index++] = (byte)(version >> 8);
            __destination[__index++] = (byte)(version);
            __destination[__index++] = (byte)(lasttime >> 24);
            __destination[__index++] = (byte)(lasttime >> 16);
            __destination[__index++] = (byte)(lasttime >> 8);
            __destination[__index++] = (byte)(lasttime);
            // The readings must sit between lasttime and the index value. Moving either one
            // changes where the reader looks.
            __PackHelper1(powerValues, __destination, ref __index);
            __destination[__index++] = (byte)(powerValuesIndex >> 24);
            __destination[__index++] = (byte)(powerValuesIndex >> 16);
            __destination[__index++] = (byte)(powerValuesIndex >> 8);
            __destination[__index++] = (byte)(powerValuesIndex);
        }
        /// <summary>
        /// Returns a human-readable json representation of this class instance.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject
                { { "version" , version }
                , { "lasttime" , lasttime }
                , { "powerValues" , __ToJsonHelper1(powerValues)}
                , { "powerValuesIndex" , powerValuesIndex } };
        }
        /// <summary>
        /// Populates this instance from its json representation.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            // The integer keys must be present and fit the unsigned 32-bit range for the
            // conversion to succeed.
            version = (uint)jvalue["version"];
            lasttime = (uint)jvalue["lasttime"];
            // Readings from JSON are appended to whatever the list already holds.
            __FromJsonHelper1(jvalue["powerValues"], powerValues);
            powerValuesIndex = (uint)jvalue["powerValuesIndex"];
        }
        private JsonNode __ToJsonHelper1(List<float> __member) {
            JsonArray __jarray = new JsonArray();
            foreach (var __val in __member) {
                __jarray.Add(__val);
            }
            return __jarray;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<float> __l) {
            foreach (var __val in (JsonArray)jvalue) {
                __l.Add((float)__val);
            }
        }
        /// <summary>
        /// Check equality with another object (which is assumed to be another instance of the same underlying type).
        /// </summary>
        /// <param name="__otherObj">The other object instance.</param>
        /// <returns>True or false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) { return false; }
            AggPowerPersistentData __other = (AggPowerPersistentData)__otherObj;
            if (version != __other.version) return false;
            if (lasttime != __other.lasttime) return false;
            if (!__CompareHelper1(powerValues, __other.powerValues)) { return false; }
            if (powerValuesIndex != __other.powerValuesIndex) return false;
            return true;
        }
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList) {
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __count = (((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1]  << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int i = 0; i < __count; i++) {
                    float __newVal;
                    // If the limit falls exactly on a reading boundary, reading stops with success
                    // even if fewer readings than counted were present. A partial reading fails.
                    if (__currentIndex + 4 > __indexLimit) { __success = __currentIndex == __indexLimit; break; }
                    // The four wire bytes are reversed before BitConverter reads them. On a
                    // little-endian host this turns the big-endian wire order into native order.
                    __newVal = BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] }, 0);
                    __currentIndex += 4;
                    __sequenceList.Add(__newVal);
                }
                return __success;
            }
            else { 
                return false;
            }
        }
        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index) {
            int __sizeOfList = __member.Count;
            __destination[__index++] = (byte)(__sizeOfList >> 24);
            __destination[__index++] = (byte)(__sizeOfList >> 16);
            __destination[__index++] = (byte)(__sizeOfList >> 8);
            __destination[__index++] = (byte)(__sizeOfList);
            foreach (var __val in __member) {
                // BitConverter returns the bytes in host order. Writing them from index 3 down to
                // 0 produces big-endian on a little-endian host.
                byte[] __valbytes = BitConverter.GetBytes(__val);
                __destination[__index++] = __valbytes[3];
                __destination[__index++] = __valbytes[2];
                __destination[__index++] = __valbytes[1];
                __destination[__index++] = __valbytes[0];
            }
        }
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2) {
            var __itemEnum1 = __item1.GetEnumerator();
            var __itemEnum2 = __item2.GetEnumerator();
            try {
                while (__itemEnum1.MoveNext()) {
                    if (!__itemEnum2.MoveNext()) { return false; }
                    // Readings are compared with float inequality, so a NaN reading never equals
                    // another NaN. The values 0.0 and -0.0 compare equal.
                    if (__itemEnum1.Current != __itemEnum2.Current) { return false; }
                }
                return !__itemEnum2.MoveNext();
            }
            finally {
                __itemEnum1.Dispose();
                __itemEnum2.Dispose();
            }
        }
     } // End of class.
    /// <summary>
    /// A version value followed by a list of amplifier models. Each model is nested with its own
    /// size prefix and may vary in length.
    /// </summary>
    public sealed class AmpConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private uint version;
        private readonly List<AmpModel> models;

        /// <summary>
        /// Constructor
        /// </summary>
        public AmpConfig() {
            version = 0;
            models = new List<AmpModel>();
        }
        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        public uint Version { get => version; set => version = value; }
        /// <summary>
        /// Gets Models
        /// </summary>
        public List<AmpModel> Models { get => models; }

        /// <summary>
        /// Gets the number of bytes in the wire format of this struct.
        /// </summary>
        public int WireByteSize { get => 8 + __MemberSizeHelper1(models); }
        /// <summary>
        /// Gets whether the wire size of an instance of this struct is a constant known at compile time.
        /// </summary>
        public bool SizeIsConstant { get => false; }
        /// <summary>
        /// Returns the value type as a standard Type object.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() => typeof(AmpConfig);
        /// <summary>
        /// Returns result of value conversion as a standard System.Object C# class.
        /// </summary> 
        /// <returns></returns>
        public object AsValue() => this;
        /// <summary>
        /// Intended to deserialize the packed representation into this struct.
        /// Individual values unpacked from the wire data are reassigned into matching member fields.
        /// </summary>
        /// <param name="__wireBytes">byte representation of the struct</param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Replacement of this instance member data.
        /// </summary> 
        /// <param name="__wireBytes">The buffer containing packed marshaled data.</param>
        /// <param name="__index">The index in the buffer. This method will update the reference by the number of bytes it 
        /// consumes that pertain to the unmarshaling of the Modeled object. Before existing the function updates the index to the original index + byteSize</param>
        /// <param name="__indexLimit">The limit to the range of bytes that can be used as a search space.</param> 
        /// <returns>Whether the unmarshaling was succesful or not.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                __structSize = ((int)__wireBytes[__currentIndex + 0] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if (__structSize > 4 && __index + __structSize <= __indexLimit) {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        version = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]); __currentIndex += 4;
                        // Ending right after the version succeeds, and the model list is left
                        // unchanged.
                        if (__currentIndex == __indexLimit) { __success = true; }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, models)) { __success = false; }
                    }
                }
                else { __success = false; }
            }
            else { __success = false; }
            if (__success) { __index += __structSize; }
            return __success;
        }
        /// <summary>
        /// Serializes this instance into the wire representation of the struct.
        /// </summary>
        /// <returns>A byte array of the wire representation of the struct.</returns>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        /// <summary>
        /// Serializes this instance into the destination array at the provided index start. This function will adapt the index to this instance Wire Representation Size
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(version >> 24);
            __destination[__index++] = (byte)(version >> 16);
            __destination[__index++] = (byte)(version >> 8);
            __destination[__index++] = (byte)(version);
            // Each model writes its own size prefix, so the reader can skip past each one by its
            // declared length.
            __PackHelper1(models, __destination, ref __index);
        }
        /// <summary>
        /// Returns a human-readable json representation of this class instance.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject
                { { "version" , version }
                , { "models" , __ToJsonHelper1(models)} };
        }
        /// <summary>
        /// Populates this instance from its json representation.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            version = (uint)jvalue["version"];
            // Models from JSON are appended after any entries already in the list.
            __FromJsonHelper1(jvalue["models"], models);
        }
        private JsonNode __ToJsonHelper1(List<AmpModel> __member) {
            JsonArray __jarray = new JsonArray();
            foreach (var __val in __member) {
                __jarray.Add(__val.ToJson());
            }
            return __jarray;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<AmpModel> __l) {
            foreach (var __val in (JsonArray)jvalue) {
                var __newVal = new AmpModel();
                __newVal.FromJson(__val);
                __l.Add(__newVal);
            }
        }
        /// <summary>
        /// Check equality with another object (which is assumed to be another instance of the same underlying type).
        /// </summary>
        /// <param name="__otherObj">The other object instance.</param>
        /// <returns>True or false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) { return false; }
            AmpConfig __other = (AmpConfig)__otherObj;
            if (version != __other.version) return false;
            if (!__CompareHelper1(models, __other.models)) { return false; }
            return true;
        }
        /// <summary>
        /// The initial 4 covers the count. Each model then contributes its own full wire size,
        /// prefix included.
        /// </summary>
        private int __MemberSizeHelper1(List<AmpModel> __member) {
            int __memberSize = 4;
            foreach (var __val in __member) {
                __memberSize += __val.WireByteSize;
            }

            return __memberSize;
        }
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmpModel> __sequenceList) {
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __count = (((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1]  << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int i = 0; i < __count; i++) {
                    var __newVal = new AmpModel();
                    // Hitting the limit exactly before all counted models are read ends the list
                    // with success.
                    if (__currentIndex == __indexLimit) {
                        __success = true;
                        break;
                    }
                    // A model that fails to unpack stops the loop, and the models read before it
                    // remain in the list.
                    if (!__newVal.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        __success = false;
                        break;
                    }
                    __sequenceList.Add(__newVal);
                }
                return __success;
            }
            else { 
                return false;
            }
        }
        private void __PackHelper1(List<AmpModel> __member, byte[] __destination, ref int __index) {
            int __sizeOfList = __member.Count;
            __destination[__index++] = (byte)(__sizeOfList >> 24);
            __destination[__index++] = (byte)(__sizeOfList >> 16);
            __destination[__index++] = (byte)(__sizeOfList >> 8);
            __destination[__index++] = (byte)(__sizeOfList);
            foreach (var __val in __member) {
                __val.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Lists are equal only with the same length and order, and with each pair equal by
        /// AmpModel.ValueEquals.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<AmpModel> __item1, IEnumerable<AmpModel> __item2) {
            var __itemEnum1 = __item1.GetEnumerator();
            var __itemEnum2 = __item2.GetEnumerator();
            try {
                while (__itemEnum1.MoveNext()) {
                    if (!__itemEnum2.MoveNext()) { return false; }
                    if (!__itemEnum1.Current.ValueEquals(__itemEnum2.Current)) { return false; }
                }
                return !__itemEnum2.MoveNext();
            }
            finally {
                __itemEnum1.Dispose();
                __itemEnum2.Dispose();
            }
        }
     } // End of class.
}
