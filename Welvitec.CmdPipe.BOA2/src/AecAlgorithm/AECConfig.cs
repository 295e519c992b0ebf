/*
 * Holds eight float settings and one NoiseRedMethod value, and converts them to and from two
 * forms: a length-prefixed big-endian wire record and a JSON object. Packing writes a 4-byte size
 * and then each field in declaration order. Unpacking reads the fields in that same order and
 * never reads past the declared size. It also accepts a record that ends exactly on a field
 * boundary, and fields past that point keep their previous values. The JSON form uses each field's
 * name as its key and stores the enum by name, and ValueEquals compares all nine fields.
 */
using System;
using System.Text;

using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.AecAlgorithmCommon;

namespace Welvitec.CmdPipe.BOA2.AecAlgorithm
{
	public sealed class AECConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The order of these fields matches the wire order used by both PackWireBytes and
		/// UnpackWireBytes. Adding a field means updating both of them, WireByteSize, ToJson,
		/// FromJson and ValueEquals.
		/// </summary>
		private float termCplLossSt;
		private float termCplLossDt;
		private float noiseRedGainMin;
		private float noiseRedNoiseOffset;
		private NoiseRedMethod noiseReductionMethod;
		private float noiseMax;
		private float noiseMin;
		private float nonLinearProcHiding;
		private float doubleTalkEnergyThresh;
	
		/// <summary>
		/// These defaults stay in place for any field that a shortened wire record leaves out when
		/// unpacking into a new instance.
		/// </summary>
		public AECConfig()
		{
			termCplLossSt = 0f;
			termCplLossDt = 0f;
			noiseRedGainMin = 0f;
			noiseRedNoiseOffset = 0f;
			noiseReductionMethod = NoiseRedMethod.INVALID_NOISEREDMETHOD;
			noiseMax = 0f;
			noiseMin = 0f;
			nonLinearProcHiding = 0f;
			doubleTalkEnergyThresh = 0f;
		}

		public float TermCplLossSt
		{
			get { return termCplLossSt; }
			set { termCplLossSt = value; }
		}
	

		public float TermCplLossDt
		{
			get { return termCplLossDt; }
			set { termCplLossDt = value; }
		}
	

		public float NoiseRedGainMin
		{
			get { return noiseRedGainMin; }
			set { noiseRedGainMin = value; }
		}
	

		public float NoiseRedNoiseOffset
		{
			get { return noiseRedNoiseOffset; }
			set { noiseRedNoiseOffset = value; }
		}
	

		public NoiseRedMethod NoiseReductionMethod
		{
			get { return noiseReductionMethod; }
			set { noiseReductionMethod = value; }
		}
	

		public float NoiseMax
		{
			get { return noiseMax; }
			set { noiseMax = value; }
		}
	

		public float NoiseMin
		{
			get { return noiseMin; }
			set { noiseMin = value; }
		}
	

		public float NonLinearProcHiding
		{
			get { return nonLinearProcHiding; }
			set { nonLinearProcHiding = value; }
		}
	

		public float DoubleTalkEnergyThresh
		{
			get { return doubleTalkEnergyThresh; }
			set { doubleTalkEnergyThresh = value; }
		}


		/// <summary>
		/// The record is 40 bytes: a 4-byte size prefix plus nine 4-byte fields. PackWireBytes
		/// writes this value as the prefix, so every packed record declares 40.
		/// </summary>
		public int WireByteSize { get { return 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4; } }
		public bool SizeIsConstant { get { return true; } }
		

		public Type ValueType()
		{
			return typeof(AECConfig);
		}
		
       		/// <summary>
       		/// Returns this same instance, so changes made through the returned object affect this
       		/// one.
       		/// </summary>
       		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Treats the whole array as one record starting at offset 0. Any bytes beyond the declared
		/// size are ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
		    var __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// On success, moves the caller's index past the whole declared record rather than just the
		/// fields that were read, so trailing unknown bytes are skipped. On failure, the index is
		/// left unchanged.
		/// </summary>
		private static bool CompleteUnpack(bool __ok, ref int __index, int __structSize)
		{
			if (__ok)
				__index = __index + __structSize;
			return __ok;
		}

		/// <summary>
		/// Returns false without touching __index if fewer than 4 bytes remain for the prefix, or
		/// if the declared size is invalid. Otherwise it reads fields until the record's end and
		/// then advances __index by the declared size.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int bIndex = __index;
			int structSize = 0;

