/*
 * Maps the SIP record to and from a JSON object. Strings are plain values, each nested record is a
 * JSON object built and read by that record's own ToJson and FromJson, and the two enumerations
 * are text.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelSIPInfoコマンド実装を提供するクラス。
    public sealed partial class PerChannelSIPInfo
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
            jvalue["sipUser"] = this.sipUser;
            jvalue["sipDisplayName"] = this.sipDisplayName;
            jvalue["sipDomain"] = this.sipDomain;
            jvalue["proxy"] = this.proxy.ToJson();
            jvalue["auth"] = this.auth.ToJson();
            jvalue["outboundProxy"] = this.outboundProxy.ToJson();
            jvalue["miscInfo"] = this.miscInfo.ToJson();
            jvalue["regStatus"] = this.regStatus.ToString();
            jvalue["vendor"] = this.vendor.ToString();
            return jvalue;
        }

        /// <sumary>
        /// Value を json からデシリアライズ。
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.sipUser = (string)(jvalue["sipUser"]);
            this.sipDisplayName = (string)(jvalue["sipDisplayName"]);
            this.sipDomain = (string)(jvalue["sipDomain"]);
            // Nested records are filled in place, not replaced, because the fields are readonly,
            // so the same instances stay attached to this object.
            this.proxy.FromJson(jvalue["proxy"]);
            this.auth.FromJson(jvalue["auth"]);
            this.outboundProxy.FromJson(jvalue["outboundProxy"]);
            this.miscInfo.FromJson(jvalue["miscInfo"]);
            // Enum.Parse takes the name or number text that ToJson wrote. Text naming no member
            // throws after the strings and nested records have already been updated.
            this.regStatus = (VoIPRegStatus)(System.Enum.Parse(typeof(VoIPRegStatus), (string)(jvalue["regStatus"].ToString())));
            this.vendor = (SIPProxyVendor)(System.Enum.Parse(typeof(SIPProxyVendor), (string)(jvalue["vendor"].ToString())));
        }
    }
}
