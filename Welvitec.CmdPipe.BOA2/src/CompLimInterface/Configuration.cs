/*
 * Holds a set of settings (a nested header, a channel count, a side-chain flag, a list of knees,
 * attack and release times and a bypass flag) and converts them to and from a length-prefixed
 * big-endian wire record and to and from JSON. Packing writes a 4-byte total size, then each field
 * in declaration order, with the knees as a 4-byte count followed by each KneeInfo's own packed
 * record. Unpacking reads the same order inside the size the prefix declares, and accepts a record
 * that stops cleanly at a field boundary, leaving later fields as they were. JSON covers every
 * field except the header.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CompLimInterface
{
    /// <summary>
    /// Implements the wire, JSON and object interfaces of this library. The header and the knee
    /// list are created once and never replaced, so only their contents change.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created in the constructor and never replaced. Wire packing, unpacking and ValueEquals
        /// pass through to its own methods, but ToJson and FromJson skip it.
        /// </summary>
        private readonly ConfigHeader hdr;
        private uint numChannels;
        private bool enableSideChain;
        /// <summary>
        /// A read-only reference: UnpackWireBytes and FromJson add items to this same list, and
        /// callers reach it through Knees to edit it.
        /// </summary>
        private readonly System.Collections.Generic.List<KneeInfo> knees;
        private float attackTime;
        private float releaseTime;
        private bool bypass;

        //Class constructor
        public Configuration()
        {
            hdr = new ConfigHeader();
            numChannels = 0;
            enableSideChain = false;
            knees = new System.Collections.Generic.List<KneeInfo>();
            attackTime = 0.000000f;
            releaseTime = 0.000000f;
            bypass = false;
        }

        // associated properties
        public ConfigHeader Hdr
        {
            get { return hdr; }
        }
        
        public uint NumChannels
        {
            get { return numChannels; }
            set { numChannels = value; }
        }
        
        public bool EnableSideChain
        {
            get { return enableSideChain; }
            set { enableSideChain = value; }
        }
        
        // Reference to a container type
        public System.Collections.Generic.List<KneeInfo> Knees
        {
            get { return knees; }
        }
        
        public float AttackTime
        {
            get { return attackTime; }
            set { attackTime = value; }
        }
        
        public float ReleaseTime
        {
            get { return releaseTime; }
            set { releaseTime = value; }
        }
        
        public bool Bypass
        {
            get { return bypass; }
            set { bypass = value; }
        }
        
        /// <summary>
        /// Counts 32 fixed bytes, 4 for the knee count and 24 per knee. For example, 2 knees give
        /// 32 + 4 + 48 = 84 bytes. The size follows the list, which is why SizeIsConstant is false.
        /// </summary>
        public int WireByteSize => (32 + (4+(knees.Count * 24)));

        public bool SizeIsConstant => false;

        public Type ValueType()
        {
            return GetType();
        }

        public object AsValue() 
        {
            return this;
        }

        /// <summary>
        /// Unpacks from the start of the array, with the whole array length as the limit for the
        /// record.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record at __index without going past __indexLimit. On success __index moves
        /// forward by the declared size. On failure __index stays where it was, though fields read
        /// before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            
            bool isSuccessful = ((__currentIndex + 4) <= __indexLimit);
            if (isSuccessful)
            {
                // The big-endian size counts its own 4 bytes, so a value of 4 or less leaves room
                // for no field and is rejected just below.
                __structSize = ((__wireBytes[__currentIndex]) << 24) | ((__wireBytes[__currentIndex+1]) << 16) | ((__wireBytes[__currentIndex+2]) << 8) | ((__wireBytes[__currentIndex+3]));
                
                __currentIndex = __currentIndex + 4; 
                if ((__structSize <= 4)||((__index + __structSize)>__indexLimit))
                    isSuccessful = false;
                else
                {
                    // Narrows the limit to this record so nested reads cannot run into the bytes
                    // that follow it. For example, a size of 60 at index 10 gives a limit of 70.
                    __indexLimit = __index + __structSize;
            
                    // hdr
                    if (__currentIndex == __indexLimit)
                    {
                        isSuccessful = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        isSuccessful = false;
                    }
                    else if ((__currentIndex + 4) > __indexLimit)
                    {
                        // With fewer than 4 bytes left, the read succeeds only if the record ends
                        // exactly here, which leaves numChannels and the later fields unchanged. A
                        // partly present field fails.
                        isSuccessful = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        numChannels = ((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex+1]) << 16 | ((uint)__wireBytes[__currentIndex+2]) << 8 | ((uint)__wireBytes[__currentIndex+3]);
                        __currentIndex = __currentIndex + 4;
                        
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            isSuccessful = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Any non-zero byte among the four reads as true. Packing writes 0, 0,
                            // 0, 1 for true.
                            enableSideChain = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) || (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                            __currentIndex = __currentIndex + 4;
                        
                            // knees
                            if (__currentIndex == __indexLimit)
                            {
                                isSuccessful = true;
                            }
                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, knees))
                            {
                                // A bad count or a bad knee fails the whole record. Knees decoded
                                // before the failure stay in the list.
                                isSuccessful = false;
                            }
                            else if ((__currentIndex + 4) > __indexLimit)
                            {
                                isSuccessful = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // The four bytes are reversed before BitConverter.ToSingle, which
                                // turns the big-endian wire float into the byte order BitConverter
                                // reads on a little-endian host.
                                byte[] __ieee754__2 = new byte[]{__wireBytes[(__currentIndex+3)],__wireBytes[(__currentIndex+2)],__wireBytes[(__currentIndex+1)],__wireBytes[(__currentIndex)]};
                                attackTime = BitConverter.ToSingle(__ieee754__2,0);                               
                                __currentIndex = __currentIndex + 4;
                        
                                if ((__currentIndex + 4) > __indexLimit)
                                {
                                    isSuccessful = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    byte[] __ieee754__3 = new byte[]{__wireBytes[(__currentIndex+3)],__wireBytes[(__currentIndex+2)],__wireBytes[(__currentIndex+1)],__wireBytes[(__currentIndex)]};
                                    releaseTime = BitConverter.ToSingle(__ieee754__3,0);                                   
                                    __currentIndex = __currentIndex + 4;
                        
                                    if ((__currentIndex + 4) > __indexLimit)
                                    {
                                        isSuccessful = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        bypass = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) || (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                                        __currentIndex = __currentIndex + 4;
                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // The index advances by the declared size rather than by the bytes consumed, so bytes
            // inside the record that no field read are skipped.
            if (isSuccessful)
                __index = __index + __structSize;
            
            return isSuccessful;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them, so the returned array holds one
        /// complete record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// The caller must leave room for WireByteSize bytes from __index. On return, __index
        /// points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the order UnpackWireBytes reads them. The size prefix is the value
        /// the caller passes, not a count of the bytes actually written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            
            hdr.PackWireBytes(__destination, ref __index);
            
            __destination[__index++] = (byte)(numChannels >> 24);
            __destination[__index++] = (byte)(numChannels >> 16);
            __destination[__index++] = (byte)(numChannels >> 8);
            __destination[__index++] = (byte)(numChannels & 0xFF);
            
            // A boolean takes 4 bytes, with the value in the last one.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((enableSideChain == true) ? (byte)1 : (byte)0);
            
            __PackHelper1(knees, __destination, ref __index);
            
            // Reversing BitConverter's bytes writes the float most significant byte first on a
            // little-endian host, which matches the read side.
            var __bytes__2 = BitConverter.GetBytes(attackTime);
            __destination[__index++] = __bytes__2[3];
            __destination[__index++] = __bytes__2[2];
            __destination[__index++] = __bytes__2[1];
            __destination[__index++] = __bytes__2[0];
            
            var __bytes__3 = BitConverter.GetBytes(releaseTime);
            __destination[__index++] = __bytes__3[3];
            __destination[__index++] = __bytes__3[2];
            __destination[__index++] = __bytes__3[1];
            __destination[__index++] = __bytes__3[0];
            
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((bypass == true) ? (byte)1 : (byte)0);
        }
        
        /// <summary>
        /// Builds a JSON object keyed by field names. hdr is left out, so a JSON round trip leaves
        /// the header as it was.
        /// </summary>
        public JsonNode ToJson()
        {
            var jo = new JsonObject();
            jo["numChannels"] = numChannels;
            jo["enableSideChain"] = enableSideChain;
            jo["knees"] = __ToJsonHelper1(this.knees);
            jo["attackTime"] = attackTime;
            jo["releaseTime"] = releaseTime;
            jo["bypass"] = bypass;
            return jo;
        }

        /// <summary>
        /// Reads each key through an explicit JsonNode conversion. Knees from the array are added
        /// to the current list rather than replacing it.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            numChannels = (uint)jvalue["numChannels"];
            enableSideChain = (bool)jvalue["enableSideChain"];
            __FromJsonHelper1(jvalue["knees"],knees);
            attackTime = (float)jvalue["attackTime"];
            releaseTime = (float)jvalue["releaseTime"];
            bypass = (bool)jvalue["bypass"];
        }
        
        private JsonNode __ToJsonHelper1(System.Collections.Generic.List<KneeInfo> __member)
        {
            JsonArray jarr = new JsonArray();
            foreach(KneeInfo __item in __member)
                jarr.Add(__item.ToJson());
             return jarr;
        }
        
        /// <summary>
        /// Casts the node to JsonArray, fills a new KneeInfo from each element and appends it to
        /// __l in array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<KneeInfo> __l)
        {
             foreach(JsonNode __item in (JsonArray)jvalue)
             {
                KneeInfo __s = new KneeInfo();
                __s.FromJson(__item);
                __l.Add(__s);
             }
        }
        
        /// <summary>
        /// Compares hdr, each scalar and then the knee lists, and stops at the first difference. A
        /// non-null argument of another type makes the cast throw InvalidCastException. Floats are
        /// compared with !=, so NaN never equals NaN and 0 equals -0.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            
			Configuration __obj = (Configuration)__otherObj;
			if (!this.hdr.ValueEquals(__obj.hdr))
				return false;
			if (numChannels != __obj.numChannels)
				return false;
			if (enableSideChain != __obj.enableSideChain)
				return false;
			if (!__CompareHelper1(this.knees, __obj.knees))
				return false;
			if (attackTime != __obj.attackTime)
				return false;
			if (releaseTime != __obj.releaseTime)
				return false;
			if (bypass != __obj.bypass)
				return false;
            
            return true;
        }
        
        /// <summary>
        /// Reads a 4-byte big-endian knee count, then that many KneeInfo records, each kept within
        /// __indexLimit. Returns false if the count itself does not fit, if the limit is reached
        /// before the count is met, or if any knee fails. A count of 0 succeeds and adds nothing.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<KneeInfo> __sequenceList)
        {
			if ((__currentIndex + 4) <= __indexLimit)
			{
				uint __arr__LENGTH = ((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex+1]) << 16 | ((uint)__wireBytes[__currentIndex+2]) << 8 | ((uint)__wireBytes[__currentIndex+3]);
				__currentIndex = __currentIndex + 4;
				
				for(ulong i=0; i<__arr__LENGTH; ++i)
				{
					KneeInfo __s = new KneeInfo();
					// Reaching the limit while knees are still owed means the count claims more
					// records than the bytes contain.
					if (__currentIndex == __indexLimit)
						return false;
					if (!__s.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
						return false;
					__sequenceList.Add(__s);
				}
				return true;
			}
			return false;
        }
        
        /// <summary>
        /// Writes the list's Count as 4 big-endian bytes, followed by each knee's packed record,
        /// the layout __UnpackHelper1 expects.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<KneeInfo> __member, byte[] __destination, ref int __index)
        {
            int __arr__LENGTH = __member.Count;
            __destination[__index++] = (byte)(__arr__LENGTH >> 24);
            __destination[__index++] = (byte)(__arr__LENGTH >> 16);
            __destination[__index++] = (byte)(__arr__LENGTH >> 8);
            __destination[__index++] = (byte)(__arr__LENGTH & 0xFF);
            
            foreach(KneeInfo __item in __member)
                __item.PackWireBytes(__destination, ref __index);
        }
        
        /// <summary>
        /// Walks both sequences in step. For example, [a, b] against [a] matches a, then finds the
        /// second sequence exhausted and returns false. The final MoveNext catches a second
        /// sequence that is longer.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<KneeInfo> __item1, System.Collections.Generic.IEnumerable<KneeInfo> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
            while (__enum1.MoveNext())
            {
                if (!__enum2.MoveNext())
                    return false;
                if (!__enum1.Current.ValueEquals(__enum2.Current))
                    return false;
            }
            return !__enum2.MoveNext();
        }
    }
}
