/*
 * Maps the five QoS fields to and from a flat JSON object keyed by the camel-case field names,
 * with precedence as a number and each flag as a boolean.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelQoSToSコマンド実装を提供するクラス。
    public sealed partial class PerChannelQoSToS
    {
        //
        // IBAJsonClassインターフェース実装のためのメソッドです。
        //

        /// <sumary>
        /// Value を json にシリアライズ。
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            jvalue["precedence"] = this.precedence;
            jvalue["minDelay"] = this.minDelay;
            jvalue["maxThroughtput"] = this.maxThroughtput;
            jvalue["maxReliability"] = this.maxReliability;
            jvalue["minCost"] = this.minCost;
            return jvalue;
        }

        /// <sumary>
        /// Value を json からデシリアライズ。
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Each key is read with an explicit JsonNode conversion, so it should hold the kind of
            // value ToJson wrote. Fields are assigned one by one, so a conversion that throws
            // leaves the earlier ones already changed.
            this.precedence = (uint)(jvalue["precedence"]);
            this.minDelay = (bool)(jvalue["minDelay"]);
            this.maxThroughtput = (bool)(jvalue["maxThroughtput"]);
            this.maxReliability = (bool)(jvalue["maxReliability"]);
            this.minCost = (bool)(jvalue["minCost"]);
        }
    }
}