			if ((bIndex + 4 <= __indexLimit))
			{
				// The size is read big-endian. A first byte of 0x80 or more gives a negative int,
				// which the next check rejects.
				structSize = (__wireBytes[bIndex]<<24) | (__wireBytes[bIndex+1]<<16) | (__wireBytes[bIndex+2]<<8) | __wireBytes[bIndex+3];
				bIndex += 4;

				// The size must be larger than the prefix alone and must fit inside the limit. For
				// example, with index 0 and limit 40, a declared size of 48 fails.
				if ((structSize <= 4) || (__index + structSize > __indexLimit))
					return false;
				// Narrows the limit to this record's end, so field reads stop there even when more
				// data follows in the array.
				__indexLimit = __index + structSize;

				// Each field check works the same way: if the record ends exactly here the unpack
				// succeeds, and if 1 to 3 stray bytes remain it fails. With a declared size of 8,
				// only termCplLossSt is read, bIndex reaches 8, which equals the limit, and
				// __index advances by 8. With a size of 10, bIndex 8 is below the limit 10, so the
				// call returns false.
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				// Reverses the big-endian wire bytes into little-endian order, which is the order
				// BitConverter.ToSingle reads on a little-endian host.
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				termCplLossSt = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				termCplLossDt = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				noiseRedGainMin = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				noiseRedNoiseOffset = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				// The enum is read as a big-endian int and cast with no range check, so an unknown
				// number arrives as an undefined NoiseRedMethod value.
				noiseReductionMethod = (NoiseRedMethod)((__wireBytes[bIndex]<<24) | (__wireBytes[bIndex+1]<<16) | (__wireBytes[bIndex+2]<<8) | __wireBytes[bIndex+3]);
				bIndex += 4;
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				noiseMax = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				noiseMin = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				nonLinearProcHiding = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				if (!((bIndex + 4 <= __indexLimit)))
					return CompleteUnpack(bIndex == __indexLimit, ref __index, structSize);
				{
				byte[] bltLE = new byte[4];
				bltLE[0] = __wireBytes[bIndex+3];
				bltLE[1] = __wireBytes[bIndex+2];
				bltLE[2] = __wireBytes[bIndex+1];
				bltLE[3] = __wireBytes[bIndex+0];
				doubleTalkEnergyThresh = System.BitConverter.ToSingle(bltLE, 0);
				bIndex += 4;
				}
			
				// Every field was present, so the index advances by the declared size, which may
				// be more than 40; any extra bytes are skipped.
				__index = __index + structSize;
				return true;
			}
			// Reached when fewer than 4 bytes are available for the size prefix.
			return false;
		}
		
		/// <summary>
		/// Allocates exactly WireByteSize bytes and fills them from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			var __size = WireByteSize;
			var __wireFormat = new byte[__size];
			var dummyIndex = 0;
			PackWireBytes(__wireFormat, ref dummyIndex, __size);
			return __wireFormat;
		}
		
		/// <summary>
		/// The caller's array must have 40 free bytes starting at __index, and __index ends up 40
		/// further on. A shorter array throws IndexOutOfRangeException partway through the write.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// Writes the most significant byte first, matching the shift sequence that
			// UnpackWireBytes uses to read the prefix back.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			Byte[] tempFFArray0001 = BitConverter.GetBytes(termCplLossSt);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0001[3];
			__destination[__index++] = tempFFArray0001[2];
			__destination[__index++] = tempFFArray0001[1];
			__destination[__index++] = tempFFArray0001[0];
			
			Byte[] tempFFArray0002 = BitConverter.GetBytes(termCplLossDt);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0002[3];
			__destination[__index++] = tempFFArray0002[2];
			__destination[__index++] = tempFFArray0002[1];
			__destination[__index++] = tempFFArray0002[0];
			
			Byte[] tempFFArray0003 = BitConverter.GetBytes(noiseRedGainMin);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0003[3];
			__destination[__index++] = tempFFArray0003[2];
			__destination[__index++] = tempFFArray0003[1];
			__destination[__index++] = tempFFArray0003[0];
			
			Byte[] tempFFArray0004 = BitConverter.GetBytes(noiseRedNoiseOffset);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0004[3];
			__destination[__index++] = tempFFArray0004[2];
			__destination[__index++] = tempFFArray0004[1];
			__destination[__index++] = tempFFArray0004[0];
			// Writes the enum as its Int32 value in big-endian order, which is the layout
			// UnpackWireBytes reads back into noiseReductionMethod.
			__destination[__index++] = (byte)((Int32)noiseReductionMethod >>> 24);
			__destination[__index++] = (byte)((Int32)noiseReductionMethod >>> 16);
			__destination[__index++] = (byte)((Int32)noiseReductionMethod >>> 8);
			__destination[__index++] = (byte)((Int32)noiseReductionMethod);
			Byte[] tempFFArray0005 = BitConverter.GetBytes(noiseMax);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0005[3];
			__destination[__index++] = tempFFArray0005[2];
			__destination[__index++] = tempFFArray0005[1];
			__destination[__index++] = tempFFArray0005[0];
			
			Byte[] tempFFArray0006 = BitConverter.GetBytes(noiseMin);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0006[3];
			__destination[__index++] = tempFFArray0006[2];
			__destination[__index++] = tempFFArray0006[1];
			__destination[__index++] = tempFFArray0006[0];
			
			Byte[] tempFFArray0007 = BitConverter.GetBytes(nonLinearProcHiding);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0007[3];
			__destination[__index++] = tempFFArray0007[2];
			__destination[__index++] = tempFFArray0007[1];
			__destination[__index++] = tempFFArray0007[0];
			
			Byte[] tempFFArray0008 = BitConverter.GetBytes(doubleTalkEnergyThresh);

			// changing to Big-Endian byte order
			__destination[__index++] = tempFFArray0008[3];
			__destination[__index++] = tempFFArray0008[2];
			__destination[__index++] = tempFFArray0008[1];
			__destination[__index++] = tempFFArray0008[0];
		}

		/// <summary>
		/// Floats become JSON numbers and the enum becomes its name, so a newly constructed
		/// instance shows "INVALID_NOISEREDMETHOD". These keys are the ones FromJson reads.
		/// </summary>
		public JsonNode ToJson()
		{
			var __obj = new JsonObject
			{
				["termCplLossSt"] = termCplLossSt,
				["termCplLossDt"] = termCplLossDt,
				["noiseRedGainMin"] = noiseRedGainMin,
				["noiseRedNoiseOffset"] = noiseRedNoiseOffset,
				["noiseReductionMethod"] = noiseReductionMethod.ToString(),
				["noiseMax"] = noiseMax,
				["noiseMin"] = noiseMin,
				["nonLinearProcHiding"] = nonLinearProcHiding,
				["doubleTalkEnergyThresh"] = doubleTalkEnergyThresh
			};

			return __obj;
		}

		/// <summary>
		/// Expects every key that ToJson writes. Enum.Parse accepts a case-sensitive name or a
		/// numeric string and throws ArgumentException for an unknown name. Fields are assigned one
		/// at a time, so an exception partway through leaves the earlier fields already updated.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			termCplLossSt = (float)jvalue["termCplLossSt"];
			termCplLossDt = (float)jvalue["termCplLossDt"];
			noiseRedGainMin = (float)jvalue["noiseRedGainMin"];
			noiseRedNoiseOffset = (float)jvalue["noiseRedNoiseOffset"];
			noiseReductionMethod = (NoiseRedMethod)System.Enum.Parse(typeof(NoiseRedMethod), jvalue["noiseReductionMethod"].ToString());
			noiseMax = (float)jvalue["noiseMax"];
			noiseMin = (float)jvalue["noiseMin"];
			nonLinearProcHiding = (float)jvalue["nonLinearProcHiding"];
			doubleTalkEnergyThresh = (float)jvalue["doubleTalkEnergyThresh"];
		}
		
	    	/// <summary>
	    	/// Compares each field with float !=, so a NaN field never matches and 0.0 equals -0.0.
	    	/// An argument that is not an AECConfig throws InvalidCastException at the cast.
	    	/// </summary>
	    	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}

			AECConfig o = (AECConfig)__otherObj;
			if(termCplLossSt != o.termCplLossSt)
			{
				return false;
			}
			if(termCplLossDt != o.termCplLossDt)
			{
				return false;
			}
			if(noiseRedGainMin != o.noiseRedGainMin)
			{
				return false;
			}
			if(noiseRedNoiseOffset != o.noiseRedNoiseOffset)
			{
				return false;
			}
			if(noiseReductionMethod != o.noiseReductionMethod)
			{
				return false;
			}
			if(noiseMax != o.noiseMax)
			{
				return false;
			}
			if(noiseMin != o.noiseMin)
			{
				return false;
			}
			if(nonLinearProcHiding != o.nonLinearProcHiding)
			{
				return false;
			}
			if(doubleTalkEnergyThresh != o.doubleTalkEnergyThresh)
			{
				return false;
			}
			return true;
		}

	}
}
