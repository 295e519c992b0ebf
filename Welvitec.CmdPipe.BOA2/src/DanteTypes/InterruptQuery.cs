/*
 * Holds one status record (two link states, a run of flags and indexes, two growable lists, four
 * UTF-8 strings and two access policies) and converts it to and from a big-endian, length-prefixed
 * wire form and a JSON object. To pack, WireByteSize sets the buffer size, then a 4-byte total
 * length is written, followed by every field in declaration order, with helpers for the two lists.
 * Unpacking reads the same order back, using the length prefix to bound the read. It accepts a
 * body that stops on any field boundary and skips bytes beyond the last known field. ToJson and
 * FromJson map each field to a key of the same name, and ValueEquals compares all fields,
 * including list contents.
 */
namespace Welvitec.CmdPipe.BOA2.DanteTypes {
    using Welvitec.CmdPipe.BOA2.SharedTypes;
    using Welvitec.CmdPipe.Common.Utility;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;
    
    
    /// <summary>
    /// Each field below is one wire slot. Enums, ints and flags take 4 bytes, each list and string
    /// carries its own 4-byte count, and the two policies close the layout. The same instance also
    /// serves the JSON and object interfaces.
    /// </summary>
    public sealed class InterruptQuery : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        
        /// <summary>
        /// Written and read as the enum's underlying number in 32 bits, high byte first. Unpacking
        /// casts the raw number straight to the enum without a range check.
        /// </summary>
        private Welvitec.CmdPipe.BOA2.SharedTypes.LinkState primaryLinkState;
        
        private Welvitec.CmdPipe.BOA2.SharedTypes.LinkState secondaryLinkState;
        
        /// <summary>
        /// Flags like this one take four wire bytes. Packing writes 0, 0, 0, then 0 or 1. Unpacking
        /// treats any nonzero byte among the four as true, so 00 00 01 00 also reads as true.
        /// </summary>
        private bool networkConfigChanged;
        
        /// <summary>
        /// Kept as a signed int but shipped as four raw bytes. Unpacking goes through uint and
        /// back, so -1 packs to FF FF FF FF and comes back as -1.
        /// </summary>
        private int indexOfChangedRXChannelName;
        
        private int indexOfChangedTXChannelName;
        
        private bool rxStreamMalfunction;
        
        private bool txStreamMalfunction;
        
        private bool cantSyncToBackplane;
        
        private bool shouldBeNetworkClockMasterButIsnt;
        
        private bool areLogMsgsAvailable;
        
        private bool isMuted;
        
        /// <summary>
        /// Created once and never replaced. The getter hands out this same list, and unpacking and
        /// FromJson add items to it rather than assigning a new one. On the wire it is a 4-byte
        /// count followed by one byte per item.
        /// </summary>
        private readonly List<byte> changedCxnStatusIndices;
        
        /// <summary>
        /// Same ownership as the byte list. On the wire each item is two bytes, high byte first,
        /// after a 4-byte count.
        /// </summary>
        private readonly List<ushort> gpioChanges;
        
        /// <summary>
        /// Each string goes on the wire as a 4-byte count that includes a trailing zero byte, then
        /// the UTF-8 bytes, then that zero. It must be non-null when sizing or packing, since
        /// Encoding.UTF8.GetBytes throws ArgumentNullException for null.
        /// </summary>
        private string myUUID;
        
        private string grandMasterUUID;
        
        private string masterUUID;
        
        private string domainUUID;
        
        /// <summary>
        /// Written after the four strings as 32-bit big-endian enum numbers. Together with the
        /// remote policy these are the last known fields of the layout.
        /// </summary>
        private DanteAccessPolicy localPolicy;
        
        private DanteAccessPolicy remotePolicy;
        
        /// <summary>
        /// Sets every field to its empty value. UnpackWireBytes overwrites only the fields present
        /// in a message, so a short message unpacked into a fresh instance leaves the rest at these
        /// defaults.
        /// </summary>
        public InterruptQuery() {
            this.primaryLinkState = Welvitec.CmdPipe.BOA2.SharedTypes.LinkState.LINK_NONE;
            this.secondaryLinkState = Welvitec.CmdPipe.BOA2.SharedTypes.LinkState.LINK_NONE;
            this.networkConfigChanged = false;
            this.indexOfChangedRXChannelName = 0;
            this.indexOfChangedTXChannelName = 0;
            this.rxStreamMalfunction = false;
            this.txStreamMalfunction = false;
            this.cantSyncToBackplane = false;
            this.shouldBeNetworkClockMasterButIsnt = false;
            this.areLogMsgsAvailable = false;
            this.isMuted = false;
            this.changedCxnStatusIndices = new List<byte>();
            this.gpioChanges = new List<ushort>();
            this.myUUID = string.Empty;
            this.grandMasterUUID = string.Empty;
            this.masterUUID = string.Empty;
            this.domainUUID = string.Empty;
            this.localPolicy = DanteAccessPolicy.DANTE_ACCESS_POLICY__UNDEF;
            this.remotePolicy = DanteAccessPolicy.DANTE_ACCESS_POLICY__UNDEF;
        }
        
        /// <summary>
        /// The accessors do no validation. Any enum number, int or string set through them is
        /// written to the wire as it stands.
        /// </summary>
        public Welvitec.CmdPipe.BOA2.SharedTypes.LinkState PrimaryLinkState {
            get {
                return this.primaryLinkState;
            }
            set {
                this.primaryLinkState = value;
            }
        }
        
        public Welvitec.CmdPipe.BOA2.SharedTypes.LinkState SecondaryLinkState {
            get {
                return this.secondaryLinkState;
            }
            set {
                this.secondaryLinkState = value;
            }
        }
        
