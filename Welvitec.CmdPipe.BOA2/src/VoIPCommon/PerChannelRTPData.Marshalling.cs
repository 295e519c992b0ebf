/*
 * Converts the RTP settings record to and from a big-endian wire format of 28 bytes. The layout is
 * a 4-byte size that counts itself, two 32-bit port numbers, a flag word, two enumerations as
 * 32-bit numbers and a final flag word. One private writer produces the bytes. The reader checks
 * the declared size and reads fields in the same order up to the record's end. It advances the
 * caller's index by the declared size only when the read succeeds.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelRTPDataコマンド実装を提供するクラス。
    public sealed partial class PerChannelRTPData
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
            // Reads the whole array as one record from offset 0 and keeps only the success flag.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        // インデックスを評価付加indexLimitを使用してデータを解包。
        /// <sumary>
        /// Wire bytes アンパック メソッド
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // __ii is the read cursor; __index stays at the record start so it can later move by
            // the declared size.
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
                // The size counts its own 4 bytes, so 4 or less is refused, and a set top bit also
                // makes it negative. Any size reaching past the caller's limit is refused too.
                // Example: at index 0 with limit 28, size 28 passes and size 32 fails.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit)) {
                    __looksOk = false; //  エラー、構造体サイズが無効です。
                }
                else {
                    // The limit narrows to this record's end so no field reads into the following
                    // data.
                    __indexLimit = __index + __structSize;

                    // 要素 PortStart を読み取る。
                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                        // A record may stop at any field boundary. With the cursor exactly at the
                        // end the read succeeds and the remaining fields keep their values, but 1
                        // to 3 leftover bytes fail it. Example: size 12 fills both ports only and
                        // succeeds.
                        __looksOk = (__ii == __indexLimit);
                    }
                    else {
                        // Ports are read as full unsigned 32-bit values, high byte first.
                        portStart = (
                            ((uint)(__wireBytes[__ii]&0xFF) << 24) +
                            ((uint)(__wireBytes[__ii + 1]&0xFF) << 16) +
                            ((uint)(__wireBytes[__ii + 2]&0xFF) << 8) +
                            (uint)(__wireBytes[__ii + 3]&0xFF));
                        __ii += 4;
                        // 要素 PortEnd を読み取る。
                        if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                            __looksOk = (__ii == __indexLimit);
                        }
                        else {
                            portEnd = (
                            ((uint)(__wireBytes[__ii]&0xFF) << 24) +
                            ((uint)(__wireBytes[__ii + 1]&0xFF) << 16) +
                            ((uint)(__wireBytes[__ii + 2]&0xFF) << 8) +
                            (uint)(__wireBytes[__ii + 3]&0xFF));
                            __ii += 4;
                            // 要素 StaticRtpPort を読み取る。
                            if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                __looksOk = (__ii == __indexLimit);
                            }
                            else {
                                // Any nonzero byte among the four means true; the packer writes 0
                                // or 1 in the last byte.
                                staticRtpPort = ((__wireBytes[__ii] != 0) || (__wireBytes[__ii + 1] != 0) || (__wireBytes[__ii + 2] != 0) || (__wireBytes[__ii + 3] != 0));
                                __ii += 4;

                                // 要素 Srtp を読み取る。
                                if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                    __looksOk = (__ii == __indexLimit);
                                }
                                else {
                                    // The cast binds only to the first term, but adding int terms
                                    // to an enum keeps the enum type. The result is therefore the
                                    // full big-endian 32-bit number, and values that no member
                                    // defines are stored as they are.
                                    srtp = (
                                        (SIPSrtp)((__wireBytes[__ii]&0xFF) << 24) +
                                        ((__wireBytes[__ii + 1]&0xFF) << 16) +
                                        ((__wireBytes[__ii + 2]&0xFF) << 8) +
                                        (__wireBytes[__ii + 3]&0xFF));
                                    __ii += 4;
                                    // 要素 EncodingRate を読み取る。
                                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                        __looksOk = (__ii == __indexLimit);
                                    }
                                    else {
                                        encodingRate = (
                                            (Codec723EncodingRate)((__wireBytes[__ii]&0xFF) << 24) +
                                            ((__wireBytes[__ii + 1]&0xFF) << 16) +
                                            ((__wireBytes[__ii + 2]&0xFF) << 8) +
                                            (__wireBytes[__ii + 3]&0xFF));
                                        __ii += 4;
                                        // 要素 SuppressRtcpOnHold を読み取る。
                                        if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                            __looksOk = (__ii == __indexLimit);
                                        }
                                        else {
                                            suppressRtcpOnHold = ((__wireBytes[__ii] != 0) || (__wireBytes[__ii + 1] != 0) || (__wireBytes[__ii + 2] != 0) || (__wireBytes[__ii + 3] != 0));
                                            __ii += 4;

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Moves the caller's index by the declared size, skipping any unknown trailing bytes.
            // On failure the index stays put, though fields read before the failure remain
            // changed.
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
            // Allocates exactly WireByteSize bytes, the same value that is written as the size
            // header.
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
            // Writes 28 bytes at the index and leaves the index just past them; the array must
            // already have that room.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes fields in exactly the order UnpackWireBytes reads them, high byte first, so the
        /// two methods must change together.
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
                // 要素 PortStart をシリアライズする。
                __destination[ __index++ ] = (byte)(portStart >> 24);
                __destination[ __index++ ] = (byte)(portStart >> 16);
                __destination[ __index++ ] = (byte)(portStart >> 8);
                __destination[ __index++ ] = (byte)(portStart);
            }
            {
                // 要素 PortEnd をシリアライズする。
                __destination[ __index++ ] = (byte)(portEnd >> 24);
                __destination[ __index++ ] = (byte)(portEnd >> 16);
                __destination[ __index++ ] = (byte)(portEnd >> 8);
                __destination[ __index++ ] = (byte)(portEnd);
            }
            {
                // 要素 StaticRtpPort をシリアライズする。
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = (byte)((staticRtpPort ? 1 : 0));
            }
            {
                // 要素 Srtp をシリアライズする。
                __destination[ __index++ ] = (byte)(((int)srtp) >> 24);
                __destination[ __index++ ] = (byte)(((int)srtp) >> 16);
                __destination[ __index++ ] = (byte)(((int)srtp) >> 8);
                __destination[ __index++ ] = (byte)(((int)srtp));
            }
            {
                // 要素 EncodingRate をシリアライズする。
                __destination[ __index++ ] = (byte)(((int)encodingRate) >> 24);
                __destination[ __index++ ] = (byte)(((int)encodingRate) >> 16);
                __destination[ __index++ ] = (byte)(((int)encodingRate) >> 8);
                __destination[ __index++ ] = (byte)(((int)encodingRate));
            }
            {
                // 要素 SuppressRtcpOnHold をシリアライズする。
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = (byte)((suppressRtcpOnHold ? 1 : 0));
            }
        }
    }
}
