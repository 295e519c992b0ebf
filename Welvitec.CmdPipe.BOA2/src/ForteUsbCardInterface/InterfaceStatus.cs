/*
 * Holds a status snapshot made of connection and streaming flags, a master mute and volume, and
 * per-channel mute and volume lists. It converts that snapshot to and from a length-prefixed
 * big-endian byte layout and a JSON object. Packing and unpacking walk the fields in one fixed
 * order: size prefix, three 4-byte booleans, a 4-byte float, then two count-prefixed sequences.
 * WireByteSize must agree with what the pack methods write. The two lists are created once and
 * handed out by reference, so callers change their contents in place rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.ForteUsbCardInterface {
    public sealed class InterfaceStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Boolean   connected;
        private Boolean   streaming;
        private Boolean   hostMasterMute;
        private float     hostMasterVol;
        /// <summary>
        /// Readonly reference whose contents are filled by unpacking, by FromJson, or by callers
        /// through HostMutes.
        /// </summary>
        private readonly List<bool> hostMutes;
        private readonly List<float> hostVols;
        
        public InterfaceStatus()
        {
            this.connected          = false;
            this.streaming          = false;
            this.hostMasterMute     = false;
            this.hostMasterVol      = 0.0F;
            this.hostMutes          = new List<bool>();
            this.hostVols           = new List<float>();
        }

        /// <summary>
        /// True if the interface is connected.
        /// </summary>
        public Boolean Connected
        {
            get { return connected; }
            set { connected = value; }
        }

        /// <summary>
        /// True if the interface is streaming.
        /// </summary>
        public Boolean Streaming
        {
            get { return streaming; }
            set { streaming = value; }
        }

        /// <summary>
        /// True if muted
        /// </summary>
        public Boolean HostMasterMute
        {
            get { return hostMasterMute; }
            set { hostMasterMute = value; }
        }

        /// <summary>
        /// Gain range -100.0000 ... 20.0000 dB
        /// </summary>
        public float HostMasterVol
        {
            get { return hostMasterVol; }
            set { hostMasterVol = value; }
        }

        /// <summary>
        /// Returns the field itself, so edits made through this property change what is packed,
        /// serialized and compared.
        /// </summary>
        public List<bool> HostMutes
        {
            get { return hostMutes; }
        }

        public List<float> HostVols
        {
            get { return hostVols; }
        }


        #region BOA2 Implementation Artifacts

        /// <summary>
        /// Counts 20 bytes for the size prefix, three 4-byte booleans and a 4-byte float, plus a
        /// 4-byte count and 4 bytes per element for each list. With two mutes and three volumes
        /// this is 20 + 12 + 16 = 48.
        /// </summary>
        public int WireByteSize { get { return 20 + ((4 + (this.hostMutes.Count * 4)) + (4 + (this.hostVols.Count * 4))); } }

        /// <summary>
        /// False because the packed size grows with the lengths of the two lists.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(InterfaceStatus);
        }

        public object AsValue()
        {
            return(this);
        }

        /// <summary>
        /// Decodes from the start of the array, using the whole array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __rcvIndex = 0;
            return(this.UnpackWireBytes(__wireBytes, ref __rcvIndex, __wireBytes.Length));
        }

        /// <summary>
        /// Reads a 4-byte big-endian total size that includes the prefix itself, then fills fields
        /// in order while they fit inside that size. It returns false if the prefix is missing, if
        /// the size is 4 or less, or if the size runs past __indexLimit. On success __index
        /// advances by the declared size rather than by the bytes actually read, so trailing bytes
        /// inside the struct are skipped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex            = __index;
            int __structSize              = 0;
            bool __memberSerializeSuccess = false;      

    __memberSerializeSuccess      = __currentIndex + (int)4 <= __indexLimit;
    if(__memberSerializeSuccess) {
        __structSize =  (int)((uint)__wireBytes[__currentIndex] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3]);
        __currentIndex += (int)4;
        // A size of 4 or less would hold no fields. A prefix of 0x80000000 or more becomes
        // negative after the cast to int and is also rejected here.
        if (__structSize <= (int)4 || __index + __structSize > __indexLimit) { __memberSerializeSuccess = false; }
        else
        {
            // From here on the limit is the end of this struct, so no field can be read from bytes
            // that belong to whatever follows it.
            __indexLimit = __index +__structSize;
            // Every field step follows the same rule: if fewer than 4 bytes remain, decoding
            // stops, and it succeeds only when the struct ends exactly at that point. Fields not
            // reached keep their previous values. For example, a declared size of 12 holds only
            // connected and streaming and still succeeds.
            if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
            else {
                // A boolean occupies 4 bytes and is true if any of them is nonzero, so both 00 00
                // 00 01 and 01 00 00 00 read as true.
                this.connected                        = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex                        += (int)4;

                if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                else {
                    this.streaming                        = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex                        += (int)4;

                    if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                    else {
                        this.hostMasterMute                   = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                        __currentIndex                        += (int)4;

                        if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                        else {
                            {
                                // Flip endianness to match what the C# implementation expects
                                byte[] __valueBytes = new byte[4];
                                // On a little-endian host a volume of 1.0 arrives as 3F 80 00 00
                                // and is handed to BitConverter as 00 00 80 3F.
                                __valueBytes[0] = __wireBytes[__currentIndex + 3];
                                __valueBytes[1] = __wireBytes[__currentIndex + 2];
                                __valueBytes[2] = __wireBytes[__currentIndex + 1];
                                __valueBytes[3] = __wireBytes[__currentIndex + 0];

                                this.hostMasterVol                    = BitConverter.ToSingle(__valueBytes, 0);
                                __currentIndex                        = __currentIndex + (int)4;
                            }

                            // The struct may end right after hostMasterVol or right after
                            // hostMutes, and either case counts as success. A failing sequence
                            // helper makes the whole unpack fail. If hostVols decodes, the flag
                            // keeps its earlier true value.
                            if(__currentIndex == __indexLimit) __memberSerializeSuccess = true;
                            else if ( !__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.hostMutes)) { __memberSerializeSuccess = false; }
                            else if(__currentIndex == __indexLimit) __memberSerializeSuccess = true;
                            else if ( !__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.hostVols)) { __memberSerializeSuccess = false; }
                        }
                    }
                }
            }
        }
    }
    // The caller's index moves only on success, so on failure __index still points at this
    // struct's prefix, although fields and list items read before the failure stay changed.
    if(__memberSerializeSuccess) { __index = __index + __structSize; }
    return(__memberSerializeSuccess);
}

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them starting at index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
  int totalByteSize      = this.WireByteSize;
  byte[] destinationBytes = new byte[totalByteSize];
  int pkIndex            = 0;
  PackWireBytes(destinationBytes, ref pkIndex, totalByteSize);
  return(destinationBytes);
}

        /// <summary>
        /// The caller must supply at least WireByteSize free bytes from __index, or writing past
        /// the end throws IndexOutOfRangeException. __index ends just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
  PackWireBytes(__destination, ref __index, this.WireByteSize);
}

        /// <summary>
        /// Writes the size prefix big-endian and then each field in the order UnpackWireBytes reads
        /// them. The prefix value covers its own 4 bytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
 __destination[__index++] = (byte)((uint)__structSize >> 24);
 __destination[__index++] = (byte)((uint)__structSize >> 16);
 __destination[__index++] = (byte)((uint)__structSize >>  8);
 __destination[__index++] = (byte)(uint)__structSize;

  // Each boolean goes out as three zero bytes followed by 0 or 1.
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = (byte)(this.connected != false ? 1 : 0); 
 
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = (byte)(this.streaming != false ? 1 : 0); 
 
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = (byte)(this.hostMasterMute != false ? 1 : 0); 
 
{
	// Flip endianness as the C++ implementation expects
	byte[] __valueBytes      = BitConverter.GetBytes(this.hostMasterVol);
	__destination[__index++] = __valueBytes[3];
	__destination[__index++] = __valueBytes[2];
	__destination[__index++] = __valueBytes[1];
	__destination[__index++] = __valueBytes[0];
}  
 
  // The lists follow the scalar fields in the same order the unpack chain expects: mutes first,
  // then volumes.
  __PackHelper1(this.hostMutes, __destination, ref __index);
  __PackHelper2(this.hostVols, __destination, ref __index); 
}

        /// <summary>
        /// Keys match the field names, and each list becomes a JSON array in list order.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
	{ "connected", this.connected },
	{ "streaming", this.streaming },
	{ "hostMasterMute", this.hostMasterMute },
	{ "hostMasterVol", this.hostMasterVol },
	{ "hostMutes", __ToJsonHelper1(hostMutes) },
	{ "hostVols", __ToJsonHelper2(hostVols) }
};
        }

        /// <summary>
        /// Expects the keys that ToJson writes, and fills the lists from their arrays through the
        /// helpers.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.connected          = (Boolean)jvalue["connected"];
            this.streaming          = (Boolean)jvalue["streaming"];
            this.hostMasterMute     = (Boolean)jvalue["hostMasterMute"];
            this.hostMasterVol      = (float)jvalue["hostMasterVol"];
            __FromJsonHelper1(jvalue["hostMutes"], this.hostMutes);
            __FromJsonHelper2(jvalue["hostVols"], this.hostVols);
        }

        
        /// <summary>
        /// Produces one JSON boolean per element in list order; an empty list gives an empty array.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<bool> __member)
        {
            var __jarray = new JsonArray();
            foreach(bool __t in __member)
            {
                __jarray.Add((Boolean)__t);
            }
            return __jarray;
        }
        private JsonNode __ToJsonHelper2(List<float> __member)
        {
            var __jarray = new JsonArray();
            foreach(float __t in __member)
            {
                __jarray.Add(__t);
            }
            return __jarray;
        }
        
        /// <summary>
        /// Casts jvalue to JsonArray, so a value that is not an array throws. Each element is cast
        /// to bool and added in order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<bool> __l)
        {
            bool __mm = false;
            foreach(JsonNode __jn in (JsonArray)jvalue)
            {
                __mm = (Boolean)__jn;
                __l.Add(__mm);
            }
        }
        /// <summary>
        /// Same as the boolean reader, but each element is cast to float.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<float> __l)
        {
            float __mm = 0.0F;
            foreach(JsonNode __jn in (JsonArray)jvalue)
            {
                __mm = (float)__jn;
                __l.Add(__mm);
            }
        }        
        
        /// <summary>
        /// Returns false for null, and another concrete type fails the cast with
        /// InvalidCastException. Floats are compared with !=, so a NaN volume makes two otherwise
        /// identical objects unequal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }

            var struct_otherObj = (InterfaceStatus)__otherObj;

            if (this.connected != struct_otherObj.connected) { return false; }

            if (this.streaming != struct_otherObj.streaming) { return false; }

            if (this.hostMasterMute != struct_otherObj.hostMasterMute) { return false; }

            if (this.hostMasterVol != struct_otherObj.hostMasterVol) { return false; }
            
            if (!__CompareHelper1(this.hostMutes, struct_otherObj.hostMutes)) { return false; }
            if (!__CompareHelper2(this.hostVols, struct_otherObj.hostVols)) { return false; }


            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian element count, then one 4-byte boolean per element, checking
        /// each one against __indexLimit. It returns false if the count does not fit or the data
        /// ends early; items decoded before that point are already in the list. The count is
        /// compared as long so any uint value is accepted, and the per-item bound check stops the
        /// loop when bytes run out.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
        {   
            if(__currentIndex +(int)4 <= __indexLimit)
            {        
                uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + (int)4;    
                 for(int __i = 0; __i < (long)__sequenceSize; __i++)
                 {
                    if (__currentIndex +(int)4 > __indexLimit){ return false; }
                    bool __sequenceItem     = ( __wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                    __currentIndex          = __currentIndex + (int)4;
                    __sequenceList.Add(__sequenceItem);
                }
                return true;
            }
          return false;
        }
        /// <summary>
        /// Same layout as the boolean reader, except each 4-byte item is a float whose bytes are
        /// reversed before BitConverter.ToSingle, as for hostMasterVol.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {   
            if(__currentIndex +(int)4 <= __indexLimit)
            {        
                uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + (int)4;    
                 for(int __i = 0; __i < (long)__sequenceSize; __i++)
                 {
                    if (__currentIndex +(int)4 > __indexLimit){ return false; }
                    float __sequenceItem    = BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] }, 0);
                    __currentIndex          = __currentIndex + (int)4;
                    __sequenceList.Add(__sequenceItem);
                }
                return true;
            }
          return false;
        }
        /// <summary>
        /// Writes the element count big-endian, then each boolean as three zeros and a 0 or 1. The
        /// list true, false produces 00 00 00 02 00 00 00 01 00 00 00 00.
        /// </summary>
        private void __PackHelper1(List<bool> __member, byte[] __destination, ref int __index)
        {
    	    int __byteLen = __member.Count;
    	    __destination[__index++] = (byte)((uint)__byteLen>>24);
    	    __destination[__index++] = (byte)((uint)__byteLen>>16);
    	    __destination[__index++] = (byte)((uint)__byteLen>>8);
    	    __destination[__index++] = (byte)__byteLen;
        
            foreach(bool __t in __member)
            {
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = (byte) (__t ? 1 : 0); 
            }
        }

        /// <summary>
        /// Uses the same count prefix as the boolean writer, then writes each float's BitConverter
        /// bytes last to first.
        /// </summary>
        private void __PackHelper2(List<float> __member, byte[] __destination, ref int __index)
        {
    	    int __byteLen = __member.Count;
    	    __destination[__index++] = (byte)((uint)__byteLen>>24);
    	    __destination[__index++] = (byte)((uint)__byteLen>>16);
    	    __destination[__index++] = (byte)((uint)__byteLen>>8);
    	    __destination[__index++] = (byte)__byteLen;
        
            foreach(float __t in __member)
            {
              {
                byte[] __valueBytes  = BitConverter.GetBytes(__t);
                __destination[__index++] = __valueBytes[3];
                __destination[__index++] = __valueBytes[2];
                __destination[__index++] = __valueBytes[1];
                __destination[__index++] = __valueBytes[0];
            }
            }
        }

        /// <summary>
        /// Advances both sequences in step. It returns false when an element differs or when one
        /// sequence runs out first, and true when both end together, including when both are empty.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<bool> __item1, IEnumerable<bool> __item2)
        {
            using(var enm1 = __item1.GetEnumerator()) using (var enm2 = __item2.GetEnumerator())
            {
                while (enm1.MoveNext())
                {
                    if (!enm2.MoveNext()) return false;
                    if(enm1.Current != enm2.Current) return false;
                }     
                return(!enm2.MoveNext());
            }
        }
        
        /// <summary>
        /// Works like the boolean comparison but uses float !=, so NaN elements never match.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            using(var enm1 = __item1.GetEnumerator()) using (var enm2 = __item2.GetEnumerator())
            {
                while (enm1.MoveNext())
                {
                    if (!enm2.MoveNext()) return false;
                    if(enm1.Current != enm2.Current) return false;
                }     
                return(!enm2.MoveNext());
            }
        }
        #endregion

    }

}
