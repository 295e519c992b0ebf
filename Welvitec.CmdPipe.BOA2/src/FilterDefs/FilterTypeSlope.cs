/*
 * Holds a filter type and a slope and converts them to and from a fixed 12-byte big-endian layout:
 * a 4-byte size prefix, the type as a 32-bit integer and the slope as an unsigned 32-bit integer.
 * UnpackWireBytes reads that order back within the prefixed size, and the JSON form names the type
 * by its enum member. ValueEquals compares both fields.
 */
using System;
namespace Welvitec.CmdPipe.BOA2.FilterDefs {
	public sealed class FilterTypeSlope : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		FilterType type;
		uint slope;
		public FilterTypeSlope () {
			type = FilterType.INVALID_FILTERTYPE;
			slope = 0;
		}
		public FilterType Type {
			get { return type; }
			set { type = value; }
		}
		public uint Slope {
			get { return slope; }
			set { slope = value; }
		}
		public int WireByteSize { get { return 12; } }
		public bool SizeIsConstant { get { return true; } }
		public Type ValueType ()
		{
			return typeof (FilterTypeSlope);
		}
		public object AsValue () {
			return this;
		}
		public bool UnpackWireBytes (byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes (__wireBytes, ref __index, __wireBytes.Length);
		}
		public bool UnpackWireBytes (byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize = 0;
			bool __retVal = true;
			if (__currentIndex + 4 <= __indexLimit) {
				__structSize = (__wireBytes [__currentIndex] << 24) | (__wireBytes [__currentIndex + 1] << 16)
				| (__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
				__currentIndex += 4;
			}
			// Rejects sizes of 4 or less and sizes that overrun __indexLimit. The first case also
			// catches a missing prefix, where the size stays 0, and a negative size.
			if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
				__retVal = false;
			}
			if (__retVal) {
				// Example: at __index 10 with limit 30 and prefix 12, the limit narrows to 22.
				// Type comes from bytes 14-17, slope from bytes 18-21, and __index ends at 22. A
				// prefix of 8 would read only the type and leave slope as it was.
				__indexLimit = __index + __structSize;
				if (__currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						// The 32-bit value is cast to the enum without a range check, so a number
						// with no named member is kept as it is.
						type = (FilterType)(((int)__wireBytes [__currentIndex] << 24) | ((int)__wireBytes [__currentIndex + 1] << 16)
						| ((int)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3]);
						__currentIndex += 4;
					} else {
						__retVal = (__currentIndex == __indexLimit);
					}
				}
				
				if (__currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						slope = ((uint)__wireBytes [__currentIndex] << 24) | ((uint)__wireBytes [__currentIndex + 1] << 16)
						| ((uint)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
						__currentIndex += 4;
					} else {
						__retVal = (__currentIndex == __indexLimit);
					}
				}
			}
			if (__retVal)
				__index += __structSize;
			return __retVal;
		}
		public byte[] PackWireBytes ()
		{
			int __length = WireByteSize;
			byte[] __destination = new byte[__length];
			Int32 __index = 0;
			PackWireBytes (__destination, ref __index, __length);
			return __destination;
		}
		public void PackWireBytes (byte[] __destination, ref int __index)
		{
			PackWireBytes (__destination, ref __index, WireByteSize);
		}
		void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
		{
			__destination [__index++] = (byte)((uint)__structSize >> 24);
			__destination [__index++] = (byte)((uint)__structSize >> 16);
			__destination [__index++] = (byte)((uint)__structSize >> 8);
			__destination [__index++] = (byte)__structSize;
			__destination [__index++] = (byte)(((uint)type) >> 24);
			__destination [__index++] = (byte)(((uint)type) >> 16);
			__destination [__index++] = (byte)(((uint)type) >> 8);
			__destination [__index++] = (byte)type;
			__destination [__index++] = (byte)((uint)slope >> 24);
			__destination [__index++] = (byte)((uint)slope >> 16);
			__destination [__index++] = (byte)((uint)slope >> 8);
			__destination [__index++] = (byte)slope;
		}
		public System.Text.Json.Nodes.JsonNode ToJson ()
		{
			return new System.Text.Json.Nodes.JsonObject {
				{"type", type.ToString()},
				{"slope", slope}
			};
		}
		public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
		{
			// Enum.Parse accepts the member name that ToJson writes and throws ArgumentException
			// for a string that is neither a name nor a number.
			type = (FilterType)Enum.Parse(typeof(FilterType), (string)jvalue["type"].ToString());
			slope = (uint)jvalue["slope"];
		}
		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			// A non-null argument of another type throws InvalidCastException instead of returning
			// false.
			FilterTypeSlope __o = (FilterTypeSlope)__otherObj;
			if (type != __o.type)
				return false;
			if (slope != __o.slope)
				return false;
			return true;
		}
	}
}
