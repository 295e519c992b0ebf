using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	/// <summary>
	/// Codec entry: a 4-byte size, 4-byte inUse flag, 4-byte codec enum, then a nested
	/// VoIPCodecConf record carrying its own size header.
	/// </summary>
	public sealed class VoIPCodec : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// Construct a new VoIPCodec with default data values
		public VoIPCodec()
		{
			inUse = false;
			codec = VoIPCodecsType.INVALID_VOIPCODECSTYPE;
			conf = new VoIPCodecConf();
		}
		private bool inUse;

		private VoIPCodecsType codec;

		private readonly VoIPCodecConf conf;

		///Get or set the InUse field
		public bool InUse
		{
			get { return inUse; }
			set { inUse = value;  }
		}

		///Get or set the Codec field
		public VoIPCodecsType Codec
		{
			get { return codec; }
			set { codec = value;  }
		}

		///Get a reference to the Conf field
		public VoIPCodecConf Conf
		{
			get { return conf; }
		}

		///Get the size of this item when it is packed into wire-format
		public int WireByteSize
		{
			get
			{
			    // Header 4 + flag 4 + codec 4 + the 20-byte nested conf = 32.
			    return 32;
			}
		}

		///Returns true if the size of a packed VoIPCodec wire-format buffer is known at compile time
		public bool SizeIsConstant
		{
			get { return true; }
		}

		///Get the class instance's value-type type
		public Type ValueType()
		{
			return typeof(VoIPCodec);
		}

		///Return the class as a copyable, deeply immutable reference
		public object AsValue()
		{
			return this;
		}

		///Unpack a wire-format byte-block
		public bool UnpackWireBytes(Byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		///Unpack a wire-format byte-block, starting at an arbitrary point within a block, and extending to a specified limit
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __runningIndex = __index;
			int __structSize = 0;

			if (__runningIndex + 4 <= __indexLimit)
			{
				__structSize = (__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]);
				__runningIndex += 4;

				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					// Narrowing the limit keeps the nested conf from reading past this record's
					// declared size.
					__indexLimit = __index + __structSize;

					if (__runningIndex + 4 <= __indexLimit)
					{
						inUse = ((__wireBytes[__runningIndex]!=0) || (__wireBytes[__runningIndex+1]!=0) || (__wireBytes[__runningIndex+2]!=0) || (__wireBytes[__runningIndex+3]!=0));
						__runningIndex += 4;

						if (__runningIndex + 4 <= __indexLimit)
						{
							codec = (VoIPCodecsType)((__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
							__runningIndex += 4;

							// The conf record is optional on the wire; if the record ends right
							// after the codec, conf keeps its current values.
							if (__runningIndex != __indexLimit)
							{
								// The nested unpack advances the running index itself and fails
								// the whole record if it fails.
								if (!conf.UnpackWireBytes(__wireBytes, ref __runningIndex, __indexLimit))
								{
									return false;
								}
							}
						}
						else if (__runningIndex != __indexLimit)
						{
							return false;
						}
					}
					else if (__runningIndex != __indexLimit)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// Advancing by the declared size skips any trailing data after conf.
			__index = __index + __structSize;
			return true;
		}

		///Pack data into its wire-format representation
		public Byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __dest = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__dest, ref __index, __wireByteSize);
			return __dest;
		}

		///Pack into a pre-allocated byte buffer
		public void PackWireBytes(Byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		///Pack into a pre-allocated byte buffer
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = ((byte)(inUse?1:0));

			__destination[__index++] = (byte)((uint)codec >>> 24);
			__destination[__index++] = (byte)((uint)codec >>> 16);
			__destination[__index++] = (byte)((uint)codec >>> 8);
			__destination[__index++] = (byte)((uint)codec);

			// conf writes its own size header, so its layout stays self-describing inside this
			// record.
			conf.PackWireBytes(__destination, ref __index);
		}
		/// Serialize a class-instance as a JSON object tree
		public JsonNode ToJson()
		{
			return new JsonObject {
				{ "inUse", inUse },
				{ "codec", codec.ToString() },
				{ "conf", conf.ToJson() }
			};
		}

		/// Unserialize a class-instance from a JSON object tree
		public void FromJson(JsonNode jvalue)
		{
			inUse = (bool)jvalue["inUse"];
			codec = (VoIPCodecsType)Enum.Parse(typeof(VoIPCodecsType), (jvalue["codec"].ToString()));

			// conf is readonly and filled in place, so references obtained through Conf see the
			// new values.
			conf.FromJson(((JsonNode)jvalue["conf"]));
		}

		/// Get a value indicating whether another object is equal to this one
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;

			VoIPCodec __otherInstanceOfMine = (VoIPCodec)__otherObj;

			if (this.inUse != __otherInstanceOfMine.inUse)
				return false;

			if (this.codec != __otherInstanceOfMine.codec)
				return false;

			// Equality compares conf by value rather than by reference.
			if (!this.conf.ValueEquals(__otherInstanceOfMine.conf))
				return false;

			return true;
		}
	}
}
