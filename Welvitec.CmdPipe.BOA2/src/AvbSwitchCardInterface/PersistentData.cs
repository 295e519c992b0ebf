/*
 * Holds eight settings, one of them a nested SrpLeaveAllParams structure, and converts them to and
 * from a big-endian wire record and a JSON object. The record is a 4-byte total length, then the
 * fields in declaration order: a 4-byte unsigned value, two single bytes, three 4-byte signed
 * values, the nested structure packed by its own PackWireBytes, and a final 4-byte signed value.
 * UnpackWireBytes walks the same order with one shared cursor, hands that cursor to the nested
 * structure's UnpackWireBytes in the middle, and accepts a record that ends on any field boundary.
 * The nested instance is created once and filled in place by both unpacking and FromJson.
 */
using System;
using System.Transactions;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AvbSwitchCardInterface {
  /// BOA2::PoeAvbTpm::PersistentData(tm)
  ///
  public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private UInt32 avbPDelayThreshold;
        private byte avbPtpGrandmasterPriority1;
        private byte avbPtpGrandmasterPriority2;
        private Int32 avbSrpJoinTimeout;
        private Int32 avbSrpPeriodicTransTimeout;
        private Int32 avbSrpTransmitInterval;
        /// <summary>
        /// Readonly and exposed only through a getter, so callers and decoders change its contents
        /// rather than replacing the instance.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.SharedTypes.SrpLeaveAllParams avbSrpLeaveAllParameters;
        private Int32 avbSrpLeaveTimeout;
    public PersistentData() {
            this.avbPDelayThreshold = 0;
            this.avbPtpGrandmasterPriority1 = 0;
            this.avbPtpGrandmasterPriority2 = 0;
            this.avbSrpJoinTimeout = 0;
            this.avbSrpPeriodicTransTimeout = 0;
            this.avbSrpTransmitInterval = 0;
            this.avbSrpLeaveAllParameters = new Welvitec.CmdPipe.BOA2.SharedTypes.SrpLeaveAllParams();
            this.avbSrpLeaveTimeout = 0;
    }
        /// <remarks>
  /// P_Delay Response Threshold for 802.1AS frame propagation decision
  /// </remarks>
  
    public UInt32 AvbPDelayThreshold {
            get { return avbPDelayThreshold; }
            set { avbPDelayThreshold = value; }
        }
        /// <remarks>
  /// Grandmaster priority 1 used for BMCA when AVB_STACK_GRANDMASTER_ENABLE is true
  /// </remarks>
  
    public byte AvbPtpGrandmasterPriority1 {
            get { return avbPtpGrandmasterPriority1; }
            set { avbPtpGrandmasterPriority1 = value; }
        }
        /// <remarks>
  /// Grandmaster priority 2 used for BMCA when AVB_STACK_GRANDMASTER_ENABLE is true
  /// </remarks>
  
    public byte AvbPtpGrandmasterPriority2 {
            get { return avbPtpGrandmasterPriority2; }
            set { avbPtpGrandmasterPriority2 = value; }
        }

        public Int32 AvbSrpJoinTimeout {
            get { return avbSrpJoinTimeout; }
            set { avbSrpJoinTimeout = value; }
        }

        public Int32 AvbSrpPeriodicTransTimeout {
            get { return avbSrpPeriodicTransTimeout; }
            set { avbSrpPeriodicTransTimeout = value; }
        }

        public Int32 AvbSrpTransmitInterval {
            get { return avbSrpTransmitInterval; }
            set { avbSrpTransmitInterval = value; }
        }
        public Welvitec.CmdPipe.BOA2.SharedTypes.SrpLeaveAllParams AvbSrpLeaveAllParameters { get { return avbSrpLeaveAllParameters; } }

        public Int32 AvbSrpLeaveTimeout {
            get { return avbSrpLeaveTimeout; }
            set { avbSrpLeaveTimeout = value; }
        }

        /// <summary>
        /// Sums to 38: the header, the threshold, two priority bytes, three Int32 values, 12 for
        /// the nested structure and the final Int32. The nested structure's packed length must be
        /// 12 for the written header to match the bytes PackWireBytes emits.
        /// </summary>
        public int WireByteSize { get { return 4 + 4 + 1 + 1 + 4 + 4 + 4 + 12 + 4; } }
        public bool SizeIsConstant { get { return true; } }
        public System.Type ValueType() { return typeof(PersistentData); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index advances by the declared size, skipping any trailing bytes this
        /// layout does not know. On failure it stays put, though fields read before the failure
        /// keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            UInt32 __structSize = 0;
            bool ok = ((__currentIndex + 4) <= __indexLimit);
            if (ok) {
                __structSize = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                // The header must count more than its own 4 bytes and fit before the limit; the
                // sum is computed in long, so it cannot overflow.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit)) {
                    __indexLimit = __index + (int) __structSize;

                    if ((__currentIndex + 4) > __indexLimit) {
                        ok = (__currentIndex == __indexLimit);
                    } else {
                        this.avbPDelayThreshold = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                        // A single-byte field needs only one byte, so the test is whether any byte
                        // is left. Reaching the limit exactly here ends the record cleanly; for
                        // example, a header of 8 reads the threshold, reaches 8 and succeeds with
                        // only that field set.
                        if (__currentIndex >= __indexLimit) {
                            ok = (__currentIndex == __indexLimit);
                        } else {
                            this.avbPtpGrandmasterPriority1 = __wireBytes[__currentIndex++];
                            if (__currentIndex >= __indexLimit) {
                                ok = (__currentIndex == __indexLimit);
                            } else {
                                this.avbPtpGrandmasterPriority2 = __wireBytes[__currentIndex++];
                                if ((__currentIndex + 4) > __indexLimit) {
                                    ok = (__currentIndex == __indexLimit);
                                } else {
                                    // Shifting the first byte into bit 31 of an Int32 rebuilds
                                    // negative values from their two's-complement bytes; for
                                    // example, FF FF FF FE reads back as -2.
                                    this.avbSrpJoinTimeout = (((Int32) __wireBytes[__currentIndex++] << 24) | ((Int32) __wireBytes[__currentIndex++] << 16) | ((Int32) __wireBytes[__currentIndex++] << 8) | ((Int32) __wireBytes[__currentIndex++]));
                                    if ((__currentIndex + 4) > __indexLimit) {
                                        ok = (__currentIndex == __indexLimit);
                                    } else {
                                        this.avbSrpPeriodicTransTimeout = (((Int32) __wireBytes[__currentIndex++] << 24) | ((Int32) __wireBytes[__currentIndex++] << 16) | ((Int32) __wireBytes[__currentIndex++] << 8) | ((Int32) __wireBytes[__currentIndex++]));
                                        if ((__currentIndex + 4) > __indexLimit) {
                                            ok = (__currentIndex == __indexLimit);
                                        } else {
                                            this.avbSrpTransmitInterval = (((Int32) __wireBytes[__currentIndex++] << 24) | ((Int32) __wireBytes[__currentIndex++] << 16) | ((Int32) __wireBytes[__currentIndex++] << 8) | ((Int32) __wireBytes[__currentIndex++]));
                                            // A record that ends after the three Int32 values is
                                            // accepted with the nested structure and the leave
                                            // timeout unchanged, as with a header of 22 (4 + 4 + 1
                                            // + 1 + 4 + 4 + 4).
                                            if (__currentIndex == __indexLimit) {
                                                ok = true;
                                            } else if (!avbSrpLeaveAllParameters.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                                                ok = false;
                                            } else if ((__currentIndex + 4) > __indexLimit) {
                                                ok = (__currentIndex == __indexLimit);
                                            } else {
                                                this.avbSrpLeaveTimeout = (((Int32) __wireBytes[__currentIndex++] << 24) | ((Int32) __wireBytes[__currentIndex++] << 16) | ((Int32) __wireBytes[__currentIndex++] << 8) | ((Int32) __wireBytes[__currentIndex++]));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } else {
                    ok = false;
                }
            }
            if (ok) {
                // Skip any unknown, extra members in the wire format, as specified by structSize
                __index += (int) __structSize;
            }
            return ok;
        }

        /// <summary>
        /// Allocates WireByteSize bytes, which is 38, and packs into them. The nested structure
        /// must write exactly its counted 12 bytes for the array to end on the last field.
        /// </summary>
        public byte[] PackWireBytes() {
            UInt32 __structSize = (UInt32) WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, (int) __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes the whole record at __index and advances it, so the caller must leave at least
        /// WireByteSize bytes of room.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            UInt32 __structSize = (UInt32) WireByteSize;
            PackWireBytes(__destination, ref __index, (int) __structSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);
            __destination[__index++] = (byte) (avbPDelayThreshold >> 24);
            __destination[__index++] = (byte) (avbPDelayThreshold >> 16);
            __destination[__index++] = (byte) (avbPDelayThreshold >> 8);
            __destination[__index++] = (byte)  avbPDelayThreshold;
            __destination[__index++] = avbPtpGrandmasterPriority1;
            __destination[__index++] = avbPtpGrandmasterPriority2;
            // Int32 values are shifted arithmetically and the byte cast keeps only the low 8 bits.
            // So -2 is written as FF FF FF FE and round-trips through the reads above.
            __destination[__index++] = (byte) (avbSrpJoinTimeout >> 24);
            __destination[__index++] = (byte) (avbSrpJoinTimeout >> 16);
            __destination[__index++] = (byte) (avbSrpJoinTimeout >> 8);
            __destination[__index++] = (byte)  avbSrpJoinTimeout;
            __destination[__index++] = (byte) (avbSrpPeriodicTransTimeout >> 24);
            __destination[__index++] = (byte) (avbSrpPeriodicTransTimeout >> 16);
            __destination[__index++] = (byte) (avbSrpPeriodicTransTimeout >> 8);
            __destination[__index++] = (byte)  avbSrpPeriodicTransTimeout;
            __destination[__index++] = (byte) (avbSrpTransmitInterval >> 24);
            __destination[__index++] = (byte) (avbSrpTransmitInterval >> 16);
            __destination[__index++] = (byte) (avbSrpTransmitInterval >> 8);
            __destination[__index++] = (byte)  avbSrpTransmitInterval;
            // The nested structure writes its own bytes at the shared index and advances it, so
            // the final field follows wherever that structure ends.
            avbSrpLeaveAllParameters.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte) (avbSrpLeaveTimeout >> 24);
            __destination[__index++] = (byte) (avbSrpLeaveTimeout >> 16);
            __destination[__index++] = (byte) (avbSrpLeaveTimeout >> 8);
            __destination[__index++] = (byte)  avbSrpLeaveTimeout;
        }

        /// <summary>
        /// The nested structure appears as its own JSON node built by its ToJson, and the other
        /// values are written as JSON numbers.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject() {
                {"avbPDelayThreshold", avbPDelayThreshold},
                {"avbPtpGrandmasterPriority1", avbPtpGrandmasterPriority1},
                {"avbPtpGrandmasterPriority2", avbPtpGrandmasterPriority2},
                {"avbSrpJoinTimeout", avbSrpJoinTimeout},
                {"avbSrpPeriodicTransTimeout", avbSrpPeriodicTransTimeout},
                {"avbSrpTransmitInterval", avbSrpTransmitInterval},
                {"avbSrpLeaveAllParameters", avbSrpLeaveAllParameters.ToJson()},
                {"avbSrpLeaveTimeout", avbSrpLeaveTimeout}
            };
        }

        /// <summary>
        /// Every field that ToJson writes is read back. A missing key throws during the cast.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            this.AvbPDelayThreshold = (UInt32) jvalue["avbPDelayThreshold"];
            this.AvbPtpGrandmasterPriority1 = (byte) jvalue["avbPtpGrandmasterPriority1"];
            this.AvbPtpGrandmasterPriority2 = (byte) jvalue["avbPtpGrandmasterPriority2"];
            this.AvbSrpJoinTimeout = (int) jvalue["avbSrpJoinTimeout"];
            this.AvbSrpPeriodicTransTimeout = (int) jvalue["avbSrpPeriodicTransTimeout"];
            this.AvbSrpTransmitInterval = (int) jvalue["avbSrpTransmitInterval"];
            // Fills the existing nested instance in place instead of creating a new one.
            this.avbSrpLeaveAllParameters.FromJson(jvalue["avbSrpLeaveAllParameters"]);
            this.AvbSrpLeaveTimeout = (int) jvalue["avbSrpLeaveTimeout"];
        }

        /// <summary>
        /// The argument must be a PersistentData, because the cast throws InvalidCastException for
        /// any other type. The nested structure is compared by its own ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) return false;
            var __x = (PersistentData) __otherObj;
            if (avbPDelayThreshold != __x.avbPDelayThreshold) return false;
            if (avbPtpGrandmasterPriority1 != __x.avbPtpGrandmasterPriority1) return false;
            if (avbPtpGrandmasterPriority2 != __x.avbPtpGrandmasterPriority2) return false;
            if (avbSrpJoinTimeout != __x.avbSrpJoinTimeout) return false;
            if (avbSrpPeriodicTransTimeout != __x.avbSrpPeriodicTransTimeout) return false;
            if (avbSrpTransmitInterval != __x.avbSrpTransmitInterval) return false;
            if (!avbSrpLeaveAllParameters.ValueEquals(__x.avbSrpLeaveAllParameters)) return false;
            if (avbSrpLeaveTimeout != __x.avbSrpLeaveTimeout) return false;

            return true;
        }

  }
}
