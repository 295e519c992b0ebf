/*
 * Describes a list of segments plus size limits and a beam tracking mode, and converts it between
 * properties, a big-endian wire format and JSON. On the wire, a 4-byte total size is followed by a
 * 4-byte segment count, each segment's own packed bytes, three floats, and the mode as a 4-byte
 * integer. WireByteSize, PackWireBytes and UnpackWireBytes all follow this order, with private
 * helpers handling the segment list. Unpacking is bounded by the declared size, accepts a
 * structure that stops early after the segments, and appends decoded segments to the existing list
 * without clearing it. In JSON the segments become an array of their own objects and the mode is
 * stored by name.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
	public sealed class SegmentDataType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Readonly reference: the list is created once and only its contents change. Both
		/// unpacking and FromJson append to it rather than replace it.
		/// </summary>
		private readonly List<SegmentType> segments;
		private float minSegmentSize;
		private float maxSegmentSize;
		private float minSegmentIncrement;
		private BeamTrackingMode perChannelBeamTracking;
		
		/// <summary>
		/// Exposes the live list with no setter, so callers fill or clear segments through it.
		/// </summary>
		public List<SegmentType> Segments
		{
			get { return segments; }
		}
		
		public float MinSegmentSize
		{
			get { return minSegmentSize; }
			set { minSegmentSize = value; }
		}
		
		public float MaxSegmentSize
		{
			get { return maxSegmentSize; }
			set { maxSegmentSize = value; }
		}
		
		public float MinSegmentIncrement
		{
			get { return minSegmentIncrement; }
			set { minSegmentIncrement = value; }
		}
		
		public BeamTrackingMode PerChannelBeamTracking
		{
			get { return perChannelBeamTracking; }
			set { perChannelBeamTracking = value; }
		}

		public SegmentDataType()
		{
			segments = new List<SegmentType>();
			minSegmentSize = 0.0F;
			maxSegmentSize = 0.0F;
			minSegmentIncrement = 0.0F;
			// A fresh instance has zero sizes and ALL_BEAMS_TRACKING. A wire structure that ends
			// before a member leaves that member at its current value.
			perChannelBeamTracking = BeamTrackingMode.ALL_BEAMS_TRACKING;
		}

		/// <summary>
		/// Counts 24 bytes per segment rather than asking each segment for its size. With 2
		/// segments the total is 4 + (4 + 48) + 16 = 72.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return 4							//length
						+ (4 + segments.Count*24)
						+ 4 + 4 + 4 + 4
				;
			}

		}

		/// <summary>
		/// False, because the total grows with the segment count.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(SegmentDataType);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Reads only up to __indexLimit, and moves __index by the declared size only on success,
		/// leaving it in place on failure. Segments are decoded before any float, so a failure
		/// inside the list leaves the three floats and the mode unchanged.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __startIndex = __index;
			int __structSize = 0;
			bool __unpackOK = true;


			if (__startIndex + 4 <= __indexLimit)
			{
				// Big-endian size. A first byte of 0x80 or more gives a negative int, which is
				// rejected along with sizes of 4 or less.
				__structSize = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
				__startIndex += 4;

				if (__structSize <= 4)
				{
					__unpackOK = false;
				}
				else if (__index + __structSize > __indexLimit)
				{
					// return false since there is not enough buffered to un-pack the structure
					// will wait until additional data arrives
					__unpackOK = false;
				}
				else
				{
					__indexLimit = __index + __structSize;	// the __indexLimit is changed to REFLECT reduced length of subtype.
					// There is room, so unpack the whole structure

					if (__startIndex == __indexLimit)
					{
						// there are no more members to unpack
						// expected all zeros as default structures values

						__unpackOK = true;
					}
					else
					{
						// Reads the segment count and the segments, advancing __startIndex past
						// them; a failure here fails the whole structure.
						if (!__UnpackHelper1(__wireBytes, ref __startIndex, __indexLimit, segments))
						{
							__unpackOK = false;
						}
						else
						{
							if (__startIndex + 4 > __indexLimit)
							{
								if (__startIndex == __indexLimit)
								{
									// there are no more members to unpack
								}
								else
								{
									__unpackOK = false;
								}

							}
							else
							{
								// The four wire bytes are reversed into a temporary array before
								// BitConverter.ToSingle reads it, matching the reversal
								// PackWireBytes applies.
								byte[] __floatTemp = new byte[]{__wireBytes[__startIndex+3], __wireBytes[__startIndex+2], __wireBytes[__startIndex+1], __wireBytes[__startIndex]};
								minSegmentSize = BitConverter.ToSingle(__floatTemp, 0);

								__startIndex += 4;		// move index forward

								if (__startIndex + 4 > __indexLimit)
								{
									if (__startIndex == __indexLimit)
									{
										// there are no more members to unpack
									}
									else
									{
										__unpackOK = false;
									}

								}
								else
								{
									byte[] __floatTemp1 = new byte[]{__wireBytes[__startIndex+3], __wireBytes[__startIndex+2], __wireBytes[__startIndex+1], __wireBytes[__startIndex]};
									maxSegmentSize = BitConverter.ToSingle(__floatTemp1, 0);

									__startIndex += 4;		// move index forward

									if (__startIndex + 4 > __indexLimit)
									{
										if (__startIndex == __indexLimit)
										{
											// there are no more members to unpack
										}
										else
										{
											__unpackOK = false;
										}

									}
									else
									{
										byte[] __floatTemp2 = new byte[]{__wireBytes[__startIndex+3], __wireBytes[__startIndex+2], __wireBytes[__startIndex+1], __wireBytes[__startIndex]};
										minSegmentIncrement = BitConverter.ToSingle(__floatTemp2, 0);

										__startIndex += 4;		// move index forward

										if (__startIndex + 4 > __indexLimit)
										{
											if (__startIndex == __indexLimit)
											{
												// there are no more members to unpack
											}
											else
											{
												__unpackOK = false;
											}

										}
										else
										{
											// The mode is read as a signed big-endian int and cast
											// directly. A value that names no BeamTrackingMode
											// member is kept as its number, which ToJson then
											// writes as digits.
											perChannelBeamTracking = (BeamTrackingMode)(((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
											__startIndex += 4;		// move index forward
										}
									}
								}
							}
						}
					}
				}


			}
			else
			{
				__unpackOK = false;
			}

			if (__unpackOK)
			{
				// Advances by the declared size, stepping over any bytes after the mode.
				__index = __index + __structSize;
			}

			return __unpackOK;
		}

		public byte[] PackWireBytes()
		{
			int __len = WireByteSize;
			byte[] __destination = new byte[__len];
			int __index = 0;

			PackWireBytes(__destination, ref __index, __len);
			return __destination;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Writes the size header, then the count and segments through __PackHelper1, then the
		/// three floats in reversed BitConverter byte order, then the mode. This order must match
		/// UnpackWireBytes.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// pack length

			__PackHelper1(segments, __destination, ref __index);
			{
				byte[] __tempBytes = BitConverter.GetBytes(minSegmentSize);

				__destination[__index++] = __tempBytes[3];
				__destination[__index++] = __tempBytes[2];
				__destination[__index++] = __tempBytes[1];
				__destination[__index++] = __tempBytes[0];
			}
			
			{
				byte[] __tempBytes = BitConverter.GetBytes(maxSegmentSize);

				__destination[__index++] = __tempBytes[3];
				__destination[__index++] = __tempBytes[2];
				__destination[__index++] 
                 = __tempBytes[1];
				__destination[__index++] = __tempBytes[0];
			}
			
			{
				byte[] __tempBytes = BitConverter.GetBytes(minSegmentIncrement);

				__destination[__index++] = __tempBytes[3];
				__destination[__index++] = __tempBytes[2];
				__destination[__index++] = __tempBytes[1];
				__destination[__index++] = __tempBytes[0];
			}
			
			{
				// Mode written as its int value, most significant byte first, as UnpackWireBytes
				// reads it.
				__destination[__index++] = (byte)((int)perChannelBeamTracking >> 24);
				__destination[__index++] = (byte)((int)perChannelBeamTracking >> 16);
				__destination[__index++] = (byte)((int)perChannelBeamTracking >> 8);
				__destination[__index++] = (byte)perChannelBeamTracking;
			}
		}

		public JsonNode ToJson()
		{
			JsonNode __jvalue;
			__jvalue = new JsonObject()
			{
				{"segments",__ToJsonHelper1(segments)},
				{"minSegmentSize",minSegmentSize},
				{"maxSegmentSize",maxSegmentSize},
				{"minSegmentIncrement",minSegmentIncrement},
				{"perChannelBeamTracking",perChannelBeamTracking.ToString()}
			};
			return __jvalue;
		}

		/// <summary>
		/// Appends the JSON segments to the current list, so on a populated instance the old
		/// segments stay ahead of the new ones. The floats use explicit casts and the mode is
		/// parsed by name or number; a missing key makes the cast or ToString throw.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue["segments"], segments);
			minSegmentSize = (float)jvalue["minSegmentSize"];
			maxSegmentSize = (float)jvalue["maxSegmentSize"];
			minSegmentIncrement = (float)jvalue["minSegmentIncrement"];
			perChannelBeamTracking = (BeamTrackingMode)(Enum.Parse(typeof(BeamTrackingMode), jvalue["perChannelBeamTracking"].ToString()));
		}

		private JsonNode __ToJsonHelper1(List<SegmentType> __member)
		{
			JsonArray __jarray = new JsonArray();
			foreach (SegmentType __item in __member)
			{
				__jarray.Add(__item.ToJson());
			}
			return __jarray;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<SegmentType> __l)
		{
			// A node that is not an array makes the cast throw InvalidCastException.
			foreach (JsonNode __item in (JsonArray)jvalue)
			{
				SegmentType __l_item = new SegmentType();
				__l_item.FromJson(__item);
				__l.Add(__l_item);
			}
		}

		/// <summary>
		/// A null argument returns false, and another marshaling type throws at the cast. Segments
		/// are compared first, in order, then the floats with ==, so a NaN on both sides still
		/// counts as unequal.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
                return false;
            }
            SegmentDataType __struct = (SegmentDataType)__otherObj;
            
            if (!__CompareHelper1(segments, __struct.segments))
            {
                return false;
            }
            
            if (minSegmentSize != __struct.minSegmentSize)
			{
				return false;
			}
            
            if (maxSegmentSize != __struct.maxSegmentSize)
			{
				return false;
			}
            
            if (minSegmentIncrement != __struct.minSegmentIncrement)
			{
				return false;
			}
            
            if (perChannelBeamTracking != __struct.perChannelBeamTracking)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Reads an unsigned big-endian count, then up to that many segments, each through
		/// SegmentType.UnpackWireBytes under the same limit. Reaching the limit before the count is
		/// used up is accepted and keeps the segments read so far: a count of 3 with the limit
		/// reached after 2 gives true and 2 new items. A failing segment stops with false after
		/// earlier segments were already added.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<SegmentType> __sequenceList)
		{
			bool unpackOK = true;
			
			if ((__currentIndex + 4) <= __indexLimit)
			{
				// get current sequence length from wire bytes
				uint __fiCurrentSequenceLength = (((uint)(__wireBytes[__currentIndex] << 24)) | ((uint)(__wireBytes[__currentIndex+1] << 16)) | ((uint)(__wireBytes[__currentIndex+2] << 8)) | ((uint)(__wireBytes[__currentIndex+3])));
				
				__currentIndex += 4;		// move index forward
				
				for (int __fiIndex = 0; __fiIndex<__fiCurrentSequenceLength; __fiIndex++)
				{
					SegmentType item = new SegmentType();
					
					// check internal limit to handle sequence WCS truncation
					if (__currentIndex == __indexLimit)
					{
						// there are no more members to unpack, consider this the WCS truncation condition
						unpackOK = true;
						
						// break from sequence loop
						break;
					}
					
					bool __valid = item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
					
					if (!__valid)
					{
						unpackOK = false;
						
						// Hit Wire Compatible Size Unpack fail condition, there is no way to determine
						// from this point how to determine this sequence is too long so stop here
						// and return.
						break;
					}
					
					__sequenceList.Add(item);
				} // for (int __fiIndex = 0; __fiIndex<__fiCurrentSequenceLength; ++__fiIndex)
			} // if ((__currentIndex + 4) <= __indexLimit)
			else
			{
				unpackOK = false;
			}
			
			return unpackOK;
		}

		/// <summary>
		/// Writes the element count big-endian, then lets each segment pack its own bytes in list
		/// order. The unpacker reads this count back as unsigned.
		/// </summary>
		private void __PackHelper1(List<SegmentType> __member, byte[] __destination, ref int __index)
		{
			int len = __member.Count;
			
			__destination[__index++] = (byte)(len >> 24);
			__destination[__index++] = (byte)(len >> 16);
			__destination[__index++] = (byte)(len >> 8);
			__destination[__index++] = (byte)len;
			
			foreach(SegmentType item in __member)
			{
				item.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Walks both sequences together. A mismatching element or the first list outlasting the
		/// second returns false, and the final MoveNext makes a longer second list unequal. Two
		/// empty lists are equal.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<SegmentType> __item1, IEnumerable<SegmentType> __item2)
		{
			using IEnumerator<SegmentType> __iter1 = __item1.GetEnumerator();
			using IEnumerator<SegmentType> __iter2 = __item2.GetEnumerator();
			while(__iter1.MoveNext())
			{
				if(!__iter2.MoveNext())
				{
					return false;
				}
				if(!__iter1.Current.ValueEquals(__iter2.Current))
				{
					return false;
				}
			}
			return !__iter2.MoveNext();
		}

	}
}
