/*
 * Holds a hostname, two interface configurations and a DNS string for each interface, and converts
 * them to and from a big-endian, length-prefixed byte format and a JSON object. A packed value
 * starts with a 4-byte total size; each string follows as a 4-byte length (UTF-8 bytes plus one),
 * its bytes and a zero terminator, and each nested NetworkInterfaceConfigType is packed in place
 * by its own methods. WireByteSize must match exactly what the private PackWireBytes writes,
 * because that size is used to allocate the buffer and is stamped at the front. Unpacking reads
 * the fields in the same order and may stop early when the declared size runs out, leaving later
 * fields unchanged.
 */
namespace Welvitec.CmdPipe.BOA2.NetworkManager;


public sealed class ContainerizedDanteNetworkConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	public ContainerizedDanteNetworkConfigType()
	{
		hostname = string.Empty;
		primaryInterfaceConfig = new NetworkInterfaceConfigType();
		primaryInterfaceDNS = string.Empty;
		secondaryInterfaceConfig = new NetworkInterfaceConfigType();
		secondaryInterfaceDNS = string.Empty;
	}

	private string hostname;

	public string Hostname
	{
		get => hostname;
		set => hostname = value;
	}

	private readonly NetworkInterfaceConfigType primaryInterfaceConfig;

	public NetworkInterfaceConfigType PrimaryInterfaceConfig => primaryInterfaceConfig;

	private string primaryInterfaceDNS;

	public string PrimaryInterfaceDNS
	{
		get => primaryInterfaceDNS;
		set => primaryInterfaceDNS = value;
	}

	private readonly NetworkInterfaceConfigType secondaryInterfaceConfig;

	public NetworkInterfaceConfigType SecondaryInterfaceConfig => secondaryInterfaceConfig;

	private string secondaryInterfaceDNS;

	public string SecondaryInterfaceDNS
	{
		get => secondaryInterfaceDNS;
		set => secondaryInterfaceDNS = value;
	}

	/// <summary>
	/// Each string costs its UTF-8 byte count plus 5 (4 for the length, 1 for the terminator), and
	/// the leading 4 is the struct's own size prefix; for example hostname "dante" adds 10 bytes.
	/// The strings are encoded again on every call.
	/// </summary>
	public int WireByteSize => 4 + (System.Text.Encoding.UTF8.GetBytes(hostname).Length + 5) + primaryInterfaceConfig.WireByteSize + (System.Text.Encoding.UTF8.GetBytes(primaryInterfaceDNS).Length + 5) + secondaryInterfaceConfig.WireByteSize + (System.Text.Encoding.UTF8.GetBytes(secondaryInterfaceDNS).Length + 5);

	/// <summary>
	/// False because the three strings make the packed length vary.
	/// </summary>
	public bool SizeIsConstant => false;

	public Type ValueType()
	{
		return GetType();
	}

	public object AsValue()
	{
		return this;
	}

	/// <summary>
	/// Parses from the start of the array and lets the struct use the whole array as its limit.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		var __index = 0;
		return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// On success __index moves to the start plus the declared struct size, so any trailing bytes
	/// inside the struct are skipped; on failure __index is put back to where it started.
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
			// A struct must be larger than its own prefix and fit before the limit; a first size
			// byte of 0x80 or more makes the int negative, which also fails the <= 4 test.
			if (__structSize <= 4 || __structSize + __originalIndex > __indexLimit) {__success = false;}
			else
			{
				// Narrowing the limit to this struct's own bytes keeps the nested unpackers from
				// reading into whatever follows it.
				__indexLimit = __structSize + __originalIndex;
				// With fewer than 4 bytes left, a field cannot be read; the result is success only
				// if the struct ends exactly here.
				if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					uint __wsize = 0;
					__wsize = (uint)__wireBytes[__index++] << 24;
					__wsize |= (uint)__wireBytes[__index++] << 16;
					__wsize |= (uint)__wireBytes[__index++] << 8;
					__wsize |= __wireBytes[__index++];
					// The length counts the terminator, so it must fit in what remains of the
					// struct.
					if (__wsize + __index > __indexLimit) {__success = false; }
					else
					{
					// A length of 0 or 1 gives an empty string; otherwise the terminator is left
					// out, so a length of 6 decodes 5 bytes.
					if (__wsize > 1)
					{
						hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)__wsize - 1);
					}
					else
					{
						hostname = string.Empty;
					}

					// Skips the whole string, terminator included.
					__index += (int)__wsize;
				// A struct that ends after the hostname still counts as success; the later fields
				// keep their current values.
				if (__index >= __indexLimit) {__success = true; }
				else if (!primaryInterfaceConfig.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {__success = false;}
				else if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					uint __wsizePrimaryDNS = 0;

					__wsizePrimaryDNS = (uint)__wireBytes[__index++] << 24;
					__wsizePrimaryDNS |= (uint)__wireBytes[__index++] << 16;
					__wsizePrimaryDNS |= (uint)__wireBytes[__index++] << 8;
					__wsizePrimaryDNS |= __wireBytes[__index++];
					if (__wsizePrimaryDNS + __index > __indexLimit) {__success = false; }
					else
					{
					if (__wsizePrimaryDNS > 1)
					{
						primaryInterfaceDNS = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)__wsizePrimaryDNS - 1);
					}
					else
					{
						primaryInterfaceDNS = string.Empty;
					}

					__index += (int)__wsizePrimaryDNS;
				if (__index >= __indexLimit) {__success = true; }
				else if (!secondaryInterfaceConfig.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {__success = false;}
				else if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					uint __wsizeSecondaryDNS = 0;
					__wsizeSecondaryDNS = (uint)__wireBytes[__index++] << 24;
					__wsizeSecondaryDNS |= (uint)__wireBytes[__index++] << 16;
					__wsizeSecondaryDNS |= (uint)__wireBytes[__index++] << 8;
					__wsizeSecondaryDNS |= __wireBytes[__index++];
					if (__wsizeSecondaryDNS + __index > __indexLimit) {__success = false; }
					else
					{
					if (__wsizeSecondaryDNS > 1)
					{
						secondaryInterfaceDNS = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)__wsizeSecondaryDNS - 1);
					}
					else
					{
						secondaryInterfaceDNS = string.Empty;
					}

					__index += (int)__wsizeSecondaryDNS;
					}
				}
				}
				}
				}
				}
			}
		}

		if (__success)
		{
			// Jumps to the declared end even if fewer bytes were consumed.
			__index = __originalIndex + __structSize;
		}
		else
		{
			__index = __originalIndex;
		}
		return __success;
	}

	/// <summary>
	/// Allocates exactly WireByteSize bytes and fills them from index 0.
	/// </summary>
	public byte[] PackWireBytes()
	{
		var __structSize = WireByteSize;
		var __destination = new byte[__structSize];
		int __index = 0;
		PackWireBytes(__destination, ref __index, __structSize);
		return __destination;
	}

	/// <summary>
	/// The caller's buffer must hold WireByteSize bytes from __index; __index is advanced past
	/// them.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// Field order here must mirror UnpackWireBytes; the size prefix is written big-endian.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
	__destination[__index++] = (byte)(__structSize >> 24);
	__destination[__index++] = (byte)(__structSize >> 16);
	__destination[__index++] = (byte)(__structSize >> 8);
	__destination[__index++] = (byte)(__structSize);
		var stringBytes = System.Text.Encoding.UTF8.GetBytes(hostname);
		// The extra 1 is the zero terminator written after the bytes.
		var stringSize = stringBytes.Length + 1;
	__destination[__index++] = (byte)(stringSize >> 24);
	__destination[__index++] = (byte)(stringSize >> 16);
	__destination[__index++] = (byte)(stringSize >> 8);
	__destination[__index++] = (byte)stringSize;
		stringBytes.CopyTo(__destination, __index);
