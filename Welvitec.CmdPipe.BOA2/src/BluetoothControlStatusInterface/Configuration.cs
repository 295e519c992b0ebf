/*
 * Holds the Bluetooth block's configuration and converts it to and from a big-endian,
 * length-prefixed byte format and JSON. The configuration is made of a header, a list of logic
 * input sources, a device name, two flags and an inactivity timeout. PackWireBytes writes a 4-byte
 * total size taken from WireByteSize and then each field in order. UnpackWireBytes reads the
 * fields back in the same order within that size. The private helpers handle the LogicSource list
 * for sizing, packing, unpacking, JSON and comparison.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BluetoothControlStatusInterface {
    using Logic;
    using Welvitec.CmdPipe.BOA2.BlockInterface;

    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer {
        /// <summary>
        /// Created once and never replaced. Wire decoding and ValueEquals delegate to it, but the
        /// JSON methods leave it out.
        /// </summary>
        private readonly ConfigHeader hdr;
        /// <summary>
        /// The reference is readonly, and both UnpackWireBytes and FromJson append to this list, so
        /// decoding into a reused instance keeps the earlier entries.
        /// </summary>
        private readonly List<LogicSource> logicInputs;
        private string deviceName;
        private bool enable;
        private bool discoverable;
        private ushort inactivityTimeout;

        /// <summary>
        /// These defaults are what a field keeps when a wire struct ends before reaching it.
        /// </summary>
        public Configuration() {
            hdr = new ConfigHeader();
            logicInputs = new List<LogicSource>();
            deviceName = String.Empty;
            enable = false;
            discoverable = false;
            inactivityTimeout = 0;
        }

        /// <summary>
        /// Returns the live object rather than a copy, so callers change it in place.
        /// </summary>
        public ConfigHeader Hdr {
            get => hdr;
        }

        public List<LogicSource> LogicInputs {
            get => logicInputs;
        }

        public string DeviceName {
            get => deviceName;
            set => deviceName = value;
        }

        public bool Enable {
            get => enable;
            set => enable = value;
        }

        public bool Discoverable {
            get => discoverable;
            set => discoverable = value;
        }

        public ushort InactivityTimeout {
            get => inactivityTimeout;
            set => inactivityTimeout = value;
        }

        /// <summary>
        /// Sum of the 4-byte size prefix, the header, the two 4-byte flags and the 2-byte timeout
        /// (together 22), plus the list and the name. The name takes a 4-byte length, its UTF-8
        /// bytes and one terminating zero byte. For example, "abc" adds 3 + 5 = 8 bytes.
        /// </summary>
        public int WireByteSize {
            get => 22 +
                __MemberSizeHelper1(logicInputs)
                + (System.Text.Encoding.UTF8.GetBytes(deviceName).Length + 5)            ;
        }

        /// <summary>
        /// False because the name and the list vary in length.
        /// </summary>
        public bool SizeIsConstant {
            get => false;
        }

        public Type ValueType() {
            return typeof(Configuration);
        }

        /// <summary>
        /// Returns the instance itself, so changes through the result affect this object.
        /// </summary>
        public object AsValue() {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 and uses the whole array as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without reading past __indexLimit. On success
        /// __index moves past the struct; on failure it stays where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;  int __structSize = 0;
            bool __ret = (__currentIndex + 4 <= __indexLimit);
            if (__ret) {
                __structSize = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                // The declared size must exceed its own 4-byte prefix and fit within the limit.
                // After that the limit shrinks to this struct's end, so nested reads cannot run
                // into the data that follows.
                if (__structSize <= 4 || __index + __structSize > __indexLimit) {
                    __ret = false;
                } else {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit) {
                        __ret = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        __ret = false;
                    }
                    else if (__currentIndex == __indexLimit) {
                        __ret = true;
                    } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, logicInputs)) {
                        __ret = false;
                    } else if (__currentIndex + 4 > __indexLimit) {
                        __ret = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The length counts the terminating zero byte. A value of 4 decodes 3 text
                        // bytes and advances 4, while 0 or 1 gives an empty name.
                        uint __itemByteSize1 = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                        if (__currentIndex + __itemByteSize1 > __indexLimit) {
                            __ret = false;
                        } else {
                            if (__itemByteSize1 > 1) {
                                deviceName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__itemByteSize1 - 1);
                            } else {
                                deviceName = string.Empty;
                            }
                            __currentIndex += (int)__itemByteSize1;
                            if (__currentIndex + 4 > __indexLimit) {
                                __ret = (__currentIndex == __indexLimit);
                            } else {
                                // Each flag spans 4 bytes and reads true if any byte is nonzero.
                                // The non-short-circuit | reads all four bytes, so the index
                                // always advances by the full 4 bytes.
                                enable = __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0;
                                if (__currentIndex + 4 > __indexLimit) {
                                    __ret = (__currentIndex == __indexLimit);
                                } else {
                                    discoverable = __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0;
                                    if (__currentIndex + 2 > __indexLimit) {
                                        __ret = (__currentIndex == __indexLimit);
                                    } else {
                                        // Big-endian: the bytes 0x01 0x2C give 300.
                                        inactivityTimeout = (ushort)(__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Advances by the declared size rather than by __currentIndex, so any unread bytes
            // inside the struct are skipped. On failure, fields decoded before the failing step
            // keep their new values.
            if (__ret) {
                __index += __structSize;
            }
            return __ret;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, which the private overload fills completely.
        /// </summary>
        public byte[] PackWireBytes() {
            int size = WireByteSize;
            byte[] wireBytes = new byte[size];
            int index = 0;

            PackWireBytes(wireBytes, ref index, size);
            return wireBytes;
        }

        /// <summary>
        /// The destination must have WireByteSize free bytes from __index. On return, __index
        /// points just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize goes out as the big-endian prefix, and the fields follow in the order
        /// UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(logicInputs, __destination, ref __index);
            byte[] __rawBytes1 = System.Text.Encoding.UTF8.GetBytes(deviceName);
            int __itemByteSize1 = __rawBytes1.Length + 1;
            __destination[__index++] = (byte)(__itemByteSize1 >> 24);
            __destination[__index++] = (byte)(__itemByteSize1 >> 16);
            __destination[__index++] = (byte)(__itemByteSize1 >> 8);
            __destination[__index++] = (byte)__itemByteSize1;
            __rawBytes1.CopyTo(__destination, __index);
            __index += __rawBytes1.Length;
            // Terminating zero of the name: it is counted in __itemByteSize1 but is not part of
            // __rawBytes1.
            __destination[__index++] = 0;
            // Each flag takes four bytes, with its value in the last one. Unpacking treats any
            // nonzero byte as true.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(enable ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(discoverable ? 1 : 0);
            // High byte first, matching the decode.
            __destination[__index++] = (byte)(inactivityTimeout >> 8);
            __destination[__index++] = (byte)inactivityTimeout;
        }

        /// <summary>
        /// The header is not serialised, so a JSON round trip keeps whatever header the target
        /// already has.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
            return new JsonObject() {
                { "logicInputs", __ToJsonHelper1(logicInputs)},
                { "deviceName", deviceName},
                { "enable", enable},
                { "discoverable", discoverable},
                { "inactivityTimeout", inactivityTimeout}
            };
        }

        /// <summary>
        /// Leaves the header untouched and appends the decoded items to the existing logicInputs.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            __FromJsonHelper1(jvalue["logicInputs"], logicInputs);
            deviceName = ((string) jvalue["deviceName"]);
            enable = ((bool) jvalue["enable"]);
            discoverable = ((bool) jvalue["discoverable"]);
            inactivityTimeout = ((ushort) jvalue["inactivityTimeout"]);
        }

        private JsonNode __ToJsonHelper1(List<LogicSource> __member) {
            JsonArray items = new JsonArray();
            foreach (LogicSource item in __member) {
                items.Add(item.ToJson());
            }
            return items;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<LogicSource> __l) {
            // The cast requires a JSON array, and each element becomes a new LogicSource.
            foreach (JsonNode item in ((JsonArray) jvalue)) {
                LogicSource member = new LogicSource();
                member.FromJson(item);
                __l.Add(member);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for other implementers. Unlike the JSON form, the
        /// header takes part in the comparison.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            Configuration other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(other.hdr)) {
                return false;
            }
            if (!__CompareHelper1(logicInputs, other.logicInputs)) {
                return false;
            }
            if (deviceName != other.deviceName) {
                return false;
            }
            if (enable != other.enable) {
                return false;
            }
            if (discoverable != other.discoverable) {
                return false;
            }
            if (inactivityTimeout != other.inactivityTimeout) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Four bytes for the item count, plus the size each item reports.
        /// </summary>
        private int __MemberSizeHelper1(List<LogicSource> __member) {
            int size = 4;
            foreach (LogicSource item in __member) {
                size += item.WireByteSize;
            }
            return size;
        }

        /// <summary>
        /// Reads a big-endian item count and then decodes that many LogicSource items. It fails if
        /// fewer than 4 bytes remain, if the data runs out before the count is reached, or if an
        /// item fails. Items decoded before a failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList) {
            bool __ret = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __len = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                for (int __index = 0; __index < __len; ++__index) {
                    LogicSource __tempObject = new LogicSource();
                    // Running out of data before the declared count is reached is a failure, not
                    // an early end.
                    if (__currentIndex == __indexLimit) {
                        __ret = false;
                        break;
                    } else if (!__tempObject.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        __ret = false;
                        break;
                    }
                    __sequenceList.Add(__tempObject);
                }
                return __ret;
            }
            return false;
        }

        /// <summary>
        /// Writes the count big-endian and then each item in list order, the same order the unpack
        /// helper rebuilds.
        /// </summary>
        private void __PackHelper1(List<LogicSource> __member, byte[] __destination, ref int __index) {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)count;
            foreach (LogicSource item in __member) {
                item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Compares items pairwise in order, so the same items in a different order are not equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2) {
            using var e1 = __item1.GetEnumerator();
            using var e2 = __item2.GetEnumerator();
            while (e1.MoveNext()) {
                if (!e2.MoveNext() || !e1.Current.ValueEquals(e2.Current)) {
                    return false;
                }
            }
            // The second sequence must also be exhausted, so a longer second list fails.
            return !e2.MoveNext();
        }
    }
}
