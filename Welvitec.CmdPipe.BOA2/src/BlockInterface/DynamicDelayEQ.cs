/*
 * Holds six 32-bit values, three signed and three unsigned, and converts them to and from the same
 * length-prefixed big-endian wire record and JSON object used by the other block interface
 * classes. Packing writes a 28-byte record whose first 4 bytes are its own length. Unpacking reads
 * fields in declaration order and stops early when the record's length runs out. ToJson and
 * FromJson use the same six camel-case keys, so renaming one side breaks round trips. ValueEquals
 * compares all six fields in that order.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BlockInterface.Enums;
using Welvitec.CmdPipe.BOA2.BlockInterface.Interfaces;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    /// <summary>
    /// An unpack or FromJson call can update only some fields, so reusing one instance for several
    /// records can mix values from different records.
    /// </summary>
    public sealed class DynamicDelayEQ : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
    private int delayEqGroup;
    /// <summary>
    /// The three unsigned fields go on the wire with the same 4-byte layout as the signed ones.
    /// Only the JSON number and the comparison treat them as uint.
    /// </summary>
    private uint dynamicDelayDeviceId;
    private uint dynamicDelayClassCode;
    private uint dynamicDelayInstance;
    private int staticEqTimestamp;
    private int island;

    public DynamicDelayEQ() 
        { 
            delayEqGroup = 0;
			
            dynamicDelayDeviceId = 0;
			
            dynamicDelayClassCode = 0;
			
            dynamicDelayInstance = 0;
			
            staticEqTimestamp = 0;
			
            island = 0;
			
        }

    public int DelayEqGroup
        {
            get
            {
                return delayEqGroup;
            }
            set
            {
                delayEqGroup = value;
            }
        }
		

    public uint DynamicDelayDeviceId
        {
            get
            {
                return dynamicDelayDeviceId;
            }
            set
            {
                dynamicDelayDeviceId = value;
            }
        }
		

    public uint DynamicDelayClassCode
        {
            get
            {
                return dynamicDelayClassCode;
            }
            set
            {
                dynamicDelayClassCode = value;
            }
        }
		

    public uint DynamicDelayInstance
        {
            get
            {
                return dynamicDelayInstance;
            }
            set
            {
                dynamicDelayInstance = value;
            }
        }
		

    public int StaticEqTimestamp
        {
            get
            {
                return staticEqTimestamp;
            }
            set
            {
                staticEqTimestamp = value;
            }
        }
		

    public int Island
        {
            get
            {
                return island;
            }
            set
            {
                island = value;
            }
        }
		

        /// <summary>
        /// 28 = 4-byte length prefix + 6 fields × 4 bytes. This constant sizes the array in
        /// PackWireBytes() and becomes the packed prefix, so it must track the number of packed
        /// fields.
        /// </summary>
        public int WireByteSize { get { return 28; } }

        public bool SizeIsConstant { get { return true; } }

    public System.Type ValueType() 
{ 
return typeof(DynamicDelayEQ); 
}

    public object AsValue()
{
return this;
}

    /// <summary>
    /// Parses from offset 0 and bounds the read by the array length. The caller never learns how
    /// many bytes the record used.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            
            int index = __index;
            int l = 0;
            // At least 4 bytes must remain to hold the length prefix. Otherwise nothing is read
            // and __index is left unchanged.
            bool success = index + 4 <= __indexLimit;
            if (success) {
				l = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
				// The prefix includes itself, so values 4 and under carry no field. A prefix whose
				// top byte is 0x80 or more reads as a negative int and falls into this same
				// rejection. The record must also fit inside __indexLimit; for example, l = 28
				// with only 24 bytes available fails here.
				if (l <= 4 || __index + l > __indexLimit) {
					success = false;
				} else {
					// Narrowing the limit to the end of this record keeps the nested field reads
					// from running into the next record in the buffer.
					__indexLimit = __index + l;
					if (index + 4 > __indexLimit)
					{
						// Reached only for l from 5 to 7. Index is then 4 bytes past the start,
						// which never equals the limit, so the record is rejected.
						success = index == __indexLimit;
					}
					else
					{
						delayEqGroup = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
						if (index + 4 > __indexLimit)
						{
							// A record of l = 8 succeeds here after reading only delayEqGroup. The
							// other five fields keep whatever values they held before the call.
							success = index == __indexLimit;
						}
						else
						{
							
							// Each shifted byte is an int, and the casts to uint keep the bit
							// pattern. Bytes 0xFF 0xFF 0xFF 0xFF read as 4294967295.
							dynamicDelayDeviceId = (uint)(((uint)(__wireBytes[index++] << 24)) | ((uint)(__wireBytes[index++] << 16)) | ((uint)(__wireBytes[index++] << 8)) | __wireBytes[index++]);
							if (index + 4 > __indexLimit)
							{
								success = index == __indexLimit;
							}
							else
							{
								
								dynamicDelayClassCode = (uint)(((uint)(__wireBytes[index++] << 24)) | ((uint)(__wireBytes[index++] << 16)) | ((uint)(__wireBytes[index++] << 8)) | __wireBytes[index++]);
								if (index + 4 > __indexLimit)
								{
									// With l = 16, index is 16 here after delayEqGroup,
									// dynamicDelayDeviceId and dynamicDelayClassCode. The call
									// then succeeds and leaves the last three fields untouched.
									success = index == __indexLimit;
								}
								else
								{
									
									dynamicDelayInstance = (uint)(((uint)(__wireBytes[index++] << 24)) | ((uint)(__wireBytes[index++] << 16)) | ((uint)(__wireBytes[index++] << 8)) | __wireBytes[index++]);
									if (index + 4 > __indexLimit)
									{
										// A length such as l = 22 fails here: 2 bytes remain after
										// dynamicDelayInstance, and 2 bytes cannot form a field.
										success = index == __indexLimit;
									}
									else
									{
										
										staticEqTimestamp = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
										if (index + 4 > __indexLimit)
										{
											success = index == __indexLimit;
										}
										else
										{
											
											// island is the last known field. A longer record, for
											// example l = 32, parses all six fields and skips the
											// extra 4 bytes through the advance below.
											island = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
										}
									}
								}
							}
						}
					}
				}
			}
            // Moving __index by the declared length l, not by the bytes actually read, keeps the
            // caller aligned with the next record. On failure __index is not moved, though fields
            // assigned before the failing check keep their new values.
            if (success) {
				__index = __index + l;
			}
            return success;
		}

    public byte[] PackWireBytes()
{
int l = WireByteSize;
byte[] wireBytes = new byte[l];
int index = 0;
PackWireBytes(wireBytes, ref index, l);
return wireBytes;
}

    public void PackWireBytes(byte[] __destination, ref int __index)
        {
            
            PackWireBytes(__destination, ref __index, WireByteSize);
		}

    /// <summary>
    /// Writes 28 bytes in the order UnpackWireBytes reads them, high byte first. __destination must
    /// have room from __index, and __index ends 28 bytes further on.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(delayEqGroup >> 24);
            __destination[__index++] = (byte)(delayEqGroup >> 16);
            __destination[__index++] = (byte)(delayEqGroup >> 8);
            __destination[__index++] = (byte)delayEqGroup;
            __destination[__index++] = (byte)(dynamicDelayDeviceId >> 24);
            __destination[__index++] = (byte)(dynamicDelayDeviceId >> 16);
            __destination[__index++] = (byte)(dynamicDelayDeviceId >> 8);
            __destination[__index++] = (byte)dynamicDelayDeviceId;
            __destination[__index++] = (byte)(dynamicDelayClassCode >> 24);
            __destination[__index++] = (byte)(dynamicDelayClassCode >> 16);
            __destination[__index++] = (byte)(dynamicDelayClassCode >> 8);
            __destination[__index++] = (byte)dynamicDelayClassCode;
            __destination[__index++] = (byte)(dynamicDelayInstance >> 24);
            __destination[__index++] = (byte)(dynamicDelayInstance >> 16);
            __destination[__index++] = (byte)(dynamicDelayInstance >> 8);
            __destination[__index++] = (byte)dynamicDelayInstance;
            __destination[__index++] = (byte)(staticEqTimestamp >> 24);
            __destination[__index++] = (byte)(staticEqTimestamp >> 16);
            __destination[__index++] = (byte)(staticEqTimestamp >> 8);
            __destination[__index++] = (byte)staticEqTimestamp;
            __destination[__index++] = (byte)(island >> 24);
            __destination[__index++] = (byte)(island >> 16);
            __destination[__index++] = (byte)(island >> 8);
            __destination[__index++] = (byte)island;
		}

    public JsonNode ToJson()
{
// The unsigned fields become JSON numbers up to 4294967295, so a reader expecting signed 32-bit
// values may overflow on large ids.
return new JsonObject { {"delayEqGroup", delayEqGroup}, {"dynamicDelayDeviceId", dynamicDelayDeviceId}, {"dynamicDelayClassCode", dynamicDelayClassCode}, {"dynamicDelayInstance", dynamicDelayInstance}, {"staticEqTimestamp", staticEqTimestamp}, {"island", island} };
}

    public void FromJson(JsonNode jvalue)
{
// Every key must be present and hold a number of the matching type. Each assignment happens in
// order, so a failing conversion leaves the earlier fields already changed.
delayEqGroup = (int)jvalue["delayEqGroup"];
dynamicDelayDeviceId = (uint)jvalue["dynamicDelayDeviceId"];
dynamicDelayClassCode = (uint)jvalue["dynamicDelayClassCode"];
dynamicDelayInstance = (uint)jvalue["dynamicDelayInstance"];
staticEqTimestamp = (int)jvalue["staticEqTimestamp"];
island = (int)jvalue["island"];
}

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            
            if (__otherObj == null)
            {
                return false;
            }
			// Only null is handled. An argument of another implementing type throws
			// InvalidCastException at this cast.
			DynamicDelayEQ otherObj = (DynamicDelayEQ)__otherObj;
			
			// Fields are compared in declaration order, and the first mismatch returns false.
			// Equality therefore requires all six fields to match.
			if (delayEqGroup != otherObj.delayEqGroup)
                  {
                      return false;
                  }
			if (dynamicDelayDeviceId != otherObj.dynamicDelayDeviceId)
                  {
                      return false;
                  }
			if (dynamicDelayClassCode != otherObj.dynamicDelayClassCode)
                  {
                      return false;
                  }
			if (dynamicDelayInstance != otherObj.dynamicDelayInstance)
                  {
                      return false;
                  }
			if (staticEqTimestamp != otherObj.staticEqTimestamp)
                  {
                      return false;
                  }
			if (island != otherObj.island)
                  {
                      return false;
                  }
            return true;
		}
		}
		}