__index += stringBytes.Length;
__destination[__index++] = 0;
		// The nested config writes its own size prefix and advances __index.
		primaryInterfaceConfig.PackWireBytes(__destination, ref __index);
		var primaryDNSBytes = System.Text.Encoding.UTF8.GetBytes(primaryInterfaceDNS);
		var primaryDNSSize = primaryDNSBytes.Length + 1;
	__destination[__index++] = (byte)(primaryDNSSize >> 24);
	__destination[__index++] = (byte)(primaryDNSSize >> 16);
	__destination[__index++] = (byte)(primaryDNSSize >> 8);
	__destination[__index++] = (byte)primaryDNSSize;
		primaryDNSBytes.CopyTo(__destination, __index);
__index += primaryDNSBytes.Length;
__destination[__index++] = 0;
		secondaryInterfaceConfig.PackWireBytes(__destination, ref __index);
		var secondaryDNSBytes = System.Text.Encoding.UTF8.GetBytes(secondaryInterfaceDNS);
		var secondaryDNSSize = secondaryDNSBytes.Length + 1;
	__destination[__index++] = (byte)(secondaryDNSSize >> 24);
	__destination[__index++] = (byte)(secondaryDNSSize >> 16);
	__destination[__index++] = (byte)(secondaryDNSSize >> 8);
	__destination[__index++] = (byte)secondaryDNSSize;
		secondaryDNSBytes.CopyTo(__destination, __index);
__index += secondaryDNSBytes.Length;
__destination[__index++] = 0;
	}

	public System.Text.Json.Nodes.JsonNode ToJson()
	{
		return new System.Text.Json.Nodes.JsonObject {
			{ "hostname", hostname },
			{ "primaryInterfaceConfig", primaryInterfaceConfig.ToJson() },
			{ "primaryInterfaceDNS", primaryInterfaceDNS },
			{ "secondaryInterfaceConfig", secondaryInterfaceConfig.ToJson() },
			{ "secondaryInterfaceDNS", secondaryInterfaceDNS },
			};
	}

	public void FromJson(System.Text.Json.Nodes.JsonNode? jvalue)
	{
// jvalue must not be null; the nested configs are readonly fields, so they are filled in place
// rather than replaced.
hostname = (string)jvalue!["hostname"];
primaryInterfaceConfig.FromJson(jvalue["primaryInterfaceConfig"]);
primaryInterfaceDNS = (string)jvalue["primaryInterfaceDNS"];
secondaryInterfaceConfig.FromJson(jvalue["secondaryInterfaceConfig"]);
secondaryInterfaceDNS = (string)jvalue["secondaryInterfaceDNS"];
	}

	/// <summary>
	/// A non-null argument of another type makes the cast throw instead of returning false.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
	{
		if (__otherObj == null) { return false; }
		var other = (ContainerizedDanteNetworkConfigType)__otherObj!;
		if (hostname != other.hostname) { return false; }

		if (!primaryInterfaceConfig.ValueEquals(other.primaryInterfaceConfig)) { return false; }

		if (primaryInterfaceDNS != other.primaryInterfaceDNS) { return false; }

		if (!secondaryInterfaceConfig.ValueEquals(other.secondaryInterfaceConfig)) { return false; }

		if (secondaryInterfaceDNS != other.secondaryInterfaceDNS) { return false; }

		return true;
	}
}
