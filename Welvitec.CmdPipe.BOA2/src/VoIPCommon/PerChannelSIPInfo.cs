/*
 * Holds one channel's SIP setup: user, display name and domain strings, two SIPProxy records, an
 * SIPAuthInfo and an SIPMiscInfo record, and VoIPRegStatus and SIPProxyVendor values. Strings and
 * enumerations have setters. The four nested records are readonly and reached through getters
 * only, so callers change them in place. The wire size depends on the string contents and is
 * recomputed on each read.
 */
using System;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelSIPInfoコマンド実装を提供するクラス。
    public sealed partial class PerChannelSIPInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
#pragma warning disable
        // コンストラクタ
        public PerChannelSIPInfo()
        {
            sipUser = string.Empty;
            sipDisplayName = string.Empty;
            sipDomain = string.Empty;
            proxy = new SIPProxy();
            auth = new SIPAuthInfo();
            outboundProxy = new SIPProxy();
            miscInfo = new SIPMiscInfo();
            regStatus = VoIPRegStatus.INVALID_VOIPREGSTATUS;
            vendor = SIPProxyVendor.INVALID_SIPPROXYVENDOR;
        }
#pragma warning restore

        // パブリックアクセサ
        public string           SipUser { get { return this.sipUser; } set { this.sipUser = value; } }
        public string           SipDisplayName { get { return this.sipDisplayName; } set { this.sipDisplayName = value; } }
        public string           SipDomain { get { return this.sipDomain; } set { this.sipDomain = value; } }
        /// <summary>
        /// No setter: the nested record stays the same instance for the object's life, and JSON and
        /// wire reads fill it in place.
        /// </summary>
        public SIPProxy         Proxy { get { return this.proxy; } }
        public SIPAuthInfo      Auth { get { return this.auth; } }
        public SIPProxy         OutboundProxy { get { return this.outboundProxy; } }
        public SIPMiscInfo      MiscInfo { get { return this.miscInfo; } }
        public VoIPRegStatus    RegStatus { get { return this.regStatus; } set { this.regStatus = value; } }
        public SIPProxyVendor   Vendor { get { return this.vendor; } set { this.vendor = value; } }

        /// 構造体をラッピングするのに必要なすべてのデータのバイト数
        public int WireByteSize { get { return 56 + (System.Text.Encoding.UTF8.GetBytes(sipUser).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(sipDisplayName).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(sipDomain).Length + 5) + proxy.WireByteSize + auth.WireByteSize + outboundProxy.WireByteSize; } }
        /// <summary>
        /// False because WireByteSize changes with content. Each string adds its UTF-8 byte count
        /// plus 5 (4 length bytes and the terminator) to the base of 56, and the sizes reported by
        /// proxy, auth and outboundProxy are added too. Example: sipUser "bob" adds 8.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        // IBAWireStructMarshalingClass

        public Type ValueType() { return typeof(PerChannelSIPInfo); }
        public object AsValue() { return this; }

        /// <summary>
        /// Strings start empty rather than null, which the UTF-8 encoding in WireByteSize and
        /// packing needs.
        /// </summary>
        private string          sipUser = string.Empty;
        private string          sipDisplayName = string.Empty;
        private string          sipDomain = string.Empty;
        private readonly
         SIPProxy         proxy = new SIPProxy();
        private readonly
         SIPAuthInfo      auth = new SIPAuthInfo();
        private readonly
         SIPProxy         outboundProxy = new SIPProxy();
        private readonly
         SIPMiscInfo      miscInfo = new SIPMiscInfo();
        private VoIPRegStatus   regStatus = VoIPRegStatus.INVALID_VOIPREGSTATUS;
        private SIPProxyVendor  vendor = SIPProxyVendor.INVALID_SIPPROXYVENDOR;
    }
}
