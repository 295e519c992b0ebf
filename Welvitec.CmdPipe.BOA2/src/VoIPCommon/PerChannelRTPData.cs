/*
 * Holds one channel's RTP settings, each behind a read-write property: start and end port numbers,
 * a static-port flag, an SIPSrtp value, a Codec723EncodingRate value and an RTCP-on-hold flag.
 * Numbers default to zero, flags to false and both enumerations to their INVALID members.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelRTPDataコマンド実装を提供するクラス。
    public sealed partial class PerChannelRTPData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
#pragma warning disable
        // コンストラクタ
        public PerChannelRTPData()
        {
            portStart = 0;
            portEnd = 0;
            staticRtpPort = false;
            // A freshly built object therefore packs and serializes these INVALID members until a
            // caller sets other values.
            srtp = SIPSrtp.INVALID_SIPSRTP;
            encodingRate = Codec723EncodingRate.INVALID_CODEC723ENCODINGRATE;
            suppressRtcpOnHold = false;
        }
#pragma warning restore

        // パブリックアクセサ
        public UInt32              PortStart { get { return this.portStart; } set { this.portStart = value; } }
        public UInt32              PortEnd { get { return this.portEnd; } set { this.portEnd = value; } }
        public bool                StaticRtpPort { get { return this.staticRtpPort; } set { this.staticRtpPort = value; } }
        public SIPSrtp             Srtp { get { return this.srtp; } set { this.srtp = value; } }
        public Codec723EncodingRate EncodingRate { get { return this.encodingRate; } set { this.encodingRate = value; } }
        public bool                SuppressRtcpOnHold { get { return this.suppressRtcpOnHold; } set { this.suppressRtcpOnHold = value; } }

        // 定数フィールド（イミュータブル）

        /// 構造体をラッピングするのに必要なすべてのデータのバイト数
        public int WireByteSize { get { return 28; } }
        /// <summary>
        /// True because every field takes 4 bytes on the wire: a 4-byte size plus six fields is 28.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        // IBAWireStructMarshalingClass

        public Type ValueType() { return typeof(PerChannelRTPData); }
        /// <summary>
        /// Returns this instance itself, so edits through the result change this object.
        /// </summary>
        public object AsValue() { return this; }

        private uint               portStart = 0;
        private uint               portEnd = 0;
        private bool               staticRtpPort = false;
        private SIPSrtp            srtp = SIPSrtp.INVALID_SIPSRTP;
        private Codec723EncodingRate   encodingRate = Codec723EncodingRate.INVALID_CODEC723ENCODINGRATE;
        private bool               suppressRtcpOnHold = false;
    }
}
