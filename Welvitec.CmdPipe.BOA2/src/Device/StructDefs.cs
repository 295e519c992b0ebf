/*
 * Defines two records that can be converted to and from a big-endian byte layout and to and from
 * JSON. RestartSequenceStatusCookie nests a RestartSynchInfo and a FirmwareInstallerMetaData, and
 * RestartSynchInfo has a fixed size. Each encoded block starts with a 4-byte total size that
 * counts itself, followed by the fields in declaration order, and nested structs write their own
 * size-prefixed blocks inline. Decoding reads that prefix and confines reading to the declared
 * span. It also accepts a block that ends cleanly between fields, leaving the unread fields
 * unchanged, and then advances the caller's index by the declared size.
 */
namespace Welvitec.CmdPipe.BOA2.Device {
    public sealed class RestartSequenceStatusCookie : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private ProcessType whatProcess;
        private bool inProgress;
        private uint finalStatus;
        private UpdateStage stage;
        /// <summary>
        /// Readonly, so decoding and FromJson fill this same instance in place rather than
        /// replacing it; the same holds for installerMetadata.
        /// </summary>
        private readonly RestartSynchInfo cookie;
        private string installerPathAndFilename;
        private readonly Welvitec.CmdPipe.BOA2.SmallDataStore.FirmwareInstallerMetaData installerMetadata;
        private Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem originalFilesystem;
        private Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem expectedFilesystem;

        /// <summary>
        /// Enums start at their INVALID values and the path starts as an empty string, because
        /// WireByteSize and packing UTF-8 encode it.
        /// </summary>
        public RestartSequenceStatusCookie()
        {
            this.whatProcess = ProcessType.INVALID_PROCESSTYPE;
            this.inProgress = default(bool);
            this.finalStatus = default(uint);
            this.stage = UpdateStage.INVALID_UPDATESTAGE;
            this.cookie = new RestartSynchInfo();
            this.installerPathAndFilename = string.Empty;
            this.installerMetadata = new Welvitec.CmdPipe.BOA2.SmallDataStore.FirmwareInstallerMetaData();
            this.originalFilesystem = Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem.INVALID_WHICHFILESYSTEM;
            this.expectedFilesystem = Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem.INVALID_WHICHFILESYSTEM;
        }

