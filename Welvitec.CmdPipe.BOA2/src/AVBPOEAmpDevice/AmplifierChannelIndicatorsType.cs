/*
 * Holds one amplifier channel's clip and protection indicator values and converts them to and from
 * a big-endian wire record and a JSON object. The wire record is a 4-byte total length followed by
 * each enum as a 4-byte value, 12 bytes in all. PackWireBytes writes that record, and
 * UnpackWireBytes reads it back, accepting records that end early on a field boundary or carry
 * extra trailing bytes. ToJson and FromJson exchange the enum names under the keys clip and
 * protect, and ValueEquals compares both fields.
 */
using System;
using System.Transactions;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice {
  /// BOA2::Md2820::Amplifier::AmplifierChannelIndicatorsType(tm)
  public sealed class AmplifierChannelIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private ClipValue clip;
        private ProtectionValue protect;
    public AmplifierChannelIndicatorsType() {
            // Both indicators start at their INVALID members. Unpacking a record that stops before
            // a field leaves that field at whatever value it held before.
            this.clip = ClipValue.INVALID_CLIPVALUE;
            this.protect = ProtectionValue.INVALID_PROTECTIONVALUE;
    }
        public ClipValue Clip {
            get { return clip; }
            set { clip = value; }
        }
        public ProtectionValue Protect {
            get { return protect; }
            set { protect = value; }
        }

        /// <summary>
        /// The 4-byte length header plus two 4-byte enum values. PackWireBytes writes this number
        /// as the header, so it must grow with any added field.
        /// </summary>
        public int WireByteSize { get { return 4 + 4 + 4; } }
        public bool SizeIsConstant { get { return true; } }
        public System.Type ValueType() { return typeof(AmplifierChannelIndicatorsType); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads from __index up to __indexLimit. On success it moves __index past the whole record
        /// by its declared size, so a caller can read the next item from the same buffer; on
        /// failure __index stays unchanged. The header must count more than its own 4 bytes and fit
        /// before the limit, and that sum is computed in long because int plus UInt32 widens.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            UInt32 __structSize = 0;
            bool ok = ((__currentIndex + 4) <= __indexLimit);
            if (ok) {
                __structSize = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit)) {
                    // From here on the limit is this record's own end, so no field is read from
                    // bytes that belong to a following item.
                    __indexLimit = __index + (int) __structSize;

                    if ((__currentIndex + 4) > __indexLimit) {
                        ok = (__currentIndex == __indexLimit);
                    } else {
                        this.clip = (ClipValue) (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                        if ((__currentIndex + 4) > __indexLimit) {
                            // Too few bytes for the next field is accepted only when none are
                            // left. For example, a header of 8 reads clip, reaches 8 == 8 and
                            // succeeds with protect unchanged, while a header of 10 fails here
                            // because 8 + 4 exceeds 10 with 2 bytes still left.
                            ok = (__currentIndex == __indexLimit);
                        } else {
                            this.protect = (ProtectionValue) (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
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

        public byte[] PackWireBytes() {
            UInt32 __structSize = (UInt32) WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, (int) __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes the record at __index and advances it by WireByteSize. The destination must have
        /// that many bytes free from __index, or an IndexOutOfRangeException is thrown partway
        /// through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            UInt32 __structSize = (UInt32) WireByteSize;
            PackWireBytes(__destination, ref __index, (int) __structSize);
        }

        /// <summary>
        /// Most significant byte first, matching the shifts UnpackWireBytes uses to rebuild each
        /// value.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);
            __destination[__index++] = (byte) ((UInt32) clip >> 24);
            __destination[__index++] = (byte) ((UInt32) clip >> 16);
            __destination[__index++] = (byte) ((UInt32) clip >> 8);
            __destination[__index++] = (byte)  (UInt32) clip;
            __destination[__index++] = (byte) ((UInt32) protect >> 24);
            __destination[__index++] = (byte) ((UInt32) protect >> 16);
            __destination[__index++] = (byte) ((UInt32) protect >> 8);
            __destination[__index++] = (byte)  (UInt32) protect;
        }

        public JsonNode ToJson() {
            return new JsonObject() {
                {"clip", clip.ToString()},
                {"protect", protect.ToString()}
            };
        }

        /// <summary>
        /// Enum.Parse accepts the member names ToJson writes, and also the plain numbers that
        /// ToString yields for values with no named member. A missing key throws on the null node.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            this.Clip = (ClipValue) Enum.Parse(typeof(ClipValue), jvalue["clip"].ToString());
            this.Protect = (ProtectionValue) Enum.Parse(typeof(ProtectionValue), jvalue["protect"].ToString());
        }

        /// <summary>
        /// The argument must be an AmplifierChannelIndicatorsType, because the cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) return false;
            var __x = (AmplifierChannelIndicatorsType) __otherObj;
            if (clip != __x.clip) return false;
            if (protect != __x.protect) return false;

            return true;
        }

  }
}
