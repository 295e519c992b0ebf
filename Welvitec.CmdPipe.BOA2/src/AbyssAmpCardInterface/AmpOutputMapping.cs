/*
 * Describes one amplifier output assignment as four unsigned numbers and an invert flag, and
 * converts it to and from a fixed 24-byte big-endian wire record and a JSON object. The record is
 * a 4-byte total size followed by five 4-byte fields, with the flag taking a whole field. AmpModel
 * packs and unpacks a list of these records inside its own layout. ValueEquals compares every
 * field and is what AmpModel uses to compare mapping lists.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    // The AmpOutputMapping struct is the modeling of a specific amplifier output.
    public sealed class AmpOutputMapping : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        #region Fields

        private uint blockChannel;
        private uint audioInput;
        private uint ampOutput;
        /// <summary>
        /// Carried on the wire as a full 4-byte field so every member stays four bytes wide.
        /// </summary>
        private bool ampOutputInvert;
        private uint secondaryMonitor;
        #endregion


        #region Constructors

        /// <summary>
        /// All numbers start at zero and the invert flag at false.
        /// </summary>
        public AmpOutputMapping() // Instantiate a default structure.
        {
            this.blockChannel = 0;
            this.audioInput = 0;
            this.ampOutput = 0;
            this.ampOutputInvert = false;
            this.secondaryMonitor = 0;
        }
        #endregion

        #region Properties

        public uint BlockChannel
        {
            get
            {
                return this.blockChannel;
            }
            set
            {
                this.blockChannel = value;
            }
        }
        public uint AudioInput
        {
            get
            {
                return this.audioInput;
            }
            set
            {
                this.audioInput = value;
            }
        }
        public uint AmpOutput
        {
            get
            {
                return this.ampOutput;
            }
            set
            {
                this.ampOutput = value;
            }
        }
        public bool AmpOutputInvert
        {
            get
            {
                return this.ampOutputInvert;
            }
            set
            {
                this.ampOutputInvert = value;
            }
        }
        public uint SecondaryMonitor
        {
            get
            {
                return this.secondaryMonitor;
            }
            set
            {
                this.secondaryMonitor = value;
            }
        }
        #endregion

        #region Methods

        // Declare wireByteSize for marshaling the struct.
        public int WireByteSize
        {
            // Always 24: a 4-byte size header plus five 4-byte fields, including the padded
            // boolean.
            get
            {
                // Add up for each element. 
                int wireSize = 24;
                return wireSize;
            }
        }

        // SizeIsConstant is true if it can be proven that the sizes of the elements is constant.
        public bool SizeIsConstant
        {
            // True because no member varies in length, unlike AmpModel with its mapping list.
            get
            {
                return true;
            }
        }

        // ValueType returns a type of the structure.  This is for the enumeration of types for encoding discovered types.
        public Type ValueType()
        {
            return typeof(AmpOutputMapping);
        }

        // This method returns an Object of the struct as C# requires it for polymorthism.  
        // This means that there is no need to cast to an AmpOutputMapping.
        public object AsValue()
        {
            return this;
        }

        // This method reads a byte buffer into this struct.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Decodes from offset 0 with the array length as the limit.
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        // This method reads a byte buffer at a possibly differing starting position.
        // A struct that ends exactly at the limit before all elements are read is accepted.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Only this local index moves while reading; the caller's index changes once, on
            // success.
            int currentIndex = __index;
            int structSize = 0;
            bool valid = false;

            if (currentIndex + 4 <= __indexLimit)
            {
                // The header is the record's total length including itself, assembled most
                // significant byte first; a packed record always carries 24 here.
                structSize =
                    (__wireBytes[currentIndex++] << 24) |
                    (__wireBytes[currentIndex++] << 16) |
                    (__wireBytes[currentIndex++] << 8) |
                    (__wireBytes[currentIndex++]);
                do
                {
                    // Rejects a header too small to hold a field or one that would end past the
                    // caller's limit, leaving every field untouched.
                    if (structSize <= 4 || __index + structSize > __indexLimit)
                    {
                        break;
                    }
                    // Reads are now bounded by the record's own declared end, which keeps
                    // AmpModel's sequence decoding from running into the next record.
                    __indexLimit = __index + structSize;
                    // Each guard accepts a record that stops exactly at a field boundary and
                    // leaves the remaining fields as they were. Example: a header of 16 sets
                    // blockChannel, audioInput and ampOutput only.
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.blockChannel = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.audioInput = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.ampOutput = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    // Any non-zero byte among the four makes the flag true, so 00 00 00 01 and 01
                    // 00 00 00 both decode as true.
                    this.ampOutputInvert = ((__wireBytes[currentIndex] != 0) ||
                                            (__wireBytes[currentIndex + 1] != 0) ||
                                            (__wireBytes[currentIndex + 2] != 0) ||
                                            (__wireBytes[currentIndex + 3] != 0));
                    // The flag bytes are read by offset without moving the index, so it is
                    // advanced past all four here.
                    currentIndex += 4;
                    if (currentIndex + 4 > __indexLimit)
                    {
                        valid = currentIndex == __indexLimit;
                        break;
                    }
                    this.secondaryMonitor = ((UInt32)__wireBytes[currentIndex++] << 24) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 16) |
                                    (((UInt32)__wireBytes[currentIndex++]) << 8) |
                                    (__wireBytes[currentIndex++]);
                    // All five fields were read; a header larger than 24 still succeeds, and the
                    // surplus is skipped when the index advances by structSize.
                    valid = true;
                } while (false);
            }
            if (valid)
            {
                // Advancing by the declared size lets AmpModel read the next mapping from the
                // right place.
                __index += structSize;
            }
            return valid;
        }

        // This method serializes a struct into a byte buffer for transmission.
        public byte[] PackWireBytes()
        {
            // Allocates exactly 24 bytes and packs into them from offset 0.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            int index = 0;
            PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        // This method serializes a struct into a byte buffer for transmission.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // AmpModel calls this for each mapping; the destination must have 24 bytes free from
            // __index, or the array write throws.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /* Use this method to serialize with an index and a wire size.  This is
         * used when testing for constant encoding so that we aren't computing 
         * the length of each struct in the description.
        */
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The header and integers are written most significant byte first, the layout
            // UnpackWireBytes reads.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(this.blockChannel >> 24);
            __destination[__index++] = (byte)(this.blockChannel >> 16);
            __destination[__index++] = (byte)(this.blockChannel >> 8);
            __destination[__index++] = (byte)(this.blockChannel);
            __destination[__index++] = (byte)(this.audioInput >> 24);
            __destination[__index++] = (byte)(this.audioInput >> 16);
            __destination[__index++] = (byte)(this.audioInput >> 8);
            __destination[__index++] = (byte)(this.audioInput);
            __destination[__index++] = (byte)(this.ampOutput >> 24);
            __destination[__index++] = (byte)(this.ampOutput >> 16);
            __destination[__index++] = (byte)(this.ampOutput >> 8);
            __destination[__index++] = (byte)(this.ampOutput);
            // The flag is padded to four bytes with its value in the last one: 00 00 00 01 for
            // true, all zero for false.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(this.ampOutputInvert ? 1 : 0);
            __destination[__index++] = (byte)(this.secondaryMonitor >> 24);
            __destination[__index++] = (byte)(this.secondaryMonitor >> 16);
            __destination[__index++] = (byte)(this.secondaryMonitor >> 8);
            __destination[__index++] = (byte)(this.secondaryMonitor);
        }

        // This handles encoding to a Json Stream.
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // Members are written under their field names, with the flag as a JSON boolean.
            var jvalue = new System.Text.Json.Nodes.JsonObject {
                {"blockChannel", blockChannel},
                {"audioInput", audioInput},
                {"ampOutput", ampOutput},
                {"ampOutputInvert", ampOutputInvert},
                {"secondaryMonitor", secondaryMonitor}
            };
            return jvalue;
        }

        // This handles decoding from a Json Stream.
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Each key is read unconditionally and converted to its member's type; the keys mirror
            // those ToJson writes.
            blockChannel = (UInt32)jvalue["blockChannel"];
            audioInput = (UInt32)jvalue["audioInput"];
            ampOutput = (UInt32)jvalue["ampOutput"];
            ampOutputInvert = (bool)jvalue["ampOutputInvert"];
            secondaryMonitor = (UInt32)jvalue["secondaryMonitor"];
        }

        // This handles compairing for mutual agreement for an IBAAttribute.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument compares unequal.
            if (__otherObj == null)
                return false;
            // The explicit cast throws InvalidCastException if the argument is not an
            // AmpOutputMapping.
            AmpOutputMapping __other = (AmpOutputMapping)__otherObj;

            if (this.blockChannel != __other.blockChannel)
            {
                return false;
            }
            if (this.audioInput != __other.audioInput)
            {
                return false;
            }
            if (this.ampOutput != __other.ampOutput)
            {
                return false;
            }
            if (this.ampOutputInvert != __other.ampOutputInvert)
            {
                return false;
            }
            if (this.secondaryMonitor != __other.secondaryMonitor)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
