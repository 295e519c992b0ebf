/*
 * Defines a two-field per-channel setting, a bypass flag and a float shift amount. It converts
 * that setting to and from a length-prefixed big-endian byte layout and a JSON object. The
 * per-channel struct packs to a fixed 12 bytes and unpacks in the same field order, and it accepts
 * a struct that ends right after bypass. FrequencyShifterBlock only declares data: its block type,
 * four attribute entries keyed by id, and an empty service table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.FrequencyShifterInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Boolean bypass;
        private float frequencyShift;

        public PerChannelAttrs()
        {
            bypass = false;
            frequencyShift = 0.0F;
        }

        /// <summary>
        /// Bypass the frequency shift.
        /// </summary>
        public Boolean Bypass
        {
            get { return bypass; }
            set { bypass = value; }
        }

        /// <summary>
        /// Specify the amount of frequency shift to apply.
        /// </summary>
        public float FrequencyShift
        {
            get { return frequencyShift; }
            set { frequencyShift = value; }
        }


        #region BOA2 Implementation Artifacts

        /// <summary>
        /// A size prefix, a 4-byte bypass flag and a 4-byte float: 4 + 4 + 4 = 12.
        /// </summary>
        public int WireByteSize { get { return 12; } }

        public bool SizeIsConstant { get { return true; } }

        public System.Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return(this);
        }

        /// <summary>
        /// Decodes from index 0, using the array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __rcvIndex = 0;
            return(this.UnpackWireBytes(__wireBytes, ref __rcvIndex, __wireBytes.Length));
        }

        /// <summary>
        /// Reads the big-endian size prefix and rejects sizes of 4 or less or sizes past
        /// __indexLimit. It then fills bypass and frequencyShift while whole 4-byte slots remain; a
        /// size of 8 sets only bypass and still succeeds. On success __index advances by the
        /// declared size, skipping any extra bytes inside it.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex            = __index;
            int __structSize              = 0;
            bool __memberSerializeSuccess = false;      

    __memberSerializeSuccess      = __currentIndex + (int)4 <= __indexLimit;
    if(__memberSerializeSuccess) {
        __structSize =  (int)((uint)__wireBytes[__currentIndex] <<  24 | (uint)__wireBytes[__currentIndex + 1] <<  16 | (uint)__wireBytes[__currentIndex + 2] <<  8 | (uint)__wireBytes[__currentIndex + 3]);
        __currentIndex += (int)4;
        if (__structSize <= (int)4 || __index + __structSize > __indexLimit) { __memberSerializeSuccess = false; }
        else
        {
            __indexLimit = __index +__structSize;
            if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
            else {
                // True if any of the four bytes is nonzero.
                this.bypass                           = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex                        += (int)4;

                if (__currentIndex + (int)4 > __indexLimit) { __memberSerializeSuccess = __currentIndex == __indexLimit; }
                else {
                        {
                              // Flip endianness to match what the C# implementation expects
                              byte[] __valueBytes = new byte[4];
                              // On a little-endian host a shift of 1.0 arrives as 3F 80 00 00 and
                              // reaches BitConverter as 00 00 80 3F.
                              __valueBytes[0] = __wireBytes[__currentIndex + 3];
                              __valueBytes[1] = __wireBytes[__currentIndex + 2];
                              __valueBytes[2] = __wireBytes[__currentIndex + 1];
                              __valueBytes[3] = __wireBytes[__currentIndex + 0];

                              this.frequencyShift                   = BitConverter.ToSingle(__valueBytes, 0);
                              __currentIndex                        = __currentIndex + (int)4;
                          }


                }
            }
        }
    }
    // Only a successful decode moves the caller's index; fields read before a failure stay
    // changed.
    if(__memberSerializeSuccess) { __index = __index + __structSize; }
    return(__memberSerializeSuccess);
}

        public byte[] PackWireBytes()
        {
  int totalByteSize      = this.WireByteSize;
  byte[] destinationBytes = new byte[totalByteSize];
  int pkIndex            = 0;
  PackWireBytes(destinationBytes, ref pkIndex, totalByteSize);
  // Returns a new 12-byte array filled from index 0.
  return(destinationBytes);
}

        /// <summary>
        /// The destination must hold 12 free bytes from __index, and __index ends just past them.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
  PackWireBytes(__destination, ref __index, this.WireByteSize);
}

        /// <summary>
        /// Writes the prefix first, then bypass as three zeros and a 0 or 1, then the float's bytes
        /// last to first, mirroring the unpack order.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
 __destination[__index++] = (byte)((uint)__structSize >> 24);
 __destination[__index++] = (byte)((uint)__structSize >> 16);
 __destination[__index++] = (byte)((uint)__structSize >>  8);
 __destination[__index++] = (byte)(uint)__structSize;

  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = 0;
  __destination[__index++] = (byte)(this.bypass != false ? 1 : 0); 

{
	// Flip endianness as the C++ implementation expects
	byte[] __valueBytes      = BitConverter.GetBytes(this.frequencyShift);
	__destination[__index++] = __valueBytes[3];
	__destination[__index++] = __valueBytes[2];
	__destination[__index++] = __valueBytes[1];
	__destination[__index++] = __valueBytes[0];
}  
}

        public JsonNode ToJson()
        {
            return new JsonObject {
	{ "bypass", this.bypass },
	{ "frequencyShift", this.frequencyShift }
};
        }

        /// <summary>
        /// Expects the two keys that ToJson writes.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.bypass          = (Boolean)jvalue["bypass"];
            this.frequencyShift  = (float)jvalue["frequencyShift"];
        }

        /// <summary>
        /// Null gives false, another concrete type throws InvalidCastException, and a NaN shift
        /// never equals itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }

            var struct_otherObj = (PerChannelAttrs)__otherObj;

            if (this.bypass != struct_otherObj.bypass) { return false; }

            if (this.frequencyShift != struct_otherObj.frequencyShift) { return false; }


            return true;
        }
        #endregion
    }
}

namespace Welvitec.CmdPipe.BOA2.FrequencyShifterInterface {
  using ClassCode;

public class FrequencyShifterBlock : Block {
	public override DSPBlockType BlockType { get; } = DSPBlockType.FREQUENCY_SHIFTER;
	/// <summary>
	/// Each dictionary key repeats the id passed as the first AttributeInformation argument, so the
	/// two must be kept in step when adding an entry. The k_bypass and k_frequencyShift entries use
	/// the Bool and Float attribute types that match the per-channel fields.
	/// </summary>
	public override Dictionary<int, AttributeInformation> Attributes { get; } =
  new Dictionary<int, AttributeInformation>()
{
	{ 0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
	{ 0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
	{ 0x8002, new AttributeInformation(0x8002, "k_bypass", typeof(BoolAttribute), 1, true, true, false) },
	{ 0x8003, new AttributeInformation(0x8003, "k_frequencyShift", typeof(FloatAttribute), 1, true, true, false) }
};
	/// <summary>
	/// No services are declared, so this table is empty.
	/// </summary>
	public override Dictionary<int, ServiceInformation> Services { get; } =
  new Dictionary<int, ServiceInformation>()
{};
	}

}
