using System;// (uint, string)
using System.Collections.Generic; // (Dictionary, List)
using System.Text;  // For Encoding, StringBuilder
using System.Runtime.Serialization;  // For the Json Parser SerializationException
using System.Text.Json;  // For the Json Parser
using System.Text.Json.Nodes;  // For the Json Parser

/*---------*/namespace Welvitec.CmdPipe.BOA2.Logic
{
	#pragma warning disable 649 // Disables error "never assigned to, and will always have its default value"

	/// <summary>
	/// The LogicSource block description...
	/// </summary>
	public sealed class LogicSource : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Wire order is declaration order: a 4-byte big-endian struct size, then logicInputIndex,
		/// deviceId, classCode, instanceNum, logicOutputIndex, then the length-prefixed hostname.
		/// </summary>
		private UInt32 logicInputIndex;
		private UInt32 deviceId;
		private UInt32 classCode;
		private UInt32 instanceNum;
		private UInt32 logicOutputIndex;
		private string hostname;

        public LogicSource()
		{
			logicInputIndex = 0;
			deviceId = 0;
			classCode = 0;
			instanceNum = 0;
			logicOutputIndex = 0;
			hostname = String.Empty;  // Instantiate the empty string
		}


		public uint LogicInputIndex
		{
			get { return logicInputIndex; }
			set { logicInputIndex = value; }
		}


		public uint DeviceId
		{
			get { return deviceId; }
			set { deviceId = value; }
		}


		public uint ClassCode
		{
			get { return classCode; }
			set { classCode = value; }
		}


		public uint InstanceNum
		{
			get { return instanceNum; }
			set { instanceNum = value; }
		}


		public uint LogicOutputIndex
		{
			get { return logicOutputIndex; }
			set { logicOutputIndex = value; }
		}

		public string Hostname
		{
			get { return hostname; }
			set { hostname = value; }
		}


		//##################################################################
		//##################################################################
		// interface IBAWireStructMarshalingClass members
		//##################################################################
		//##################################################################
		/// <inheritdoc/>
		public int WireByteSize
		{
			get
			{
				// The 4-byte size prefix, five 4-byte uints, the UTF-8 hostname bytes, its 4-byte
				// length and 1 nul byte. For "abc" this gives 4 + 20 + 3 + 4 + 1 = 32.
				int wireByteSize = 4 + (4 * 5) + Encoding.UTF8.GetBytes(hostname).Length + 4 + 1;
				return wireByteSize;
			}
		}
	
		/// <inheritdoc/>
		public bool SizeIsConstant
		{
			get { return false; }
		}


		public System.Type ValueType()
		{
			return typeof(Welvitec.CmdPipe.BOA2.Logic.LogicSource);
		}
	

		public object AsValue()
		{
			return this;
		}
	

		/*---------*/
		/// <inheritdoc cref="Welvitec.CmdPipe.BOA2.Logic.LogicSource.UnpackWireBytes(byte[], ref int, int)"/>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}


		/*---------*/
		/// <summary>
		/// Unpacks the bytes of a packed serial form of a LogicSource blockClass and makes the data available through the writable public getter variables.
		/// </summary>
		/// <param name="__wireBytes">the byte array containing the serialized data</param>
		/// <param name="__index">The starting index within the byte array for the data. (modified by return of this function)</param>
		/// <param name="__indexLimit">the last valid index within the array</param>
		/// <returns>true if successful, or false if the data was malformed</returns>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)    
		{
			int index = __index;
			int structSize = 0;
			bool retVal = true;

			if (index + 4 <= __indexLimit)
			{
				// The masks keep each shifted byte in its slot. -16777216 is 0xFF000000 written as
				// an int, so a first byte of 0x80 or above gives a negative structSize, and the
				// check below rejects it.
				structSize  = ((-16777216) & ((__wireBytes[index+0])<<24))
								| ((16711680) & ((__wireBytes[index+1])<<16))
								| ((65280) & ((__wireBytes[index+2])<<8))
								| ((255) & ((__wireBytes[index+3])));
				index += 4;
				// A size of 4 or less holds no fields. A size that runs past the limit is also
				// rejected, and in both cases __index stays unmoved.
				if((structSize <= 4)||(__index + structSize > __indexLimit))
				{
					retVal = false;
				}
				else
				{
					// From here on the limit is the end of this struct, so a shorter struct cannot
					// read into bytes that belong to the next one.
					__indexLimit = __index + structSize;
				}
		
				if(retVal == true)
				{
					if(index +  4 > __indexLimit)
					{
						// A struct may end cleanly before any field. Fields it does not contain
						// keep their current values, but a partial field fails the unpack.
						retVal = (index == __indexLimit);
					}
					else
					{
						logicInputIndex = 
							(uint)((uint)((-16777216) & ((__wireBytes[index+0])<<24))
							| (uint)((16711680) & ((__wireBytes[index+1])<<16))
							| (uint)((65280) & ((__wireBytes[index+2])<<8))
							| (uint)((255) & ((__wireBytes[index+3]))));
						index += 4;
				
						if(index +  4 > __indexLimit)
						{
							retVal = (index == __indexLimit);
						}
						else
						{
							deviceId = 
								(uint)((uint)((-16777216) & ((__wireBytes[index+0])<<24))
								| (uint)((16711680) & ((__wireBytes[index+1])<<16))
								| (uint)((65280) & ((__wireBytes[index+2])<<8))
								| (uint)((255) & ((__wireBytes[index+3]))));
							index += 4;

							if(index +  4 > __indexLimit)
							{
								retVal = (index == __indexLimit);
							}
							else
							{
								classCode = 
									(uint)((uint)((-16777216) & ((__wireBytes[index+0])<<24))
									| (uint)((16711680) & ((__wireBytes[index+1])<<16))
									| (uint)((65280) & ((__wireBytes[index+2])<<8))
									| (uint)((255) & ((__wireBytes[index+3]))));
								index += 4;

								if(index +  4 > __indexLimit)
								{
									retVal = (index == __indexLimit);
								}
								else
								{
									instanceNum = 
										(uint)((uint)((-16777216) & ((__wireBytes[index+0])<<24))
										| (uint)((16711680) & ((__wireBytes[index+1])<<16))
										| (uint)((65280) & ((__wireBytes[index+2])<<8))
										| (uint)((255) & ((__wireBytes[index+3]))));
									index += 4;

									if(index +  4 > __indexLimit)
									{
										retVal = (index == __indexLimit);
									}
									else
									{
										logicOutputIndex = 
											(uint)((uint)((-16777216) & ((__wireBytes[index+0])<<24))
											| (uint)((16711680) & ((__wireBytes[index+1])<<16))
											| (uint)((65280) & ((__wireBytes[index+2])<<8))
											| (uint)((255) & ((__wireBytes[index+3]))));
										index += 4;

										if(index +  4 > __indexLimit)
										{
											retVal = (index == __indexLimit);
										}
										else
										{
											// Cast to uint, so a length with its top bit set
											// becomes a large value, and the long sum below
											// rejects it.
											uint hostnameLen = (uint)((-16777216) & ((__wireBytes[index+0])<<24))
												| (uint)((16711680) & ((__wireBytes[index+1])<<16))
												| (uint)((65280) & ((__wireBytes[index+2])<<8))
												| (uint)((255) & ((__wireBytes[index+3])));
											index += 4;
											if(index + (long)hostnameLen > __indexLimit)
											{
												retVal = false;
											}
											else
											{
												// The length counts the trailing nul, so only length
												// - 1 bytes are decoded. A length of 0 or 1 gives an
												// empty hostname.
												if(hostnameLen > 1)
												{
													hostname = Encoding.UTF8.GetString(__wireBytes, index, (int)hostnameLen - 1);
												}
												else
												{
													hostname = String.Empty;
												}
												// Skips the nul as well, using the length from the
												// wire.
												index += (int)hostnameLen;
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
				retVal = false;
			}
			if(retVal == true)
			{
				// Advances by the declared structSize, not by the bytes read, so trailing bytes
				// inside the struct are skipped. This keeps the caller aligned with the next
				// struct.
				__index += structSize;
			}

			return retVal;
		}


		/*---------*/
		/// <summary>
		/// Packs the members of this LogicSource object into a serial byte stream.
		/// </summary>
		/// <returns>the array of bytes that contain the packed serial value</returns>
		public byte[] PackWireBytes()
		{
			// The buffer size is the size written into the prefix, so the prefix and the bytes
			// written always agree.
			int wireBufferByteSize = this.WireByteSize;

			byte[] __destination = new byte[wireBufferByteSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, wireBufferByteSize);
			return __destination;
		}


		/*---------*/
		/// <summary>
		/// Packs the members of this LogicSource object into a caller-provided buffer, starting at the indicated index, and continuing for as long as the packed data fits. *IF* this function fails, the destination buffer is left untouched.
		/// </summary>
		/// <param name="__destination">The byte array to receive the byte-packed serial form of this object</param>
		/// <param name="__index">The starting index within the byte array of the data. (modified by return of this function)</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when the byteOffset is outside the acceptable range of values for the array.</exception>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The size prefix is computed from the current hostname. A destination too short for
			// it throws part way through, after some bytes are already written.
			int __wireBufferByteSize = this.WireByteSize;
			PackWireBytes(__destination, ref __index, __wireBufferByteSize);
		}


		/*---------*/
		/// <inheritdoc cref="Welvitec.CmdPipe.BOA2.Logic.LogicSource.PackWireBytes(byte[], ref int)"/>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)    
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			__destination[__index++] = (byte)(logicInputIndex >> 24);
			__destination[__index++] = (byte)(logicInputIndex >> 16);
			__destination[__index++] = (byte)(logicInputIndex >> 8);
			__destination[__index++] = (byte)(logicInputIndex);
			__destination[__index++] = (byte)(deviceId >> 24);
			__destination[__index++] = (byte)(deviceId >> 16);
			__destination[__index++] = (byte)(deviceId >> 8);
			__destination[__index++] = (byte)(deviceId);
			__destination[__index++] = (byte)(classCode >> 24);
			__destination[__index++] = (byte)(classCode >> 16);
			__destination[__index++] = (byte)(classCode >> 8);
			__destination[__index++] = (byte)(classCode);
			__destination[__index++] = (byte)(instanceNum >> 24);
			__destination[__index++] = (byte)(instanceNum >> 16);
			__destination[__index++] = (byte)(instanceNum >> 8);
			__destination[__index++] = (byte)(instanceNum);
			__destination[__index++] = (byte)(logicOutputIndex >> 24);
			__destination[__index++] = (byte)(logicOutputIndex >> 16);
			__destination[__index++] = (byte)(logicOutputIndex >> 8);
			__destination[__index++] = (byte)(logicOutputIndex);

			// A null hostname throws here and in WireByteSize. The Hostname setter can set it to
			// null; FromJson keeps the current hostname when the field is missing.
			byte[] hostnameBytes = Encoding.UTF8.GetBytes(hostname);  // For now, I require a nul-terminator
			// The wire length includes the nul terminator, which matches the length - 1 read on
			// unpack.
			Int32 hostnameLen = hostnameBytes.Length + 1;  // Include the null-term
			__destination[__index++] = (byte)(hostnameLen >> 24);
			__destination[__index++] = (byte)(hostnameLen >> 16);
			__destination[__index++] = (byte)(hostnameLen >> 8);
			__destination[__index++] = (byte)(hostnameLen);
			hostnameBytes.CopyTo(__destination, __index);
			__index += (hostnameBytes.Length);
			__destination[__index++] = (byte)(0);  // null-terminator
		}	


		/*---------*/
		//##################################################################
		//##################################################################
		// interface IBAJsonClass members
		//##################################################################
		//##################################################################
		/// <summary>
		/// Formats the content of this object as a JSON description of the object.
		/// </summary>
		/// <returns>A JsonNode value containing the description of this object.</returns>
		public JsonNode ToJson()
		{
			var _jsonContents = new JsonObject();
			_jsonContents.Add("logicInputIndex", logicInputIndex);
			_jsonContents.Add("deviceId", deviceId);
			_jsonContents.Add("classCode", classCode);
			_jsonContents.Add("instanceNum", instanceNum);
			_jsonContents.Add("logicOutputIndex", logicOutputIndex);
			_jsonContents.Add("hostname", hostname);
			return _jsonContents;
		}


		/*---------*/
		/// <summary>
		/// Parses the input object as a JSON-formatted description of a LogicSource object and populates the fields of this object from the contents of the description.
		/// </summary>
		/// <param name="jvalue">The JSON-formatted description. Only the fields that are described in the jvalue will be populated in this object.</param>
		/// <exception cref="System.Runtime.Serialization.SerializationException">Thrown when a value for a named field are incompatible with the type of the field.</exception>
		public void FromJson(JsonNode jvalue)
		{

			// A missing key gives a null node, which keeps the current value of its field. A value
			// that is not a number throws from the JsonNode conversion.
			logicInputIndex = (uint?)jvalue["logicInputIndex"] ?? logicInputIndex;
			deviceId = (uint?)jvalue["deviceId"] ?? deviceId;
			classCode = (uint?)jvalue["classCode"] ?? classCode;
			instanceNum = (uint?)jvalue["instanceNum"] ?? instanceNum;
			logicOutputIndex = (uint?)jvalue["logicOutputIndex"] ?? logicOutputIndex;
			hostname = (string)jvalue["hostname"] ?? hostname;
		}


		/*---------*/
		//##################################################################
		// interface IBAObjectClass members
		//##################################################################
		/// <summary>
		/// Measures whether the values in two distinct instances of LogicSource match.
		/// </summary>
		/// <param name="__otherObj">the LogicSource object to be compared to this one</param>
		/// <returns>true if all values in the other object match those in this one</returns>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}
			// A non-null argument of another type throws InvalidCastException instead of returning
			// false.
			var otherLSS = (Welvitec.CmdPipe.BOA2.Logic.LogicSource)__otherObj;
			if(logicInputIndex != otherLSS.logicInputIndex)
			{
				return false;
			}
			if(deviceId != otherLSS.deviceId)
			{
				return false;
			}
			if(classCode != otherLSS.classCode)
			{
				return false;
			}
			if(instanceNum != otherLSS.instanceNum)
			{
				return false;
			}
			if(logicOutputIndex != otherLSS.logicOutputIndex)
			{
				return false;
			}
			// The hostname comparison is ordinal and case-sensitive.
			if(hostname != otherLSS.hostname)
			{
				return false;
			}
			return true;
		}
	}
}
