using Welvitec.CmdPipe.BOA;
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Layout
{
    /*
	Name:InterCardSPORTConnection
	Properties:SrcCardIndex:U32;SrcChanIndex:U32;DstCardIndex:U32;DstChanIndex:U32
	*/
    public sealed class InterCardSPORTConnectionClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region Constructors

        /// <summary>
        /// A new instance holds all-zero indexes. Unpacking a record that ends early leaves the
        /// fields it does not reach at whatever values they held before.
        /// </summary>
        public InterCardSPORTConnectionClass()
        {
            srcCardIndex = 0;
            srcChanIndex = 0;
            dstCardIndex = 0;
            dstChanIndex = 0;
        }

		#endregion //Constructors

		#region Accessors

		public UInt32 SrcCardIndex
		{
			get
			{
				return srcCardIndex;
			}
			set
			{
				srcCardIndex = value;
			}
		}
		public UInt32 SrcChanIndex
		{
			get
			{
				return srcChanIndex;
			}
			set
			{
				srcChanIndex = value;
			}
		}
		public UInt32 DstCardIndex
		{
			get
			{
				return dstCardIndex;
			}
			set
			{
				dstCardIndex = value;
			}
		}
		public UInt32 DstChanIndex
		{
			get
			{
				return dstChanIndex;
			}
			set
			{
				dstChanIndex = value;
			}
		}
		#endregion //Accessors

		#region Private Instance FieldsU32

		private UInt32 srcCardIndex;
		private UInt32 srcChanIndex;
		private UInt32 dstCardIndex;
		private UInt32 dstChanIndex;

		#endregion // Private Instance FieldsU32

		#region IBAWireStructMarshalingClass implementation

		/// <summary>
		/// This is the whole record, header included. PackWireBytes writes it as the leading size,
		/// and the constant must match the number of bytes that method writes.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// For example, 4 + 4 × 4 = 20 bytes.
				return 20; // (4 byte size header + (4 * 4 byte(uint32)));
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
			return typeof(InterCardSPORTConnectionClass);
		}

		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Treats the whole array as one record that starts at offset 0. Bytes after the declared
		/// size are ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/*
			UnpackWireBytes() thru the lifetime of a __wireBytes array may be called numerous times with 
			various message types which are embedded in the __wireBytes and clean up the SizeOk logic. 
			Instead, the function will return a boolean indication of success/failure. False indicates 
			that the data in the __wireBytes is corrupt. 
			
			__wireBytes is the array of bytes from the message
			__index is the __wireByte index for this object
			__indexLimit is the expected ending index of the bytes for this object
		*/
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// Reading goes through __lastIndex. __index moves only on success, so a failed parse
			// leaves the caller's position unchanged.
			int __lastIndex = __index;
			int __structSize = 0;
			bool __parseOk;

			// At least the 4-byte size header must fit before the limit, or the parse fails.
			__parseOk = __lastIndex + 4 <= __indexLimit;
			if (__parseOk)
			{
				// The size is read as a signed int. If the top byte is 0x80 or above, the result
				// is negative, and the check below rejects it.
				__structSize = (__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];

				// A size of 4 or less would be a header with no fields. A size that runs past the
				// caller's limit means the data is corrupt.
				if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
				{
					__parseOk = false;
				}
				else
				{
					// From here on, the limit is the record's own end, so fields are never read
					// from the following record.
					__indexLimit = __index + __structSize;

					//unpack field InterCardSPORTConnection.srcCardIndex of type U32
					if (__lastIndex + 4 > __indexLimit)
					{
						// A record may stop exactly on a field boundary. This lets a shorter
						// record from a sender with fewer fields parse, and the missing fields
						// keep their prior values. A partial field fails the parse.
						__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
					}
					else
					{
						this.srcCardIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
							
						//unpack field InterCardSPORTConnection.srcChanIndex of type U32
						if (__lastIndex + 4 > __indexLimit)
						{
							__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
						}
						else
						{
							this.srcChanIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
								
							//unpack field InterCardSPORTConnection.dstCardIndex of type U32
							if (__lastIndex + 4 > __indexLimit)
							{
								__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
							}
							else
							{
								this.dstCardIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
									
								//unpack field InterCardSPORTConnection.dstChanIndex of type U32
								if (__lastIndex + 4 > __indexLimit)
								{
									__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
								}
								else
								{
									this.dstChanIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
										
								}
							}
						}
					}
				}
			}

			// The index moves by the declared size, not by the bytes actually read. Extra bytes
			// inside a larger record are skipped, and the next record starts in the right place.
			if ( __parseOk )
			{
				__index += __structSize;
			}

			return __parseOk;
		}

		/// <summary>
		/// Builds a new array sized exactly to WireByteSize, with the size header in front.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
            int __index = 0;

			PackWireBytes(__wireBytes, ref __index, __structSize);

            return __wireBytes;
		}

		/// <summary>
		/// The caller's array must have WireByteSize bytes free from __index. On return, __index
		/// points just past this record.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Writes everything big-endian: first the total size, then each field in declaration
		/// order. UnpackWireBytes reads in the same order, so the two must change together.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			//Pack property declaration InterCardSPORTConnection.srcCardIndex of type U32
			__destination[__index++] = (byte)(srcCardIndex >> 24);
			__destination[__index++] = (byte)(srcCardIndex >> 16);
			__destination[__index++] = (byte)(srcCardIndex >> 8);
			__destination[__index++] = (byte)srcCardIndex;

			//Pack property declaration InterCardSPORTConnection.srcChanIndex of type U32
			__destination[__index++] = (byte)(srcChanIndex >> 24);
			__destination[__index++] = (byte)(srcChanIndex >> 16);
			__destination[__index++] = (byte)(srcChanIndex >> 8);
			__destination[__index++] = (byte)srcChanIndex;

			//Pack property declaration InterCardSPORTConnection.dstCardIndex of type U32
			__destination[__index++] = (byte)(dstCardIndex >> 24);
			__destination[__index++] = (byte)(dstCardIndex >> 16);
			__destination[__index++] = (byte)(dstCardIndex >> 8);
			__destination[__index++] = (byte)dstCardIndex;

			//Pack property declaration InterCardSPORTConnection.dstChanIndex of type U32
			__destination[__index++] = (byte)(dstChanIndex >> 24);
			__destination[__index++] = (byte)(dstChanIndex >> 16);
			__destination[__index++] = (byte)(dstChanIndex >> 8);
			__destination[__index++] = (byte)dstChanIndex;

		}
		#endregion IBAWireStructMarshalingClass implementation

		#region IBAJsonClass implementation

		/// <summary>
		/// JSON property names are camel-case field names. FromJson reads the same names.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonObject jobj = new JsonObject
			{
				{ "srcCardIndex", srcCardIndex},
				{ "srcChanIndex", srcChanIndex},
				{ "dstCardIndex", dstCardIndex},
				{ "dstChanIndex", dstChanIndex},
			};

			return jobj;
		}

		/// <summary>
		/// Each key must be present and hold a value that fits its field type, or the conversion
		/// throws.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			srcCardIndex = (UInt32)jvalue[ "srcCardIndex" ];
			srcChanIndex = (UInt32)jvalue[ "srcChanIndex" ];
			dstCardIndex = (UInt32)jvalue[ "dstCardIndex" ];
			dstChanIndex = (UInt32)jvalue[ "dstChanIndex" ];
		}

		#endregion IBAJsonable

		#region IBAObjectClass implementation

		/// <summary>
		/// The argument must be this same class, because the cast throws for any other type. A null
		/// argument returns false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ( null == __otherObj )
			{
				return false;
			}

			InterCardSPORTConnectionClass rhs = (InterCardSPORTConnectionClass)__otherObj;
			if (this.srcCardIndex != rhs.srcCardIndex)
			{
				return false;
			}
			if (this.srcChanIndex != rhs.srcChanIndex)
			{
				return false;
			}
			if (this.dstCardIndex != rhs.dstCardIndex)
			{
				return false;
			}
			if (this.dstChanIndex != rhs.dstChanIndex)
			{
				return false;
			}

			return true;
		}

		#endregion IBAObjectClass interface

	}

	/*
	Name: InterDSPSPORTConnection
	Properties: TxCardIndex:U32, TxDSPIndex:U32, TxBufId:S32, RxCardIndex:U32, RxDSPIndex:U32, RxBufId:S32
	*/
	public sealed class InterDSPSPORTConnectionClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		#region Constructors

		/// <summary>
		/// A new instance holds zero for every index and buffer id.
		/// </summary>
		public InterDSPSPORTConnectionClass()
		{
			txCardIndex = 0;
			txDSPIndex = 0;
			txBufId = 0;
			rxCardIndex = 0;
			rxDSPIndex = 0;
			rxBufId = 0;
		}

		#endregion //Constructors

		#region Accessors

		public UInt32 TxCardIndex
		{
			get
			{
				return txCardIndex;
			}
			set
			{
				txCardIndex = value;
			}
		}
		public UInt32 TxDSPIndex
		{
			get
			{
				return txDSPIndex;
			}
			set
			{
				txDSPIndex = value;
			}
		}
		public Int32 TxBufId
		{
			get
			{
				return txBufId;
			}
			set
			{
				txBufId = value;
			}
		}
		public UInt32 RxCardIndex
		{
			get
			{
				return rxCardIndex;
			}
			set
			{
				rxCardIndex = value;
			}
		}
		public UInt32 RxDSPIndex
		{
			get
			{
				return rxDSPIndex;
			}
			set
			{
				rxDSPIndex = value;
			}
		}
		public Int32 RxBufId
		{
			get
			{
				return rxBufId;
			}
			set
			{
				rxBufId = value;
			}
		}
		#endregion //Accessors

		#region Private Instance Fields

		private UInt32 txCardIndex;
		private UInt32 txDSPIndex;
		private Int32 txBufId;
		private UInt32 rxCardIndex;
		private UInt32 rxDSPIndex;
		private Int32 rxBufId;

		#endregion // Private Instance Fields

		#region IBAWireStructMarshalingClass implementation

		/// <summary>
		/// This is the whole record, header included. It must match the number of bytes
		/// PackWireBytes writes.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// For example, 4 + 6 × 4 = 28 bytes.
				return 28; // (4 byte size header + (6 * 4 byte(uint32 / int32)));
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
			return typeof(InterDSPSPORTConnectionClass);
		}

		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Treats the whole array as one record that starts at offset 0.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/*
			UnpackWireBytes() thru the lifetime of a __wireBytes array may be called numerous times with 
			various message types which are embedded in the __wireBytes and clean up the SizeOk logic. 
			Instead, the function will return a boolean indication of success/failure. False indicates 
			that the data in the __wireBytes is corrupt. 
			
			__wireBytes is the array of bytes from the message
			__index is the __wireByte index for this object
			__indexLimit is the expected ending index of the bytes for this object
		*/
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// __index moves only on success, so a failed parse leaves the caller's position
			// unchanged.
			int __lastIndex = __index;
			int __structSize = 0;
			bool __parseOk;

			__parseOk = __lastIndex + 4 <= __indexLimit;
			if (__parseOk)
			{
				// A negative size, from a top byte of 0x80 or above, fails the check below along
				// with sizes of 4 or less.
				__structSize = (__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];

				if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
				{
					__parseOk = false;
				}
				else
				{
					// Fields are read only up to this record's own declared end.
					__indexLimit = __index + __structSize;

					//unpack field InterDSPSPORTConnection.txCardIndex of type U32
					if (__lastIndex + 4 > __indexLimit)
					{
						// Ending exactly on a field boundary is accepted, and the unread fields
						// keep their prior values.
						__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
					}
					else
					{
						this.txCardIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];

						//unpack field InterDSPSPORTConnection.txDSPIndex of type U32
						if (__lastIndex + 4 > __indexLimit)
						{
							__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
						}
						else
						{
							this.txDSPIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
								
							//unpack field InterDSPSPORTConnection.txBufId of type S32
							if (__lastIndex + 4 > __indexLimit)
							{
								__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
							}
							else
							{
								// The buffer ids are signed. Bytes FF FF FF FF read back as -1.
								this.txBufId = (Int32)((__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++]);
								//unpack field InterDSPSPORTConnection.rxCardIndex of type U32
								if (__lastIndex + 4 > __indexLimit)
								{
									__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
								}
								else
								{
									this.rxCardIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];

									//unpack field InterDSPSPORTConnection.rxDSPIndex of type U32
									if (__lastIndex + 4 > __indexLimit)
									{
										__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
									}
									else
									{
										this.rxDSPIndex = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
									
										//unpack field InterDSPSPORTConnection.rxBufId of type S32
										if (__lastIndex + 4 > __indexLimit)
										{
											__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
										}
										else
										{
											this.rxBufId = (Int32)((__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++]);
										}
									}
								}
							}
						}
					}
				}
			}

			// The index moves by the declared size, so extra bytes inside the record are skipped.
			if ( __parseOk )
			{
				__index += __structSize;
			}

			return __parseOk;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
            int __index = 0;

			PackWireBytes(__wireBytes, ref __index, __structSize);

            return __wireBytes;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Signed and unsigned fields both go out as four big-endian bytes, in the same order
		/// UnpackWireBytes reads them.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			//Pack property declaration InterDSPSPORTConnection.txCardIndex of type U32
			__destination[__index++] = (byte)(txCardIndex >> 24);
			__destination[__index++] = (byte)(txCardIndex >> 16);
			__destination[__index++] = (byte)(txCardIndex >> 8);
			__destination[__index++] = (byte)txCardIndex;

			//Pack property declaration InterDSPSPORTConnection.txDSPIndex of type U32
			__destination[__index++] = (byte)(txDSPIndex >> 24);
			__destination[__index++] = (byte)(txDSPIndex >> 16);
			__destination[__index++] = (byte)(txDSPIndex >> 8);
			__destination[__index++] = (byte)txDSPIndex;

			//Pack property declaration InterDSPSPORTConnection.txBufId of type S32
			__destination[__index++] = (byte)(txBufId >> 24);
			__destination[__index++] = (byte)(txBufId >> 16);
			__destination[__index++] = (byte)(txBufId >> 8);
			__destination[__index++] = (byte)txBufId;

			//Pack property declaration InterDSPSPORTConnection.rxCardIndex of type U32
			__destination[__index++] = (byte)(rxCardIndex >> 24);
			__destination[__index++] = (byte)(rxCardIndex >> 16);
			__destination[__index++] = (byte)(rxCardIndex >> 8);
			__destination[__index++] = (byte)rxCardIndex;

			//Pack property declaration InterDSPSPORTConnection.rxDSPIndex of type U32
			__destination[__index++] = (byte)(rxDSPIndex >> 24);
			__destination[__index++] = (byte)(rxDSPIndex >> 16);
			__destination[__index++] = (byte)(rxDSPIndex >> 8);
			__destination[__index++] = (byte)rxDSPIndex;

			//Pack property declaration InterDSPSPORTConnection.rxBufId of type S32
			__destination[__index++] = (byte)(rxBufId >> 24);
			__destination[__index++] = (byte)(rxBufId >> 16);
			__destination[__index++] = (byte)(rxBufId >> 8);
			__destination[__index++] = (byte)rxBufId;

		}
		#endregion IBAWireStructMarshalingClass implementation

		#region IBAJsonClass implementation

		public JsonNode ToJson()
		{
			JsonObject jobj = new JsonObject
			{
				{ "txCardIndex", txCardIndex},
				{ "txDSPIndex", txDSPIndex},
				{ "txBufId", txBufId},
				{ "rxCardIndex", rxCardIndex},
				{ "rxDSPIndex", rxDSPIndex},
				{ "rxBufId", rxBufId},
			};

			return jobj;
		}

		/// <summary>
		/// Each key must be present and in range for its field type, or the conversion throws.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			txCardIndex = (UInt32)jvalue[ "txCardIndex" ];
			txDSPIndex = (UInt32)jvalue[ "txDSPIndex" ];
			txBufId = (Int32)jvalue[ "txBufId" ];
			rxCardIndex = (UInt32)jvalue[ "rxCardIndex" ];
			rxDSPIndex = (UInt32)jvalue[ "rxDSPIndex" ];
			rxBufId = (Int32)jvalue[ "rxBufId" ];
		}

		#endregion IBAJsonable

		#region IBAObjectClass implementation

		/// <summary>
		/// A null argument returns false. An argument of another class makes the cast throw.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ( null == __otherObj )
			{
				return false;
			}

			InterDSPSPORTConnectionClass rhs = (InterDSPSPORTConnectionClass)__otherObj;
			if (this.txCardIndex != rhs.txCardIndex)
			{
				return false;
			}
			if (this.txDSPIndex != rhs.txDSPIndex)
			{
				return false;
			}
			if (this.txBufId != rhs.txBufId)
			{
				return false;
			}
			if (this.rxCardIndex != rhs.rxCardIndex)
			{
				return false;
			}
			if (this.rxDSPIndex != rhs.rxDSPIndex)
			{
				return false;
			}
			if (this.rxBufId != rhs.rxBufId)
			{
				return false;
			}

			return true;
		}
		#endregion IBAObjectClass interface

	}
}
