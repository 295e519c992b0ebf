/*
 * Stores one network configuration record and converts it to and from a big-endian wire layout and
 * a JSON object. The wire layout is a 4-byte total-size header, then six 4-byte scalars, a
 * count-prefixed list of POEPortState, two more scalars, two nested configs that marshal
 * themselves, and two final 4-byte modes. PackWireBytes writes WireByteSize into the header and
 * sizes its buffer from it, so both must count the same bytes. UnpackWireBytes accepts a record
 * that stops cleanly between fields and leaves the later fields as they were. It also skips unread
 * trailing bytes by trusting the header. The list and the two nested configs are created once and
 * filled in place by unpacking and FromJson.
 */
using System;
using System.Text.Json.Nodes;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.NetworkManager
{

/// <summary>
/// Every scalar takes exactly 4 bytes on the wire, booleans included, and the fields below are
/// declared in the same order that PackWireBytes, UnpackWireBytes, ToJson and ValueEquals walk
/// them.
/// </summary>
public sealed class NetworkConfigPersistentStorage2Type: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private uint schemaVersion;
    private bool sshDisabled;
    private NetworkPortModeType networkPortMode;
    private bool rstpEnabled;
    private bool httpsEnabled;
    private bool igmpEnabled;
    /// <summary>
    /// Readonly, so the same list lives as long as the instance. UnpackWireBytes and FromJson add
    /// decoded elements to it as it stands and do not clear it first.
    /// </summary>
    private readonly List<POEPortState> poeEnabled;
    private bool port1MediaFilterEnabled;
    private WhSwitchPortModeType switchPortMode;
    /// <summary>
    /// Nested config that packs, unpacks, sizes and compares itself. This class only places its
    /// bytes at the right point in the stream.
    /// </summary>
    private readonly NetMgrVoIP2NetworkConfig voIP2Config;
    private readonly ContainerizedDanteNetworkConfigType danteConfig;
    private WhSwitchPortModeType extSwitchPortMode;
    private VltSwitchPortModeType volteraSwitchPortMode;


    /// <summary>
    /// These defaults are the values that fields keep when a fresh instance unpacks a wire record
    /// that ends before reaching them. For example, a record that ends after igmpEnabled leaves
    /// switchPortMode at SWITCH_PORT_MODE_CONTROL_AND_MEDIA.
    /// </summary>
    public NetworkConfigPersistentStorage2Type()
    {
        schemaVersion = 0;
        sshDisabled = false;
        networkPortMode = NetworkPortModeType.INVALID_NETWORKPORTMODETYPE;
        rstpEnabled = false;
        httpsEnabled = false;
        igmpEnabled = false;
        poeEnabled = new List<POEPortState>();
        port1MediaFilterEnabled = false;
        switchPortMode = WhSwitchPortModeType.SWITCH_PORT_MODE_CONTROL_AND_MEDIA;
        voIP2Config = new NetMgrVoIP2NetworkConfig();
        danteConfig = new ContainerizedDanteNetworkConfigType();
        extSwitchPortMode = WhSwitchPortModeType.SWITCH_PORT_MODE_CONTROL_AND_MEDIA;
        volteraSwitchPortMode = VltSwitchPortModeType.SWITCH_PORT_MODE_VLT_CONTROL_AND_MEDIA;
    }

    public uint SchemaVersion
    { 
        get { return schemaVersion; }
        set { schemaVersion = value; }
    }
    public bool SshDisabled
    { 
        get { return sshDisabled; }
        set { sshDisabled = value; }
    }
    public NetworkPortModeType NetworkPortMode
    { 
        get { return networkPortMode; }
        set { networkPortMode = value; }
    }
    public bool RstpEnabled
    { 
        get { return rstpEnabled; }
        set { rstpEnabled = value; }
    }
    public bool HttpsEnabled
    { 
        get { return httpsEnabled; }
        set { httpsEnabled = value; }
    }
    public bool IgmpEnabled
    { 
        get { return igmpEnabled; }
        set { igmpEnabled = value; }
    }
    /// <summary>
    /// There is no setter, so callers change the PoE entries by editing the returned list itself.
    /// </summary>
    public List<POEPortState> PoeEnabled
    { 
        get { return poeEnabled; }
    }
    public bool Port1MediaFilterEnabled
    { 
        get { return port1MediaFilterEnabled; }
        set { port1MediaFilterEnabled = value; }
    }
    public WhSwitchPortModeType SwitchPortMode
    { 
        get { return switchPortMode; }
        set { switchPortMode = value; }
    }
    /// <summary>
    /// Getter only; the nested config object is fixed for the instance's lifetime and is changed
    /// through its own members.
    /// </summary>
    public NetMgrVoIP2NetworkConfig VoIP2Config
    { 
        get { return voIP2Config; }
    }
    public ContainerizedDanteNetworkConfigType DanteConfig
    { 
        get { return danteConfig; }
    }
    public WhSwitchPortModeType ExtSwitchPortMode
    { 
        get { return extSwitchPortMode; }
        set { extSwitchPortMode = value; }
    }
    public VltSwitchPortModeType VolteraSwitchPortMode
    { 
        get { return volteraSwitchPortMode; }
        set { volteraSwitchPortMode = value; }
    }

    /// <summary>
    /// Computed fresh on each read, because the list length and the nested sizes can change between
    /// calls.
    /// </summary>
    public int WireByteSize
    {
        get 
        {
            // 44 is eleven 4-byte slots: the size header plus the ten scalar fields
            // (schemaVersion, the five booleans, and the four enum modes).
            int __ret = 44;

            // The list costs a 4-byte count plus each element's own size. A fresh instance with an
            // empty list is therefore 48 bytes plus the two nested sizes.
            __ret += __MemberSizeHelper1(poeEnabled);

            __ret += voIP2Config.WireByteSize;

            __ret += danteConfig.WireByteSize;

            return __ret;
        }
    }

    /// <summary>
    /// False because the PoE list length and the nested config sizes decide the total.
    /// </summary>
    public bool SizeIsConstant
    {
        get
        {
            return false;
        }
    }

    public Type ValueType()
    {
        return typeof(NetworkConfigPersistentStorage2Type);
    }

    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Starts at offset 0 with the whole array as the limit. The advanced index is dropped, so only
    /// the success flag reaches the caller.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Returns true and advances __index past the whole record on success. On failure __index is
    /// left unchanged, but fields decoded before the failure stay overwritten. The parse is a chain
    /// of nested bounds checks, one per field in wire order.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        bool __ret = true;

        if (__currentIndex + 4 <= __indexLimit)
        {
            // The size header is big-endian. After the cast to int, a header with its top bit set
            // becomes negative and is rejected by the check below.
            __structSize = (int)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]);
            __currentIndex += 4;

            // The size must exceed the 4-byte header and fit before the limit. For example, with
            // __index 10, size 60 and limit 64, 10 + 60 = 70 > 64, so the record fails.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __ret = false;
            }
            else
            {
                // adjust indexlimit to our struct size
                __indexLimit = __index + __structSize;

                // From here on the limit is the end of this record, so neither the remaining
                // fields nor the nested unpackers can read into the bytes that follow it.
                if (__currentIndex + 4 <= __indexLimit)
                {
                    schemaVersion = (uint)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]);
                    __currentIndex += 4;

                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Any nonzero byte among the four reads as true, while packing always
                        // writes 0,0,0,1 for true.
                        sshDisabled = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                        __currentIndex += 4;

                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            // The raw 32-bit value is cast straight to the enum; it is not checked
                            // against the defined names.
                            networkPortMode = (NetworkPortModeType)((int)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]));
                            __currentIndex += 4;

                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                rstpEnabled = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                                __currentIndex += 4;

                                if (__currentIndex + 4 <= __indexLimit)
                                {
                                    httpsEnabled = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                                    __currentIndex += 4;

                                    if (__currentIndex + 4 <= __indexLimit)
                                    {
                                        igmpEnabled = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                                        __currentIndex += 4;

                                        // A record that ends exactly after igmpEnabled is treated
                                        // as complete. The list, the nested configs and the later
                                        // modes keep their current values.
                                        if (__currentIndex == __indexLimit)
                                        {
                                            __ret = true;
                                        }
                                        else
                                        {
                                            // Fails if fewer than 4 bytes remain for the list
                                            // count or if any element fails to unpack. A list cut
                                            // short cleanly at the limit still succeeds.
                                            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, poeEnabled))
                                            {
                                                __ret = false;
                                            }
                                            else 
                                            {
                                                // When fewer than 4 bytes remain, the else branch
                                                // below succeeds only if the data ended exactly at
                                                // the limit. A leftover of 1 to 3 bytes is a
                                                // failure.
                                                if (__currentIndex + 4 <= __indexLimit)
                                                {
                                                    port1MediaFilterEnabled = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                                                    __currentIndex += 4;

                                                    if (__currentIndex + 4 <= __indexLimit)
                                                    {
                                                        switchPortMode = (WhSwitchPortModeType)((int)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]));
                                                        __currentIndex += 4;

                                                        // Ending right after switchPortMode is accepted, and
                                                        // both nested configs stay untouched.
                                                        if (__currentIndex == __indexLimit)
                                                        {
                                                            __ret = true;
                                                        }
                                                        else
                                                        {
                                                             // The nested config receives the narrowed limit and
                                                             // advances __currentIndex itself.
                                                             if (!voIP2Config.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                                                             {
                                                                 __ret = false;
                                                             }
                                                             else 
                                                             {
                                                                // Ending after the VoIP2 config is accepted, leaving
                                                                // danteConfig and the two trailing modes unchanged.
                                                                if (__currentIndex == __indexLimit)
                                                                {
                                                                    __ret = true;
                                                                }
                                                                else
                                                                {
                                                                     // Same shared index and narrowed limit as the VoIP2
                                                                     // step.
                                                                     if (!danteConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                                                                     {
                                                                         __ret = false;
                                                                     }
                                                                     else 
                                                                     {
                                                                        if (__currentIndex + 4 <= __indexLimit)
                                                                        {
                                                                            extSwitchPortMode = (WhSwitchPortModeType)((int)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]));
                                                                            __currentIndex += 4;

                                                                            if (__currentIndex + 4 <= __indexLimit)
                                                                            {
                                                                                // Last known field. Any bytes left inside the
                                                                                // declared size are not read, but are still skipped
                                                                                // when __index advances by __structSize.
                                                                                volteraSwitchPortMode = (VltSwitchPortModeType)((int)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]));
                                                                                __currentIndex += 4;
                                                                            }
                                                                            else
                                                                            {
                                                                                // not enough source data to unpack
                                                                                __ret = (__currentIndex == __indexLimit);
                                                                            }   
                                                                        }
                                                                        else
                                                                        {
                                                                            // not enough source data to unpack
                                                                            __ret = (__currentIndex == __indexLimit);
                                                                        }   
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // not enough source data to unpack
                                                        __ret = (__currentIndex == __indexLimit);
                                                    }   
                                                }
                                                else
                                                {
                                                    // not enough source data to unpack
                                                    __ret = (__currentIndex == __indexLimit);
                                                }   
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // not enough source data to unpack
                                        __ret = (__currentIndex == __indexLimit);
                                    }   
                                }
                                else
                                {
                                    // not enough source data to unpack
                                    __ret = (__currentIndex == __indexLimit);
                                }   
                            }
                            else
                            {
                                // not enough source data to unpack
                                __ret = (__currentIndex == __indexLimit);
                            }   
                        }
                        else
                        {
                            // not enough source data to unpack
                            __ret = (__currentIndex == __indexLimit);
                        }   
                    }
                    else
                    {
                        // not enough source data to unpack
                        __ret = (__currentIndex == __indexLimit);
                    }   
                }
                else
                {
                    // not enough source data to unpack
                    __ret = (__currentIndex == __indexLimit);
                }   
            }
        }
        else
        {
            // Fewer than 4 bytes remain, so not even the size header can be read.
            __ret = false;
        }


        if (__ret)
        {
            // The index advances by the declared size, not by __currentIndex. Trailing bytes that
            // this class does not know about are therefore skipped, and the next record starts at
            // the header-declared boundary.
            __index = __index + __structSize;
        }

        return __ret;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes, so the private overload fills the buffer with nothing
    /// left over.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;

        byte[] __destination = new byte[__structSize];
        int __index = 0;

        PackWireBytes(__destination, ref __index, __structSize);

        return __destination;
    }

    /// <summary>
    /// The caller must provide at least WireByteSize bytes starting at __index. __index ends just
    /// past the written record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes the computed total into the header, then every field in the same order
    /// UnpackWireBytes reads them. Reordering any write here breaks round-tripping unless the
    /// unpack chain changes to match.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // The header counts itself. For a 60-byte record it is written as 00 00 00 3C.
        __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
        __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
        __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
        __destination[__index++] = (byte)(__structSize & 0xFF);
        __destination[__index++] = (byte)((schemaVersion >> 24) & 0xFF);
        __destination[__index++] = (byte)((schemaVersion >> 16) & 0xFF);
        __destination[__index++] = (byte)((schemaVersion >> 8) & 0xFF);
        __destination[__index++] = (byte)(schemaVersion & 0xFF);
        // A boolean becomes three zero bytes followed by 0 or 1.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(sshDisabled ? 1 : 0);
        // Enums are written as their int value, most significant byte first.
        __destination[__index++] = (byte)(((int)networkPortMode) >> 24 & 0xFF);
        __destination[__index++] = (byte)(((int)networkPortMode) >> 16 & 0xFF);
        __destination[__index++] = (byte)(((int)networkPortMode) >> 8 & 0xFF);
        __destination[__index++] = (byte)((int)networkPortMode);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(rstpEnabled ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(httpsEnabled ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(igmpEnabled ? 1 : 0);
        // Writes a 4-byte element count followed by each element's own bytes.
        __PackHelper1(poeEnabled, __destination, ref __index);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(port1MediaFilterEnabled ? 1 : 0);
        __destination[__index++] = (byte)(((int)switchPortMode) >> 24 & 0xFF);
        __destination[__index++] = (byte)(((int)switchPortMode) >> 16 & 0xFF);
        __destination[__index++] = (byte)(((int)switchPortMode) >> 8 & 0xFF);
        __destination[__index++] = (byte)((int)switchPortMode);
        // Each nested config advances __index by its own WireByteSize, which matches what
        // WireByteSize added for it above.
        voIP2Config.PackWireBytes(__destination, ref __index);
        danteConfig.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)(((int)extSwitchPortMode) >> 24 & 0xFF);
        __destination[__index++] = (byte)(((int)extSwitchPortMode) >> 16 & 0xFF);
        __destination[__index++] = (byte)(((int)extSwitchPortMode) >> 8 & 0xFF);
        __destination[__index++] = (byte)((int)extSwitchPortMode);
        __destination[__index++] = (byte)(((int)volteraSwitchPortMode) >> 24 & 0xFF);
        __destination[__index++] = (byte)(((int)volteraSwitchPortMode) >> 16 & 0xFF);
        __destination[__index++] = (byte)(((int)volteraSwitchPortMode) >> 8 & 0xFF);
        __destination[__index++] = (byte)((int)volteraSwitchPortMode);
    }

    /// <summary>
    /// Builds a JSON object keyed by the field names. Enums become strings, the PoE list becomes an
    /// array and the nested configs become nested objects.
    /// </summary>
    public JsonNode ToJson()

    {
        JsonObject jvalue = new JsonObject();

        jvalue.Add("schemaVersion", schemaVersion);

        jvalue.Add("sshDisabled", sshDisabled);

        // ToString gives the enum name, or a digit string for a value with no name. Enum.Parse in
        // FromJson accepts both forms.
        jvalue.Add("networkPortMode", networkPortMode.ToString());

        jvalue.Add("rstpEnabled", rstpEnabled);

        jvalue.Add("httpsEnabled", httpsEnabled);

        jvalue.Add("igmpEnabled", igmpEnabled);

        jvalue.Add("poeEnabled", __ToJsonHelper1(poeEnabled));

        jvalue.Add("port1MediaFilterEnabled", port1MediaFilterEnabled);

        jvalue.Add("switchPortMode", switchPortMode.ToString());

        jvalue.Add("voIP2Config", voIP2Config.ToJson());

        jvalue.Add("danteConfig", danteConfig.ToJson());

        jvalue.Add("extSwitchPortMode", extSwitchPortMode.ToString());

        jvalue.Add("volteraSwitchPortMode", volteraSwitchPortMode.ToString());

        return jvalue;
    }

    /// <summary>
    /// Assigns fields one by one in declaration order, so an exception part-way leaves the earlier
    /// fields already changed. A missing key, a wrongly typed value, or an enum string matching no
    /// name (Enum.Parse is case-sensitive here) makes it throw.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        schemaVersion = (uint)jvalue["schemaVersion"];

        sshDisabled = (bool)jvalue["sshDisabled"];

        networkPortMode = (NetworkPortModeType)Enum.Parse(typeof(NetworkPortModeType), jvalue["networkPortMode"].ToString());

        rstpEnabled = (bool)jvalue["rstpEnabled"];

        httpsEnabled = (bool)jvalue["httpsEnabled"];

        igmpEnabled = (bool)jvalue["igmpEnabled"];

        // Adds the decoded entries to the existing list, keeping any entries it already held.
        __FromJsonHelper1(jvalue["poeEnabled"], poeEnabled);

        port1MediaFilterEnabled = (bool)jvalue["port1MediaFilterEnabled"];

        switchPortMode = (WhSwitchPortModeType)Enum.Parse(typeof(WhSwitchPortModeType), jvalue["switchPortMode"].ToString());

        voIP2Config.FromJson(jvalue["voIP2Config"]);

        danteConfig.FromJson(jvalue["danteConfig"]);

        extSwitchPortMode = (WhSwitchPortModeType)Enum.Parse(typeof(WhSwitchPortModeType), jvalue["extSwitchPortMode"].ToString());

        volteraSwitchPortMode = (VltSwitchPortModeType)Enum.Parse(typeof(VltSwitchPortModeType), jvalue["volteraSwitchPortMode"].ToString());

    }

    /// <summary>
    /// Serializes each element in list order, so the array order matches the wire order.
    /// </summary>
    private JsonNode __ToJsonHelper1(List<POEPortState> __member)
    {
        JsonArray __jarray = new JsonArray();

        foreach (POEPortState __listmem in __member)
        {
            __jarray.Add(__listmem.ToJson());
        }

        return __jarray;
    }


    /// <summary>
    /// The node must be a JSON array, or the cast throws. Each entry is decoded into a new
    /// POEPortState and added in array order.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, List<POEPortState> __l)
    {
        foreach (JsonNode jvvalue in (JsonArray)jvalue)
        {
            POEPortState __n = new POEPortState();
            __n.FromJson(jvvalue);
            __l.Add(__n);
        }
    }

    /// <summary>
    /// Compares every field, including schemaVersion and both nested configs, and stops at the
    /// first difference. A null argument gives false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        // An argument of another IBAWireStructMarshalingClass type makes this cast throw
        // InvalidCastException instead of returning false.
        NetworkConfigPersistentStorage2Type __other = (NetworkConfigPersistentStorage2Type)__otherObj;

        if (schemaVersion != __other.schemaVersion)
        {
            return false;
        }

        if (sshDisabled != __other.sshDisabled)
        {
            return false;
        }

        if (networkPortMode != __other.networkPortMode)
        {
            return false;
        }

        if (rstpEnabled != __other.rstpEnabled)
        {
            return false;
        }

        if (httpsEnabled != __other.httpsEnabled)
        {
            return false;
        }

        if (igmpEnabled != __other.igmpEnabled)
        {
            return false;
        }

        // Order-sensitive: the same entries in a different order compare unequal.
        if (!__CompareHelper1(poeEnabled, __other.poeEnabled))
        {
            return false;
        }

        if (port1MediaFilterEnabled != __other.port1MediaFilterEnabled)
        {
            return false;
        }

        if (switchPortMode != __other.switchPortMode)
        {
            return false;
        }

        if (!voIP2Config.ValueEquals(__other.voIP2Config))
        {
            return false;
        }

        if (!danteConfig.ValueEquals(__other.danteConfig))
        {
            return false;
        }

        if (extSwitchPortMode != __other.extSwitchPortMode)
        {
            return false;
        }

        if (volteraSwitchPortMode != __other.volteraSwitchPortMode)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// For example, two elements of 8 bytes each give 4 + 8 + 8 = 20. An empty list still costs 4
    /// bytes for its count.
    /// </summary>
    private int __MemberSizeHelper1(List<POEPortState> __member)
    {
        int __ret = 4;
        foreach (POEPortState __listmem in __member)
        {
            __ret += __listmem.WireByteSize;
        }
        return __ret;
    }

    /// <summary>
    /// Reads a big-endian element count, then unpacks up to that many elements within __indexLimit
    /// and adds each one to __sequenceList. It returns false only when the count bytes are missing
    /// or an element fails.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<POEPortState> __sequenceList) 
    {
        bool ret = true;

        if (__currentIndex + 4 <= __indexLimit)
        {

            UInt32 __listCount = (UInt32)((__wireBytes[__currentIndex]<<24) & 0xFF000000 | (__wireBytes[__currentIndex+1]<<16) & 0xFF0000 | (__wireBytes[__currentIndex+2]<<8) & 0xFF00 | __wireBytes[__currentIndex+3]);

            __currentIndex += 4;

            // The int counter is compared with a UInt32 count. A count of zero adds nothing and
            // leaves the index just past the count.
            for (int __counter = 0; __counter < __listCount; __counter++)
            {
                POEPortState __listmem = new POEPortState();

                // Hitting the limit before reaching the count ends the list successfully with
                // fewer elements. For example, a count of 3 with data for only 2 elements yields 2
                // entries and true.
                if (__currentIndex == __indexLimit)
                {
                    // may have filled an array of variable elements,  check to see if we have hit the desired array size and have no more data to unpack
                    ret = true;
                    break;
                }
                // A failed element breaks the loop; elements added before it stay in the list.
                if (!__listmem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    ret = false;
                    break;
                }
                __sequenceList.Add(__listmem);
            }
            return ret;
        }

        return false;
    }

    /// <summary>
    /// Writes the element count big-endian, then each element, matching what __UnpackHelper1 reads
    /// and what __MemberSizeHelper1 counts.
    /// </summary>
    private void __PackHelper1(List<POEPortState> __member, byte[] __destination, ref int __index)
    {
        UInt32 __packCount = (UInt32)__member.Count;

        __destination[__index++] = (byte)((__packCount >> 24) & 0xFF);
        __destination[__index++] = (byte)((__packCount >> 16) & 0xFF);
        __destination[__index++] = (byte)((__packCount >> 8) & 0xFF);
        __destination[__index++] = (byte)(__packCount & 0xFF);

        foreach (POEPortState __listmem in __member)
        {
           __listmem.PackWireBytes(__destination, ref __index);
        }
    }  

    /// <summary>
    /// Walks both sequences in step and requires the same length and pairwise ValueEquals.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<POEPortState> __item1, IEnumerable<POEPortState> __item2)
    {
        using (IEnumerator<POEPortState> __enum1 = __item1.GetEnumerator())
        using (IEnumerator<POEPortState> __enum2 = __item2.GetEnumerator())
        {
            while(__enum1.MoveNext())
            {
                // The second sequence ran out first. For example, [a,b] against [a] fails here on
                // the second element.
                if(!__enum2.MoveNext())
                {
                    return false;
                }

                if(!__enum1.Current.ValueEquals(__enum2.Current))
                {
                    return false;
                }
            }

            // The first sequence ended but the second still has items. For example, [a] against
            // [a,b] fails here.
            if(__enum2.MoveNext())
            {
                return false;
            }
        
            return true;
        }
    }

}
}
