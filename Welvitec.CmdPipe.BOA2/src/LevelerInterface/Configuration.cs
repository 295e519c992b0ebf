using System;// (uint, string, byte)
using System.Collections.Generic; // (Dictionary, List)
using System.Text; // for the Encoding class (UTF-8) <Encoding.UTF8.GetBytes(blockLabel)>
using System.Runtime.Serialization;  // For the Json Parser SerializationException
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.MethodArgument;


namespace Welvitec.CmdPipe.BOA2.LevelerInterface
{
	/// <summary>
	/// Represents a present-instance of the LevelerBlock class.  This structure is transported to the Renvidex Core over the WIRE, when getting or setting the instance's config.
	/// </summary>
	/// <remarks>
	/// The names of the properties in the Renvidex API are identical to the names of the members of this structure.
	/// </remarks>
	public sealed class Configuration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Member variables defining the Leveler Block config
		/// </summary>
		private readonly ConfigHeader hdr;

		/// <summary>
		/// Wire order after the size prefix: the header, then the threshold and response time as
		/// big-endian IEEE floats, bypass as a 4-byte value, the length-prefixed label, and
		/// numChannels.
		/// </summary>
		private float threshold;
		private float responseTime;
		private bool bypass;
		private string label;
		private UInt32 numChannels;  // Number of available channels

		/*---------*/
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
        public Configuration()
		{
			//  NOTE that the WireByteSize property depends on the size of the string in "label"
			hdr = new ConfigHeader();
			label = String.Empty;  // Instantiate an empty string
		}


		/// <summary>
		/// Common object header value
		/// </summary>
		public ConfigHeader Hdr
		{
			get { return hdr; }
		}


		public float Threshold
		{
			get { return threshold; }
			set { threshold = value; }
		}
		
		public float ResponseTime
		{
			get { return responseTime; }
			set { responseTime = value; }
		}
		
		public bool Bypass
		{
			get { return bypass; }
			set { bypass = value; }
		}
		
		public string Label
		{
			get { return label; }
			set { label = value; }
		}
		
		public uint NumChannels
		{
			get { return numChannels; }
			set { numChannels = value; }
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
				// The 28 is taken as fixed: 4 bytes of size prefix, the header, two floats, bypass
				// and numChannels. It stays correct only while the header packs to 8 bytes (4 + 8
				// + 4 + 4 + 4 + 4 = 28). The label adds its UTF-8 bytes, a 4-byte length and a
				// nul.
				int wireByteSize = 28 + (Encoding.UTF8.GetBytes(label).Length + 4 + 1);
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
			return typeof(Configuration);
		}
	

		public object AsValue()
		{
			return this;
		}


		/*---------*/
		/// <inheritdoc cref="Welvitec.CmdPipe.BOA2.LevelerInterface.Configuration.UnpackWireBytes(byte[], ref int, int)"/>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}


