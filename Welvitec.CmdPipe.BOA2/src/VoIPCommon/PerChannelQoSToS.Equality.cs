/*
 * Compares two QoS type-of-service records field by field and returns true only when the
 * precedence number and all four flags are equal. A null argument gives false at once.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelQoSToSコマンド実装を提供するクラス。
    public sealed partial class PerChannelQoSToS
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
            PerChannelQoSToS otherObj = (PerChannelQoSToS)(__otherObj);
            if (precedence != otherObj.precedence) { return false; }
            if (minDelay != otherObj.minDelay) { return false; }
            if (maxThroughtput != otherObj.maxThroughtput) { return false; }
            if (maxReliability != otherObj.maxReliability) { return false; }
            if (minCost != otherObj.minCost) { return false; }
            return true;
        }
    }
}
