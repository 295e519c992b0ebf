using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{

	// VoIP call state, includes status, identification and prompt issued to the user
	public sealed class VoIPCallState : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		// Constructor
		public VoIPCallState()
		{
			state = VoIPCallStateType.INVALID_VOIPCALLSTATETYPE;
			callId = 0;
			active = false;
			cid = String.Empty;
			prompt = VoIPPrompt.INVALID_VOIPPROMPT;
		}


		VoIPCallStateType state;
		UInt32 callId;
		bool active;
		string cid;
		VoIPPrompt prompt;



		// Properties
		public VoIPCallStateType State
		{
			get {
				
				return state;
			}
			set { 
			
				state = value;
			}
		}

		public UInt32 CallId
		{
			get
			{

				return callId;
			}
			set
			{

				callId = value;
			}
		}

		public bool Active
		{
			get
			{

				return active;
			}
			set
			{

				active = value;
			}
		}

		public string Cid
		{
			get
			{

				return cid;
			}
			set
			{

				cid = value;
			}
		}

		public VoIPPrompt Prompt
		{
			get
			{

				return prompt;
			}
			set
			{

				prompt = value;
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
				// The parts are the size word, state, callId, the active word, cid as length +
				// bytes + terminator, and prompt. An empty cid gives 4+4+4+4+5+4 = 25.
				return (4 +
						 4 +
						 4 +
						 4 +
						 (System.Text.Encoding.UTF8.GetBytes(cid).Length + 1 + 4) +
						 4
						);
			}
		}

		// ************************************************************
		// Indicate whether the struct's marshaled size is constant
		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}


		// ************************************************************
		// Type of value held by class
		// !!! For containers only
		public Type ValueType()
		{
			return typeof(VoIPCallState);
		}


		// **************************************************************
		// For container classes, return an object representing the contained value
		public object AsValue()
		{
			return this;
		}


		// ************************************************************
		// Unpack from wire bytes
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __position = 0;
			return UnpackWireBytes(__wireBytes, ref __position, __wireBytes.Length);
		}


		// ************************************************************
		// Unpack from wire bytes, beginning at given index and reading no
		// further than given index limit
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __position = __index;
			int __structByteSize = 0;
			bool __result = ((__position + sizeof(int)) <= __indexLimit);

			if (__result)
			{
				// Unpack size of struct data
				__structByteSize = (__wireBytes[__position++] << 24 |
										__wireBytes[__position++] << 16 |
										__wireBytes[__position++] << 8 |
										__wireBytes[__position++]);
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

					// Unpack field 'state'
					if ((__position + sizeof(Int32)) > __indexLimit)
					{
						// As in the other fields, ending exactly at a boundary counts as success
						// and leaves the later fields unchanged.
						__result = (__position == __indexLimit);
					}
					else
					{
						// The enum value is not checked, so numbers that name no member are still
						// stored.
						state = (VoIPCallStateType) (__wireBytes[__position++] << 24 |
							__wireBytes[__position++] << 16 |
							__wireBytes[__position++] << 8 |
							__wireBytes[__position++]);

						// Unpack field 'callId'
						if ((__position + sizeof(UInt32)) > __indexLimit)
						{
							__result = (__position == __indexLimit);
						}
						else
						{
							callId = (UInt32)(__wireBytes[__position++] << 24 |
									__wireBytes[__position++] << 16 |
									__wireBytes[__position++] << 8 |
									__wireBytes[__position++]);

							// Unpack field 'active'
							if ((__position + sizeof(UInt32)) > __indexLimit)
							{
								__result = (__position == __indexLimit);
							}
							else
							{
								// Any nonzero byte in the four-byte word reads as true, so it does
								// not matter which byte the writer used for the flag.
								active = __wireBytes[__position] != 0 ||
										 __wireBytes[__position + 1] != 0 ||
										 __wireBytes[__position + 2] != 0 ||
										 __wireBytes[__position + 3] != 0;
								__position += 4;


								// Unpack field 'cid'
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
											cid = System.Text.Encoding.UTF8.GetString(__wireBytes, __position, (int)(__str_length - 1));
										}
										else
										{
											cid = String.Empty;
										}

										__position += (int)__str_length;
				
										// Unpack field 'prompt'
										if ((__position + sizeof(Int32)) > __indexLimit)
										{
											__result = (__position == __indexLimit);
										}
										else
										{
											prompt = (VoIPPrompt) (__wireBytes[__position++] << 24 |
												__wireBytes[__position++] << 16 |
												__wireBytes[__position++] << 8 |
												__wireBytes[__position++]);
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
				// The index moves by the declared struct size, which skips any trailing bytes this
				// reader does not know.
				__index += __structByteSize;
			}

			return __result;
		}

		// ************************************************************
		// Pack into wire bytes
		public byte[] PackWireBytes()
		{
			int structSize = WireByteSize;
			byte[] __wireBytes = new byte[structSize];
			int destIdx = 0;
			PackWireBytes(__wireBytes, ref destIdx, structSize);
			return (__wireBytes);
		}


		// ************************************************************
		// Write bytes into destination image, pack and increment index
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}


		// ************************************************************
		// Write bytes into destination image, pack and increment index
		// with known, fixed struct size
		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// Pack struct size
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);

			// Pack state field
			__destination[__index++] = (byte)((Int32)state >> 24);
			__destination[__index++] = (byte)((Int32)state >> 16);
			__destination[__index++] = (byte)((Int32)state >> 8);
			__destination[__index++] = (byte)((Int32)state);

			// Pack callId field
			__destination[__index++] = (byte)(callId >> 24);
			__destination[__index++] = (byte)(callId >> 16);
			__destination[__index++] = (byte)(callId >> 8);
			__destination[__index++] = (byte)(callId);

			// Pack padding
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;

			// Pack active field
			__destination[__index++] = (byte)(true == active ? 1 : 0);
			
			// Pack cid field
			byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(cid);
			int dwordLen = stringBytes.Length + sizeof(byte);	// Size + null terminator
			__destination[__index++] = (byte)(dwordLen >> 24);
			__destination[__index++] = (byte)(dwordLen >> 16);
			__destination[__index++] = (byte)(dwordLen >> 8);
			__destination[__index++] = (byte)(dwordLen);

			stringBytes.CopyTo(__destination, __index);
			__index += stringBytes.Length;
			__destination[__index++] = 0;


			// Pack prompt field
			__destination[__index++] = (byte)((Int32)prompt >> 24);
			__destination[__index++] = (byte)((Int32)prompt >> 16);
			__destination[__index++] = (byte)((Int32)prompt >> 8);
			__destination[__index++] = (byte)((Int32)prompt);
		}



		// **** IBAJSonClass specification ****

		// ************************************************************
		// Convert data to JSON value
		public JsonNode ToJson()
		{
			JsonObject __jvalue = new JsonObject();

			// Enums are written by name, not by number, so FromJson must parse names; a value that
			// names no member is written as its number.
			__jvalue["state"] = state.ToString();
			__jvalue["callId"] = callId;
			__jvalue["active"] = active;
			__jvalue["cid"] = cid;
			__jvalue["prompt"] = prompt.ToString();

			return __jvalue;
		}


		// ************************************************************
		// Convert data from a JSON value
		public void FromJson(JsonNode jvalue)
		{
			// JsonObject as source
			state = (VoIPCallStateType)System.Enum.Parse(typeof(VoIPCallStateType), jvalue["state"].ToString());
			// These casts throw when the key is missing or has the wrong JSON type.
			callId = (UInt32)jvalue["callId"];
			active = (bool)jvalue["active"];
			cid = (string)jvalue["cid"];
			// Enum.Parse is case-sensitive here and also accepts numeric strings; a null node
			// throws on ToString.
			prompt = (VoIPPrompt)System.Enum.Parse(typeof(VoIPPrompt), jvalue["prompt"].ToString());
		}


		// **** IBAObjectClass specification ****

		// ************************************************************
		// Compare values with another similar object.
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			// A different marshaling class passed in throws InvalidCastException here.
			VoIPCallState otherObj = (VoIPCallState)__otherObj;

			if(state != otherObj.state)
			{
				return false;
			}

			if(callId != otherObj.callId)
			{
				return false;
			}

			if (active != otherObj.active)
			{
				return false;
			}

			if(cid != otherObj.cid)
			{
				return false;
			}

			if(prompt != otherObj.prompt)
			{
				return false;
			}

			return true;
		}


	}
}
