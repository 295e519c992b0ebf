/*
 * Holds seven single-precision settings and converts them to and from two forms: a big-endian byte
 * record and a JSON object. Packing writes a 4-byte size header and then the seven floats in a
 * fixed order. Unpacking reads them back in that same order. It accepts a record that stops at a
 * field boundary or that runs longer than 32 bytes. It advances a caller-owned index by the
 * declared size, so records can be read back to back from one buffer. ValueEquals compares the
 * settings field by field.
 */
namespace Welvitec.CmdPipe.BOA2.PagingDevice
{
    using System;
    using System.Text.Json.Nodes;

    /// <summary>
    /// CompLimConfig class
    /// </summary>
    public sealed class CompLimConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// CompLimConfig default constructor
        /// </summary>
        public CompLimConfig()
        {
            // Each of the seven settings starts at 0.0f. An unpack of a record that ends early
            // leaves the missing trailing fields at whatever they hold when it is called, which is
            // this zero on a fresh instance.
            thresholddB = default!;
            attackSeconds = default!;
            releaseSeconds = default!;
            ratio = default!;
            detectAttack = default!;
            detectRelease = default!;
            kneeWidth = default!;
        }
        
        /// <summary>
        /// Accessor for thresholddB
        /// </summary>
        public float ThresholddB
        {
            get { return thresholddB; }
            // Setters store any float without checks, including NaN or infinities, and those
            // values are packed and serialized unchanged.
            set { this.thresholddB = value; }
        }

        /// <summary>
        /// Accessor for attackSeconds
        /// </summary>
        public float AttackSeconds
        {
            get { return attackSeconds; }
            set { this.attackSeconds = value; }
        }

        /// <summary>
        /// Accessor for releaseSeconds
        /// </summary>
        public float ReleaseSeconds
        {
            get { return releaseSeconds; }
            set { this.releaseSeconds = value; }
        }

        /// <summary>
        /// Accessor for ratio
        /// </summary>
        public float Ratio
        {
            get { return ratio; }
            set { this.ratio = value; }
        }

        /// <summary>
        /// Accessor for detectAttack
        /// </summary>
        public float DetectAttack
        {
            get { return detectAttack; }
            set { this.detectAttack = value; }
        }

        /// <summary>
        /// Accessor for detectRelease
        /// </summary>
        public float DetectRelease
        {
            get { return detectRelease; }
            set { this.detectRelease = value; }
        }

        /// <summary>
        /// Accessor for kneeWidth
        /// </summary>
        public float KneeWidth
        {
            get { return kneeWidth; }
            set { this.kneeWidth = value; }
        }