		/*---------*/
		/// <summary>
		/// Unpacks the bytes of a packed serial form of a Leveler Config and makes the data available through the writable public getter variables.
		/// </summary>
		/// <param name="__wireBytes">the byte array containing the serialized data</param>
		/// <param name="__index">The starting index within the byte array for the data. (modified by return of this function)</param>
		/// <param name="__indexLimit">the last valid index within the array</param>
		/// <returns>true if successful, or false if the data was malformed</returns>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)    
		{
			int index = __index;
			int structSize = 0;
			bool retVal = false;

			if (index + 4 <= __indexLimit)
			{
				structSize  = ((-16777216) & ((__wireBytes[index+0])<<24))
								| ((16711680) & ((__wireBytes[index+1])<<16))
								| ((65280) & ((__wireBytes[index+2])<<8))
								| ((255) & ((__wireBytes[index+3])));
				index += 4;
				if((structSize <= 4) || (__index + structSize > __indexLimit))
				{
					retVal = false;
				}
				else
				{
					__indexLimit = __index + structSize;
                    retVal = true;
				}

                if (retVal == true)
                {
                    // read the common object Header
                    if (index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit) == false)
                    {
                        retVal = false;
                    }

                    if (retVal == true)
                    {
                        if (index + 4 > __indexLimit)
                        {
                            retVal = (index == __indexLimit);
                        }
                        else
                        {
                            // The bytes are reversed because BitConverter uses host byte order and
                            // the wire is big-endian. This is correct on little-endian hosts only.
                            byte[] thrBytes = new byte[4];
                            thrBytes[0] = __wireBytes[index + 3];
                            thrBytes[1] = __wireBytes[index + 2];
                            thrBytes[2] = __wireBytes[index + 1];
                            thrBytes[3] = __wireBytes[index + 0];
                            threshold = BitConverter.ToSingle(thrBytes, 0);
                            index += 4;

                            if (index + 4 > __indexLimit)
                            {
                                retVal = (index == __indexLimit);
                            }
                            else
                            {
                                byte[] rspTimeBytes = new byte[4];
                                rspTimeBytes[0] = __wireBytes[index + 3];
                                rspTimeBytes[1] = __wireBytes[index + 2];
                                rspTimeBytes[2] = __wireBytes[index + 1];
                                rspTimeBytes[3] = __wireBytes[index + 0];
                                responseTime = BitConverter.ToSingle(rspTimeBytes, 0);
                                index += 4;

                                if (index + 4 > __indexLimit)
                                {
                                    retVal = (index == __indexLimit);
                                }
                                else
                                {
                                    // Any nonzero byte in the 4-byte field counts as true. The
                                    // pack side only ever writes 0 or 1 in the last byte.
                                    bypass = ((__wireBytes[index] == 0) && (__wireBytes[index + 1] == 0) && (__wireBytes[index + 2] == 0) && (__wireBytes[index + 3] == 0)) ? false : true;
                                    index += 4;

                                    if (index + 4 > __indexLimit)
                                    {
                                        retVal = (index == __indexLimit);
                                    }
                                    else
                                    {
                                        uint labelLen = (uint)((-16777216) & ((__wireBytes[index+0])<<24))
                                                        | (uint)((16711680) & ((__wireBytes[index+1])<<16))
                                                        | (uint)((65280) & ((__wireBytes[index+2])<<8))
                                                        | (uint)((255) & ((__wireBytes[index+3])));
                                        index += 4;
                                        if(index + (int)labelLen > __indexLimit)
                                        {
                                            retVal = false;
                                        }
                                        else
                                        {
                                            // The length includes the nul, so a length of 0 or 1
                                            // gives an empty label.
                                            if(labelLen > 1)
                                            {
                                                label = Encoding.UTF8.GetString(__wireBytes, index, (int)labelLen - 1);
                                            }
                                            else
                                            {
                                                label =  String.Empty;                                   
                                            }
                                            index += (int)labelLen;

                                            // numChannels is the last field, so a struct that ends
                                            // after the label is still valid and leaves
                                            // numChannels unchanged.
                                            if(index + 4 > __indexLimit)
                                            {
                                                retVal = (index == __indexLimit);
                                            }
                                            else
                                            {
                                                numChannels = 
                                                    (uint)((uint)((-16777216) & ((__wireBytes[index+0])<<24))
                                                    | (uint)((16711680) & ((__wireBytes[index+1])<<16))
                                                    | (uint)((65280) & ((__wireBytes[index+2])<<8))
                                                    | (uint)((255) & ((__wireBytes[index+3]))));
                                                index += 4;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

			if(retVal == true)
			{
				// Advances by the declared size, so any extra bytes the sender appended inside the
				// struct are skipped.
				__index += structSize;
			}

			return retVal;
		}


		/*---------*/
		/// <summary>
		/// Packs the members of this Configuration object into a serial byte stream.
		/// </summary>
		/// <returns>the array of bytes that contain the packed serial value</returns>
		public byte[] PackWireBytes()
		{
			int wireBufferByteSize = this.WireByteSize;

			byte[] __destination = new byte[wireBufferByteSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, wireBufferByteSize);
			return __destination;
		}


		/*---------*/
		/// <summary>
		/// Packs the members of this Configuration object into a caller-provided buffer, starting at the indicated index, and continuing for as long as the packed data fits. *IF* this function fails, the destination buffer is left untouched.
		/// </summary>
		/// <param name="__destination">The byte array to receive the byte-packed serial form of this object</param>
		/// <param name="__index">The starting index within the byte array of the data. (modified by return of this function)</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when the byteOffset is outside the acceptable range of values for the array.</exception>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// A destination too short for WireByteSize throws part way through, after some bytes
			// are already written.
			int __wireBufferByteSize = this.WireByteSize;
			PackWireBytes(__destination, ref __index, __wireBufferByteSize);
		}


		/*---------*/
		/// <inheritdoc cref="Welvitec.CmdPipe.BOA2.LevelerInterface.Configuration.PackWireBytes(byte[], ref int)"/>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)    
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// The header packs its own bytes here and moves __index forward. Its packed length has
			// to match the allowance taken into the 28 in WireByteSize.
			hdr.PackWireBytes(__destination, ref __index);

			// GetBytes uses host order. The bytes are written in reverse to give big-endian on
			// little-endian hosts.
			byte[] thrBytes = BitConverter.GetBytes(threshold);
			__destination[__index++] = (byte)thrBytes[3];
			__destination[__index++] = (byte)thrBytes[2];
			__destination[__index++] = (byte)thrBytes[1];
			__destination[__index++] = (byte)thrBytes[0];

			byte[] rspTimeBytes = BitConverter.GetBytes(responseTime);
			__destination[__index++] = (byte)rspTimeBytes[3];
			__destination[__index++] = (byte)rspTimeBytes[2];
			__destination[__index++] = (byte)rspTimeBytes[1];
			__destination[__index++] = (byte)rspTimeBytes[0];

			__destination[__index++] = (byte)0;  // bool data are transported as uint32 ...
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(bypass ? 1 : 0);  // And the actual value is always the last byte

			// A null label throws here. The Label setter can set it to null.
			byte[] labelBytes = Encoding.UTF8.GetBytes(label);  // For now, I require a nul-terminator
			Int32 labelLen = labelBytes.Length + 1;  // Include the null-term

			__destination[__index++] = (byte)(labelLen >> 24);
			__destination[__index++] = (byte)(labelLen >> 16);
			__destination[__index++] = (byte)(labelLen >> 8);
			__destination[__index++] = (byte)(labelLen);
			labelBytes.CopyTo(__destination, __index);
			__index += (labelBytes.Length);
			__destination[__index++] = (byte)(0);  // null-terminator

			__destination[__index++] = (byte)(numChannels >> 24);
			__destination[__index++] = (byte)(numChannels >> 16);
			__destination[__index++] = (byte)(numChannels >> 8);
			__destination[__index++] = (byte)(numChannels);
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
			// The header is not written to JSON and FromJson does not read it. A JSON round trip
			// therefore keeps the current header.
			var _jsonContents = new JsonObject();
			_jsonContents.Add("threshold", threshold);
			_jsonContents.Add("responseTime", responseTime);
			_jsonContents.Add("bypass", bypass);
			_jsonContents.Add("label", label);
			_jsonContents.Add("numChannels", numChannels);
			return _jsonContents;
		}


		/*---------*/
		/// <summary>
		/// Parses the input object as a JSON-formatted description of a Configuration object and populates the fields of this object from the contents of the description.
		/// </summary>
		/// <param name="jvalue">The JSON-formatted description. Only the fields that are described in the jvalue will be populated in this object.</param>
		/// <exception cref="System.Runtime.Serialization.SerializationException">Thrown when a value for a named field are incompatible with the type of the field.</exception>
		public void FromJson(JsonNode jvalue)
		{
			// A missing key keeps the current value of its field. A value of the wrong kind throws
			// from the JsonNode conversion. The object can then be left partly updated, because
			// earlier fields are already assigned.
			threshold = (float?)jvalue["threshold"] ?? threshold;
			responseTime = (float?)jvalue["responseTime"] ?? responseTime;
			bypass = (bool?)jvalue["bypass"] ?? bypass;
			label = (string) jvalue["label"] ?? label;
			numChannels = (uint?)jvalue["numChannels"] ?? numChannels;
		}


		/*---------*/
		//##################################################################
		// interface IBAObjectClass members
		//##################################################################
		/// <summary>
		/// Measures whether the values in two distinct instances of Configuration match.
		/// </summary>
		/// <param name="__otherObj">the Configuration object to be compared to this one</param>
		/// <returns>true if all values in the other object match those in this one</returns>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}
			// A non-null argument of another type throws InvalidCastException.
			var otherCfg = (Welvitec.CmdPipe.BOA2.LevelerInterface.Configuration)__otherObj;
			if(!hdr.ValueEquals(otherCfg.hdr))
			{
				return false;
			}
			// Float comparison: NaN never equals itself, so a threshold of NaN always makes this
			// return false.
			if(threshold != otherCfg.threshold)
			{
				return false;
			}
			if(responseTime != otherCfg.responseTime)
			{
				return false;
			}
			if(bypass != otherCfg.bypass)
			{
				return false;
			}
			if(label != otherCfg.label)
			{
				return false;
			}
			if(numChannels != otherCfg.numChannels)
			{
				return false;
			}
			return true;
		}
	}  // end of class Configuration
}
