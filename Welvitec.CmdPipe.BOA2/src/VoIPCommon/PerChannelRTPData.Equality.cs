/*
 * Compares two RTP settings records field by field: the port numbers and flags as values, and the
 * two enumerations by their underlying values. Any difference or a null argument gives false.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelRTPDataコマンド実装を提供するクラス。
    public sealed partial class PerChannelRTPData
    {
        //
        // IBAObjectClass インターフェース実装メソッド
        //

        /// <summary>
        /// 値の等価性を他のオブジェクトに対して評価する。
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) { return false; }
            // A non-null argument of any other class makes this cast throw InvalidCastException
            // instead of returning false.
            PerChannelRTPData otherObj = (PerChannelRTPData)(__otherObj);
            if (portStart != otherObj.portStart) { return false; }
            if (portEnd != otherObj.portEnd) { return false; }
            if (staticRtpPort != otherObj.staticRtpPort) { return false; }
            if (srtp != otherObj.srtp) { return false; }
            if (encodingRate != otherObj.encodingRate) { return false; }
            if (suppressRtcpOnHold != otherObj.suppressRtcpOnHold) { return false; }
            return true;
        }
    }
}