        public bool NetworkConfigChanged {
            get {
                return this.networkConfigChanged;
            }
            set {
                this.networkConfigChanged = value;
            }
        }
        
        /// <summary>
        /// Any int is accepted. It is written as four bytes, high first, and read back unchanged.
        /// </summary>
        public int IndexOfChangedRXChannelName {
            get {
                return this.indexOfChangedRXChannelName;
            }
            set {
                this.indexOfChangedRXChannelName = value;
            }
        }
        
        public int IndexOfChangedTXChannelName {
            get {
                return this.indexOfChangedTXChannelName;
            }
            set {
                this.indexOfChangedTXChannelName = value;
            }
        }
        
        public bool RxStreamMalfunction {
            get {
                return this.rxStreamMalfunction;
            }
            set {
                this.rxStreamMalfunction = value;
            }
        }
        
        public bool TxStreamMalfunction {
            get {
                return this.txStreamMalfunction;
            }
            set {
                this.txStreamMalfunction = value;
            }
        }
        
        public bool CantSyncToBackplane {
            get {
                return this.cantSyncToBackplane;
            }
            set {
                this.cantSyncToBackplane = value;
            }
        }
        
        public bool ShouldBeNetworkClockMasterButIsnt {
            get {
                return this.shouldBeNetworkClockMasterButIsnt;
            }
            set {
                this.shouldBeNetworkClockMasterButIsnt = value;
            }
        }
        
        public bool AreLogMsgsAvailable {
            get {
                return this.areLogMsgsAvailable;
            }
            set {
                this.areLogMsgsAvailable = value;
            }
        }
        
        public bool IsMuted {
            get {
                return this.isMuted;
            }
            set {
                this.isMuted = value;
            }
        }
        
        /// <summary>
        /// There is no setter. Callers change the contents of this shared list, and the next pack,
        /// size or JSON call sees those contents.
        /// </summary>
        public List<byte> ChangedCxnStatusIndices {
            get {
                return this.changedCxnStatusIndices;
            }
        }
        
        public List<ushort> GpioChanges {
            get {
                return this.gpioChanges;
            }
        }
        
        /// <summary>
        /// Any string is accepted. Its wire cost is its UTF-8 byte count, not its character count:
        /// "é" encodes to 2 bytes, so it adds 2 + 5 = 7 to WireByteSize.
        /// </summary>
        public string MyUUID {
            get {
                return this.myUUID;
            }
            set {
                this.myUUID = value;
            }
        }
        
        public string GrandMasterUUID {
            get {
                return this.grandMasterUUID;
            }
            set {
                this.grandMasterUUID = value;
            }
        }
        
        public string MasterUUID {
            get {
                return this.masterUUID;
            }
            set {
                this.masterUUID = value;
            }
        }
        
        public string DomainUUID {
            get {
                return this.domainUUID;
            }
            set {
                this.domainUUID = value;
            }
        }
        
        /// <summary>
        /// Stored and packed as the raw enum number, and written to JSON by name.
        /// </summary>
        public DanteAccessPolicy LocalPolicy {
            get {
                return this.localPolicy;
            }
            set {
                this.localPolicy = value;
            }
        }
        
        public DanteAccessPolicy RemotePolicy {
            get {
                return this.remotePolicy;
            }
            set {
                this.remotePolicy = value;
            }
        }
        
