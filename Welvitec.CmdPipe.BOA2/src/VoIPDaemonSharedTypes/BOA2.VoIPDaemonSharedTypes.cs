/*
 * Holds VoIP daemon configuration records that convert to and from a length-prefixed, big-endian
 * wire format and to and from JSON. VoIPConfig nests seven sub-records, VoIPDiag nests VoIPLog,
 * and VoIPDialPlan carries a byte, a counted string and a counted list of VoIPNormRule. Each
 * record writes a 4-byte size that counts the size field itself, then its fields in a fixed order.
 * Unpacking reads that size, keeps child reads inside it, and accepts a record that ends right
 * after any whole field. On success it advances the caller's index by the full declared size, so
 * any bytes the reader doesn't know are skipped. JSON uses one named property per field, and enums
 * are written as their names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    /// <summary>
    /// Top-level record. Its seven children are written back to back after its own size header, in
    /// the order UnpackWireBytes reads them and ToJson/FromJson name them. Changing the order in
    /// one of these member lists and not the others breaks compatibility with data already written.
    /// </summary>
    public sealed class VoIPConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The children are created once in the constructor and never replaced. Unpacking and
        /// FromJson fill them in place, so references handed out by the properties stay attached to
        /// this config after it is reloaded.
        /// </summary>
        readonly VoIPAccount account;
        readonly VoIPCallControl callControl;
        readonly VoIPNAT nat;
        readonly VoIPQoS qos;
        readonly VoIPTransports transports;
        readonly VoIPTLS tls;
        readonly VoIPDiag diag;
        public VoIPConfig() {
            this.account = new VoIPAccount();
            this.callControl = new VoIPCallControl();
            this.nat = new VoIPNAT();
            this.qos = new VoIPQoS();
            this.transports = new VoIPTransports();
            this.tls = new VoIPTLS();
            this.diag = new VoIPDiag();
        }
        /// <summary>
        /// Each property returns the live child object, so edits made through it change this config
        /// directly.
        /// </summary>
        public VoIPAccount Account { get { return this.account; } }
        public VoIPCallControl CallControl { get { return this.callControl; } }
        public VoIPNAT Nat { get { return this.nat; } }
        public VoIPQoS Qos { get { return this.qos; } }
        public VoIPTransports Transports { get { return this.transports; } }
        public VoIPTLS Tls { get { return this.tls; } }
        public VoIPDiag Diag { get { return this.diag; } }
        public int WireByteSize {
	        get {
                // Only account, callControl, nat and tls are summed. The constant 92 has to cover
                // the 4-byte header plus the qos, transports and diag records, which are not added
                // here; diag alone is VoIPDiag's fixed 16 bytes. Packing writes all seven children
                // into a buffer of exactly this size.
                return 92 + this.account.WireByteSize + this.callControl.WireByteSize + this.nat.WireByteSize + this.tls.WireByteSize;
	        }
        }
        /// <summary>
        /// False because four of the summed children vary in size with their contents.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType() { return typeof(VoIPConfig); }
        public Object AsValue() { return this; }
        /// <summary>
        /// Starts at offset 0 and uses the whole array as the limit. Bytes after the record's
        /// declared size don't cause a failure.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Returns true when the record fits inside __indexLimit and each child present parses.
        /// __index moves only on success. On failure, any children already read keep the values
        /// they were given.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnStatus = (__currentIndex + 4) <= __indexLimit;
            if (__returnStatus) {
                // The size is read big-endian as a signed int. A first byte of 0x80 or more gives
                // a negative value, which the <= 4 test below rejects.
                __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // The size must be larger than the header alone and must fit before the limit. For
                // example, with index 10, limit 100 and size 95, 10 + 95 = 105 > 100, so the call
                // fails.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __returnStatus = false;
                else
                {
                    // Narrowing the limit to this record's end keeps every child from reading into
                    // whatever follows the record.
                    __indexLimit = __index + __structSize;
                    // Children are read in order. After each one, reaching the narrowed limit ends
                    // parsing with success, and any later children keep their previous values.
                    if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.account.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                    else if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.callControl.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                    else if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.nat.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                    else if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.qos.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                    else if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.transports.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                    else if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.tls.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                    else if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.diag.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                }
            }
            // The index advances by the declared size, not by how far the children read, so
            // trailing bytes inside the record are skipped.
            if (__returnStatus)
                __index = __index + __structSize;
            return __returnStatus;
		}
		/// <summary>
		/// Allocates exactly WireByteSize bytes and fills the whole buffer from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
		}
        /// <summary>
        /// The caller's buffer must have WireByteSize bytes free starting at __index. __index ends
        /// just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// The size is computed once by the caller and passed in, so the header matches the byte
        /// count the allocating overload reserved.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            // This write order must match the read order in UnpackWireBytes.
            this.account.PackWireBytes(__destination, ref __index);
            this.callControl.PackWireBytes(__destination, ref __index);
            this.nat.PackWireBytes(__destination, ref __index);
            this.qos.PackWireBytes(__destination, ref __index);
            this.transports.PackWireBytes(__destination, ref __index);
            this.tls.PackWireBytes(__destination, ref __index);
            this.diag.PackWireBytes(__destination, ref __index);
		}
        public JsonNode ToJson() { 
          return new JsonObject()
          {
             { "account", this.account.ToJson() },
             { "callControl", this.callControl.ToJson() },
             { "nat", this.nat.ToJson() },
             { "qos", this.qos.ToJson() },
             { "transports", this.transports.ToJson() },
             { "tls", this.tls.ToJson() },
             { "diag", this.diag.ToJson() },
          };
        }
        /// <summary>
        /// Each child reads its own named property, so the order of properties in the JSON doesn't
        /// matter.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.account.FromJson(jvalue["account"]);
            this.callControl.FromJson(jvalue["callControl"]);
            this.nat.FromJson(jvalue["nat"]);
            this.qos.FromJson(jvalue["qos"]);
            this.transports.FromJson(jvalue["transports"]);
            this.tls.FromJson(jvalue["tls"]);
            this.diag.FromJson(jvalue["diag"]);
        }
        /// <summary>
        /// A null argument gives false. An argument of another type makes the cast throw
        /// InvalidCastException. Children are compared in declaration order, and the first
        /// difference returns false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            VoIPConfig __item2 = (VoIPConfig)__otherObj;
            if (!this.account.ValueEquals(__item2.account)) return false;
            if (!this.callControl.ValueEquals(__item2.callControl)) return false;
            if (!this.nat.ValueEquals(__item2.nat)) return false;
            if (!this.qos.ValueEquals(__item2.qos)) return false;
            if (!this.transports.ValueEquals(__item2.transports)) return false;
            if (!this.tls.ValueEquals(__item2.tls)) return false;
            if (!this.diag.ValueEquals(__item2.diag)) return false;
            return true;
        }
    };
    /// <summary>
    /// Wrapper record holding one VoIPLog, framed with its own size header.
    /// </summary>
    public sealed class VoIPDiag : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        readonly VoIPLog log;
        public VoIPDiag() {
            this.log = new VoIPLog();
        }
        public VoIPLog Log { get { return this.log; } }
        public int WireByteSize {
	        get {
                // 16 = 4-byte header + VoIPLog's fixed 12 bytes.
                return 16;
	        }
        }
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType() { return typeof(VoIPDiag); }
        public Object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Same framing rules as VoIPConfig. A record that ends right after the header leaves log
        /// unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnStatus = (__currentIndex + 4) <= __indexLimit;
            if (__returnStatus) {
                __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __returnStatus = false;
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                        __returnStatus = true;
                    else if (!this.log.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __returnStatus = false;
                }
            }
            if (__returnStatus)
                __index = __index + __structSize;
            return __returnStatus;
		}
		public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
		}
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            this.log.PackWireBytes(__destination, ref __index);
		}
        public JsonNode ToJson() { 
          return new JsonObject()
          {
             { "log", this.log.ToJson() },
          };
        }
        public void FromJson(JsonNode jvalue)
        {
            this.log.FromJson(jvalue["log"]);
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            VoIPDiag __item2 = (VoIPDiag)__otherObj;
            if (!this.log.ValueEquals(__item2.log)) return false;
            return true;
        }
    };
    /// <summary>
    /// Dial plan record: a timeout byte, a counted UTF-8 string with a zero terminator, then a
    /// counted list of VoIPNormRule.
    /// </summary>
    public sealed class VoIPDialPlan : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Sent as one raw byte, so its range is 0 to 255.
        /// </summary>
        byte dialingTimeOut;
        string digitMap;
        readonly List<VoIPNormRule> normRules;
        public VoIPDialPlan() {
            this.dialingTimeOut = 0;
            this.digitMap = string.Empty;
            this.normRules = new List<VoIPNormRule>();
        }
        public byte DialingTimeOut { get { return this.dialingTimeOut; } set { this.dialingTimeOut = value; } }
        public string DigitMap { get { return this.digitMap; } set { this.digitMap = value; } }
        public List<VoIPNormRule> NormRules { get { return this.normRules; } }
        public int WireByteSize {
	        get {
                // 5 = header + timeout byte. The string takes 4 count bytes plus its UTF-8 bytes
                // plus 1 terminator, and the list takes 4 count bytes plus each rule's size. For
                // example, digitMap "12" with no rules gives 5 + (2 + 5) + 4 = 16.
                return 5 + (Encoding.UTF8.GetBytes(this.digitMap).Length + 5) + __MemberSizeHelper1(this.normRules);
	        }
        }
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType() { return typeof(VoIPDialPlan); }
        public Object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnStatus = (__currentIndex + 4) <= __indexLimit;
            if (__returnStatus) {
                __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __returnStatus = false;
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex >= __indexLimit)
                        __returnStatus = __currentIndex==__indexLimit;
                    else
                    {
                        // The timeout is the only field read as a single byte; all counts and
                        // sizes are 4 bytes.
                        this.dialingTimeOut = __wireBytes[__currentIndex++];
                        // If the record ends here it succeeds, leaving digitMap and normRules as
                        // they were. If 1 to 3 bytes remain, that is a cut-off count and the call
                        // fails.
                        if ((__currentIndex + 4) > __indexLimit)
                            __returnStatus = (__currentIndex == __indexLimit);
                        else
                        {
                            // The count is unsigned and includes the terminator byte written by
                            // PackWireBytes.
                            UInt32 __byteCount = (UInt32)__wireBytes[__currentIndex + 0] << 24 | (UInt32)__wireBytes[__currentIndex + 1] << 16 | (UInt32)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                            __currentIndex += 4;
                            // In C#, int plus UInt32 is evaluated as long, so a very large count
                            // can't wrap around. It simply exceeds the limit and fails.
                            if ((__currentIndex + __byteCount) > __indexLimit)
                                __returnStatus = false;
                            else
                            {
                                // The last counted byte is dropped when decoding. For example,
                                // "12" is sent with count 3, and 2 bytes are decoded. A count of 0
                                // or 1 yields an empty string.
                                if (__byteCount > 1)
                                    this.digitMap = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__byteCount - 1);
                                else
                                    this.digitMap = string.Empty;
                                // Skips every counted byte, including the terminator, so the list
                                // count is read next.
                                __currentIndex += (int)__byteCount;
                                // A record that ends after the string succeeds and keeps the
                                // current normRules.
                                if (__currentIndex == __indexLimit)
                                    __returnStatus = true;
                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.normRules))
                                    __returnStatus = false;
                            }
                        }
                    }
                }
            }
            if (__returnStatus)
                __index = __index + __structSize;
            return __returnStatus;
		}
		public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
		}
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            __destination[__index++] = (byte)(this.dialingTimeOut);
            // The string count is the UTF-8 length plus 1 for the trailing zero byte. For example,
            // "12" is written as 00 00 00 03 31 32 00.
            Byte[] __temp0 = Encoding.UTF8.GetBytes(this.digitMap);
            int __temp1 = (__temp0.Length + 1);
            __destination[__index++] = (byte)(__temp1 >> 24);
            __destination[__index++] = (byte)(__temp1 >> 16);
            __destination[__index++] = (byte)(__temp1 >> 8);
            __destination[__index++] = (byte)(__temp1 >> 0);
            __temp0.CopyTo(__destination, __index);
            __index += __temp0.Length;
            __destination[__index++] = (byte)0;
            // Written last, matching where UnpackWireBytes looks for the list.
            __PackHelper1(this.normRules, __destination, ref __index);
		}
        /// <summary>
        /// The timeout is written as a JSON number and the rules as an array, in list order.
        /// </summary>
        public JsonNode ToJson() { 
          return new JsonObject()
          {
             { "dialingTimeOut", dialingTimeOut },
             { "digitMap", digitMap },
             { "normRules", __ToJsonHelper1(this.normRules) },
          };
        }
        public void FromJson(JsonNode jvalue)
        {
            // FromJson expects all three properties. The rule list is rebuilt, not merged.
            this.dialingTimeOut = (byte)jvalue["dialingTimeOut"];
            this.digitMap = (string)jvalue["digitMap"];
            __FromJsonHelper1(jvalue["normRules"], this.normRules);
        }
 /// <summary>
 /// Builds the array in list order, so the rule order survives a JSON round trip.
 /// </summary>
 JsonNode __ToJsonHelper1(List<VoIPNormRule> __member) {
            JsonArray __jarray = new JsonArray();
            for (int __n0 = 0; __n0 < __member.Count; __n0++)
                  __jarray.Add(__member[__n0].ToJson());
            return __jarray;
        }
        void __FromJsonHelper1(JsonNode jvalue, List<VoIPNormRule> __l) {
            // Each element is parsed into a new rule, and the rules replace what the list
            // already holds.
            __l.Clear();
            foreach (JsonNode __item0 in jvalue.AsArray()) {
                VoIPNormRule __item1 = new VoIPNormRule();
                __item1.FromJson(__item0);
                __l.Add(__item1);
            }
        }

        /// <summary>
        /// The string is compared with C#'s ordinal ==, and the rules are compared pairwise by
        /// __CompareHelper1.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            VoIPDialPlan __item2 = (VoIPDialPlan)__otherObj;
            if (this.dialingTimeOut != __item2.dialingTimeOut) return false;
            if (this.digitMap != __item2.digitMap) return false;
            if (!__CompareHelper1(this.normRules, __item2.normRules)) return false;
            return true;
        }
		/// <summary>
		/// Returns 4 for the item count plus each rule's own size, so an empty list counts as 4
		/// bytes.
		/// </summary>
		private int __MemberSizeHelper1(List<VoIPNormRule> __member) {
            int __sizeB = 4;
            for (int __n0 = 0; __n0 < __member.Count; __n0++)
                __sizeB += __member[__n0].WireByteSize;
            return __sizeB;
        }
        /// <summary>
        /// The item count is read as unsigned. Rules replace what the list already holds.
        /// The result is false when the count is cut off, or when the record ends or a rule fails
        /// before all counted items are read.
        /// </summary>
        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<VoIPNormRule> __sequenceList) {
            // The list is left untouched when fewer than 4 bytes remain for the count.
            if (__currentIndex + 4 <= __indexLimit) {
                UInt32 __itemCount = (UInt32)__wireBytes[__currentIndex + 0] << 24 | (UInt32)__wireBytes[__currentIndex + 1] << 16 | (UInt32)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // The list is cleared only once the count has been read. If a later rule fails,
                // the list holds the rules parsed before that failure.
                __sequenceList.Clear();
                // The int loop counter is compared with the UInt32 count as long, so any count
                // value compares correctly.
                for (int __n0 = 0; __n0 < __itemCount; __n0++) {
                    VoIPNormRule __item1 = new VoIPNormRule();
                    // A count promising more rules than the record holds fails here, once the
                    // bytes run out.
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }
                    if (!__item1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        return false;
                    __sequenceList.Add(__item1);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The count is written big-endian from Count, then each rule adds its own size-prefixed
        /// record. This must mirror __UnpackHelper1.
        /// </summary>
        void __PackHelper1(List<VoIPNormRule> __member, byte[] __destination, ref int __index) {
            Int32 __itemCount = __member.Count;
            __destination[__index++] = (byte)(__itemCount >> 24);
            __destination[__index++] = (byte)(__itemCount >> 16);
            __destination[__index++] = (byte)(__itemCount >> 8);
            __destination[__index++] = (byte)(__itemCount >> 0);
            foreach (VoIPNormRule __item1 in __member) {
                __item1.PackWireBytes(__destination, ref __index);
            }
        }
 /// <summary>
 /// Walks both sequences in step. They are equal only if they have the same length and each pair
 /// passes ValueEquals. For example, [a, b] against [a] fails when the second sequence has no
 /// element to match b.
 /// </summary>
 bool __CompareHelper1(IEnumerable<VoIPNormRule> __item1, IEnumerable<VoIPNormRule> __item2) {
            using (var __iter01 = __item1.GetEnumerator())
            using (var __iter02 = __item2.GetEnumerator())
            {
                while (__iter01.MoveNext()) {
                    if (!__iter02.MoveNext())
                        return false;
                    if (!__iter01.Current.ValueEquals(__iter02.Current))
                        return false;
                }
                return !__iter02.MoveNext();
            }
        }
    };
    /// <summary>
    /// Log settings record: a 4-byte enable flag, then a 4-byte level, after the size header.
    /// </summary>
    public sealed class VoIPLog : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        bool enable;
        VoIPLogLevel level;
        public VoIPLog() {
            this.enable = false;
            // With no unpack or FromJson, the level stays at the INVALID_VOIPLOGLEVEL member.
            this.level = VoIPLogLevel.INVALID_VOIPLOGLEVEL;
        }
        public Boolean Enable { get { return this.enable; } set { this.enable = value; } }
        public VoIPLogLevel Level { get { return this.level; } set { this.level = value; } }
        public int WireByteSize {
	        get {
                // 12 = 4-byte header + 4-byte enable + 4-byte level.
                return 12;
	        }
        }
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType() { return typeof(VoIPLog); }
        public Object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnStatus = (__currentIndex + 4) <= __indexLimit;
            if (__returnStatus) {
                __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __returnStatus = false;
                else
                {
                    __indexLimit = __index + __structSize;
                    // Ending exactly at a field boundary succeeds and keeps the older values. A
                    // partly present field (1 to 3 bytes) fails.
                    if (__currentIndex + 4 > __indexLimit)
                        __returnStatus = __currentIndex==__indexLimit;
                    else
                    {
                        // Any nonzero byte among the four reads as true. PackWireBytes writes true
                        // as 00 00 00 01.
                        this.enable = (__wireBytes[__currentIndex + 0] | __wireBytes[__currentIndex + 1] | __wireBytes[__currentIndex + 2] | __wireBytes[__currentIndex + 3]) != 0;
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                            __returnStatus = __currentIndex==__indexLimit;
                        else
                        {
                            // The level is read as a big-endian signed int and cast to the enum as
                            // is, so values outside the named members come through unchanged.
                            this.level = (VoIPLogLevel)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                        }
                    }
                }
            }
            if (__returnStatus)
                __index = __index + __structSize;
            return __returnStatus;
		}
		public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
		}
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            // The flag is padded to 4 bytes, with the value in the last byte, to match the 4-byte
            // read in UnpackWireBytes.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(this.enable ? 1 : 0);
            __destination[__index++] = (byte)((Int32)this.level >> 24);
            __destination[__index++] = (byte)((Int32)this.level >> 16);
            __destination[__index++] = (byte)((Int32)this.level >> 8);
            __destination[__index++] = (byte)((Int32)this.level);
		}
        public JsonNode ToJson() { 
          return new JsonObject()
          {
             { "enable", enable },
             { "level", level.ToString() },
          };
        }
        public void FromJson(JsonNode jvalue)
        {
            this.enable = (bool)jvalue["enable"];
            // Enum.Parse accepts the names ToJson writes, as well as numeric strings. An unknown
            // name throws ArgumentException.
            this.level = (VoIPLogLevel)Enum.Parse(typeof(VoIPLogLevel), jvalue["level"].ToString());
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            VoIPLog __item2 = (VoIPLog)__otherObj;
            if (this.enable != __item2.enable) return false;
            if (this.level != __item2.level) return false;
            return true;
        }
    };
    /// <summary>
    /// Media encryption settings record: mode and algorithm, each sent as a 4-byte big-endian enum
    /// value after the size header.
    /// </summary>
    public sealed class VoIPMediaEncryption : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        VoIPMediaEncryptionMode mode;
        VoIPMediaEncryptionAlgorithm algorithm;
        public VoIPMediaEncryption() {
            this.mode = VoIPMediaEncryptionMode.INVALID_VOIPMEDIAENCRYPTIONMODE;
            this.algorithm = VoIPMediaEncryptionAlgorithm.INVALID_VOIPMEDIAENCRYPTIONALGORITHM;
        }
        public VoIPMediaEncryptionMode Mode { get { return this.mode; } set { this.mode = value; } }
        public VoIPMediaEncryptionAlgorithm Algorithm { get { return this.algorithm; } set { this.algorithm = value; } }
        public int WireByteSize {
	        get {
                // 12 = 4-byte header + 4-byte mode + 4-byte algorithm.
                return 12;
	        }
        }
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType() { return typeof(VoIPMediaEncryption); }
        public Object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnStatus = (__currentIndex + 4) <= __indexLimit;
            if (__returnStatus) {
                __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __returnStatus = false;
                else
                {
                    __indexLimit = __index + __structSize;
                    // As in VoIPLog, the record may end before mode or before algorithm and still
                    // succeed, leaving the fields not read at their previous values.
                    if (__currentIndex + 4 > __indexLimit)
                        __returnStatus = __currentIndex==__indexLimit;
                    else
                    {
                        // The raw int is cast to the enum without a range test.
                        this.mode = (VoIPMediaEncryptionMode)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                            __returnStatus = __currentIndex==__indexLimit;
                        else
                        {
                            this.algorithm = (VoIPMediaEncryptionAlgorithm)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                        }
                    }
                }
            }
            if (__returnStatus)
                __index = __index + __structSize;
            return __returnStatus;
		}
		public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
		}
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            __destination[__index++] = (byte)((Int32)this.mode >> 24);
            __destination[__index++] = (byte)((Int32)this.mode >> 16);
            __destination[__index++] = (byte)((Int32)this.mode >> 8);
            __destination[__index++] = (byte)((Int32)this.mode);
            __destination[__index++] = (byte)((Int32)this.algorithm >> 24);
            __destination[__index++] = (byte)((Int32)this.algorithm >> 16);
            __destination[__index++] = (byte)((Int32)this.algorithm >> 8);
            __destination[__index++] = (byte)((Int32)this.algorithm);
		}
        public JsonNode ToJson() { 
          return new JsonObject()
          {
             { "mode", mode.ToString() },
             { "algorithm", algorithm.ToString() },
          };
        }
        public void FromJson(JsonNode jvalue)
        {
            // Both fields are parsed from strings, so the names written by ToJson round-trip. A
            // missing or unknown name throws.
            this.mode = (VoIPMediaEncryptionMode)Enum.Parse(typeof(VoIPMediaEncryptionMode), jvalue["mode"].ToString());
            this.algorithm = (VoIPMediaEncryptionAlgorithm)Enum.Parse(typeof(VoIPMediaEncryptionAlgorithm), jvalue["algorithm"].ToString());
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            VoIPMediaEncryption __item2 = (VoIPMediaEncryption)__otherObj;
            if (this.mode != __item2.mode) return false;
            if (this.algorithm != __item2.algorithm) return false;
            return true;
        }
    };
}
