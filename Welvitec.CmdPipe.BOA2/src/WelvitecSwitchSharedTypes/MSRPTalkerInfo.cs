/*
 * Holds one talker record made of flat numeric fields, enums, two nested structures and a list of
 * status codes. It converts the record to and from a big-endian, length-prefixed byte layout and a
 * JSON object. Packing writes a 4-byte total size taken from WireByteSize, then each field in a
 * fixed order, and unpacking reads that same order back. Unpacking and FromJson write into the
 * existing instance, including its nested objects and list, instead of building a new one.
 * ValueEquals compares every field, handing the nested types and the list to their own
 * comparisons.
 */
#pragma warning disable CS8669

#nullable enable

using System;
using System.Collections.Generic;

using System.Text.Json.Nodes;

using COM.WelviTec.Base2;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class MSRPTalkerInfo : global::Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private byte talkerPort = 0; //talkerPort
        /// <summary>
        /// Readonly and exposed without a setter, so callers change the address in place. Unpacking
        /// and FromJson also fill this same instance.
        /// </summary>
        private readonly MacAddress destinationMac = new MacAddress();
        private MSRPTrafficClass streamClass = MSRPTrafficClass.INVALID_MSRPTRAFFICCLASS;
        private ushort vlanID = 0; //vlanID
        private ulong streamActualBandwidth = 0; //streamActualBandwidth
        private ushort packetsPerInterval = 0; //packetsPerInterval
        private ushort packetSize = 0; //packetSize
        private TalkerStatusCode ingressFailureCode = TalkerStatusCode.e_TalkerStatusNone;
        /// <summary>
        /// Like destinationMac, this nested object is created once and is only ever filled in
        /// place.
        /// </summary>
        private readonly BridgeID ingressFailureBridgeId = new BridgeID();
        /// <summary>
        /// Unpacking and FromJson append to this list and never clear it, so reading into an
        /// instance that already holds codes keeps the old codes ahead of the new ones.
        /// </summary>
        private readonly List<TalkerStatusCode> egressFailureCode = new List<TalkerStatusCode>();
        
        public MSRPTalkerInfo(){ }// default constructor
        
        public byte TalkerPort
        {
            get{ return talkerPort; }
            set{ talkerPort = value; }
        }
        
        public MacAddress DestinationMac{ get{ return destinationMac; }}
        
        public MSRPTrafficClass StreamClass
        {
            get{ return streamClass; }
            set{ streamClass = value; }
        }
        
        public ushort VlanID
        {
            get{ return vlanID; }
            set{ vlanID = value; }
        }
        
        public ulong StreamActualBandwidth
        {
            get{ return streamActualBandwidth; }
            set{ streamActualBandwidth = value; }
        }
        
        public ushort PacketsPerInterval
        {
            get{ return packetsPerInterval; }
            set{ packetsPerInterval = value; }
        }
        
        public ushort PacketSize
        {
            get{ return packetSize; }
            set{ packetSize = value; }
        }
        
        public TalkerStatusCode IngressFailureCode
        {
            get{ return ingressFailureCode; }
            set{ ingressFailureCode = value; }
        }
        
        public BridgeID IngressFailureBridgeId{ get{ return ingressFailureBridgeId; }}
        
        public List<TalkerStatusCode> EgressFailureCode{ get{ return egressFailureCode; }}
        
        public int WireByteSize
        {
            // The constant 49 covers everything written before the list. The list adds a 4-byte
            // element count plus 4 bytes per egress code, so with three codes the total is 49 + 4
            // + 12 = 65.
            get{ return 49
                        + (4 + (egressFailureCode.Count * 4)); }
        }
        
        /// <summary>
        /// False because the size grows with the number of egress codes.
        /// </summary>
        public bool SizeIsConstant{ get{ return false; } }
        
        public Type ValueType()
        {
            return typeof(global::Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.MSRPTalkerInfo);
        }
        
        public Object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Reads a record from offset 0 and lets it use the whole array. The updated offset is
        /// discarded, so only the success flag reaches the caller.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int newIndex = 0;
            return UnpackWireBytes(__wireBytes, ref newIndex, __wireBytes.Length);
        }
    
        /// <summary>
        /// Reads one record at __index, never past __indexLimit, and on success moves __index to
        /// the end of the record given by its size header. On failure __index stays where it was,
        /// but fields read before the failure have already been overwritten. Each field is read
        /// only if the record still has room for it, so a shorter record that ends exactly between
        /// two fields is accepted and leaves the later fields with their previous values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            var __structSize = 0;
            
            if (__currentIndex+4 > __indexLimit)
            {
                return false;
            }
            // The size header is big-endian and counts itself: a 65-byte record starts with 00 00
            // 00 41.
            __structSize = (((int)((uint)__wireBytes[__currentIndex++]) << 24)) | (((int)((uint)__wireBytes[__currentIndex++]) << 16)) | (((int)((uint)__wireBytes[__currentIndex++]) << 8)) | ((int)__wireBytes[__currentIndex++]);
            // A size of 4 or less leaves no room for fields, and a header with the top bit set
            // reads as a negative int, so both fail here. A record that would run past the
            // caller's limit fails as well.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                return false;
            }
            
            // From here on the limit is the end of this record, so neither the fields nor the
            // nested readers can consume bytes of whatever follows it.
            __indexLimit = (__index + __structSize);
            // unmarshal talkerPort
            if (__currentIndex >= __indexLimit)
            {
                // Reaching the end exactly here is a complete short record. Having some bytes left
                // but fewer than the field needs is malformed and fails. The same rule repeats
                // before every later field.
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            talkerPort = __wireBytes[__currentIndex++];
            
            // Nested readers are called only when at least one byte remains. If one of them
            // returns false, the whole record fails with __index unchanged.
            if (__currentIndex == __indexLimit){ return __FinishUnpack(true, ref __index, __structSize); }
            if ( ! destinationMac.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                return false;
            }
            
            // unmarshal streamClass
            if (__currentIndex+4 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            // Four big-endian bytes are assembled into an int and cast to the enum without
            // checking that the value is a defined member, so unknown codes are kept as raw
            // numbers.
            streamClass = (MSRPTrafficClass)((((int)((uint)__wireBytes[__currentIndex]) << 24)) | (((int)((uint)__wireBytes[__currentIndex + 1]) << 16)) | (((int)((uint)__wireBytes[__currentIndex + 2]) << 8)) | ((uint)__wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            
            // unmarshal vlanID
            if (__currentIndex+2 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            vlanID = (ushort)(((ushort)__wireBytes[__currentIndex] << 8) | (ushort)__wireBytes[__currentIndex + 1]);
            __currentIndex += 2;
            
            // unmarshal streamActualBandwidth
            if (__currentIndex+8 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            // Each byte is widened to ulong before shifting, so the shifts by 32 and more keep
            // their bits.
            streamActualBandwidth = (((ulong)__wireBytes[__currentIndex]) << 56) | (((ulong)__wireBytes[__currentIndex + 1]) << 48) | (((ulong)__wireBytes[__currentIndex + 2]) << 40) | (((ulong)__wireBytes[__currentIndex + 3]) << 32) | (((ulong)__wireBytes[__currentIndex + 4]) << 24) | (((ulong)__wireBytes[__currentIndex + 5]) << 16) | (((ulong)__wireBytes[__currentIndex + 6]) << 8) | ((ulong)__wireBytes[__currentIndex + 7]);
            __currentIndex += 8;
            
            // unmarshal packetsPerInterval
            if (__currentIndex+2 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            packetsPerInterval = (ushort)(((ushort)__wireBytes[__currentIndex] << 8) | (ushort)__wireBytes[__currentIndex + 1]);
            __currentIndex += 2;
            
            // unmarshal packetSize
            if (__currentIndex+2 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            packetSize = (ushort)(((ushort)__wireBytes[__currentIndex] << 8) | (ushort)__wireBytes[__currentIndex + 1]);
            __currentIndex += 2;
            
            // unmarshal ingressFailureCode
            if (__currentIndex+4 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            ingressFailureCode = (TalkerStatusCode)((((int)((uint)__wireBytes[__currentIndex]) << 24)) | (((int)((uint)__wireBytes[__currentIndex + 1]) << 16)) | (((int)((uint)__wireBytes[__currentIndex + 2]) << 8)) | ((uint)__wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            
            if (__currentIndex == __indexLimit){ return __FinishUnpack(true, ref __index, __structSize); }
            if ( ! ingressFailureBridgeId.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                return false;
            }
            
            // If the record ends right after the bridge identifier, the egress list is left as it
            // was.
            if (__currentIndex == __indexLimit){ return __FinishUnpack(true, ref __index, __structSize); }
            // The helper appends the decoded codes. It fails when only 1 to 3 bytes remain for the
            // count, or when the last element is cut short.
            if ( ! __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, egressFailureCode))
            {
                return false;
            }
            
            //advance the index by the read amount
            __index = (__index + __structSize);
            // The advance uses the declared size rather than __currentIndex, so any bytes left
            // inside the record after the list are skipped, not rejected.
            return true;
        }
        
        /// <summary>
        /// Shared exit for short records. It advances __index by the declared size only when the
        /// record ended cleanly, and otherwise leaves the caller's position unchanged.
        /// </summary>
        private static bool __FinishUnpack(bool __succeeded, ref int __index, int __structSize)
        {
            if (__succeeded)
            {
                __index = (__index + __structSize);
            }
            return __succeeded;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, giving a complete
        /// record that UnpackWireBytes(byte[]) reads back.
        /// </summary>
        public byte[] PackWireBytes()
        {
            var ret = new byte[WireByteSize];
            var index = 0;
            PackWireBytes(ret, ref index, WireByteSize);
            return ret;
        }
        
        /// <summary>
        /// Writes this record at __index and advances it by WireByteSize. The caller must provide
        /// at least that many bytes from __index, since writing past the array end throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the fields in the same order and widths the reader expects, big-endian
        /// throughout. __structSize only fills the header; the bytes after it come from the fields,
        /// so the header is correct only while WireByteSize matches what is written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) ( __structSize >> 24); 
            __destination[__index++] = (byte) ( __structSize >> 16); 
            __destination[__index++] = (byte) ( __structSize >> 8); 
            __destination[__index++] = (byte) ( __structSize);
            // Marshall talkerPort
            __destination[__index++] = talkerPort;
            destinationMac.PackWireBytes(__destination, ref __index);
            // marshall streamClass
            __destination[__index++] = (byte) ( ((uint)streamClass >> 24));
            __destination[__index++] = (byte) ( ((uint)streamClass >> 16));
            __destination[__index++] = (byte) ( ((uint)streamClass >> 8));
            __destination[__index++] = (byte) ( ((uint)streamClass));
            // marshall vlanID
            __destination[__index++] = (byte) (vlanID >> 8);
            __destination[__index++] = (byte) (vlanID);
            // marshall streamActualBandwidth
            __destination[__index++] = (byte) (streamActualBandwidth >> 56);
            __destination[__index++] = (byte) (streamActualBandwidth >> 48);
            __destination[__index++] = (byte) (streamActualBandwidth >> 40);
            __destination[__index++] = (byte) (streamActualBandwidth >> 32);
            __destination[__index++] = (byte) (streamActualBandwidth >> 24);
            __destination[__index++] = (byte) (streamActualBandwidth >> 16);
            __destination[__index++] = (byte) (streamActualBandwidth >> 8);
            __destination[__index++] = (byte) (streamActualBandwidth);
            // marshall packetsPerInterval
            __destination[__index++] = (byte) (packetsPerInterval >> 8);
            __destination[__index++] = (byte) (packetsPerInterval);
            // marshall packetSize
            __destination[__index++] = (byte) (packetSize >> 8);
            __destination[__index++] = (byte) (packetSize);
            // marshall ingressFailureCode
            __destination[__index++] = (byte) ( ((uint)ingressFailureCode >> 24));
            __destination[__index++] = (byte) ( ((uint)ingressFailureCode >> 16));
            __destination[__index++] = (byte) ( ((uint)ingressFailureCode >> 8));
            __destination[__index++] = (byte) ( ((uint)ingressFailureCode));
            ingressFailureBridgeId.PackWireBytes(__destination, ref __index);
            __PackHelper1(egressFailureCode, __destination, ref __index);
        }
        
        /// <summary>
        /// Produces a JSON object keyed by field name. Enums, each egress code included, are
        /// written as their names, and the nested structures as their own JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "talkerPort", talkerPort },
                { "destinationMac", destinationMac.ToJson() },
                { "streamClass", streamClass.ToString() },
                { "vlanID", vlanID },
                { "streamActualBandwidth", streamActualBandwidth },
                { "packetsPerInterval", packetsPerInterval },
                { "packetSize", packetSize },
                { "ingressFailureCode", ingressFailureCode.ToString() },
                { "ingressFailureBridgeId", ingressFailureBridgeId.ToJson() },
                { "egressFailureCode", __ToJsonHelper1(egressFailureCode) }
            };
        }
        
        /// <summary>
        /// Reads back the object ToJson produces: it overwrites the scalars, fills the nested
        /// objects in place and appends to the egress list.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            talkerPort = (byte)jvalue["talkerPort"];
            destinationMac.FromJson(jvalue["destinationMac"]);
            // Enum.Parse accepts a member name or a numeric string. A code with no defined name,
            // which ToString writes as digits, therefore still reads back, while any other text
            // throws ArgumentException.
            streamClass = Enum.Parse<MSRPTrafficClass>(jvalue["streamClass"].ToString());
            vlanID = (ushort)jvalue["vlanID"];
            streamActualBandwidth = (ulong)jvalue["streamActualBandwidth"];
            packetsPerInterval = (ushort)jvalue["packetsPerInterval"];
            packetSize = (ushort)jvalue["packetSize"];
            ingressFailureCode = Enum.Parse<TalkerStatusCode>(jvalue["ingressFailureCode"].ToString());
            ingressFailureBridgeId.FromJson(jvalue["ingressFailureBridgeId"]);
            __FromJsonHelper1(jvalue["egressFailureCode"], egressFailureCode);
        }
        
        /// <summary>
        /// Each code becomes its name string, which is the form __FromJsonHelper1 parses.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<TalkerStatusCode> __member)
        {
            var ret = new JsonArray();
            foreach( var elem in __member)
            {
                ret.Add(elem.ToString());
            }
            return ret;
        }
        
        /// <summary>
        /// Casts the node to JsonArray and appends one parsed code per string element, keeping the
        /// array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<TalkerStatusCode> __l)
        {
            foreach (JsonNode arrayElem in (JsonArray)jvalue)
            {
                __l.Add(Enum.Parse<TalkerStatusCode>(arrayElem.GetValue<string>()));
            }
        }
        
        /// <summary>
        /// Returns false for null. Any other object is cast to this type, so passing a different
        /// implementation throws InvalidCastException. Fields are compared in declaration order and
        /// the first difference ends the check.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }
            var __casted = (global::Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.MSRPTalkerInfo)__otherObj;
            if (talkerPort != __casted.talkerPort){ return false; }
            if ( ! destinationMac.ValueEquals(__casted.destinationMac)){ return false; }
            if (streamClass != __casted.streamClass){ return false; }
            if (vlanID != __casted.vlanID){ return false; }
            if (streamActualBandwidth != __casted.streamActualBandwidth){ return false; }
            if (packetsPerInterval != __casted.packetsPerInterval){ return false; }
            if (packetSize != __casted.packetSize){ return false; }
            if (ingressFailureCode != __casted.ingressFailureCode){ return false; }
            if ( ! ingressFailureBridgeId.ValueEquals(__casted.ingressFailureBridgeId)){ return false; }
            if ( ! __CompareHelper1(egressFailureCode, __casted.egressFailureCode)){ return false; }
            return true;
        }
        
        /// <summary>
        /// Reads a 4-byte big-endian count, then up to that many 4-byte codes, appending each to
        /// __sequenceList. It returns false when fewer than 4 bytes remain for the count.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<TalkerStatusCode> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                var __count = (((uint)__wireBytes[__currentIndex] << 24)) | (((uint)__wireBytes[__currentIndex + 1] << 16)) | (((uint)__wireBytes[__currentIndex + 2] << 8)) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The ulong counter is compared with a uint count, so every count value ends the
                // loop without overflow.
                for (var __i = 0UL; __i < __count; ++__i)
                {
                    // The count is not checked against the remaining space. Running out exactly on
                    // an element boundary ends the list early with success; a partial element
                    // fails. With a count of 5 and 8 bytes left, two codes are added and the
                    // result is true.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return (__currentIndex == __indexLimit);
                    }
                    var __newElement = (TalkerStatusCode)((((int)((uint)__wireBytes[__currentIndex]) << 24)) | (((int)((uint)__wireBytes[__currentIndex + 1]) << 16)) | (((int)((uint)__wireBytes[__currentIndex + 2]) << 8)) | ((uint)__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    __sequenceList.Add(__newElement);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Writes the list's Count as 4 big-endian bytes, then each code as 4 big-endian bytes,
        /// which is the 4 + 4 × Count part of WireByteSize.
        /// </summary>
        private void __PackHelper1(List<TalkerStatusCode> __member, byte[] __destination, ref int __index)
        {
            var __count = __member.Count;
            __destination[__index++] = (byte) (__count >> 24);
            __destination[__index++] = (byte) (__count >> 16);
            __destination[__index++] = (byte) (__count >> 8);
            __destination[__index++] = (byte) (__count);
            foreach (var __elem in __member)
            {
                __destination[__index++] = (byte) ( ((uint)__elem >> 24));
                __destination[__index++] = (byte) ( ((uint)__elem >> 16));
                __destination[__index++] = (byte) ( ((uint)__elem >> 8));
                __destination[__index++] = (byte) ( ((uint)__elem));
            }
        }
        
        /// <summary>
        /// Equal only if both sequences have the same length and the same codes in the same
        /// positions. The final MoveNext catches a second sequence that is longer.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<TalkerStatusCode> __item1, IEnumerable<TalkerStatusCode> __item2)
        {
            using var __iter1 = __item1.GetEnumerator();
            using var __iter2 = __item2.GetEnumerator();
            while (__iter1.MoveNext())
            {
                if (! __iter2.MoveNext()) { return false; }
                if (__iter1.Current != __iter2.Current) { return false; }
            }
            return ! __iter2.MoveNext();
        }
    }
}
#pragma warning restore CS8669
