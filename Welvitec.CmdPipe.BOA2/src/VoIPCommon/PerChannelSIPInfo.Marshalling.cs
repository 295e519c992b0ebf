/*
 * Converts the SIP record to and from a big-endian wire format of varying length. The layout is a
 * 4-byte size that counts itself, then three strings (each a 4-byte length, the UTF-8 bytes and a
 * zero terminator). Next come four nested records, each in its own size-prefixed format, then the
 * registration status and vendor as 32-bit numbers. The reader walks these in order inside the
 * declared size, passes the shared array and cursor to each nested record, and accepts a record
 * that stops at a field boundary. It advances the caller's index only on success, and the writer
 * emits the same sequence at the caller's index.
 */
using System;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelSIPInfoコマンド実装を提供するクラス。
    public sealed partial class PerChannelSIPInfo
    {
        //
        // IBAWireStructMarshalingClass インターフェース実装メソッド
        //
        /// <sumary>
        /// Wire bytes アンパック メソッド
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Reads the whole array as one record from offset 0; only the success flag is
            // returned.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        // インデックスを評価付加indexLimitを使用してデータを解包。
        /// <sumary>
        /// Wire bytes アンパック メソッド
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // __ii is the read cursor that walks fields and nested records; __index stays at the
            // record start until the final advance.
            int __ii = __index;
            int __structSize = 0;
            bool __looksOk = (__ii + 4) <= __indexLimit;
            if (__looksOk) { // 要素を読み取る。
                __structSize = (int)(
                        ((__wireBytes[__ii]&0xFF) << 24) +
                        ((__wireBytes[__ii + 1]&0xFF) << 16) +
                        ((__wireBytes[__ii + 2]&0xFF) << 8) +
                        (__wireBytes[__ii + 3]&0xFF));
                __ii += 4;
                // The size counts its own 4 bytes, so 4 or less is refused, including a negative
                // int from a set top bit. A size reaching past the caller's limit is refused too.
                // Example: at index 8 with limit 40, a size of 32 passes and a size of 33 fails.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit)) {
                    __looksOk = false; //  エラー、構造体サイズが無効です。
                }
                else {
                    // The limit shrinks to this record's end, which also bounds every string
                    // length check and every nested read below.
                    __indexLimit = __index + __structSize;

                    // 要素 SipUser を読み取る。
                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                        // If the record ends exactly here, the read succeeds and every field keeps
                        // its previous value, but 1 to 3 bytes left over fail it. Example: a size
                        // of 12 with a stored length of 4 gives a 3-byte sipUser, and the cursor
                        // then sits at 12, so the read succeeds.
                        __looksOk = (__ii == __indexLimit);
                    }
                    else {
                        // The stored length counts the terminator, so an n-byte UTF-8 string is
                        // stored as n + 1.
                        uint stringItemSize = 
                            ((uint)(__wireBytes[__ii]&0xFF) << 24) +
                            ((uint)(__wireBytes[__ii + 1]&0xFF) << 16) +
                            ((uint)(__wireBytes[__ii + 2]&0xFF) << 8) +
                            (uint)(__wireBytes[__ii + 3]&0xFF);
                        __ii += 4;
                        // The length is compared as unsigned against the bytes left in the record,
                        // so a huge length fails here instead of becoming negative when cast to
                        // int below.
                        if (stringItemSize > (uint)(__indexLimit - __ii)) {
                            // 文字列アイテムは読み取り長さを超えても続行されますエラー。
                            __looksOk = false;
                        }
                        else {
                            // Lengths 0 and 1 both give an empty string. Otherwise the last byte
                            // counts as the terminator and is dropped without being looked at.
                            // Example: length 4 decodes 3 bytes.
                            if (stringItemSize > 1) { // ヌル終端文字は保存されません(実際のサイズは1大きくなります)
                                sipUser = System.Text.Encoding.UTF8.GetString( __wireBytes,  __ii, (int)stringItemSize - 1);
                            }
                            else {
                                sipUser = string.Empty;
                            }
                            // The cursor skips the full stored length, terminator included.
                            __ii += (int)stringItemSize;
                            // 要素 SipDisplayName を読み取る。
                            if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                __looksOk = (__ii == __indexLimit);
                            }
                            else {
                                uint stringItemSize2 = 
                                    ((uint)(__wireBytes[__ii]&0xFF) << 24) +
                                    ((uint)(__wireBytes[__ii + 1]&0xFF) << 16) +
                                    ((uint)(__wireBytes[__ii + 2]&0xFF) << 8) +
                                    (uint)(__wireBytes[__ii + 3]&0xFF);
                                __ii += 4;
                                // The display name gets the same bound check: its length must fit
                                // in what is left of this record.
                                if (stringItemSize2 > (uint)(__indexLimit - __ii)) {
                                    // 文字列アイテムは読み取り長さを超えても続行されますエラー。
                                    __looksOk = false;
                                }
                                else {
                                    if (stringItemSize2 > 1) { // ヌル終端文字は保存されません(実際のサイズは1大きくなります)
                                        sipDisplayName = System.Text.Encoding.UTF8.GetString( __wireBytes,  __ii, (int)stringItemSize2 - 1);
                                    }
                                    else {
                                        sipDisplayName = string.Empty;
                                    }
                                    // Skipping the whole stored length puts the next 4-byte length
                                    // right after the terminator.
                                    __ii += (int)stringItemSize2;
                                    // 要素 SipDomain を読み取る。
                                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                        __looksOk = (__ii == __indexLimit);
                                    }
                                    else {
                                        uint stringItemSize3 = 
                                            ((uint)(__wireBytes[__ii]&0xFF) << 24) +
                                            ((uint)(__wireBytes[__ii + 1]&0xFF) << 16) +
                                            ((uint)(__wireBytes[__ii + 2]&0xFF) << 8) +
                                            (uint)(__wireBytes[__ii + 3]&0xFF);
                                        __ii += 4;
                                        if (stringItemSize3 > (uint)(__indexLimit - __ii)) {
                                            // 文字列アイテムは読み取り長さを超えても続行されますエラー。
                                            __looksOk = false;
                                        }
                                        else {
                                            if (stringItemSize3 > 1) { // ヌル終端文字は保存されません(実際のサイズは1大きくなります)
                                                sipDomain = System.Text.Encoding.UTF8.GetString( __wireBytes,  __ii, (int)stringItemSize3 - 1);
                                            }
                                            else {
                                                sipDomain = string.Empty;
                                            }
                                            __ii += (int)stringItemSize3;
                                            // 要素NestedStruct1(Proxy)を読み取る。
                                            if (__ii == __indexLimit) { // 要素NestedStruct1 not present in the sequenceは読み取り成功として見られます。
                                                // An exact end before a nested record is a clean
                                                // stop: this and every later field keep their
                                                // values.
                                                __looksOk = true;
                                            }
                                            else if (!proxy.UnpackWireBytes(__wireBytes, ref __ii, __indexLimit)) {
                                                // Reached when the nested reader reports failure,
                                                // which fails the whole read. The nested reader is
                                                // given the shared cursor by reference and this
                                                // record's end as its limit.
                                                __looksOk = false;  // 要素NestedStruct1解析エラー読み取ります。
                                            }
                                            else {
                                            // 要素NestedStruct2(Auth)を読み取る。
                                            if (__ii == __indexLimit) { // 要素NestedStruct2 not present in the sequenceは読み取り成功として見られます。
                                                __looksOk = true;
                                            }
                                            else if (!auth.UnpackWireBytes(__wireBytes, ref __ii, __indexLimit)) {
                                                __looksOk = false;  // 要素NestedStruct2解析エラー読み取ります。
                                            }
                                            else {
                                            // 要素NestedStruct3(OutboundProxy)を読み取る。
                                            if (__ii == __indexLimit) { // 要素NestedStruct3 not present in the sequenceは読み取り成功として見られます。
                                                __looksOk = true;
                                            }
                                            else if (!outboundProxy.UnpackWireBytes(__wireBytes, ref __ii, __indexLimit)) {
                                                __looksOk = false;  // 要素NestedStruct3解析エラー読み取ります。
                                            }
                                            else {
                                            // 要素NestedStruct4(MiscInfo)を読み取る。
                                            if (__ii == __indexLimit) { // 要素NestedStruct4 not present in the sequenceは読み取り成功として見られます。
                                                __looksOk = true;
                                            }
                                            else if (!miscInfo.UnpackWireBytes(__wireBytes, ref __ii, __indexLimit)) {
                                                // A failing miscInfo read, like any nested failure,
                                                // leaves this record partly updated and the caller's
                                                // index unchanged.
                                                __looksOk = false;  // 要素NestedStruct4解析エラー読み取ります。
                                            }
                                            else {
                                                // 要素 RegStatus を読み取る。
                                                if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                                    // Past the nested records the plain rule returns:
                                                    // only an exact end is a clean stop.
                                                    __looksOk = (__ii == __indexLimit);
                                                }
                                                else {
                                                    // The cast covers only the first shifted byte, but
                                                    // adding the int terms keeps the enum type.
                                                    // regStatus therefore gets the full big-endian
                                                    // 32-bit number, whether or not it is a defined
                                                    // member.
                                                    regStatus = (
                                                        (VoIPRegStatus)((__wireBytes[__ii]&0xFF) << 24) +
                                                        ((__wireBytes[__ii + 1]&0xFF) << 16) +
                                                        ((__wireBytes[__ii + 2]&0xFF) << 8) +
                                                        (__wireBytes[__ii + 3]&0xFF));
                                                    __ii += 4;
                                                    // 要素 Vendor を読み取る。
                                                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                                        __looksOk = (__ii == __indexLimit);
                                                    }
                                                    else {
                                                        vendor = (
                                                            (SIPProxyVendor)((__wireBytes[__ii]&0xFF) << 24) +
                                                            ((__wireBytes[__ii + 1]&0xFF) << 16) +
                                                            ((__wireBytes[__ii + 2]&0xFF) << 8) +
                                                            (__wireBytes[__ii + 3]&0xFF));
                                                        __ii += 4;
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
            // The caller's index jumps by the declared size, skipping trailing bytes that no field
            // claimed. On failure the index stays put, while strings and nested records read
            // before the failure remain changed.
            if (__looksOk) {
                __index = __index + __structSize;
            }
            return __looksOk;
        }


        /// <sumary>
        /// ワイヤバイト パック メソッド
        /// </summary>
        public byte[] PackWireBytes()
        {
            // The array is sized from WireByteSize, and the same number is written as the record's
            // size header.
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <sumary>
        /// ワイヤバイトパック方式
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Writes WireByteSize bytes at the index and leaves the index just past them; the
            // caller must provide that room.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes fields in the order UnpackWireBytes reads them, each number high byte first, so a
        /// change here needs the matching change there. Nested records are handed the shared cursor
        /// by reference so the fields after them follow their blocks.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            {
                // 構造体サイズをシリアライズする。
                __destination[ __index++ ] = (byte)(__structSize >> 24);
                __destination[ __index++ ] = (byte)(__structSize >> 16);
                __destination[ __index++ ] = (byte)(__structSize >> 8);
                __destination[ __index++ ] = (byte)(__structSize);
            }
            {
                // 要素 SipUser をシリアライズする。
                byte[] sipUserBytes = System.Text.Encoding.UTF8.GetBytes(sipUser);
                // Example: "bob" encodes to 3 bytes, so 4 is written as the length, then the 3
                // bytes, then a zero byte, 8 bytes in all.
                int sipUserLength = sipUserBytes.Length + 1; // + 1 はヌル終端文字です。
                __destination[ __index++ ] = (byte)(sipUserLength >> 24);
                __destination[ __index++ ] = (byte)(sipUserLength >> 16);
                __destination[ __index++ ] = (byte)(sipUserLength >> 8);
                __destination[ __index++ ] = (byte)(sipUserLength);
                // CopyTo does not move the cursor, so it is advanced by hand before the terminator
                // is written.
                sipUserBytes.CopyTo(__destination, __index);
                __index += sipUserBytes.Length;
                __destination[__index++] = 0;
            }
            {
                // 要素 SipDisplayName をシリアライズする。
                byte[] sipDisplayNameBytes = System.Text.Encoding.UTF8.GetBytes(sipDisplayName);
                int sipDisplayNameLength = sipDisplayNameBytes.Length + 1; // + 1 はヌル終端文字です。
                __destination[ __index++ ] = (byte)(sipDisplayNameLength >> 24);
                __destination[ __index++ ] = (byte)(sipDisplayNameLength >> 16);
                __destination[ __index++ ] = (byte)(sipDisplayNameLength >> 8);
                __destination[ __index++ ] = (byte)(sipDisplayNameLength);
                sipDisplayNameBytes.CopyTo(__destination, __index);
                __index += sipDisplayNameBytes.Length;
                __destination[__index++] = 0;
            }
            {
                // 要素 SipDomain をシリアライズする。
                byte[] sipDomainBytes = System.Text.Encoding.UTF8.GetBytes(sipDomain);
                int sipDomainLength = sipDomainBytes.Length + 1; // + 1 はヌル終端文字です。
                __destination[ __index++ ] = (byte)(sipDomainLength >> 24);
                __destination[ __index++ ] = (byte)(sipDomainLength >> 16);
                __destination[ __index++ ] = (byte)(sipDomainLength >> 8);
                __destination[ __index++ ] = (byte)(sipDomainLength);
                sipDomainBytes.CopyTo(__destination, __index);
                __index += sipDomainBytes.Length;
                __destination[__index++] = 0;
            }
            {
                // 要素Proxyをシリアライズする。
                proxy.PackWireBytes(__destination, ref __index);
            }
            {
                // 要素Authをシリアライズする。
                auth.PackWireBytes(__destination, ref __index);
            }
            {
                // 要素OutboundProxyをシリアライズする。
                outboundProxy.PackWireBytes(__destination, ref __index);
            }
            {
                // 要素MiscInfoをシリアライズする。
                miscInfo.PackWireBytes(__destination, ref __index);
            }
            {
                // 要素 RegStatus をシリアライズする。
                __destination[ __index++ ] = (byte)(((int)regStatus) >> 24);
                __destination[ __index++ ] = (byte)(((int)regStatus) >> 16);
                __destination[ __index++ ] = (byte)(((int)regStatus) >> 8);
                __destination[ __index++ ] = (byte)(((int)regStatus));
            }
            {
                // 要素 Vendor をシリアライズする。
                __destination[ __index++ ] = (byte)(((int)vendor) >> 24);
                __destination[ __index++ ] = (byte)(((int)vendor) >> 16);
                __destination[ __index++ ] = (byte)(((int)vendor) >> 8);
                __destination[ __index++ ] = (byte)(((int)vendor));
            }
        }
    }
}