        /// <summary>
        /// Wired size of the current instance when packed
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // The size is 4 bytes of header plus seven 4-byte floats: 4 + 7 × 4 = 32. The same
                // value is written into the header by PackWireBytes, so it must change if a field
                // is added or removed.
                int ___currentSize = 32;
                return ___currentSize;
            }
        }
        
        /// <summary>
        /// Indicates that wired byte size does not vary by instance.
        /// </summary>
        public bool SizeIsConstant
        {
            // True because every member is a fixed 4-byte float, so WireByteSize never depends on
            // the field values.
            get { return true; }
        }

        /// <summary>
        /// The value type of this instance.
        /// </summary>
        /// <returns>The value type</returns>
        public Type ValueType()
        {
            return typeof(CompLimConfig);
        }

        /// <summary>
        /// Value of the current instance.
        /// </summary>
        /// <returns>Value of the current instance</returns>
        public object AsValue()
        {
            // Returns the same instance, not a copy, so changes made through the result affect
            // this object.
            return this;
        }
        
        /// <summary>
        /// Unpack method
        /// </summary>
        /// <param name="__wireBytes">Array of packed bytes</param>
        /// <returns>Unpacking successful</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int initialIndex = 0;
            // Reads one record from offset 0 with the whole array as the limit. Bytes beyond the
            // declared record size are ignored and not reported.
            return UnpackWireBytes(__wireBytes, ref initialIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Unpack method
        /// </summary>
        /// <param name="__wireBytes">Array of packed bytes</param>
        /// <param name="__index">Index of first byte to unpack</param>
        /// <param name="__indexLimit">Limit of unpacking</param>
        /// <returns>Unpacking successful</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a local cursor so that __index is moved only once, at the end, and only on
            // success. A failed call leaves the caller's index where it was.
            int __currentIndex = __index;
            int __structSize = 0;
            // At least the 4-byte size header must fit before the limit; otherwise the call fails
            // without reading anything.
            bool __unpackResult = __currentIndex + 4 <= __indexLimit;

            if (__unpackResult)
            {
                // The size header is big-endian, so bytes 00 00 00 20 give 32. A set top bit makes
                // the int negative, which the next check rejects.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The declared size counts the header itself, so 4 or less would mean no payload.
                // A size that would run past the caller's limit is refused.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __unpackResult = false;
                }
                else
                {
                    // From here on the limit is this record's own end, so field reads cannot stray
                    // into the next record even when the outer buffer continues.
                    __indexLimit = (__index + __structSize);
                    
                    // A field is read only if all 4 of its bytes lie inside the record.
                    if ((__currentIndex + 4) <= __indexLimit)

                    {
                        // Wire floats are big-endian. The bytes are reversed into a scratch array
                        // because BitConverter.ToSingle reads in host byte order, which on a
                        // little-endian host yields the value that was packed.
                        byte[] __b = new byte[4];
                        __b[0] = __wireBytes[__currentIndex + 3];
                        __b[1] = __wireBytes[__currentIndex + 2];
                        __b[2] = __wireBytes[__currentIndex + 1];
                        __b[3] = __wireBytes[__currentIndex];
                        this.thresholddB = System.BitConverter.ToSingle(__b, 0);
                        __currentIndex += 4;
                    }
                    else
                    {
                        // Having too few bytes for this field is accepted only when the record
                        // ends exactly here; the remaining fields are then skipped and keep their
                        // current values. One to three leftover bytes mean a cut field, and
                        // unpacking fails. For example, size 20 reads thresholddB, attackSeconds,
                        // releaseSeconds and ratio, while size 22 fails after ratio.
                        __unpackResult = (__currentIndex == __indexLimit);
                    }

                    // Each later field runs only while the result is still true. Once the record
                    // has ended, every further check takes the else branch with the cursor still
                    // at the limit, so the result stays true.
                    if (__unpackResult)
                    {
                        if ((__currentIndex + 4) <= __indexLimit)

                        {
                            byte[] __b = new byte[4];
                            __b[0] = __wireBytes[__currentIndex + 3];
                            __b[1] = __wireBytes[__currentIndex + 2];
                            __b[2] = __wireBytes[__currentIndex + 1];
                            __b[3] = __wireBytes[__currentIndex];
                            this.attackSeconds = System.BitConverter.ToSingle(__b, 0);
                            __currentIndex += 4;
                        }
                        else
                        {
                            __unpackResult = (__currentIndex == __indexLimit);
                        }

                        if (__unpackResult)
                        {
                            if ((__currentIndex + 4) <= __indexLimit)

                            {
                                byte[] __b = new byte[4];
                                __b[0] = __wireBytes[__currentIndex + 3];
                                __b[1] = __wireBytes[__currentIndex + 2];
                                __b[2] = __wireBytes[__currentIndex + 1];
                                __b[3] = __wireBytes[__currentIndex];
                                this.releaseSeconds = System.BitConverter.ToSingle(__b, 0);
                                __currentIndex += 4;
                            }
                            else
                            {
                                __unpackResult = (__currentIndex == __indexLimit);
                            }

                            if (__unpackResult)
                            {
                                if ((__currentIndex + 4) <= __indexLimit)

                                {
                                    byte[] __b = new byte[4];
                                    __b[0] = __wireBytes[__currentIndex + 3];
                                    __b[1] = __wireBytes[__currentIndex + 2];
                                    __b[2] = __wireBytes[__currentIndex + 1];
                                    __b[3] = __wireBytes[__currentIndex];
                                    this.ratio = System.BitConverter.ToSingle(__b, 0);
                                    __currentIndex += 4;
                                }
                                else
                                {
                                    __unpackResult = (__currentIndex == __indexLimit);
                                }

                                if (__unpackResult)
                                {
                                    if ((__currentIndex + 4) <= __indexLimit)

                                    {
                                        byte[] __b = new byte[4];
                                        __b[0] = __wireBytes[__currentIndex + 3];
                                        __b[1] = __wireBytes[__currentIndex + 2];
                                        __b[2] = __wireBytes[__currentIndex + 1];
                                        __b[3] = __wireBytes[__currentIndex];
                                        this.detectAttack = System.BitConverter.ToSingle(__b, 0);
                                        __currentIndex += 4;
                                    }
                                    else
                                    {
                                        __unpackResult = (__currentIndex == __indexLimit);
                                    }

                                    if (__unpackResult)
                                    {
                                        if ((__currentIndex + 4) <= __indexLimit)

                                        {
                                            byte[] __b = new byte[4];
                                            __b[0] = __wireBytes[__currentIndex + 3];
                                            __b[1] = __wireBytes[__currentIndex + 2];
                                            __b[2] = __wireBytes[__currentIndex + 1];
                                            __b[3] = __wireBytes[__currentIndex];
                                            this.detectRelease = System.BitConverter.ToSingle(__b, 0);
                                            __currentIndex += 4;
                                        }
                                        else
                                        {
                                            __unpackResult = (__currentIndex == __indexLimit);
                                        }

                                        if (__unpackResult)
                                        {
                                            if ((__currentIndex + 4) <= __indexLimit)

                                            {
                                                byte[] __b = new byte[4];
                                                __b[0] = __wireBytes[__currentIndex + 3];
                                                __b[1] = __wireBytes[__currentIndex + 2];
                                                __b[2] = __wireBytes[__currentIndex + 1];
                                                __b[3] = __wireBytes[__currentIndex];
                                                // This is the last field. In a record longer than 32
                                                // bytes, the extra bytes after it are not read; the
                                                // index advance below skips them.
                                                this.kneeWidth = System.BitConverter.ToSingle(__b, 0);
                                                __currentIndex += 4;
                                            }
                                            else
                                            {
                                                __unpackResult = (__currentIndex == __indexLimit);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Fields already read stay assigned even if a later check fails. Only the index update
            // depends on success.
            if (__unpackResult)
            {
                // Advances by the declared size rather than by the bytes consumed, so a record
                // longer than 32 bytes is skipped whole. For example, size 40 reads seven floats
                // and moves the index by 40.
                __index = __index + __structSize;
            }
            return __unpackResult;
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <returns>Packed bytes.</returns>
        public byte[] PackWireBytes()
        {
            int ___structSize = WireByteSize;
            // The buffer is exactly 32 bytes, the same size written into the header, so the whole
            // array is one record.
            byte[] ___packedBytes = new byte[___structSize];
            int ___index = 0;
            PackWireBytes(___packedBytes, ref ___index, ___structSize);
            return ___packedBytes;
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <param name="__destination">Destination array of bytes to pack into.</param>
        /// <param name="__index">Current array index.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Writes at __index and advances it by 32. The caller must supply an array with at
            // least that many bytes from __index; otherwise an IndexOutOfRangeException is thrown
            // after part of the record has been written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <param name="__destination">Destination array of bytes to pack into.</param>
        /// <param name="__index">Current array index.</param>
        /// <param name="__structSize">Internal structure size (to avoid multiple calls to WireByteSize)</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The header goes first, big-endian, and holds the total record size including these 4
            // bytes. UnpackWireBytes relies on it to bound and skip the record.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            
            // Each float goes out with its BitConverter bytes reversed, which gives big-endian
            // order on a little-endian host. The order of the seven fields here must match the
            // unpack order exactly.
            byte[] __b = System.BitConverter.GetBytes(thresholddB);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(attackSeconds);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(releaseSeconds);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(ratio);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(detectAttack);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(detectRelease);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(kneeWidth);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        }
        
        /// <summary>
        /// To Json method
        /// </summary>
        /// <returns>JsonNode object representing this class.</returns>
        public JsonNode ToJson()
        {
            // The keys are the private field names, and FromJson reads back the same keys, so
            // renaming a key on one side breaks the round trip.
            return new JsonObject
            {
                ["thresholddB"] = thresholddB,
                ["attackSeconds"] = attackSeconds,
                ["releaseSeconds"] = releaseSeconds,
                ["ratio"] = ratio,
                ["detectAttack"] = detectAttack,
                ["detectRelease"] = detectRelease,
                ["kneeWidth"] = kneeWidth
            };
        }

        /// <summary>
        /// From Json method
        /// </summary>
        /// <param name="jvalue">JsonNode object representing this class.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Each field is assigned as soon as its value converts, so an exception on a later key
            // leaves the earlier fields already overwritten.
            this.thresholddB = (float)jvalue["thresholddB"];
            this.attackSeconds = (float)jvalue["attackSeconds"];
            this.releaseSeconds = (float)jvalue["releaseSeconds"];
            this.ratio = (float)jvalue["ratio"];
            this.detectAttack = (float)jvalue["detectAttack"];
            this.detectRelease = (float)jvalue["detectRelease"];
            this.kneeWidth = (float)jvalue["kneeWidth"];
        }

        /// <summary>
        /// ValueEquals method
        /// </summary>
        /// <param name="__otherObj">Object to compare with</param>
        /// <returns>True if values are equal, otherwise false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument compares unequal.
            if (__otherObj == null)
            {
                return false;
            }
            // This is a direct cast, so passing another IBAWireStructMarshalingClass type throws
            // InvalidCastException rather than returning false.
            CompLimConfig __otherInst = (CompLimConfig)__otherObj;
            // This is a plain float comparison: a NaN field makes the instance unequal even to
            // itself, while 0.0 and -0.0 count as equal.
            if (thresholddB != __otherInst.thresholddB) return false;
            if (attackSeconds != __otherInst.attackSeconds) return false;
            if (releaseSeconds != __otherInst.releaseSeconds) return false;
            if (ratio != __otherInst.ratio) return false;
            if (detectAttack != __otherInst.detectAttack) return false;
            if (detectRelease != __otherInst.detectRelease) return false;
            if (kneeWidth != __otherInst.kneeWidth) return false;
            return true;
        }

        /// <summary>
        /// thresholddB
        /// </summary>
        private float thresholddB;

        /// <summary>
        /// attackSeconds
        /// </summary>
        private float attackSeconds;

        /// <summary>
        /// releaseSeconds
        /// </summary>
        private float releaseSeconds;

        /// <summary>
        /// ratio
        /// </summary>
        private float ratio;

        /// <summary>
        /// detectAttack
        /// </summary>
        private float detectAttack;

        /// <summary>
        /// detectRelease
        /// </summary>
        private float detectRelease;

        /// <summary>
        /// kneeWidth
        /// </summary>
        private float kneeWidth;
    }
}
