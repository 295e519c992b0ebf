/*
 * Holds six text identifiers for a box and a mic, and converts them between properties, a
 * length-prefixed big-endian wire format and a JSON object. On the wire, a 4-byte total size that
 * counts itself is followed by each string in declaration order: a 4-byte length, then its UTF-8
 * bytes, then a zero terminator. WireByteSize computes that total, PackWireBytes writes it, and
 * UnpackWireBytes reads it back inside a bounded buffer window. The unpacker accepts a structure
 * that ends early, leaving later fields untouched, and skips any bytes past the last known field.
 * ToJson and FromJson map the same six fields by name, and ValueEquals compares them one by one.
 */
using System;
using System.Text.Json.Nodes;
using System.Text;


namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
	/// <summary>
	/// Each property reads or writes its field directly, so the wire size and packed bytes reflect
	/// the field values at the moment of the call.
	/// </summary>
	public sealed class MicType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The constructor sets all six fields to empty strings. An empty string packs as a length
		/// of 1 followed by the lone zero terminator, 5 bytes in all.
		/// </summary>
		private string boxSerialNumber;
		private string micSerialNumber;
		private string boxHWRevision;
		private string micHWRevision;
		private string boxProductRevision;
		private string micProductRevision;
		
		public string BoxSerialNumber
		{
			get { return boxSerialNumber; }
			set { boxSerialNumber = value; }
		}
		
		public string MicSerialNumber
		{
			get { return micSerialNumber; }
			set { micSerialNumber = value; }
		}
		
		public string BoxHWRevision
		{
			get { return boxHWRevision; }
			set { boxHWRevision = value; }
		}
		
		public string MicHWRevision
		{
			get { return micHWRevision; }
			set { micHWRevision = value; }
		}
		
		public string BoxProductRevision
		{
			get { return boxProductRevision; }
			set { boxProductRevision = value; }
		}
		
		public string MicProductRevision
		{
			get { return micProductRevision; }
			set { micProductRevision = value; }
		}

		/// <summary>
		/// Starting from empty strings lets a new instance be sized and packed at once. Its
		/// WireByteSize is then 4 + 6 × 5 = 34.
		/// </summary>
		public MicType()
		{
			boxSerialNumber = string.Empty;
			micSerialNumber = string.Empty;
			boxHWRevision = string.Empty;
			micHWRevision = string.Empty;
			boxProductRevision = string.Empty;
			micProductRevision = string.Empty;
		}

		/// <summary>
		/// Counts UTF-8 bytes rather than characters, so multibyte text is sized by its encoded
		/// length. For boxSerialNumber "é" (2 bytes) with all others empty, the total is 4 + (2 +
		/// 5) + 5 × 5 = 36. The same number is written as the leading size by PackWireBytes.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return 4							//length
						+ Encoding.UTF8.GetBytes(boxSerialNumber).Length + 4 + 1		//Add stringLength and one zero terminator
						+ Encoding.UTF8.GetBytes(micSerialNumber).Length + 4 + 1		//Add stringLength and one zero terminator
						+ Encoding.UTF8.GetBytes(boxHWRevision).Length + 4 + 1		//Add stringLength and one zero terminator
						+ Encoding.UTF8.GetBytes(micHWRevision).Length + 4 + 1		//Add stringLength and one zero terminator
						+ Encoding.UTF8.GetBytes(boxProductRevision).Length + 4 + 1		//Add stringLength and one zero terminator
						+ Encoding.UTF8.GetBytes(micProductRevision).Length
						+ 4 + 1		//Add stringLength and one zero terminator
				;
			}

		}

		/// <summary>
		/// False, since the total grows with the byte length of every string.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(MicType);
		}

		/// <summary>
		/// Returns the instance itself, so changes made through the result show up in this object.
		/// </summary>
		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Decodes from offset 0 and lets the structure use the whole array; the advanced index is
		/// not handed back to the caller.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Decodes one structure starting at __index without reading past __indexLimit. On success
		/// __index moves by the declared size. On any failure __index stays where it was, so a
		/// caller can try again once more bytes arrive, though fields decoded before the failure
		/// keep their new values.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __startIndex = __index;
			int __structSize = 0;
			bool __unpackOK = true;


			if (__startIndex + 4 <= __indexLimit)
			{
				// Big-endian read of the total size. Each byte is promoted to int before shifting,
				// so a first byte of 0x80 or higher yields a negative size, which the next check
				// rejects along with sizes of 4 or less.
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
					// From here on, members are bounded by this structure's end rather than the
					// caller's limit, so a string length that runs past the declared size fails
					// instead of reading into whatever follows in the buffer.
					__indexLimit = __index + __structSize;	// the __indexLimit is changed to REFLECT reduced length of subtype.
					// There is room, so unpack the whole structure

					if (__startIndex + 4 > __indexLimit)
					{
						// Landing exactly on the limit means the sent structure ended before this
						// member: this and every later field keep their current values, and
						// decoding still succeeds. Leftover bytes fewer than 4, for example 2,
						// cannot hold a length and fail the unpack.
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
						// Length of boxSerialNumber, which includes the terminator: a wire value
						// of 3 covers 2 text bytes and one zero byte.
						int __wireSize = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
						__startIndex += 4;		// move index forward

						// check for remaining length once more against wire size
						if (__wireSize < 0 || __wireSize > __indexLimit - __startIndex)
						{
							__unpackOK = false;
						}
						else
						{
							// The wire length counts the trailing zero terminator, so 1 (or 0)
							// means an empty string and only wireSize-1 bytes are decoded.
							if ((uint)__wireSize > 1)
							{
								// The last of the wireSize bytes is taken as the terminator and is
								// not decoded.
								boxSerialNumber = Encoding.UTF8.GetString(__wireBytes, __startIndex, __wireSize-1);
							}
							else boxSerialNumber = string.Empty;

							// Advances past the text and terminator together, so the next length
							// read starts right after the zero byte.
							__startIndex += __wireSize;		// move index forward

							// Each remaining member repeats the same steps. An early end exactly
							// at the limit is accepted, a partial length field fails, the length
							// is checked against the bytes left, and then wireSize-1 bytes are
							// decoded.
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
								int __wireSize1 = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
								__startIndex += 4;		// move index forward

								// check for remaining length once more against wire size
								if (__wireSize1 < 0 || __wireSize1 > __indexLimit - __startIndex)
								{
									__unpackOK = false;
								}
								else
								{
									if ((uint)__wireSize1 > 1)
									{
										micSerialNumber = Encoding.UTF8.GetString(__wireBytes, __startIndex, __wireSize1-1);
									}
									else micSerialNumber = string.Empty;

									__startIndex += __wireSize1;		// move index forward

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
										int __wireSize2 = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
										__startIndex += 4;		// move index forward

										// check for remaining length once more against wire size
										if (__wireSize2 < 0 || __wireSize2 > __indexLimit - __startIndex)
										{
											__unpackOK = false;
										}
										else
										{
											if ((uint)__wireSize2 > 1)
											{
												boxHWRevision = Encoding.UTF8.GetString(__wireBytes, __startIndex, __wireSize2-1);
											}
											else boxHWRevision = string.Empty;

											__startIndex += __wireSize2;		// move index forward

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
												int __wireSize3 = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
												__startIndex += 4;		// move index forward

												// check for remaining length once more against wire size
												if (__wireSize3 < 0 || __wireSize3 > __indexLimit - __startIndex)
												{
													__unpackOK = false;
												}
												else
												{
													if ((uint)__wireSize3 > 1)
													{
														micHWRevision = Encoding.UTF8.GetString(__wireBytes, __startIndex, __wireSize3-1);
													}
													else micHWRevision = string.Empty;

													__startIndex += __wireSize3;		// move index forward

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
														int __wireSize4 = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
														__startIndex += 4;		// move index forward

														// check for remaining length once more against wire size
														if (__wireSize4 < 0 || __wireSize4 > __indexLimit - __startIndex)
														{
															__unpackOK = false;
														}
														else
														{
															if ((uint)__wireSize4 > 1)
															{
																boxProductRevision = Encoding.UTF8.GetString(__wireBytes, __startIndex, __wireSize4-1);
															}
															else boxProductRevision = string.Empty;

															__startIndex += __wireSize4;		// move index forward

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
																int __wireSize5 = (((int)(__wireBytes[__startIndex] << 24)) | ((int)(__wireBytes[__startIndex+1] << 16)) | ((int)(__wireBytes[__startIndex+2] << 8)) | ((int)(__wireBytes[__startIndex+3])));
																__startIndex += 4;		// move index forward

																// check for remaining length once more against wire size
																if (__wireSize5 < 0 || __wireSize5 > __indexLimit - __startIndex)
																{
																	__unpackOK = false;
																}
																else
																{
																	if ((uint)__wireSize5 > 1)
																	{
																		micProductRevision = Encoding.UTF8.GetString(__wireBytes, __startIndex, __wireSize5-1);
																	}
																	else micProductRevision = string.Empty;

																	// After the last known member, any bytes still
																	// inside the declared size are never read; the final
																	// index update below steps over them.
																	__startIndex += __wireSize5;		// move index forward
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
						}
					}
				}


			}
			else
			{
				// Fewer than 4 bytes are available for the size header, so nothing is decoded and
				// __index is left unchanged.
				__unpackOK = false;
			}

			if (__unpackOK)
			{
				// Moves by the declared size rather than to __startIndex, so the caller's index
				// lands on the next structure even when trailing bytes were skipped.
				__index = __index + __structSize;
			}

			return __unpackOK;
		}

		/// <summary>
		/// Allocates exactly WireByteSize bytes and fills them from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __len = WireByteSize;
			byte[] __destination = new byte[__len];
			int __index = 0;

			PackWireBytes(__destination, ref __index, __len);
			return __destination;
		}

		/// <summary>
		/// Writes into a caller-supplied buffer at __index and advances it. The buffer must have at
		/// least WireByteSize bytes free from __index, or an array write throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The size written first is taken as given, which is why both public overloads pass
		/// WireByteSize.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// pack length

			{
				// Each string is written as a length equal to its UTF-8 byte count plus one, then
				// the bytes, then a zero byte. For example, "AB" becomes 00 00 00 03 41 42 00.
				byte[] __wireStr = Encoding.UTF8.GetBytes(boxSerialNumber);
				int __len = __wireStr.Length + 1;

				__destination[__index++] = (byte)(__len >> 24);
				__destination[__index++] = (byte)(__len >> 16);
				__destination[__index++] = (byte)(__len >> 8);
				__destination[__index++] = (byte)(__len);
				
					__wireStr.CopyTo(__destination, __index);
				__index += __wireStr.Length;
				
				__destination[__index++] = 0;
			}
			
			{
				byte[] __wireStr = Encoding.UTF8.GetBytes(micSerialNumber);
				int __len = __wireStr.Length + 1;

				__destination[__index++] = (byte)(__len >> 24);
				__destination[__index++] = (byte)(__len >> 16);
				__destination[__index++] = (byte)(__len >> 8);
				__destination[__index++] = (byte)(__len);
				
					__wireStr.CopyTo(__destination, __index);
				__index += __wireStr.Length;
				
				__destination[__index++] = 0;
			}
			
			{
				byte[] __wireStr = Encoding.UTF8.GetBytes(boxHWRevision);
				int __len = __wireStr.Length + 1;

				__destination[__index++] = (byte)(__len >> 24);
				__destination[__index++] = (byte)(__len >> 16);
				__destination[__index++] = (byte)(__len >> 8);
				__destination[__index++] = (byte)(__len);
				
					__wireStr.CopyTo(__destination, __index);
				__index += __wireStr.Length;
				
				__destination[__index++] = 0;
			}
			
			{
				byte[] __wireStr = Encoding.UTF8.GetBytes(micHWRevision);
				int __len = __wireStr.Length + 1;

				__destination[__index++] = (byte)(__len >> 24);
				__destination[__index++] = (byte)(__len >> 16);
				__destination[__index++] = (byte)(__len >> 8);
				__destination[__index++] = (byte)(__len);
				
					__wireStr.CopyTo(__destination, __index);
				__index += __wireStr.Length;
				
				__destination[__index++] = 0;
			}
			
			{
				byte[] __wireStr = Encoding.UTF8.GetBytes(boxProductRevision);
				int __len = __wireStr.Length + 1;

				__destination[__index++] = (byte)(__len >> 24);
				__destination[__index++] = (byte)(__len >> 16);
				__destination[__index++] = (byte)(__len >> 8);
				__destination[__index++] = (byte)(__len);
				
					__wireStr.CopyTo(__destination, __index);
				__index += __wireStr.Length;
				
				__destination[__index++] = 0;
			}
			
			{
				byte[] __wireStr = Encoding.UTF8.GetBytes(micProductRevision);
				int __len = __wireStr.Length + 1;

				__destination[__index++] = (byte)(__len >> 24);
				__destination[__index++] = (byte)(__len >> 16);
				__destination[__index++] = (byte)(__len >> 8);
				__destination[__index++] = (byte)(__len);
				
					__wireStr.CopyTo(__destination, __index);
				__index += __wireStr.Length;
				
				__destination[__index++] = 0;
			}
		}

		/// <summary>
		/// Writes the six strings under their lower-camel field names, which are the keys FromJson
		/// reads back.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonNode __jvalue;
			__jvalue = new JsonObject()
			{
				{"boxSerialNumber",boxSerialNumber},
				{"micSerialNumber",micSerialNumber},
				{"boxHWRevision",boxHWRevision},
				{"micHWRevision",micHWRevision},
				{"boxProductRevision",boxProductRevision},
				{"micProductRevision",micProductRevision}
			};
			return __jvalue;
		}

		/// <summary>
		/// Reads each key with an explicit string cast. An absent key or a JSON null leaves that
		/// field null instead of empty, and a non-string value makes the cast throw.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			boxSerialNumber = (string)jvalue["boxSerialNumber"];
			micSerialNumber = (string)jvalue["micSerialNumber"];
			boxHWRevision = (string)jvalue["boxHWRevision"];
			micHWRevision = (string)jvalue["micHWRevision"];
			boxProductRevision = (string)jvalue["boxProductRevision"];
			micProductRevision = (string)jvalue["micProductRevision"];
		}


		/// <summary>
		/// Compares all six strings with ordinal equality. A null argument returns false, while an
		/// argument of any other marshaling type makes the cast throw InvalidCastException.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
                return false;
            }
            MicType __struct = (MicType)__otherObj;
            
            if (boxSerialNumber != __struct.boxSerialNumber)
			{
				return false;
			}
            
            if (micSerialNumber != __struct.micSerialNumber)
			{
				return false;
			}
            
            if (boxHWRevision != __struct.boxHWRevision)
			{
				return false;
			}
            
            if (micHWRevision != __struct.micHWRevision)
			{
				return false;
			}
            
            if (boxProductRevision != __struct.boxProductRevision)
			{
				return false;
			}
            
            if (micProductRevision != __struct.micProductRevision)
			{
				return false;
			}
			
			return true;
		}

	}
}