        /// <summary>
        /// Sum of the fixed part and the variable parts. The 56 covers the 4-byte length prefix,
        /// eleven 4-byte slots from PrimaryLinkState to IsMuted, and the two 4-byte policies (4 +
        /// 44 + 8). Each list adds its 4-byte count plus its items (1 byte each, or 2 for GPIO).
        /// Each string adds its UTF-8 length plus 5 for count and terminator. A fresh instance
        /// gives 56 + 4 + 4 + 4 * 5 = 84, and setting MyUUID to "abc" makes it 87.
        /// </summary>
        public int WireByteSize {
            get {
                return 56 + (4 + this.changedCxnStatusIndices.Count) + (4 + (this.gpioChanges.Count * 2)) + (System.Text.Encoding.UTF8.GetBytes(this.myUUID).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.grandMasterUUID).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.masterUUID).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.domainUUID).Length + 5);
            }
        }
        
        /// <summary>
        /// False because the lists and strings make the size vary, so WireByteSize has to be taken
        /// for each instance.
        /// </summary>
        public bool SizeIsConstant {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Reports this class as the value type behind the object interface.
        /// </summary>
        public System.Type ValueType() {
            return typeof(InterruptQuery);
        }
        
        /// <summary>
        /// Returns the instance itself, not a copy, so changes through the result affect this
        /// object.
        /// </summary>
        public object AsValue() {
            return this;
        }
        
        /// <summary>
        /// Treats the array as one message starting at offset 0. The updated index is dropped, so
        /// bytes after the message are ignored as long as the length prefix fits within the array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Parses one message starting at __index and bounded by __indexLimit. The first 4 bytes
        /// give the total message length, prefix included; once checked, the limit is narrowed to
        /// the message end. Fields are then read in pack order, each guarded by a check that its
        /// bytes fit. On success __index moves past the message by its declared length. On failure
        /// __index is left as it was, but fields read before the failing check keep their new
        /// values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int currentIndex = __index;
            int unpackSize = 0;
            // With no room even for the length prefix, the method fails without touching any
            // field.
            bool retVal = (currentIndex + 4) <= __indexLimit;
            if (retVal) {
                // Big-endian 32-bit length. A value above int.MaxValue turns negative in this cast
                // and is then rejected by the <= 4 test below.
                unpackSize = (int)((((((uint)(__wireBytes[currentIndex] << 24)) 
                            | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                            | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                            | __wireBytes[(currentIndex + 3)]));
                // Field reads start right after the prefix, while __index still marks the message
                // start for the final advance.
                currentIndex = (currentIndex + 4);
                // A length of 4 or less holds nothing but the prefix, and a length past the
                // caller's limit means the message is cut off; both fail. Example: at __index 10
                // with limit 100, a prefix of 84 gives 94 <= 100 and passes, narrowing the limit
                // to 94, while a prefix of 96 gives 106 > 100 and fails.
                if (((unpackSize <= 4) 
                            || ((__index + unpackSize) > __indexLimit))) {
                    retVal = false;
                }
                else {
                    // From here on the limit is the message end, so bytes of a following message
                    // are never read, even when the caller's limit is larger.
                    __indexLimit = (__index + unpackSize);
                    // Each nested step reads one 4-byte slot only if it fits. When it does not,
                    // the matching else sets the result to whether the message ended exactly at
                    // that field boundary. A message that stops cleanly after any field is
                    // accepted and the unread fields keep their current values; one that stops
                    // partway through a slot fails.
                    if ((currentIndex + 4) <= __indexLimit) {
                        // Link state read as a big-endian uint and cast to the enum.
                        this.primaryLinkState = ((Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)((((((uint)(__wireBytes[currentIndex] << 24)) 
                                    | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                    | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                    | __wireBytes[(currentIndex + 3)])));
                        currentIndex = (currentIndex + 4);
                        if ((currentIndex + 4) <= __indexLimit) {
                            // If the message ends before this slot, only PrimaryLinkState has been
                            // updated.
                            this.secondaryLinkState = ((Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)((((((uint)(__wireBytes[currentIndex] << 24)) 
                                        | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                        | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                        | __wireBytes[(currentIndex + 3)])));
                            currentIndex = (currentIndex + 4);
                            if ((currentIndex + 4) <= __indexLimit) {
                                // True when any of the four bytes is nonzero. This matches the 0,
                                // 0, 0, 1 that packing writes but also accepts other nonzero
                                // forms.
                                this.networkConfigChanged = ((((__wireBytes[currentIndex] != 0) 
                                            || (__wireBytes[(currentIndex + 1)] != 0)) 
                                            || (__wireBytes[(currentIndex + 2)] != 0)) 
                                            || (__wireBytes[(currentIndex + 3)] != 0));
                                currentIndex = (currentIndex + 4);
                                if ((currentIndex + 4) <= __indexLimit) {
                                    // Read as unsigned and cast to int, so a set top bit on the
                                    // wire gives a negative index.
                                    this.indexOfChangedRXChannelName = (int)((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                | __wireBytes[(currentIndex + 3)]));
                                    currentIndex = (currentIndex + 4);
                                    if ((currentIndex + 4) <= __indexLimit) {
                                        this.indexOfChangedTXChannelName = (int)((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                    | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                    | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                    | __wireBytes[(currentIndex + 3)]));
                                        currentIndex = (currentIndex + 4);
                                        if ((currentIndex + 4) <= __indexLimit) {
                                            this.rxStreamMalfunction = ((((__wireBytes[currentIndex] != 0) 
                                                        || (__wireBytes[(currentIndex + 1)] != 0)) 
                                                        || (__wireBytes[(currentIndex + 2)] != 0)) 
                                                        || (__wireBytes[(currentIndex + 3)] != 0));
                                            currentIndex = (currentIndex + 4);
                                            if ((currentIndex + 4) <= __indexLimit) {
                                                this.txStreamMalfunction = ((((__wireBytes[currentIndex] != 0) 
                                                            || (__wireBytes[(currentIndex + 1)] != 0)) 
                                                            || (__wireBytes[(currentIndex + 2)] != 0)) 
                                                            || (__wireBytes[(currentIndex + 3)] != 0));
                                                currentIndex = (currentIndex + 4);
                                                if ((currentIndex + 4) <= __indexLimit) {
                                                    this.cantSyncToBackplane = ((((__wireBytes[currentIndex] != 0) 
                                                                || (__wireBytes[(currentIndex + 1)] != 0)) 
                                                                || (__wireBytes[(currentIndex + 2)] != 0)) 
                                                                || (__wireBytes[(currentIndex + 3)] != 0));
                                                    currentIndex = (currentIndex + 4);
                                                    if ((currentIndex + 4) <= __indexLimit) {
                                                        this.shouldBeNetworkClockMasterButIsnt = ((((__wireBytes[currentIndex] != 0) 
                                                                    || (__wireBytes[(currentIndex + 1)] != 0)) 
                                                                    || (__wireBytes[(currentIndex + 2)] != 0)) 
                                                                    || (__wireBytes[(currentIndex + 3)] != 0));
                                                        currentIndex = (currentIndex + 4);
                                                        if ((currentIndex + 4) <= __indexLimit) {
                                                            this.areLogMsgsAvailable = ((((__wireBytes[currentIndex] != 0) 
                                                                        || (__wireBytes[(currentIndex + 1)] != 0)) 
                                                                        || (__wireBytes[(currentIndex + 2)] != 0)) 
                                                                        || (__wireBytes[(currentIndex + 3)] != 0));
                                                            currentIndex = (currentIndex + 4);
                                                            if ((currentIndex + 4) <= __indexLimit) {
                                                                this.isMuted = ((((__wireBytes[currentIndex] != 0) 
                                                                            || (__wireBytes[(currentIndex + 1)] != 0)) 
                                                                            || (__wireBytes[(currentIndex + 2)] != 0)) 
                                                                            || (__wireBytes[(currentIndex + 3)] != 0));
                                                                currentIndex = (currentIndex + 4);
                                                                // A message that ends right after IsMuted is
                                                                // complete, and the lists, strings and policies keep
                                                                // their current values. Example: a prefix of 48
                                                                // covers exactly the length prefix and the eleven
                                                                // slots, so it succeeds here.
                                                                if ((currentIndex == __indexLimit)) {
                                                                    retVal = true;
                                                                }
                                                                else if ((this.__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, this.changedCxnStatusIndices) == false)) {
                                                                    // The byte-list helper failed: either its count
                                                                    // header did not fit or the message ran out before
                                                                    // all the items it announced. Items read before that
                                                                    // point stay in the list.
                                                                    retVal = false;
                                                                }
                                                                else if ((currentIndex == __indexLimit)) {
                                                                    // A message that stops after the byte list is
                                                                    // complete; the GPIO list, strings and policies keep
                                                                    // their values.
                                                                    retVal = true;
                                                                }
                                                                else if ((this.__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, this.gpioChanges) == false)) {
                                                                    // The GPIO-list helper failed for the same reasons.
                                                                    // The byte list has already been filled by this
                                                                    // point.
                                                                    retVal = false;
                                                                }
                                                                else if ((currentIndex + 4) <= __indexLimit) {
                                                                    // String count, including the trailing zero byte
                                                                    // that packing writes.
                                                                    uint byteCount = ((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                                                | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                                                | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                                                | __wireBytes[(currentIndex + 3)]));
                                                                    // currentIndex now points at the string bytes, and
                                                                    // byteCount bytes follow, terminator included.
                                                                    currentIndex = (currentIndex + 4);
                                                                    // Widening to long keeps a huge count from wrapping
                                                                    // the sum below the limit. A count that reaches past
                                                                    // the message end fails.
                                                                    if (((currentIndex + ((long)(byteCount))) 
                                                                                > __indexLimit)) {
                                                                        retVal = false;
                                                                    }
                                                                    else {
                                                                        // Counts of 0 and 1 both give an empty string.
                                                                        // Otherwise the last counted byte is taken as the
                                                                        // terminator and left out of the text. Example:
                                                                        // count 4 over 61 62 63 00 decodes "abc".
                                                                        if ((byteCount > 1)) {
                                                                            this.myUUID = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, ((int)(byteCount - 1)));
                                                                        }
                                                                        else {
                                                                            this.myUUID = string.Empty;
                                                                        }
                                                                        // Advance by the full count, terminator included, so
                                                                        // the next field starts right after it. A count of 0
                                                                        // advances nothing.
                                                                        currentIndex = (currentIndex + ((int)(byteCount)));
                                                                        if ((currentIndex + 4) <= __indexLimit) {
                                                                            // Same count, bounds and terminator handling as for
                                                                            // MyUUID.
                                                                            uint byteCount1 = ((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                                                        | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                                                        | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                                                        | __wireBytes[(currentIndex + 3)]));
                                                                            currentIndex = (currentIndex + 4);
                                                                            if (((currentIndex + ((long)(byteCount1))) 
                                                                                        > __indexLimit)) {
                                                                                retVal = false;
                                                                            }
                                                                            else {
                                                                                if ((byteCount1 > 1)) {
                                                                                    this.grandMasterUUID = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, ((int)(byteCount1 - 1)));
                                                                                }
                                                                                else {
                                                                                    this.grandMasterUUID = string.Empty;
                                                                                }
                                                                                currentIndex = (currentIndex + ((int)(byteCount1)));
                                                                                if ((currentIndex + 4) <= __indexLimit) {
                                                                                    uint byteCount2 = ((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                                                                | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                                                                | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                                                                | __wireBytes[(currentIndex + 3)]));
                                                                                    currentIndex = (currentIndex + 4);
                                                                                    if (((currentIndex + ((long)(byteCount2))) 
                                                                                                > __indexLimit)) {
                                                                                        retVal = false;
                                                                                    }
                                                                                    else {
                                                                                        if ((byteCount2 > 1)) {
                                                                                            this.masterUUID = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, ((int)(byteCount2 - 1)));
                                                                                        }
                                                                                        else {
                                                                                            this.masterUUID = string.Empty;
                                                                                        }
                                                                                        currentIndex = (currentIndex + ((int)(byteCount2)));
                                                                                        if ((currentIndex + 4) <= __indexLimit) {
                                                                                            // DomainUUID is the last variable-length field;
                                                                                            // after it only the two fixed 4-byte policies
                                                                                            // remain.
                                                                                            uint byteCount3 = ((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                                                                        | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                                                                        | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                                                                        | __wireBytes[(currentIndex + 3)]));
                                                                                            currentIndex = (currentIndex + 4);
                                                                                            if (((currentIndex + ((long)(byteCount3))) 
                                                                                                        > __indexLimit)) {
                                                                                                retVal = false;
                                                                                            }
                                                                                            else {
                                                                                                if ((byteCount3 > 1)) {
                                                                                                    this.domainUUID = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, ((int)(byteCount3 - 1)));
                                                                                                }
                                                                                                else {
                                                                                                    this.domainUUID = string.Empty;
                                                                                                }
                                                                                                currentIndex = (currentIndex + ((int)(byteCount3)));
                                                                                                if ((currentIndex + 4) <= __indexLimit) {
                                                                                                    // The policies are optional on the wire. A message
                                                                                                    // that ends after DomainUUID is accepted by the else
                                                                                                    // branch below, and both policies stay as they were.
                                                                                                    this.localPolicy = ((DanteAccessPolicy)((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                                                                                | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                                                                                | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                                                                                | __wireBytes[(currentIndex + 3)])));
                                                                                                    currentIndex = (currentIndex + 4);
                                                                                                    if ((currentIndex + 4) <= __indexLimit) {
                                                                                                        this.remotePolicy = ((DanteAccessPolicy)((((((uint)(__wireBytes[currentIndex] << 24)) 
                                                                                                                    | ((uint)(__wireBytes[(currentIndex + 1)] << 16))) 
                                                                                                                    | ((uint)(__wireBytes[(currentIndex + 2)] << 8))) 
                                                                                                                    | __wireBytes[(currentIndex + 3)])));
                                                                                                        // A message longer than the known layout is not
                                                                                                        // rejected here. retVal is still true from the
                                                                                                        // prefix check, and the extra bytes are skipped
                                                                                                        // because __index advances by the declared length.
                                                                                                        currentIndex = (currentIndex + 4);
                                                                                                    }
                                                                                                    else {
                                                                                                        // Succeeds when the message ends after LocalPolicy,
                                                                                                        // and fails when 1 to 3 stray bytes remain.
                                                                                                        retVal = (currentIndex == __indexLimit);
                                                                                                    }
                                                                                                }
                                                                                                else {
                                                                                                    retVal = (currentIndex == __indexLimit);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            retVal = (currentIndex == __indexLimit);
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    retVal = (currentIndex == __indexLimit);
                                                                                }
                                                                            }
                                                                        }
                                                                        else {
                                                                            // The same clean-end test applies at each string
                                                                            // header. A message may stop after any earlier
                                                                            // string, and the later strings and policies keep
                                                                            // their values.
                                                                            retVal = (currentIndex == __indexLimit);
                                                                        }
                                                                    }
                                                                }
                                                                else {
                                                                    retVal = (currentIndex == __indexLimit);
                                                                }
                                                            }
                                                            else {
                                                                retVal = (currentIndex == __indexLimit);
                                                            }
                                                        }
                                                        else {
                                                            retVal = (currentIndex == __indexLimit);
                                                        }
                                                    }
                                                    else {
                                                        retVal = (currentIndex == __indexLimit);
                                                    }
                                                }
                                                else {
                                                    retVal = (currentIndex == __indexLimit);
                                                }
                                            }
                                            else {
                                                retVal = (currentIndex == __indexLimit);
                                            }
                                        }
                                        else {
                                            retVal = (currentIndex == __indexLimit);
                                        }
                                    }
                                    else {
                                        retVal = (currentIndex == __indexLimit);
                                    }
                                }
                                else {
                                    retVal = (currentIndex == __indexLimit);
                                }
                            }
                            else {
                                retVal = (currentIndex == __indexLimit);
                            }
                        }
                        else {
                            retVal = (currentIndex == __indexLimit);
                        }
                    }
                    else {
                        retVal = (currentIndex == __indexLimit);
                    }
                }
            }
            // Advance by the declared length rather than by currentIndex, so trailing bytes inside
            // the message are skipped and the caller lands on whatever follows.
            if (retVal) {
                __index = (__index + unpackSize);
            }
            return retVal;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0. The size is computed
        /// once and passed down, so the length prefix matches the buffer.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int index = 0;
            this.PackWireBytes(__wireBytes, ref index, __structSize);
            return __wireBytes;
        }
        
        /// <summary>
        /// Writes into a caller-supplied buffer at __index and advances it by WireByteSize. The
        /// buffer needs that many bytes free from __index. The writes do no bounds checks, so a
        /// short buffer throws IndexOutOfRangeException partway through, after some bytes are
        /// already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        /// <summary>
        /// Writes fields in the order UnpackWireBytes reads them, every multi-byte value high byte
        /// first. __structSize must equal WireByteSize for the same state. Otherwise the length
        /// prefix disagrees with the bytes written, and a reader will skip or cut the message.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            // The length prefix counts itself: a fresh instance writes 00 00 00 54, which is 84.
            __destination[__index++] = ((byte)((__structSize >> 24)));
            __destination[__index++] = ((byte)((__structSize >> 16)));
            __destination[__index++] = ((byte)((__structSize >> 8)));
            __destination[__index++] = ((byte)(__structSize));
            __destination[__index++] = ((byte)(((uint)(this.primaryLinkState) >> 24)));
            __destination[__index++] = ((byte)(((uint)(this.primaryLinkState) >> 16)));
            __destination[__index++] = ((byte)(((uint)(this.primaryLinkState) >> 8)));
            __destination[__index++] = ((byte)(((uint)(this.primaryLinkState))));
            __destination[__index++] = ((byte)(((uint)(this.secondaryLinkState) >> 24)));
            __destination[__index++] = ((byte)(((uint)(this.secondaryLinkState) >> 16)));
            __destination[__index++] = ((byte)(((uint)(this.secondaryLinkState) >> 8)));
            __destination[__index++] = ((byte)(((uint)(this.secondaryLinkState))));
            // Each flag is padded to 4 bytes: three zeros, then 0 or 1.
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.networkConfigChanged ? 1 : 0)));
            __destination[__index++] = ((byte)((this.indexOfChangedRXChannelName >> 24)));
            __destination[__index++] = ((byte)((this.indexOfChangedRXChannelName >> 16)));
            __destination[__index++] = ((byte)((this.indexOfChangedRXChannelName >> 8)));
            __destination[__index++] = ((byte)(this.indexOfChangedRXChannelName));
            __destination[__index++] = ((byte)((this.indexOfChangedTXChannelName >> 24)));
            __destination[__index++] = ((byte)((this.indexOfChangedTXChannelName >> 16)));
            __destination[__index++] = ((byte)((this.indexOfChangedTXChannelName >> 8)));
            __destination[__index++] = ((byte)(this.indexOfChangedTXChannelName));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.rxStreamMalfunction ? 1 : 0)));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.txStreamMalfunction ? 1 : 0)));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.cantSyncToBackplane ? 1 : 0)));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.shouldBeNetworkClockMasterButIsnt ? 1 : 0)));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.areLogMsgsAvailable ? 1 : 0)));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.isMuted ? 1 : 0)));
            // The lists sit between IsMuted and the strings, byte list first, each as a count
            // followed by its items.
            this.__PackHelper1(this.changedCxnStatusIndices, __destination, ref __index);
            this.__PackHelper2(this.gpioChanges, __destination, ref __index);
            // Each string is written as a count equal to UTF-8 length + 1, then the bytes, then a
            // zero terminator. An empty string becomes 00 00 00 01 00.
            byte[] __byteArray = System.Text.Encoding.UTF8.GetBytes(this.myUUID);
            int __byteCount = (__byteArray.Length + 1);
            __destination[__index++] = ((byte)((__byteCount >> 24)));
            __destination[__index++] = ((byte)((__byteCount >> 16)));
            __destination[__index++] = ((byte)((__byteCount >> 8)));
            __destination[__index++] = ((byte)(__byteCount));
            // CopyTo places the encoded bytes directly after the count. It does not move __index,
            // so the index is advanced by hand before the terminator goes in.
            __byteArray.CopyTo(__destination, __index);
            __index = (__index + __byteArray.Length);
            __destination[__index++] = ((byte)(0));
            byte[] __byteArray1 = System.Text.Encoding.UTF8.GetBytes(this.grandMasterUUID);
            int __byteCount1 = (__byteArray1.Length + 1);
            __destination[__index++] = ((byte)((__byteCount1 >> 24)));
            __destination[__index++] = ((byte)((__byteCount1 >> 16)));
            __destination[__index++] = ((byte)((__byteCount1 >> 8)));
            __destination[__index++] = ((byte)(__byteCount1));
            __byteArray1.CopyTo(__destination, __index);
            __index = (__index + __byteArray1.Length);
            __destination[__index++] = ((byte)(0));
            byte[] __byteArray2 = System.Text.Encoding.UTF8.GetBytes(this.masterUUID);
            int __byteCount2 = (__byteArray2.Length + 1);
            __destination[__index++] = ((byte)((__byteCount2 >> 24)));
            __destination[__index++] = ((byte)((__byteCount2 >> 16)));
            __destination[__index++] = ((byte)((__byteCount2 >> 8)));
            __destination[__index++] = ((byte)(__byteCount2));
            __byteArray2.CopyTo(__destination, __index);
            __index = (__index + __byteArray2.Length);
            __destination[__index++] = ((byte)(0));
            byte[] __byteArray3 = System.Text.Encoding.UTF8.GetBytes(this.domainUUID);
            int __byteCount3 = (__byteArray3.Length + 1);
            __destination[__index++] = ((byte)((__byteCount3 >> 24)));
            __destination[__index++] = ((byte)((__byteCount3 >> 16)));
            __destination[__index++] = ((byte)((__byteCount3 >> 8)));
            __destination[__index++] = ((byte)(__byteCount3));
            __byteArray3.CopyTo(__destination, __index);
            __index = (__index + __byteArray3.Length);
            __destination[__index++] = ((byte)(0));
            // The policies close the message. After them the index has moved by exactly
            // __structSize, provided that matched WireByteSize.
            __destination[__index++] = ((byte)(((uint)(this.localPolicy) >> 24)));
            __destination[__index++] = ((byte)(((uint)(this.localPolicy) >> 16)));
            __destination[__index++] = ((byte)(((uint)(this.localPolicy) >> 8)));
            __destination[__index++] = ((byte)(((uint)(this.localPolicy))));
            __destination[__index++] = ((byte)(((uint)(this.remotePolicy) >> 24)));
            __destination[__index++] = ((byte)(((uint)(this.remotePolicy) >> 16)));
            __destination[__index++] = ((byte)(((uint)(this.remotePolicy) >> 8)));
            __destination[__index++] = ((byte)(((uint)(this.remotePolicy))));
        }
        
        /// <summary>
        /// Builds a JSON object with one key per field. Enums are written by name through ToString,
        /// so a value with no named member appears as its number in text. Lists become arrays of
        /// numbers, and strings, ints and flags keep their JSON types.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject() {
                    {
                        "primaryLinkState", this.primaryLinkState.ToString()
                    },
                    {
                        "secondaryLinkState", this.secondaryLinkState.ToString()
                    },
                    {
                        "networkConfigChanged", this.networkConfigChanged
                    },
                    {
                        "indexOfChangedRXChannelName", this.indexOfChangedRXChannelName
                    },
                    {
                        "indexOfChangedTXChannelName", this.indexOfChangedTXChannelName
                    },
                    {
                        "rxStreamMalfunction", this.rxStreamMalfunction
                    },
                    {
                        "txStreamMalfunction", this.txStreamMalfunction
                    },
                    {
                        "cantSyncToBackplane", this.cantSyncToBackplane
                    },
                    {
                        "shouldBeNetworkClockMasterButIsnt", this.shouldBeNetworkClockMasterButIsnt
                    },
                    {
                        "areLogMsgsAvailable", this.areLogMsgsAvailable
                    },
                    {
                        "isMuted", this.isMuted
                    },
                    {
                        "changedCxnStatusIndices", this.__ToJsonHelper1(this.changedCxnStatusIndices)
                    },
                    {
                        "gpioChanges", this.__ToJsonHelper2(this.gpioChanges)
                    },
                    {
                        "myUUID", this.myUUID
                    },
                    {
                        "grandMasterUUID", this.grandMasterUUID
                    },
                    {
                        "masterUUID", this.masterUUID
                    },
                    {
                        "domainUUID", this.domainUUID
                    },
                    {
                        "localPolicy", this.localPolicy.ToString()
                    },
                    {
                        "remotePolicy", this.remotePolicy.ToString()
                    }};
        }
        
        /// <summary>
        /// Reads the keys ToJson writes and assigns every field. Enum.Parse takes the enum names
        /// and also accepts the numeric text ToJson gives for unnamed values, so enums round-trip.
        /// The two lists are added to in place, so JSON items land after any items the instance
        /// already holds.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            this.primaryLinkState = ((Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)(Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LinkState), jvalue["primaryLinkState"].ToString())));
            this.secondaryLinkState = ((Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)(Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LinkState), jvalue["secondaryLinkState"].ToString())));
            this.networkConfigChanged = ((bool)(jvalue["networkConfigChanged"]));
            this.indexOfChangedRXChannelName = ((int)(jvalue["indexOfChangedRXChannelName"]));
            this.indexOfChangedTXChannelName = ((int)(jvalue["indexOfChangedTXChannelName"]));
            this.rxStreamMalfunction = ((bool)(jvalue["rxStreamMalfunction"]));
            this.txStreamMalfunction = ((bool)(jvalue["txStreamMalfunction"]));
            this.cantSyncToBackplane = ((bool)(jvalue["cantSyncToBackplane"]));
            this.shouldBeNetworkClockMasterButIsnt = ((bool)(jvalue["shouldBeNetworkClockMasterButIsnt"]));
            this.areLogMsgsAvailable = ((bool)(jvalue["areLogMsgsAvailable"]));
            this.isMuted = ((bool)(jvalue["isMuted"]));
            this.__FromJsonHelper1(jvalue["changedCxnStatusIndices"], this.changedCxnStatusIndices);
            this.__FromJsonHelper2(jvalue["gpioChanges"], this.gpioChanges);
            this.myUUID = ((string)(jvalue["myUUID"]));
            this.grandMasterUUID = ((string)(jvalue["grandMasterUUID"]));
            this.masterUUID = ((string)(jvalue["masterUUID"]));
            this.domainUUID = ((string)(jvalue["domainUUID"]));
            this.localPolicy = ((DanteAccessPolicy)(Enum.Parse(typeof(DanteAccessPolicy), jvalue["localPolicy"].ToString())));
            this.remotePolicy = ((DanteAccessPolicy)(Enum.Parse(typeof(DanteAccessPolicy), jvalue["remotePolicy"].ToString())));
        }
        
        /// <summary>
        /// Copies the list items into a JsonArray in order, each as a JSON number.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<byte> __member) {
            JsonArray jsonArray = new JsonArray();
            foreach (byte v in __member) {
                jsonArray.Add(v);
            }
            return jsonArray;
        }
        
        /// <summary>
        /// Same as the byte version, for the GPIO values, which stay within 0 to 65535.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<ushort> __member) {
            JsonArray jsonArray = new JsonArray();
            foreach (ushort v in __member) {
                jsonArray.Add(v);
            }
            return jsonArray;
        }
        
        /// <summary>
        /// Expects a JSON array. Each element is converted to byte and added to the end of the
        /// given list, and a non-array value throws on the cast.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l) {
            foreach (JsonNode sqValue in ((JsonArray)(jvalue))) {
                __l.Add(((byte)(sqValue)));
            }
        }
        
        /// <summary>
        /// Same as above for the GPIO list; each element must convert to ushort.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<ushort> __l) {
            foreach (JsonNode sqValue in ((JsonArray)(jvalue))) {
                __l.Add(((ushort)(sqValue)));
            }
        }
        
        /// <summary>
        /// Compares field by field and returns at the first difference. A null argument gives
        /// false. Any other argument is cast to InterruptQuery, so an object of another type throws
        /// InvalidCastException rather than returning false. Strings compare by ordinal content,
        /// and lists by length and item order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if ((__otherObj == null)) {
                return false;
            }
            InterruptQuery other = ((InterruptQuery)(__otherObj));
            if ((this.primaryLinkState != other.primaryLinkState)) {
                return false;
            }
            if ((this.secondaryLinkState != other.secondaryLinkState)) {
                return false;
            }
            if ((this.networkConfigChanged != other.networkConfigChanged)) {
                return false;
            }
            if ((this.indexOfChangedRXChannelName != other.indexOfChangedRXChannelName)) {
                return false;
            }
            if ((this.indexOfChangedTXChannelName != other.indexOfChangedTXChannelName)) {
                return false;
            }
            if ((this.rxStreamMalfunction != other.rxStreamMalfunction)) {
                return false;
            }
            if ((this.txStreamMalfunction != other.txStreamMalfunction)) {
                return false;
            }
            if ((this.cantSyncToBackplane != other.cantSyncToBackplane)) {
                return false;
            }
            if ((this.shouldBeNetworkClockMasterButIsnt != other.shouldBeNetworkClockMasterButIsnt)) {
                return false;
            }
            if ((this.areLogMsgsAvailable != other.areLogMsgsAvailable)) {
                return false;
            }
            if ((this.isMuted != other.isMuted)) {
                return false;
            }
            if ((this.__CompareHelper1(this.changedCxnStatusIndices, other.changedCxnStatusIndices) == false)) {
                return false;
            }
            if ((this.__CompareHelper2(this.gpioChanges, other.gpioChanges) == false)) {
                return false;
            }
            if ((this.myUUID != other.myUUID)) {
                return false;
            }
            if ((this.grandMasterUUID != other.grandMasterUUID)) {
                return false;
            }
            if ((this.masterUUID != other.masterUUID)) {
                return false;
            }
            if ((this.domainUUID != other.domainUUID)) {
                return false;
            }
            if ((this.localPolicy != other.localPolicy)) {
                return false;
            }
            if ((this.remotePolicy != other.remotePolicy)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Reads a 4-byte big-endian item count, then that many single bytes, adding each to
        /// __sequenceList and moving __currentIndex along. Returns false if the count header does
        /// not fit or the message ends before the last item; items added before that stay in the
        /// list. The loop counter is a long, so a count near uint.MaxValue still compares
        /// correctly. Example: count 3 with 2 bytes left adds 2 items and then returns false.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList) {
            if (((__currentIndex + 4) <= __indexLimit)) {
                uint __itemCount = ((((((uint)(__wireBytes[__currentIndex] << 24)) 
                            | ((uint)(__wireBytes[(__currentIndex + 1)] << 16))) 
                            | ((uint)(__wireBytes[(__currentIndex + 2)] << 8))) 
                            | __wireBytes[(__currentIndex + 3)]));
                __currentIndex = (__currentIndex + 4);
                for (long n = 0; (n < __itemCount); n = (n + 1)) {
                    byte __item;
                    // The limit is checked for each item, not once up front, so the count is never
                    // trusted beyond the bytes actually present.
                    if ((__currentIndex >= __indexLimit)) {
                        return false;
                    }
                    {
                        __item = __wireBytes[__currentIndex++];
                    }
                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Same as the byte helper, except each item is two bytes, high byte first: 01 02 gives
        /// 258.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ushort> __sequenceList) {
            if (((__currentIndex + 4) <= __indexLimit)) {
                uint __itemCount = ((((((uint)(__wireBytes[__currentIndex] << 24)) 
                            | ((uint)(__wireBytes[(__currentIndex + 1)] << 16))) 
                            | ((uint)(__wireBytes[(__currentIndex + 2)] << 8))) 
                            | __wireBytes[(__currentIndex + 3)]));
                __currentIndex = (__currentIndex + 4);
                for (long n = 0; (n < __itemCount); n = (n + 1)) {
                    ushort __item;
                    // Both bytes of the item must fit; a single leftover byte fails.
                    if (((__currentIndex + 2) > __indexLimit)) {
                        return false;
                    }
                    {
                        __item = ((ushort)(((__wireBytes[__currentIndex] << 8) 
                                    | __wireBytes[(__currentIndex + 1)])));
                        __currentIndex = (__currentIndex + 2);
                    }
                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Writes the list count as 4 bytes, high first, then each byte. The buffer needs 4 + Count
        /// bytes free here, which WireByteSize accounts for.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index) {
            int __listCount = __member.Count;
            __destination[__index++] = ((byte)((__listCount >> 24)));
            __destination[__index++] = ((byte)((__listCount >> 16)));
            __destination[__index++] = ((byte)((__listCount >> 8)));
            __destination[__index++] = ((byte)(__listCount));
            foreach (byte __value in __member) {
                __destination[__index++] = __value;
            }
        }
        
        /// <summary>
        /// Same as above, with each ushort written as two bytes, high first: 258 becomes 01 02.
        /// </summary>
        private void __PackHelper2(List<ushort> __member, byte[] __destination, ref int __index) {
            int __listCount = __member.Count;
            __destination[__index++] = ((byte)((__listCount >> 24)));
            __destination[__index++] = ((byte)((__listCount >> 16)));
            __destination[__index++] = ((byte)((__listCount >> 8)));
            __destination[__index++] = ((byte)(__listCount));
            foreach (ushort __value in __member) {
                __destination[__index++] = ((byte)((__value >> 8)));
                __destination[__index++] = ((byte)(__value));
            }
        }
        
        /// <summary>
        /// Walks both sequences together. Returns false as soon as the second runs out first or an
        /// item differs, and true only if the second ends exactly when the first does. Example:
        /// [1,2] against [1,2,3] gets through the loop, but the final MoveNext finds the 3 and
        /// returns false.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2) {
            using (System.Collections.Generic.IEnumerator<byte> e1 = __item1.GetEnumerator())
            using (System.Collections.Generic.IEnumerator<byte> e2 = __item2.GetEnumerator()) {
                while (e1.MoveNext()) {
                    if ((e2.MoveNext() == false)) {
                        return false;
                    }
                    if ((e1.Current != e2.Current)) {
                        return false;
                    }
                }
                return (e2.MoveNext() == false);
            }
        }
        
        /// <summary>
        /// Same lockstep walk as the byte version, for the GPIO ushort lists.
        /// </summary>
        private bool __CompareHelper2(System.Collections.Generic.IEnumerable<ushort> __item1, System.Collections.Generic.IEnumerable<ushort> __item2) {
            using (System.Collections.Generic.IEnumerator<ushort> e1 = __item1.GetEnumerator())
            using (System.Collections.Generic.IEnumerator<ushort> e2 = __item2.GetEnumerator()) {
                while (e1.MoveNext()) {
                    if ((e2.MoveNext() == false)) {
                        return false;
                    }
                    if ((e1.Current != e2.Current)) {
                        return false;
                    }
                }
                return (e2.MoveNext() == false);
            }
        }
    }
}
