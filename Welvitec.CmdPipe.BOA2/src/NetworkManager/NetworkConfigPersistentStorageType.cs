/*
 * Holds a network setup made of a hostname, two lists of named interface configurations, a DNS
 * block and two flags, and converts it to and from a big-endian, length-prefixed byte layout and
 * to and from JSON. Packing writes a four-byte total size, then the schema version, the hostname,
 * the first interface list, the DNS block, the two flags and the second interface list, and
 * unpacking reads them back in that same order. Unpacking stops cleanly at the declared end, so
 * fields missing from the end of shorter input keep their current values, and bytes past the last
 * known field are skipped. The nested interface and DNS objects size, pack, convert and compare
 * themselves, and this class calls them in order.
 */
namespace Welvitec.CmdPipe.BOA2.NetworkManager;

////////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

////////////////////////////////////////////////////////////////////////////////
// Structure for storing the network configuration which is to persist across reboots
public sealed class NetworkConfigPersistentStorageType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    ////////////////////////////////////////////////////////////////////////////////
    // Private fields
    private uint schemaVersion;
    /// <summary>
    /// Kept as text here; on the wire it is UTF-8 bytes followed by one zero byte, behind a length
    /// prefix that counts that zero.
    /// </summary>
    private string hostname;
    /// <summary>
    /// Readonly, so this list object is never replaced after construction; callers, the unpack
    /// helpers and the JSON helpers change its contents in place.
    /// </summary>
    private readonly List<NetworkInterfaceConfigWithNameType> networkInterfaceConfigsWithName;
    /// <summary>
    /// Nested block packed between the first interface list and the mDNS flag; it does its own
    /// sizing, packing, JSON and comparison.
    /// </summary>
    private readonly DNSConfigType dnsConfig;
    /// <summary>
    /// Each flag takes four bytes on the wire: packing writes 0 or 1, and unpacking reads any
    /// nonzero value as true.
    /// </summary>
    private bool mDNSEnabled;
    private bool telnetDisabled;
    /// <summary>
    /// Second interface list, packed last so that shorter input may leave it out entirely.
    /// </summary>
    private readonly List<NetworkInterfaceConfigWithNameType> otherNetworkInterfaces;

    ////////////////////////////////////////////////////////////////////////////////
    // Constructor
    public NetworkConfigPersistentStorageType()
    {
        // Every field gets a defined default here, so a fresh object unpacked from short input
        // still holds known values for the fields the input omits, and the readonly members are
        // never null.
        this.schemaVersion = 0;
        this.hostname = "";
        this.networkInterfaceConfigsWithName = new List<NetworkInterfaceConfigWithNameType>();
        this.dnsConfig = new DNSConfigType();
        this.mDNSEnabled = false;
        this.telnetDisabled = false;
        this.otherNetworkInterfaces = new List<NetworkInterfaceConfigWithNameType>();
    }

    ////////////////////////////////////////////////////////////////////////////////
    // Accessor methods for each of the private fields
    public uint SchemaVersion
    {
        get { return schemaVersion; }
        set { schemaVersion = value; }
    }

    public string Hostname
    {
        get { return hostname; }
        set { hostname = value; }
    }

    /// <summary>
    /// Getter only: changes go through the returned list reference and then show up in sizing,
    /// packing, JSON and comparison.
    /// </summary>
    public List<NetworkInterfaceConfigWithNameType> NetworkInterfaceConfigsWithName { get => networkInterfaceConfigsWithName; }

    public DNSConfigType DnsConfig { get => dnsConfig; }

    public bool MDNSEnabled
    {
        get => mDNSEnabled;
        set => mDNSEnabled = value;
    }

    public bool TelnetDisabled
    {
        get => telnetDisabled;
        set => telnetDisabled = value;
    }

    /// <summary>
    /// Same in-place access as NetworkInterfaceConfigsWithName, for the second list.
    /// </summary>
    public List<NetworkInterfaceConfigWithNameType> OtherNetworkInterfaces { get => otherNetworkInterfaces; }

    ////////////////////////////////////////////////////////////////////////////////
    // Property to retreive the structure size
    public int WireByteSize
    {
        // Must equal exactly what the private PackWireBytes writes, since that value becomes the
        // size header and PackWireBytes() allocates just this many bytes. The hostname counts in
        // UTF-8 bytes, not characters. Example: hostname "abc" with both lists empty gives 4+4+4+4
        // + (3+4+1) + 4 + 4 = 32 bytes plus the DNS block's own size.
        get
        {
            // 4 bytes for length of structure
            // 4 bytes for schema version
            // 4 bytes for mDNSEnabled
            // 4 bytes for telnetDisabled
            // 4 bytes for hostname length + 1
            // hostname + 1 for '\0'
            // __MemberSizeHelper1(networkInterfaceConfigsWithName)
            // dnsConfig
            // __MemberSizeHelper2(otherNetworkInterfaces)
            return 4 + 4 + 4 + 4 +
                (System.Text.Encoding.UTF8.GetBytes(this.hostname).Length + 4 + 1) +
                __MemberSizeHelper1(this.networkInterfaceConfigsWithName) +
                dnsConfig.WireByteSize +
                __MemberSizeHelper2(this.otherNetworkInterfaces);
        }
    }


    ////////////////////////////////////////////////////////////////////////////////
    // Structure size invariance property
    public bool SizeIsConstant
    {
        // Always false because the hostname and both lists change the packed length.
        get { return false; }
    }


    ////////////////////////////////////////////////////////////////////////////////
    // Inherited from IBAObjectClass
    public System.Type ValueType()
    {
        return typeof(NetworkConfigPersistentStorageType);
    }

    /// <summary>
    /// Returns this same instance, not a copy, so changes made through the result change this
    /// object.
    /// </summary>
    public object AsValue()
    {
        return this;
    }


    ////////////////////////////////////////////////////////////////////////////////
    // Methods to host the wire formatting - Inherited from IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        // Uses the whole array as the limit and starts at position 0; the advanced position is not
        // returned to the caller.
        int pos = 0;
        return (UnpackWireBytes(__wireBytes, ref pos, __wireBytes.Length));
    }

    /// <summary>
    /// Reads one structure starting at __index without reading past __indexLimit. On success
    /// __index moves forward by the declared size rather than by the bytes actually read, so unread
    /// trailing bytes inside the structure are skipped. On failure __index is left unchanged, but
    /// any fields decoded before the failure keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int i = __index;
        int __structSize = 0;
        bool success = true;

        // Capture the size of the structure
        if ((i + 4) > __indexLimit)
        {
            success = false;
        }
        else
        {
            // The size header is a big-endian signed int that counts its own four bytes; for
            // example, 00 00 00 20 means 32.
            __structSize = (((int)__wireBytes[i] << 24) |
                ((int)__wireBytes[i + 1] << 16) |
                ((int)__wireBytes[i + 2] << 8) |
                ((int)__wireBytes[i + 3]));
            i += 4;

            // A size of 4 or less, which includes negative values from a set top byte, leaves no
            // room for any field; a size reaching past the limit means the buffer is cut short.
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
            {
                // The structSize appears to be invalid or the buffer is smaller than
                // the structure so we can't unpack it.
                success = false;
            }
            else
            {
                // Constrain the extent of the struct being parsed, once the __structSize
                // validation has been successfully checked.
                __indexLimit = __index + __structSize;

                // The limit was just narrowed to this structure's own end, so nested readers stay
                // inside it. Here i is four bytes past the start and the size is above 4, so this
                // branch yields false; elsewhere the same pattern accepts input only if it ends
                // exactly on a field boundary.
                if ((i + 4) > __indexLimit)
                {
                    success = (i == __indexLimit);
                }
                else
                {
                    // Stored as read; no check is made on the version value.
                    this.schemaVersion = (((uint)__wireBytes[i + 0] << 24) |
                                    ((uint)__wireBytes[i + 1] << 16) |
                                    ((uint)__wireBytes[i + 2] << 8) |
                                    ((uint)__wireBytes[i + 3]));
                    i += 4;

                    if ((i + 4) > __indexLimit)
                    {
                        success = (i == __indexLimit);
                    }
                    else
                    {
                        // The hostname length includes the terminating zero, so "abc" arrives as
                        // 00 00 00 04 followed by 61 62 63 00.
                        uint __length = (((uint)__wireBytes[i + 0] << 24) |
                                    ((uint)__wireBytes[i + 1] << 16) |
                                    ((uint)__wireBytes[i + 2] << 8) |
                                    ((uint)__wireBytes[i + 3]));
                        i += 4;

                        // The comparison is unsigned, so a length larger than the bytes left in
                        // the structure fails here, however large it is.
                        if (__length > (uint)(__indexLimit - i))
                        {
                            success = false;
                        }
                        else
                        {
                            // A length of 0 or 1 yields an empty hostname; otherwise the final
                            // byte is taken as the terminator and is not decoded.
                            if (__length > 1)
                            {
                                // We've got some hostname bytes, copy in the bytes in the string before the
                                // termating '\0'.
                                this.hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, i, (int)__length - 1);
                            }
                            else
                            {
                                this.hostname = "";
                            }

                            // Steps past the terminator as well; a length of 0 moves nothing.
                            i += (int)__length;

                            // Input that ends right after the hostname is complete; the lists, DNS
                            // block and flags keep their existing values.
                            if (i == __indexLimit)
                            {
                                success = true;
                            }
                            else
                            {
                                // After each optional part the same rule applies: ending exactly
                                // at the limit succeeds, and the next part is read only if bytes
                                // remain.
                                if (!__UnpackHelper1(__wireBytes, ref i, __indexLimit, this.networkInterfaceConfigsWithName))
                                {
                                    success = false;
                                }
                                else if (i == __indexLimit)
                                {
                                    success = true;
                                }
                                else if (!dnsConfig.UnpackWireBytes(__wireBytes, ref i, __indexLimit) )
                                {
                                    success = false;
                                }
                                else if ((i + 4) > __indexLimit)
                                {
                                    success = (i == __indexLimit);
                                }
                                else
                                {
                                    // On the wire the flags follow the DNS block, even though the
                                    // size comment in WireByteSize lists them earlier.
                                    this.mDNSEnabled = (((uint)__wireBytes[i + 0] << 24) |
                                        ((uint)__wireBytes[i + 1] << 16) |
                                        ((uint)__wireBytes[i + 2] << 8) |
                                        (uint)__wireBytes[i + 3]) != 0;
                                    i += 4;

                                    if ((i + 4) > __indexLimit)
                                    {
                                        success = (i == __indexLimit);
                                    }
                                    else
                                    {
                                        this.telnetDisabled = (((uint)__wireBytes[i + 0] << 24) |
                                                ((uint)__wireBytes[i + 1] << 16) |
                                                ((uint)__wireBytes[i + 2] << 8) |
                                                (uint)__wireBytes[i + 3]) != 0;
                                        i += 4;

                                        // The second list is optional; when it is present, its
                                        // count must fit and each element must unpack.
                                        if (i == __indexLimit)
                                        {
                                            success = true;
                                        }
                                        else if (!__UnpackHelper2(__wireBytes, ref i, __indexLimit, this.otherNetworkInterfaces))
                                        {
                                            success = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Update the index iff the unmarshaling was successful.
        if (success)
        {
            // Moving by the declared size lets this code read a longer structure with fields added
            // after the second list.
            __index = __index + __structSize;
        }

        return (success);
    }

    public byte[] PackWireBytes()
    {
        // The buffer is exactly WireByteSize long, so sizing and packing must stay in step or
        // writes run off the end.
        int structSize = this.WireByteSize;
        byte[] __wireBytes = new byte[structSize];
        int __index = 0;
        this.PackWireBytes(__wireBytes, ref __index, (int)structSize);
        return (__wireBytes);
    }

    /// <summary>
    /// Writes at __index and advances it; the caller must provide at least WireByteSize bytes from
    /// there, and a shorter array throws IndexOutOfRangeException.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes fields in the order UnpackWireBytes reads them; changing the order on only one side
    /// breaks round trips.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // The size header is big-endian and includes these four bytes.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        __destination[__index++] = (byte)(schemaVersion >> 24);
        __destination[__index++] = (byte)(schemaVersion >> 16);
        __destination[__index++] = (byte)(schemaVersion >> 8);
        __destination[__index++] = (byte)(schemaVersion >> 0);

        byte[] bytesToCopyHelper;
        int lengthHelper;
        bytesToCopyHelper = System.Text.Encoding.UTF8.GetBytes(this.hostname);
        // The length counts the UTF-8 bytes plus the zero written after them, so an empty hostname
        // gives 1 and then a single 00 byte.
        lengthHelper = bytesToCopyHelper.Length + 1;
        __destination[__index++] = (byte)(lengthHelper >> 24);
        __destination[__index++] = (byte)(lengthHelper >> 16);
        __destination[__index++] = (byte)(lengthHelper >> 8);
        __destination[__index++] = (byte)(lengthHelper >> 0);
        bytesToCopyHelper.CopyTo(__destination, __index);
        __index = __index + bytesToCopyHelper.Length;
        __destination[__index++] = (byte)0x0;

        // Each list is written as a four-byte count followed by each element's own packed form.
        this.__PackHelper1(this.networkInterfaceConfigsWithName, __destination, ref __index);
        this.dnsConfig.PackWireBytes(__destination, ref __index);

        // True is written as 00 00 00 01 and false as four zero bytes.
        __destination[__index++] = (byte)((mDNSEnabled ? 0x01 : 0) >> 24);
        __destination[__index++] = (byte)((mDNSEnabled ? 0x01 : 0) >> 16);
        __destination[__index++] = (byte)((mDNSEnabled ? 0x01 : 0) >> 8);
        __destination[__index++] = (byte)((mDNSEnabled ? 0x01 : 0) >> 0);

        __destination[__index++] = (byte)((telnetDisabled ? 0x01 : 0) >> 24);
        __destination[__index++] = (byte)((telnetDisabled ? 0x01 : 0) >> 16);
        __destination[__index++] = (byte)((telnetDisabled ? 0x01 : 0) >> 8);
        __destination[__index++] = (byte)((telnetDisabled ? 0x01 : 0) >> 0);

        // Written last, matching the last optional read in UnpackWireBytes.
        this.__PackHelper2(this.otherNetworkInterfaces, __destination, ref __index);
    }

    /////////////////////////////////////////////////////////////////////////////////
    // Methods to support JSON formatting - Inherited from IBAJsonClass
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        // Keys mirror the field names, and each list becomes an array of its elements' own JSON,
        // in list order.
        return new System.Text.Json.Nodes.JsonObject() {
            { "schemaVersion", schemaVersion },
            { "hostname", hostname },
            { "networkInterfaceConfigsWithName", __ToJsonHelper1(this.networkInterfaceConfigsWithName) },
            { "dnsConfig", dnsConfig.ToJson() },
            { "mDNSEnabled", mDNSEnabled },
            { "telnetDisabled", telnetDisabled },
            { "otherNetworkInterfaces", __ToJsonHelper2(this.otherNetworkInterfaces) }
        };
    }

    /// <summary>
    /// Reads the same keys ToJson writes; each array element is decoded by a new
    /// NetworkInterfaceConfigWithNameType and added to the matching list.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        schemaVersion = (uint)jvalue["schemaVersion"];
        hostname = (string)jvalue["hostname"];
        this.__FromJsonHelper1(jvalue["networkInterfaceConfigsWithName"], this.networkInterfaceConfigsWithName);
        dnsConfig.FromJson(jvalue["dnsConfig"]);
        mDNSEnabled = (bool)jvalue["mDNSEnabled"];
        telnetDisabled = (bool)jvalue["telnetDisabled"];
        this.__FromJsonHelper2(jvalue["otherNetworkInterfaces"], this.otherNetworkInterfaces);
    }

    /////////////////////////////////////////////////////////////////////////////////
    // BA compatible comparison method
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        var __item1 = this;

        if (__otherObj == null)
        {
            return false;
        }

        // Null gave false above, but an object of another class makes this explicit cast throw
        // InvalidCastException instead of returning false.
        var __item2 = (NetworkConfigPersistentStorageType)__otherObj;

        // Fields are compared in wire order, and the first difference ends the check.
        if (__item1.schemaVersion != __item2.schemaVersion)
        {
            return false;
        }

        // String inequality here is ordinal and case-sensitive.
        if (__item1.hostname != __item2.hostname)
        {
            return false;
        }

        if (!this.__CompareHelper1(__item1.networkInterfaceConfigsWithName, __item2.networkInterfaceConfigsWithName))
        {
            return false;
        }

        if (!__item1.dnsConfig.ValueEquals(__item2.dnsConfig))
        {
            return false;
        }

        if (__item1.mDNSEnabled != __item2.mDNSEnabled)
        {
            return false;
        }

        if (__item1.telnetDisabled != __item2.telnetDisabled)
        {
            return false;
        }

        if (!this.__CompareHelper2(__item1.otherNetworkInterfaces, __item2.otherNetworkInterfaces))
        {
            return false;
        }

        return true;
    }

    /////////////////////////////////////////////////////////////////////////////////
    // Private bits

    private int __MemberSizeHelper1(List<NetworkInterfaceConfigWithNameType> __member)
    {
        // Starts at 4 for the count prefix, so an empty list still takes 4 bytes.
        int __mSize = 4;
        foreach (NetworkInterfaceConfigWithNameType __element in __member)
        {
            __mSize += __element.WireByteSize;
        }

        return (__mSize);
    }

    /// <summary>
    /// Same computation as __MemberSizeHelper1, applied to the second list.
    /// </summary>
    private int __MemberSizeHelper2(List<NetworkInterfaceConfigWithNameType> __member)
    {
        int __mSize = 4;
        foreach (NetworkInterfaceConfigWithNameType __element in __member)
        {
            __mSize += __element.WireByteSize;
        }

        return (__mSize);
    }


    /// <summary>
    /// Reads a four-byte count and then that many elements, each bounded by the enclosing
    /// structure's limit. It fails if the count does not fit or the bytes run out before the last
    /// element, and elements decoded before such a failure stay in the list. A count of zero
    /// succeeds and adds nothing.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<NetworkInterfaceConfigWithNameType> __sequenceList)
    {
        bool success = true;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            uint __arrayLength = (((uint)__wireBytes[__currentIndex + 0] << 24) |
                            ((uint)__wireBytes[__currentIndex + 1] << 16) |
                            ((uint)__wireBytes[__currentIndex + 2] << 8) |
                            (uint)__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            // Comparing the int counter with the unsigned count widens both to long, so any count
            // value compares correctly.
            for (int __i = 0; __i < __arrayLength; __i++)
            {
                var __newElement = new NetworkInterfaceConfigWithNameType();
                // Reaching the limit while elements are still expected means the count claims more
                // elements than the bytes hold.
                if (__currentIndex == __indexLimit)
                {
                    return (false);
                }
                else if (!__newElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return (false);
                }
                __sequenceList.Add(__newElement);
            }
            return (success);
        }
        return (false);
    }

    /// <summary>
    /// Same reading rules as __UnpackHelper1, used for the second list.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<NetworkInterfaceConfigWithNameType> __sequenceList)
    {
        bool success = true;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            uint __arrayLength = (((uint)__wireBytes[__currentIndex + 0] << 24) |
                            ((uint)__wireBytes[__currentIndex + 1] << 16) |
                            ((uint)__wireBytes[__currentIndex + 2] << 8) |
                            (uint)__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __i = 0; __i < __arrayLength; __i++)
            {
                var __newElement = new NetworkInterfaceConfigWithNameType();
                if (__currentIndex == __indexLimit)
                {
                    return (false);
                }
                else if (!__newElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return (false);
                }
                __sequenceList.Add(__newElement);
            }
            return (success);
        }
        return (false);
    }

    /// <summary>
    /// The count comes from List.Count and is written big-endian; each element's PackWireBytes then
    /// advances __index itself.
    /// </summary>
    private void __PackHelper1(List<NetworkInterfaceConfigWithNameType> __member, byte[] __destination, ref int __index)
    {
        var __length = __member.Count;
        __destination[__index++] = (byte)(__length >> 24);
        __destination[__index++] = (byte)(__length >> 16);
        __destination[__index++] = (byte)(__length >> 8);
        __destination[__index++] = (byte)(__length >> 0);
        foreach (var __element in __member)
        {
            __element.PackWireBytes(__destination, ref __index);
        }
    }

    private void __PackHelper2(List<NetworkInterfaceConfigWithNameType> __member, byte[] __destination, ref int __index)
    {
        var __length = __member.Count;
        __destination[__index++] = (byte)(__length >> 24);
        __destination[__index++] = (byte)(__length >> 16);
        __destination[__index++] = (byte)(__length >> 8);
        __destination[__index++] = (byte)(__length >> 0);
        foreach (var __element in __member)
        {
            __element.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Builds a new array in list order, so the JSON element order matches the wire order.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<NetworkInterfaceConfigWithNameType> __member)
    {
        var __s = new System.Text.Json.Nodes.JsonArray();
        foreach (var __obj in __member)
        {
            __s.Add(__obj.ToJson());
        }
        return __s;
    }

    private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<NetworkInterfaceConfigWithNameType> __member)
    {
        var __s = new System.Text.Json.Nodes.JsonArray();
        foreach (var __obj in __member)
        {
            __s.Add(__obj.ToJson());
        }
        return __s;
    }

    /// <summary>
    /// Each array node becomes a new element that decodes itself and is appended in array order.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, List<NetworkInterfaceConfigWithNameType> __l)
    {
        foreach (var __node in (JsonArray)jvalue)
        {
            var __obj = new NetworkInterfaceConfigWithNameType();
            __obj.FromJson(__node);
            __l.Add(__obj);
        }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<NetworkInterfaceConfigWithNameType> __l)
    {
        foreach (var __node in (JsonArray)jvalue)
        {
            var __obj = new NetworkInterfaceConfigWithNameType();
            __obj.FromJson(__node);
            __l.Add(__obj);
        }
    }

    /// <summary>
    /// Walks both sequences in step: they are equal only if every pair passes ValueEquals and both
    /// end together, so [a, b] against [a] gives false once the second runs out.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<NetworkInterfaceConfigWithNameType> __item1, IEnumerable<NetworkInterfaceConfigWithNameType> __item2)
    {
        using IEnumerator<NetworkInterfaceConfigWithNameType> e1 = __item1.GetEnumerator();
        using IEnumerator<NetworkInterfaceConfigWithNameType> e2 = __item2.GetEnumerator();
        while (e1.MoveNext())
        {
            if (!e2.MoveNext()) { return false; }
            if (!e1.Current.ValueEquals(e2.Current)) { return false; }
        }
        // Once the first sequence ends, any item still left in the second means the second is
        // longer.
        return !e2.MoveNext();
    }

    /// <summary>
    /// Same pairwise check as __CompareHelper1, used for the second list.
    /// </summary>
    private bool __CompareHelper2(IEnumerable<NetworkInterfaceConfigWithNameType> __item1, IEnumerable<NetworkInterfaceConfigWithNameType> __item2)
    {
        using IEnumerator<NetworkInterfaceConfigWithNameType> e1 = __item1.GetEnumerator();
        using IEnumerator<NetworkInterfaceConfigWithNameType> e2 = __item2.GetEnumerator();
        while (e1.MoveNext())
        {
            if (!e2.MoveNext()) { return false; }
            if (!e1.Current.ValueEquals(e2.Current)) { return false; }
        }
        return !e2.MoveNext();
    }

}