        public ProcessType WhatProcess {
            get { return whatProcess; }
            set { whatProcess = value; }
        }
        public bool InProgress {
            get { return inProgress; }
            set { inProgress = value; }
        }
        public uint FinalStatus {
            get { return finalStatus; }
            set { finalStatus = value; }
        }
        public UpdateStage Stage {
            get { return stage; }
            set { stage = value; }
        }
        public RestartSynchInfo Cookie {
            get { return cookie; }
        }
        public string InstallerPathAndFilename {
            get { return installerPathAndFilename; }
            set { installerPathAndFilename = value; }
        }
        public Welvitec.CmdPipe.BOA2.SmallDataStore.FirmwareInstallerMetaData InstallerMetadata {
            get { return installerMetadata; }
        }
        public Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem OriginalFilesystem {
            get { return originalFilesystem; }
            set { originalFilesystem = value; }
        }
        public Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem ExpectedFilesystem {
            get { return expectedFilesystem; }
            set { expectedFilesystem = value; }
        }
        public int WireByteSize {
            get {
                // 42 is the 4-byte size prefix, plus four 4-byte fields (16), plus the 14-byte
                // RestartSynchInfo, plus two 4-byte filesystem fields (8). For example, a path
                // "ab" adds 2 bytes, a nul and a 4-byte length, giving 49 plus the metadata size.
                return 42 // Fixed bytes (fields + vector counts)
                     + (System.Text.Encoding.UTF8.GetBytes(installerPathAndFilename).Length + 1) + 4 // Variable UTF-8 encoded string 'installerPathAndFilename' character count + 4-byte size
                     + installerMetadata.WireByteSize; // Struct instance 'installerMetadata' wire size
            }
        }
        /// <summary>
        /// The size varies with the path string and the nested metadata, so callers must ask
        /// WireByteSize for each instance.
        /// </summary>
        public bool SizeIsConstant {
            get { return false; }
        }
        public System.Type ValueType() {
            return typeof(RestartSequenceStatusCookie);
        }
        public object AsValue() {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Decodes one block starting at __index without reading past __indexLimit, and returns
        /// false on malformed or truncated input.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int i = __index;
            int structSize = 0;
            bool ok = (i+4 <= __indexLimit);
            if (ok)
            {
                // The prefix counts its own 4 bytes, so any value of 4 or less is rejected. On
                // success the limit is narrowed to this block so that nested reads cannot run into
                // data that follows it.
                structSize = ((int)__wireBytes[i++] << 24 ) + ((int)__wireBytes[i++] << 16 ) + ((int)__wireBytes[i++] << 8 ) + (int)__wireBytes[i++];
                if (structSize > 4 && __index + structSize <= __indexLimit)
                {
                    __indexLimit = __index + structSize;
                }
                else
                {
                    ok = false;
                }
            }
            // Each field is read only if its 4 bytes fit. Otherwise decoding still succeeds if the
            // block ends exactly here, so a shorter block that stops on a field boundary keeps the
            // remaining fields at their prior values, while one ending mid-field fails.
            if (ok && (i+4 <= __indexLimit)) whatProcess = (ProcessType)(((uint)__wireBytes[i++] << 24) + ((uint)__wireBytes[i++] << 16) + ((uint)__wireBytes[i++] << 8) + (uint)__wireBytes[i++]); else ok = ok && (i == __indexLimit);
            // Any nonzero 32-bit value decodes as true, and packing writes only 0 or 1.
            if (ok && (i+4 <= __indexLimit)) inProgress = ((int)__wireBytes[i++] << 24 ) + ((int)__wireBytes[i++] << 16 ) + ((int)__wireBytes[i++] << 8 ) + (int)__wireBytes[i++] != 0; else ok = ok && (i == __indexLimit);
            if (ok && (i+4 <= __indexLimit)) finalStatus = ((uint)__wireBytes[i++] << 24 ) + ((uint)__wireBytes[i++] << 16 ) + ((uint)__wireBytes[i++] << 8 ) + __wireBytes[i++]; else ok = ok && (i == __indexLimit);
            if (ok && (i+4 <= __indexLimit)) stage = (UpdateStage)(((uint)__wireBytes[i++] << 24) + ((uint)__wireBytes[i++] << 16) + ((uint)__wireBytes[i++] << 8) + (uint)__wireBytes[i++]); else ok = ok && (i == __indexLimit);
            // The nested block is decoded only if bytes remain, and it consumes its own
            // size-prefixed span and advances i past it.
            if (ok && i < __indexLimit && !cookie.UnpackWireBytes(__wireBytes, ref i, __indexLimit)) ok = false;
            if (ok && (i+4 <= __indexLimit))
            {
                uint string_length;
                // The length counts the trailing nul, so "ab" arrives as 3 followed by the bytes
                // 'a', 'b' and 0.
                string_length = ((uint)__wireBytes[i++] << 24) + ((uint)__wireBytes[i++] << 16) + ((uint)__wireBytes[i++] << 8) + (uint)__wireBytes[i++];
                // Widening to long keeps a huge length from overflowing the bounds check.
                if (i+(long)string_length <= __indexLimit)
                {
                    // A length of 0 or 1 yields an empty string; otherwise length minus 1 bytes
                    // are decoded, dropping the nul, and i skips the full length.
                    if (string_length > 1)
                    {
                        installerPathAndFilename = System.Text.Encoding.UTF8.GetString(__wireBytes, i, (int)string_length - 1);
                    }
                    else
                    {
                        installerPathAndFilename = string.Empty;
                    }
                    i += (int)string_length;
                }
                else
                {
                    ok = false;
                }
            }
            else
            {
                // A missing length field is allowed only at the exact end of the block, matching
                // the fixed-field rule.
                ok = ok && (i == __indexLimit);
            }
            if (ok && i < __indexLimit && !installerMetadata.UnpackWireBytes(__wireBytes, ref i, __indexLimit)) ok = false;
            if (ok && (i+4 <= __indexLimit)) originalFilesystem = (Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem)(((uint)__wireBytes[i++] << 24) + ((uint)__wireBytes[i++] << 16) + ((uint)__wireBytes[i++] << 8) + (uint)__wireBytes[i++]); else ok = ok && (i == __indexLimit);
            if (ok && (i+4 <= __indexLimit)) expectedFilesystem = (Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem)(((uint)__wireBytes[i++] << 24) + ((uint)__wireBytes[i++] << 16) + ((uint)__wireBytes[i++] << 8) + (uint)__wireBytes[i++]); else ok = ok && (i == __indexLimit);
            // Advances by the declared size rather than by i, so trailing bytes inside the block
            // beyond the known fields are skipped. On failure the caller's index is untouched, but
            // fields decoded before the failure keep their new values.
            if (ok) __index += structSize;
            return ok;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes, which the private overload fills completely.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __encodedStruct = new byte[structSize];
            int __index = 0;
            PackWireBytes(__encodedStruct, ref __index, structSize);
            return __encodedStruct;
        }
        /// <summary>
        /// The caller must provide at least WireByteSize bytes of room from __index, since no
        /// bounds check is made. __index ends just past the written block.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {        
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The size written first must equal the bytes actually written, because decoders trust it
        /// to bound the block and to advance past it.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)((uint)whatProcess >> 24);
            __destination[__index++] = (byte)((uint)whatProcess >> 16);
            __destination[__index++] = (byte)((uint)whatProcess >> 8);
            __destination[__index++] = (byte)((uint)whatProcess);
            // The bool occupies a 4-byte big-endian slot holding 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((inProgress == true) ? 1 : 0);
            __destination[__index++] = (byte)(finalStatus >> 24);
            __destination[__index++] = (byte)(finalStatus >> 16);
            __destination[__index++] = (byte)(finalStatus >> 8);
            __destination[__index++] = (byte)(finalStatus);
            __destination[__index++] = (byte)((uint)stage >> 24);
            __destination[__index++] = (byte)((uint)stage >> 16);
            __destination[__index++] = (byte)((uint)stage >> 8);
            __destination[__index++] = (byte)((uint)stage);
            if (cookie != null) cookie.PackWireBytes(__destination, ref __index);
            // The string is encoded again here. Its length prefix is the byte count plus one for
            // the nul, which matches the term in WireByteSize.
            byte[] installerPathAndFilename_words = System.Text.Encoding.UTF8.GetBytes(installerPathAndFilename);
            int installerPathAndFilename_length = installerPathAndFilename_words.Length + 1;
            __destination[__index++] = (byte)(installerPathAndFilename_length >> 24);
            __destination[__index++] = (byte)(installerPathAndFilename_length >> 16);
            __destination[__index++] = (byte)(installerPathAndFilename_length >> 8);
            __destination[__index++] = (byte)installerPathAndFilename_length;
            installerPathAndFilename_words.CopyTo(__destination, __index);
            __index += installerPathAndFilename_words.Length;
            __destination[__index++] = 0; // String 'installerPathAndFilename' terminating nul byte
            if (installerMetadata != null) installerMetadata.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)((uint)originalFilesystem >> 24);
            __destination[__index++] = (byte)((uint)originalFilesystem >> 16);
            __destination[__index++] = (byte)((uint)originalFilesystem >> 8);
            __destination[__index++] = (byte)((uint)originalFilesystem);
            __destination[__index++] = (byte)((uint)expectedFilesystem >> 24);
            __destination[__index++] = (byte)((uint)expectedFilesystem >> 16);
            __destination[__index++] = (byte)((uint)expectedFilesystem >> 8);
            __destination[__index++] = (byte)((uint)expectedFilesystem);
        }

        /// <summary>
        /// Enums are emitted as their ToString names and nested structs as their own JSON objects.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
            return new System.Text.Json.Nodes.JsonObject() {
                { "whatProcess", whatProcess.ToString() },
                { "inProgress", inProgress },
                { "finalStatus", finalStatus },
                { "stage", stage.ToString() },
                { "cookie", cookie.ToJson() },
                { "installerPathAndFilename", installerPathAndFilename },
                { "installerMetadata", installerMetadata.ToJson() },
                { "originalFilesystem", originalFilesystem.ToString() },
                { "expectedFilesystem", expectedFilesystem.ToString() }
            };
        }
        /// <summary>
        /// Every key is expected. Enum.Parse accepts the names ToJson writes, and nested structs
        /// are filled in place.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            whatProcess = (ProcessType)System.Enum.Parse(typeof(ProcessType), jvalue["whatProcess"].ToString());
            inProgress = (bool)jvalue["inProgress"];
            finalStatus = (uint)jvalue["finalStatus"];
            stage = (UpdateStage)System.Enum.Parse(typeof(UpdateStage), jvalue["stage"].ToString());
            cookie.FromJson(jvalue["cookie"]);
            installerPathAndFilename = (string)jvalue["installerPathAndFilename"];
            installerMetadata.FromJson(jvalue["installerMetadata"]);
            originalFilesystem = (Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem), jvalue["originalFilesystem"].ToString());
            expectedFilesystem = (Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.OpEnv.WhichFileSystem), jvalue["expectedFilesystem"].ToString());
        }

        /// <summary>
        /// The argument is cast directly, so an object of another type throws InvalidCastException.
        /// Strings are compared ordinally with !=.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) return false;
            RestartSequenceStatusCookie __obj = (RestartSequenceStatusCookie)__otherObj;
            if (!whatProcess.Equals(__obj.whatProcess)) { return false; }
            if (inProgress != __obj.inProgress) { return false; }
            if (finalStatus != __obj.finalStatus) { return false; }
            if (stage != __obj.stage) { return false; }
            if (!cookie.ValueEquals(__obj.cookie)) { return false; }
            if (installerPathAndFilename != __obj.installerPathAndFilename) { return false; }
            if (!installerMetadata.ValueEquals(__obj.installerMetadata)) { return false; }
            if (originalFilesystem != __obj.originalFilesystem) { return false; }
            if (expectedFilesystem != __obj.expectedFilesystem) { return false; }
            return true;    
        }
    }

    /// <summary>
    /// A fixed 14-byte record: a 4-byte size prefix, a 4-byte address, a 2-byte port and a 4-byte
    /// cookie, all big-endian.
    /// </summary>
    public sealed class RestartSynchInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private uint iPAddress;
        private ushort iPPort;
        private uint cookie;

        public RestartSynchInfo()
        {
            this.iPAddress = default(uint);
            this.iPPort = default(ushort);
            this.cookie = default(uint);
        }

        public uint IPAddress {
            get { return iPAddress; }
            set { iPAddress = value; }
        }
        public ushort IPPort {
            get { return iPPort; }
            set { iPPort = value; }
        }
        public uint Cookie {
            get { return cookie; }
            set { cookie = value; }
        }
        /// <summary>
        /// 4 + 4 + 2 + 4 = 14; the size is the same for every instance, as SizeIsConstant reports.
        /// </summary>
        public int WireByteSize {
            get {
                return 14; // Fixed bytes (fields + vector counts)
            }
        }
        public bool SizeIsConstant {
            get { return true; }
        }
        public System.Type ValueType() {
            return typeof(RestartSynchInfo);
        }
        public object AsValue() {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Uses the same size-prefix and clean-truncation rules as RestartSequenceStatusCookie,
        /// which calls this to decode its nested block.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int i = __index;
            int structSize = 0;
            bool ok = (i+4 <= __indexLimit);
            if (ok)
            {
                structSize = ((int)__wireBytes[i++] << 24 ) + ((int)__wireBytes[i++] << 16 ) + ((int)__wireBytes[i++] << 8 ) + (int)__wireBytes[i++];
                if (structSize > 4 && __index + structSize <= __indexLimit)
                {
                    __indexLimit = __index + structSize;
                }
                else
                {
                    ok = false;
                }
            }
            if (ok && (i+4 <= __indexLimit)) iPAddress = ((uint)__wireBytes[i++] << 24 ) + ((uint)__wireBytes[i++] << 16 ) + ((uint)__wireBytes[i++] << 8 ) + __wireBytes[i++]; else ok = ok && (i == __indexLimit);
            // The port is two big-endian bytes, so 0x1F 0x90 decodes to 8080.
            if (ok && (i+2 <= __indexLimit)) iPPort = (ushort)(((uint)__wireBytes[i++] << 8) + (uint)__wireBytes[i++]); else ok = ok && (i == __indexLimit);
            if (ok && (i+4 <= __indexLimit)) cookie = ((uint)__wireBytes[i++] << 24 ) + ((uint)__wireBytes[i++] << 16 ) + ((uint)__wireBytes[i++] << 8 ) + __wireBytes[i++]; else ok = ok && (i == __indexLimit);
            // The caller's index moves by the declared size, which skips any extra bytes inside
            // the block.
            if (ok) __index += structSize;
            return ok;
        }
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __encodedStruct = new byte[structSize];
            int __index = 0;
            PackWireBytes(__encodedStruct, ref __index, structSize);
            return __encodedStruct;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {        
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The 4-byte size prefix is written first, then each field from its most significant byte
        /// down.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(iPAddress >> 24);
            __destination[__index++] = (byte)(iPAddress >> 16);
            __destination[__index++] = (byte)(iPAddress >> 8);
            __destination[__index++] = (byte)(iPAddress);
            __destination[__index++] = (byte)(iPPort >> 8);
            __destination[__index++] = (byte)(iPPort);
            __destination[__index++] = (byte)(cookie >> 24);
            __destination[__index++] = (byte)(cookie >> 16);
            __destination[__index++] = (byte)(cookie >> 8);
            __destination[__index++] = (byte)(cookie);
        }

        /// <summary>
        /// All three values are written as JSON numbers.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
            return new System.Text.Json.Nodes.JsonObject() {
                { "iPAddress", iPAddress },
                { "iPPort", iPPort },
                { "cookie", cookie }
            };
        }
        /// <summary>
        /// Casts each property back to its numeric type, so every key must be present.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            iPAddress = (uint)jvalue["iPAddress"];
            iPPort = (ushort)jvalue["iPPort"];
            cookie = (uint)jvalue["cookie"];
        }

        /// <summary>
        /// Compares the three fields, and returns false for null.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) return false;
            RestartSynchInfo __obj = (RestartSynchInfo)__otherObj;
            if (iPAddress != __obj.iPAddress) { return false; }
            if (iPPort != __obj.iPPort) { return false; }
            if (cookie != __obj.cookie) { return false; }
            return true;    
        }
    }
}
