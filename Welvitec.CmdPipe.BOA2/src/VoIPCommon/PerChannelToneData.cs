/*
 * Holds ten per-channel tone and DTMF settings and converts them to and from a big-endian wire
 * record and a JSON object. The wire record is a 4-byte length header followed by ten 4-byte
 * fields, in the order the private fields are declared. PackWireBytes writes that order and
 * UnpackWireBytes reads it back, so the two must be changed together. UnpackWireBytes accepts
 * records shorter or longer than 44 bytes if they end on a field boundary, and fields a short
 * record leaves out keep their current values. ToJson and FromJson use the field names as keys and
 * enum member names as values, and ValueEquals compares all ten fields.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;
using Welvitec.CmdPipe.Shared.BPApiClasses;


namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
	/// <summary>
	/// A mutable settings object: each property is a plain get/set on its field with no range
	/// checks, so any value set is packed or serialized as it is.
	/// </summary>
	public sealed class PerChannelToneData  : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private	RingType	type;
		private	uint	dtmfOnTime;
		private	uint	dtmfOffTime;
		private	float	txDtmfLevel;
		private	float	localDtmfLevel;
		private	bool	localDtmfMute;
		private	float	cPTLevel;
		private	bool	oobDtmfEnable;
		private	uint	oobDtmfPayloadType;
		private	DtmfSipInfo	dtmfViaSipInfo;

		/// <summary>
		/// Both enum fields start at their INVALID_ members and the rest at zero or false; these
		/// are the values an unpack keeps for fields that a short record leaves out.
		/// </summary>
		public PerChannelToneData()
		{
			type = RingType.INVALID_RINGTYPE;
			dtmfOnTime = 0;
			dtmfOffTime = 0;
			txDtmfLevel = 0f;
			localDtmfLevel = 0f;
			localDtmfMute = false;
			cPTLevel = 0f;
			oobDtmfEnable = false;
			oobDtmfPayloadType = 0;
			dtmfViaSipInfo = DtmfSipInfo.INVALID_DTMFSIPINFO;
		}

		public RingType Type  
		{  
			get { return type; }
			set { type = value; }  
		}
		public uint DtmfOnTime  
		{  
			get { return dtmfOnTime; }
			set { dtmfOnTime = value; }  
		}
		public uint DtmfOffTime  
		{  
			get { return dtmfOffTime; }
			set { dtmfOffTime = value; }  
		}
		public float TxDtmfLevel  
		{  
			get { return txDtmfLevel; }
			set { txDtmfLevel = value; }  
		}
		public float LocalDtmfLevel  
		{  
			get { return localDtmfLevel; }
			set { localDtmfLevel = value; }  
		}
		public bool LocalDtmfMute  
		{  
			get { return localDtmfMute; }
			set { localDtmfMute = value; }  
		}
		public float CPTLevel  
		{  
			get { return cPTLevel; }
			set { cPTLevel = value; }  
		}
		public bool OobDtmfEnable  
		{  
			get { return oobDtmfEnable; }
			set { oobDtmfEnable = value; }  
		}
		public uint OobDtmfPayloadType  
		{  
			get { return oobDtmfPayloadType; }
			set { oobDtmfPayloadType = value; }  
		}
		public DtmfSipInfo DtmfViaSipInfo  
		{  
			get { return dtmfViaSipInfo; }
			set { dtmfViaSipInfo = value; }  
		}

		/// <summary>
		/// 44 bytes is the 4-byte length header plus ten 4-byte fields, and it must change whenever
		/// PackWireBytes writes a field more or less.
		/// </summary>
		public int WireByteSize
		{
			get { return 44; }
		}

		/// <summary>
		/// The length never depends on field values, since every field, bools included, takes
		/// exactly four bytes.
		/// </summary>
		public bool SizeIsConstant
		{
		    get { return true; }
		}

		public Type ValueType()	//	Used to implement IBAObjectClass.
		{	
			return this.GetType();
		}
		
		public object AsValue()	//	Used to implement IBAObjectClass.
		{	
			return this;
		}

		/// <summary>
		/// Reads one record from byte 0 with the whole array as the limit; any bytes after the
		/// record's stated size are ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// On success this advances __index by the size in the record header, not by the bytes
		/// actually read, so a caller walking a buffer of records lands on the next one even when
		/// the sender's record is longer or shorter than 44 bytes. On failure __index is left
		/// unchanged.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __idx = __index;
			int __structSize = 0;
			// Fails at once when fewer than four bytes remain for the length header.
			bool __success = (__idx + 4 <= __indexLimit);
			if ( __success )
			{
				// The header is a big-endian int, so the bytes 00 00 00 2C give 44.
				__structSize = (int)(__wireBytes[__idx] << 24);
				__structSize |= (__wireBytes[__idx + 1] << 16);
				__structSize |= (__wireBytes[__idx + 2] << 8);
				__structSize |= (__wireBytes[__idx + 3]);
				__idx += 4;
				// A size of 4 or less leaves no room for any field, and a size running past
				// __indexLimit means the record is cut short; both fail before any field is
				// touched.
				if ( __structSize <= 4 || (__index + __structSize) > __indexLimit )
				{
					__success = false;
				}
				else
				{
					// From here on the limit is the end of this record, so no field read can run
					// into the next record.
					__indexLimit = __index + __structSize;

			// Each field is read only if four bytes remain; otherwise success depends on being
			// exactly at the record end. With a header size of 8, type is read, __idx reaches 8
			// and the call succeeds with the other nine fields untouched. With a size of 10, __idx
			// stops at 8, short of 10, and the call fails, but type has already been overwritten.
			if ( __idx + 4 > __indexLimit )
			{
				__success = (__idx == __indexLimit);
			}
			else
			{
				// Enum fields are read as a big-endian int and cast with no check that the value
				// names a defined member.
				this.type = (RingType)((__wireBytes[__idx] << 24)
					| (__wireBytes[__idx + 1] << 16)
					| (__wireBytes[__idx + 2] << 8)
					| (__wireBytes[__idx + 3]));
				__idx += 4;

				if ( __idx + 4 > __indexLimit )
				{
					__success = (__idx == __indexLimit);
				}
				else
				{
					this.dtmfOnTime = ((uint)(__wireBytes[__idx])) << 24;
					this.dtmfOnTime |= ((uint)(__wireBytes[__idx + 1])) << 16;
					this.dtmfOnTime |= ((uint)(__wireBytes[__idx + 2])) << 8;
					this.dtmfOnTime |= (uint)(__wireBytes[__idx + 3]);
					__idx += 4;

					if ( __idx + 4 > __indexLimit )
					{
						__success = (__idx == __indexLimit);
					}
					else
					{
						this.dtmfOffTime = ((uint)(__wireBytes[__idx])) << 24;
						this.dtmfOffTime |= ((uint)(__wireBytes[__idx + 1])) << 16;
						this.dtmfOffTime |= ((uint)(__wireBytes[__idx + 2])) << 8;
						this.dtmfOffTime |= (uint)(__wireBytes[__idx + 3]);
						__idx += 4;

						if ( __idx + 4 > __indexLimit )
						{
							__success = (__idx == __indexLimit);
						}
						else
						{
							// Float bytes arrive most significant first and are put back into
							// BitConverter order, undoing the reversal in PackWireBytes, so the
							// pair round-trips the float's bits.
							byte[] __fourBytes = new byte[4];
							// 4-Byte Float Representation  --  Reverse byte order.
							__fourBytes[0] = __wireBytes[__idx + 3];
							__fourBytes[1] = __wireBytes[__idx + 2];
							__fourBytes[2] = __wireBytes[__idx + 1];
							__fourBytes[3] = __wireBytes[__idx];
							this.txDtmfLevel = BitConverter.ToSingle(__fourBytes, 0 );
							__idx += 4;

							if ( __idx + 4 > __indexLimit )
							{
								__success = (__idx == __indexLimit);
							}
							else
							{
								__fourBytes = new byte[4];
								// 4-Byte Float Representation  --  Reverse byte order.
								__fourBytes[0] = __wireBytes[__idx + 3];
								__fourBytes[1] = __wireBytes[__idx + 2];
								__fourBytes[2] = __wireBytes[__idx + 1];
								__fourBytes[3] = __wireBytes[__idx];
								this.localDtmfLevel = BitConverter.ToSingle(__fourBytes, 0 );
								__idx += 4;

								if ( __idx + 4 > __indexLimit )
								{
									__success = (__idx == __indexLimit);
								}
								else
								{
									// A bool is true when any of its four bytes is nonzero, so the
									// 00 00 00 01 written by PackWireBytes reads as true, and so
									// does any other nonzero pattern.
									this.localDtmfMute = ((__wireBytes[__idx] != 0) || (__wireBytes[__idx + 1] != 0) || (__wireBytes[__idx + 2] != 0) || (__wireBytes[__idx + 3] != 0));
									__idx += 4;

									if ( __idx + 4 > __indexLimit )
									{
										__success = (__idx == __indexLimit);
									}
									else
									{
										__fourBytes = new byte[4];
										// 4-Byte Float Representation  --  Reverse byte order.
										__fourBytes[0] = __wireBytes[__idx + 3];
										__fourBytes[1] = __wireBytes[__idx + 2];
										__fourBytes[2] = __wireBytes[__idx + 1];
										__fourBytes[3] = __wireBytes[__idx];
										this.cPTLevel = BitConverter.ToSingle(__fourBytes, 0 );
										__idx += 4;

										if ( __idx + 4 > __indexLimit )
										{
											__success = (__idx == __indexLimit);
										}
										else
										{
											this.oobDtmfEnable = ((__wireBytes[__idx] != 0) || (__wireBytes[__idx + 1] != 0) || (__wireBytes[__idx + 2] != 0) || (__wireBytes[__idx + 3] != 0));
											__idx += 4;

											if ( __idx + 4 > __indexLimit )
											{
												__success = (__idx == __indexLimit);
											}
											else
											{
												this.oobDtmfPayloadType = ((uint)(__wireBytes[__idx])) << 24;
												this.oobDtmfPayloadType |= ((uint)(__wireBytes[__idx + 1])) << 16;
												this.oobDtmfPayloadType |= ((uint)(__wireBytes[__idx + 2])) << 8;
												this.oobDtmfPayloadType |= (uint)(__wireBytes[__idx + 3]);
												__idx += 4;

												if ( __idx + 4 > __indexLimit )
												{
													__success = (__idx == __indexLimit);
												}
												else
												{
													this.dtmfViaSipInfo = (DtmfSipInfo)((__wireBytes[__idx] << 24)
														| (__wireBytes[__idx + 1] << 16)
														| (__wireBytes[__idx + 2] << 8)
														| (__wireBytes[__idx + 3]));
													// After this field __idx equals __index + 44. With a
													// header size of 48, the last four bytes are never
													// read, but the advance below still skips them.
													__idx += 4;

												} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (DtmfSipInfo) dtmfViaSipInfo  

											} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (uint) oobDtmfPayloadType  

										} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (bool) oobDtmfEnable  

									} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (float) cPTLevel  

								} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (bool) localDtmfMute  

							} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (float) localDtmfLevel  

						} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (float) txDtmfLevel  

					} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (uint) dtmfOffTime  

				} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (uint) dtmfOnTime  

			} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (RingType) type  


				}  //  END OF IF ELSE  __structSize <= 4 ...
			}  //  END OF IF  __idx + 4 <= __indexLimit ...

			// Only a fully accepted record moves the caller's position.
			if ( __success )
			{
				__index = __index + __structSize;
			}				

			return __success;
		}
		

		/// <summary>
		/// Returns a new 44-byte array holding one complete record, header included.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __size = WireByteSize;
			byte[] __res = new byte[__size];
			int __index = 0;
			PackWireBytes(__res, ref __index, __size);
			return __res;
		}
	
		/// <summary>
		/// Writes 44 bytes at __destination[__index] and advances __index by 44. The caller must
		/// leave that much room, or the array indexer throws partway through after the earlier
		/// bytes are written.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize );
		}

		/// <summary>
		/// Writes __structSize as the big-endian header, then the ten fields in the order
		/// UnpackWireBytes reads them; each int or uint goes most significant byte first.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)( __structSize >> 24 );
			__destination[__index++] = (byte)( __structSize >> 16 );
			__destination[__index++] = (byte)( __structSize >> 8 );
			__destination[__index++] = (byte)( __structSize );

					// Each byte cast keeps only the low eight bits of the shifted value, so a
					// negative enum value is written as its two's-complement bytes and read back
					// unchanged.
					__destination[ __index++ ] = (byte)((int)this.type >>> 24);
		__destination[ __index++ ] = (byte)((int)this.type >>> 16);
		__destination[ __index++ ] = (byte)((int)this.type >>> 8);
		__destination[ __index++ ] = (byte)((int)this.type);
		__destination[ __index++ ] = (byte)(this.dtmfOnTime >> 24);
		__destination[ __index++ ] = (byte)(this.dtmfOnTime >> 16);
		__destination[ __index++ ] = (byte)(this.dtmfOnTime >> 8);
		__destination[ __index++ ] = (byte)(this.dtmfOnTime);
		__destination[ __index++ ] = (byte)(this.dtmfOffTime >> 24);
		__destination[ __index++ ] = (byte)(this.dtmfOffTime >> 16);
		__destination[ __index++ ] = (byte)(this.dtmfOffTime >> 8);
		__destination[ __index++ ] = (byte)(this.dtmfOffTime);
		// The BitConverter bytes are written in reverse so the float travels in the same byte
		// order as the integer fields.
		byte[] __fourBytes = BitConverter.GetBytes(this.txDtmfLevel);
		__destination[ __index++ ] = __fourBytes[3];
		__destination[ __index++ ] = __fourBytes[2];
		__destination[ __index++ ] = __fourBytes[1];
		__destination[ __index++ ] = __fourBytes[0];
		__fourBytes = BitConverter.GetBytes(this.localDtmfLevel);
		__destination[ __index++ ] = __fourBytes[3];
		__destination[ __index++ ] = __fourBytes[2];
		__destination[ __index++ ] = __fourBytes[1];
		__destination[ __index++ ] = __fourBytes[0];
		// A bool takes a whole four-byte slot, with the flag in the last byte.
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = (byte)( this.localDtmfMute ? 1 : 0);
		__fourBytes = BitConverter.GetBytes(this.cPTLevel);
		__destination[ __index++ ] = __fourBytes[3];
		__destination[ __index++ ] = __fourBytes[2];
		__destination[ __index++ ] = __fourBytes[1];
		__destination[ __index++ ] = __fourBytes[0];
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = (byte)( this.oobDtmfEnable ? 1 : 0);
		__destination[ __index++ ] = (byte)(this.oobDtmfPayloadType >> 24);
		__destination[ __index++ ] = (byte)(this.oobDtmfPayloadType >> 16);
		__destination[ __index++ ] = (byte)(this.oobDtmfPayloadType >> 8);
		__destination[ __index++ ] = (byte)(this.oobDtmfPayloadType);
		__destination[ __index++ ] = (byte)((int)this.dtmfViaSipInfo >>> 24);
		__destination[ __index++ ] = (byte)((int)this.dtmfViaSipInfo >>> 16);
		__destination[ __index++ ] = (byte)((int)this.dtmfViaSipInfo >>> 8);
		__destination[ __index++ ] = (byte)((int)this.dtmfViaSipInfo);

		}

		/// <summary>
		/// Enum fields are written as their member names and the other fields as JSON values;
		/// FromJson reads back exactly these keys.
		/// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				["type"] = this.type.ToString(),
			            ["dtmfOnTime"] = this.dtmfOnTime,
			            ["dtmfOffTime"] = this.dtmfOffTime,
			            ["txDtmfLevel"] = this.txDtmfLevel,
			            ["localDtmfLevel"] = this.localDtmfLevel,
			            ["localDtmfMute"] = this.localDtmfMute,
			            ["cPTLevel"] = this.cPTLevel,
			            ["oobDtmfEnable"] = this.oobDtmfEnable,
			            ["oobDtmfPayloadType"] = this.oobDtmfPayloadType,
			            ["dtmfViaSipInfo"] = this.dtmfViaSipInfo.ToString(),
			        
			};
		}
		
		/// <summary>
		/// Overwrites every field from the keys that ToJson writes. Enum names are resolved with
		/// Enum.Parse, which throws for a name that is not a member, so renaming an enum member
		/// breaks JSON written before. Fields assigned before a failing key keep their new values.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			this.type = (RingType)(Enum.Parse(typeof(RingType), jvalue["type"].ToString()));
			        this.dtmfOnTime = (uint)(jvalue["dtmfOnTime"]);
			        this.dtmfOffTime = (uint)(jvalue["dtmfOffTime"]);
			        this.txDtmfLevel = (float)jvalue["txDtmfLevel"];
			        this.localDtmfLevel = (float)jvalue["localDtmfLevel"];
			        this.localDtmfMute = (bool)jvalue["localDtmfMute"];
			        this.cPTLevel = (float)jvalue["cPTLevel"];
			        this.oobDtmfEnable = (bool)jvalue["oobDtmfEnable"];
			        this.oobDtmfPayloadType = (uint)(jvalue["oobDtmfPayloadType"]);
			        this.dtmfViaSipInfo = (DtmfSipInfo)(Enum.Parse(typeof(DtmfSipInfo), jvalue["dtmfViaSipInfo"].ToString()));
			        
		}

		/// <summary>
		/// Returns false for null; any other object is cast to PerChannelToneData, which throws if
		/// it is a different type.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ( __otherObj == null )
			{
				return false;
			}
			else
			{
				Welvitec.CmdPipe.BOA2.VoIPCommon.PerChannelToneData other = (Welvitec.CmdPipe.BOA2.VoIPCommon.PerChannelToneData)__otherObj;
				
				if ( this.type != other.type )
				{
					return false;
				}
				if ( this.dtmfOnTime != other.dtmfOnTime )
				{
					return false;
				}
				if ( this.dtmfOffTime != other.dtmfOffTime )
				{
					return false;
				}
				// Float levels are compared with !=, so a NaN level never equals itself and makes
				// the objects unequal, while 0 and -0 compare equal.
				if ( this.txDtmfLevel != other.txDtmfLevel )
				{
					return false;
				}
				if ( this.localDtmfLevel != other.localDtmfLevel )
				{
					return false;
				}
				if ( this.localDtmfMute != other.localDtmfMute )
				{
					return false;
				}
				if ( this.cPTLevel != other.cPTLevel )
				{
					return false;
				}
				if ( this.oobDtmfEnable != other.oobDtmfEnable )
				{
					return false;
				}
				if ( this.oobDtmfPayloadType != other.oobDtmfPayloadType )
				{
					return false;
				}
				if ( this.dtmfViaSipInfo != other.dtmfViaSipInfo )
				{
					return false;
				}

				return true;
			}
		}
	}
} 
