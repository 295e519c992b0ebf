/*
 * Holds one block's constant configuration and converts it to and from a big-endian byte layout
 * and a JSON object. The configuration is a header of class code, name and instance number, then a
 * nested DSPConfigList, nine lists of element objects, and a BlockTTPControllableType value.
 * Packing asks WireByteSize for the total length and writes it as a 4-byte header. It then writes
 * every member in field order, each list as a 4-byte count followed by each item's own packed
 * bytes. Unpacking reads the same order back, bounded by that header, and accepts a record that
 * ends cleanly after any member, leaving later members untouched. ToJson, FromJson and ValueEquals
 * walk the members in the same order through one private helper per list type, so a new member has
 * to be added to all of these paths and to WireByteSize together.
 */
namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2;
    using Welvitec.CmdPipe.BOA2.Renvidex.TextProtocol;

    /// <summary>
    /// One mutable instance serves the wire, JSON and object interfaces. Its DSPConfig and list
    /// objects are created once, and both UnpackWireBytes and FromJson fill them in place by adding
    /// items. Decoding into an instance that already holds items therefore leaves the new items
    /// after the old ones.
    /// </summary>
    public sealed class XmlBlockConstConfigClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Travels as a signed 32-bit big-endian integer directly after the 4-byte length header.
        /// </summary>
        private int classCode;
        /// <summary>
        /// Starts empty. On the wire it is a 4-byte length that counts the UTF-8 bytes plus one
        /// trailing zero byte, followed by those bytes and the zero.
        /// </summary>
        private string className;
        /// <summary>
        /// Follows the name on the wire as a signed 32-bit big-endian integer.
        /// </summary>
        private int instance;
        /// <summary>
        /// Packs and unpacks itself through the shared ref cursor, and its own WireByteSize is
        /// added into this class's total. It is readonly, so the instance keeps the same
        /// DSPConfigList for its whole life.
        /// </summary>
        private readonly DSPConfigList dSPConfig;
        /// <summary>
        /// This and the next eight lists are each encoded as a 4-byte item count followed by the
        /// items' packed bytes, in the order the fields are declared here. Because the fields are
        /// readonly, the properties hand out these same list objects and callers fill them in
        /// place.
        /// </summary>
        private readonly List<FixedIOChanClass> fixedIOChan;
        private readonly List<NetworkIOChanClass> networkIOChan;
        private readonly List<IPCChanClass> iPCChan;
        /// <summary>
        /// Items of this list are sized at a fixed 32 bytes in WireByteSize, as are the
        /// CardRefInputChan items. Items of the two IO channel lists above are sized at 36 bytes.
        /// </summary>
        private readonly List<CardRawInputChanClass> cardRawInputChan;
        private readonly List<CardAlgoIOChanClass> cardAlgoIOChan;
        private readonly List<CardRefInputChanClass> cardRefInputChan;
        /// <summary>
        /// Items of this list, like those of the IPC, CardAlgoIO and RoutableOutputs lists, are
        /// sized one by one through their own WireByteSize. The DynamicDelayEQ items below are
        /// sized at a fixed 28 bytes.
        /// </summary>
        private readonly List<AVPortClass> aVPort;
        private readonly List<DynamicDelayEQ> dynamicEq;
        private readonly List<RoutableOutputsClass> routableOutputs;
        /// <summary>
        /// Last member on the wire. A fresh instance holds INVALID_BLOCKTTPCONTROLLABLETYPE and
        /// keeps it after an unpack whose record ends before this field.
        /// </summary>
        private BlockTTPControllableType ttpControl;

        /// Default Constructor for class XmlBlockConstConfigClass
        public XmlBlockConstConfigClass()
        {
            // Every scalar starts at zero, empty or invalid. A record that ends early during
            // unpack therefore leaves the members it lacks in this known state on a fresh
            // instance.
            this.classCode = 0;
            this.className = string.Empty;
            this.instance = 0;
            // The nested config and every list are allocated only here. Nothing later replaces
            // them, which is what lets the readonly fields and getter-only properties share one
            // object for the instance's lifetime.
            this.dSPConfig = new DSPConfigList();
            this.fixedIOChan = new List<FixedIOChanClass>();
            this.networkIOChan = new List<NetworkIOChanClass>();
            this.iPCChan = new List<IPCChanClass>();
            this.cardRawInputChan = new List<CardRawInputChanClass>();
            this.cardAlgoIOChan = new List<CardAlgoIOChanClass>();
            this.cardRefInputChan = new List<CardRefInputChanClass>();
            this.aVPort = new List<AVPortClass>();
            this.dynamicEq = new List<DynamicDelayEQ>();
            this.routableOutputs = new List<RoutableOutputsClass>();
            // The invalid enum value marks a TtpControl that was never set or decoded. ValueEquals
            // compares it like any other value.
            this.ttpControl = BlockTTPControllableType.INVALID_BLOCKTTPCONTROLLABLETYPE;
        }

        public int ClassCode
        {
            get
            {
                return this.classCode;
            }

            set
            {
                this.classCode = value;
            }
        }

        /// <summary>
        /// WireByteSize and packing both pass this value to Encoding.UTF8.GetBytes, so it needs to
        /// be non-null before either runs.
        /// </summary>
        public string ClassName
        {
            get
            {
                return this.className;
            }

            set
            {
                this.className = value;
            }
        }

        public int Instance
        {
            get
            {
                return this.instance;
            }

            set
            {
                this.instance = value;
            }
        }

        /// <summary>
        /// Returns the owned nested object itself. Changes made through it change WireByteSize and
        /// the packed bytes of this instance.
        /// </summary>
        public DSPConfigList DSPConfig
        {
            get { return this.dSPConfig; }
        }

        /// <summary>
        /// Each list getter returns the live list, not a copy. Adding or removing items changes
        /// WireByteSize, the packed output, the JSON and equality at once.
        /// </summary>
        public List<FixedIOChanClass> FixedIOChan
        {
            get { return this.fixedIOChan; }
        }

        public List<NetworkIOChanClass> NetworkIOChan
        {
            get { return this.networkIOChan; }
        }

        public List<IPCChanClass> IPCChan
        {
            get { return this.iPCChan; }
        }

        public List<CardRawInputChanClass> CardRawInputChan
        {
            get { return this.cardRawInputChan; }
        }

        public List<CardAlgoIOChanClass> CardAlgoIOChan
        {
            get { return this.cardAlgoIOChan; }
        }

        public List<CardRefInputChanClass> CardRefInputChan
        {
            get { return this.cardRefInputChan; }
        }

        public List<AVPortClass> AVPort
        {
            get { return this.aVPort; }
        }

        public List<DynamicDelayEQ> DynamicEq
        {
            get { return this.dynamicEq; }
        }

        public List<RoutableOutputsClass> RoutableOutputs
        {
            get { return this.routableOutputs; }
        }

        /// <summary>
        /// Packing writes only the enum's 32-bit integer value, while ToJson writes the text from
        /// its ToString.
        /// </summary>
        public BlockTTPControllableType TtpControl
        {
            get
            {
                return this.ttpControl;
            }

            set
            {
                this.ttpControl = value;
            }
        }

        /// Computes the wire size for this class.
        public int WireByteSize
        {
            // The total is recomputed from the current members on every read. Both the packed
            // header and the array allocated by PackWireBytes use this value.
            get
            {
                // The 16 covers the four fixed 4-byte fields: the length header, ClassCode,
                // Instance and TtpControl. The name adds its UTF-8 length plus 4 for its prefix
                // and 1 for the trailing zero. Each list adds 4 for its count. Five lists multiply
                // their count by a fixed item size, which must equal what those item types
                // actually pack because this sum becomes the header unpack relies on. Example: an
                // empty name, a DSPConfig of D bytes and nine empty lists give 16 + 5 + D + 9 * 4
                // = 57 + D. The name "AB" with one FixedIOChan item gives 16 + 7 + D + 40 + 8 * 4
                // = 95 + D.
                return 16 + (Encoding.UTF8.GetBytes(this.className).Length + 5) + this.dSPConfig.WireByteSize + (4 + (this.fixedIOChan.Count * 36)) + (4 + (this.networkIOChan.Count * 36)) + this.__MemberSizeHelper1(this.iPCChan) + (4 + (this.cardRawInputChan.Count * 32)) + this.__MemberSizeHelper2(this.cardAlgoIOChan) + (4 + (this.cardRefInputChan.Count * 32)) + this.__MemberSizeHelper3(this.aVPort) + (4 + (this.dynamicEq.Count * 28)) + this.__MemberSizeHelper4(this.routableOutputs);
            }
        }

        /// Gets whether the wire size of this class is constant.
        public bool SizeIsConstant
        {
            get
            {
                // The name length and the list counts both change the total, so the size is never
                // constant for this class.
                return false;
            }
        }

        /// Gets the type of this value class.
        public Type ValueType()
        {
            // Reports this class itself, the same type AsValue returns.
            return typeof(XmlBlockConstConfigClass);
        }

        /// Marshals this class as an object.
        public object AsValue()
        {
            // Returns this same instance, not a copy, so changes made through the result affect
            // this object.
            return this;
        }

        /// Unpacks the wire bytes for this class.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Decoding starts at offset 0 and is bounded by the whole array, so the record has to
            // begin at the array's first byte. The advanced index is discarded and only the
            // success flag is returned.
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// Unpacks the wire bytes for this class.
        public bool UnpackWireBytes(
            byte[] __wireBytes,
            ref int __index,
            int __indexLimit)
        {
            // A local cursor is used so that the caller's index moves only on success. Even then
            // it moves by the declared record length, not by how far decoding got.
            int index = __index;
            // Stays 0 if the buffer is too short to hold the header. In that case the final step
            // adds nothing and the caller's index stays put.
            int __structSize = 0;
            // Starts false, so a buffer with fewer than 4 bytes before the limit fails without
            // reading anything.
            bool __memberDecodeSucceeded = false;

            /// Structure size
            if ((index + 4) <= __indexLimit)
            {
                // The header is a big-endian signed 32-bit length that includes its own four
                // bytes. Each byte is promoted to int before shifting, so a first byte of 0x80 or
                // more yields a negative length.
                __structSize = (((__wireBytes[index]) << 24) |
                    ((__wireBytes[index + 1]) << 16) |
                    ((__wireBytes[index + 2]) << 8) |
                    ((__wireBytes[index + 3])));
                index += 4;

                // Rejected here: a length of 4 or less, which cannot hold even ClassCode and
                // includes any negative length, and a length running past the caller's limit.
                // Example: a header of 57 at offset 10 with a limit of 60 fails because 10 + 57 =
                // 67 > 60.
                if ((__structSize <= 4)
                 || ((__index + __structSize) > __indexLimit))
                {
                    __memberDecodeSucceeded = false;
                }
                else
                {
                    // From this point the limit is the end of this record, not of the buffer, so
                    // the nested members and list helpers below cannot read past it into whatever
                    // follows.
                    __indexLimit = __index + __structSize;

                    /// ClassCode
                    if ((index + 4) <= __indexLimit)
                    {
                        // ClassCode is stored as soon as it is read. A later failure in this
                        // record leaves the new value on this instance.
                        this.classCode = (((__wireBytes[index]) << 24) |
                            ((__wireBytes[index + 1]) << 16) |
                            ((__wireBytes[index + 2]) << 8) |
                            ((__wireBytes[index + 3])));
                        index += 4;

                        /// ClassName
                        if ((index + 4) <= __indexLimit)
                        {
                            // The name's length prefix counts the text bytes plus the trailing
                            // zero. It is read as unsigned so that a prefix with its top bit set
                            // fails the range test below instead of turning negative.
                            uint __sequenceList = (uint)(((__wireBytes[index]) << 24) |
                                ((__wireBytes[index + 1]) << 16) |
                                ((__wireBytes[index + 2]) << 8) |
                                ((__wireBytes[index + 3])));
                            index += 4;

                            // A prefix longer than the bytes left in the record returns false at
                            // once with the caller's index unchanged, though ClassCode has already
                            // been overwritten.
                            if (__sequenceList > (uint)(__indexLimit - index))
                            {
                                __memberDecodeSucceeded = false;
                                return false;
                            }
                            else
                            {
                                // The last counted byte is the terminator and is dropped from the
                                // text. A prefix of 0 or 1 yields an empty name. Example: prefix 3
                                // over 0x41 0x42 0x00 gives the two-character name "AB".
                                if (__sequenceList > 1)
                                {
                                    this.className = System.Text.Encoding.UTF8.GetString(__wireBytes, index, (int)(__sequenceList - 1));
                                }
                                else
                                {
                                    this.className = string.Empty;
                                }
                            }

                            // The cursor skips every counted byte, terminator included. With a
                            // prefix of 0 nothing is skipped and Instance starts right after the
                            // prefix.
                            index += (int)__sequenceList;

                            /// Instance
                            if ((index + 4) <= __indexLimit)
                            {
                                // Instance is read only when four bytes remain in the record. The
                                // else branch below handles the shorter case.
                                this.instance = (((__wireBytes[index]) << 24) |
                                    ((__wireBytes[index + 1]) << 16) |
                                    ((__wireBytes[index + 2]) << 8) |
                                    ((__wireBytes[index + 3])));
                                index += 4;

                                // The remaining members are decoded in wire order. Before each
                                // one, a cursor sitting exactly on the record end counts as
                                // success and leaves that member and all later ones as they were,
                                // so records that stop early still decode. A member that fails
                                // stops the chain with failure, but members and list items decoded
                                // before it stay assigned.
                                if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.dSPConfig.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                                {
                                    // DSPConfig advanced the shared cursor itself under this
                                    // record's limit. Its failure fails the whole record, and no
                                    // list is touched.
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper1(__wireBytes, ref index, __indexLimit, this.fixedIOChan))
                                {
                                    // Each list helper reads a count and then that many items. It
                                    // fails if the count is cut short or the record ends before
                                    // the count is met, and items decoded before the failure stay
                                    // in the list.
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper2(__wireBytes, ref index, __indexLimit, this.networkIOChan))
                                {
                                    // Failure of any list helper from here on also fails the
                                    // record, with the earlier lists already filled.
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper3(__wireBytes, ref index, __indexLimit, this.iPCChan))
                                {
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper4(__wireBytes, ref index, __indexLimit, this.cardRawInputChan))
                                {
                                    // From here the same pattern continues through the remaining
                                    // lists, so their order must mirror the pack order exactly.
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper5(__wireBytes, ref index, __indexLimit, this.cardAlgoIOChan))
                                {
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper6(__wireBytes, ref index, __indexLimit, this.cardRefInputChan))
                                {
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper7(__wireBytes, ref index, __indexLimit, this.aVPort))
                                {
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper8(__wireBytes, ref index, __indexLimit, this.dynamicEq))
                                {
                                    __memberDecodeSucceeded = false;
                                }
                                else if (index == __indexLimit)
                                {
                                    __memberDecodeSucceeded = true;
                                }
                                else if (!this.__UnpackHelper9(__wireBytes, ref index, __indexLimit, this.routableOutputs))
                                {
                                    // RoutableOutputs has no exact-end test after it, unlike the
                                    // lists before it. The two branches below settle both the full
                                    // case and the ended-early case.
                                    __memberDecodeSucceeded = false;
                                }
                                else if ((index + 4) <= __indexLimit)
                                {
                                    // TtpControl is read only when four bytes remain, and any
                                    // 32-bit value the bytes hold is accepted by the enum cast.
                                    this.ttpControl = (BlockTTPControllableType)((((__wireBytes[index]) << 24) |
                                        ((__wireBytes[index + 1]) << 16) |
                                        ((__wireBytes[index + 2]) << 8) |
                                        ((__wireBytes[index + 3]))));
                                    index += 4;
                                    // Bytes still left in the record after TtpControl do not cause
                                    // failure. The caller's index later jumps by the full record
                                    // length, which skips them.
                                    __memberDecodeSucceeded = true;
                                }
                                else
                                {
                                    // This succeeds only when the record ended exactly after
                                    // RoutableOutputs. With 1 to 3 bytes left there is no room for
                                    // TtpControl and the cursor cannot equal the limit, so it
                                    // fails.
                                    __memberDecodeSucceeded = (index == __indexLimit);
                                }
                            }
                            else
                            {
                                // Fewer than four bytes remain after the name: success only if the
                                // record ended exactly after it, leaving Instance and everything
                                // later unchanged.
                                __memberDecodeSucceeded = (index == __indexLimit);
                            }
                        }
                        else
                        {
                            // Fewer than four bytes remain after ClassCode for the name prefix:
                            // success only when the record holds nothing beyond ClassCode.
                            __memberDecodeSucceeded = (index == __indexLimit);
                        }
                    }
                    else
                    {
                        // The record holds fewer than four bytes after its header. The length
                        // check above already rejects a length of 4, so this is reached only with
                        // 1 to 3 bytes and fails.
                        __memberDecodeSucceeded = (index == __indexLimit);
                    }
                }
            }
            if (__memberDecodeSucceeded)
            {
                // The caller's index moves by the declared length, so it lands on the next record
                // even if this one held unread trailing bytes. Example: start 0, header 70, cursor
                // stopped at 66 after TtpControl; the caller's index becomes 70.
                __index = __index + __structSize;
            }

            // On false the caller's index is unchanged, but any members decoded before the failure
            // remain on this instance.
            return __memberDecodeSucceeded;
        }

        /// Packs wire bytes for this class.
        public byte[] PackWireBytes()
        {
            // Allocates exactly WireByteSize bytes and fills them from offset 0. WireByteSize must
            // equal the bytes the members really write for the array to end up exactly full.
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// Packs wire bytes for this class.
        public void PackWireBytes(
            byte[] __destination,
            ref int __index)
        {
            // The caller's array needs WireByteSize bytes free from the index on. WireByteSize is
            // recomputed on each call, and the index ends just past this record.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// Packs wire bytes for this class.
        private void PackWireBytes(
            byte[] __destination,
            ref int __index,
            int __structSize)
        {
            /// Structure size
            __destination[__index++] = (byte)(__structSize >> 24);
            // The length goes out most significant byte first, and each cast to byte keeps the low
            // eight bits of its shift. Example: 57 is written as 00 00 00 39 in hex.
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            /// ClassCode
            __destination[__index++] = (byte)(this.classCode >> 24);
            // ClassCode follows in the same big-endian order, matching the shifts the unpack side
            // reassembles.
            __destination[__index++] = (byte)(this.classCode >> 16);
            __destination[__index++] = (byte)(this.classCode >> 8);
            __destination[__index++] = (byte)this.classCode;

            /// ClassName
            var __stringmemberBytes = System.Text.Encoding.UTF8.GetBytes(this.className);
            // The prefix counts the zero terminator written after the text, matching the unpack
            // side, which drops the last counted byte. Example: "AB" packs as 00 00 00 03 41 42
            // 00, and an empty name as 00 00 00 01 00.
            var __stringmemberLength = __stringmemberBytes.Length + 1;
            __destination[__index++] = (byte)(__stringmemberLength >> 24);
            __destination[__index++] = (byte)(__stringmemberLength >> 16);
            __destination[__index++] = (byte)(__stringmemberLength >> 8);
            __destination[__index++] = (byte)__stringmemberLength;
            // CopyTo places the text bytes at the cursor but does not move it, so the cursor is
            // advanced by hand before the terminator is written.
            __stringmemberBytes.CopyTo(__destination, __index);
            __index += __stringmemberBytes.Length;
            __destination[__index++] = 0x00;

            /// Instance
            __destination[__index++] = (byte)(this.instance >> 24);
            // Instance is written right after the name's terminator, where unpack expects it.
            __destination[__index++] = (byte)(this.instance >> 16);
            __destination[__index++] = (byte)(this.instance >> 8);
            __destination[__index++] = (byte)this.instance;
            // Nested members write themselves through the same ref cursor, in the order unpack
            // reads them. Reordering these calls changes the layout of every packed record.
            this.dSPConfig.PackWireBytes(__destination, ref __index);
            // Each list helper writes a 4-byte count and then the items. An empty list still takes
            // its 4 bytes so that unpack reads a zero count.
            this.__PackHelper1(this.fixedIOChan, __destination, ref __index);
            this.__PackHelper2(this.networkIOChan, __destination, ref __index);
            this.__PackHelper3(this.iPCChan, __destination, ref __index);
            this.__PackHelper4(this.cardRawInputChan, __destination, ref __index);
            this.__PackHelper5(this.cardAlgoIOChan, __destination, ref __index);
            this.__PackHelper6(this.cardRefInputChan, __destination, ref __index);
            this.__PackHelper7(this.aVPort, __destination, ref __index);
            this.__PackHelper8(this.dynamicEq, __destination, ref __index);
            // RoutableOutputs is the last list, and TtpControl follows it directly with no
            // separator.
            this.__PackHelper9(this.routableOutputs, __destination, ref __index);

            /// TtpControl
            __destination[__index++] = (byte)((int)this.ttpControl >> 24);
            // TtpControl goes last as its integer value. The final byte is cast straight from the
            // enum, which likewise keeps the low eight bits.
            __destination[__index++] = (byte)((int)this.ttpControl >> 16);
            __destination[__index++] = (byte)((int)this.ttpControl >> 8);
            __destination[__index++] = (byte)this.ttpControl;
        }

        /// Returns a JSON representation of this object.
        public JsonNode ToJson()
        {
            // Keys are spelled exactly as FromJson reads them. Lists become arrays in list order,
            // and the nested config becomes its own JSON node.
            JsonObject jsonResult = new JsonObject();
            jsonResult["classCode"] = this.classCode;
            jsonResult["className"] = this.className;
            jsonResult["instance"] = this.instance;
            jsonResult["dSPConfig"] = this.dSPConfig.ToJson();
            jsonResult["fixedIOChan"] = this.__ToJsonHelper1(this.fixedIOChan);
            jsonResult["networkIOChan"] = this.__ToJsonHelper2(this.networkIOChan);
            jsonResult["iPCChan"] = this.__ToJsonHelper3(this.iPCChan);
            jsonResult["cardRawInputChan"] = this.__ToJsonHelper4(this.cardRawInputChan);
            jsonResult["cardAlgoIOChan"] = this.__ToJsonHelper5(this.cardAlgoIOChan);
            jsonResult["cardRefInputChan"] = this.__ToJsonHelper6(this.cardRefInputChan);
            jsonResult["aVPort"] = this.__ToJsonHelper7(this.aVPort);
            jsonResult["dynamicEq"] = this.__ToJsonHelper8(this.dynamicEq);
            jsonResult["routableOutputs"] = this.__ToJsonHelper9(this.routableOutputs);
            // TtpControl is stored as its ToString text rather than its number, and FromJson
            // parses that text back with Enum.Parse.
            jsonResult["ttpControl"] = this.ttpControl.ToString();
            return jsonResult;
        }

        /// Initializes this class values based on the specified JSON representation.
        public void FromJson(JsonNode jvalue)
        {
            // Each key is read with an explicit JsonNode conversion, so it expects every key
            // ToJson writes, with a matching JSON type. Unlike unpack, no step here tolerates an
            // object that stops early.
            this.classCode = (int)jvalue["classCode"];
            this.className = (string)jvalue["className"];
            this.instance = (int)jvalue["instance"];
            // The nested config and the lists are filled in place. The list helpers add after
            // existing items, so calling FromJson on an instance that already holds items leaves
            // both the old and the new ones.
            this.dSPConfig.FromJson(jvalue["dSPConfig"]);
            this.__FromJsonHelper1(jvalue["fixedIOChan"], this.fixedIOChan);
            this.__FromJsonHelper2(jvalue["networkIOChan"], this.networkIOChan);
            this.__FromJsonHelper3(jvalue["iPCChan"], this.iPCChan);
            this.__FromJsonHelper4(jvalue["cardRawInputChan"], this.cardRawInputChan);
            this.__FromJsonHelper5(jvalue["cardAlgoIOChan"], this.cardAlgoIOChan);
            this.__FromJsonHelper6(jvalue["cardRefInputChan"], this.cardRefInputChan);
            this.__FromJsonHelper7(jvalue["aVPort"], this.aVPort);
            this.__FromJsonHelper8(jvalue["dynamicEq"], this.dynamicEq);
            this.__FromJsonHelper9(jvalue["routableOutputs"], this.routableOutputs);
            // Parses the text of the ttpControl node back into the enum, the same form ToJson
            // writes.
            this.ttpControl = (BlockTTPControllableType)Enum.Parse(typeof(BlockTTPControllableType), jvalue["ttpControl"].ToString());
        }

        /// <summary>
        /// The nine ToJson helpers differ only in item type. Each builds a new JsonArray holding
        /// every item's own ToJson result in list order, and an empty list gives an empty array.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<FixedIOChanClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (FixedIOChanClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        /// <summary>
        /// Same steps as the FixedIOChanClass helper, for NetworkIOChanClass items.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<NetworkIOChanClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (NetworkIOChanClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        private JsonNode __ToJsonHelper3(List<IPCChanClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (IPCChanClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        private JsonNode __ToJsonHelper4(List<CardRawInputChanClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (CardRawInputChanClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        /// <summary>
        /// Same steps again, for CardAlgoIOChanClass items, whose JSON shape comes from their own
        /// ToJson.
        /// </summary>
        private JsonNode __ToJsonHelper5(List<CardAlgoIOChanClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (CardAlgoIOChanClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        private JsonNode __ToJsonHelper6(List<CardRefInputChanClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (CardRefInputChanClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        private JsonNode __ToJsonHelper7(List<AVPortClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (AVPortClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        private JsonNode __ToJsonHelper8(List<DynamicDelayEQ> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (DynamicDelayEQ value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        /// <summary>
        /// Last of the array builders, for RoutableOutputsClass items, written under the
        /// routableOutputs key.
        /// </summary>
        private JsonNode __ToJsonHelper9(List<RoutableOutputsClass> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (RoutableOutputsClass value in __member)
            {
                jvalue.Add(value.ToJson());
            }

            return jvalue;
        }

        /// <summary>
        /// Each FromJson helper casts the node to JsonArray and creates a fresh item per element.
        /// The item reads itself before being appended, so array order becomes list order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<FixedIOChanClass> __l)
        {
            // The cast to JsonArray throws InvalidCastException when the node holds any other JSON
            // kind.
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                FixedIOChanClass __v = new FixedIOChanClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        /// <summary>
        /// Same steps as the FixedIOChanClass helper, for NetworkIOChanClass items.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<NetworkIOChanClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                NetworkIOChanClass __v = new NetworkIOChanClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        private void __FromJsonHelper3(JsonNode jvalue, List<IPCChanClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                IPCChanClass __v = new IPCChanClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        private void __FromJsonHelper4(JsonNode jvalue, List<CardRawInputChanClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                CardRawInputChanClass __v = new CardRawInputChanClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        private void __FromJsonHelper5(JsonNode jvalue, List<CardAlgoIOChanClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                CardAlgoIOChanClass __v = new CardAlgoIOChanClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        private void __FromJsonHelper6(JsonNode jvalue, List<CardRefInputChanClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                CardRefInputChanClass __v = new CardRefInputChanClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        /// <summary>
        /// Same steps, for AVPortClass items. Each new AVPortClass starts from its own defaults
        /// before FromJson fills it.
        /// </summary>
        private void __FromJsonHelper7(JsonNode jvalue, List<AVPortClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                AVPortClass __v = new AVPortClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        private void __FromJsonHelper8(JsonNode jvalue, List<DynamicDelayEQ> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                DynamicDelayEQ __v = new DynamicDelayEQ();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        /// <summary>
        /// Last FromJson helper, reading the routableOutputs array into RoutableOutputsClass items.
        /// </summary>
        private void __FromJsonHelper9(JsonNode jvalue, List<RoutableOutputsClass> __l)
        {
            foreach (JsonNode value in (JsonArray)jvalue)
            {
                RoutableOutputsClass __v = new RoutableOutputsClass();
                __v.FromJson(value);
                __l.Add(__v);
            }
        }

        public bool ValueEquals(
            IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is unequal. An argument of another class fails the cast below with
            // InvalidCastException instead of returning false.
            if (__otherObj == null)
            {
                return false;
            }

            XmlBlockConstConfigClass __other = (XmlBlockConstConfigClass)__otherObj;

            if (this.classCode != __other.classCode)
            {
                return false;
            }

            // Names compare with string equality, which is ordinal and case-sensitive.
            if (this.className != __other.className)
            {
                return false;
            }

            if (this.instance != __other.instance)
            {
                return false;
            }

            // Members are compared in wire order, and the first mismatch returns false. Each list
            // must hold the same count of items that pair up under ValueEquals in the same order.
            if (!this.dSPConfig.ValueEquals(__other.dSPConfig))
            {
                return false;
            }

            if (!this.__CompareHelper1(this.fixedIOChan, __other.fixedIOChan))
            {
                return false;
            }

            if (!this.__CompareHelper2(this.networkIOChan, __other.networkIOChan))
            {
                return false;
            }

            if (!this.__CompareHelper3(this.iPCChan, __other.iPCChan))
            {
                return false;
            }

            if (!this.__CompareHelper4(this.cardRawInputChan, __other.cardRawInputChan))
            {
                return false;
            }

            if (!this.__CompareHelper5(this.cardAlgoIOChan, __other.cardAlgoIOChan))
            {
                return false;
            }

            if (!this.__CompareHelper6(this.cardRefInputChan, __other.cardRefInputChan))
            {
                return false;
            }

            if (!this.__CompareHelper7(this.aVPort, __other.aVPort))
            {
                return false;
            }

            if (!this.__CompareHelper8(this.dynamicEq, __other.dynamicEq))
            {
                return false;
            }

            if (!this.__CompareHelper9(this.routableOutputs, __other.routableOutputs))
            {
                return false;
            }

            // TtpControl compares by its integer value, so two instances both holding the invalid
            // default are equal on this field.
            if (this.ttpControl != __other.ttpControl)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sizes the four lists whose item types report their own size: 4 for the count plus each
        /// item's WireByteSize. Example: two items of 20 and 24 bytes give 4 + 20 + 24 = 48, and an
        /// empty list gives 4.
        /// </summary>
        private int __MemberSizeHelper1(List<IPCChanClass> __member)
        {
            int structSize = 4;
            foreach (IPCChanClass value in __member)
            {
                structSize += value.WireByteSize;
            }

            return structSize;
        }

        /// <summary>
        /// Same sum for CardAlgoIOChanClass items.
        /// </summary>
        private int __MemberSizeHelper2(List<CardAlgoIOChanClass> __member)
        {
            int structSize = 4;
            foreach (CardAlgoIOChanClass value in __member)
            {
                structSize += value.WireByteSize;
            }

            return structSize;
        }

        /// <summary>
        /// Same sum for AVPortClass items.
        /// </summary>
        private int __MemberSizeHelper3(List<AVPortClass> __member)
        {
            int structSize = 4;
            foreach (AVPortClass value in __member)
            {
                structSize += value.WireByteSize;
            }

            return structSize;
        }

        /// <summary>
        /// Same sum for RoutableOutputsClass items, the last variable-size list.
        /// </summary>
        private int __MemberSizeHelper4(List<RoutableOutputsClass> __member)
        {
            int structSize = 4;
            foreach (RoutableOutputsClass value in __member)
            {
                structSize += value.WireByteSize;
            }

            return structSize;
        }

        private bool __UnpackHelper1(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<FixedIOChanClass> __sequenceList)
        {
            // Fails when fewer than 4 bytes remain for the count. The caller reaches this only
            // with at least one byte left, so this covers 1 to 3 bytes.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // The count is read as unsigned. A count too large for the record is not rejected
                // up front; the end test inside the loop catches it.
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // The int index is compared with the unsigned count as a long, so a count above
                // int.MaxValue still loops correctly until the record runs out.
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    FixedIOChanClass __sequenceItem = new FixedIOChanClass();
                    // Reaching the record end before the count is met fails rather than adding
                    // default items. Example: count 3 with a record that ends after two items
                    // returns false with those two already added.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    // The item decodes under the same record limit and moves the shared cursor
                    // past itself on success.
                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    // Items are added one at a time as they decode, so a failure partway leaves
                    // the earlier items in the list.
                    __sequenceList.Add(__sequenceItem);
                }

                // A count of 0 returns true after consuming only the 4 count bytes.
                return true;
            }

            return false;
        }

        private bool __UnpackHelper2(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<NetworkIOChanClass> __sequenceList)
        {
            // Same steps as the FixedIOChanClass unpack helper, for NetworkIOChanClass items.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    NetworkIOChanClass __sequenceItem = new NetworkIOChanClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper3(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<IPCChanClass> __sequenceList)
        {
            // Same steps, for IPCChanClass items, whose length varies per item.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    IPCChanClass __sequenceItem = new IPCChanClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper4(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<CardRawInputChanClass> __sequenceList)
        {
            // Same steps, for CardRawInputChanClass items.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    CardRawInputChanClass __sequenceItem = new CardRawInputChanClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper5(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<CardAlgoIOChanClass> __sequenceList)
        {
            // Same steps, for CardAlgoIOChanClass items.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    CardAlgoIOChanClass __sequenceItem = new CardAlgoIOChanClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper6(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<CardRefInputChanClass> __sequenceList)
        {
            // Same steps, for CardRefInputChanClass items.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    CardRefInputChanClass __sequenceItem = new CardRefInputChanClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper7(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<AVPortClass> __sequenceList)
        {
            // Same steps, for AVPortClass items.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    AVPortClass __sequenceItem = new AVPortClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper8(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<DynamicDelayEQ> __sequenceList)
        {
            // Same steps, for DynamicDelayEQ items.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    DynamicDelayEQ __sequenceItem = new DynamicDelayEQ();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper9(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<RoutableOutputsClass> __sequenceList)
        {
            // Same steps, for RoutableOutputsClass items, the last list before TtpControl.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __index = 0; __index < __sequenceLength; ++__index)
                {
                    RoutableOutputsClass __sequenceItem = new RoutableOutputsClass();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__sequenceItem);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the count as four big-endian bytes, then each item packs itself at the shared
        /// cursor. This count is exactly what the matching unpack helper loops on.
        /// </summary>
        private void __PackHelper1(List<FixedIOChanClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            // Items are written in list order, which is the order unpack adds them back.
            foreach (FixedIOChanClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for NetworkIOChanClass items.
        /// </summary>
        private void __PackHelper2(List<NetworkIOChanClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (NetworkIOChanClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for IPCChanClass items. Their packed sizes must match what the size helper
        /// summed.
        /// </summary>
        private void __PackHelper3(List<IPCChanClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (IPCChanClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for CardRawInputChanClass items.
        /// </summary>
        private void __PackHelper4(List<CardRawInputChanClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (CardRawInputChanClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for CardAlgoIOChanClass items.
        /// </summary>
        private void __PackHelper5(List<CardAlgoIOChanClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (CardAlgoIOChanClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for CardRefInputChanClass items.
        /// </summary>
        private void __PackHelper6(List<CardRefInputChanClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (CardRefInputChanClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for AVPortClass items.
        /// </summary>
        private void __PackHelper7(List<AVPortClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (AVPortClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for DynamicDelayEQ items.
        /// </summary>
        private void __PackHelper8(List<DynamicDelayEQ> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (DynamicDelayEQ __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same layout for RoutableOutputsClass items.
        /// </summary>
        private void __PackHelper9(List<RoutableOutputsClass> __member, byte[] __destination, ref int __index)
        {
            int __collectionSize = __member.Count;
            __destination[__index++] = (byte)(__collectionSize >> 24);
            __destination[__index++] = (byte)(__collectionSize >> 16);
            __destination[__index++] = (byte)(__collectionSize >> 8);
            __destination[__index++] = (byte)__collectionSize;
            foreach (RoutableOutputsClass __oitem in __member)
            {
                __oitem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step, returning false as soon as the second runs out or a pair
        /// differs. At the end it returns false if the second still has items, so only equal length
        /// with pairwise ValueEquals gives true. Example: [a, b] against [a, b, c] passes two pairs
        /// and then fails on c.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<FixedIOChanClass> __item1, IEnumerable<FixedIOChanClass> __item2)
        {
            using IEnumerator<FixedIOChanClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<FixedIOChanClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            // Both using declarations dispose their enumerators on every return path, including
            // the early ones.
            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for NetworkIOChanClass items.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<NetworkIOChanClass> __item1, IEnumerable<NetworkIOChanClass> __item2)
        {
            using IEnumerator<NetworkIOChanClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<NetworkIOChanClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for IPCChanClass items.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<IPCChanClass> __item1, IEnumerable<IPCChanClass> __item2)
        {
            using IEnumerator<IPCChanClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<IPCChanClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for CardRawInputChanClass items.
        /// </summary>
        private bool __CompareHelper4(IEnumerable<CardRawInputChanClass> __item1, IEnumerable<CardRawInputChanClass> __item2)
        {
            using IEnumerator<CardRawInputChanClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<CardRawInputChanClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for CardAlgoIOChanClass items.
        /// </summary>
        private bool __CompareHelper5(IEnumerable<CardAlgoIOChanClass> __item1, IEnumerable<CardAlgoIOChanClass> __item2)
        {
            using IEnumerator<CardAlgoIOChanClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<CardAlgoIOChanClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for CardRefInputChanClass items.
        /// </summary>
        private bool __CompareHelper6(IEnumerable<CardRefInputChanClass> __item1, IEnumerable<CardRefInputChanClass> __item2)
        {
            using IEnumerator<CardRefInputChanClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<CardRefInputChanClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for AVPortClass items.
        /// </summary>
        private bool __CompareHelper7(IEnumerable<AVPortClass> __item1, IEnumerable<AVPortClass> __item2)
        {
            using IEnumerator<AVPortClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<AVPortClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for DynamicDelayEQ items.
        /// </summary>
        private bool __CompareHelper8(IEnumerable<DynamicDelayEQ> __item1, IEnumerable<DynamicDelayEQ> __item2)
        {
            using IEnumerator<DynamicDelayEQ> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<DynamicDelayEQ> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }

        /// <summary>
        /// Same comparison for RoutableOutputsClass items, the last list ValueEquals checks before
        /// TtpControl.
        /// </summary>
        private bool __CompareHelper9(IEnumerable<RoutableOutputsClass> __item1, IEnumerable<RoutableOutputsClass> __item2)
        {
            using IEnumerator<RoutableOutputsClass> __myenum1 = __item1.GetEnumerator();
            using IEnumerator<RoutableOutputsClass> __myenum2 = __item2.GetEnumerator();
            while (__myenum1.MoveNext())
            {
                if (!__myenum2.MoveNext())
                {
                    return false;
                }

                if (!__myenum1.Current.ValueEquals(__myenum2.Current))
                {
                    return false;
                }
            }

            return !__myenum2.MoveNext();
        }
    }
}
