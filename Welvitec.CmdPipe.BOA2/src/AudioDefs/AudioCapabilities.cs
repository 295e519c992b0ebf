/*
 * Holds a channel limit and a speaker configuration value, and converts them between a fixed-size
 * big-endian wire form, JSON and value comparison. The wire form is a 4-byte size prefix, the
 * 2-byte channel count and the 4-byte speaker value. It is packed through the same chain of public
 * and private overloads as the other wire structs.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioDefs
{
	public sealed class AudioCapabilities : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private UInt16 maxNumChannels;
		public UInt16 MaxNumChannels
		{
			get { return  maxNumChannels; }
			set { maxNumChannels = value; }
		}

		private UInt32 speakerConfiguration;
		public UInt32 SpeakerConfiguration
		{
			get { return  speakerConfiguration; }
			set { speakerConfiguration = value; }
		}

		public AudioCapabilities()
		{
			maxNumChannels = 0;
			speakerConfiguration = 0;
		}

		public Int32 WireByteSize
		{
			// The 10 is the 4-byte size prefix, the 2-byte maxNumChannels and the 4-byte
			// speakerConfiguration. Example: 8 channels with speaker value 63 pack as 00 00 00 0A
			// 00 08 00 00 00 3F.
			get { return 10; }
		}

		public bool SizeIsConstant
		{
			get { return true; }
		}

		public Type ValueType() 
		{
			return typeof(AudioCapabilities);
		}
		
		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			Int32 __structSize = 0;
			bool __parse = true;

			if (__currentIndex + 4 > __indexLimit) __parse = false;
			if (__parse)
			{
				__structSize = ((Int32)__wireBytes[__currentIndex++] << 24) | ((Int32)__wireBytes[__currentIndex++] << 16) | ((Int32)__wireBytes[__currentIndex++] << 8) | (Int32)__wireBytes[__currentIndex++];
				// A declared size of 4 or less, or one beyond the caller's limit, fails. A larger
				// size is accepted, and its extra bytes are skipped when __index advances.
				if (__structSize <= 4 || __index + __structSize > __indexLimit) __parse = false;
				if (__parse)
				{
					__indexLimit = __index + __structSize;

					// A size of 6 yields maxNumChannels and succeeds with speakerConfiguration
					// unchanged. A size of 5 leaves one stray byte here and fails.
					if (__currentIndex + 2 > __indexLimit) __parse = __currentIndex == __indexLimit;
					else
					{
						// Both integers are read most significant byte first, matching the shifts
						// in PackWireBytes.
						maxNumChannels = (UInt16)(((UInt16)__wireBytes[__currentIndex++] << 8) | (UInt16)__wireBytes[__currentIndex++]);
						if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
						else
						{
							speakerConfiguration = (UInt32)__wireBytes[__currentIndex++] << 24 | (UInt32)__wireBytes[__currentIndex++] << 16 | (UInt32)__wireBytes[__currentIndex++] << 8 | (UInt32)__wireBytes[__currentIndex++];
						}
					}
				}
			}
			// On failure __index is unchanged, but maxNumChannels may already hold a new value.
			if (__parse) { __index = __index + __structSize; }
			return __parse;
		}

		public byte[] PackWireBytes()
		{
			
			int __size = this.WireByteSize;
			
			byte[] __bytes = new byte[__size];
			
			int __index  = 0;
			
			this.PackWireBytes(__bytes, ref __index, __size);
			
			return __bytes;
			
		}
		
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
		
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			__destination[__index++] = (byte)(maxNumChannels >> 8);
			__destination[__index++] = (byte)(maxNumChannels);
			__destination[__index++] = (byte)(speakerConfiguration >> 24);
			__destination[__index++] = (byte)(speakerConfiguration >> 16);
			__destination[__index++] = (byte)(speakerConfiguration >> 8);
			__destination[__index++] = (byte)speakerConfiguration;
		}
		
		public JsonNode ToJson()
		{
			JsonObject jvalue = new JsonObject ();
			jvalue ["maxNumChannels"] = maxNumChannels;
			jvalue ["speakerConfiguration"] = speakerConfiguration;

			return jvalue;
		}
		
		public void FromJson(JsonNode jvalue)
		{
			maxNumChannels = (UInt16)jvalue ["maxNumChannels"];
			speakerConfiguration = (UInt32)jvalue ["speakerConfiguration"];
		}
		
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			// A non-AudioCapabilities argument makes the cast throw instead of returning false.
			AudioCapabilities __castVal = (AudioCapabilities)__otherObj;
			if (this.maxNumChannels != __castVal.maxNumChannels) return false;
			if (this.speakerConfiguration != __castVal.speakerConfiguration) return false;	
			return true;
		}
	}
}
