/*
 * Compares two SIP records and returns false at the first difference. The three strings use the
 * string equality operator, which is ordinal and treats two nulls as equal. The four nested
 * records use their own ValueEquals, and the registration status and vendor are compared by value.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelSIPInfo コマンド実装を提供するクラス。
    public sealed partial class PerChannelSIPInfo
    {
        //
        // IBAObjectClass インターフェイス 実装 メソッド
        //

        /// <summary>
        /// 値の等価性を他のオブジェクトに対して評価する。
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) { return false; }
            // A non-null argument of another class makes this cast throw InvalidCastException.
            PerChannelSIPInfo otherObj = (PerChannelSIPInfo)(__otherObj);
            if (sipUser != otherObj.sipUser) { return false; }
            if (sipDisplayName != otherObj.sipDisplayName) { return false; }
            if (sipDomain != otherObj.sipDomain) { return false; }
            if (!proxy.ValueEquals(otherObj.proxy)) { return false; }
            if (!auth.ValueEquals(otherObj.auth)) { return false; }
            if (!outboundProxy.ValueEquals(otherObj.outboundProxy)) { return false; }
            if (!miscInfo.ValueEquals(otherObj.miscInfo)) { return false; }
            if (regStatus != otherObj.regStatus) { return false; }
            if (vendor != otherObj.vendor) { return false; }
            return true;
        }
    }
}
