/*
 * Holds six signed 32-bit indices and ids plus two enum fields, and converts them to and from a
 * length-prefixed big-endian wire record and a JSON object. On the wire, each enum travels as its
 * underlying int in 4 bytes, just like the index fields. In JSON, the enums are written by name
 * and parsed back by name. Packing always emits a 36-byte record, while unpacking accepts any
 * length that ends on a field boundary. Fields missing from a short record keep their earlier
 * values. ValueEquals compares all eight fields in declaration order.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BlockInterface.Enums;
using Welvitec.CmdPipe.BOA2.BlockInterface.Interfaces;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    /// <summary>
    /// Because a short record can leave trailing fields untouched, an instance reused across unpack
    /// calls can carry format or type from an earlier record.
    /// </summary>
    public sealed class FixedIOChanClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
    private int blockChanIndex;
    private int ioCardIndex;
    private int ioRelIndex;
    private int dspCardIndex;
    private int dspRelIndex;
    private int bufId;
    private BufferDataFormatType format;
    private FixedIOChanType type;

    public FixedIOChanClass() 
        { 
            blockChanIndex = 0;
			
            ioCardIndex = 0;
			
            ioRelIndex = 0;
			
            dspCardIndex = 0;
			
            dspRelIndex = 0;
			
            bufId = 0;
			
            // Both enums start at their INVALID_ members, so a freshly constructed object unpacked
            // from a short record reports those values for any field the record lacked.
            format = BufferDataFormatType.INVALID_BUFFERDATAFORMATTYPE;
			
            type = FixedIOChanType.INVALID_FIXEDIOCHANTYPE;
			
        }

    public int BlockChanIndex
        {
            get
            {
                return blockChanIndex;
            }
            set
            {
                blockChanIndex = value;
            }
        }
		

    public int IoCardIndex
        {
            get
            {
                return ioCardIndex;
            }
            set
            {
                ioCardIndex = value;
            }
        }
		

    public int IoRelIndex
        {
            get
            {
                return ioRelIndex;
            }
            set
            {
                ioRelIndex = value;
            }
        }
		

    public int DspCardIndex
        {
            get
            {
                return dspCardIndex;
            }
            set
            {
                dspCardIndex = value;
            }
        }
		

    public int DspRelIndex
        {
            get
            {
                return dspRelIndex;
            }
            set
            {
                dspRelIndex = value;
            }
        }
		

    public int BufId
        {
            get
            {
                return bufId;
            }
            set
            {
                bufId = value;
            }
        }
		

    public BufferDataFormatType Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }
		

    public FixedIOChanType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
		

        /// <summary>
        /// 36 = 4-byte length prefix + 8 fields × 4 bytes, counting the two enums as 4 bytes each.
        /// PackWireBytes() allocates exactly this many bytes and writes 36 as the prefix.
        /// </summary>
        public int WireByteSize { get { return 36; } }

        public bool SizeIsConstant { get { return true; } }

    public System.Type ValueType() 
{ 
return typeof(FixedIOChanClass); 
}

    public object AsValue()
{
return this;
}

    /// <summary>
    /// Parses from offset 0 and uses the array length as the limit. How far the record reached is
    /// not returned.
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
            // If fewer than 4 bytes remain, the method returns false at once without touching
            // __index or any field.
            bool success = index + 4 <= __indexLimit;
            if (success) {
				l = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
				// The prefix counts its own 4 bytes, so 4 or less holds no field. A prefix with
				// the top bit set reads as negative and is also rejected. A record longer than the
				// space left before __indexLimit fails too.
				if (l <= 4 || __index + l > __indexLimit) {
					success = false;
				} else {
					// Every later check uses this narrowed limit, so reads stay within this record
					// even when the buffer holds more data.
					__indexLimit = __index + l;
					if (index + 4 > __indexLimit)
					{
						// This branch sees only l from 5 to 7. Index equals start + 4 and cannot
						// equal the limit, so success becomes false.
						success = index == __indexLimit;
					}
					else
					{
						blockChanIndex = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
						if (index + 4 > __indexLimit)
						{
							success = index == __indexLimit;
						}
						else
						{
							
							ioCardIndex = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
							if (index + 4 > __indexLimit)
							{
								// With l = 12, index is 12 here after blockChanIndex and
								// ioCardIndex. The call succeeds, and ioRelIndex through type are
								// left unchanged.
								success = index == __indexLimit;
							}
							else
							{
								
								ioRelIndex = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
								if (index + 4 > __indexLimit)
								{
									success = index == __indexLimit;
								}
								else
								{
									
									dspCardIndex = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
									if (index + 4 > __indexLimit)
									{
										success = index == __indexLimit;
									}
									else
									{
										
										dspRelIndex = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
										if (index + 4 > __indexLimit)
										{
											success = index == __indexLimit;
										}
										else
										{
											
											bufId = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
											if (index + 4 > __indexLimit)
											{
												// A 28-byte record ends here after bufId and
												// succeeds. On a fresh object, format and type then
												// stay at their INVALID_ defaults.
												success = index == __indexLimit;
											}
											else
											{
												
												// The cast accepts any int, including values that
												// match no named member. Such a value is stored as
												// is and later packs back to the same bytes.
												format = (BufferDataFormatType)((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
												if (index + 4 > __indexLimit)
												{
													// With l = 30, index is 32 after format. Two bytes
													// remain, which do not equal the limit, so the call
													// fails even though seven fields are already set.
													success = index == __indexLimit;
												}
												else
												{
													
													// type is the last known field. For l = 40, all
													// eight fields are read and the 4 trailing bytes are
													// skipped.
													type = (FixedIOChanType)((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
            if (success) {
				// The advance uses the declared length l, which keeps a caller parsing consecutive
				// records in step even when a record is shorter or longer than 36 bytes. On
				// failure __index does not move.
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
    /// Writes the 36 bytes high byte first, in the same field order UnpackWireBytes expects. The
    /// destination must hold 36 bytes from __index.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(blockChanIndex >> 24);
            __destination[__index++] = (byte)(blockChanIndex >> 16);
            __destination[__index++] = (byte)(blockChanIndex >> 8);
            __destination[__index++] = (byte)blockChanIndex;
            __destination[__index++] = (byte)(ioCardIndex >> 24);
            __destination[__index++] = (byte)(ioCardIndex >> 16);
            __destination[__index++] = (byte)(ioCardIndex >> 8);
            __destination[__index++] = (byte)ioCardIndex;
            __destination[__index++] = (byte)(ioRelIndex >> 24);
            __destination[__index++] = (byte)(ioRelIndex >> 16);
            __destination[__index++] = (byte)(ioRelIndex >> 8);
            __destination[__index++] = (byte)ioRelIndex;
            __destination[__index++] = (byte)(dspCardIndex >> 24);
            __destination[__index++] = (byte)(dspCardIndex >> 16);
            __destination[__index++] = (byte)(dspCardIndex >> 8);
            __destination[__index++] = (byte)dspCardIndex;
            __destination[__index++] = (byte)(dspRelIndex >> 24);
            __destination[__index++] = (byte)(dspRelIndex >> 16);
            __destination[__index++] = (byte)(dspRelIndex >> 8);
            __destination[__index++] = (byte)dspRelIndex;
            __destination[__index++] = (byte)(bufId >> 24);
            __destination[__index++] = (byte)(bufId >> 16);
            __destination[__index++] = (byte)(bufId >> 8);
            __destination[__index++] = (byte)bufId;
            // The enum goes through its int value so that shifting works. A negative underlying
            // value keeps its two's-complement bytes and unpacks to the same value.
            __destination[__index++] = (byte)((int)(format) >> 24);
            __destination[__index++] = (byte)((int)(format) >> 16);
            __destination[__index++] = (byte)((int)(format) >> 8);
            __destination[__index++] = (byte)((int)(format));
            __destination[__index++] = (byte)((int)(type) >> 24);
            __destination[__index++] = (byte)((int)(type) >> 16);
            __destination[__index++] = (byte)((int)(type) >> 8);
            __destination[__index++] = (byte)((int)(type));
		}

    public JsonNode ToJson()
{
// The enums are written with ToString, so a named member gives its name, while an unnamed value
// gives its digits as a string.
return new JsonObject { {"blockChanIndex", blockChanIndex}, {"ioCardIndex", ioCardIndex}, {"ioRelIndex", ioRelIndex}, {"dspCardIndex", dspCardIndex}, {"dspRelIndex", dspRelIndex}, {"bufId", bufId}, {"format", format.ToString()}, {"type", type.ToString()} };
}

    public void FromJson(JsonNode jvalue)
{
// Each key must exist and hold a number. Assignments run in order, so a conversion failure partway
// through leaves the earlier fields updated.
blockChanIndex = (int)jvalue["blockChanIndex"];
ioCardIndex = (int)jvalue["ioCardIndex"];
ioRelIndex = (int)jvalue["ioRelIndex"];
dspCardIndex = (int)jvalue["dspCardIndex"];
dspRelIndex = (int)jvalue["dspRelIndex"];
bufId = (int)jvalue["bufId"];
// Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name. It also
// accepts a digit string, so an unnamed value produced by ToJson parses back to the same number.
format = (BufferDataFormatType)Enum.Parse(typeof(BufferDataFormatType), jvalue["format"].ToString());
type = (FixedIOChanType)Enum.Parse(typeof(FixedIOChanType), jvalue["type"].ToString());
}

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            
            if (__otherObj == null)
            {
                return false;
            }
			// Only null returns false. Any other implementing type throws InvalidCastException at
			// this cast.
			FixedIOChanClass otherObj = (FixedIOChanClass)__otherObj;
			
			if (blockChanIndex != otherObj.blockChanIndex)
                  {
                      return false;
                  }
			if (ioCardIndex != otherObj.ioCardIndex)
                  {
                      return false;
                  }
			if (ioRelIndex != otherObj.ioRelIndex)
                  {
                      return false;
                  }
			if (dspCardIndex != otherObj.dspCardIndex)
                  {
                      return false;
                  }
			if (dspRelIndex != otherObj.dspRelIndex)
                  {
                      return false;
                  }
			if (bufId != otherObj.bufId)
                  {
                      return false;
                  }
			// Enum fields compare by underlying value, so two unnamed values are equal when their
			// ints match.
			if (format != otherObj.format)
                  {
                      return false;
                  }
			if (type != otherObj.type)
                  {
                      return false;
                  }
            return true;
		}
		}
		}
