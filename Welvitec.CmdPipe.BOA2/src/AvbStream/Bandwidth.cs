/*
 * Carries three 64-bit bandwidth figures for an AVB stream and converts them to and from a
 * big-endian wire record and a JSON object. The record is a 4-byte total length followed by
 * payload, srp and actual as 8-byte unsigned values, 28 bytes in all. UnpackWireBytes reads the
 * fields in that order, stops cleanly when the record ends on a field boundary, and skips any
 * bytes past the last known field. PackWireBytes writes the full 28-byte form. ToJson and FromJson
 * use the keys payload, srp and actual as JSON numbers, and ValueEquals compares all three.
 */
using System;
using System.Transactions;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AvbStream {
  /// BOA2::Avb::Bandwidth
  /// <remarks>
  /// Structure to describe the bandwidth of an AVB Stream.
  /// </remarks>
  public sealed class Bandwidth : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        /// <remarks>
  /// Actual bandwidth being sent from the Inputs in bps
  /// </remarks>
  
    private UInt64 payload;
        /// <remarks>
  /// Requested bandwidth to be reserved by the network in bps.
  /// </remarks>
  
    private UInt64 srp;
        /// <remarks>
  /// Network actual bandwidth reservation in bps (may not reach requested value).
  /// </remarks>
  
    private UInt64 actual;
    /// <summary>
    /// All three start at 0. On a fresh instance, that is also the value a field keeps after
    /// decoding a record too short to contain it.
    /// </summary>
    public Bandwidth() {
            this.payload = 0;
            this.srp = 0;
            this.actual = 0;
    }
        /// <remarks>
  /// Actual bandwidth being sent from the Inputs in bps
  /// </remarks>
  
    public UInt64 Payload {
            get { return payload; }
            set { payload = value; }
        }
        /// <remarks>
  /// Requested bandwidth to be reserved by the network in bps.
  /// </remarks>
  
    public UInt64 Srp {
            get { return srp; }
            set { srp = value; }
        }
        /// <remarks>
  /// Network actual bandwidth reservation in bps (may not reach requested value).
  /// </remarks>
  
    public UInt64 Actual {
            get { return actual; }
            set { actual = value; }
        }

        /// <summary>
        /// The header plus three 8-byte values. PackWireBytes also writes this sum into the header.
        /// </summary>
        public int WireByteSize { get { return 4 + 8 + 8 + 8; } }
        public bool SizeIsConstant { get { return true; } }
        public System.Type ValueType() { return typeof(Bandwidth); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves past the whole record by its declared size, even when that
        /// exceeds 28, so records with added trailing fields are still read and the cursor lands on
        /// the next item. On failure __index is unchanged, but fields already decoded keep their
        /// new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            UInt32 __structSize = 0;
            bool ok = ((__currentIndex + 4) <= __indexLimit);
            if (ok) {
                __structSize = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                // The header must count more than its own 4 bytes and fit before __indexLimit. The
                // sum is computed in long, so a large header value cannot overflow the test.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit)) {
                    __indexLimit = __index + (int) __structSize;

                    // For a header of 12, only payload fits: the cursor reaches 12, the srp check
                    // fails, and 12 == 12 makes the result true with srp and actual untouched. A
                    // header of 10 fails right here, because 4 + 8 exceeds 10 while 6 bytes are
                    // still left.
                    if ((__currentIndex + 8) > __indexLimit) {
                        ok = (__currentIndex == __indexLimit);
                    } else {
                        // Each byte is widened to UInt64 before shifting. A shift of an int by 32
                        // or more uses only the low five bits of the count, so without the
                        // widening the high four bytes would not land in place.
                        this.payload = (((UInt64) __wireBytes[__currentIndex++] << 56) | ((UInt64) __wireBytes[__currentIndex++] << 48) | ((UInt64) __wireBytes[__currentIndex++] << 40) | ((UInt64) __wireBytes[__currentIndex++] << 32) | ((UInt64) __wireBytes[__currentIndex++] << 24) | ((UInt64) __wireBytes[__currentIndex++] << 16) | ((UInt64) __wireBytes[__currentIndex++] << 8) | ((UInt64) __wireBytes[__currentIndex++]));
                        if ((__currentIndex + 8) > __indexLimit) {
                            ok = (__currentIndex == __indexLimit);
                        } else {
                            this.srp = (((UInt64) __wireBytes[__currentIndex++] << 56) | ((UInt64) __wireBytes[__currentIndex++] << 48) | ((UInt64) __wireBytes[__currentIndex++] << 40) | ((UInt64) __wireBytes[__currentIndex++] << 32) | ((UInt64) __wireBytes[__currentIndex++] << 24) | ((UInt64) __wireBytes[__currentIndex++] << 16) | ((UInt64) __wireBytes[__currentIndex++] << 8) | ((UInt64) __wireBytes[__currentIndex++]));
                            if ((__currentIndex + 8) > __indexLimit) {
                                ok = (__currentIndex == __indexLimit);
                            } else {
                                this.actual = (((UInt64) __wireBytes[__currentIndex++] << 56) | ((UInt64) __wireBytes[__currentIndex++] << 48) | ((UInt64) __wireBytes[__currentIndex++] << 40) | ((UInt64) __wireBytes[__currentIndex++] << 32) | ((UInt64) __wireBytes[__currentIndex++] << 24) | ((UInt64) __wireBytes[__currentIndex++] << 16) | ((UInt64) __wireBytes[__currentIndex++] << 8) | ((UInt64) __wireBytes[__currentIndex++]));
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
        /// Allocates exactly WireByteSize bytes, so the returned array holds one record and nothing
        /// else.
        /// </summary>
        public byte[] PackWireBytes() {
            UInt32 __structSize = (UInt32) WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, (int) __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes 28 bytes at __index and advances it by that amount, so the caller must leave that
        /// much room.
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
            // Most significant byte first for each 64-bit value, matching the shifts used when
            // reading.
            __destination[__index++] = (byte) (payload >> 56);
            __destination[__index++] = (byte) (payload >> 48);
            __destination[__index++] = (byte) (payload >> 40);
            __destination[__index++] = (byte) (payload >> 32);
            __destination[__index++] = (byte) (payload >> 24);
            __destination[__index++] = (byte) (payload >> 16);
            __destination[__index++] = (byte) (payload >> 8);
            __destination[__index++] = (byte)  payload;
            __destination[__index++] = (byte) (srp >> 56);
            __destination[__index++] = (byte) (srp >> 48);
            __destination[__index++] = (byte) (srp >> 40);
            __destination[__index++] = (byte) (srp >> 32);
            __destination[__index++] = (byte) (srp >> 24);
            __destination[__index++] = (byte) (srp >> 16);
            __destination[__index++] = (byte) (srp >> 8);
            __destination[__index++] = (byte)  srp;
            __destination[__index++] = (byte) (actual >> 56);
            __destination[__index++] = (byte) (actual >> 48);
            __destination[__index++] = (byte) (actual >> 40);
            __destination[__index++] = (byte) (actual >> 32);
            __destination[__index++] = (byte) (actual >> 24);
            __destination[__index++] = (byte) (actual >> 16);
            __destination[__index++] = (byte) (actual >> 8);
            __destination[__index++] = (byte)  actual;
        }

        public JsonNode ToJson() {
            return new JsonObject() {
                {"payload", payload},
                {"srp", srp},
                {"actual", actual}
            };
        }

        /// <summary>
        /// The explicit UInt64 conversions throw when a key is missing.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            this.Payload = (UInt64) jvalue["payload"];
            this.Srp = (UInt64) jvalue["srp"];
            this.Actual = (UInt64) jvalue["actual"];
        }

        /// <summary>
        /// The argument must be a Bandwidth, because the cast throws InvalidCastException for any
        /// other type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) return false;
            var __x = (Bandwidth) __otherObj;
            if (payload != __x.payload) return false;
            if (srp != __x.srp) return false;
            if (actual != __x.actual) return false;

            return true;
        }

  }
}
