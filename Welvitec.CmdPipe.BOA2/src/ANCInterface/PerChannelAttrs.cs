///////////////////////////////////////////////////////
//
// Defines and implements the following parameterized datatype(s):
//
//       Welvitec.CmdPipe.BOA2.ANCInterface.PerChannelAttrs

using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.AncCommon;

// Namespace and Name of this struct type:
namespace Welvitec.CmdPipe.BOA2.ANCInterface {
 /// <summary>
 /// Holds fifteen per-channel values and converts them both ways between two forms. The wire form
 /// is a 4-byte big-endian length prefix followed by fifteen 4-byte big-endian slots. The JSON form
 /// is an object keyed by field name. The wire order, the JSON keys and the ValueEquals checks all
 /// follow the field declaration order, so adding or moving a field means changing all of them
 /// together.
 /// </summary>
 public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { 

    /// <summary>
    /// The fields are declared in wire order; each one, including bypass and weighting, takes
    /// exactly four bytes on the wire.
    /// </summary>
    private float ambThreshold;
    private float rt60;
    private float ratio;
    private float maxGain;
    private float responseTimeUp;
    private float responseTimeDown;
    private bool bypass;
    private float meterResponseTime;
    private float clipThreshold;
    private float clipReleaseTime;
    private float noiseFloor;
    private WeightingMode weighting;
    private float maxGainRateUp;
    private float maxGainRateDown;
    private float minGain;

    // constructor initializing fields to their defaults:
  public PerChannelAttrs() { 
      // Every float starts at zero and bypass starts false, so packing a fresh object writes zero
      // bytes for those slots.
      ambThreshold = (float) 0.0f; 
      rt60 = (float) 0.0f; 
      ratio = (float) 0.0f; 
      maxGain = (float) 0.0f; 
      responseTimeUp = (float) 0.0f; 
      responseTimeDown = (float) 0.0f; 
      bypass = (bool) false; 
      meterResponseTime = (float) 0.0f; 
      clipThreshold = (float) 0.0f; 
      clipReleaseTime = (float) 0.0f; 
      noiseFloor = (float) 0.0f; 
      // weighting starts at INVALID_WEIGHTINGMODE rather than a usable mode, so an object that is
      // never assigned a weighting packs and serialises that marker value.
      weighting = (WeightingMode) WeightingMode.INVALID_WEIGHTINGMODE; 
      maxGainRateUp = (float) 0.0f; 
      maxGainRateDown = (float) 0.0f; 
      minGain = (float) 0.0f; 
    } 

    public float AmbThreshold { 
      get { return this.ambThreshold; } 
      set { this.ambThreshold = value;  } 
    } 

    public float Rt60 { 
      get { return this.rt60; } 
      set { this.rt60 = value;  } 
    } 

    public float Ratio { 
      get { return this.ratio; } 
      set { this.ratio = value;  } 
    } 

    public float MaxGain { 
      get { return this.maxGain; } 
      set { this.maxGain = value;  } 
    } 

    public float ResponseTimeUp { 
      get { return this.responseTimeUp; } 
      set { this.responseTimeUp = value;  } 
    } 

    public float ResponseTimeDown { 
      get { return this.responseTimeDown; } 
      set { this.responseTimeDown = value;  } 
    } 

    public bool Bypass { 
      get { return this.bypass; } 
      set { this.bypass = value;  } 
    } 

    public float MeterResponseTime { 
      get { return this.meterResponseTime; } 
      set { this.meterResponseTime = value;  } 
    } 

    public float ClipThreshold { 
      get { return this.clipThreshold; } 
      set { this.clipThreshold = value;  } 
    } 

    public float ClipReleaseTime { 
      get { return this.clipReleaseTime; } 
      set { this.clipReleaseTime = value;  } 
    } 

    public float NoiseFloor { 
      get { return this.noiseFloor; } 
      set { this.noiseFloor = value;  } 
    } 

    public WeightingMode Weighting { 
      get { return this.weighting; } 
      set { this.weighting = value;  } 
    } 

    public float MaxGainRateUp { 
      get { return this.maxGainRateUp; } 
      set { this.maxGainRateUp = value;  } 
    } 

    public float MaxGainRateDown { 
      get { return this.maxGainRateDown; } 
      set { this.maxGainRateDown = value;  } 
    } 

    public float MinGain { 
      get { return this.minGain; } 
      set { this.minGain = value;  } 
    } 

    /// <summary>
    /// 64 = 4-byte length prefix + 15 fields × 4 bytes. It must change together with the pack and
    /// unpack code if a field is added.
    /// </summary>
    public int WireByteSize { get { return 64; } }
    /// <summary>
    /// Always true: PackWireBytes writes the same 64 bytes whatever the field values are.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType() { return typeof(PerChannelAttrs); }
    /// <summary>
    /// Returns this same instance, so changes made through the returned object also change this
    /// one.
    /// </summary>
    public Object AsValue() { return this; }  // return the complete object as a whole

    /// <summary>
    /// Unpacks starting at offset 0, using the whole array length as the limit; the advanced index
    /// is thrown away, so any bytes after the struct are ignored.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
       int __startingIndex = 0;
       return UnpackWireBytes(__wireBytes, ref __startingIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Reads the 4-byte big-endian prefix as the struct's total length, then parses fields while
    /// four bytes remain inside that length. When they run out, success is true only if the pointer
    /// sits exactly on the struct's end, so a shorter struct that ends on a field boundary is
    /// accepted. For example, prefix 12 reads ambThreshold and rt60, then stops with ptr == limit
    /// and succeeds, leaving the other thirteen fields as they were. Prefix 10 fails after reading
    /// ambThreshold, because ptr is 8 and not 10.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
       uint structSize = 0; int ptr = __index;
       // At least four bytes must be available before the limit just to read the length prefix.
       bool success = (ptr + 4) <= __indexLimit;
       if (success) {
          structSize = ((uint)__wireBytes[ptr] << 24) | ((uint)__wireBytes[ptr+1] << 16) 
                    | ((uint)__wireBytes[ptr+2] << 8) | (uint)__wireBytes[ptr+3];
          // ptr is an index into an array whose length already bounds ptr + 4 through the check
          // above.
          unchecked { ptr += 4; }   // this never overflows
          // A length of 4 or less would hold no fields at all. The addition mixes int and uint and
          // is done in long, so a huge prefix is rejected here instead of wrapping. Once this
          // check passes, the later (int) casts of structSize fit.
          if ((structSize <= 4) || ((__index + structSize) > __indexLimit)) { 
             success = false; 
          } else { 
              // Narrows the limit to this struct's own end, so field reads can never run into
              // bytes that belong to whatever follows it in the buffer.
              __indexLimit = __index + (int) structSize;
              if ((ptr + 4) <= __indexLimit) {
                // The four wire bytes are copied in reverse order before BitConverter.ToSingle.
                // PackWireBytes reverses the output of GetBytes the same way, so a pack followed
                // by an unpack gives back the same bit pattern.
                byte[] numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                ambThreshold = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                rt60 = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                ratio = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                maxGain = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                responseTimeUp = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                responseTimeDown = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                   // Any non-zero byte in the slot makes bypass true. PackWireBytes itself only
                   // ever writes 00 00 00 01 or all zeros.
                   bypass = (__wireBytes[ptr] != 0) || (__wireBytes[ptr+1] != 0) || 
                            (__wireBytes[ptr+2] != 0) || (__wireBytes[ptr+3] != 0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                meterResponseTime = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                clipThreshold = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                clipReleaseTime = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                noiseFloor = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                // Read as a big-endian 32-bit value and cast straight to the enum; the cast keeps
                // any value, including ones that WeightingMode does not name.
                weighting = (WeightingMode)(int)((uint)__wireBytes[ptr] << 24 | (uint)__wireBytes[ptr+1] << 16 | (uint)__wireBytes[ptr+2] << 8 | (uint)__wireBytes[ptr+3]);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                maxGainRateUp = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                maxGainRateDown = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                if ((ptr + 4) <= __indexLimit) {
                numBuf = new byte[4];
                numBuf[0]=__wireBytes[ptr+3];
                numBuf[1]=__wireBytes[ptr+2];
                numBuf[2]=__wireBytes[ptr+1];
                numBuf[3]=__wireBytes[ptr];
                // This is the last known field. If structSize is larger than 64, the loop stops
                // here with success still true, and the caller's index still advances by the full
                // structSize; for example, prefix 72 reads all fifteen fields and skips the 8
                // trailing bytes.
                minGain = BitConverter.ToSingle(numBuf,0);
                unchecked { ptr += 4; }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
              // whether or not extension fields succeed, the size of this struct is known
              if (success) { __index += (int) structSize; }
          }
       }
       // On failure __index is left unchanged, but any fields parsed before the failure keep their
       // new values.
       return success;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the result starts with
    /// the prefix 00 00 00 40.
    /// </summary>
    public byte[] PackWireBytes() {
       int __allocatedSize = WireByteSize;
       byte[] __tempWireBytes = new byte[__allocatedSize];
       int __setAllocatedIndex = 0;
       PackWireBytes(__tempWireBytes, ref __setAllocatedIndex, __allocatedSize);
       return __tempWireBytes;
    }

    /// <summary>
    /// Writes into the caller's array and advances __index by 64. The array needs at least 64 bytes
    /// from __index onward, or the array indexing throws IndexOutOfRangeException partway through
    /// and leaves a partial write.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
       PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The prefix is written from __structSize, but the body always writes 60 bytes of fields. Both
    /// public overloads pass WireByteSize, which keeps the prefix equal to the number of bytes
    /// actually written.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
       // Store Length Prefix
       __destination[__index++] = (byte) ( __structSize >> (int)24);
       // The length is written high byte first: 64 becomes 00 00 00 40, which is the form
       // UnpackWireBytes reads back.
       __destination[__index++] = (byte) ( __structSize >> (int)16 );
       __destination[__index++] = (byte) ( __structSize >> (int)8 );
       __destination[__index++] = (byte) (__structSize);

       unchecked {
                // GetBytes output is written back to front, mirroring the reversal in
                // UnpackWireBytes.
                byte[] numBuf = BitConverter.GetBytes(ambThreshold);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(rt60);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(ratio);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(maxGain);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(responseTimeUp);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(responseTimeDown);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                  // bypass fills a full 4-byte slot, with its value in the last byte, so later
                  // fields stay on 4-byte steps.
                  __destination[__index++] = 0; 
                  __destination[__index++] = 0; 
                  __destination[__index++] = 0; 
                  __destination[__index++] = (byte)( bypass ? 0x01 : 0);
                numBuf = BitConverter.GetBytes(meterResponseTime);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(clipThreshold);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(clipReleaseTime);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(noiseFloor);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                  // The enum's underlying value is written high byte first; this matches the
                  // shift-based read in UnpackWireBytes.
                  __destination[__index++] = (byte) ( 0xFF & ((uint)weighting >> 24) );
                  __destination[__index++] = (byte) ( 0xFF & ((uint)weighting >> 16) );
                  __destination[__index++] = (byte) ( 0xFF & ((uint)weighting >> 8) );
                  __destination[__index++] = (byte) ( 0xFF & (uint)weighting );
                numBuf = BitConverter.GetBytes(maxGainRateUp);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(maxGainRateDown);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];
                numBuf = BitConverter.GetBytes(minGain);
                __destination[__index++] = (byte)numBuf[3];
                __destination[__index++] = (byte)numBuf[2];
                __destination[__index++] = (byte)numBuf[1];
                __destination[__index++] = (byte)numBuf[0];

       }
    }

    /// <summary>
    /// Floats and bypass are written as JSON numbers and a JSON boolean. weighting is written as
    /// its ToString text: a name for a defined value, or the digits for an undefined one.
    /// </summary>
    public JsonNode ToJson() {
    return new JsonObject() {
      { "ambThreshold",  ambThreshold },      { "rt60",  rt60 },      { "ratio",  ratio },      { "maxGain",  maxGain },      { "responseTimeUp",  responseTimeUp },      { "responseTimeDown",  responseTimeDown },      { "bypass",  bypass },      { "meterResponseTime",  meterResponseTime },      { "clipThreshold",  clipThreshold },      { "clipReleaseTime",  clipReleaseTime },      { "noiseFloor",  noiseFloor },      { "weighting",  weighting.ToString() },      { "maxGainRateUp",  maxGainRateUp },      { "maxGainRateDown",  maxGainRateDown },      { "minGain",  minGain }    };
    }

    
    /// <summary>
    /// Assigns fields one by one, so if a conversion throws, the fields assigned before it keep
    /// their new values.
    /// </summary>
    public void FromJson(JsonNode jvalue) {
        ambThreshold = (float)(float)jvalue["ambThreshold"]; 
        rt60 = (float)(float)jvalue["rt60"]; 
        ratio = (float)(float)jvalue["ratio"]; 
        maxGain = (float)(float)jvalue["maxGain"]; 
        responseTimeUp = (float)(float)jvalue["responseTimeUp"]; 
        responseTimeDown = (float)(float)jvalue["responseTimeDown"]; 
        bypass = (bool)jvalue["bypass"]; 
        meterResponseTime = (float)(float)jvalue["meterResponseTime"]; 
        clipThreshold = (float)(float)jvalue["clipThreshold"]; 
        clipReleaseTime = (float)(float)jvalue["clipReleaseTime"]; 
        noiseFloor = (float)(float)jvalue["noiseFloor"]; 
        // Enum.Parse accepts both the names and the digit strings that ToJson can produce; name
        // matching is case-sensitive.
        weighting = (WeightingMode)Enum.Parse(typeof(WeightingMode), jvalue["weighting"].ToString()); 
        maxGainRateUp = (float)(float)jvalue["maxGainRateUp"]; 
        maxGainRateDown = (float)(float)jvalue["maxGainRateDown"]; 
        minGain = (float)(float)jvalue["minGain"]; 
    }

    /// <summary>
    /// Returns false for null. The cast throws InvalidCastException if the other object is a
    /// different class. Floats are compared with !=, so a NaN field is never equal even to itself,
    /// while 0.0 and -0.0 count as equal even though their wire bytes differ.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      } else {
        PerChannelAttrs a = (PerChannelAttrs)__otherObj;
        if (ambThreshold != a.ambThreshold) { return false;}
        if (rt60 != a.rt60) { return false;}
        if (ratio != a.ratio) { return false;}
        if (maxGain != a.maxGain) { return false;}
        if (responseTimeUp != a.responseTimeUp) { return false;}
        if (responseTimeDown != a.responseTimeDown) { return false;}
        if (bypass != a.bypass) { return false;}
        if (meterResponseTime != a.meterResponseTime) { return false;}
        if (clipThreshold != a.clipThreshold) { return false;}
        if (clipReleaseTime != a.clipReleaseTime) { return false;}
        if (noiseFloor != a.noiseFloor) { return false;}
        if (weighting != a.weighting) { return false;}
        if (maxGainRateUp != a.maxGainRateUp) { return false;}
        if (maxGainRateDown != a.maxGainRateDown) { return false;}
        if (minGain != a.minGain) { return false;}
      }
      return true;
    }
  } // end of struct class

} // end of namespace
