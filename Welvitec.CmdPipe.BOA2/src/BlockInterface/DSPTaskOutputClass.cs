/*
 * Holds an unsigned task channel index and a signed buffer id. It converts them to and from a
 * big-endian wire record and a JSON object. The wire record is a 4-byte total length that counts
 * itself, followed by each field as 4 bytes in declaration order. Both PackWireBytes overloads
 * feed the private writer, which must use the same field order UnpackWireBytes reads. Unpacking
 * accepts a shorter record that stops exactly after a whole field, and it skips any bytes past the
 * last known field.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BlockInterface.Enums;
using Welvitec.CmdPipe.BOA2.BlockInterface.Interfaces;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    /// <summary>
    /// Instances are mutable: UnpackWireBytes and FromJson overwrite fields in place, and
    /// ValueEquals compares content rather than references.
    /// </summary>
    public sealed class DSPTaskOutputClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
    private uint taskChanIndex;
    private int bufId;

    public DSPTaskOutputClass() 
        { 
            taskChanIndex = 0;
			
            bufId = 0;
			
        }

    public uint TaskChanIndex
        {
            get
            {
                return taskChanIndex;
            }
            set
            {
                taskChanIndex = value;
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
		

        /// <summary>
        /// 12 bytes is the 4-byte length prefix plus two 4-byte fields. PackWireBytes() allocates
        /// exactly this many and writes this value as the prefix.
        /// </summary>
        public int WireByteSize { get { return 12; } }

        public bool SizeIsConstant { get { return true; } }

    public System.Type ValueType() 
{ 
return typeof(DSPTaskOutputClass); 
}

    public object AsValue()
{
return this;
}

    /// <summary>
    /// Reads one record from offset 0, using the whole array as the limit. The advanced offset is
    /// discarded.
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
            // Fails before touching any field or __index if fewer than 4 bytes remain for the
            // prefix.
            bool success = index + 4 <= __indexLimit;
            if (success) {
				l = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
				// A prefix of 4 or less carries no field. A prefix with its top bit set becomes a
				// negative int and is rejected here as well. A record that would run past the
				// caller's limit also fails.
				if (l <= 4 || __index + l > __indexLimit) {
					success = false;
				} else {
					// From here on, the record's own length bounds every read, so bytes that
					// belong to a following record are never consumed.
					__indexLimit = __index + l;
					if (index + 4 > __indexLimit)
					{
						// Here l is 5 to 7, so the 1 to 3 leftover bytes cannot form a field and
						// success becomes false.
						success = index == __indexLimit;
					}
					else
					{
						
						// A first byte of 0x80 or more makes the shifted int negative, and the
						// cast to uint keeps its bit pattern, so 0x80000000 reads back as
						// 2147483648.
						taskChanIndex = (uint)(((uint)(__wireBytes[index++] << 24)) | ((uint)(__wireBytes[index++] << 16)) | ((uint)(__wireBytes[index++] << 8)) | __wireBytes[index++]);
						if (index + 4 > __indexLimit)
						{
							// With l = 8, index is 8 here, so the call succeeds and bufId keeps
							// its previous value. With l = 10, the 2 stray bytes make it fail.
							success = index == __indexLimit;
						}
						else
						{
							
							bufId = ((__wireBytes[index++] << 24) | (__wireBytes[index++] << 16) | (__wireBytes[index++] << 8) | __wireBytes[index++]);
						}
					}
				}
			}
            if (success) {
				// Advancing by l skips bytes past bufId, so l = 16 still parses. On failure
				// __index stays put, but taskChanIndex may already hold its new value.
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
    /// Writes the prefix and then each field, most significant byte first. The destination needs
    /// __structSize free bytes from __index.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(taskChanIndex >> 24);
            __destination[__index++] = (byte)(taskChanIndex >> 16);
            __destination[__index++] = (byte)(taskChanIndex >> 8);
            __destination[__index++] = (byte)taskChanIndex;
            __destination[__index++] = (byte)(bufId >> 24);
            __destination[__index++] = (byte)(bufId >> 16);
            __destination[__index++] = (byte)(bufId >> 8);
            __destination[__index++] = (byte)bufId;
		}

    public JsonNode ToJson()
{
return new JsonObject { {"taskChanIndex", taskChanIndex}, {"bufId", bufId} };
}

    public void FromJson(JsonNode jvalue)
{
taskChanIndex = (uint)jvalue["taskChanIndex"];
bufId = (int)jvalue["bufId"];
}

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            
            if (__otherObj == null)
            {
                return false;
            }
			// A different implementing type throws InvalidCastException here, since only null is
			// turned into false.
			DSPTaskOutputClass otherObj = (DSPTaskOutputClass)__otherObj;
			
			if (taskChanIndex != otherObj.taskChanIndex)
                  {
                      return false;
                  }
			if (bufId != otherObj.bufId)
                  {
                      return false;
                  }
            return true;
		}
		}
		}
