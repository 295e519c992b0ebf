/*
 * Holds a digital amplifier block's configuration and converts it to and from a big-endian,
 * size-prefixed wire format and JSON, and compares configurations by value; a block class maps
 * numeric attribute and service IDs to names and value types. Packing writes a 4-byte total size,
 * the header, four flags widened to 4 bytes each, the analog input mode as a 32-bit integer, then
 * count-prefixed sequences and the nested MblParams. Unpacking reads in the same order and returns
 * success as soon as the declared size is used up, so a shorter payload leaves the missing tail at
 * constructor defaults. WireByteSize must agree byte-for-byte with what PackWireBytes writes,
 * because both public packers take the size prefix from it. Unpacking and FromJson append to the
 * existing lists rather than replacing them.
 */
using BAWireMarshaling;
using BAWireMarshalingEnums;
using Welvitec.CmdPipe.BOA2.AmpCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Constants;
using Welvitec.CmdPipe.BOA2.CoreFoundation;
using Welvitec.CmdPipe.BOA2.Exceptions;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.UtilityClasses;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.VolteraDAmpInterface;
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
{
/// <summary>
/// Every member starts at a defined default, and the lists start empty; those defaults are what
/// remain for fields a short wire payload leaves out.
/// </summary>
public Configuration()
{
    m_hdr = new ConfigHeader();
    m_enableNFC = false;
    m_muteAll = false;
    m_suppressNetworkFaults = false;
    m_suppressPOEPowerWarning = false;
    m_analogInputMode = AnalogInputModeType.INVALID_ANALOGINPUTMODETYPE;
    m_amplifiedChannels = new List<AmpChannelAttributes>();
    m_logicInputs = new List<LogicSource>();
    m_mblParams = new MblParams();
    m_suppressOpenLoadOnChannels = new List<bool>();
}
/// <summary>
/// Read-only: the header can be changed only through its own members or by unpacking, never
/// replaced.
/// </summary>
public ConfigHeader Hdr
{
    get
    {
        return m_hdr;
    }
}
public bool EnableNFC
{
    get
    {
        return m_enableNFC;
    }
    set
    {
        m_enableNFC = value;
    }
}
public bool MuteAll
{
    get
    {
        return m_muteAll;
    }
    set
    {
        m_muteAll = value;
    }
}
public bool SuppressNetworkFaults
{
    get
    {
        return m_suppressNetworkFaults;
    }
    set
    {
        m_suppressNetworkFaults = value;
    }
}
public bool SuppressPOEPowerWarning
{
    get
    {
        return m_suppressPOEPowerWarning;
    }
    set
    {
        m_suppressPOEPowerWarning = value;
    }
}
public AnalogInputModeType AnalogInputMode
{
    get
    {
        return m_analogInputMode;
    }
    set
    {
        m_analogInputMode = value;
    }
}
/// <summary>
/// The list is exposed directly, so callers add or remove channels in place; WireByteSize and the
/// packers read the current count each time.
/// </summary>
public List<AmpChannelAttributes> AmplifiedChannels
{
    get
    {
        return m_amplifiedChannels;
    }
}
public List<LogicSource> LogicInputs
{
    get
    {
        return m_logicInputs;
    }
}
public MblParams MblParams
{
    get
    {
        return m_mblParams;
    }
}
public List<bool> SuppressOpenLoadOnChannels
{
    get
    {
        return m_suppressOpenLoadOnChannels;
    }
}
/// <summary>
/// The constant 48 covers the parts this sum treats as fixed: the 4-byte prefix, 16 bytes of flags,
/// 4 bytes of mode, the header and MblParams. Each channel counts as 24 bytes, and each flag in the
/// suppression list as 4. Example: 2 channels, no logic inputs and 3 flags give 48 + (4 + 48) + 4 +
/// (4 + 12) = 120.
/// </summary>
public int WireByteSize
{
    get
    {
        return 48 + (4 + m_amplifiedChannels.Count * 24) + __MemberSizeHelper1(m_logicInputs) + (4 + m_suppressOpenLoadOnChannels.Count * 4);
    }
}
/// <summary>
/// False because the lists change the length, so callers must ask WireByteSize for each instance.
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
    return typeof(Configuration);
}
public object AsValue()
{
    return this;
}
/// <summary>
/// Parses a whole buffer, starting at offset 0 and bounded by the array length.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes)
{
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
}
/// <summary>
/// Reads from __index up to __indexLimit, filling this object in place. On success __index moves
/// past the declared struct size. On failure __index is not moved, but fields and lists read before
/// the failure keep their new values.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
{
    int __currentIndex = __index;
    int __structSize = 0;
    bool __b = true;
    if (__currentIndex + 4 <= __indexLimit)
    {
        // The size is read as a signed big-endian int, so a prefix with its top bit set comes out
        // negative and is rejected by the check below.
        __structSize = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
        do
        {
            // The size must cover more than its own 4 bytes and must fit in the caller's window.
            // Without this check, nested reads could run past the caller's limit.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __b = false;
                break;
            }
            // From here on, every read is confined to this struct's declared extent rather than
            // the caller's wider limit.
            __indexLimit = __index + __structSize;
            if (__currentIndex == __indexLimit)
            {
                __b = true;
                break;
            }
            if (!m_hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                __b = false;
                break;
            }
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Any nonzero byte in the 4-byte slot reads as true, while the packer only ever
                // writes 0 or 1 in the last byte.
                m_enableNFC = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex += 4;
            }
            else
            {
                // Too few bytes left for the field counts as success only when the struct ends
                // exactly here; a partial field fails the unpack.
                __b = __currentIndex == __indexLimit;
                break;
            }
            if (__currentIndex + 4 <= __indexLimit)
            {
                m_muteAll = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex += 4;
            }
            else
            {
                __b = __currentIndex == __indexLimit;
                break;
            }
            if (__currentIndex + 4 <= __indexLimit)
            {
                m_suppressNetworkFaults = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex += 4;
            }
            else
            {
                __b = __currentIndex == __indexLimit;
                break;
            }
            if (__currentIndex + 4 <= __indexLimit)
            {
                m_suppressPOEPowerWarning = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex += 4;
            }
            else
            {
                __b = __currentIndex == __indexLimit;
                break;
            }
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The 32-bit value is cast to the enum as read.
                m_analogInputMode = (AnalogInputModeType)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
            }
            else
            {
                __b = __currentIndex == __indexLimit;
                break;
            }
            // Each check like this lets a payload end cleanly between fields, so the later fields
            // keep whatever values they already had.
            if (__currentIndex == __indexLimit)
            {
                __b = true;
                break;
            }
            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, m_amplifiedChannels))
            {
                __b = false;
                break;
            }
            if (__currentIndex == __indexLimit)
            {
                __b = true;
                break;
            }
            if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, m_logicInputs))
            {
                __b = false;
                break;
            }
            if (__currentIndex == __indexLimit)
            {
                __b = true;
                break;
            }
            if (!m_mblParams.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                __b = false;
                break;
            }
            if (__currentIndex == __indexLimit)
            {
                __b = true;
                break;
            }
            if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, m_suppressOpenLoadOnChannels))
            {
                __b = false;
                break;
            }
        } while (false);
    }
    else
        return false;
    if (__b)
    {
        // Advances by the declared size, not by how far parsing got, so bytes inside the struct
        // after the last known field are skipped.
        __index = __index + __structSize;
    }
    return __b;
}
/// <summary>
/// Allocates exactly WireByteSize bytes and packs from offset 0.
/// </summary>
public byte[] PackWireBytes()
{
    int __wireByteSize = WireByteSize;
    byte[] __wireBytes = new byte[__wireByteSize];
    int __index = 0;
    PackWireBytes(__wireBytes, ref __index, __wireByteSize);
    return __wireBytes;
}
/// <summary>
/// The destination must have WireByteSize bytes free from __index; nothing here checks bounds, so a
/// short buffer throws IndexOutOfRangeException.
/// </summary>
public void PackWireBytes(byte[] __destination, ref int __index)
{
    PackWireBytes(__destination, ref __index, WireByteSize);
}
void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
{
    // The size prefix is big-endian and counts itself; UnpackWireBytes relies on that when it
    // computes the struct's limit.
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)__structSize;
    m_hdr.PackWireBytes(__destination, ref __index);
    // Each flag takes 4 bytes, with the value in the last byte, matching the 4-byte reads in
    // UnpackWireBytes.
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(m_enableNFC ? 1 : 0);
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(m_muteAll ? 1 : 0);
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(m_suppressNetworkFaults ? 1 : 0);
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(m_suppressPOEPowerWarning ? 1 : 0);
    // Big-endian 32-bit enum value; the unsigned shift gives the same low byte as a signed one.
    __destination[__index++] = (byte)((int)m_analogInputMode >>> 24);
    __destination[__index++] = (byte)((int)m_analogInputMode >>> 16);
    __destination[__index++] = (byte)((int)m_analogInputMode >>> 8);
    __destination[__index++] = (byte)((int)m_analogInputMode);
    // The order must mirror UnpackWireBytes: channels, logic inputs, MblParams, then the
    // suppression flags.
    __PackHelper1(m_amplifiedChannels, __destination, ref __index);
    __PackHelper2(m_logicInputs, __destination, ref __index);
    m_mblParams.PackWireBytes(__destination, ref __index);
    __PackHelper3(m_suppressOpenLoadOnChannels, __destination, ref __index);
}
/// <summary>
/// The header is not written to JSON, and the enum is written by name.
/// </summary>
public JsonNode ToJson()
{
    return new JsonObject { { "enableNFC", m_enableNFC }, { "muteAll", m_muteAll }, { "suppressNetworkFaults", m_suppressNetworkFaults }, { "suppressPOEPowerWarning", m_suppressPOEPowerWarning }, { "analogInputMode", m_analogInputMode.ToString() }, { "amplifiedChannels", __ToJsonHelper1(m_amplifiedChannels) }, { "logicInputs", __ToJsonHelper2(m_logicInputs) }, { "mblParams", m_mblParams.ToJson() }, { "suppressOpenLoadOnChannels", __ToJsonHelper3(m_suppressOpenLoadOnChannels) } };
}
/// <summary>
/// Entries are appended to the existing lists, so calling this on a populated object duplicates
/// them; the header is left untouched. Enum.Parse accepts the enum name or a numeric string.
/// </summary>
public void FromJson(JsonNode jvalue)
{
    m_enableNFC = (bool)jvalue["enableNFC"];
    m_muteAll = (bool)jvalue["muteAll"];
    m_suppressNetworkFaults = (bool)jvalue["suppressNetworkFaults"];
    m_suppressPOEPowerWarning = (bool)jvalue["suppressPOEPowerWarning"];
    m_analogInputMode = (AnalogInputModeType)Enum.Parse(typeof(AnalogInputModeType), jvalue["analogInputMode"].ToString());
    __FromJsonHelper1(jvalue["amplifiedChannels"], m_amplifiedChannels);
    __FromJsonHelper2(jvalue["logicInputs"], m_logicInputs);
    m_mblParams.FromJson(jvalue["mblParams"]);
    __FromJsonHelper3(jvalue["suppressOpenLoadOnChannels"], m_suppressOpenLoadOnChannels);
}
JsonNode __ToJsonHelper1(List<AmpChannelAttributes> __member)
{
    JsonNode __jnodeArray = new JsonArray();
    foreach (AmpChannelAttributes __aux in __member)
    {
        ((JsonArray)__jnodeArray).Add(__aux.ToJson());
    }
    return __jnodeArray;
}
JsonNode __ToJsonHelper2(List<LogicSource> __member)
{
    JsonNode __jnodeArray = new JsonArray();
    foreach (LogicSource __aux in __member)
    {
        ((JsonArray)__jnodeArray).Add(__aux.ToJson());
    }
    return __jnodeArray;
}
JsonNode __ToJsonHelper3(List<bool> __member)
{
    JsonNode __jnodeArray = new JsonArray();
    foreach (bool __aux in __member)
    {
        ((JsonArray)__jnodeArray).Add(__aux);
    }
    return __jnodeArray;
}
/// <summary>
/// Builds a fresh element from each array entry and appends it; an entry that is not a JSON array
/// throws on the cast.
/// </summary>
void __FromJsonHelper1(JsonNode jvalue, List<AmpChannelAttributes> __l)
{
    foreach (JsonNode __obj in (JsonArray)jvalue)
    {
        AmpChannelAttributes __mi_nst = new AmpChannelAttributes();
        __mi_nst.FromJson(__obj);
        __l.Add(__mi_nst);
    }
}
void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l)
{
    foreach (JsonNode __obj in (JsonArray)jvalue)
    {
        LogicSource __mi_nst = new LogicSource();
        __mi_nst.FromJson(__obj);
        __l.Add(__mi_nst);
    }
}
void __FromJsonHelper3(JsonNode jvalue, List<bool> __l)
{
    foreach (JsonNode __obj in (JsonArray)jvalue)
    {
        __l.Add((bool)__obj);
    }
}
/// <summary>
/// Also compares the header, which JSON does not carry. A non-null argument of another type throws
/// InvalidCastException on the cast.
/// </summary>
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
{
    if (__otherObj == null) return false;
    Configuration __oc = (Configuration)__otherObj;
    if (!m_hdr.ValueEquals(__oc.m_hdr))
    {
        return false;
    }
    if (m_enableNFC != __oc.m_enableNFC)
    {
        return false;
    }
    if (m_muteAll != __oc.m_muteAll)
    {
        return false;
    }
    if (m_suppressNetworkFaults != __oc.m_suppressNetworkFaults)
    {
        return false;
    }
    if (m_suppressPOEPowerWarning != __oc.m_suppressPOEPowerWarning)
    {
        return false;
    }
    if (m_analogInputMode != __oc.m_analogInputMode)
    {
        return false;
    }
    if (!__CompareHelper1(m_amplifiedChannels, __oc.m_amplifiedChannels))
    {
        return false;
    }
    if (!__CompareHelper2(m_logicInputs, __oc.m_logicInputs))
    {
        return false;
    }
    if (!m_mblParams.ValueEquals(__oc.m_mblParams))
    {
        return false;
    }
    if (!__CompareHelper3(m_suppressOpenLoadOnChannels, __oc.m_suppressOpenLoadOnChannels))
    {
        return false;
    }
    return true;
}
/// <summary>
/// Logic sources vary in size, so each one's own WireByteSize is summed on top of the 4-byte count.
/// </summary>
int __MemberSizeHelper1(List<LogicSource> __member)
{
    int wireByteSize = 4;
    foreach (LogicSource __aux in __member)
    {
        wireByteSize += __aux.WireByteSize;
    }
    return wireByteSize;
}
/// <summary>
/// Reads a big-endian unsigned count, then that many elements, each bounded by __indexLimit. An
/// element needs at least one byte left, so a count larger than the data fails instead of creating
/// empty entries. Elements parsed before a failure stay in the list.
/// </summary>
bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmpChannelAttributes> __sequenceList)
{
    if (__currentIndex + 4 <= __indexLimit)
    {
        uint __sequenceSize = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
        for (int __i = 0; __i < __sequenceSize; ++__i)
        {
            AmpChannelAttributes __aux = new AmpChannelAttributes();
            if (__currentIndex == __indexLimit)
            {
                return false;
            }
            if (!__aux.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                return false;
            }
            __sequenceList.Add(__aux);
        }
        return true;
    }
    return false;
}
/// <summary>
/// Same scheme as the channel reader, applied to logic sources.
/// </summary>
bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
{
    if (__currentIndex + 4 <= __indexLimit)
    {
        uint __sequenceSize = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
        for (int __i = 0; __i < __sequenceSize; ++__i)
        {
            LogicSource __aux = new LogicSource();
            if (__currentIndex == __indexLimit)
            {
                return false;
            }
            if (!__aux.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                return false;
            }
            __sequenceList.Add(__aux);
        }
        return true;
    }
    return false;
}
/// <summary>
/// Each flag takes 4 bytes; a count that asks for more flags than the remaining bytes hold returns
/// false.
/// </summary>
bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
{
    if (__currentIndex + 4 <= __indexLimit)
    {
        uint __sequenceSize = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
        for (int __i = 0; __i < __sequenceSize; ++__i)
        {
            bool __aux;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __aux = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                __currentIndex += 4;
            }
            else
            {
                return false;
            }
            __sequenceList.Add(__aux);
        }
        return true;
    }
    return false;
}
/// <summary>
/// Writes the element count as big-endian 32 bits, then each element's own packing in list order.
/// </summary>
void __PackHelper1(List<AmpChannelAttributes> __member, byte[] __destination, ref int __index)
{
    int __sequenceSize = __member.Count;
    __destination[__index++] = (byte)(__sequenceSize >> 24);
    __destination[__index++] = (byte)(__sequenceSize >> 16);
    __destination[__index++] = (byte)(__sequenceSize >> 8);
    __destination[__index++] = (byte)__sequenceSize;
    foreach (AmpChannelAttributes __aux in __member)
    {
        __aux.PackWireBytes(__destination, ref __index);
    }
}
void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
{
    int __sequenceSize = __member.Count;
    __destination[__index++] = (byte)(__sequenceSize >> 24);
    __destination[__index++] = (byte)(__sequenceSize >> 16);
    __destination[__index++] = (byte)(__sequenceSize >> 8);
    __destination[__index++] = (byte)__sequenceSize;
    foreach (LogicSource __aux in __member)
    {
        __aux.PackWireBytes(__destination, ref __index);
    }
}
/// <summary>
/// Each flag is packed as three zero bytes then 0 or 1, the 4-byte slot counted in WireByteSize.
/// </summary>
void __PackHelper3(List<bool> __member, byte[] __destination, ref int __index)
{
    int __sequenceSize = __member.Count;
    __destination[__index++] = (byte)(__sequenceSize >> 24);
    __destination[__index++] = (byte)(__sequenceSize >> 16);
    __destination[__index++] = (byte)(__sequenceSize >> 8);
    __destination[__index++] = (byte)__sequenceSize;
    foreach (bool __aux in __member)
    {
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)(__aux ? 1 : 0);
    }
}
/// <summary>
/// Walks both sequences in lockstep. They are equal only with the same length and pairwise
/// ValueEquals, in order; extra elements on either side give false.
/// </summary>
bool __CompareHelper1(IEnumerable<AmpChannelAttributes> __item1, IEnumerable<AmpChannelAttributes> __item2)
{
    using (IEnumerator<AmpChannelAttributes> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator())
    {
        while (__enumerator1.MoveNext())
        {
            if (!__enumerator2.MoveNext())
                return false;
            if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                return false;
        }
        if (__enumerator2.MoveNext())
            return false;
    }
    return true;
}
bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
{
    using (IEnumerator<LogicSource> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator())
    {
        while (__enumerator1.MoveNext())
        {
            if (!__enumerator2.MoveNext())
                return false;
            if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                return false;
        }
        if (__enumerator2.MoveNext())
            return false;
    }
    return true;
}
/// <summary>
/// Same lockstep check as the other comparers, using plain equality on the flags.
/// </summary>
bool __CompareHelper3(IEnumerable<bool> __item1, IEnumerable<bool> __item2)
{
    using (IEnumerator<bool> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator())
    {
        while (__enumerator1.MoveNext())
        {
            if (!__enumerator2.MoveNext())
                return false;
            if (__enumerator1.Current != __enumerator2.Current)
                return false;
        }
        if (__enumerator2.MoveNext())
            return false;
    }
    return true;
}
/// <summary>
/// Reference fields are readonly and created once in the constructor, so unpacking and FromJson
/// fill the same instances in place.
/// </summary>
readonly ConfigHeader m_hdr;
bool m_enableNFC;
bool m_muteAll;
bool m_suppressNetworkFaults;
bool m_suppressPOEPowerWarning;
AnalogInputModeType m_analogInputMode;
readonly List<AmpChannelAttributes> m_amplifiedChannels;
readonly List<LogicSource> m_logicInputs;
readonly MblParams m_mblParams;
readonly List<bool> m_suppressOpenLoadOnChannels;
}
/// <summary>
/// Describes the block type to the generic Block layer through lookup tables keyed by numeric ID.
/// </summary>
public class VolteraDAmpBlock : Block
{
public override DSPBlockType BlockType { get; } = DSPBlockType.VOLTERA_DIGITAL_AMP;
/// <summary>
/// Each dictionary key repeats the first constructor argument, so the two must be kept in step when
/// adding or renumbering entries. k_config uses this file's Configuration type, and k_mbl uses the
/// same MblParams type that Configuration nests.
/// </summary>
public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
{
    { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
    { 32769, new AttributeInformation(32769, "k_expectedLoad", typeof(EnumAttribute<expectedLoadValue>), 1, true, false, false) },
    { 32770, new AttributeInformation(32770, "k_allowedPowerWatts", typeof(UInt32Attribute), 1, true, false, false) },
    { 32771, new AttributeInformation(32771, "k_mute", typeof(BoolAttribute), 1, true, true, false) },
    { 32772, new AttributeInformation(32772, "k_level", typeof(FloatAttribute), 1, true, true, false) },
    { 32773, new AttributeInformation(32773, "k_invert", typeof(BoolAttribute), 1, true, true, false) },
    { 32774, new AttributeInformation(32774, "k_ampMuteAll", typeof(BoolAttribute), 0, true, true, true) },
    { 32775, new AttributeInformation(32775, "k_enableNFC", typeof(BoolAttribute), 0, true, true, false) },
    { 32776, new AttributeInformation(32776, "k_indicators", typeof(ListAttribute<AmplifiedIndicatorType>), 0, true, false, true) },
    { 32777, new AttributeInformation(32777, "k_healthData", typeof(Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface.HealthData), 0, true, false, true) },
    { 32778, new AttributeInformation(32778, "k_failoverActive", typeof(BoolAttribute), 0, true, false, true) },
    { 32779, new AttributeInformation(32779, "k_suppressNetworkFaults", typeof(BoolAttribute), 0, true, true, false) },
    { 32780, new AttributeInformation(32780, "k_suppressPOEPowerWarning", typeof(BoolAttribute), 0, true, true, false) },
    { 32781, new AttributeInformation(32781, "k_outputClip", typeof(BoolAttribute), 1, true, false, false) },
    { 32782, new AttributeInformation(32782, "k_ampWarning", typeof(BoolAttribute), 0, true, false, true) },
    { 32783, new AttributeInformation(32783, "k_ampFault", typeof(BoolAttribute), 0, true, false, true) },
    { 32784, new AttributeInformation(32784, "k_impedanceMeasurementProgress", typeof(ImpMsrmntProgress), 0, true, false, true) },
    { 32785, new AttributeInformation(32785, "k_mbl", typeof(MblParams), 0, true, true, false) },
    { 32786, new AttributeInformation(32786, "k_suppressOpenLoadOnChannels", typeof(ListAttribute<BoolAttribute>), 0, true, true, false) }
};
/// <summary>
/// Service IDs form their own range, separate from the attribute IDs. Each parameter carries a type
/// and a flag: the fileContents byte lists are flagged true, and the channel numbers false.
/// </summary>
public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
{
    { 4097, new ServiceInformation(4097, "k_getHealthFile", new List<ServiceParameters>() { new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), true) }) },
    { 4098, new ServiceInformation(4098, "k_getImpMeasurementData", new List<ServiceParameters>() { new ServiceParameters("channel", typeof(UInt32Attribute), false), new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), true) }) },
    { 4099, new ServiceInformation(4099, "k_getImpReferenceData", new List<ServiceParameters>() { new ServiceParameters("channel", typeof(UInt32Attribute), false), new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), true) }) },
    { 4100, new ServiceInformation(4100, "k_startImpedanceMeasurement", new List<ServiceParameters>() { new ServiceParameters("channel", typeof(UInt32Attribute), false) }) },
    { 4101, new ServiceInformation(4101, "k_saveImpedanceReference", new List<ServiceParameters>() { new ServiceParameters("channel", typeof(UInt32Attribute), false) }) }
};
}
