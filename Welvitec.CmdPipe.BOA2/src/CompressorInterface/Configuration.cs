/*
 * Holds a configuration record and converts it to and from a length-prefixed big-endian wire
 * struct and a JSON object, and compares two instances by value. The wire layout is a 4-byte total
 * size, then hdr, numChannels, mode, the knees sequence, three floats, two 4-byte boolean words,
 * the meterLabels sequence and forceHardLimit, in that order. PackWireBytes and UnpackWireBytes
 * walk the same order. WireByteSize must agree with what packing writes, because the buffer is
 * sized from it. Knees and the header use their own pack, unpack, JSON and compare methods, and
 * private helpers handle both list fields. JSON leaves out hdr, but ValueEquals compares it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.CompressorInterface
{
    /// <summary>
    /// The wire methods, WireByteSize, ToJson, FromJson and ValueEquals each list the fields
    /// separately, so adding or reordering a field means changing all of them in the same order.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The reference never changes after construction. ToJson and FromJson skip it, so a JSON
        /// round trip keeps whatever header the instance already had.
        /// </summary>
        private readonly ConfigHeader hdr;
        public ConfigHeader Hdr
        {
            get
            {
                return hdr;
            }
        }

        private uint numChannels;
        public uint NumChannels
        {
            get
            {
                return numChannels;
            }
            set
            {
                numChannels = value;
            }
        }

        private CompMode mode;
        public Welvitec.CmdPipe.BOA2.CompressorInterface.CompMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        /// <summary>
        /// The list object is fixed. UnpackWireBytes and FromJson append decoded entries without
        /// clearing it, so decoding into an instance that already holds knees keeps the old entries
        /// ahead of the new ones.
        /// </summary>
        private readonly List<KneeInfo> knees;
        public List<KneeInfo> Knees
        {
            get
            {
                return knees;
            }
        }

        private float attackTime;
        public float AttackTime
        {
            get
            {
                return attackTime;
            }
            set
            {
                attackTime = value;
            }
        }

        private float releaseTime;
        public float ReleaseTime
        {
            get
            {
                return releaseTime;
            }
            set
            {
                releaseTime = value;
            }
        }

        private float makeupGain;
        public float MakeupGain
        {
            get
            {
                return makeupGain;
            }
            set
            {
                makeupGain = value;
            }
        }

        private bool bypass;
        public bool Bypass
        {
            get
            {
                return bypass;
            }
            set
            {
                bypass = value;
            }
        }

        private bool advanced;
        public bool Advanced
        {
            get
            {
                return advanced;
            }
            set
            {
                advanced = value;
            }
        }

        /// <summary>
        /// Handled like knees: decoding adds labels after any that are already present.
        /// </summary>
        private readonly List<string> meterLabels;
        public List<string> MeterLabels
        {
            get
            {
                return meterLabels;
            }
        }

        private bool forceHardLimit;
        public bool ForceHardLimit
        {
            get
            {
                return forceHardLimit;
            }
            set
            {
                forceHardLimit = value;
            }
        }

        /// <summary>
        /// These defaults stay in place for any field a short wire struct does not reach. For
        /// example, a fresh instance unpacked from a struct that ends after hdr keeps mode at
        /// INVALID_COMPMODE.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            numChannels = 0;
            mode = CompMode.INVALID_COMPMODE;
            knees = new List<KneeInfo>();
            attackTime = 0.0f;
            releaseTime = 0.0f;
            makeupGain = 0.0f;
            bypass = false;
            advanced = false;
            meterLabels = new List<string>();
            forceHardLimit = false;
        }

        public int WireByteSize
        {
            get
            {
                // The constant 48 covers the size prefix, hdr, numChannels, mode, the knee count
                // word, the three floats and the three boolean words. Each knee adds 24, and the
                // helper adds the label sequence. With 2 knees and labels "In" and "Out", the size
                // is 48 + 2*24 + (4 + 7 + 8) = 115 bytes.
                return 44 + 4 + this.knees.Count * 24 + __MemberSizeHelper1(this.meterLabels);
            }
        }

        /// <summary>
        /// False because both list fields change the byte count.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
                
        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0, using the whole array as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __unpackIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __unpackIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Reads the size prefix and narrows decoding to that many bytes from __index. It then
        /// reads fields in wire order until the struct ends. It returns false on any malformed
        /// part; on success it moves __index past the whole declared struct.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int __structStartIndex = 0;
            // The 4-byte prefix itself has to fit before the caller's limit.
            bool retVal = (index + 4 <= __indexLimit);
            if (retVal)
            {
                // Builds an int from four bytes, big-endian. A prefix with the top bit set comes
                // out negative and is rejected by the size check below.
                __structStartIndex = (((0x0ff & (int)__wireBytes[index]) << 24) | ((0x0ff & (int)__wireBytes[index + 1]) << 16) | ((0x0ff & (int)__wireBytes[index + 2]) <<  8) | ((0x0ff & (int)__wireBytes[index + 3])      ));
                index += 4;
                // The declared size counts the prefix itself, so it must be above 4, and the
                // struct must end at or before the caller's limit. For example, __index 10 with
                // size 115 and limit 130 passes, while size 200 fails.
                if (__structStartIndex <= 4 || (__index + __structStartIndex) > __indexLimit || (index + __structStartIndex - 4) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    // From here on the limit is the end of this struct, so nested and list reads
                    // cannot run into whatever follows it.
                    __indexLimit = __index + __structStartIndex;
                    if (index == __indexLimit)
                        retVal = true;
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                        retVal = false;
                    else if (index + 4 > __indexLimit)
                        retVal = (index == __indexLimit);
                    else
                    {
                        // Each field is read under the same rule. When fewer than 4 bytes remain,
                        // decoding stops, and it succeeds only if the struct ended exactly on a
                        // field boundary. The fields not reached keep their earlier values.
                        numChannels = (uint)((0x0ff & (int)__wireBytes[index]) << 24) | (uint)((0x0ff & (int)__wireBytes[index + 1]) << 16) | (uint)((0x0ff & (int)__wireBytes[index + 2]) <<  8) | (uint)((0x0ff & (int)__wireBytes[index + 3])      );
                        index += 4;
                        if (index + 4 > __indexLimit)
                            retVal = (index == __indexLimit);
                        else
                        {
                            // The int is cast to the enum without a range check. An undefined
                            // value is stored as is, and ToJson later writes it as its number.
                            mode = (Welvitec.CmdPipe.BOA2.CompressorInterface.CompMode)(((0x0ff & (int)__wireBytes[index]) << 24) | ((0x0ff & (int)__wireBytes[index + 1]) << 16) | ((0x0ff & (int)__wireBytes[index + 2]) <<  8) | ((0x0ff & (int)__wireBytes[index + 3])      ));
                            index += 4;
                            // A struct that ends right after mode succeeds and leaves knees as
                            // they were. A struct that ends partway through the list fails inside
                            // the helper.
                            if (index == __indexLimit)
                                retVal = true;
                            else if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, knees))
                                retVal = false;
                            else if (index + 4 > __indexLimit)
                                retVal = (index == __indexLimit);
                            else
                            {
                                // The bytes are reversed into a scratch array before
                                // BitConverter.ToSingle, mirroring the reversed write in
                                // PackWireBytes. On a little-endian host this turns the big-endian
                                // wire float into native order.
                                byte[] __tmpBytes = new byte[4];
                                __tmpBytes[0] = __wireBytes[index + 3];
                                __tmpBytes[1] = __wireBytes[index + 2];
                                __tmpBytes[2] = __wireBytes[index + 1];
                                __tmpBytes[3] = __wireBytes[index];
                                attackTime = BitConverter.ToSingle(__tmpBytes, 0);
                                index += 4;

                                if (index + 4 > __indexLimit)
                                    retVal = (index == __indexLimit);
                                else
                                {
                                    byte[] __tmpBytes2 = new byte[4];
                                    __tmpBytes2[0] = __wireBytes[index + 3];
                                    __tmpBytes2[1] = __wireBytes[index + 2];
                                    __tmpBytes2[2] = __wireBytes[index + 1];
                                    __tmpBytes2[3] = __wireBytes[index];
                                    releaseTime = BitConverter.ToSingle(__tmpBytes2, 0);
                                    index += 4;

                                    if (index + 4 > __indexLimit)
                                        retVal = (index == __indexLimit);
                                    else
                                    {
                                        byte[] __tmpBytes3 = new byte[4];
                                        __tmpBytes3[0] = __wireBytes[index + 3];
                                        __tmpBytes3[1] = __wireBytes[index + 2];
                                        __tmpBytes3[2] = __wireBytes[index + 1];
                                        __tmpBytes3[3] = __wireBytes[index];
                                        makeupGain = BitConverter.ToSingle(__tmpBytes3, 0);
                                        index += 4;

                                        if (index + 4 > __indexLimit)
                                            retVal = (index == __indexLimit);
                                        else
                                        {
                                            // Any nonzero byte in the 4-byte word reads as true.
                                            // The packer writes either 0,0,0,1 or all zeros.
                                            bypass = (((0xff & __wireBytes[index]) != 0) || ((0xff & __wireBytes[index + 1]) != 0) || ((0xff & __wireBytes[index + 2]) != 0) || ((0xff & __wireBytes[index + 3]) != 0));
                                            index += 4;

                                            if (index + 4 > __indexLimit)
                                                retVal = (index == __indexLimit);
                                            else
                                            {
                                                advanced = (((0xff & __wireBytes[index]) != 0) || ((0xff & __wireBytes[index + 1]) != 0) || ((0xff & __wireBytes[index + 2]) != 0) || ((0xff & __wireBytes[index + 3]) != 0));
                                                index += 4;
                                                // A struct that ends right after advanced succeeds
                                                // and leaves meterLabels and forceHardLimit
                                                // unchanged.
                                                if (index == __indexLimit)
                                                    retVal = true;
                                                else if (!__UnpackHelper2(__wireBytes, ref index, __indexLimit, meterLabels))
                                                    retVal = false;
                                                else if (index + 4 > __indexLimit)
                                                    retVal = (index == __indexLimit);
                                                else
                                                {
                                                    // This is the last known field. Any bytes after it
                                                    // inside the declared size are not read, but the
                                                    // advance below skips them.
                                                    forceHardLimit = (((0xff & __wireBytes[index]) != 0) || ((0xff & __wireBytes[index + 1]) != 0) || ((0xff & __wireBytes[index + 2]) != 0) || ((0xff & __wireBytes[index + 3]) != 0));
                                                    index += 4;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // __index moves by the declared size, not by the bytes consumed, so a longer struct is
            // stepped over whole. With size 120 and 115 bytes read, 5 trailing bytes are skipped.
            // On failure __index stays where it was, but fields decoded before the failure keep
            // their new values.
            if (retVal)
                __index = __index + __structStartIndex;
            return (retVal);
        }


        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] __wireBytes = new byte[__size];
            int __unusedPackIndex = 0;
            PackWireBytes(__wireBytes, ref __unusedPackIndex, __size);
            return (__wireBytes);
        }

        /// <summary>
        /// The caller must leave room for WireByteSize bytes starting at __index. Afterwards
        /// __index sits just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize becomes the prefix, so it has to equal 4 plus the bytes written after it,
        /// or UnpackWireBytes will misplace the next struct.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            byte[] __tempBytes;
            int index;
            // The size prefix is big-endian and includes its own 4 bytes, matching the check in
            // UnpackWireBytes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // hdr (Hdr): 
            hdr.PackWireBytes(__destination, ref __index);
            // numChannels (NumChannels): 
            __destination[__index++] = (byte)(numChannels >> 24);
            __destination[__index++] = (byte)(numChannels >> 16);
            __destination[__index++] = (byte)(numChannels >> 8);
            __destination[__index++] = (byte)(numChannels);
            // mode (Mode): 
            __destination[__index++] = (byte)(((int)mode) >> 24);
            __destination[__index++] = (byte)(((int)mode) >> 16);
            __destination[__index++] = (byte)(((int)mode) >> 8);
            __destination[__index++] = (byte)((int)mode);
            // knees (Knees): 
            __PackHelper1(knees, __destination, ref __index);
            // attackTime (AttackTime): 
            __tempBytes = BitConverter.GetBytes(attackTime);
            // BitConverter gives host byte order. Writing index 3 down to 0 gives big-endian
            // output on a little-endian host, and UnpackWireBytes reverses it back.
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[3];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[2];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[1];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[0];
            // releaseTime (ReleaseTime): 
            __tempBytes = BitConverter.GetBytes(releaseTime);
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[3];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[2];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[1];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[0];
            // makeupGain (MakeupGain): 
            __tempBytes = BitConverter.GetBytes(makeupGain);
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[3];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[2];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[1];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[0];
            // bypass (Bypass): 
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((bypass) ? (1):(0));
            // advanced (Advanced): 
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((advanced) ? (1):(0));
            // meterLabels (MeterLabels): 
            __PackHelper2(meterLabels, __destination, ref __index);
            // forceHardLimit (ForceHardLimit): 
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((forceHardLimit) ? (1):(0));
        }


        /// <summary>
        /// hdr is left out. mode is written by enum name, so the JSON carries text rather than the
        /// number, unless the value is undefined.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject () {
                { "numChannels", numChannels },
                { "mode", mode.ToString () },
                { "knees", __ToJsonHelper1(knees) },
                { "attackTime", attackTime },
                { "releaseTime", releaseTime },
                { "makeupGain", makeupGain },
                { "bypass", bypass },
                { "advanced", advanced },
                { "meterLabels", __ToJsonHelper2(meterLabels) },
                { "forceHardLimit", forceHardLimit },
            };
        }

        /// <summary>
        /// Reads every key except hdr, which stays unchanged. The list fields are appended to, not
        /// replaced, so only a fresh instance ends up holding just the JSON's entries.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            numChannels = (uint)jvalue["numChannels"];
            // Enum.Parse throws ArgumentException for text that names no CompMode member and is
            // not a number.
            mode = (Welvitec.CmdPipe.BOA2.CompressorInterface.CompMode)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.CompressorInterface.CompMode), jvalue["mode"].ToString());
            __FromJsonHelper1 (jvalue["knees"], knees);
            attackTime = (float)jvalue["attackTime"];
            releaseTime = (float)jvalue["releaseTime"];
            makeupGain = (float)jvalue["makeupGain"];
            bypass = (bool)jvalue["bypass"];
            advanced = (bool)jvalue["advanced"];
            __FromJsonHelper2 (jvalue["meterLabels"], meterLabels);
            forceHardLimit = (bool)jvalue["forceHardLimit"];
        }

        private JsonNode __ToJsonHelper1(List<KneeInfo> __member)
        {
            JsonArray jarr = new JsonArray ();
            foreach (KneeInfo k in __member) {
                jarr.Add (k.ToJson ());
            }
            return jarr;
        }
        private JsonNode __ToJsonHelper2(List<string> __member)
        {
            JsonArray jarr = new JsonArray ();
            foreach (string s in __member) {
                jarr.Add (s);
            }
            return jarr;
        }

        /// <summary>
        /// Each array element becomes a new KneeInfo filled by its own FromJson. A value that is
        /// not an array fails the cast.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<KneeInfo> __l)
        {
            foreach (JsonNode jo in (JsonArray)jvalue) {
                KneeInfo k = new KneeInfo();
                k.FromJson(jo);
                __l.Add(k);
            }
        }
        /// <summary>
        /// Elements are cast to string and added in array order.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<string> __l)
        {
            foreach (JsonNode jo in (JsonArray)jvalue) {
                __l.Add ((string)jo);
            }
        }

        /// <summary>
        /// Compares hdr, every scalar and both lists element by element. Floats use !=, so a NaN in
        /// attackTime, releaseTime or makeupGain makes an instance unequal even to itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // An argument of another type throws InvalidCastException instead of returning false.
            Configuration obj2 = (Configuration)__otherObj;
            if (!hdr.ValueEquals(obj2.hdr))
                return false;
            if (numChannels != obj2.numChannels)
                return false;
            if (mode != obj2.mode)
                return false;
            if (!__CompareHelper1(knees, obj2.knees))
                return false;
            if (attackTime != obj2.attackTime)
                return false;
            if (releaseTime != obj2.releaseTime)
                return false;
            if (makeupGain != obj2.makeupGain)
                return false;
            if (bypass != obj2.bypass)
                return false;
            if (advanced != obj2.advanced)
                return false;
            if (!__CompareHelper2(meterLabels, obj2.meterLabels))
                return false;
            if (forceHardLimit != obj2.forceHardLimit)
                return false;
            return true;
        }

        /// <summary>
        /// Each label costs its UTF-8 byte count plus 5: a 4-byte length word and one terminating
        /// zero. The starting 4 is the count word. Labels "In" and "Out" give 4 + 7 + 8 = 19.
        /// </summary>
        private int __MemberSizeHelper1(List<string> __member)
        {
            int __bytes = 4;
            foreach (string __element in __member)
                __bytes += Encoding.UTF8.GetBytes (__element).Length + 5;
            return __bytes;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count, then that many KneeInfo structs. Each struct advances
        /// the index by its own declared size. Returns false if the count word does not fit or any
        /// element fails.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<KneeInfo> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit) {
                uint __sequenceCount = ((uint)((0xff & (int)__wireBytes[__currentIndex]) << 24) | (uint)((0xff & (int)__wireBytes[__currentIndex + 1]) << 16) | (uint)((0xff & (int)__wireBytes[__currentIndex + 2]) << 8) | (uint)((0xff & (int)__wireBytes[__currentIndex + 3])));
                __currentIndex = __currentIndex + 4;
                for (int __index = 0; __index < __sequenceCount; ++__index) {
                    KneeInfo __element = new KneeInfo ();
                    // Running out of bytes before the declared count is reached fails the whole
                    // unpack rather than keeping a shorter list. Knees decoded up to that point
                    // stay in the list.
                    if (__currentIndex == __indexLimit)
                        return false;
                    else if (!__element.UnpackWireBytes (__wireBytes, ref __currentIndex, __indexLimit))
                        return false;
                    else
                        __sequenceList.Add (__element);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a 4-byte count. Each label then has a 4-byte length that includes one trailing
        /// terminator byte, followed by that many bytes.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<string> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit) {
                uint __sequenceCount = ((uint)((0xff & (int)__wireBytes[__currentIndex]) << 24) | (uint)((0xff & (int)__wireBytes[__currentIndex + 1]) << 16) | (uint)((0xff & (int)__wireBytes[__currentIndex + 2]) << 8) | (uint)((0xff & (int)__wireBytes[__currentIndex + 3])));
                __currentIndex = __currentIndex + 4;
                for (int __index = 0; __index < __sequenceCount; ++__index) {
                    if (__currentIndex + 4 > __indexLimit)
                        return false;
                    uint __stringLength = ((uint)((0xff & (int)__wireBytes[__currentIndex]) << 24) | (uint)((0xff & (int)__wireBytes[__currentIndex + 1]) << 16) | (uint)((0xff & (int)__wireBytes[__currentIndex + 2]) << 8) | (uint)((0xff & (int)__wireBytes[__currentIndex + 3])));
                    __currentIndex = __currentIndex + 4;
                    // The length is compared unsigned against the bytes left in the struct.
                    if (__stringLength > (uint)(__indexLimit - __currentIndex))
                        return false;
                    string __stringBytes;
                    // The last byte of each length is dropped as the terminator without checking
                    // its value, and lengths 0 and 1 both give an empty string. For example, "Out"
                    // arrives as length 4 followed by O, u, t, 0.
                    if (__stringLength > 1)
                        __stringBytes = Encoding.UTF8.GetString (__wireBytes, __currentIndex, (int)__stringLength - 1);
                    else
                        __stringBytes = string.Empty;
                    // Advances by the full length, including the dropped byte, so the next label's
                    // length word is read from the right place.
                    __currentIndex = __currentIndex + (int)__stringLength;
                    __sequenceList.Add (__stringBytes);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the knee count as a big-endian word, then each knee's own fixed-size encoding.
        /// </summary>
        private void __PackHelper1(List<KneeInfo> __member, byte[] __destination, ref int __index)
        {
            int __numberOfElements = __member.Count;
            __destination[__index++] = (byte)(__numberOfElements >> 24);
            __destination[__index++] = (byte)(__numberOfElements >> 16);
            __destination[__index++] = (byte)(__numberOfElements >> 8);
            __destination[__index++] = (byte)(__numberOfElements >> 0);
            foreach (KneeInfo __element in __member) {
                __element.PackWireBytes (__destination, ref __index);
            }
        }

        /// <summary>
        /// Each label is written as a big-endian length word equal to its UTF-8 byte count plus 1,
        /// then the bytes, then a zero. "Out" becomes length 4, three bytes and 0, which matches
        /// __MemberSizeHelper1's plus 5.
        /// </summary>
        private void __PackHelper2(List<string> __member, byte[] __destination, ref int __index)
        {
            int __numberOfElements = __member.Count;
            __destination[__index++] = (byte)(__numberOfElements >> 24);
            __destination[__index++] = (byte)(__numberOfElements >> 16);
            __destination[__index++] = (byte)(__numberOfElements >> 8);
            __destination[__index++] = (byte)(__numberOfElements >> 0);
            foreach (string __element in __member) {
                byte[] __stringBytes = Encoding.UTF8.GetBytes (__element);
                int __stringLength = __stringBytes.Length + 1;
                __destination[__index++] = (byte)(__stringLength >> 24);
                __destination[__index++] = (byte)(__stringLength >> 16);
                __destination[__index++] = (byte)(__stringLength >> 8);
                __destination[__index++] = (byte)(__stringLength >> 0);
                __stringBytes.CopyTo (__destination, __index);
                __index = __index + __stringBytes.Length;
                __destination[__index++] = (byte)0;
            }
        }

        /// <summary>
        /// The lists are equal only when they have the same length and each pair, taken in order,
        /// is ValueEquals. The final MoveNext catches a second list that is longer.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<KneeInfo> __item1, IEnumerable<KneeInfo> __item2)
        {
            using IEnumerator<KneeInfo> e1 = __item1.GetEnumerator();
            using IEnumerator<KneeInfo> e2 = __item2.GetEnumerator();
            while (e1.MoveNext ()) {
                if (!e2.MoveNext ())
                    return false;
                if (!e1.Current.ValueEquals (e2.Current))
                    return false;
            }
            return !e2.MoveNext ();
        }

        /// <summary>
        /// Same walk as __CompareHelper1, but elements are compared with string ==, which is
        /// ordinal.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<string> __item1, IEnumerable<string> __item2)
        {
            using IEnumerator<string> e1 = __item1.GetEnumerator();
            using IEnumerator<string> e2 = __item2.GetEnumerator();
            while (e1.MoveNext ()) {
                if (!e2.MoveNext ())
                    return false;
                if (e1.Current != e2.Current)
                    return false;
            }
            return !e2.MoveNext ();
        }

    }
}
