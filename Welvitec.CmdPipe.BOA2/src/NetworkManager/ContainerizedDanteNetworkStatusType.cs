/*
 * Groups a status object for each of two interfaces, packs them as a 4-byte big-endian total size
 * followed by each nested status, unpacks them in the same order, and maps them to and from a JSON
 * object.
 */
namespace Welvitec.CmdPipe.BOA2.NetworkManager;


public sealed class ContainerizedDanteNetworkStatusType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	public ContainerizedDanteNetworkStatusType()
	{
		primaryInterfaceStatus = new NetworkInterfaceStatusType();
		secondaryInterfaceStatus = new NetworkInterfaceStatusType();
	}

	private readonly NetworkInterfaceStatusType primaryInterfaceStatus;

	public NetworkInterfaceStatusType PrimaryInterfaceStatus => primaryInterfaceStatus;

	private readonly NetworkInterfaceStatusType secondaryInterfaceStatus;

	public NetworkInterfaceStatusType SecondaryInterfaceStatus => secondaryInterfaceStatus;

	/// <summary>
	/// The leading 4 is this struct's size prefix; the rest comes from the nested statuses.
	/// </summary>
	public int WireByteSize => 4 + primaryInterfaceStatus.WireByteSize + secondaryInterfaceStatus.WireByteSize;

	public bool SizeIsConstant => false;

	public Type ValueType()
	{
		return GetType();
	}

	public object AsValue()
	{
		return this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		var __index = 0;
		return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// On success __index moves to the start plus the declared size; on failure it is restored to
	/// the start.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __originalIndex = __index;
		int __structSize = 0;
		bool __success = __index + 4 <= __indexLimit;
		if (__success)
		{
			__structSize = __wireBytes[__index++] << 24;
			__structSize |= __wireBytes[__index++] << 16;
			__structSize |= __wireBytes[__index++] << 8;
			__structSize |= __wireBytes[__index++];
			// Sizes of 4 or less, negative sizes and sizes that run past the limit are rejected.
			if (__structSize <= 4 || __structSize + __originalIndex > __indexLimit) {__success = false;}
			else
			{
				// The nested unpackers are bounded by this struct's declared end.
				__indexLimit = __structSize + __originalIndex;
				// A struct that ends before either status counts as success, and the statuses not
				// reached keep their current values.
				if (__index >= __indexLimit) {__success = true; }
				else if (!primaryInterfaceStatus.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {__success = false;}
				else if (__index >= __indexLimit) {__success = true; }
				else if (!secondaryInterfaceStatus.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {__success = false;}
			}
		}

		if (__success)
		{
			__index = __originalIndex + __structSize;
		}
		else
		{
			__index = __originalIndex;
		}
		return __success;
	}

	public byte[] PackWireBytes()
	{
		var __structSize = WireByteSize;
		var __destination = new byte[__structSize];
		int __index = 0;
		PackWireBytes(__destination, ref __index, __structSize);
		return __destination;
	}

	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// Writes the total size first, then the primary and secondary status, matching the unpack
	/// order.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
	__destination[__index++] = (byte)(__structSize >> 24);
	__destination[__index++] = (byte)(__structSize >> 16);
	__destination[__index++] = (byte)(__structSize >> 8);
	__destination[__index++] = (byte)(__structSize);
		primaryInterfaceStatus.PackWireBytes(__destination, ref __index);
		secondaryInterfaceStatus.PackWireBytes(__destination, ref __index);
	}

	public System.Text.Json.Nodes.JsonNode ToJson()
	{
		return new System.Text.Json.Nodes.JsonObject {
			{ "primaryInterfaceStatus", primaryInterfaceStatus.ToJson() },
			{ "secondaryInterfaceStatus", secondaryInterfaceStatus.ToJson() },
			};
	}

	/// <summary>
	/// jvalue must not be null; both statuses are readonly and filled in place.
	/// </summary>
	public void FromJson(System.Text.Json.Nodes.JsonNode? jvalue)
	{
primaryInterfaceStatus.FromJson(jvalue!["primaryInterfaceStatus"]);
secondaryInterfaceStatus.FromJson(jvalue["secondaryInterfaceStatus"]);
	}

	/// <summary>
	/// A non-null argument of another type makes the cast throw.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
	{
		if (__otherObj == null) { return false; }
		var other = (ContainerizedDanteNetworkStatusType)__otherObj!;

		if (!primaryInterfaceStatus.ValueEquals(other.primaryInterfaceStatus)) { return false; }

		if (!secondaryInterfaceStatus.ValueEquals(other.secondaryInterfaceStatus)) { return false; }

		return true;
	}
}
