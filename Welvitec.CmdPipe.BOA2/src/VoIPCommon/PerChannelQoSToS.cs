/*
 * Holds one channel's QoS type-of-service setting: a precedence number and four flags, zero and
 * false by default, each behind a plain read-write property. All fields have a fixed width, so the
 * wire size is a constant 24 bytes.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
// PerChannelQoSToSコマンド実装を提供するクラス。
    public sealed partial class PerChannelQoSToS : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
#pragma warning disable
        // コンストラクタ
        public PerChannelQoSToS()
        {
            precedence = 0;
            minDelay = false;
            maxThroughtput = false;
            maxReliability = false;
            minCost = false;
        }
#pragma warning restore

        // パブリックアクセサ
        public UInt32 Precedence { get { return this.precedence; } set { this.precedence = value; } }
        public bool   MinDelay { get { return this.minDelay; } set { this.minDelay = value; } }
        public bool   MaxThroughtput { get { return this.maxThroughtput; } set { this.maxThroughtput = value; } }
        public bool   MaxReliability { get { return this.maxReliability; } set { this.maxReliability = value; } }
        public bool   MinCost { get { return this.minCost; } set { this.minCost = value; } }

        // 定数フィールド（イミュータブル）

        /// 構造体をラッピングするのに必要なすべてのデータのバイト数
        public int WireByteSize { get { return 24; } }
        /// <summary>
        /// True because WireByteSize never changes: 4 size bytes plus five 4-byte fields is 24.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        // IBAWireStructMarshalingClass

        public Type ValueType() { return typeof(PerChannelQoSToS); }
        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result reach this
        /// object.
        /// </summary>
        public object AsValue() { return this; }

        private uint   precedence = 0;
        private bool   minDelay = false;
        private bool   maxThroughtput = false;
        private bool   maxReliability = false;
        private bool   minCost = false;
    }
}
