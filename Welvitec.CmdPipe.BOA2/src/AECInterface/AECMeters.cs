/*
 * Holds one snapshot of echo-canceller and gain-control meter readings, made of eleven floats and
 * two flags. It converts that snapshot to and from a 56-byte wire record and a flat JSON object. A
 * record starts with a 4-byte big-endian length that counts its own bytes, then holds the fields
 * in declaration order, each in a 4-byte slot. Unpacking overwrites this instance in place and
 * accepts a shorter record that stops on a field boundary. Packing writes all 56 bytes, and
 * ValueEquals compares the two instances field by field.
 */
using System;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AECInterface
{
    /// <summary>
    /// Implements the three interfaces shared by wire records in this namespace. The wire methods,
    /// the JSON methods and ValueEquals each walk the same thirteen fields, so a new field needs
    /// matching code in every one of them.
    /// </summary>
    public sealed class AECMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The declaration order of these fields is also their order on the wire in PackWireBytes
        /// and UnpackWireBytes, and their key order in ToJson. A field moved here must be moved in
        /// all three places, and WireByteSize must change if a field is added or removed.
        /// </summary>
        private float aecEchoReturnLoss;
        private float aecEchoReturnLossEnhancement;
        private float aecAdaptiveFilterOutputLevel;
        private float aecNonLinearProcessingOutputLevel;
        private float aecNoiseReductionOutputLevel;
        private float aecInputLevel;
        private float aecReferenceLevel;
        private float agcGain;
        private float agcInputLevel;
        private float agcNoiseFloor;
        private float agcSignalNoiseRatio;
        /// <summary>
        /// Each of the two flags takes a full 4-byte slot on the wire rather than one byte, so
        /// together they account for 8 of the 56 bytes.
        /// </summary>
        private bool agcLimiterActive;
        private bool agcActive;
        /// <summary>
        /// Every field is zeroed explicitly. On a fresh instance, these zeros are what a short
        /// record leaves in the fields it does not carry, because UnpackWireBytes writes only the
        /// fields it actually reads.
        /// </summary>
        public AECMeters()
        {
            this.aecEchoReturnLoss = 0f;
            this.aecEchoReturnLossEnhancement = 0f;
            this.aecAdaptiveFilterOutputLevel = 0f;
            this.aecNonLinearProcessingOutputLevel = 0f;
            this.aecNoiseReductionOutputLevel = 0f;
            this.aecInputLevel = 0f;
            this.aecReferenceLevel = 0f;
            this.agcGain = 0f;
            this.agcInputLevel = 0f;
            this.agcNoiseFloor = 0f;
            this.agcSignalNoiseRatio = 0f;
            this.agcLimiterActive = false;
            this.agcActive = false;
        }
        /// <summary>
        /// Each property reads and writes its field directly with no range check. Any float can be
        /// set, including NaN or infinities, and PackWireBytes emits its bits unchanged.
        /// </summary>
        public float AecEchoReturnLoss
        {
            get
            {
                return this.aecEchoReturnLoss;
            }
            set
            {
                this.aecEchoReturnLoss = value;
            }
        }
        public float AecEchoReturnLossEnhancement
        {
            get
            {
                return this.aecEchoReturnLossEnhancement;
            }
            set
            {
                this.aecEchoReturnLossEnhancement = value;
            }
        }
        public float AecAdaptiveFilterOutputLevel
        {
            get
            {
                return this.aecAdaptiveFilterOutputLevel;
            }
            set
            {
                this.aecAdaptiveFilterOutputLevel = value;
            }
        }
        public float AecNonLinearProcessingOutputLevel
        {
            get
            {
                return this.aecNonLinearProcessingOutputLevel;
            }
            set
            {
                this.aecNonLinearProcessingOutputLevel = value;
            }
        }
        public float AecNoiseReductionOutputLevel
        {
            get
            {
                return this.aecNoiseReductionOutputLevel;
            }
            set
            {
                this.aecNoiseReductionOutputLevel = value;
            }
        }
        public float AecInputLevel
        {
            get
            {
                return this.aecInputLevel;
            }
            set
            {
                this.aecInputLevel = value;
            }
        }
        public float AecReferenceLevel
        {
            get
            {
                return this.aecReferenceLevel;
            }
            set
            {
                this.aecReferenceLevel = value;
            }
        }
        public float AgcGain
        {
            get
            {
                return this.agcGain;
            }
            set
            {
                this.agcGain = value;
            }
        }
        public float AgcInputLevel
        {
            get
            {
                return this.agcInputLevel;
            }
            set
            {
                this.agcInputLevel = value;
            }
        }
        public float AgcNoiseFloor
        {
            get
            {
                return this.agcNoiseFloor;
            }
            set
            {
                this.agcNoiseFloor = value;
            }
        }
        public float AgcSignalNoiseRatio
        {
            get
            {
                return this.agcSignalNoiseRatio;
            }
            set
            {
                this.agcSignalNoiseRatio = value;
            }
        }
        public bool AgcLimiterActive
        {
            get
            {
                return this.agcLimiterActive;
            }
            set
            {
                this.agcLimiterActive = value;
            }
        }
        public bool AgcActive
        {
            get
            {
                return this.agcActive;
            }
            set
            {
                this.agcActive = value;
            }
        }
        /// <summary>
        /// The size is 4 length bytes, plus 11 floats at 4 bytes each, plus 2 flags at 4 bytes
        /// each: 4 + 44 + 8 = 56. It must match the number of bytes the private PackWireBytes
        /// writes, or the allocated buffer will be too small or end in unused zeros.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 56;
            }
        }
        /// <summary>
        /// Every member has a fixed width, and there is no list or string, so the record length
        /// never depends on content.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        ///<summary> Returns a Reflection.Type for struct (class) of this field.</summary>
        public Type ValueType()
        {
            return typeof(AECMeters);
        }
        ///<summary>  Returns a C# Object boxed. </summary>
        public object AsValue()
        {
            // Returns this same instance, not a copy, so changes made through the returned object
            // show up here.
            return this;
        }
        /// Reads type value from given array of bytes. </summary>
        /// <param name="__wireBytes">Encoded byte array of desired type.</value>
        /// <returns>True for success, else false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Starts at offset 0 and uses the whole array length as the upper bound. A record that
            // declares fewer bytes than the array holds still succeeds, and the extra bytes are
            // ignored.
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>Reads type value from given array of bytes starting from destinated index and NOT beyond indexLimit. </summary>
        /// <param name="__wireBytes">Encoded byte array of desired type.</value>
        /// <param name="__index">Specified index of source byte.</value>
        /// <param name="__indexLimit">Maximum ranged index access of source byte.</value>
        /// <returns>True for success, else false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // currentIndex walks the bytes while __index stays at the record start until success,
            // so a failed call leaves the caller's position unchanged.
            int currentIndex = __index;
            int structSize = 0;
            // result starts true and is changed only by the branches where a field no longer fits.
            // A record that reaches the last field keeps it true.
            bool result = true;
            // If there is no room for the 4-byte length prefix, nothing is read and the call
            // fails.
            if ((currentIndex + 4) <= __indexLimit)
            {
                // Assembles the length most significant byte first. A byte shifted left by 24
                // becomes an int, so a first byte of 0x80 or more yields a negative size, which
                // the next check rejects.
                structSize = (__wireBytes[currentIndex++] << 24) | (__wireBytes[currentIndex++] << 16) | (__wireBytes[currentIndex++] << 8) | __wireBytes[currentIndex++];
                // The length counts its own 4 bytes, so a value of 4 or less means there are no
                // fields. A length that runs past the caller's limit means the buffer is
                // truncated. Both cases return false at once, with no field touched.
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    return false;
                }
                // From here on, reads are bounded by the declared length rather than the caller's
                // limit, so bytes belonging to a following record are never consumed. For example,
                // __index 10 with a length of 56 gives a limit of 66.
                __indexLimit = __index + structSize;
                // Each nested level reads one 4-byte field only if the field fits before the
                // limit. Otherwise the call succeeds only if the record ends exactly at
                // currentIndex.
                if ((currentIndex + 4) <= __indexLimit)
                {
                    // The four wire bytes are reversed before BitConverter.ToSingle. On a
                    // little-endian host, this makes the first wire byte the float's most
                    // significant byte. The same pattern repeats for each float below.
                    this.aecEchoReturnLoss = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                    currentIndex += 4;
                    if ((currentIndex + 4) <= __indexLimit)
                    {
                        this.aecEchoReturnLossEnhancement = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                        currentIndex += 4;
                        if ((currentIndex + 4) <= __indexLimit)
                        {
                            this.aecAdaptiveFilterOutputLevel = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                            currentIndex += 4;
                            if ((currentIndex + 4) <= __indexLimit)
                            {
                                this.aecNonLinearProcessingOutputLevel = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                currentIndex += 4;
                                if ((currentIndex + 4) <= __indexLimit)
                                {
                                    this.aecNoiseReductionOutputLevel = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                    currentIndex += 4;
                                    if ((currentIndex + 4) <= __indexLimit)
                                    {
                                        this.aecInputLevel = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                        currentIndex += 4;
                                        if ((currentIndex + 4) <= __indexLimit)
                                        {
                                            this.aecReferenceLevel = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                            currentIndex += 4;
                                            if ((currentIndex + 4) <= __indexLimit)
                                            {
                                                // The gain-control group starts at byte offset 32
                                                // from the record start. The seven echo-canceller
                                                // floats occupy offsets 4 through 31.
                                                this.agcGain = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                                currentIndex += 4;
                                                if ((currentIndex + 4) <= __indexLimit)
                                                {
                                                    this.agcInputLevel = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                                    currentIndex += 4;
                                                    if ((currentIndex + 4) <= __indexLimit)
                                                    {
                                                        this.agcNoiseFloor = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                                        currentIndex += 4;
                                                        if ((currentIndex + 4) <= __indexLimit)
                                                        {
                                                            this.agcSignalNoiseRatio = BitConverter.ToSingle(new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] }, 0);
                                                            currentIndex += 4;
                                                            if ((currentIndex + 4) <= __indexLimit)
                                                            {
                                                                // A flag reads as true if any of its four bytes is
                                                                // nonzero, so both 00 00 00 01 and 01 00 00 00 read
                                                                // as true. The packer only ever writes the 1 in the
                                                                // last byte.
                                                                this.agcLimiterActive = ((__wireBytes[currentIndex + 0] != 0) || (__wireBytes[currentIndex + 1] != 0) || (__wireBytes[currentIndex + 2] != 0) || (__wireBytes[currentIndex + 3] != 0));
                                                                currentIndex += 4;
                                                                if ((currentIndex + 4) <= __indexLimit)
                                                                {
                                                                    // agcActive occupies offsets 52 to 55, the last four
                                                                    // bytes of a 56-byte record. If the declared length
                                                                    // is larger, say 60, all thirteen fields are read,
                                                                    // result stays true, and the final four bytes are
                                                                    // skipped.
                                                                    this.agcActive = ((__wireBytes[currentIndex + 0] != 0) || (__wireBytes[currentIndex + 1] != 0) || (__wireBytes[currentIndex + 2] != 0) || (__wireBytes[currentIndex + 3] != 0));
                                                                    currentIndex += 4;
                                                                }
                                                                else
                                                                {
                                                                    // A record may end early only on a field boundary. A
                                                                    // length of 52 stops here with currentIndex equal to
                                                                    // the limit, so the call succeeds and agcActive
                                                                    // keeps its previous value.
                                                                    result = (currentIndex == __indexLimit);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                result = (currentIndex == __indexLimit);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            result = (currentIndex == __indexLimit);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        result = (currentIndex == __indexLimit);
                                                    }
                                                }
                                                else
                                                {
                                                    result = (currentIndex == __indexLimit);
                                                }
                                            }
                                            else
                                            {
                                                result = (currentIndex == __indexLimit);
                                            }
                                        }
                                        else
                                        {
                                            result = (currentIndex == __indexLimit);
                                        }
                                    }
                                    else
                                    {
                                        result = (currentIndex == __indexLimit);
                                    }
                                }
                                else
                                {
                                    result = (currentIndex == __indexLimit);
                                }
                            }
                            else
                            {
                                result = (currentIndex == __indexLimit);
                            }
                        }
                        else
                        {
                            // A length of 14 reads the first two floats and arrives here with
                            // currentIndex 12 past the start and a limit 14 past it. result is
                            // therefore false, yet the two floats already read stay written.
                            result = (currentIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        result = (currentIndex == __indexLimit);
                    }
                }
                else
                {
                    // A length of 5 to 7 lands here: the prefix is consumed, but no whole float
                    // fits, and currentIndex 4 differs from the limit, so the call fails.
                    result = (currentIndex == __indexLimit);
                }
            }
            else
            {
                // The buffer is too short to hold even the length prefix.
                result = false;
            }
            if (result == true)
            {
                // The caller is advanced by the declared length, not by the bytes actually read,
                // which is how trailing bytes in a longer record get skipped.
                __index = __index + structSize;
            }
            return result;
        }
        /// <summary>Stores value of type into wire-byte array.</summary>
        /// <returns>Byte array of origin value type.</returns>
        public byte[] PackWireBytes()
        {
            // The array is sized from WireByteSize, so the private overload fills it exactly from
            // index 0 to 56.
            int structSize = WireByteSize;
            byte[] result = new byte[structSize];
            int index = 0;
            PackWireBytes(result, ref index, structSize);
            return result;
        }
        /// <summary >Stores destinated value type into a given target buffer array.</parameter>
        /// <param name="__destination">Stoarge array to output data.</summary>
        /// <param name="__index">Starting array index for the output.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Writes into the caller's buffer, which must have at least 56 bytes free from
            // __index. Otherwise an IndexOutOfRangeException is thrown after a partial write. On
            // success, __index ends 56 past where it started.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        ///<summary> Stores destinated value type into a given target buffer array.</summary>
        /// <param name="__destination">Stoarge array to output data.</summary>
        /// <param name="__index">Starting array index for the output.</param>
        /// <param name="__structSize">Size of this structure.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The length prefix is written most significant byte first, mirroring the decode in
            // UnpackWireBytes. The value comes from the parameter, which both public paths set to
            // WireByteSize.
            __destination[__index++] = ((byte) (__structSize >> 24));
            __destination[__index++] = ((byte) (__structSize >> 16));
            __destination[__index++] = ((byte) (__structSize >> 8));
            __destination[__index++] = ((byte) __structSize);
            byte[] tempBytes;
            // GetBytes returns the host's byte order, and copying index 3 down to 0 reverses it.
            // On a little-endian host the result is big-endian, which UnpackWireBytes reverses
            // back.
            tempBytes = BitConverter.GetBytes(this.aecEchoReturnLoss);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.aecEchoReturnLossEnhancement);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.aecAdaptiveFilterOutputLevel);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.aecNonLinearProcessingOutputLevel);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.aecNoiseReductionOutputLevel);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.aecInputLevel);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.aecReferenceLevel);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.agcGain);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.agcInputLevel);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.agcNoiseFloor);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            tempBytes = BitConverter.GetBytes(this.agcSignalNoiseRatio);
            __destination[__index++] = tempBytes[3];
            __destination[__index++] = tempBytes[2];
            __destination[__index++] = tempBytes[1];
            __destination[__index++] = tempBytes[0];
            // Each flag fills its 4-byte slot with three zero bytes followed by 0 or 1, so true
            // packs as 00 00 00 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte) (this.agcLimiterActive == true ? 1 : 0));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte) (this.agcActive == true ? 1 : 0));
        }
        ///<summary>  Returning a JSON object that represented localized value. </summary>
        public JsonNode ToJson()
        {
            // The keys repeat the field names exactly, and the values go in as JSON numbers and
            // booleans. FromJson reads the same keys back.
            JsonNode jvalue = new JsonObject
            {
                { "aecEchoReturnLoss", this.aecEchoReturnLoss },
                { "aecEchoReturnLossEnhancement", this.aecEchoReturnLossEnhancement },
                { "aecAdaptiveFilterOutputLevel", this.aecAdaptiveFilterOutputLevel },
                { "aecNonLinearProcessingOutputLevel", this.aecNonLinearProcessingOutputLevel },
                { "aecNoiseReductionOutputLevel", this.aecNoiseReductionOutputLevel },
                { "aecInputLevel", this.aecInputLevel },
                { "aecReferenceLevel", this.aecReferenceLevel },
                { "agcGain", this.agcGain },
                { "agcInputLevel", this.agcInputLevel },
                { "agcNoiseFloor", this.agcNoiseFloor },
                { "agcSignalNoiseRatio", this.agcSignalNoiseRatio },
                { "agcLimiterActive", this.agcLimiterActive },
                { "agcActive", this.agcActive }
            };
            return jvalue;
        }
        ///<summary> Overwrites the values of the localized object value from the JSON that's input by the user. </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Fields are assigned one by one in this order. If a cast for a later key throws, the
            // earlier fields already hold their new values. The instance is updated in place
            // rather than replaced.
            this.aecEchoReturnLoss = (float) jvalue["aecEchoReturnLoss"];
            this.aecEchoReturnLossEnhancement = (float) jvalue["aecEchoReturnLossEnhancement"];
            this.aecAdaptiveFilterOutputLevel = (float) jvalue["aecAdaptiveFilterOutputLevel"];
            this.aecNonLinearProcessingOutputLevel = (float) jvalue["aecNonLinearProcessingOutputLevel"];
            this.aecNoiseReductionOutputLevel = (float) jvalue["aecNoiseReductionOutputLevel"];
            this.aecInputLevel = (float) jvalue["aecInputLevel"];
            this.aecReferenceLevel = (float) jvalue["aecReferenceLevel"];
            this.agcGain = (float) jvalue["agcGain"];
            this.agcInputLevel = (float) jvalue["agcInputLevel"];
            this.agcNoiseFloor = (float) jvalue["agcNoiseFloor"];
            this.agcSignalNoiseRatio = (float) jvalue["agcSignalNoiseRatio"];
            this.agcLimiterActive = (bool) jvalue["agcLimiterActive"];
            this.agcActive = (bool) jvalue["agcActive"];
        }
        /// <summary>Performs member-wise comparisons of current struct value against another value.</summary>
        /// <param name="__otherObj">Target object to compare against.</summary>
        /// <returns>True for members-equal comparison, else false./returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument simply compares as unequal.
            if (__otherObj == null)
            {
                return false;
            }
            // This is a direct cast, so passing any other marshaling class throws
            // InvalidCastException instead of returning false.
            AECMeters other = (AECMeters) __otherObj;
            // Floats are compared with !=, so 0f equals -0f. A NaN in any float field makes the
            // instance unequal even to itself.
            if (this.aecEchoReturnLoss != other.aecEchoReturnLoss)
            {
                return false;
            }
            if (this.aecEchoReturnLossEnhancement != other.aecEchoReturnLossEnhancement)
            {
                return false;
            }
            if (this.aecAdaptiveFilterOutputLevel != other.aecAdaptiveFilterOutputLevel)
            {
                return false;
            }
            if (this.aecNonLinearProcessingOutputLevel != other.aecNonLinearProcessingOutputLevel)
            {
                return false;
            }
            if (this.aecNoiseReductionOutputLevel != other.aecNoiseReductionOutputLevel)
            {
                return false;
            }
            if (this.aecInputLevel != other.aecInputLevel)
            {
                return false;
            }
            if (this.aecReferenceLevel != other.aecReferenceLevel)
            {
                return false;
            }
            if (this.agcGain != other.agcGain)
            {
                return false;
            }
            if (this.agcInputLevel != other.agcInputLevel)
            {
                return false;
            }
            if (this.agcNoiseFloor != other.agcNoiseFloor)
            {
                return false;
            }
            if (this.agcSignalNoiseRatio != other.agcSignalNoiseRatio)
            {
                return false;
            }
            // Flags compare as bools, so records that unpacked to true from different byte
            // patterns, such as 01 00 00 00 and 00 00 00 01, are equal here.
            if (this.agcLimiterActive != other.agcLimiterActive)
            {
                return false;
            }
            if (this.agcActive != other.agcActive)
            {
                return false;
            }
            // Reached only when all thirteen fields matched.
            return true;
        }
    }
}
