/*
 * Converts the QoS record to and from a big-endian wire format of 24 bytes: a 4-byte size that
 * counts itself, then precedence as a 32-bit unsigned number, then each flag as a 4-byte word.
 * Packing goes through one private writer, which is given the size from WireByteSize. Unpacking
 * walks the fields inside the declared size and accepts a record that ends cleanly before its last
 * fields. It moves the caller's index only when the read succeeds.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelQoSToSコマンド実装を提供するクラス。
    public sealed partial class PerChannelQoSToS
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
            // Treats the whole array as one record starting at offset 0. The advanced index is
            // discarded, so only the success flag reaches the caller.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        // インデックスを評価付加indexLimitを使用してデータを解包。
        /// <sumary>
        /// Wire bytes アンパック メソッド
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // __ii is the read cursor, while __index stays at the record start so the final
            // advance can use the declared size however many fields were actually present.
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
                // The size counts its own 4 bytes, so 4 or less is refused; this includes an empty
                // body and a negative int from a set top bit. A record running past the caller's
                // limit is also refused. Example: at index 10 with limit 30, a size of 24 ends at
                // 34 and fails.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit)) {
                    __looksOk = false; //  エラー、構造体サイズが無効です。
                }
                else {
                    // From here the limit is this record's own end, so no field is read from bytes
                    // that follow it.
                    __indexLimit = __index + __structSize;

                    // 要素 Precedence を読み取る。
                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                        // A record may end at any field boundary. If the cursor sits exactly at
                        // the end, the read succeeds and this and later fields keep their previous
                        // values, but 1 to 3 leftover bytes fail it. Example: size 12 fills
                        // precedence and minDelay and succeeds; size 14 fails after minDelay.
                        __looksOk = (__ii == __indexLimit);
                    }
                    else {
                        precedence = (
                            ((uint)(__wireBytes[__ii]&0xFF) << 24) +
                            ((uint)(__wireBytes[__ii + 1]&0xFF) << 16) +
                            ((uint)(__wireBytes[__ii + 2]&0xFF) << 8) +
                            (uint)(__wireBytes[__ii + 3]&0xFF));
                        __ii += 4;
                        // 要素 MinDelay を読み取る。
                        if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                            __looksOk = (__ii == __indexLimit);
                        }
                        else {
                            // Any nonzero byte in the 4-byte word reads as true, while the packer
                            // only ever writes 0 or 1 in the last byte.
                            minDelay = ((__wireBytes[__ii] != 0) || (__wireBytes[__ii + 1] != 0) || (__wireBytes[__ii + 2] != 0) || (__wireBytes[__ii + 3] != 0));
                            __ii += 4;

                            // 要素 MaxThroughtput を読み取る。
                            if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                __looksOk = (__ii == __indexLimit);
                            }
                            else {
                                maxThroughtput = ((__wireBytes[__ii] != 0) || (__wireBytes[__ii + 1] != 0) || (__wireBytes[__ii + 2] != 0) || (__wireBytes[__ii + 3] != 0));
                                __ii += 4;

                                // 要素 MaxReliability を読み取る。
                                if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                    __looksOk = (__ii == __indexLimit);
                                }
                                else {
                                    maxReliability = ((__wireBytes[__ii] != 0) || (__wireBytes[__ii + 1] != 0) || (__wireBytes[__ii + 2] != 0) || (__wireBytes[__ii + 3] != 0));
                                    __ii += 4;

                                    // 要素 MinCost を読み取る。
                                    if ((__ii + 4) > __indexLimit) { // シーケンスにはこのデータ要素がありませんエラー。
                                        __looksOk = (__ii == __indexLimit);
                                    }
                                    else {
                                        minCost = ((__wireBytes[__ii] != 0) || (__wireBytes[__ii + 1] != 0) || (__wireBytes[__ii + 2] != 0) || (__wireBytes[__ii + 3] != 0));
                                        __ii += 4;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Advancing by the declared size skips any bytes after the known fields. On failure
            // the index is left alone, though fields read before the failure stay overwritten.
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
            // The array is sized exactly to WireByteSize, and the same number becomes the record's
            // leading size field.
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
            // Writes WireByteSize (24) bytes at the index and leaves the index just past them. The
            // caller must supply an array with that much room.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Fields go out in the order the unpacker reads them, each high byte first, so any change
        /// of order or width here needs the matching change in UnpackWireBytes.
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
                // 要素 Precedence をシリアライズする。
                __destination[ __index++ ] = (byte)(precedence >> 24);
                __destination[ __index++ ] = (byte)(precedence >> 16);
                __destination[ __index++ ] = (byte)(precedence >> 8);
                __destination[ __index++ ] = (byte)(precedence);
            }
            {
                // 要素 MinDelay をシリアライズする。
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = (byte)((minDelay ? 1 : 0));
            }
            {
                // 要素 MaxThroughtput をシリアライズする。
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = (byte)((maxThroughtput ? 1 : 0));
            }
            {
                // 要素 MaxReliability をシリアライズする。
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = (byte)((maxReliability ? 1 : 0));
            }
            {
                // 要素 MinCost をシリアライズする。
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = 0;
                __destination[ __index++ ] = (byte)((minCost ? 1 : 0));
            }
        }
    }
}
