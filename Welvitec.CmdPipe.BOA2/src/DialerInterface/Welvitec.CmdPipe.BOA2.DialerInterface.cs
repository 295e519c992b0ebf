using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DialerInterface;
using Welvitec.CmdPipe.BOA;

namespace Welvitec.CmdPipe.BOA2.DialerInterface
{

	/*
	Name: CallStateInfo
	Properties: State:CallState, LineId:U32, CallId:U32, Action:UiAction, Cid:string, Prompt:UIPrompt
	*/
	public sealed class CallStateInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		#region Constructors

		/// <summary>
		/// The string starts empty rather than null, because WireByteSize and packing encode it
		/// directly.
		/// </summary>
		public CallStateInfo()
		{
			state = CallState.DUMMY_1;
			lineId = 0;
			callId = 0;
			action = UiAction.INVALID_UIACTION;
			cid = string.Empty;
			prompt = UIPrompt.UI_PROMPT_1;
		}

		#endregion //Constructors

		#region Accessors

		public CallState State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}
		public UInt32 LineId
		{
			get
			{
				return lineId;
			}
			set
			{
				lineId = value;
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
		public UiAction Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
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
		public UIPrompt Prompt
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
		#endregion //Accessors

		#region Private Instance Fields

		private CallState state;
		private UInt32 lineId;
		private UInt32 callId;
		private UiAction action;
		private string cid;
		private UIPrompt prompt;

		#endregion // Private Instance Fields

		#region IBAWireStructMarshalingClass implementation

		/// <summary>
		/// The size depends on the UTF-8 length of cid, so it is computed again on each call.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// For example, if cid is "123", the size is 24 + 3 + 5 = 32.
				return 24 + ( Encoding.UTF8.GetBytes(this.cid).Length + 5 ); // (4 byte size header + 20 byte(fixed size structure members))+wire byte size of string (4 byte length + string bytes + zero terminator)
			}
		}

		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}

		public Type ValueType()
		{
			return typeof(CallStateInfo);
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
				// A negative or too-small size fails the check below.
				__structSize = (__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];

				if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
				{
					__parseOk = false;
				}
				else
				{
					// Fields are read only up to this record's declared end.
					__indexLimit = __index + __structSize;

					//unpack field CallStateInfo.state of type CallState
					if (__lastIndex + 4 > __indexLimit)
					{
						__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
					}
					else
					{
						this.state = (CallState)(__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];

						//unpack field CallStateInfo.lineId of type U32
						if (__lastIndex + 4 > __indexLimit)
						{
							__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
						}
						else
						{
							this.lineId = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
								
							//unpack field CallStateInfo.callId of type U32
							if (__lastIndex + 4 > __indexLimit)
							{
								__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
							}
							else
							{
								this.callId = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
								//unpack field CallStateInfo.action of type UiAction
								if (__lastIndex + 4 > __indexLimit)
								{
									__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
								}
								else
								{
									this.action = (UiAction)(__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
									//unpack field CallStateInfo.cid of type string
									if (__lastIndex + 4 > __indexLimit)
									{
										__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
									}
									else
									{
										// The string length counts the zero terminator as well as
										// the text bytes.
										UInt32 __cidStringSize = ((UInt32)__wireBytes[__lastIndex++] << 24) + ((UInt32)__wireBytes[__lastIndex++] << 16) + ((UInt32)__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
										// Adding int and UInt32 is done in long arithmetic, so a
										// huge length fails this check instead of wrapping.
										if (__lastIndex + __cidStringSize > __indexLimit)
										{
											__parseOk = false;
										}
										else
										{
											// A length of 0 or 1 gives an empty string. Otherwise
											// the last byte is taken as the terminator and is not
											// decoded.
											if (__cidStringSize > 1)
											{
												this.cid = Encoding.UTF8.GetString(__wireBytes, __lastIndex, (int)__cidStringSize - 1);
											}
											else
											{
												this.cid = string.Empty;
											}
											// This skips the text and its terminator. A length of
											// 0 skips nothing.
											__lastIndex += (int)__cidStringSize; //Allows for zero terminator

											//unpack field CallStateInfo.prompt of type UIPrompt
											if (__lastIndex + 4 > __indexLimit)
											{
												__parseOk = __lastIndex == __indexLimit; // at the end exactly is ok
											}
											else
											{
												this.prompt = (UIPrompt)(__wireBytes[__lastIndex++] << 24) + (__wireBytes[__lastIndex++] << 16) + (__wireBytes[__lastIndex++] << 8) + __wireBytes[__lastIndex++];
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// The index moves by the declared size, so any bytes after the last field are skipped.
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
		/// Fields are written in the same order UnpackWireBytes reads them. Enums are written as
		/// their Int32 values.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			//Pack property declaration CallStateInfo.state of type CallState
			__destination[__index++] = (byte)(((Int32)state) >> 24);
			__destination[__index++] = (byte)(((Int32)state) >> 16);
			__destination[__index++] = (byte)(((Int32)state) >> 8);
			__destination[__index++] = (byte)((Int32)state);

			//Pack property declaration CallStateInfo.lineId of type U32
			__destination[__index++] = (byte)(lineId >> 24);
			__destination[__index++] = (byte)(lineId >> 16);
			__destination[__index++] = (byte)(lineId >> 8);
			__destination[__index++] = (byte)lineId;

			//Pack property declaration CallStateInfo.callId of type U32
			__destination[__index++] = (byte)(callId >> 24);
			__destination[__index++] = (byte)(callId >> 16);
			__destination[__index++] = (byte)(callId >> 8);
			__destination[__index++] = (byte)callId;

			//Pack property declaration CallStateInfo.action of type UiAction
			__destination[__index++] = (byte)(((Int32)action) >> 24);
			__destination[__index++] = (byte)(((Int32)action) >> 16);
			__destination[__index++] = (byte)(((Int32)action) >> 8);
			__destination[__index++] = (byte)((Int32)action);

			//Pack property declaration CallStateInfo.cid of type string
			Byte[] __cidBytes = Encoding.UTF8.GetBytes(this.cid);
			// The stored length includes the zero terminator written below. For example, "123" is
			// stored with length 4.
			int __cidBytesLength = __cidBytes.Length + 1;
			__destination[__index++] = (byte)(__cidBytesLength >> 24);
			__destination[__index++] = (byte)(__cidBytesLength >> 16);
			__destination[__index++] = (byte)(__cidBytesLength >> 8);
			__destination[__index++] = (byte)__cidBytesLength;
			__cidBytes.CopyTo(__destination, __index);
			__index += __cidBytes.Length;
			__destination[__index++] = (byte)0;//Zero terminator to string

			//Pack property declaration CallStateInfo.prompt of type UIPrompt
			__destination[__index++] = (byte)(((Int32)prompt) >> 24);
			__destination[__index++] = (byte)(((Int32)prompt) >> 16);
			__destination[__index++] = (byte)(((Int32)prompt) >> 8);
			__destination[__index++] = (byte)((Int32)prompt);

		}
		#endregion IBAWireStructMarshalingClass implementation

		#region IBAJsonClass implementation

		/// <summary>
		/// Enums are written as their names, not their numbers.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonObject jobj = new JsonObject
			{
				{ "state", state.ToString()},
				{ "lineId", lineId},
				{ "callId", callId},
				{ "action", action.ToString()},
				{ "cid", cid},
				{ "prompt", prompt.ToString()},
			};

			return jobj;
		}

		/// <summary>
		/// Enum names must match exactly, since Enum.Parse here is case-sensitive. The numeric keys
		/// must fit UInt32.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			state = (CallState) Enum.Parse(typeof(CallState), ( jvalue[ "state" ] ).ToString() );
			lineId = (UInt32)jvalue[ "lineId" ];
			callId = (UInt32)jvalue[ "callId" ];
			action = (UiAction) Enum.Parse(typeof(UiAction), ( jvalue[ "action" ] ).ToString() );
			cid = (string)jvalue[ "cid" ];
			prompt = (UIPrompt) Enum.Parse(typeof(UIPrompt), ( jvalue[ "prompt" ] ).ToString() );
		}

		#endregion IBAJsonable

		#region IBAObjectClass implementation

		/// <summary>
		/// A null argument returns false. An argument of another class makes the cast throw.
		/// Strings are compared by value.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ( null == __otherObj )
			{
				return false;
			}

			CallStateInfo rhs = (CallStateInfo)__otherObj;
			if (this.state != rhs.state)
			{
				return false;
			}
			if (this.lineId != rhs.lineId)
			{
				return false;
			}
			if (this.callId != rhs.callId)
			{
				return false;
			}
			if (this.action != rhs.action)
			{
				return false;
			}
			if (this.cid != rhs.cid)
			{
				return false;
			}
			if (this.prompt != rhs.prompt)
			{
				return false;
			}

			return true;
		}
		#endregion IBAObjectClass interface

	}

}
