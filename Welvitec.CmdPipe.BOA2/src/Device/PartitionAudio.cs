/*
 * Pairs an integer partition identifier with a ReqAudioState value, and converts them to and from
 * a fixed 12-byte big-endian wire record and JSON. On the wire they follow a 4-byte total size as
 * the identifier and the enum's underlying integer, each 4 bytes. In JSON the enum is written by
 * name instead of by number. A new instance starts at 0 and INVALID_REQAUDIOSTATE.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
	public sealed class PartitionAudio : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		// Constructor - Set default values.
		public PartitionAudio()
		{
			partID = 0;
			audioState = ReqAudioState.INVALID_REQAUDIOSTATE;
		}

		// Member variables (externally read-writeable)
		public int PartID
		{
			get
			{
				return partID;
			}
			set
			{
				partID = value;
			}
		}
		public ReqAudioState AudioState
		{
			get
			{
				return audioState;
			}
			set
			{
				audioState = value;
			}
		}

		// Packing interface
		public int WireByteSize
		{
			get
			{
				// 4 for the size header plus 4 for each of the two fields, so the header always
				// reads 0x0000000C.
				return 4 + (4 + 4);
			}
		}
		public bool SizeIsConstant
		{
			get
			{
				return true;
			}
		}
		public Type ValueType()
		{
			return (typeof(PartitionAudio));
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}
		/// <summary>
		/// The declared size must exceed 4 and fit within the limit. A record may stop after either
		/// whole field, leaving the other as it was, and on success __index moves by the declared
		/// size.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = index + 4 <= __indexLimit;
			if (index + 4 <= __indexLimit)
			{
				__structSize = (int)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
				index += 4;
				if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
				{
					__success = false;
				}
				else
				{
					__indexLimit = __index + __structSize;
					do
					{
						if (index + 4 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.partID = (int)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
						index += 4;
						if (index + 4 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						// Any 32-bit value is cast to the enum without checking that it names a
						// defined member.
						this.audioState = (ReqAudioState)(int)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
						index += 4;
						break;
					} while (__success);
				}
			}
			if (__success) __index += __structSize;
			return __success;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __sizedWireBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__sizedWireBytes, ref __index, __structSize);
			return __sizedWireBytes;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize >> 0);
			
			__destination[__index++] = (byte)(this.partID >> 24);
			__destination[__index++] = (byte)(this.partID >> 16);
			__destination[__index++] = (byte)(this.partID >> 8);
			__destination[__index++] = (byte)(this.partID >> 0);
			// The enum is written through its int value, most significant byte first.
			__destination[__index++] = (byte)((int)this.audioState >> 24);
			__destination[__index++] = (byte)((int)this.audioState >> 16);
			__destination[__index++] = (byte)((int)this.audioState >> 8);
			__destination[__index++] = (byte)((int)this.audioState >> 0);
		}

		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["partID"] = this.partID,
				["audioState"] = this.audioState.ToString(),
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			partID = (int)jvalue["partID"];
			// Enum.Parse turns the name written by ToJson back into the member, and also accepts
			// the numeric text that ToString gives for undefined values.
			audioState = (ReqAudioState)Enum.Parse(typeof(ReqAudioState), jvalue["audioState"].ToString());
		}

		/// <summary>
		/// Compares the identifier and the state; the cast throws for another type.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;

			PartitionAudio __otherVal = (PartitionAudio)__otherObj;
			if (partID != __otherVal.partID) return false;
			if (audioState != __otherVal.audioState) return false;
			return true;
		}

		// Member variables
		private int partID;
		private ReqAudioState audioState;
	}
}
