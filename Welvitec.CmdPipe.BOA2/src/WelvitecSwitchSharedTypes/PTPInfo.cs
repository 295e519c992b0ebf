/*
 * Holds a PTP status snapshot (grandmaster identity, whether this system is grandmaster, steps
 * removed, a priority pair, a neighbor delay threshold and a list of per-port records) and
 * converts it to and from a length-prefixed big-endian wire record and a JSON object. The GMID,
 * priority and port members are packed and unpacked by their own methods inside this record, and
 * the priority and port records each carry their own 4-byte size header. Unpacking fills the
 * existing instance in place and advances the caller's index by the whole record only on success.
 * Packing needs a buffer with WireByteSize bytes free from the start index.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class PTPInfo: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// gMID and priority are readonly and created in the constructor, so the same objects last
        /// for the instance's lifetime; UnpackWireBytes and FromJson call into them instead of
        /// replacing them, and references handed out by GMID and Priority stay live.
        /// </summary>
        private readonly PTPGMID gMID;
        private bool thisSystemIsGM;
        private byte stepsRemoved;
        private readonly PTPPriority priority;
        private uint neighborPropDelayThreshholdNs;
        /// <summary>
        /// The list itself is handed out by PortInfo, so callers add and remove ports directly, and
        /// its contents drive WireByteSize and the packed output.
        /// </summary>
        private readonly List<PTPPortInfo> portInfo;
    
        public PTPInfo()
        {
            gMID = new PTPGMID();
            thisSystemIsGM = false;
            stepsRemoved = 0;
            priority = new PTPPriority();
            neighborPropDelayThreshholdNs = 0;
            portInfo = new List<PTPPortInfo>();
        }
    
        public PTPGMID GMID
        {
            get
            {
                return gMID;
            }
        }
        
        public bool ThisSystemIsGM
        {
            get
            {
                return thisSystemIsGM;
            }
            set
            {
                thisSystemIsGM = value;
            }
        }
        
        public byte StepsRemoved
        {
            get
            {
                return stepsRemoved;
            }
            set
            {
                stepsRemoved = value;
            }
        }
        
        public PTPPriority Priority
        {
            get
            {
                return priority;
            }
        }
        
        public uint NeighborPropDelayThreshholdNs
        {
            get
            {
                return neighborPropDelayThreshholdNs;
            }
            set
            {
                neighborPropDelayThreshholdNs = value;
            }
        }
        
        public List<PTPPortInfo> PortInfo
        {
            get
            {
                return portInfo;
            }
        }
        
        public int WireByteSize
        {
            get
            {
                // The 31 is a fixed count for every member except the port list;
                // __MemberSizeHelper1 adds the list's 4-byte count plus each port's own size, so
                // an empty list gives 35.
                return 31 + __MemberSizeHelper1(portInfo);
            }
        }
        
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        
        public Type ValueType()
        {
            return typeof(PTPInfo);
        }
        
        public object AsValue()
        {
            return (object)this;
        }
        
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads a 4-byte big-endian length that counts its own four bytes, then members in wire
        /// order while they fit inside that length. The record may stop cleanly after any member:
        /// later members keep their current values and the call still succeeds, but a record ending
        /// partway through a member fails. On success __index moves by the declared length, so
        /// trailing bytes the reader does not know are skipped; on failure __index is untouched,
        /// though members already read stay overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int num = 0;
            bool flag = __currentIndex + 4 <= __indexLimit;
            if (flag)
            {
                num = (int)__wireBytes[__currentIndex] << 24 | (int)__wireBytes[__currentIndex + 1] << 16 | (int)__wireBytes[__currentIndex + 2] << 8 | (int)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A header-only length of 4 or less, or one reaching past __indexLimit, is
                // rejected. Example: __index 10, length 40 and limit 60 give a record end of 50,
                // which every nested read uses as its own limit.
                if (num > 4 && __index + num <= __indexLimit)
                {
                    int num1 = __index + num;
                    if (__currentIndex == num1)
                        flag = true;
                    else if (!gMID.UnpackWireBytes(__wireBytes, ref __currentIndex, num1))
                        flag = false;
                    else if (__currentIndex + 4 > num1)
                    {
                        flag = __currentIndex == num1;
                    }
                    else
                    {
                        // The flag takes four bytes and counts as true if any of them is nonzero;
                        // the packer writes 0,0,0,1 for true.
                        thisSystemIsGM = (__wireBytes[__currentIndex] != (int) 0 || __wireBytes[__currentIndex + 1] != (int) 0 || __wireBytes[__currentIndex + 2] != (int) 0 ? 1 : (__wireBytes[__currentIndex + 3] != (int) 0 ? 1 : 0)) != 0;
                        __currentIndex += 4;
                        // stepsRemoved is a single byte, so one remaining byte is enough here,
                        // unlike the 4-byte fields.
                        if (__currentIndex >= num1)
                        {
                            flag = __currentIndex == num1;
                        }
                        else
                        {
                            stepsRemoved = __wireBytes[__currentIndex++];
                            if (__currentIndex == num1)
                                flag = true;
                            else if (!priority.UnpackWireBytes(__wireBytes, ref __currentIndex, num1))
                                flag = false;
                            else if (__currentIndex + 4 > num1)
                            {
                                flag = __currentIndex == num1;
                            }
                            else
                            {
                                neighborPropDelayThreshholdNs = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                                __currentIndex += 4;
                                // Ports are appended to whatever portInfo already holds, so
                                // unpacking twice into one instance accumulates them.
                                if (__currentIndex == num1)
                                    flag = true;
                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, num1, (List<PTPPortInfo>)this.portInfo))
                                    flag = false;
                            }
                        }
                    }
                }
                else
                    flag = false;
            }
            if (flag)
                __index += num;
            return flag;
        }
        
        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            byte[] destination = new byte[wireByteSize];
            int index = 0;
            this.PackWireBytes(destination, ref index, wireByteSize);
            return destination;
        }
        
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        /// <summary>
        /// Writes WireByteSize as the header, then the members in the order UnpackWireBytes reads
        /// them. Indexes are not checked beforehand, so an undersized destination throws
        /// IndexOutOfRangeException partway through with earlier bytes already written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            gMID.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) ((thisSystemIsGM == false ? (sbyte) 0 : (sbyte) 1) != 0 ? 1 : 0);
            __destination[__index++] = stepsRemoved;
            priority.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte) (neighborPropDelayThreshholdNs >> 24);
            __destination[__index++] = (byte) (neighborPropDelayThreshholdNs >> 16);
            __destination[__index++] = (byte) (neighborPropDelayThreshholdNs >> 8);
            __destination[__index++] = (byte) neighborPropDelayThreshholdNs;
            __PackHelper1(portInfo, __destination, ref __index);
        }
        
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // Numbers and bools go through JsonNode's implicit conversions, nested records use
            // their own ToJson, and the ports become a JSON array in list order.
            return (System.Text.Json.Nodes.JsonNode) new System.Text.Json.Nodes.JsonObject() { ["gMID"] = gMID.ToJson(), ["thisSystemIsGM"] = (System.Text.Json.Nodes.JsonNode) thisSystemIsGM, ["stepsRemoved"] = (System.Text.Json.Nodes.JsonNode) stepsRemoved, ["priority"] = priority.ToJson(), ["neighborPropDelayThreshholdNs"] = (System.Text.Json.Nodes.JsonNode) neighborPropDelayThreshholdNs, ["portInfo"] = __ToJsonHelper1(portInfo)};
        }
        
        /// <summary>
        /// Every field written by ToJson is read back here. Ports are appended
        /// as in UnpackWireBytes. A missing key makes the cast throw.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            gMID.FromJson(jvalue["gMID"]);
            thisSystemIsGM = (bool) jvalue["thisSystemIsGM"];
            stepsRemoved = (byte) jvalue["stepsRemoved"];
            priority.FromJson(jvalue["priority"]);
            neighborPropDelayThreshholdNs = (uint) jvalue["neighborPropDelayThreshholdNs"];
            __FromJsonHelper1(jvalue["portInfo"],(List<PTPPortInfo>)portInfo);
        }
        
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<PTPPortInfo> __member)
        {
            System.Text.Json.Nodes.JsonArray jsonArray = new System.Text.Json.Nodes.JsonArray();
            foreach (PTPPortInfo ptpPortInfo in __member)
                jsonArray.Add(ptpPortInfo.ToJson());
            return (System.Text.Json.Nodes.JsonNode) jsonArray;
        }
        
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<PTPPortInfo> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode jsonNode in (System.Text.Json.Nodes.JsonArray) jvalue)
            {
                PTPPortInfo ptpPortInfo = new PTPPortInfo();
                ptpPortInfo.FromJson(jsonNode);
                __l.Add(ptpPortInfo);
            }
        }
        
        /// <summary>
        /// Null gives false, and an argument of another type makes the cast throw
        /// InvalidCastException. Members are compared in wire order, nested ones through their own
        /// ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            PTPInfo ptpInfo = (PTPInfo) __otherObj;
            if (!gMID.ValueEquals(ptpInfo.gMID))
                return false;
            if (thisSystemIsGM != ptpInfo.thisSystemIsGM)
                return false;
            if (stepsRemoved != ptpInfo.stepsRemoved)
                return false;
            if (!priority.ValueEquals(ptpInfo.priority))
                return false;
            if (neighborPropDelayThreshholdNs != ptpInfo.neighborPropDelayThreshholdNs)
                return false;
            return __CompareHelper1(portInfo, ptpInfo.portInfo);
        }
        
        /// <summary>
        /// Example: two ports of 30 and 34 bytes give 4 + 30 + 34 = 68.
        /// </summary>
        private int __MemberSizeHelper1(List<PTPPortInfo> __member)
        {
            int num = 4;
            foreach (PTPPortInfo ptpPortInfo in __member)
                num += ptpPortInfo.WireByteSize;
            return num;
        }
        
        /// <summary>
        /// Reads a 4-byte unsigned port count and then that many port records, each bounded by the
        /// enclosing record's end. A count of zero succeeds with nothing added. Running out of
        /// bytes before the count is reached fails, including when the record ends exactly between
        /// two ports. The loop compares against a long because the unsigned count may exceed int
        /// range.
        /// </summary>
        private bool __UnpackHelper1(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            List<PTPPortInfo> __arrayBeingUnpacked)
        {
            bool flag = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint num1 = (uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                for (int index = 0; index < (long) num1; ++index)
                {
                    PTPPortInfo wireStructMarshalingClass = new PTPPortInfo();
                    if (__currentIndex == __indexLimit)
                        return false;
                    if (!wireStructMarshalingClass.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        return false;
                    __arrayBeingUnpacked.Add(wireStructMarshalingClass);
                }
                return flag;
            }
            return false;
        }
        
        /// <summary>
        /// Writes the port count as a 4-byte big-endian value, then each port with its own size
        /// header, in list order, which is the order the unpacker restores.
        /// </summary>
        private void __PackHelper1(List<PTPPortInfo> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte) (count >> 24);
            __destination[__index++] = (byte) (count >> 16);
            __destination[__index++] = (byte) (count >> 8);
            __destination[__index++] = (byte) count;
            foreach (PTPPortInfo ptpPortInfo in __member)
                ptpPortInfo.PackWireBytes(__destination, ref __index);
        }
        
        /// <summary>
        /// Steps both sequences in lockstep: false as soon as a pair differs or the second runs out
        /// first, and true only when both end together, so lists of different lengths never compare
        /// equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PTPPortInfo> __item1, IEnumerable<PTPPortInfo> __item2)
        {
            using (IEnumerator<PTPPortInfo> enumerator1 = __item1.GetEnumerator())
            {
                using (IEnumerator<PTPPortInfo> enumerator2 = __item2.GetEnumerator())
                {
                    while (enumerator1.MoveNext())
                    {
                        if (!enumerator2.MoveNext() || !enumerator1.Current.ValueEquals((IBAWireStructMarshalingClass) enumerator2.Current))
                            return false;
                    }
                    return !enumerator2.MoveNext();
                }
            }
        }
    }
}
