/*
 * Defines two message classes that convert to and from a big-endian binary wire format and to and
 * from JSON, and compare by value. Each encoded struct starts with a 4-byte size header, followed
 * by its fields in declaration order, each 4 bytes wide. CardAlgoInputChanClass_Flat has only
 * fixed-width fields and always encodes to 40 bytes. CardAlgoIOChanClass adds two lists after its
 * scalar fields, each written as a 4-byte count followed by the packed items, so its size depends
 * on the list lengths. Unpacking reads fields until the size header's limit is reached, and on
 * success advances the caller's index past the whole struct.
 */
#pragma warning disable 1591

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    
    using System.Text.Json.Nodes;
    using System.Text.Json;
    
    /// <summary>
    /// Fixed-size record of nine 4-byte fields; it implements the wire, JSON and object interfaces,
    /// so it can be packed, unpacked, serialized and compared like the other generated message
    /// classes.
    /// </summary>
    public sealed class CardAlgoInputChanClass_Flat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Field order here matches the order in which the pack and unpack methods and ToJson
        /// handle the fields; changing one without the others breaks round trips.
        /// </summary>
        private int ioCardIndex;
        private int ioRelIndex;
        private int blockChanIndex;
        private int dspCardIndex;
        private int dspRelIndex;
        private int bufId;
        private bool connectedToCardRawInput;
        private CardAlgoInputChanType type;
        private BufferDataFormatType format;
        /// <summary>
        /// The integers start at zero and the two enums at their INVALID members, so any field that
        /// UnpackWireBytes or FromJson does not reach keeps these values on a new instance.
        /// </summary>
        public CardAlgoInputChanClass_Flat()
        {
            this.ioCardIndex = 0;
            this.ioRelIndex = 0;
            this.blockChanIndex = 0;
            this.dspCardIndex = 0;
            this.dspRelIndex = 0;
            this.bufId = 0;
            this.connectedToCardRawInput = false;
            this.type = CardAlgoInputChanType.INVALID_CARDALGOINPUTCHANTYPE;
            this.format = BufferDataFormatType.INVALID_BUFFERDATAFORMATTYPE;
        }
        public int IoCardIndex
        {
            get {return this.ioCardIndex;}
            set {this.ioCardIndex = value;}
        }
        public int IoRelIndex
        {
            get {return this.ioRelIndex;}
            set {this.ioRelIndex = value;}
        }
        public int BlockChanIndex
        {
            get {return this.blockChanIndex;}
            set {this.blockChanIndex = value;}
        }
        public int DspCardIndex
        {
            get {return this.dspCardIndex;}
            set {this.dspCardIndex = value;}
        }
        public int DspRelIndex
        {
            get {return this.dspRelIndex;}
            set {this.dspRelIndex = value;}
        }
        public int BufId
        {
            get {return this.bufId;}
            set {this.bufId = value;}
        }
        public bool ConnectedToCardRawInput
        {
            get {return this.connectedToCardRawInput;}
            set {this.connectedToCardRawInput = value;}
        }
        public CardAlgoInputChanType Type
        {
            get {return this.type;}
            set {this.type = value;}
        }
        public BufferDataFormatType Format
        {
            get {return this.format;}
            set {this.format = value;}
        }
        /// <summary>
        /// 40 bytes is the 4-byte size header plus nine fields of 4 bytes each (4 + 9 × 4);
        /// PackWireBytes writes exactly this many bytes.
        /// </summary>
        public int WireByteSize {
            get{
                return 40;
            }
        }
        /// <summary>
        /// Always true because no field has variable length.
        /// </summary>
        public bool SizeIsConstant{
            get { return true; }
        }
        public System.Type ValueType(){
            return typeof (CardAlgoInputChanClass_Flat);
        }
        /// <summary>
        /// Returns this instance itself, so changes through the returned object affect this one.
        /// </summary>
        public object AsValue(){
            return this;
        }
        /// <summary>
        /// Decodes a buffer that holds just this struct, starting at offset 0 and allowed to use
        /// the whole array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes){
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads a big-endian struct at __index without going past __indexLimit, and returns false
        /// on any framing error. Fields are assigned as they are read, so on failure the fields
        /// read before the error stay changed while __index stays where it was. On success __index
        /// moves past the struct, which lets callers decode structs one after another from one
        /// buffer.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            int __structSize = 0;
            // At least the 4-byte size header must fit before the limit, otherwise nothing is read
            // and the result is false.
            bool __status = ((__currentIndex + 4) <= __indexLimit);
            if (__status)
            {
                // The header is big-endian and read as a signed int, so a first byte of 0x80 or
                // more gives a negative size, which the next check rejects.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A size of 4 or less would hold no fields, and a size that runs past the limit
                // would read outside this struct's bytes; both fail.
                if (__structSize <= 4 || ((__index + __structSize) > __indexLimit))
                {
                    __status = false;
                }
                else
                {
                    // From here on the struct's own declared end is the limit. For example, a
                    // header of 40 read at index 100 sets the limit to 140, even if the buffer
                    // goes further.
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        this.ioCardIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                        __currentIndex = __currentIndex + 4;
                    }
                    else
                    {
                        // A field that does not fit is accepted only if the struct ends exactly at
                        // this field boundary; the remaining fields then keep their earlier
                        // values. If 1 to 3 stray bytes remain, the result is false.
                        __status = (__currentIndex==__indexLimit);
                    }
                    if (__status)
                    {
                        if ((__currentIndex + 4) <= __indexLimit)
                        {
                            this.ioRelIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                            __currentIndex = __currentIndex + 4;
                        }
                        else
                        {
                            __status = (__currentIndex==__indexLimit);
                        }
                        if (__status)
                        {
                            if ((__currentIndex + 4) <= __indexLimit)
                            {
                                this.blockChanIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                __currentIndex = __currentIndex + 4;
                            }
                            else
                            {
                                __status = (__currentIndex==__indexLimit);
                            }
                            if (__status)
                            {
                                if ((__currentIndex + 4) <= __indexLimit)
                                {
                                    this.dspCardIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                    __currentIndex = __currentIndex + 4;
                                }
                                else
                                {
                                    __status = (__currentIndex==__indexLimit);
                                }
                                if (__status)
                                {
                                    if ((__currentIndex + 4) <= __indexLimit)
                                    {
                                        this.dspRelIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                        __currentIndex = __currentIndex + 4;
                                    }
                                    else
                                    {
                                        __status = (__currentIndex==__indexLimit);
                                    }
                                    if (__status)
                                    {
                                        if ((__currentIndex + 4) <= __indexLimit)
                                        {
                                            this.bufId = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                            __currentIndex = __currentIndex + 4;
                                        }
                                        else
                                        {
                                            __status = (__currentIndex==__indexLimit);
                                        }
                                        if (__status)
                                        {
                                            if ((__currentIndex + 4) <= __indexLimit)
                                            {
                                                // Any nonzero byte in the 4-byte slot reads as true,
                                                // although packing only ever writes a 0 or 1 in the
                                                // last byte.
                                                this.connectedToCardRawInput = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                                                __currentIndex = __currentIndex + 4;
                                            }
                                            else
                                            {
                                                __status = (__currentIndex==__indexLimit);
                                            }
                                            if (__status)
                                            {
                                                if ((__currentIndex + 4) <= __indexLimit)
                                                {
                                                    // Casting an int to an enum does not check that the
                                                    // value is a defined member, so undefined numbers
                                                    // are stored as they are.
                                                    this.type = (CardAlgoInputChanType)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                                    __currentIndex = __currentIndex + 4;
                                                }
                                                else
                                                {
                                                    __status = (__currentIndex==__indexLimit);
                                                }
                                                if (__status)
                                                {
                                                    if ((__currentIndex + 4) <= __indexLimit)
                                                    {
                                                        this.format = (BufferDataFormatType)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                                        __currentIndex = __currentIndex + 4;
                                                    }
                                                    else
                                                    {
                                                        __status = (__currentIndex==__indexLimit);
                                                    }
                                                }
                                            }}}}}}}}}
            // The index advances by the declared struct size, not by the bytes actually consumed,
            // so trailing bytes inside the struct are skipped.
            if (__status)
            {
                __index = __index + __structSize;
            }
            return __status;
        }
        /// <summary>
        /// Allocates a buffer of exactly WireByteSize (40) bytes and fills it from offset 0, with
        /// the size header first.
        /// </summary>
        public byte[] PackWireBytes(){
            int __size = this.WireByteSize;
            byte[] __wireBytes = new byte[__size];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __size);
            return __wireBytes;
        }
        /// <summary>
        /// Writes into a caller-owned buffer at __index and advances __index by 40; the buffer must
        /// have at least that much room from __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index){
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the header and then every field big-endian, with no bounds checks; if the
        /// destination is too short, the array indexing throws IndexOutOfRangeException partway
        /// through. __structSize is only written into the header; it does not limit how many bytes
        /// are written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size header uses the same big-endian order that UnpackWireBytes expects.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(this.ioCardIndex >> 24);
            __destination[__index++] = (byte)(this.ioCardIndex >> 16);
            __destination[__index++] = (byte)(this.ioCardIndex >> 8);
            __destination[__index++] = (byte)this.ioCardIndex;
            __destination[__index++] = (byte)(this.ioRelIndex >> 24);
            __destination[__index++] = (byte)(this.ioRelIndex >> 16);
            __destination[__index++] = (byte)(this.ioRelIndex >> 8);
            __destination[__index++] = (byte)this.ioRelIndex;
            __destination[__index++] = (byte)(this.blockChanIndex >> 24);
            __destination[__index++] = (byte)(this.blockChanIndex >> 16);
            __destination[__index++] = (byte)(this.blockChanIndex >> 8);
            __destination[__index++] = (byte)this.blockChanIndex;
            __destination[__index++] = (byte)(this.dspCardIndex >> 24);
            __destination[__index++] = (byte)(this.dspCardIndex >> 16);
            __destination[__index++] = (byte)(this.dspCardIndex >> 8);
            __destination[__index++] = (byte)this.dspCardIndex;
            __destination[__index++] = (byte)(this.dspRelIndex >> 24);
            __destination[__index++] = (byte)(this.dspRelIndex >> 16);
            __destination[__index++] = (byte)(this.dspRelIndex >> 8);
            __destination[__index++] = (byte)this.dspRelIndex;
            __destination[__index++] = (byte)(this.bufId >> 24);
            __destination[__index++] = (byte)(this.bufId >> 16);
            __destination[__index++] = (byte)(this.bufId >> 8);
            __destination[__index++] = (byte)this.bufId;
            // The bool takes a full 4-byte slot: three zero bytes, then 1 for true or 0 for false.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.connectedToCardRawInput ? 1 : 0);
            // Enums go on the wire as their underlying int value, big-endian.
            __destination[__index++] = (byte)((int)this.type>>24);
            __destination[__index++] = (byte)((int)this.type>>16);
            __destination[__index++] = (byte)((int)this.type>>8);
            __destination[__index++] = (byte)(int)(this.type);
            __destination[__index++] = (byte)((int)this.format>>24);
            __destination[__index++] = (byte)((int)this.format>>16);
            __destination[__index++] = (byte)((int)this.format>>8);
            __destination[__index++] = (byte)(int)(this.format);
        }
        /// <summary>
        /// Integers and the bool become JSON numbers and a JSON boolean, while both enums are
        /// written by member name through ToString, so FromJson must parse names back.
        /// </summary>
        public JsonNode ToJson(){
            return new JsonObject{
                {"ioCardIndex", ioCardIndex},
                {"ioRelIndex", ioRelIndex},
                {"blockChanIndex", blockChanIndex},
                {"dspCardIndex", dspCardIndex},
                {"dspRelIndex", dspRelIndex},
                {"bufId", bufId},
                {"connectedToCardRawInput", connectedToCardRawInput},
                {"type", type.ToString()},
                {"format", format.ToString()}
            };
        }
        /// <summary>
        /// Reads every property by the same name ToJson writes and overwrites each field. The enum
        /// members are recovered by name through Enum.Parse.
        /// </summary>
        public void FromJson(JsonNode jvalue){
            this.ioCardIndex = (int)jvalue["ioCardIndex"];
            this.ioRelIndex = (int)jvalue["ioRelIndex"];
            this.blockChanIndex = (int)jvalue["blockChanIndex"];
            this.dspCardIndex = (int)jvalue["dspCardIndex"];
            this.dspRelIndex = (int)jvalue["dspRelIndex"];
            this.bufId = (int)jvalue["bufId"];
            this.connectedToCardRawInput = (bool)jvalue["connectedToCardRawInput"];
            // Enum.Parse throws if the text matches no member name and is not a number; this uses
            // the JSON node's string form.
            this.type = (CardAlgoInputChanType)System.Enum.Parse(typeof(CardAlgoInputChanType), jvalue["type"].ToString());
            this.format = (BufferDataFormatType)System.Enum.Parse(typeof(BufferDataFormatType), jvalue["format"].ToString());
        }
        /// <summary>
        /// Compares all nine fields with ==. Null gives false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj){
            if (__otherObj == null) return false;
            // Casting a different implementation of the interface throws InvalidCastException
            // instead of returning false.
            CardAlgoInputChanClass_Flat qqq = (CardAlgoInputChanClass_Flat) __otherObj;
            if (!(this.ioCardIndex == qqq.ioCardIndex)) return false;
            if (!(this.ioRelIndex == qqq.ioRelIndex)) return false;
            if (!(this.blockChanIndex == qqq.blockChanIndex)) return false;
            if (!(this.dspCardIndex == qqq.dspCardIndex)) return false;
            if (!(this.dspRelIndex == qqq.dspRelIndex)) return false;
            if (!(this.bufId == qqq.bufId)) return false;
            if (!(this.connectedToCardRawInput == qqq.connectedToCardRawInput)) return false;
            if (!(this.type == qqq.type)) return false;
            if (!(this.format == qqq.format)) return false;
            return true;
        }
    }
    
    /// <summary>
    /// Record of three scalar indexes followed by two lists of input and output channel objects.
    /// Its wire size changes with the list lengths, and the lists are packed, unpacked, serialized
    /// and compared item by item through the helper methods below.
    /// </summary>
    public sealed class CardAlgoIOChanClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int blockChanIndex;
        private int ioCardIndex;
        private int ioRelIndex;
        /// <summary>
        /// The lists are created once in the constructor and never replaced; callers fill them
        /// through the getters, and unpacking and FromJson append to them.
        /// </summary>
        private readonly System.Collections.Generic.List<CardAlgoInputChanClass> cardAlgoInputChan;
        private readonly System.Collections.Generic.List<CardAlgoOutputChanClass> cardAlgoOutputChan;
        public CardAlgoIOChanClass()
        {
            this.blockChanIndex = 0;
            this.ioCardIndex = 0;
            this.ioRelIndex = 0;
            this.cardAlgoInputChan = new System.Collections.Generic.List<CardAlgoInputChanClass>();
            this.cardAlgoOutputChan = new System.Collections.Generic.List<CardAlgoOutputChanClass>();
        }
        public int BlockChanIndex
        {
            get {return this.blockChanIndex;}
            set {this.blockChanIndex = value;}
        }
        public int IoCardIndex
        {
            get {return this.ioCardIndex;}
            set {this.ioCardIndex = value;}
        }
        public int IoRelIndex
        {
            get {return this.ioRelIndex;}
            set {this.ioRelIndex = value;}
        }
        /// <summary>
        /// Returns the live list, so items added here are included in the next pack, ToJson or
        /// comparison.
        /// </summary>
        public System.Collections.Generic.List<CardAlgoInputChanClass> CardAlgoInputChan
        {
            get {return this.cardAlgoInputChan;}
        }
        public System.Collections.Generic.List<CardAlgoOutputChanClass> CardAlgoOutputChan
        {
            get {return this.cardAlgoOutputChan;}
        }
        /// <summary>
        /// 16 bytes cover the size header and three ints, and each list adds a 4-byte count plus a
        /// fixed per-item size (28 bytes for inputs, 24 for outputs). For example, two inputs and
        /// one output give 16 + (2 × 28 + 4) + (1 × 24 + 4) = 104.
        /// </summary>
        public int WireByteSize {
            get{
                return
                    16+
                    (cardAlgoInputChan.Count * 28 + 4) +
                    (cardAlgoOutputChan.Count * 24 + 4);
            }
        }
        /// <summary>
        /// False because the encoded length depends on how many items the two lists hold.
        /// </summary>
        public bool SizeIsConstant{
            get { return false; }
        }
        public System.Type ValueType(){
            return typeof (CardAlgoIOChanClass);
        }
        public object AsValue(){
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes){
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Same header and scalar-field rules as the fixed-size class, followed by the two lists.
        /// Unpacked items are appended to the existing lists, which are not cleared first.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            int __structSize = 0;
            bool __status = ((__currentIndex + 4) <= __indexLimit);
            if (__status)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if (__structSize <= 4 || ((__index + __structSize) > __indexLimit))
                {
                    __status = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        this.blockChanIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                        __currentIndex = __currentIndex + 4;
                    }
                    else
                    {
                        __status = (__currentIndex==__indexLimit);
                    }
                    if (__status)
                    {
                        if ((__currentIndex + 4) <= __indexLimit)
                        {
                            this.ioCardIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                            __currentIndex = __currentIndex + 4;
                        }
                        else
                        {
                            __status = (__currentIndex==__indexLimit);
                        }
                        if (__status)
                        {
                            if ((__currentIndex + 4) <= __indexLimit)
                            {
                                this.ioRelIndex = (int)((int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3]);
                                __currentIndex = __currentIndex + 4;
                            }
                            else
                            {
                                __status = (__currentIndex==__indexLimit);
                            }
                            if (__status)
                            {
                                // Each list is read only if bytes remain before the struct's end,
                                // so a struct that ends after ioRelIndex, or after the input list,
                                // is accepted, and the lists that are not read stay unchanged.
                                if (__currentIndex != __indexLimit)
                                {
                                    __status = this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.cardAlgoInputChan);
                                    if (__status)
                                    {
                                        if (__currentIndex != __indexLimit)
                                        {
                                            __status = this.__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.cardAlgoOutputChan);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__status)
            {
                // The caller's index moves by the header size only on success, skipping any bytes
                // not consumed inside the struct.
                __index = __index + __structSize;
            }
            return __status;
        }
        /// <summary>
        /// Computes WireByteSize once, allocates exactly that many bytes and writes it as the
        /// header, so the list contents must match the 28- and 24-byte per-item sizes used there.
        /// </summary>
        public byte[] PackWireBytes(){
            int __size = this.WireByteSize;
            byte[] __wireBytes = new byte[__size];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __size);
            return __wireBytes;
        }
        /// <summary>
        /// Writes into a caller-owned buffer at __index; the buffer needs WireByteSize bytes of
        /// room from __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index){
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the header and the three scalars big-endian, then the input list and then the
        /// output list; this order must match UnpackWireBytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(this.blockChanIndex >> 24);
            __destination[__index++] = (byte)(this.blockChanIndex >> 16);
            __destination[__index++] = (byte)(this.blockChanIndex >> 8);
            __destination[__index++] = (byte)this.blockChanIndex;
            __destination[__index++] = (byte)(this.ioCardIndex >> 24);
            __destination[__index++] = (byte)(this.ioCardIndex >> 16);
            __destination[__index++] = (byte)(this.ioCardIndex >> 8);
            __destination[__index++] = (byte)this.ioCardIndex;
            __destination[__index++] = (byte)(this.ioRelIndex >> 24);
            __destination[__index++] = (byte)(this.ioRelIndex >> 16);
            __destination[__index++] = (byte)(this.ioRelIndex >> 8);
            __destination[__index++] = (byte)this.ioRelIndex;
            // Each helper writes a 4-byte count and then each item's own encoding, advancing the
            // same __index.
            __PackHelper1(cardAlgoInputChan, __destination, ref __index);
            __PackHelper2(cardAlgoOutputChan, __destination, ref __index);
        }
        /// <summary>
        /// Lists become JSON arrays of each item's own ToJson output, in list order.
        /// </summary>
        public JsonNode ToJson(){
            return new JsonObject{
                {"blockChanIndex", blockChanIndex},
                {"ioCardIndex", ioCardIndex},
                {"ioRelIndex", ioRelIndex},
                {"cardAlgoInputChan", __ToJsonHelper1(cardAlgoInputChan)},
                {"cardAlgoOutputChan", __ToJsonHelper2(cardAlgoOutputChan)}
            };
        }
        /// <summary>
        /// The scalar properties overwrite the fields, while the two array properties are appended
        /// to the current lists, so calling FromJson on a non-empty instance keeps the old items
        /// ahead of the new ones.
        /// </summary>
        public void FromJson(JsonNode jvalue){
            this.blockChanIndex = (int)jvalue["blockChanIndex"];
            this.ioCardIndex = (int)jvalue["ioCardIndex"];
            this.ioRelIndex = (int)jvalue["ioRelIndex"];
            __FromJsonHelper1((JsonArray)jvalue["cardAlgoInputChan"], this.cardAlgoInputChan);
            __FromJsonHelper2((JsonArray)jvalue["cardAlgoOutputChan"], this.cardAlgoOutputChan);
        }
        /// <summary>
        /// Builds a new array and adds each input channel's JSON in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(System.Collections.Generic.List<CardAlgoInputChanClass> __member){
            JsonArray __j = new JsonArray();
            foreach(var __item in __member){
                __j.Add(__item.ToJson());
            }
            return __j;
        }
        /// <summary>
        /// Same as __ToJsonHelper1 for the output channel list.
        /// </summary>
        private JsonNode __ToJsonHelper2(System.Collections.Generic.List<CardAlgoOutputChanClass> __member){
            JsonArray __j = new JsonArray();
            foreach(var __item in __member){
                __j.Add(__item.ToJson());
            }
            return __j;
        }
        /// <summary>
        /// Creates one new input channel per array element, fills it from that element and appends
        /// it to __l.
        /// </summary>
        private void __FromJsonHelper1(JsonArray jvalue, System.Collections.Generic.List<CardAlgoInputChanClass> __l){
            foreach (var __item in jvalue)
            {
                var __it = new CardAlgoInputChanClass();
                __it.FromJson(__item);
                __l.Add(__it);
            }
        }
        /// <summary>
        /// Same as __FromJsonHelper1 for output channels.
        /// </summary>
        private void __FromJsonHelper2(JsonArray jvalue, System.Collections.Generic.List<CardAlgoOutputChanClass> __l){
            foreach (var __item in jvalue)
            {
                var __it = new CardAlgoOutputChanClass();
                __it.FromJson(__item);
                __l.Add(__it);
            }
        }
        /// <summary>
        /// Scalars are compared with ==, and the lists pairwise in order through the compare
        /// helpers. A null argument gives false, and a different implementation of the interface
        /// throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj){
            if (__otherObj == null) return false;
            CardAlgoIOChanClass qqq = (CardAlgoIOChanClass) __otherObj;
            if (!(this.blockChanIndex == qqq.blockChanIndex)) return false;
            if (!(this.ioCardIndex == qqq.ioCardIndex)) return false;
            if (!(this.ioRelIndex == qqq.ioRelIndex)) return false;
            if (!this.__CompareHelper1(this.cardAlgoInputChan, qqq.cardAlgoInputChan)) return false;
            if (!this.__CompareHelper2(this.cardAlgoOutputChan, qqq.cardAlgoOutputChan)) return false;
            return true;
        }
        /// <summary>
        /// Reads the 4-byte list count and then up to that many items, appending each one that
        /// decodes. Returns false if the count itself does not fit before the limit, or if an item
        /// fails to decode; items already appended before a failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<CardAlgoInputChanClass> __sequenceList){
            bool __status = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // The count is read as unsigned, so a first byte of 0x80 or more gives a count
                // above int.MaxValue instead of a negative number. A count of 0 skips the loop and
                // returns true.
                uint __itemCount = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                for (int i = 0; i < __itemCount; i++)
                {
                    var __item = new CardAlgoInputChanClass();
                    // Reaching the struct's end before the count is used up stops the loop with
                    // success. For example, a count of 5 with only 2 items' bytes present appends
                    // 2 and returns true.
                    if (__currentIndex==__indexLimit){
                        __status=true;
                        break;
                    }
                    // Each item reads its own size header and advances __currentIndex by that
                    // size, bounded by this struct's limit.
                    __status = __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
                    if (!__status){
                        break;
                    }
                    __sequenceList.Add(__item);
                }
                return __status;
            }
            return false;
        }
        /// <summary>
        /// Same logic as __UnpackHelper1, applied to the output channel list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<CardAlgoOutputChanClass> __sequenceList){
            bool __status = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __itemCount = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                for (int i = 0; i < __itemCount; i++)
                {
                    var __item = new CardAlgoOutputChanClass();
                    if (__currentIndex==__indexLimit){
                        __status=true;
                        break;
                    }
                    __status = __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
                    if (!__status){
                        break;
                    }
                    __sequenceList.Add(__item);
                }
                return __status;
            }
            return false;
        }
        /// <summary>
        /// Writes the item count big-endian, then each item's packed bytes back to back; unpacking
        /// reads this count back before the items.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<CardAlgoInputChanClass> __member, byte[] __destination, ref int __index){
            int __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)__length;
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Same layout as __PackHelper1, for the output channel list.
        /// </summary>
        private void __PackHelper2(System.Collections.Generic.List<CardAlgoOutputChanClass> __member, byte[] __destination, ref int __index){
            int __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)__length;
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences together and calls ValueEquals on each pair in order. A difference
        /// in length at either end gives false, and both enumerators are disposed even on an early
        /// return.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<CardAlgoInputChanClass> __item1, System.Collections.Generic.IEnumerable<CardAlgoInputChanClass> __item2){
            System.Collections.Generic.IEnumerator<CardAlgoInputChanClass> __enumerator1 = __item1.GetEnumerator();
            System.Collections.Generic.IEnumerator<CardAlgoInputChanClass> __enumerator2 = __item2.GetEnumerator();
            try {
                while (__enumerator1.MoveNext())
                {
                    if (!__enumerator2.MoveNext()) return false;
                    if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) return false;
                }
                // The first sequence is exhausted here, so the two are equal only if the second
                // has no more items either.
                return !__enumerator2.MoveNext();
            }finally{
                __enumerator1.Dispose();
                __enumerator2.Dispose();
            }
        }
        /// <summary>
        /// Same pairwise, order-sensitive comparison as __CompareHelper1, for output channels.
        /// </summary>
        private bool __CompareHelper2(System.Collections.Generic.IEnumerable<CardAlgoOutputChanClass> __item1, System.Collections.Generic.IEnumerable<CardAlgoOutputChanClass> __item2){
            System.Collections.Generic.IEnumerator<CardAlgoOutputChanClass> __enumerator1 = __item1.GetEnumerator();
            System.Collections.Generic.IEnumerator<CardAlgoOutputChanClass> __enumerator2 = __item2.GetEnumerator();
            try {
                while (__enumerator1.MoveNext())
                {
                    if (!__enumerator2.MoveNext()) return false;
                    if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) return false;
                }
                return !__enumerator2.MoveNext();
            }finally{
                __enumerator1.Dispose();
                __enumerator2.Dispose();
            }
        }
    }
}
