/*
 * Holds eight text statistics of one VoIP call (codec, score, upload and download bandwidth, ICE
 * state, sender and receiver loss rates, and jitter buffer). It converts them to and from a
 * length-prefixed big-endian byte image and a flat JSON object. WireByteSize computes the exact
 * image length, which PackWireBytes both allocates and writes as the 4-byte header, and
 * UnpackWireBytes reads that header back to bound its parse and to advance the caller's index.
 * Fields go on the wire in declaration order, each as a 4-byte length that counts a trailing zero
 * byte, then the UTF-8 bytes, then that zero. ValueEquals compares all eight strings, and ToJson
 * and FromJson use the field names as keys.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{

	// VoIP call statistic, includes score, bandwidth, ICE state and loss rates
	public sealed class VoIPCallStat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		// Constructor
		public VoIPCallStat()
		{
			// Every field starts as an empty string rather than null, so a fresh object packs at
			// once to the minimum 44 bytes (4 header + 8 × (4 length + 1 zero)) without
			// UTF8.GetBytes being handed null.
			codec = String.Empty;
			score = String.Empty;
			uploadBandwidth = String.Empty;
			downloadBandwidth = String.Empty;
			iceState = String.Empty;
			senderLossRate = String.Empty;
			receiverLossRate = String.Empty;
			jitterBuffer = String.Empty;
		}


		/// <summary>
		/// The order of these fields is the wire order used by both WireByteSize, the packer and
		/// the unpacker; reordering here alone changes nothing on the wire, but the three must stay
		/// in step.
		/// </summary>
		string codec;
		string score;
		string uploadBandwidth;
		string downloadBandwidth;
		string iceState;
		string senderLossRate;
		string receiverLossRate;
		string jitterBuffer;



		// Properties
		public string Codec
		{
			get {
				
				return codec;
			}
			// No check is made on the value; a null stored through any of these setters makes
			// WireByteSize and packing throw from UTF8.GetBytes.
			set { 
			
				codec = value;
			}
		}

		public string Score
		{
			get
			{

				return score;
			}
			set
			{

				score = value;
			}
		}

		public string UploadBandwidth
		{
			get
			{

				return uploadBandwidth;
			}
			set
			{

				uploadBandwidth = value;
			}
		}

		public string DownloadBandwidth
		{
			get
			{

				return downloadBandwidth;
			}
			set
			{

				downloadBandwidth = value;
			}
		}

		public string IceState
		{
			get
			{

				return iceState;
			}
			set
			{

				iceState = value;
			}
		}

		public string SenderLossRate
		{
			get
			{

				return senderLossRate;
			}
			set
			{

				senderLossRate = value;
			}
		}

		public string ReceiverLossRate
		{
			get
			{

				return receiverLossRate;
			}
			set
			{

				receiverLossRate = value;
			}
		}

		public string JitterBuffer
		{
			get
			{

				return jitterBuffer;
			}
			set
			{

				jitterBuffer = value;
			}
		}



		// **** IBAWireStructMarshalingClass specification ****
		// ************************************************************
		// Get the total number of bytes needed for transmission over a
		// a communication channel
		// !!! For non-constant struct sizes only
		public int WireByteSize
		{
			get
			{
				// Sum of the 4-byte struct header plus, per string, its UTF-8 byte count, one zero
				// terminator and a 4-byte length prefix; e.g. codec "PCMU" with the rest empty
				// gives 4 + (4+1+4) + 7 × (0+1+4) = 48.
				return (4 +
						 (System.Text.Encoding.UTF8.GetBytes(codec).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(score).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(uploadBandwidth).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(downloadBandwidth).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(iceState).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(senderLossRate).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(receiverLossRate).Length + 1 + 4) +
						 (System.Text.Encoding.UTF8.GetBytes(jitterBuffer).Length + 1 + 4)
						);
			}
		}

		// ************************************************************
		// Indicate whether the struct's marshaled size is constant
		public bool SizeIsConstant
		{
			get
			{
				// Always false because each string contributes a variable number of bytes.
				return false;
			}
		}


		// ************************************************************
		// Type of value held by class
		// !!! For containers only
		public Type ValueType()
		{
			// The class reports itself as its own value type.
			return typeof(VoIPCallStat);
		}


		// **************************************************************
		// For container classes, return an object representing the contained value
		public object AsValue()
		{
			// Returns this same instance, so changes made through the result affect this object.
			return this;
		}


		// ************************************************************
		// Unpack from wire bytes
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __position = 0;
			// Parses from offset 0 with the whole array as limit; the advanced position is
			// discarded.
			return UnpackWireBytes(__wireBytes, ref __position, __wireBytes.Length);
		}


		// ************************************************************
		// Unpack from wire bytes, beginning at given index and reading no
		// further than given index limit
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __position = __index;
			int __structByteSize = 0;
			// At least the 4-byte size header must fit before the limit, otherwise nothing is read
			// and false is returned with the index untouched.
			bool __result = ((__position + sizeof(int)) <= __indexLimit);

			if (__result)
			{
				// Unpack size of struct data
				__structByteSize = (__wireBytes[__position++] << 24 |
										__wireBytes[__position++] << 16 |
										__wireBytes[__position++] << 8 |
										__wireBytes[__position++]);
				// A size of 4 or less (header only) is rejected, as is any size whose top byte is
				// 128 or more, since the shifted int then goes negative; a size running past the
				// caller's limit is also rejected.
				if (__structByteSize <= sizeof(int) ||
					 ((__index + __structByteSize) > __indexLimit))
				{
					__result = false;
				}
				else
				{
					// Don't read past end of struct data
					__indexLimit = __index + __structByteSize;
					UInt32 __str_length;

					// Unpack field 'codec'
					if ((__position + sizeof(int)) > __indexLimit)
					{
						// When fewer than 4 bytes remain, parsing stops; this counts as success
						// only if the position sits exactly on the struct end, so an image that
						// ends cleanly between fields is accepted and the remaining fields keep
						// whatever values they already had.
						__result = (__position == __indexLimit);
					}
					else
					{
						__str_length = (UInt32)(__wireBytes[__position++] << 24 |
														__wireBytes[__position++] << 16 |
														__wireBytes[__position++] << 8 |
														__wireBytes[__position++]);

						// int plus UInt32 is evaluated as long, so a huge length prefix fails this
						// test instead of wrapping; the length must fit within the struct end set
						// above.
						if ((__position + __str_length) > __indexLimit)
						{
							__result = false;
						}
						else
						{
							// A length of 0 or 1 yields an empty string; otherwise the last
							// counted byte is taken as the terminator and dropped, so "abc"
							// arrives as length 4 and decodes 3 bytes.
							if (__str_length > 1)
							{
								codec = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
							}
							else
							{
								codec = String.Empty;
							}

							// Skips the whole counted length, terminator included; the terminator
							// byte's value is never checked.
							__position += (int)__str_length;
				
							// Unpack field 'score'
							if ((__position + sizeof(int)) > __indexLimit)
							{
								// Each later field repeats the codec steps; a field already
								// decoded stays assigned even if a later field fails, so a false
								// result can leave this object partly updated.
								__result = (__position == __indexLimit);
							}
							else
							{
								__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																__wireBytes[__position++] << 16 |
																__wireBytes[__position++] << 8 |
																__wireBytes[__position++]);

								if ((__position + __str_length) > __indexLimit)
								{
									__result = false;
								}
								else
								{
									if (__str_length > 1)
									{
										score = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
									}
									else
									{
										score = String.Empty;
									}

									__position += (int)__str_length;
				
									// Unpack field 'uploadBandwidth'
									if ((__position + sizeof(int)) > __indexLimit)
									{
										// Reaching the struct end here leaves uploadBandwidth and
										// every later field unchanged.
										__result = (__position == __indexLimit);
									}
									else
									{
										__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																		__wireBytes[__position++] << 16 |
																		__wireBytes[__position++] << 8 |
																		__wireBytes[__position++]);

										if ((__position + __str_length) > __indexLimit)
										{
											__result = false;
										}
										else
										{
											if (__str_length > 1)
											{
												uploadBandwidth = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
											}
											else
											{
												uploadBandwidth = String.Empty;
											}

											__position += (int)__str_length;

											// Unpack field 'downloadBandwidth'
											if ((__position + sizeof(int)) > __indexLimit)
											{
												__result = (__position == __indexLimit);
											}
											else
											{
												__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																				__wireBytes[__position++] << 16 |
																				__wireBytes[__position++] << 8 |
																				__wireBytes[__position++]);

												// Same bound as before: the declared string must lie
												// wholly inside the struct, not merely inside the
												// caller's buffer.
												if ((__position + __str_length) > __indexLimit)
												{
													__result = false;
												}
												else
												{
													if (__str_length > 1)
													{
														downloadBandwidth = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
													}
													else
													{
														downloadBandwidth = String.Empty;
													}

													__position += (int)__str_length;
				
													// Unpack field 'iceState'
													if ((__position + sizeof(int)) > __indexLimit)
													{
														__result = (__position == __indexLimit);
													}
													else
													{
														__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																						__wireBytes[__position++] << 16 |
																						__wireBytes[__position++] << 8 |
																						__wireBytes[__position++]);

														if ((__position + __str_length) > __indexLimit)
														{
															__result = false;
														}
														else
														{
															if (__str_length > 1)
															{
																iceState = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
															}
															else
															{
																iceState = String.Empty;
															}

															__position += (int)__str_length;

															// Unpack field 'senderLossRate'
															if ((__position + sizeof(int)) > __indexLimit)
															{
																// Clean truncation at this point keeps the previous
																// sender and receiver loss rates and jitter buffer.
																__result = (__position == __indexLimit);
															}
															else
															{
																__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																								__wireBytes[__position++] << 16 |
																								__wireBytes[__position++] << 8 |
																								__wireBytes[__position++]);

																if ((__position + __str_length) > __indexLimit)
																{
																	__result = false;
																}
																else
																{
																	if (__str_length > 1)
																	{
																		senderLossRate = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
																	}
																	else
																	{
																		senderLossRate = String.Empty;
																	}

																	__position += (int)__str_length;

																	// Unpack field 'receiverLossRate'
																	if ((__position + sizeof(int)) > __indexLimit)
																	{
																		__result = (__position == __indexLimit);
																	}
																	else
																	{
																		__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																										__wireBytes[__position++] << 16 |
																										__wireBytes[__position++] << 8 |
																										__wireBytes[__position++]);

																		if ((__position + __str_length) > __indexLimit)
																		{
																			__result = false;
																		}
																		else
																		{
																			if (__str_length > 1)
																			{
																				receiverLossRate = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
																			}
																			else
																			{
																				receiverLossRate = String.Empty;
																			}

																			__position += (int)__str_length;

																			// Unpack field 'jitterbuffer'
																			if ((__position + sizeof(int)) > __indexLimit)
																			{
																				// Last field; once it is read, any bytes still left
																				// inside the declared struct size are not examined.
																				__result = (__position == __indexLimit);
																			}
																			else
																			{
																				__str_length = (UInt32)(__wireBytes[__position++] << 24 |
																												__wireBytes[__position++] << 16 |
																												__wireBytes[__position++] << 8 |
																												__wireBytes[__position++]);

																				if ((__position + __str_length) > __indexLimit)
																				{
																					__result = false;
																				}
																				else
																				{
																					if (__str_length > 1)
																					{
																						jitterBuffer = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
																					}
																					else
																					{
																						jitterBuffer = String.Empty;
																					}

																					// Position is not compared with the struct end
																					// afterwards, so trailing bytes are tolerated.
																					__position += (int)__str_length;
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
						}
					}
				}
			}


			if (__result)
			{
				// The caller's index moves by the declared struct size, not by the bytes actually
				// parsed, so trailing or missing optional fields still land the index on the next
				// struct; on failure the index stays where it was.
				__index += __structByteSize;
			}

			return __result;
		}

		// ************************************************************
		// Pack into wire bytes
		public byte[] PackWireBytes()
		{
			// The size is computed once and used both to allocate the array and as the header
			// value, so the header always equals the array length.
			int structSize = WireByteSize;
			byte[] __wireBytes = new byte[structSize];
			int destIdx = 0;
			// Offset 0 in a buffer of exactly structSize bytes means every write lands in range.
			PackWireBytes(__wireBytes, ref destIdx, structSize);
			return (__wireBytes);
		}


		// ************************************************************
		// Write bytes into destination image, pack and increment index
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must supply at least WireByteSize bytes from the index onward; on return
			// the index has advanced by that amount.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}


		// ************************************************************
		// Write bytes into destination image, pack and increment index
		// with known, fixed struct size
		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// Pack struct size
			__destination[__index++] = (byte)(__structSize >> 24);
			// The struct size is written big-endian and includes these 4 header bytes, matching
			// what UnpackWireBytes checks against its limit.
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);

			// Pack codec field
			byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(codec);
			int dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			// The length prefix counts the terminator, so codec "PCMU" is written as 00 00 00 05
			// followed by the 4 bytes and a zero, 9 bytes in all.
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);
			
			// Array.CopyTo throws if the destination has too little room from the index; no
			// partial rollback happens for bytes already written.
			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			// The explicit zero terminator is what the unpacker strips by decoding length − 1
			// bytes.
			__destination[__index++] = 0;


			// Pack score field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(score);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack uploadBandwidth field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(uploadBandwidth);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack downloadBandwidth field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(downloadBandwidth);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack iceState field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(iceState);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack senderLossRate field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(senderLossRate);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack receiverLossRate field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(receiverLossRate);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack jitterBuffer field
			stringBytes = System.Text.Encoding.UTF8.GetBytes(jitterBuffer);
			dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			// After this last terminator the index has advanced by exactly the header value, given
			// the same strings that WireByteSize measured.
			__destination[__index++] = 0;
		}



		// **** IBAJSonClass specification ****

		// ************************************************************
		// Convert data to JSON value
		public JsonNode ToJson()
		{
			// Keys use the field names, and each value is stored as a JSON string.
			JsonObject __jvalue = new JsonObject();

			__jvalue["codec"] = codec;
			__jvalue["score"] = score;
			__jvalue["uploadBandwidth"] = uploadBandwidth;
			__jvalue["downloadBandwidth"] = downloadBandwidth;
			__jvalue["iceState"] = iceState;
			__jvalue["senderLossRate"] = senderLossRate;
			__jvalue["receiverLossRate"] = receiverLossRate;
			__jvalue["jitterBuffer"] = jitterBuffer;

			return __jvalue;
		}


		// ************************************************************
		// Convert data from a JSON value
		public void FromJson(JsonNode jvalue)
		{
			// JsonObject as source
			codec = (string)jvalue["codec"];
			// Each explicit conversion yields null when a key is absent, leaving that field null
			// so later packing throws, and it throws when the value is present but not a JSON
			// string.
			score = (string)jvalue["score"];
			uploadBandwidth = (string)jvalue["uploadBandwidth"];
			downloadBandwidth = (string)jvalue["downloadBandwidth"];
			iceState = (string)jvalue["iceState"];
			senderLossRate = (string)jvalue["senderLossRate"];
			receiverLossRate = (string)jvalue["receiverLossRate"];
			jitterBuffer = (string)jvalue["jitterBuffer"];
		}


		// **** IBAObjectClass specification ****

		// ************************************************************
		// Compare values with another similar object.
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// A null argument compares unequal rather than throwing.
			if (__otherObj == null)
			{
				return false;
			}

			// The argument is cast directly, so an object of another marshaling class throws
			// InvalidCastException instead of returning false.
			VoIPCallStat otherObj = (VoIPCallStat)__otherObj;

			// String inequality here compares characters ordinally, and two null fields count as
			// equal.
			if (codec != otherObj.codec)
			{
				return false;
			}

			if (score != otherObj.score)
			{
				return false;
			}

			if (uploadBandwidth != otherObj.uploadBandwidth)
			{
				return false;
			}

			if (downloadBandwidth != otherObj.downloadBandwidth)
			{
				return false;
			}

			if (iceState != otherObj.iceState)
			{
				return false;
			}

			if (senderLossRate != otherObj.senderLossRate)
			{
				return false;
			}

			if (receiverLossRate != otherObj.receiverLossRate)
			{
				return false;
			}

			if (jitterBuffer != otherObj.jitterBuffer)
			{
				return false;
			}

			// Reached only when all eight strings match; the order of checks only decides how
			// early a mismatch returns.
			return true;
		}


	}
}
