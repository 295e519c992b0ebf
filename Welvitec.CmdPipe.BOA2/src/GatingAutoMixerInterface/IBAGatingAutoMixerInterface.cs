/*
 * Converts two groups of per-channel settings to and from a big-endian binary wire format and to
 * and from JSON, and compares them field by field. Each packed record begins with a 4-byte size
 * that counts itself, followed by 4-byte fields in a fixed order. PerChannelAttrs ends with a
 * length-prefixed, null-terminated UTF-8 label. Unpacking reads fields in that order, accepts a
 * record that stops cleanly after any field, and moves the caller's index to the declared end of
 * the record so later records stay aligned. Packing writes the same layout, and WireByteSize sizes
 * the buffer for it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.GatingAutoMixerInterface
{
	// defines the attributes for a per channel audio object instance
	public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Each float, bool and enum field below takes exactly 4 bytes on the wire. They are packed
		/// and unpacked in declaration order, so reordering fields changes the format.
		/// </summary>
		private float level;
		private float minLevel;
		private float maxLevel;
		private bool mute;
		private bool crosspoint;
		private DirectOutputLogicType directOutputLogic;
		private bool manual;
		private bool nomGainEnable;
		private float offGain;
		private float gateHoldTimeMs;
		private float sideChainFilterLowFrequency;
		private float sideChainFilterHighFrequency;
		private float vcaAtkMs;
		private float vcaRlsMs;
		private float detAtkMs;
		private float detRlsMs;
		/// <summary>
		/// Must be non-null whenever WireByteSize or PackWireBytes runs, because both pass it to
		/// Encoding.UTF8.GetBytes, which throws on null.
		/// </summary>
		private string label;

		// default constructor. This constructor initializes the attributes
		// to their default value.
		public PerChannelAttrs()
		{
			level = (float)0.0;
			minLevel = (float)0.0;
			maxLevel = (float)0.0;
			mute = false;
			crosspoint = false;
			// The INVALID member is the default, and it is packed as its numeric value like any
			// other member.
			directOutputLogic = DirectOutputLogicType.INVALID_DIRECTOUTPUTLOGICTYPE;
			manual = false;
			nomGainEnable = false;
			offGain = (float)0.0;
			gateHoldTimeMs = (float)0.0;
			sideChainFilterLowFrequency = (float)0.0;
			sideChainFilterHighFrequency = (float)0.0;
			vcaAtkMs = (float)0.0;
			vcaRlsMs = (float)0.0;
			detAtkMs = (float)0.0;
			detRlsMs = (float)0.0;
			label = string.Empty;
		}

		// accessor for 'Level'
		public float Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}

		// accessor for 'MinLevel'
		public float MinLevel
		{
			get
			{
				return minLevel;
			}
			set
			{
				minLevel = value;
			}
		}

		// accessor for 'MaxLevel'
		public float MaxLevel
		{
			get
			{
				return maxLevel;
			}
			set
			{
				maxLevel = value;
			}
		}

		// accessor for 'Mute'
		public bool Mute
		{
			get
			{
				return mute;
			}
			set
			{
				mute = value;
			}
		}

		// accessor for 'Crosspoint'
		public bool Crosspoint
		{
			get
			{
				return crosspoint;
			}
			set
			{
				crosspoint = value;
			}
		}

		// accessor for 'DirectOutputLogic'
		public DirectOutputLogicType DirectOutputLogic
		{
			get
			{
				return directOutputLogic;
			}
			set
			{
				directOutputLogic = value;
			}
		}

		// accessor for 'Manual'
		public bool Manual
		{
			get
			{
				return manual;
			}
			set
			{
				manual = value;
			}
		}

		// accessor for 'NomGainEnable'
		public bool NomGainEnable
		{
			get
			{
				return nomGainEnable;
			}
			set
			{
				nomGainEnable = value;
			}
		}

		// accessor for 'OffGain'
		public float OffGain
		{
			get
			{
				return offGain;
			}
			set
			{
				offGain = value;
			}
		}

		// accessor for 'GateHoldTimeMs'
		public float GateHoldTimeMs
		{
			get
			{
				return gateHoldTimeMs;
			}
			set
			{
				gateHoldTimeMs = value;
			}
		}

		// accessor for 'SideChainFilterLowFrequency'
		public float SideChainFilterLowFrequency
		{
			get
			{
				return sideChainFilterLowFrequency;
			}
			set
			{
				sideChainFilterLowFrequency = value;
			}
		}

		// accessor for 'SideChainFilterHighFrequency'
		public float SideChainFilterHighFrequency
		{
			get
			{
				return sideChainFilterHighFrequency;
			}
			set
			{
				sideChainFilterHighFrequency = value;
			}
		}

		// accessor for 'VcaAtkMs'
		public float VcaAtkMs
		{
			get
			{
				return vcaAtkMs;
			}
			set
			{
				vcaAtkMs = value;
			}
		}

		// accessor for 'VcaRlsMs'
		public float VcaRlsMs
		{
			get
			{
				return vcaRlsMs;
			}
			set
			{
				vcaRlsMs = value;
			}
		}

		// accessor for 'DetAtkMs'
		public float DetAtkMs
		{
			get
			{
				return detAtkMs;
			}
			set
			{
				detAtkMs = value;
			}
		}

		// accessor for 'DetRlsMs'
		public float DetRlsMs
		{
			get
			{
				return detRlsMs;
			}
			set
			{
				detRlsMs = value;
			}
		}

		// accessor for 'Label'
		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

		/// <summary>
		/// The 4-byte size header plus 16 fixed 4-byte fields give 68 bytes. The label adds its
		/// UTF-8 byte count plus 5, which covers the 4-byte length prefix and the null terminator.
		/// For the label "Mic1" that is 68 + 4 + 5 = 77. The count is in bytes, not characters, so
		/// "é" adds 2 rather than 1. PackWireBytes writes this value into the record's size header.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return ( 
					4 + // struct size
					4 + // level 
					4 + // minLevel 
					4 + // maxLevel 
					4 + // mute 
					4 + // crosspoint 
					4 + // directOutputLogic 
					4 + // manual 
					4 + // nomGainEnable 
					4 + // offGain 
					4 + // gateHoldTimeMs 
					4 + // sideChainFilterLowFrequency 
					4 + // sideChainFilterHighFrequency 
					4 + // vcaAtkMs 
					4 + // vcaRlsMs 
					4 + // detAtkMs 
					4 + // detRlsMs 
					Encoding.UTF8.GetBytes(label).Length+5 );
			}
		}
		/// <summary>
		/// False because the label length, and so WireByteSize, changes with the label text.
		/// </summary>
		public bool SizeIsConstant {
			get {
				return false;
			}
		}
		public System.Type ValueType() {
			return typeof(PerChannelAttrs);
		}
		/// <summary>
		/// Returns this same instance, not a copy, so changes made through the result affect this
		/// object.
		/// </summary>
		public Object AsValue(){
			return this;
		}
		// unpack the data contained in the byte array in network byte-order
		// to a PerChannelAttrs object. For the case of PerChannelAttrs objects 
		// that include variable length structures and/or string elements, this 
		// method will also set the current length of the object.
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			// Treats the whole array as one record that starts at offset 0.
			int __index = 0;
			return UnpackWireBytes(__wireBytes,ref  __index, __wireBytes.Length);
		}
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// Kept so the index can be restored on failure and the record's end computed as
			// savedIndex + structSize.
			int savedIndex = __index;
			int __structSize = 0;

			// validate the length of what we were given
			bool success = (__index+4<=__indexLimit);
			// At least the 4-byte size header must fit before the limit, or nothing is read and
			// false is returned.
			if(success) {
				// decode the size of the structure
				__structSize = (int)(__wireBytes[__index]<<24);
				// The size is assembled big-endian. A first byte of 0x80 or more gives a negative
				// int, which then fails the check that the size is greater than 4.
				__structSize |= (int)(__wireBytes[__index+1]<<16);
				__structSize |= (int)(__wireBytes[__index+2]<<8);
				__structSize |= (int)(__wireBytes[__index+3]);
				__index += 4;

				// validate the size of the structure
				if(__structSize > 4 &&
					savedIndex+__structSize <=__indexLimit)
				{
					// restrict index to the end of the structure
					__indexLimit = savedIndex+__structSize;

					// unpack the data contained in the byte array
					// into the PerChannelAttrs object
					{
						// This guard repeats before every field. If fewer than 4 bytes remain, the
						// result is success only when the index sits exactly on the record end. A
						// record can therefore stop after any whole field, and the unread fields
						// keep their current values. For example, a size of 12 reads only level
						// and minLevel. A leftover of 1 to 3 bytes fails.
						if( __index+4>__indexLimit) {
							success = __index==__indexLimit;
						} else {
							{
								// The big-endian wire bytes are copied in reverse order before
								// BitConverter.ToSingle. This mirrors the reversal PackWireBytes
								// applies to BitConverter.GetBytes output.
								byte[] tmp = new byte[4];
								tmp[0] = __wireBytes[__index+3];
								tmp[1] = __wireBytes[__index+2];
								tmp[2] = __wireBytes[__index+1];
								tmp[3] = __wireBytes[__index];
								level = System.BitConverter.ToSingle(tmp, 0);
							}
							__index += 4;

							if( __index+4>__indexLimit) {
								success = __index==__indexLimit;
							} else {
								{
									byte[] tmp = new byte[4];
									tmp[0] = __wireBytes[__index+3];
									tmp[1] = __wireBytes[__index+2];
									tmp[2] = __wireBytes[__index+1];
									tmp[3] = __wireBytes[__index];
									minLevel = System.BitConverter.ToSingle(tmp, 0);
								}
								__index += 4;

								if( __index+4>__indexLimit) {
									success = __index==__indexLimit;
								} else {
									{
										byte[] tmp = new byte[4];
										tmp[0] = __wireBytes[__index+3];
										tmp[1] = __wireBytes[__index+2];
										tmp[2] = __wireBytes[__index+1];
										tmp[3] = __wireBytes[__index];
										maxLevel = System.BitConverter.ToSingle(tmp, 0);
									}
									__index += 4;

									if( __index+4>__indexLimit) {
										success = __index==__indexLimit;
									} else {
										// All four bytes are combined, so any non-zero value reads
										// as true, not only the 1 that packing writes.
										mute = (((__wireBytes[__index]<<24)|(__wireBytes[__index+1]<<16)|(__wireBytes[__index+2]<<8)|(__wireBytes[__index+3])) != 0);
										__index += 4;

										if( __index+4>__indexLimit) {
											success = __index==__indexLimit;
										} else {
											crosspoint = (((__wireBytes[__index]<<24)|(__wireBytes[__index+1]<<16)|(__wireBytes[__index+2]<<8)|(__wireBytes[__index+3])) != 0);
											__index += 4;

											if( __index+4>__indexLimit) {
												success = __index==__indexLimit;
											} else {
												// The number is cast without a range check, so a
												// value that matches no named member is kept as a
												// bare number.
												directOutputLogic = (DirectOutputLogicType)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]);
												__index += 4;

												if( __index+4>__indexLimit) {
													success = __index==__indexLimit;
												} else {
													// Decoded the same way as mute: any non-zero 32-bit
													// value means true.
													manual = (((__wireBytes[__index]<<24)|(__wireBytes[__index+1]<<16)|(__wireBytes[__index+2]<<8)|(__wireBytes[__index+3])) != 0);
													__index += 4;

													if( __index+4>__indexLimit) {
														success = __index==__indexLimit;
													} else {
														nomGainEnable = (((__wireBytes[__index]<<24)|(__wireBytes[__index+1]<<16)|(__wireBytes[__index+2]<<8)|(__wireBytes[__index+3])) != 0);
														__index += 4;

														if( __index+4>__indexLimit) {
															success = __index==__indexLimit;
														} else {
															{
																byte[] tmp = new byte[4];
																tmp[0] = __wireBytes[__index+3];
																tmp[1] = __wireBytes[__index+2];
																tmp[2] = __wireBytes[__index+1];
																tmp[3] = __wireBytes[__index];
																// Same reversed-byte float decoding as level.
																offGain = System.BitConverter.ToSingle(tmp, 0);
															}
															__index += 4;

															if( __index+4>__indexLimit) {
																success = __index==__indexLimit;
															} else {
																{
																	byte[] tmp = new byte[4];
																	tmp[0] = __wireBytes[__index+3];
																	tmp[1] = __wireBytes[__index+2];
																	tmp[2] = __wireBytes[__index+1];
																	tmp[3] = __wireBytes[__index];
																	gateHoldTimeMs = System.BitConverter.ToSingle(tmp, 0);
																}
																__index += 4;

																if( __index+4>__indexLimit) {
																	success = __index==__indexLimit;
																} else {
																	{
																		byte[] tmp = new byte[4];
																		tmp[0] = __wireBytes[__index+3];
																		tmp[1] = __wireBytes[__index+2];
																		tmp[2] = __wireBytes[__index+1];
																		tmp[3] = __wireBytes[__index];
																		sideChainFilterLowFrequency = System.BitConverter.ToSingle(tmp, 0);
																	}
																	__index += 4;

																	if( __index+4>__indexLimit) {
																		success = __index==__indexLimit;
																	} else {
																		{
																			byte[] tmp = new byte[4];
																			tmp[0] = __wireBytes[__index+3];
																			tmp[1] = __wireBytes[__index+2];
																			tmp[2] = __wireBytes[__index+1];
																			tmp[3] = __wireBytes[__index];
																			sideChainFilterHighFrequency = System.BitConverter.ToSingle(tmp, 0);
																		}
																		__index += 4;

																		// Each time field here uses the same 4-byte reversal
																		// as the other floats.
																		if( __index+4>__indexLimit) {
																			success = __index==__indexLimit;
																		} else {
																			{
																				byte[] tmp = new byte[4];
																				tmp[0] = __wireBytes[__index+3];
																				tmp[1] = __wireBytes[__index+2];
																				tmp[2] = __wireBytes[__index+1];
																				tmp[3] = __wireBytes[__index];
																				vcaAtkMs = System.BitConverter.ToSingle(tmp, 0);
																			}
																			__index += 4;

																			if( __index+4>__indexLimit) {
																				success = __index==__indexLimit;
																			} else {
																				{
																					byte[] tmp = new byte[4];
																					tmp[0] = __wireBytes[__index+3];
																					tmp[1] = __wireBytes[__index+2];
																					tmp[2] = __wireBytes[__index+1];
																					tmp[3] = __wireBytes[__index];
																					vcaRlsMs = System.BitConverter.ToSingle(tmp, 0);
																				}
																				__index += 4;

																				if( __index+4>__indexLimit) {
																					success = __index==__indexLimit;
																				} else {
																					{
																						byte[] tmp = new byte[4];
																						tmp[0] = __wireBytes[__index+3];
																						tmp[1] = __wireBytes[__index+2];
																						tmp[2] = __wireBytes[__index+1];
																						tmp[3] = __wireBytes[__index];
																						detAtkMs = System.BitConverter.ToSingle(tmp, 0);
																					}
																					__index += 4;

																					if( __index+4>__indexLimit) {
																						success = __index==__indexLimit;
																					} else {
																						{
																							byte[] tmp = new byte[4];
																							tmp[0] = __wireBytes[__index+3];
																							tmp[1] = __wireBytes[__index+2];
																							tmp[2] = __wireBytes[__index+1];
																							tmp[3] = __wireBytes[__index];
																							detRlsMs = System.BitConverter.ToSingle(tmp, 0);
																						}
																						__index += 4;

																						if( __index+4>__indexLimit) {
																							// If the record ends before the label's length
																							// prefix, success still holds when exactly at the
																							// limit, and the current label stays unchanged.
																							success = __index==__indexLimit;
																						} else {
																							// unpack the variable length string element
																							uint label_len = (uint)( ((uint)__wireBytes[__index]<<24)
																								|((uint)__wireBytes[__index+1]<<16)   
																								|((uint)__wireBytes[__index+2]<<8)
																								|((uint)__wireBytes[__index+3]));
																							// label_len counts the string bytes plus the null
																							// terminator. This matches label_size in
																							// PackWireBytes.
																							__index += 4;

																							// The uint length makes this sum wider than int, so
																							// a huge prefix fails this bound test instead of
																							// wrapping. Unlike the fixed fields, a label that
																							// runs past the record end is a failure, not a clean
																							// stop.
																							if(__index+label_len > __indexLimit) {
																								success = false;
																							} else {
																								// extract the string contents (subtract 1 byte for the length to account for the null
																								// terminator)
																								if(label_len > 1)
																									label = Encoding.UTF8.GetString(__wireBytes, __index, (int)(label_len-1));
																								else
																									label = string.Empty;
																								// The whole declared length, including the
																								// terminator, is consumed. For "Mic1", 4 bytes are
																								// decoded and 5 are skipped. A length of 0 or 1
																								// gives an empty label.
																								__index += (int)label_len;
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
					}
				}
				else {
					// A size of 4 or less, or a size that reaches past the caller's limit, rejects
					// the record before any field is read.
					success = false;	// failure: invalid __structSize
				}
			} 
			// On success the index jumps to the declared record end, so any bytes after the last
			// known field are skipped. On failure the index is restored, but fields already
			// assigned keep their new values.
			if(success) {
				__index = savedIndex + __structSize;
			} else {
				__index = savedIndex;
			}
			return success;
		}

		// Pack the PerChannelAttrs object into a byte array in network byte order.
		public byte[] PackWireBytes()
		{
			// allocate the packed byte stream
			int byte_count = WireByteSize;
			// The buffer is exactly WireByteSize bytes, and the private overload fills it
			// completely.
			byte[]  __destination = new Byte[byte_count];

			int __index = 0;

			// pack the packet into a byte array
			PackWireBytes(__destination, ref __index, byte_count);

			return __destination;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// Writes at the caller's index and advances it. The caller must provide at least
			// WireByteSize bytes from that position.
			PackWireBytes(__destination,ref __index, WireByteSize);
		}
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// encode the structure size
			__destination[__index++] = (byte)(__structSize>>24);
			// The size header is written big-endian. It is the full record length, including these
			// 4 bytes, which the unpacker uses to find the record end.
			__destination[__index++] = (byte)(__structSize>>16);
			__destination[__index++] = (byte)(__structSize>>8);
			__destination[__index++] = (byte)(__structSize);

			{
				// GetBytes output is written in reverse to produce the wire order, and the
				// unpacker undoes this with the same reversal.
				byte[] bytes = System.BitConverter.GetBytes(level);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(minLevel);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(maxLevel);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			// A bool is written as three zero bytes followed by 0 or 1, which fills the 4-byte
			// slot.
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(mute != false ? 1 : 0);

			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(crosspoint != false ? 1 : 0);

			// The enum's numeric value is cast to uint and written big-endian in 4 bytes, matching
			// the unpacker's cast.
			__destination[__index++] = (byte)((uint)directOutputLogic>>24);
			__destination[__index++] = (byte)((uint)directOutputLogic>>16);
			__destination[__index++] = (byte)((uint)directOutputLogic>>8);
			__destination[__index++] = (byte)((uint)directOutputLogic);

			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(manual != false ? 1 : 0);

			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(nomGainEnable != false ? 1 : 0);

			{
				// The remaining floats use the same reversed GetBytes packing as level.
				byte[] bytes = System.BitConverter.GetBytes(offGain);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(gateHoldTimeMs);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(sideChainFilterLowFrequency);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(sideChainFilterHighFrequency);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(vcaAtkMs);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(vcaRlsMs);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(detAtkMs);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			{
				byte[] bytes = System.BitConverter.GetBytes(detRlsMs);
				__destination[__index++] = (byte)(bytes[3]);
				__destination[__index++] = (byte)(bytes[2]);
				__destination[__index++] = (byte)(bytes[1]);
				__destination[__index++] = (byte)(bytes[0]);
			}

			// pack the variable length string element 
			byte[] labelArray = Encoding.UTF8.GetBytes(label);
			// One byte is added for the null terminator written below. The unpacker subtracts this
			// byte again when it decodes the string.
			int label_size = labelArray.Length +1;
			__destination[__index++] = (byte)((uint)label_size>>24);
			__destination[__index++] = (byte)((uint)label_size>>16);
			__destination[__index++] = (byte)((uint)label_size>>8);
			__destination[__index++] = (byte)((uint)label_size);

			// Copies the UTF-8 bytes directly after the length prefix. The terminator follows so
			// the written total matches the +5 in WireByteSize.
			labelArray.CopyTo(__destination, __index);
			__index += labelArray.Length;
			__destination[__index++] = (byte)('\0');
		}

		// Export GatingAutoMixerInterface::PerChannelAttrs object as a JSON node.
		public  JsonNode ToJson()
		{
			// build and populate the json object
			return new JsonObject() {
				{ "level", level },
				{ "minLevel", minLevel },
				{ "maxLevel", maxLevel },
				{ "mute", mute },
				{ "crosspoint", crosspoint },
				{ "directOutputLogic", directOutputLogic.ToString() },
				{ "manual", manual },
				{ "nomGainEnable", nomGainEnable },
				{ "offGain", offGain },
				{ "gateHoldTimeMs", gateHoldTimeMs },
				{ "sideChainFilterLowFrequency", sideChainFilterLowFrequency },
				{ "sideChainFilterHighFrequency", sideChainFilterHighFrequency },
				{ "vcaAtkMs", vcaAtkMs },
				{ "vcaRlsMs", vcaRlsMs },
				{ "detAtkMs", detAtkMs },
				{ "detRlsMs", detRlsMs },
				{ "label", label }};
		}

		// Populate the GatingAutoMixerInterface::PerChannelAttrs object from a
		// JSON node.
		public void FromJson(JsonNode jvalue)
		{
			// Each explicit JsonNode cast throws if its property is missing or holds the wrong
			// JSON type. Fields assigned before such a throw keep their new values.
			level = (float)jvalue["level"];
			minLevel = (float)jvalue["minLevel"];
			maxLevel = (float)jvalue["maxLevel"];
			mute = (bool)jvalue["mute"];
			crosspoint = (bool)jvalue["crosspoint"];
			// Parses the enum by its member name, the form ToJson writes. Enum.Parse also accepts
			// a numeric string, so a bare number written for an unnamed value can be read back.
			directOutputLogic = (DirectOutputLogicType)Enum.Parse(typeof(DirectOutputLogicType),jvalue["directOutputLogic"].ToString());
			manual = (bool)jvalue["manual"];
			nomGainEnable = (bool)jvalue["nomGainEnable"];
			offGain = (float)jvalue["offGain"];
			gateHoldTimeMs = (float)jvalue["gateHoldTimeMs"];
			sideChainFilterLowFrequency = (float)jvalue["sideChainFilterLowFrequency"];
			sideChainFilterHighFrequency = (float)jvalue["sideChainFilterHighFrequency"];
			vcaAtkMs = (float)jvalue["vcaAtkMs"];
			vcaRlsMs = (float)jvalue["vcaRlsMs"];
			detAtkMs = (float)jvalue["detAtkMs"];
			detRlsMs = (float)jvalue["detRlsMs"];
			// A label that is missing or null in the JSON leaves this field null, which the
			// packing methods require to be non-null.
			label = (string)jvalue["label"];
		}

		// This method compares the values of two PerChannelAttrs objects
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// Null yields false. An object of another IBAWireStructMarshalingClass type throws at
			// the cast below instead.
			if (__otherObj == null) {
				return false;
			}
			PerChannelAttrs _otherObj = (PerChannelAttrs)__otherObj;
			// Floats are compared with !=, so a NaN field never equals another NaN, and two
			// objects holding NaN compare unequal.
			if (level != _otherObj.level)
				return false;
			if (minLevel != _otherObj.minLevel)
				return false;
			if (maxLevel != _otherObj.maxLevel)
				return false;
			if (mute != _otherObj.mute)
				return false;
			if (crosspoint != _otherObj.crosspoint)
				return false;
			if (directOutputLogic != _otherObj.directOutputLogic)
				return false;
			if (manual != _otherObj.manual)
				return false;
			if (nomGainEnable != _otherObj.nomGainEnable)
				return false;
			if (offGain != _otherObj.offGain)
				return false;
			if (gateHoldTimeMs != _otherObj.gateHoldTimeMs)
				return false;
			if (sideChainFilterLowFrequency != _otherObj.sideChainFilterLowFrequency)
				return false;
			if (sideChainFilterHighFrequency != _otherObj.sideChainFilterHighFrequency)
				return false;
			if (vcaAtkMs != _otherObj.vcaAtkMs)
				return false;
			if (vcaRlsMs != _otherObj.vcaRlsMs)
				return false;
			if (detAtkMs != _otherObj.detAtkMs)
				return false;
			if (detRlsMs != _otherObj.detRlsMs)
				return false;
			// String != compares by ordinal character content, so labels that differ only in case
			// are unequal.
			if (label != _otherObj.label)
				return false;
			return true;
		}

	}

	/// <summary>
	/// Holds a gate-logic enum and an invert flag. It uses the same size-prefixed big-endian format
	/// as PerChannelAttrs but has no variable part, so every record is 12 bytes.
	/// </summary>
	public sealed class PerLogicChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private GateLogicType gateLogic;
		private bool invert;
		// default constructor. This constructor initializes the attributes
		// to their default value.
		public PerLogicChannelAttrs()
		{
			gateLogic = GateLogicType.INVALID_GATELOGICTYPE;
			invert = false;
		}
		// accessor for 'GateLogic'
		public GateLogicType GateLogic
		{
			get
			{
				return this.gateLogic;
			}
			set
			{
				this.gateLogic = value;
			}
		}
		// accessor for 'Invert'
		public bool Invert
		{
			get
			{
				return invert;
			}
			set
			{
				invert = value;
			}
		}
		/// <summary>
		/// A 4-byte header plus two 4-byte fields gives 12. PackWireBytes writes this as the size
		/// header.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return ( 
					4 + // struct size
					4 + // gateLogic 
					4 + // invert 
					0);
			}
		}
		public bool SizeIsConstant {
			get {
				// True because no string or variable-length member exists, so WireByteSize is
				// always 12.
				return true;
			}
		}
		public System.Type ValueType() {
			return typeof(PerLogicChannelAttrs);
		}
		public Object AsValue(){
			return this;
		}
		// unpack the data contained in the byte array in network byte-order
		// to a PerLogicChannelAttrs object. For the case of PerLogicChannelAttrs objects 
		// that include variable length structures and/or string elements, this 
		// method will also set the current length of the object.
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			// Unpacks one record that starts at offset 0 of the whole array.
			return UnpackWireBytes(__wireBytes,ref  __index, __wireBytes.Length);
		}
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// Used to restore the index on failure and to find the record end.
			int savedIndex = __index;
			int __structSize = 0;

			// validate the length of what we were given
			bool success = (__index+4<=__indexLimit);
			// The 4-byte size header must fit before the limit, or false is returned with the
			// index unchanged.
			if(success) {
				// decode the size of the structure
				__structSize = (int)(__wireBytes[__index]<<24);
				// The size is assembled big-endian. A first byte of 0x80 or more yields a negative
				// size, which the next check rejects.
				__structSize |= (int)(__wireBytes[__index+1]<<16);
				__structSize |= (int)(__wireBytes[__index+2]<<8);
				__structSize |= (int)(__wireBytes[__index+3]);
				__index += 4;

				// validate the size of the structure
				if(__structSize > 4 &&
					savedIndex+__structSize <=__indexLimit)
				{
					// restrict index to the end of the structure
					__indexLimit = savedIndex+__structSize;

					// unpack the data contained in the byte array
					// into the PerLogicChannelAttrs object
					{
						// A record may end after the header or after gateLogic. For example, a
						// size of 8 reads only gateLogic, and invert keeps its current value. A
						// leftover of 1 to 3 bytes fails.
						if( __index+4>__indexLimit) {
							success = __index==__indexLimit;
						} else {
							// No range check is made, so an unnamed numeric value is stored as it
							// is.
							gateLogic = (GateLogicType)(__wireBytes[__index]<<24|__wireBytes[__index+1]<<16|__wireBytes[__index+2]<<8|__wireBytes[__index+3]);
							__index += 4;

							if( __index+4>__indexLimit) {
								success = __index==__indexLimit;
							} else {
								// Any non-zero 32-bit value reads as true.
								invert = (((__wireBytes[__index]<<24)|(__wireBytes[__index+1]<<16)|(__wireBytes[__index+2]<<8)|(__wireBytes[__index+3])) != 0);
								__index += 4;
							}
						}		
					}
				}		
				else {
					// Rejects a size of 4 or less, or one that reaches past the caller's limit.
					success = false;	// failure: invalid __structSize
				}
			} 
			if(success) {
				// Skips to the declared record end, so a longer record from a wider layout is
				// stepped over cleanly.
				__index = savedIndex + __structSize;
			} else {
				__index = savedIndex;
			}
			return success;
		}

		// Pack the PerLogicChannelAttrs object into a byte array in network byte order.
		public byte[] PackWireBytes()
		{
			// allocate the packed byte stream
			int byte_count = WireByteSize;
			// The buffer is exactly 12 bytes, which the private overload fills.
			byte[]  __destination = new Byte[byte_count];

			int __index = 0;

			// pack the packet into a byte array
			PackWireBytes(__destination, ref __index, byte_count);

			return __destination;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller's array must have at least 12 bytes free from the index, which is then
			// advanced by 12.
			PackWireBytes(__destination,ref __index, WireByteSize);
		}
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// encode the structure size
			__destination[__index++] = (byte)(__structSize>>24);
			__destination[__index++] = (byte)(__structSize>>16);
			__destination[__index++] = (byte)(__structSize>>8);
			__destination[__index++] = (byte)(__structSize);

			// The enum value is cast to uint and written big-endian, which the unpacker reverses.
			__destination[__index++] = (byte)((uint)gateLogic>>24);
			__destination[__index++] = (byte)((uint)gateLogic>>16);
			__destination[__index++] = (byte)((uint)gateLogic>>8);
			__destination[__index++] = (byte)((uint)gateLogic);

			// The bool is written as three zero bytes and then 0 or 1.
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(invert != false ? 1 : 0);
		}
		// Export GatingAutoMixerInterface::PerLogicChannelAttrs object as a JSON node.
		public  JsonNode ToJson()
		{
			// build and populate the json object
			return new JsonObject() {
				{ "gateLogic", gateLogic.ToString() },
				{ "invert", invert }};
		}

		// Populate the GatingAutoMixerInterface::PerLogicChannelAttrs object from a
		// JSON node.
		public void FromJson(JsonNode jvalue)
		{
			// Parses the member name that ToJson writes. A missing gateLogic property throws.
			gateLogic = (GateLogicType)Enum.Parse(typeof(GateLogicType),jvalue["gateLogic"].ToString());
			// Throws if invert is missing or not a JSON boolean. gateLogic has already been
			// assigned by then.
			invert = (bool)jvalue["invert"];
		}

		// This method compares the values of two PerLogicChannelAttrs objects
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// Null yields false. An object of another IBAWireStructMarshalingClass type throws at
			// the cast.
			if (__otherObj == null) {
				return false;
			}
			PerLogicChannelAttrs _otherObj = (PerLogicChannelAttrs)__otherObj;
			// Both fields must match for the objects to count as equal.
			if (gateLogic != _otherObj.gateLogic)
				return false;
			if (invert != _otherObj.invert)
				return false;
			return true;
		}

	}

}
