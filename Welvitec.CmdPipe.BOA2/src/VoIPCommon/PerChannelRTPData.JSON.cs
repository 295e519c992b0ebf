/*
 * Maps the six RTP fields to and from a flat JSON object: ports as numbers, flags as booleans and
 * the two enumeration fields as text.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelRTPDataコマンド実装を提供するクラス。
    public sealed partial class PerChannelRTPData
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
            jvalue["portStart"] = this.portStart;
            jvalue["portEnd"] = this.portEnd;
            jvalue["staticRtpPort"] = this.staticRtpPort;
            // ToString writes the member name, or the number as text for a value that no member
            // defines.
            jvalue["srtp"] = this.srtp.ToString();
            jvalue["encodingRate"] = this.encodingRate.ToString();
            jvalue["suppressRtcpOnHold"] = this.suppressRtcpOnHold;
            return jvalue;
        }

        /// <sumary>
        /// Value を json からデシリアライズ。
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.portStart = (uint)(jvalue["portStart"]);
            this.portEnd = (uint)(jvalue["portEnd"]);
            this.staticRtpPort = (bool)(jvalue["staticRtpPort"]);
            // Enum.Parse accepts either form written by ToJson. Text naming no member throws
            // ArgumentException, after the port fields and staticRtpPort have already been
            // assigned.
            this.srtp = (SIPSrtp)(System.Enum.Parse(typeof(SIPSrtp), (string)(jvalue["srtp"].ToString())));
            this.encodingRate = (Codec723EncodingRate)(System.Enum.Parse(typeof(Codec723EncodingRate), (string)(jvalue["encodingRate"].ToString())));
            this.suppressRtcpOnHold = (bool)(jvalue["suppressRtcpOnHold"]);
        }
    }
}
