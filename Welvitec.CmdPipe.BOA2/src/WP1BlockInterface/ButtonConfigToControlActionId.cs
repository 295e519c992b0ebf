using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
	/// <summary>
	/// ButtonConfigToControlActionId is the marshal/unmarshal class representing the ButtonConfigToControlActionId structure.
	/// </summary>
	public sealed class ButtonConfigToControlActionId : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		///
		/// Default constructor.
		/// 
		public ButtonConfigToControlActionId()
		{
			controlId = (UInt32)0;
			actionId = WP1.ControlTransition.INVALID_CONTROLTRANSITION;
			controlConfig = new WP1.ControlConfiguration();
		}


		// ----- Wire protocol size
		
		/// <summary>
		/// Return the number of bytes that this structure will occupy in the
		/// serial wire protocol when binary marshaling is used.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// The 12 bytes are the 4-byte size header plus controlId and actionId, at 4 bytes
				// each. controlConfig adds its own size, including its own header.
				return	12 + 
				        (controlConfig.WireByteSize);
			}
		}

		/// <summary>
		/// Return whether the size is fixed (void/bool and integral types and typedefs thereof
		/// and structs of the preceding) or variable (everything else).
		/// </summary>
		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The IBAObjectClass interface method.
		/// </summary>
		/// <returns>the type of this object</returns>
		public Type ValueType()
		{
			return typeof(ButtonConfigToControlActionId);
		}

		/// <summary>
		/// The IBAObjectClass interface method.
		/// </summary>
		/// <returns>this object</returns>
		public Object AsValue()
		{
			return this;
		}


		// ----- Unpacking

		/// <summary>
		/// Unpack the binary wire representation.
		/// </summary>
		/// <param name="__wireBytes">the wire representation</param>
		/// <returns>true:  unmarshaling was successful</returns>
		/// <returns>false: unmarshaling was unsuccessful</returns>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Unpack the binary wire representation.
		/// </summary>
		/// <param name="__wireBytes">the wire representation</param>
		/// <param name="__index">at which to start unpacking, updated to be the packed byte index after this one</param>
		/// <param name="__indexLimit">the index of the first byte beyond the available wire data</param>
		/// <returns>true:  unmarshaling was successful</returns>
		/// <returns>false: unmarshaling was unsuccessful</returns>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __pos = __index;
			int __structSize = 0;

			if(__pos + 4 > __indexLimit)
			{
				return false;
			}
			__structSize = (__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			// The declared size covers the header itself. A size of 4 or less holds no fields, and
			// a size past __indexLimit means the data is truncated.
			if(__structSize <= 4 || __index + __structSize > __indexLimit)
			{
				return false;
			}
			// Reads are now bounded by this structure's declared end, so an inner structure cannot
			// read past it.
			__indexLimit = __index + __structSize;

			// A structure that ends early at a field boundary is accepted. Fields after that point
			// keep their current values.
			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			controlId = ((UInt32)__wireBytes[__pos] << 24) | ((UInt32)__wireBytes[__pos + 1] << 16) | ((UInt32)__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			// The value is cast to ControlTransition without checking it, so an undefined number
			// is kept as is.
			actionId = (WP1.ControlTransition)((__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3]);
			__pos += 4;

			// controlConfig is optional on the wire: if the structure ends after actionId, the
			// existing instance is left unchanged.
			if(__pos != __indexLimit && !controlConfig.UnpackWireBytes(__wireBytes, ref __pos, __indexLimit))
			{
				return false;
			}

			// The index skips the whole declared size, so extra trailing fields from a larger
			// structure are ignored.
			return FinishUnpack(true, ref __index, __structSize);
		}

		private static bool FinishUnpack(bool __success, ref int __index, int __structSize)
		{
			if(__success)
			{
				__index = __index + __structSize;
			}
			return __success;
		}

		// ----- Packing

		/// <summary>
		/// Pack the binary wire representation.
		/// </summary>
		/// <returns>the wire representation</returns>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__wireBytes, ref __index, __structSize);
			return __wireBytes;
		}

		/// <summary>
		/// Pack the binary wire representation.
		/// </summary>
		/// <param name="__destination">the array into which to pack</param>
		/// <param name="__index">at which to start packing, updated to be the packed byte index after this one</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must provide WireByteSize bytes from __index, because no bounds check is
			// made.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// controlId is written unsigned and big-endian, matching the UInt32 read in the
			// unpacker.
			__destination[__index++] = (byte)(controlId >> 24);
			__destination[__index++] = (byte)(controlId >> 16);
			__destination[__index++] = (byte)(controlId >> 8);
			__destination[__index++] = (byte)controlId;
			__destination[__index++] = (byte)((UInt32)actionId >> 24);
			__destination[__index++] = (byte)((UInt32)actionId >> 16);
			__destination[__index++] = (byte)((UInt32)actionId >> 8);
			__destination[__index++] = (byte)actionId;
			controlConfig.PackWireBytes(__destination, ref __index);
		}

		// ----- Json marshaling

		/// <summary>
		/// Write this object as a JSON object.
		/// </summary>
		/// <returns>the JSON object</returns>
		public JsonNode ToJson()
		{
			// actionId is written as its enum name. FromJson reads it with Enum.Parse, so renaming
			// a member breaks stored JSON.
			var __jObj = new JsonObject() {
				{ "controlId", controlId },
				{ "actionId", actionId .ToString() },
				{ "controlConfig", controlConfig.ToJson() }
			};
			return __jObj;
		}

		/// <summary>
		/// Write the supplied JSON node value to this object.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			// A missing controlId or actionId throws instead of leaving the default.
			controlId = (UInt32)jvalue["controlId"]!;
			actionId = (WP1.ControlTransition)Enum.Parse(typeof(WP1.ControlTransition), jvalue["actionId"]!.ToString());
			controlConfig.FromJson(jvalue["controlConfig"]);
		}

		/// <summary>
		/// Check whether an object is value-wise equal to the supplied object.
		/// </summary>
		/// <returns>true if value-wise equal</returns>
		/// <returns>false if not value-wise equal</returns>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}
			// An object of another type throws InvalidCastException here. Only null returns false.
			ButtonConfigToControlActionId o = (ButtonConfigToControlActionId)__otherObj;
			if(this.controlId != o.controlId)
			{
				return false;
			}
			if(this.actionId != o.actionId)
			{
				return false;
			}
			if(!this.controlConfig.ValueEquals(o.controlConfig))
			{
				return false;
			}
			return true;
		}

		// ----- Fields
		private       UInt32 controlId;
		/// <summary>
		/// controlId
		/// </summary>
		public        UInt32 ControlId
		{
			get { return controlId; }
			set { controlId = value; }
		}
		private       WP1.ControlTransition actionId;
		/// <summary>
		/// actionId
		/// </summary>
		public        WP1.ControlTransition ActionId
		{
			get { return actionId; }
			set { actionId = value; }
		}
		private readonly WP1.ControlConfiguration controlConfig;
		/// <summary>
		/// controlConfig
		/// </summary>
		public WP1.ControlConfiguration ControlConfig
		{
			get { return controlConfig; }
		}
	}
}
