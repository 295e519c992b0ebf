/*
 * Holds thirty unsigned 32-bit values and moves them between three forms: a length-prefixed
 * big-endian byte record, a flat JSON object, and a field-by-field equality test. PackWireBytes
 * writes a 4-byte size header followed by the thirty values in declaration order. UnpackWireBytes
 * reads such a record back into the same object. It accepts a record that stops early on a 4-byte
 * field boundary and skips any bytes past the last known field. ToJson and FromJson use the field
 * names as keys. Every read path writes straight into this instance, so unpacking or FromJson
 * replaces the current values in place.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.UsbCommon
{
    /// <summary>
    /// Sealed, so an AudioStats reference always holds exactly this type, which the cast in
    /// ValueEquals and the typeof in ValueType depend on. Instances are mutable through the
    /// setters, UnpackWireBytes and FromJson, and none of these creates a new object.
    /// </summary>
    public sealed class AudioStats : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        /// <summary>
        /// Record offsets 4 to 7, the first value after the header. UnpackWireBytes sets it only
        /// when the header size is at least 8; otherwise it keeps its previous value. Its JSON key
        /// is the field name spelled exactly as here.
        /// </summary>
        private uint audioProcPlaybackNbrIsocRxXferSubmitted;
        /// <summary>
        /// Record offsets 8 to 11. It is unpacked only when the header size is at least 12; shorter
        /// records leave it unchanged.
        /// </summary>
        private uint audioProcPlaybackNbrIsocRxXferCmpl;
        /// <summary>
        /// Record offsets 12 to 15. It is unpacked only when the header size is at least 16.
        /// </summary>
        private uint audioProcPlaybackNbrIsocRxBufNotAvail;
        /// <summary>
        /// Record offsets 16 to 19. It is unpacked only when the header size is at least 20.
        /// </summary>
        private uint audioProcPlaybackNbrReqPutPlaybackTask;
        /// <summary>
        /// Record offsets 20 to 23. It is unpacked only when the header size is at least 24.
        /// </summary>
        private uint audioProcPlaybackNbrReqGetPlaybackTask;
        /// <summary>
        /// Record offsets 24 to 27. It is unpacked only when the header size is at least 28.
        /// </summary>
        private uint audioProcPlaybackNbrBufDescInLst;
        /// <summary>
        /// Record offsets 28 to 31. It is unpacked only when the header size is at least 32.
        /// </summary>
        private uint audioProcPlaybackNbrPeakBufDescInLst;
        /// <summary>
        /// Record offsets 32 to 35. It is unpacked only when the header size is at least 36.
        /// </summary>
        private uint audioProcPlaybackNbrBufGet;
        /// <summary>
        /// Record offsets 36 to 39. It is unpacked only when the header size is at least 40.
        /// </summary>
        private uint audioProcPlaybackNbrBufFree;
        /// <summary>
        /// Record offsets 40 to 43. It is unpacked only when the header size is at least 44.
        /// </summary>
        private uint audioProcPlaybackCorrNbrUnderrun;
        /// <summary>
        /// Record offsets 44 to 47. It is unpacked only when the header size is at least 48.
        /// </summary>
        private uint audioProcPlaybackCorrNbrOverrun;
        /// <summary>
        /// Record offsets 48 to 51. It is unpacked only when the header size is at least 52.
        /// </summary>
        private uint audioProcPlaybackCorrNbrSafeZone;
        /// <summary>
        /// Record offsets 52 to 55. It is unpacked only when the header size is at least 56.
        /// </summary>
        private uint audioProcRecordNbrIsocTxXferSubmitted;
        /// <summary>
        /// Record offsets 56 to 59. It is unpacked only when the header size is at least 60.
        /// </summary>
        private uint audioProcRecordNbrIsocTxXferCmpl;
        /// <summary>
        /// Record offsets 60 to 63. It is unpacked only when the header size is at least 64.
        /// </summary>
        private uint audioProcRecordNbrBufSubmitRecordTask;
        /// <summary>
        /// Record offsets 64 to 67. It is unpacked only when the header size is at least 68.
        /// </summary>
        private uint audioProcRecordNbrBufGetRecordTask;
        /// <summary>
        /// Record offsets 68 to 71. It is unpacked only when the header size is at least 72.
        /// </summary>
        private uint audioProcRecordNbrBufFree;
        /// <summary>
        /// Record offsets 72 to 75. It is unpacked only when the header size is at least 76.
        /// </summary>
        private uint audioProcRecordNbrPeakBufInQ;
        /// <summary>
        /// Record offsets 76 to 79. It is unpacked only when the header size is at least 80.
        /// </summary>
        private uint audioProcRecordCorrNbrUnderrun;
        /// <summary>
        /// Record offsets 80 to 83. It is unpacked only when the header size is at least 84.
        /// </summary>
        private uint audioProcRecordCorrNbrOverrun;
        /// <summary>
        /// Record offsets 84 to 87. It is unpacked only when the header size is at least 88.
        /// </summary>
        private uint audioProcRecordCorrNbrSafeZone;
        /// <summary>
        /// Record offsets 88 to 91. It is unpacked only when the header size is at least 92.
        /// </summary>
        private uint audioProcNbrBufDescInUse;
        /// <summary>
        /// Record offsets 92 to 95. It is unpacked only when the header size is at least 96.
        /// </summary>
        private uint audioDrvPlaybackDMA_NbrXferCmpl;
        /// <summary>
        /// Record offsets 96 to 99. It is unpacked only when the header size is at least 100.
        /// </summary>
        private uint audioDrvPlaybackDMA_NbrSilenceBuf;
        /// <summary>
        /// Record offsets 100 to 103. It is unpacked only when the header size is at least 104.
        /// </summary>
        private uint audioDrvRecordDMA_NbrXferCmpl;
        /// <summary>
        /// Record offsets 104 to 107. It is unpacked only when the header size is at least 108.
        /// </summary>
        private uint audioDrvRecordDMA_NbrDummyBuf;
        /// <summary>
        /// Record offsets 108 to 111. It is unpacked only when the header size is at least 112.
        /// </summary>
        private uint audioDrvBufLen47;
        /// <summary>
        /// Record offsets 112 to 115. It is unpacked only when the header size is at least 116.
        /// </summary>
        private uint audioDrvBufLen48;
        /// <summary>
        /// Record offsets 116 to 119. It is unpacked only when the header size is at least 120.
        /// </summary>
        private uint audioDrvBufLen49;
        /// <summary>
        /// Record offsets 120 to 123, the last bytes of the 124-byte record. It is unpacked only
        /// when the header size is at least 124, the full size PackWireBytes writes.
        /// </summary>
        private uint audioDrvBufLenOther;

        /// <summary>
        /// Starts all thirty values at zero. A fresh instance therefore packs to the header 00 00
        /// 00 7C followed by 120 zero bytes, and two fresh instances compare equal in ValueEquals.
        /// </summary>
        public AudioStats()
        {
            this.audioProcPlaybackNbrIsocRxXferSubmitted = 0;
            this.audioProcPlaybackNbrIsocRxXferCmpl = 0;
            this.audioProcPlaybackNbrIsocRxBufNotAvail = 0;
            this.audioProcPlaybackNbrReqPutPlaybackTask = 0;
            this.audioProcPlaybackNbrReqGetPlaybackTask = 0;
            this.audioProcPlaybackNbrBufDescInLst = 0;
            this.audioProcPlaybackNbrPeakBufDescInLst = 0;
            this.audioProcPlaybackNbrBufGet = 0;
            this.audioProcPlaybackNbrBufFree = 0;
            this.audioProcPlaybackCorrNbrUnderrun = 0;
            this.audioProcPlaybackCorrNbrOverrun = 0;
            this.audioProcPlaybackCorrNbrSafeZone = 0;
            this.audioProcRecordNbrIsocTxXferSubmitted = 0;
            this.audioProcRecordNbrIsocTxXferCmpl = 0;
            this.audioProcRecordNbrBufSubmitRecordTask = 0;
            this.audioProcRecordNbrBufGetRecordTask = 0;
            this.audioProcRecordNbrBufFree = 0;
            this.audioProcRecordNbrPeakBufInQ = 0;
            this.audioProcRecordCorrNbrUnderrun = 0;
            this.audioProcRecordCorrNbrOverrun = 0;
            this.audioProcRecordCorrNbrSafeZone = 0;
            this.audioProcNbrBufDescInUse = 0;
            this.audioDrvPlaybackDMA_NbrXferCmpl = 0;
            this.audioDrvPlaybackDMA_NbrSilenceBuf = 0;
            this.audioDrvRecordDMA_NbrXferCmpl = 0;
            this.audioDrvRecordDMA_NbrDummyBuf = 0;
            this.audioDrvBufLen47 = 0;
            this.audioDrvBufLen48 = 0;
            this.audioDrvBufLen49 = 0;
            this.audioDrvBufLenOther = 0;
        }

        /// <summary>
        /// This and the twenty-nine properties after it read and write their backing fields
        /// directly, with no range check or notification. Any uint set here goes unchanged into the
        /// next PackWireBytes, ToJson or ValueEquals call.
        /// </summary>
        public uint AudioProcPlaybackNbrIsocRxXferSubmitted
        {
            get => audioProcPlaybackNbrIsocRxXferSubmitted;
            set => audioProcPlaybackNbrIsocRxXferSubmitted = value;
        }
        public uint AudioProcPlaybackNbrIsocRxXferCmpl
        {
            get => audioProcPlaybackNbrIsocRxXferCmpl;
            set => audioProcPlaybackNbrIsocRxXferCmpl = value;
        }
        public uint AudioProcPlaybackNbrIsocRxBufNotAvail
        {
            get => audioProcPlaybackNbrIsocRxBufNotAvail;
            set => audioProcPlaybackNbrIsocRxBufNotAvail = value;
        }
        public uint AudioProcPlaybackNbrReqPutPlaybackTask
        {
            get => audioProcPlaybackNbrReqPutPlaybackTask;
            set => audioProcPlaybackNbrReqPutPlaybackTask = value;
        }
        public uint AudioProcPlaybackNbrReqGetPlaybackTask
        {
            get => audioProcPlaybackNbrReqGetPlaybackTask;
            set => audioProcPlaybackNbrReqGetPlaybackTask = value;
        }
        public uint AudioProcPlaybackNbrBufDescInLst
        {
            get => audioProcPlaybackNbrBufDescInLst;
            set => audioProcPlaybackNbrBufDescInLst = value;
        }
        public uint AudioProcPlaybackNbrPeakBufDescInLst
        {
            get => audioProcPlaybackNbrPeakBufDescInLst;
            set => audioProcPlaybackNbrPeakBufDescInLst = value;
        }
        public uint AudioProcPlaybackNbrBufGet
        {
            get => audioProcPlaybackNbrBufGet;
            set => audioProcPlaybackNbrBufGet = value;
        }
        public uint AudioProcPlaybackNbrBufFree
        {
            get => audioProcPlaybackNbrBufFree;
            set => audioProcPlaybackNbrBufFree = value;
        }
        public uint AudioProcPlaybackCorrNbrUnderrun
        {
            get => audioProcPlaybackCorrNbrUnderrun;
            set => audioProcPlaybackCorrNbrUnderrun = value;
        }
        public uint AudioProcPlaybackCorrNbrOverrun
        {
            get => audioProcPlaybackCorrNbrOverrun;
            set => audioProcPlaybackCorrNbrOverrun = value;
        }
        public uint AudioProcPlaybackCorrNbrSafeZone
        {
            get => audioProcPlaybackCorrNbrSafeZone;
            set => audioProcPlaybackCorrNbrSafeZone = value;
        }
        public uint AudioProcRecordNbrIsocTxXferSubmitted
        {
            get => audioProcRecordNbrIsocTxXferSubmitted;
            set => audioProcRecordNbrIsocTxXferSubmitted = value;
        }
        public uint AudioProcRecordNbrIsocTxXferCmpl
        {
            get => audioProcRecordNbrIsocTxXferCmpl;
            set => audioProcRecordNbrIsocTxXferCmpl = value;
        }
        public uint AudioProcRecordNbrBufSubmitRecordTask
        {
            get => audioProcRecordNbrBufSubmitRecordTask;
            set => audioProcRecordNbrBufSubmitRecordTask = value;
        }
        public uint AudioProcRecordNbrBufGetRecordTask
        {
            get => audioProcRecordNbrBufGetRecordTask;
            set => audioProcRecordNbrBufGetRecordTask = value;
        }
        public uint AudioProcRecordNbrBufFree
        {
            get => audioProcRecordNbrBufFree;
            set => audioProcRecordNbrBufFree = value;
        }
        public uint AudioProcRecordNbrPeakBufInQ
        {
            get => audioProcRecordNbrPeakBufInQ;
            set => audioProcRecordNbrPeakBufInQ = value;
        }
        public uint AudioProcRecordCorrNbrUnderrun
        {
            get => audioProcRecordCorrNbrUnderrun;
            set => audioProcRecordCorrNbrUnderrun = value;
        }
        public uint AudioProcRecordCorrNbrOverrun
        {
            get => audioProcRecordCorrNbrOverrun;
            set => audioProcRecordCorrNbrOverrun = value;
        }
        public uint AudioProcRecordCorrNbrSafeZone
        {
            get => audioProcRecordCorrNbrSafeZone;
            set => audioProcRecordCorrNbrSafeZone = value;
        }
        public uint AudioProcNbrBufDescInUse
        {
            get => audioProcNbrBufDescInUse;
            set => audioProcNbrBufDescInUse = value;
        }
        public uint AudioDrvPlaybackDMA_NbrXferCmpl
        {
            get => audioDrvPlaybackDMA_NbrXferCmpl;
            set => audioDrvPlaybackDMA_NbrXferCmpl = value;
        }
        public uint AudioDrvPlaybackDMA_NbrSilenceBuf
        {
            get => audioDrvPlaybackDMA_NbrSilenceBuf;
            set => audioDrvPlaybackDMA_NbrSilenceBuf = value;
        }
        public uint AudioDrvRecordDMA_NbrXferCmpl
        {
            get => audioDrvRecordDMA_NbrXferCmpl;
            set => audioDrvRecordDMA_NbrXferCmpl = value;
        }
        public uint AudioDrvRecordDMA_NbrDummyBuf
        {
            get => audioDrvRecordDMA_NbrDummyBuf;
            set => audioDrvRecordDMA_NbrDummyBuf = value;
        }
        public uint AudioDrvBufLen47
        {
            get => audioDrvBufLen47;
            set => audioDrvBufLen47 = value;
        }
        public uint AudioDrvBufLen48
        {
            get => audioDrvBufLen48;
            set => audioDrvBufLen48 = value;
        }
        public uint AudioDrvBufLen49
        {
            get => audioDrvBufLen49;
            set => audioDrvBufLen49 = value;
        }
        public uint AudioDrvBufLenOther
        {
            get => audioDrvBufLenOther;
            set => audioDrvBufLenOther = value;
        }

        /// <summary>
        /// 4 header bytes plus 30 fields of 4 bytes each gives 4 + 120 = 124. PackWireBytes sizes
        /// its buffer and writes its header from this value, so it must stay equal to the number of
        /// bytes the private pack method actually writes.
        /// </summary>
        public int WireByteSize { get { return 124; } }
        /// <summary>
        /// True because every field is a fixed-width uint, so every instance packs to exactly
        /// WireByteSize bytes, whatever its values.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        /// <summary>
        /// Names the concrete type that AsValue hands out, which is this class itself rather than a
        /// wrapped primitive.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(AudioStats);
        }

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the returned reference
        /// are seen here as well.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes one record starting at offset 0 that may run to the end of the array. The local
        /// index is discarded, so the caller learns only success or failure, not how many bytes the
        /// record used. A null array throws at the Length access.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index and ending no later than __indexLimit, which is
        /// exclusive. On success it returns true and moves __index past the whole record; on
        /// failure __index is left unchanged. Fields are decoded in declaration order straight into
        /// this object, so a failed call can leave the fields before the failure point already
        /// replaced. __indexLimit is a value parameter, so narrowing it below does not affect the
        /// caller.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // idx1 is the read cursor. __index keeps the record start so that the record end and
            // the final advance can be computed from it.
            int idx1 = __index;
            // Stays 0 when the header cannot be read. That path also leaves result false, so the
            // advance at the end never uses it.
            int struct_size = 0;
            // Four bytes must fit before the limit to read the header. Example: __index 10 with
            // __indexLimit 13 gives 14 > 13, so the call fails without reading the array.
            bool result = (idx1 + 4) <= __indexLimit;
            if (result)
            {
                // Big-endian size of the whole record, header included; the bytes 00 00 00 7C give
                // 124. Because the shift is done in int, a first byte of 0x80 or more produces a
                // negative size, which the next test rejects.
                struct_size = __wireBytes[idx1++] << 24 | __wireBytes[idx1++] << 16 | __wireBytes[idx1++] << 8 | __wireBytes[idx1++];
                // Rejects any size that cannot hold even one field (4 or less, negatives included)
                // and any record that would reach past the caller's limit. Example: __index 0,
                // limit 100 and size 124 give 124 > 100, so the result is false.
                if (struct_size <= 4 || __index + struct_size > __indexLimit)
                {
                    result = false;
                }
                else
                {
                    // From here on, the limit is the end of this record. Field reads therefore
                    // stop at the record boundary even when the buffer continues with further
                    // data.
                    __indexLimit = __index + struct_size;
                    // Each nested test asks whether a whole 4-byte field fits before the record
                    // end. If it does not, the record must end exactly at the cursor to succeed; 1
                    // to 3 leftover bytes mean failure. Here the cursor is at offset 4, and sizes
                    // of 4 or less were already rejected, so sizes 5 to 7 fail with no field
                    // changed.
                    if ((idx1 + 4) > __indexLimit)
                    {
                        // True only when the record ends exactly on this field boundary. The later
                        // fields are then not read and keep whatever this object already held,
                        // which lets a record that carries only the leading fields succeed.
                        result = (idx1 == __indexLimit);
                    }
                    else
                    {
                        // Each field is decoded most significant byte first. Example: 00 00 01 2C
                        // gives 256 + 44 = 300. Each shifted byte is cast to uint before the OR,
                        // so a top byte of FF gives 4278190080 rather than a negative number.
                        this.audioProcPlaybackNbrIsocRxXferSubmitted =
                            ((uint)(__wireBytes[idx1++] << 24)) |
                            ((uint)(__wireBytes[idx1++] << 16)) |
                            ((uint)(__wireBytes[idx1++] << 8)) |
                            (uint)__wireBytes[idx1++];
                        // Cursor at offset 8. An 8-byte record succeeds with 1 field read and 29
                        // left as they were; sizes 9 to 11 fail after that first field has been
                        // overwritten.
                        if ((idx1 + 4) > __indexLimit)
                        {
                            result = (idx1 == __indexLimit);
                        }
                        else
                        {
                            this.audioProcPlaybackNbrIsocRxXferCmpl =
                                ((uint)(__wireBytes[idx1++] << 24)) |
                                ((uint)(__wireBytes[idx1++] << 16)) |
                                ((uint)(__wireBytes[idx1++] << 8)) |
                                (uint)__wireBytes[idx1++];
                            // Cursor at offset 12. A 12-byte record succeeds with 2 fields read
                            // and 28 untouched; sizes 13 to 15 fail after 2 fields have been
                            // overwritten.
                            if ((idx1 + 4) > __indexLimit)
                            {
                                result = (idx1 == __indexLimit);
                            }
                            else
                            {
                                this.audioProcPlaybackNbrIsocRxBufNotAvail =
                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                    (uint)__wireBytes[idx1++];
                                // Cursor at offset 16. A 16-byte record succeeds with 3 fields
                                // read and 27 untouched; sizes 17 to 19 fail.
                                if ((idx1 + 4) > __indexLimit)
                                {
                                    result = (idx1 == __indexLimit);
                                }
                                else
                                {
                                    this.audioProcPlaybackNbrReqPutPlaybackTask =
                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                        (uint)__wireBytes[idx1++];
                                    // Cursor at offset 20. A 20-byte record succeeds with 4 fields
                                    // read and 26 untouched; sizes 21 to 23 fail.
                                    if ((idx1 + 4) > __indexLimit)
                                    {
                                        result = (idx1 == __indexLimit);
                                    }
                                    else
                                    {
                                        this.audioProcPlaybackNbrReqGetPlaybackTask =
                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                            (uint)__wireBytes[idx1++];
                                        // Cursor at offset 24. A 24-byte record succeeds with 5
                                        // fields read and 25 untouched; sizes 25 to 27 fail.
                                        if ((idx1 + 4) > __indexLimit)
                                        {
                                            result = (idx1 == __indexLimit);
                                        }
                                        else
                                        {
                                            this.audioProcPlaybackNbrBufDescInLst =
                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                (uint)__wireBytes[idx1++];
                                            // Cursor at offset 28. A 28-byte record succeeds with
                                            // 6 fields read and 24 untouched; sizes 29 to 31 fail.
                                            if ((idx1 + 4) > __indexLimit)
                                            {
                                                result = (idx1 == __indexLimit);
                                            }
                                            else
                                            {
                                                this.audioProcPlaybackNbrPeakBufDescInLst =
                                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                                    (uint)__wireBytes[idx1++];
                                                // Cursor at offset 32. A 32-byte record succeeds
                                                // with 7 fields read and 23 untouched; sizes 33 to
                                                // 35 fail.
                                                if ((idx1 + 4) > __indexLimit)
                                                {
                                                    result = (idx1 == __indexLimit);
                                                }
                                                else
                                                {
                                                    this.audioProcPlaybackNbrBufGet =
                                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                                        (uint)__wireBytes[idx1++];
                                                    // Cursor at offset 36. A 36-byte record succeeds
                                                    // with 8 fields read and 22 untouched; sizes 37 to
                                                    // 39 fail.
                                                    if ((idx1 + 4) > __indexLimit)
                                                    {
                                                        result = (idx1 == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        this.audioProcPlaybackNbrBufFree =
                                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                                            (uint)__wireBytes[idx1++];
                                                        // Cursor at offset 40. A 40-byte record succeeds
                                                        // with 9 fields read and 21 untouched; sizes 41 to
                                                        // 43 fail.
                                                        if ((idx1 + 4) > __indexLimit)
                                                        {
                                                            result = (idx1 == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            this.audioProcPlaybackCorrNbrUnderrun =
                                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                                (uint)__wireBytes[idx1++];
                                                            // Cursor at offset 44. A 44-byte record succeeds
                                                            // with 10 fields read and 20 untouched; sizes 45 to
                                                            // 47 fail.
                                                            if ((idx1 + 4) > __indexLimit)
                                                            {
                                                                result = (idx1 == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                this.audioProcPlaybackCorrNbrOverrun =
                                                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                                                    (uint)__wireBytes[idx1++];
                                                                // Cursor at offset 48. A 48-byte record succeeds
                                                                // with 11 fields read and 19 untouched; sizes 49 to
                                                                // 51 fail.
                                                                if ((idx1 + 4) > __indexLimit)
                                                                {
                                                                    result = (idx1 == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    this.audioProcPlaybackCorrNbrSafeZone =
                                                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                                                        (uint)__wireBytes[idx1++];
                                                                    // Cursor at offset 52. A 52-byte record succeeds
                                                                    // with 12 fields read and 18 untouched; sizes 53 to
                                                                    // 55 fail.
                                                                    if ((idx1 + 4) > __indexLimit)
                                                                    {
                                                                        result = (idx1 == __indexLimit);
                                                                    }
                                                                    else
                                                                    {
                                                                        this.audioProcRecordNbrIsocTxXferSubmitted =
                                                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                                                            (uint)__wireBytes[idx1++];
                                                                        // Cursor at offset 56. A 56-byte record succeeds
                                                                        // with 13 fields read and 17 untouched; sizes 57 to
                                                                        // 59 fail.
                                                                        if ((idx1 + 4) > __indexLimit)
                                                                        {
                                                                            result = (idx1 == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            this.audioProcRecordNbrIsocTxXferCmpl =
                                                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                (uint)__wireBytes[idx1++];
                                                                            // Cursor at offset 60. A 60-byte record succeeds
                                                                            // with 14 fields read and 16 untouched; sizes 61 to
                                                                            // 63 fail.
                                                                            if ((idx1 + 4) > __indexLimit)
                                                                            {
                                                                                result = (idx1 == __indexLimit);
                                                                            }
                                                                            else
                                                                            {
                                                                                this.audioProcRecordNbrBufSubmitRecordTask =
                                                                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                    (uint)__wireBytes[idx1++];
                                                                                // Cursor at offset 64. A 64-byte record succeeds
                                                                                // with 15 fields read and 15 untouched; sizes 65 to
                                                                                // 67 fail.
                                                                                if ((idx1 + 4) > __indexLimit)
                                                                                {
                                                                                    result = (idx1 == __indexLimit);
                                                                                }
                                                                                else
                                                                                {
                                                                                    this.audioProcRecordNbrBufGetRecordTask =
                                                                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                        (uint)__wireBytes[idx1++];
                                                                                    // Cursor at offset 68. A 68-byte record succeeds
                                                                                    // with 16 fields read and 14 untouched; sizes 69 to
                                                                                    // 71 fail.
                                                                                    if ((idx1 + 4) > __indexLimit)
                                                                                    {
                                                                                        result = (idx1 == __indexLimit);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        this.audioProcRecordNbrBufFree =
                                                                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                            (uint)__wireBytes[idx1++];
                                                                                        // Cursor at offset 72. A 72-byte record succeeds
                                                                                        // with 17 fields read and 13 untouched; sizes 73 to
                                                                                        // 75 fail.
                                                                                        if ((idx1 + 4) > __indexLimit)
                                                                                        {
                                                                                            result = (idx1 == __indexLimit);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            this.audioProcRecordNbrPeakBufInQ =
                                                                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                (uint)__wireBytes[idx1++];
                                                                                            // Cursor at offset 76. A 76-byte record succeeds
                                                                                            // with 18 fields read and 12 untouched; sizes 77 to
                                                                                            // 79 fail.
                                                                                            if ((idx1 + 4) > __indexLimit)
                                                                                            {
                                                                                                result = (idx1 == __indexLimit);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                this.audioProcRecordCorrNbrUnderrun =
                                                                                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                    (uint)__wireBytes[idx1++];
                                                                                                // Cursor at offset 80. An 80-byte record succeeds
                                                                                                // with 19 fields read and 11 untouched; sizes 81 to
                                                                                                // 83 fail.
                                                                                                if ((idx1 + 4) > __indexLimit)
                                                                                                {
                                                                                                    result = (idx1 == __indexLimit);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    this.audioProcRecordCorrNbrOverrun =
                                                                                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                        (uint)__wireBytes[idx1++];
                                                                                                    // Cursor at offset 84. An 84-byte record succeeds
                                                                                                    // with 20 fields read and 10 untouched; sizes 85 to
                                                                                                    // 87 fail.
                                                                                                    if ((idx1 + 4) > __indexLimit)
                                                                                                    {
                                                                                                        result = (idx1 == __indexLimit);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        this.audioProcRecordCorrNbrSafeZone =
                                                                                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                            (uint)__wireBytes[idx1++];
                                                                                                        // Cursor at offset 88. An 88-byte record succeeds
                                                                                                        // with 21 fields read and 9 untouched; sizes 89 to
                                                                                                        // 91 fail.
                                                                                                        if ((idx1 + 4) > __indexLimit)
                                                                                                        {
                                                                                                            result = (idx1 == __indexLimit);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            this.audioProcNbrBufDescInUse =
                                                                                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                (uint)__wireBytes[idx1++];
                                                                                                            // Cursor at offset 92. A 92-byte record succeeds
                                                                                                            // with 22 fields read and 8 untouched; sizes 93 to
                                                                                                            // 95 fail.
                                                                                                            if ((idx1 + 4) > __indexLimit)
                                                                                                            {
                                                                                                                result = (idx1 == __indexLimit);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                this.audioDrvPlaybackDMA_NbrXferCmpl =
                                                                                                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                    (uint)__wireBytes[idx1++];
                                                                                                                // Cursor at offset 96. A 96-byte record succeeds
                                                                                                                // with 23 fields read and 7 untouched; sizes 97 to
                                                                                                                // 99 fail.
                                                                                                                if ((idx1 + 4) > __indexLimit)
                                                                                                                {
                                                                                                                    result = (idx1 == __indexLimit);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    this.audioDrvPlaybackDMA_NbrSilenceBuf =
                                                                                                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                        (uint)__wireBytes[idx1++];
                                                                                                                    // Cursor at offset 100. A 100-byte record succeeds
                                                                                                                    // with 24 fields read and 6 untouched; sizes 101 to
                                                                                                                    // 103 fail.
                                                                                                                    if ((idx1 + 4) > __indexLimit)
                                                                                                                    {
                                                                                                                        result = (idx1 == __indexLimit);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        this.audioDrvRecordDMA_NbrXferCmpl =
                                                                                                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                            (uint)__wireBytes[idx1++];
                                                                                                                        // Cursor at offset 104. A 104-byte record succeeds
                                                                                                                        // with 25 fields read and 5 untouched; sizes 105 to
                                                                                                                        // 107 fail.
                                                                                                                        if ((idx1 + 4) > __indexLimit)
                                                                                                                        {
                                                                                                                            result = (idx1 == __indexLimit);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            this.audioDrvRecordDMA_NbrDummyBuf =
                                                                                                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                                (uint)__wireBytes[idx1++];
                                                                                                                            // Cursor at offset 108. A 108-byte record succeeds
                                                                                                                            // with 26 fields read and 4 untouched; sizes 109 to
                                                                                                                            // 111 fail.
                                                                                                                            if ((idx1 + 4) > __indexLimit)
                                                                                                                            {
                                                                                                                                result = (idx1 == __indexLimit);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                this.audioDrvBufLen47 =
                                                                                                                                    ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                                    ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                                    ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                                    (uint)__wireBytes[idx1++];
                                                                                                                                // Cursor at offset 112. A 112-byte record succeeds
                                                                                                                                // with 27 fields read and 3 untouched; sizes 113 to
                                                                                                                                // 115 fail.
                                                                                                                                if ((idx1 + 4) > __indexLimit)
                                                                                                                                {
                                                                                                                                    result = (idx1 == __indexLimit);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    this.audioDrvBufLen48 =
                                                                                                                                        ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                                        ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                                        ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                                        (uint)__wireBytes[idx1++];
                                                                                                                                    // Cursor at offset 116. A 116-byte record succeeds
                                                                                                                                    // with 28 fields read and 2 untouched; sizes 117 to
                                                                                                                                    // 119 fail.
                                                                                                                                    if ((idx1 + 4) > __indexLimit)
                                                                                                                                    {
                                                                                                                                        result = (idx1 == __indexLimit);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        this.audioDrvBufLen49 =
                                                                                                                                            ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                                            ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                                            ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                                            (uint)__wireBytes[idx1++];
                                                                                                                                        // Cursor at offset 120. A 120-byte record succeeds
                                                                                                                                        // with every field except audioDrvBufLenOther read;
                                                                                                                                        // sizes 121 to 123 fail after 29 fields have been
                                                                                                                                        // overwritten.
                                                                                                                                        if ((idx1 + 4) > __indexLimit)
                                                                                                                                        {
                                                                                                                                            result = (idx1 == __indexLimit);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            // Last field; afterwards the cursor is at offset
                                                                                                                                            // 124. No further test follows, so any size of 124
                                                                                                                                            // or more succeeds. Bytes beyond offset 124 are
                                                                                                                                            // never read, because the advance below uses the
                                                                                                                                            // header size rather than the cursor.
                                                                                                                                            this.audioDrvBufLenOther =
                                                                                                                                                ((uint)(__wireBytes[idx1++] << 24)) |
                                                                                                                                                ((uint)(__wireBytes[idx1++] << 16)) |
                                                                                                                                                ((uint)(__wireBytes[idx1++] << 8)) |
                                                                                                                                                (uint)__wireBytes[idx1++];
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
                }
            }
            // On success, __index moves by the header size, not by the bytes actually decoded. A
            // 132-byte record moves it by 132 though only 124 bytes were read, and a 12-byte
            // record moves it by 12.
            if (result)
            {
                __index = __index + struct_size;
            }
            return result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the result is
        /// always 124 bytes: the header 00 00 00 7C followed by the thirty fields.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __buffer = new byte[__structSize];
            int __index = 0;
            // The private overload advances the local index to 124. That value is dropped, because
            // the array length already tells the caller how much was written.
            PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }

        /// <summary>
        /// Writes the 124-byte record into a caller's buffer at __index and leaves __index just
        /// past it. The buffer needs at least __index + 124 elements; otherwise an
        /// IndexOutOfRangeException is thrown partway, after some bytes have been written and
        /// __index has moved.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the header from __structSize but always writes all thirty fields, so the header
        /// is correct only when __structSize equals the 124 bytes written; both public overloads
        /// pass WireByteSize. The field order here must match the read order in UnpackWireBytes, or
        /// values land in the wrong fields on the other side.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Header first, most significant byte first. For 124 the bytes are 00 00 00 7C, which
            // UnpackWireBytes reads back as struct_size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Each field is written in four big-endian bytes; 300 becomes 00 00 01 2C. The byte
            // cast keeps only the low 8 bits of each shifted value.
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxXferSubmitted >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxXferSubmitted >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxXferSubmitted >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrIsocRxXferSubmitted;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxXferCmpl >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxXferCmpl >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxXferCmpl >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrIsocRxXferCmpl;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxBufNotAvail >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxBufNotAvail >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrIsocRxBufNotAvail >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrIsocRxBufNotAvail;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrReqPutPlaybackTask >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrReqPutPlaybackTask >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrReqPutPlaybackTask >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrReqPutPlaybackTask;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrReqGetPlaybackTask >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrReqGetPlaybackTask >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrReqGetPlaybackTask >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrReqGetPlaybackTask;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufDescInLst >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufDescInLst >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufDescInLst >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrBufDescInLst;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrPeakBufDescInLst >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrPeakBufDescInLst >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrPeakBufDescInLst >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrPeakBufDescInLst;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufGet >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufGet >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufGet >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrBufGet;
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufFree >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufFree >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackNbrBufFree >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackNbrBufFree;
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrUnderrun >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrUnderrun >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrUnderrun >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackCorrNbrUnderrun;
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrOverrun >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrOverrun >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrOverrun >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackCorrNbrOverrun;
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrSafeZone >> 24);
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrSafeZone >> 16);
            __destination[__index++] = (byte)(this.audioProcPlaybackCorrNbrSafeZone >> 8);
            __destination[__index++] = (byte)this.audioProcPlaybackCorrNbrSafeZone;
            __destination[__index++] = (byte)(this.audioProcRecordNbrIsocTxXferSubmitted >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordNbrIsocTxXferSubmitted >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordNbrIsocTxXferSubmitted >> 8);
            __destination[__index++] = (byte)this.audioProcRecordNbrIsocTxXferSubmitted;
            __destination[__index++] = (byte)(this.audioProcRecordNbrIsocTxXferCmpl >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordNbrIsocTxXferCmpl >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordNbrIsocTxXferCmpl >> 8);
            __destination[__index++] = (byte)this.audioProcRecordNbrIsocTxXferCmpl;
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufSubmitRecordTask >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufSubmitRecordTask >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufSubmitRecordTask >> 8);
            __destination[__index++] = (byte)this.audioProcRecordNbrBufSubmitRecordTask;
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufGetRecordTask >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufGetRecordTask >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufGetRecordTask >> 8);
            __destination[__index++] = (byte)this.audioProcRecordNbrBufGetRecordTask;
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufFree >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufFree >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordNbrBufFree >> 8);
            __destination[__index++] = (byte)this.audioProcRecordNbrBufFree;
            __destination[__index++] = (byte)(this.audioProcRecordNbrPeakBufInQ >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordNbrPeakBufInQ >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordNbrPeakBufInQ >> 8);
            __destination[__index++] = (byte)this.audioProcRecordNbrPeakBufInQ;
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrUnderrun >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrUnderrun >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrUnderrun >> 8);
            __destination[__index++] = (byte)this.audioProcRecordCorrNbrUnderrun;
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrOverrun >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrOverrun >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrOverrun >> 8);
            __destination[__index++] = (byte)this.audioProcRecordCorrNbrOverrun;
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrSafeZone >> 24);
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrSafeZone >> 16);
            __destination[__index++] = (byte)(this.audioProcRecordCorrNbrSafeZone >> 8);
            __destination[__index++] = (byte)this.audioProcRecordCorrNbrSafeZone;
            __destination[__index++] = (byte)(this.audioProcNbrBufDescInUse >> 24);
            __destination[__index++] = (byte)(this.audioProcNbrBufDescInUse >> 16);
            __destination[__index++] = (byte)(this.audioProcNbrBufDescInUse >> 8);
            __destination[__index++] = (byte)this.audioProcNbrBufDescInUse;
            __destination[__index++] = (byte)(this.audioDrvPlaybackDMA_NbrXferCmpl >> 24);
            __destination[__index++] = (byte)(this.audioDrvPlaybackDMA_NbrXferCmpl >> 16);
            __destination[__index++] = (byte)(this.audioDrvPlaybackDMA_NbrXferCmpl >> 8);
            __destination[__index++] = (byte)this.audioDrvPlaybackDMA_NbrXferCmpl;
            __destination[__index++] = (byte)(this.audioDrvPlaybackDMA_NbrSilenceBuf >> 24);
            __destination[__index++] = (byte)(this.audioDrvPlaybackDMA_NbrSilenceBuf >> 16);
            __destination[__index++] = (byte)(this.audioDrvPlaybackDMA_NbrSilenceBuf >> 8);
            __destination[__index++] = (byte)this.audioDrvPlaybackDMA_NbrSilenceBuf;
            __destination[__index++] = (byte)(this.audioDrvRecordDMA_NbrXferCmpl >> 24);
            __destination[__index++] = (byte)(this.audioDrvRecordDMA_NbrXferCmpl >> 16);
            __destination[__index++] = (byte)(this.audioDrvRecordDMA_NbrXferCmpl >> 8);
            __destination[__index++] = (byte)this.audioDrvRecordDMA_NbrXferCmpl;
            __destination[__index++] = (byte)(this.audioDrvRecordDMA_NbrDummyBuf >> 24);
            __destination[__index++] = (byte)(this.audioDrvRecordDMA_NbrDummyBuf >> 16);
            __destination[__index++] = (byte)(this.audioDrvRecordDMA_NbrDummyBuf >> 8);
            __destination[__index++] = (byte)this.audioDrvRecordDMA_NbrDummyBuf;
            __destination[__index++] = (byte)(this.audioDrvBufLen47 >> 24);
            __destination[__index++] = (byte)(this.audioDrvBufLen47 >> 16);
            __destination[__index++] = (byte)(this.audioDrvBufLen47 >> 8);
            __destination[__index++] = (byte)this.audioDrvBufLen47;
            __destination[__index++] = (byte)(this.audioDrvBufLen48 >> 24);
            __destination[__index++] = (byte)(this.audioDrvBufLen48 >> 16);
            __destination[__index++] = (byte)(this.audioDrvBufLen48 >> 8);
            __destination[__index++] = (byte)this.audioDrvBufLen48;
            __destination[__index++] = (byte)(this.audioDrvBufLen49 >> 24);
            __destination[__index++] = (byte)(this.audioDrvBufLen49 >> 16);
            __destination[__index++] = (byte)(this.audioDrvBufLen49 >> 8);
            __destination[__index++] = (byte)this.audioDrvBufLen49;
            __destination[__index++] = (byte)(this.audioDrvBufLenOther >> 24);
            __destination[__index++] = (byte)(this.audioDrvBufLenOther >> 16);
            __destination[__index++] = (byte)(this.audioDrvBufLenOther >> 8);
            // Writes the last byte of the record, at offset 123. __index now sits 124 past where
            // this call started, where a following record in the same buffer would begin.
            __destination[__index++] = (byte)this.audioDrvBufLenOther;
        }

        /// <summary>
        /// Builds a flat JSON object with one number per field, keyed by the exact field names.
        /// Each uint becomes a JSON number without loss, so values up to 4294967295 survive a round
        /// trip through FromJson. The wire size header is not part of the JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "audioProcPlaybackNbrIsocRxXferSubmitted", this.audioProcPlaybackNbrIsocRxXferSubmitted },
                { "audioProcPlaybackNbrIsocRxXferCmpl", this.audioProcPlaybackNbrIsocRxXferCmpl },
                { "audioProcPlaybackNbrIsocRxBufNotAvail", this.audioProcPlaybackNbrIsocRxBufNotAvail },
                { "audioProcPlaybackNbrReqPutPlaybackTask", this.audioProcPlaybackNbrReqPutPlaybackTask },
                { "audioProcPlaybackNbrReqGetPlaybackTask", this.audioProcPlaybackNbrReqGetPlaybackTask },
                { "audioProcPlaybackNbrBufDescInLst", this.audioProcPlaybackNbrBufDescInLst },
                { "audioProcPlaybackNbrPeakBufDescInLst", this.audioProcPlaybackNbrPeakBufDescInLst },
                { "audioProcPlaybackNbrBufGet", this.audioProcPlaybackNbrBufGet },
                { "audioProcPlaybackNbrBufFree", this.audioProcPlaybackNbrBufFree },
                { "audioProcPlaybackCorrNbrUnderrun", this.audioProcPlaybackCorrNbrUnderrun },
                { "audioProcPlaybackCorrNbrOverrun", this.audioProcPlaybackCorrNbrOverrun },
                { "audioProcPlaybackCorrNbrSafeZone", this.audioProcPlaybackCorrNbrSafeZone },
                { "audioProcRecordNbrIsocTxXferSubmitted", this.audioProcRecordNbrIsocTxXferSubmitted },
                { "audioProcRecordNbrIsocTxXferCmpl", this.audioProcRecordNbrIsocTxXferCmpl },
                { "audioProcRecordNbrBufSubmitRecordTask", this.audioProcRecordNbrBufSubmitRecordTask },
                { "audioProcRecordNbrBufGetRecordTask", this.audioProcRecordNbrBufGetRecordTask },
                { "audioProcRecordNbrBufFree", this.audioProcRecordNbrBufFree },
                { "audioProcRecordNbrPeakBufInQ", this.audioProcRecordNbrPeakBufInQ },
                { "audioProcRecordCorrNbrUnderrun", this.audioProcRecordCorrNbrUnderrun },
                { "audioProcRecordCorrNbrOverrun", this.audioProcRecordCorrNbrOverrun },
                { "audioProcRecordCorrNbrSafeZone", this.audioProcRecordCorrNbrSafeZone },
                { "audioProcNbrBufDescInUse", this.audioProcNbrBufDescInUse },
                { "audioDrvPlaybackDMA_NbrXferCmpl", this.audioDrvPlaybackDMA_NbrXferCmpl },
                { "audioDrvPlaybackDMA_NbrSilenceBuf", this.audioDrvPlaybackDMA_NbrSilenceBuf },
                { "audioDrvRecordDMA_NbrXferCmpl", this.audioDrvRecordDMA_NbrXferCmpl },
                { "audioDrvRecordDMA_NbrDummyBuf", this.audioDrvRecordDMA_NbrDummyBuf },
                { "audioDrvBufLen47", this.audioDrvBufLen47 },
                { "audioDrvBufLen48", this.audioDrvBufLen48 },
                { "audioDrvBufLen49", this.audioDrvBufLen49 },
                { "audioDrvBufLenOther", this.audioDrvBufLenOther }
            };
        }

        /// <summary>
        /// Reads back the keys ToJson writes and assigns them in declaration order. If a key is
        /// missing or holds something the uint cast cannot read, the cast throws, and the fields
        /// assigned before it keep their new values. A null jvalue throws at the first lookup.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.audioProcPlaybackNbrIsocRxXferSubmitted = (uint)jvalue["audioProcPlaybackNbrIsocRxXferSubmitted"];
            this.audioProcPlaybackNbrIsocRxXferCmpl = (uint)jvalue["audioProcPlaybackNbrIsocRxXferCmpl"];
            this.audioProcPlaybackNbrIsocRxBufNotAvail = (uint)jvalue["audioProcPlaybackNbrIsocRxBufNotAvail"];
            this.audioProcPlaybackNbrReqPutPlaybackTask = (uint)jvalue["audioProcPlaybackNbrReqPutPlaybackTask"];
            this.audioProcPlaybackNbrReqGetPlaybackTask = (uint)jvalue["audioProcPlaybackNbrReqGetPlaybackTask"];
            this.audioProcPlaybackNbrBufDescInLst = (uint)jvalue["audioProcPlaybackNbrBufDescInLst"];
            this.audioProcPlaybackNbrPeakBufDescInLst = (uint)jvalue["audioProcPlaybackNbrPeakBufDescInLst"];
            this.audioProcPlaybackNbrBufGet = (uint)jvalue["audioProcPlaybackNbrBufGet"];
            this.audioProcPlaybackNbrBufFree = (uint)jvalue["audioProcPlaybackNbrBufFree"];
            this.audioProcPlaybackCorrNbrUnderrun = (uint)jvalue["audioProcPlaybackCorrNbrUnderrun"];
            this.audioProcPlaybackCorrNbrOverrun = (uint)jvalue["audioProcPlaybackCorrNbrOverrun"];
            this.audioProcPlaybackCorrNbrSafeZone = (uint)jvalue["audioProcPlaybackCorrNbrSafeZone"];
            this.audioProcRecordNbrIsocTxXferSubmitted = (uint)jvalue["audioProcRecordNbrIsocTxXferSubmitted"];
            this.audioProcRecordNbrIsocTxXferCmpl = (uint)jvalue["audioProcRecordNbrIsocTxXferCmpl"];
            this.audioProcRecordNbrBufSubmitRecordTask = (uint)jvalue["audioProcRecordNbrBufSubmitRecordTask"];
            this.audioProcRecordNbrBufGetRecordTask = (uint)jvalue["audioProcRecordNbrBufGetRecordTask"];
            this.audioProcRecordNbrBufFree = (uint)jvalue["audioProcRecordNbrBufFree"];
            this.audioProcRecordNbrPeakBufInQ = (uint)jvalue["audioProcRecordNbrPeakBufInQ"];
            this.audioProcRecordCorrNbrUnderrun = (uint)jvalue["audioProcRecordCorrNbrUnderrun"];
            this.audioProcRecordCorrNbrOverrun = (uint)jvalue["audioProcRecordCorrNbrOverrun"];
            this.audioProcRecordCorrNbrSafeZone = (uint)jvalue["audioProcRecordCorrNbrSafeZone"];
            this.audioProcNbrBufDescInUse = (uint)jvalue["audioProcNbrBufDescInUse"];
            this.audioDrvPlaybackDMA_NbrXferCmpl = (uint)jvalue["audioDrvPlaybackDMA_NbrXferCmpl"];
            this.audioDrvPlaybackDMA_NbrSilenceBuf = (uint)jvalue["audioDrvPlaybackDMA_NbrSilenceBuf"];
            this.audioDrvRecordDMA_NbrXferCmpl = (uint)jvalue["audioDrvRecordDMA_NbrXferCmpl"];
            this.audioDrvRecordDMA_NbrDummyBuf = (uint)jvalue["audioDrvRecordDMA_NbrDummyBuf"];
            this.audioDrvBufLen47 = (uint)jvalue["audioDrvBufLen47"];
            this.audioDrvBufLen48 = (uint)jvalue["audioDrvBufLen48"];
            this.audioDrvBufLen49 = (uint)jvalue["audioDrvBufLen49"];
            this.audioDrvBufLenOther = (uint)jvalue["audioDrvBufLenOther"];
        }
    
        /// <summary>
        /// Compares all thirty values in declaration order and returns false at the first
        /// difference. Passing this same instance returns true.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Checked before the cast so that null gives false instead of an exception.
            if (__otherObj == null)
            {
                return false;
            }
            // Only an AudioStats passes this cast; any other implementation of the interface
            // throws InvalidCastException here instead of comparing unequal.
            AudioStats __otherPeer = (AudioStats)__otherObj;
            if (this.audioProcPlaybackNbrIsocRxXferSubmitted != __otherPeer.audioProcPlaybackNbrIsocRxXferSubmitted)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrIsocRxXferCmpl != __otherPeer.audioProcPlaybackNbrIsocRxXferCmpl)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrIsocRxBufNotAvail != __otherPeer.audioProcPlaybackNbrIsocRxBufNotAvail)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrReqPutPlaybackTask != __otherPeer.audioProcPlaybackNbrReqPutPlaybackTask)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrReqGetPlaybackTask != __otherPeer.audioProcPlaybackNbrReqGetPlaybackTask)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrBufDescInLst != __otherPeer.audioProcPlaybackNbrBufDescInLst)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrPeakBufDescInLst != __otherPeer.audioProcPlaybackNbrPeakBufDescInLst)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrBufGet != __otherPeer.audioProcPlaybackNbrBufGet)
            {   
                return false;
            }
            if (this.audioProcPlaybackNbrBufFree != __otherPeer.audioProcPlaybackNbrBufFree)
            {   
                return false;
            }
            if (this.audioProcPlaybackCorrNbrUnderrun != __otherPeer.audioProcPlaybackCorrNbrUnderrun)
            {   
                return false;
            }
            if (this.audioProcPlaybackCorrNbrOverrun != __otherPeer.audioProcPlaybackCorrNbrOverrun)
            {   
                return false;
            }
            if (this.audioProcPlaybackCorrNbrSafeZone != __otherPeer.audioProcPlaybackCorrNbrSafeZone)
            {   
                return false;
            }
            if (this.audioProcRecordNbrIsocTxXferSubmitted != __otherPeer.audioProcRecordNbrIsocTxXferSubmitted)
            {   
                return false;
            }
            if (this.audioProcRecordNbrIsocTxXferCmpl != __otherPeer.audioProcRecordNbrIsocTxXferCmpl)
            {   
                return false;
            }
            if (this.audioProcRecordNbrBufSubmitRecordTask != __otherPeer.audioProcRecordNbrBufSubmitRecordTask)
            {   
                return false;
            }
            if (this.audioProcRecordNbrBufGetRecordTask != __otherPeer.audioProcRecordNbrBufGetRecordTask)
            {   
                return false;
            }
            if (this.audioProcRecordNbrBufFree != __otherPeer.audioProcRecordNbrBufFree)
            {   
                return false;
            }
            if (this.audioProcRecordNbrPeakBufInQ != __otherPeer.audioProcRecordNbrPeakBufInQ)
            {   
                return false;
            }
            if (this.audioProcRecordCorrNbrUnderrun != __otherPeer.audioProcRecordCorrNbrUnderrun)
            {   
                return false;
            }
            if (this.audioProcRecordCorrNbrOverrun != __otherPeer.audioProcRecordCorrNbrOverrun)
            {   
                return false;
            }
            if (this.audioProcRecordCorrNbrSafeZone != __otherPeer.audioProcRecordCorrNbrSafeZone)
            {   
                return false;
            }
            if (this.audioProcNbrBufDescInUse != __otherPeer.audioProcNbrBufDescInUse)
            {   
                return false;
            }
            if (this.audioDrvPlaybackDMA_NbrXferCmpl != __otherPeer.audioDrvPlaybackDMA_NbrXferCmpl)
            {   
                return false;
            }
            if (this.audioDrvPlaybackDMA_NbrSilenceBuf != __otherPeer.audioDrvPlaybackDMA_NbrSilenceBuf)
            {   
                return false;
            }
            if (this.audioDrvRecordDMA_NbrXferCmpl != __otherPeer.audioDrvRecordDMA_NbrXferCmpl)
            {   
                return false;
            }
            if (this.audioDrvRecordDMA_NbrDummyBuf != __otherPeer.audioDrvRecordDMA_NbrDummyBuf)
            {   
                return false;
            }
            if (this.audioDrvBufLen47 != __otherPeer.audioDrvBufLen47)
            {   
                return false;
            }
            if (this.audioDrvBufLen48 != __otherPeer.audioDrvBufLen48)
            {   
                return false;
            }
            if (this.audioDrvBufLen49 != __otherPeer.audioDrvBufLen49)
            {   
                return false;
            }
            if (this.audioDrvBufLenOther != __otherPeer.audioDrvBufLenOther)
            {   
                return false;
            }
            // Reached only when every value matched. Two instances unpacked from the same full
            // 124-byte record compare equal whatever they held before, but after a shorter record
            // their untouched trailing fields can still differ.
            return true;
        }
    }
}
