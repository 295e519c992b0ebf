/*
 * Groups a nested common record, a boot-type enum, an unsigned threshold, four signed 32-bit
 * values and a nested parameter record. It converts them to and from a big-endian, length-prefixed
 * wire record and a JSON object. Packing writes the 4-byte total size and then each member in
 * declaration order, handing the two nested records to their own PackWireBytes. Unpacking reads
 * the same order within the declared size and passes the narrowed limit to the nested
 * UnpackWireBytes calls. A record that ends at a member boundary is accepted, and members after
 * that point keep their current values, which for a new object are the constructor defaults.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.AudioExpander
{
    public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Readonly: created in the constructor and refilled in place by unpacking and FromJson,
        /// never replaced.
        /// </summary>
        private readonly RemoteDevice.PersistentData commonData;
        private BootType avbCardDefaultBoot;
        private uint avbPDelayThresholdNsSec;
        private int m_srpJoinTimeout;
        private int m_srpPeriodicTransTimeout;
        private int m_srpTransmitInterval;
        private readonly SharedTypes.SrpLeaveAllParams m_srpLeaveAllParams;
        private int m_srpLeaveTimeout;

        public PersistentData()
        {
            commonData = new RemoteDevice.PersistentData();
            avbCardDefaultBoot = BootType.NORMAL_BOOT;
            // These defaults survive when a wire record ends before the corresponding member.
            avbPDelayThresholdNsSec = 1200;
            m_srpJoinTimeout = 0;
            m_srpPeriodicTransTimeout = 0;
            m_srpTransmitInterval = 0;
            m_srpLeaveAllParams = new SharedTypes.SrpLeaveAllParams();
            m_srpLeaveTimeout = 0;
        }

        public RemoteDevice.PersistentData CommonData
        {
            get { return commonData; }
        }

        public BootType AvbCardDefaultBoot
        {
            get { return avbCardDefaultBoot; }
            set { avbCardDefaultBoot = value; }
        }

        public uint AvbPDelayThresholdNsSec
        {
            get { return avbPDelayThresholdNsSec; }
            set { avbPDelayThresholdNsSec = value; }
        }

        public int M_srpJoinTimeout
        {
            get { return m_srpJoinTimeout; }
            set { m_srpJoinTimeout = value; }
        }

        public int M_srpPeriodicTransTimeout
        {
            get { return m_srpPeriodicTransTimeout; }
            set { m_srpPeriodicTransTimeout = value; }
        }

        public int M_srpTransmitInterval
        {
            get { return m_srpTransmitInterval; }
            set { m_srpTransmitInterval = value; }
        }

        public SharedTypes.SrpLeaveAllParams M_srpLeaveAllParams
        {
            get { return m_srpLeaveAllParams; }
        }

        public int M_srpLeaveTimeout
        {
            get { return m_srpLeaveTimeout; }
            set { m_srpLeaveTimeout = value; }
        }

        public int WireByteSize
        {
            // The constant 40 is the 4-byte prefix, six 4-byte scalar members (24) and 12 bytes
            // taken for m_srpLeaveAllParams; only commonData's size is read at run time.
            get { return 40 + commonData.WireByteSize; }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return this.GetType();
        }

        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The big-endian prefix counts itself and must exceed 4 and fit within __indexLimit. On
        /// success __index moves past the whole declared record, skipping any unread tail; on
        /// failure it stays where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __247offset = 0;
            if (__currentIndex + 4 > __indexLimit) {
                return false;
            } else {
                __247offset = ((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) |
                    __wireBytes[__currentIndex+3]);
                __currentIndex = __currentIndex + 4;
                if (__247offset <= 4) {
                    return false;
                }
                if (__index + __247offset > __indexLimit) {
                    return false;
                }
            }

            // Narrowing the limit keeps commonData and m_srpLeaveAllParams, which read their own
            // prefixes, inside this record.
            __indexLimit = __index + __247offset;
            if (!UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit)) {
                return false;
            }

            __index = __index + __247offset;
            return true;
        }

        /// <summary>
        /// An empty body is accepted outright; otherwise commonData must unpack in full, since a
        /// false from it fails this record.
        /// </summary>
        private bool UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex == __indexLimit) {
                return true;
            }
            if (!commonData.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                return false;
            }

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            // The cast keeps any 32-bit value, including one that names no BootType member; ToJson
            // then writes it as digits, which Enum.Parse in FromJson reads back.
            avbCardDefaultBoot = (BootType)(
                (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) |
                    (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            avbPDelayThresholdNsSec =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            // Shifting a byte left by 24 yields an int, so a top bit of 1 gives a negative value;
            // signed values thus round-trip with the arithmetic shifts used in packing.
            m_srpJoinTimeout =
                ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) |
                    (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            m_srpPeriodicTransTimeout =
                ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) |
                    (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            m_srpTransmitInterval =
                ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) |
                    (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            // The leave-all record is skipped only when the record ends exactly here; once it is
            // started, its unpack must succeed.
            if (__currentIndex == __indexLimit) {
                return true;
            }
            if (!m_srpLeaveAllParams.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                return false;
            }

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            m_srpLeaveTimeout =
                ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) |
                    (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            // Bytes after m_srpLeaveTimeout within the declared size stay unread and are skipped
            // by the caller's index update.
            return true;
        }

        public byte[] PackWireBytes()
        {
            int __ans_size = WireByteSize;
            byte[] __ans = new byte[__ans_size];
            int __index = 0;
            PackWireBytes(__ans, ref __index, __ans_size);
            return __ans;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize only fills the prefix. The member order here must match UnpackMembers, and
        /// the destination needs WireByteSize bytes free from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            commonData.PackWireBytes(__destination, ref __index);
            // The unsigned shift and the arithmetic one give the same low byte after the cast, so
            // these bytes match the form used for the other int members.
            __destination[__index++] = (byte)((int)avbCardDefaultBoot >>> 24);
            __destination[__index++] = (byte)((int)avbCardDefaultBoot >>> 16);
            __destination[__index++] = (byte)((int)avbCardDefaultBoot >>> 8);
            __destination[__index++] = (byte)((int)avbCardDefaultBoot);
            __destination[__index++] = (byte)(avbPDelayThresholdNsSec >> 24);
            __destination[__index++] = (byte)(avbPDelayThresholdNsSec >> 16);
            __destination[__index++] = (byte)(avbPDelayThresholdNsSec >> 8);
            __destination[__index++] = (byte)avbPDelayThresholdNsSec;
            __destination[__index++] = (byte)(m_srpJoinTimeout >> 24);
            __destination[__index++] = (byte)(m_srpJoinTimeout >> 16);
            __destination[__index++] = (byte)(m_srpJoinTimeout >> 8);
            __destination[__index++] = (byte)m_srpJoinTimeout;
            __destination[__index++] = (byte)(m_srpPeriodicTransTimeout >> 24);
            __destination[__index++] = (byte)(m_srpPeriodicTransTimeout >> 16);
            __destination[__index++] = (byte)(m_srpPeriodicTransTimeout >> 8);
            __destination[__index++] = (byte)m_srpPeriodicTransTimeout;
            __destination[__index++] = (byte)(m_srpTransmitInterval >> 24);
            __destination[__index++] = (byte)(m_srpTransmitInterval >> 16);
            __destination[__index++] = (byte)(m_srpTransmitInterval >> 8);
            __destination[__index++] = (byte)m_srpTransmitInterval;
            m_srpLeaveAllParams.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(m_srpLeaveTimeout >> 24);
            __destination[__index++] = (byte)(m_srpLeaveTimeout >> 16);
            __destination[__index++] = (byte)(m_srpLeaveTimeout >> 8);
            __destination[__index++] = (byte)m_srpLeaveTimeout;
        }

        /// <summary>
        /// The enum is written by name, and the nested records as their own JSON objects.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                {
                    "commonData", commonData.ToJson()
                },
                {
                    "avbCardDefaultBoot", avbCardDefaultBoot.ToString()
                },
                {
                    "avbPDelayThresholdNsSec", avbPDelayThresholdNsSec
                },
                {
                    "m_srpJoinTimeout", m_srpJoinTimeout
                },
                {
                    "m_srpPeriodicTransTimeout", m_srpPeriodicTransTimeout
                },
                {
                    "m_srpTransmitInterval", m_srpTransmitInterval
                },
                {
                    "m_srpLeaveAllParams", m_srpLeaveAllParams.ToJson()
                },
                {
                    "m_srpLeaveTimeout", m_srpLeaveTimeout
                }
            };
        }

        /// <summary>
        /// Reads the keys ToJson writes; the nested records are filled in place, and Enum.Parse
        /// accepts either the member name or a numeric string.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            commonData.FromJson(jvalue["commonData"]);
            avbCardDefaultBoot = (BootType)Enum.Parse(typeof(BootType), jvalue["avbCardDefaultBoot"].ToString());
            avbPDelayThresholdNsSec = (uint)jvalue["avbPDelayThresholdNsSec"];
            m_srpJoinTimeout = (int)jvalue["m_srpJoinTimeout"];
            m_srpPeriodicTransTimeout = (int)jvalue["m_srpPeriodicTransTimeout"];
            m_srpTransmitInterval = (int)jvalue["m_srpTransmitInterval"];
            m_srpLeaveAllParams.FromJson(jvalue["m_srpLeaveAllParams"]);
            m_srpLeaveTimeout = (int)jvalue["m_srpLeaveTimeout"];
        }

        /// <summary>
        /// Null gives false and another implementing type throws on the cast; the nested records
        /// compare through their own ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            PersistentData __other = (PersistentData)__otherObj;
            if (!this.commonData.ValueEquals(__other.commonData)) {
                return false;
            }
            if (this.avbCardDefaultBoot != __other.avbCardDefaultBoot) {
                return false;
            }
            if (this.avbPDelayThresholdNsSec != __other.avbPDelayThresholdNsSec) {
                return false;
            }
            if (this.m_srpJoinTimeout != __other.m_srpJoinTimeout) {
                return false;
            }
            if (this.m_srpPeriodicTransTimeout != __other.m_srpPeriodicTransTimeout) {
                return false;
            }
            if (this.m_srpTransmitInterval != __other.m_srpTransmitInterval) {
                return false;
            }
            if (!this.m_srpLeaveAllParams.ValueEquals(__other.m_srpLeaveAllParams)) {
                return false;
            }
            if (this.m_srpLeaveTimeout != __other.m_srpLeaveTimeout) {
                return false;
            }
            return true;
        }
    }
}
