/*
 * Holds four configuration records that convert themselves to and from a big-endian byte layout
 * and to and from JSON, and PerCardAttrs contains a PerCardNetworkConfig among other nested
 * records. Every packed struct begins with a 4-byte size that counts itself. Its fields follow in
 * declaration order: a string is a 4-byte length, its UTF-8 bytes and a zero terminator, and a
 * nested record is written by its own PackWireBytes. Packing sizes its output from WireByteSize,
 * so that property must match exactly what the writer emits. Unpacking narrows the readable span
 * to the declared size, accepts a struct that ends cleanly after any field, and leaves the index
 * at the declared end so extra bytes are skipped. Nested records are created once and filled in
 * place.
 */
using Welvitec.CmdPipe.mattBA;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.VoIPCommon;
/// <generated summary="NormalizationRule" className="Welvitec.CmdPipe.BOA2.VoIPCommon.NormalizationRule" />
public sealed class NormalizationRule : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// The constructor sets all three strings to empty rather than null, because WireByteSize and
    /// the packer pass them straight to UTF8.GetBytes. Unpacking also stores string.Empty, not
    /// null, when a wire length is 0 or 1.
    /// </summary>
    private string label;
    private string matchPattern;
    private string translationPattern;
    /// <generated summary="Generated constructor for NormalizationRule" />
    public NormalizationRule() 
    {
        // V1.2 feature
        label = String.Empty;
    
        // V1.2 feature
        matchPattern = String.Empty;
    
        // V1.2 feature
        translationPattern = String.Empty;
    
    }

    /// <value>
    /// V1.2 feature. Label for translation
    /// </value>
    /// <generated summary="Label" />
    public string Label
    {
        get { return label; }
        set { label = value; }
    }

    /// <value>
    /// V1.2 feature. regex patten for input
    /// </value>
    /// <generated summary="MatchPattern" />
    public string MatchPattern
    {
        get { return matchPattern; }
        set { matchPattern = value; }
    }

    /// <value>
    /// V1.2 feature. regex patten to specify the output
    /// </value>
    /// <generated summary="TranslationPattern" />
    public string TranslationPattern
    {
        get { return translationPattern; }
        set { translationPattern = value; }
    }

    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Returns the serialized size of this struct (including its size header) in bytes" />
    public int WireByteSize 
    {
        get 
        { 
            // Each string costs a 4-byte length word, its UTF-8 bytes and one terminator, hence
            // the +5, and the leading 4 is the struct's own size header. Example: label "ab" with
            // two empty patterns gives 4 + 7 + 5 + 5 = 21. Bytes are counted, not characters, so
            // "é" adds 2. The strings are encoded again on every read of this property and once
            // more by the packer.
            return (((((4 + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5)) + (System.Text.Encoding.UTF8.GetBytes(matchPattern).Length + 5)) + (System.Text.Encoding.UTF8.GetBytes(translationPattern).Length + 5))));
        }
    }

    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Indicates whether the serialized size of this structure remains the same always" />
    public bool SizeIsConstant => false;
    // Required by IBAObjectClass
    /// <generated summary="expose native value type" />
    public System.Type ValueType()
    {
        return typeof(NormalizationRule);
    }

    // Required by IBAObjectClass
    /// <generated summary="Wrapps this native object inside an IBAObjectClass instance" />
    public object AsValue()
    {
        // Returns this same instance, so changes made through the returned object show up here.
        return this;
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes) 
    {
        int _ = 0;
        // Treats the whole array as the available span, starting at offset 0. The end offset is
        // discarded, so bytes after the struct are ignored rather than reported.
        return UnpackWireBytes(__wireBytes, ref _, __wireBytes.Length);
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) 
    {
        // Saved so the index can be moved back on failure, or moved to the end of the declared
        // struct on success.
        int __oldIndex = __index;
        int structSize = 0;
        // At least the 4-byte size header must lie inside the limit before anything is read.
        bool retVal = (__index + 4 <= __indexLimit);
        if (retVal)
        {
            // Big-endian size header that counts its own 4 bytes. A header with the top bit set
            // becomes a negative int and fails the next test.
            structSize = (__wireBytes[__index++] << 24) | (__wireBytes[__index++] << 16) | (__wireBytes[__index++] << 8) | __wireBytes[__index++];
      
            // The declared size must cover more than the header and must end at or before the
            // caller's limit.
            if (structSize > 4 && (__oldIndex + structSize) <= __indexLimit)
            {
                // Narrows the limit to this struct's end, so field reads cannot run into whatever
                // follows it in the buffer.
                __indexLimit = (__oldIndex + structSize);
      
                if (__index + 4 > __indexLimit)
                {
                    // Fewer than 4 bytes are left for the label's length word, which succeeds only
                    // if they run out exactly at the end. Right after the header that cannot
                    // happen, because the size is over 4: header 6 gives index 4 and limit 6, so
                    // the result is false.
                    retVal = (__index == __indexLimit);
                }
                else
                {
                    // The length word counts the text's UTF-8 bytes plus the terminator.
                    uint __wireSize = (((uint)__wireBytes[__index++] << 24) | ((uint)__wireBytes[__index++] << 16) | ((uint)__wireBytes[__index++] << 8) | __wireBytes[__index++]);
                    // In C#, int plus uint is evaluated as long, so a huge length cannot wrap
                    // around and slip past this bound.
                    if (__index + __wireSize > __indexLimit)
                    {
                        retVal = false;
                    }
                    else 
                    {
                        // A length of 0 or 1 carries no text bytes.
                        if (__wireSize <= 1)
                        {
                            label = string.Empty;
                        }
                        else
                        {
                            // Decodes wireSize-1 bytes and leaves the last counted byte as the
                            // terminator. Example: length 3 over 'a' 'b' 0 yields "ab".
                            label = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__wireSize-1));
                        }
                        // Steps past the text and its terminator. The cast is in range because the
                        // length was already bounded by the limit.
                        __index += (int)__wireSize;
                      
                        if (__index + 4 > __indexLimit)
                        {
                            // A struct that holds only the label stops here successfully, and
                            // matchPattern and translationPattern keep their current values.
                            retVal = (__index == __indexLimit);
                        }
                        else
                        {
                            uint __wireSize1 = (((uint)__wireBytes[__index++] << 24) | ((uint)__wireBytes[__index++] << 16) | ((uint)__wireBytes[__index++] << 8) | __wireBytes[__index++]);
                            // Same bound check as for the label, applied to the matchPattern
                            // length.
                            if (__index + __wireSize1 > __indexLimit)
                            {
                                retVal = false;
                            }
                            else 
                            {
                                if (__wireSize1 <= 1)
                                {
                                    matchPattern = string.Empty;
                                }
                                else
                                {
                                    // Same decode as the label: the final counted byte is skipped
                                    // as the terminator.
                                    matchPattern = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__wireSize1-1));
                                }
                                __index += (int)__wireSize1;
                      
                                if (__index + 4 > __indexLimit)
                                {
                                    // A struct ending after matchPattern is accepted, and
                                    // translationPattern keeps its current value.
                                    retVal = (__index == __indexLimit);
                                }
                                else
                                {
                                    uint __wireSize2 = (((uint)__wireBytes[__index++] << 24) | ((uint)__wireBytes[__index++] << 16) | ((uint)__wireBytes[__index++] << 8) | __wireBytes[__index++]);
                                    if (__index + __wireSize2 > __indexLimit)
                                    {
                                        retVal = false;
                                    }
                                    else 
                                    {
                                        if (__wireSize2 <= 1)
                                        {
                                            translationPattern = string.Empty;
                                        }
                                        else
                                        {
                                            // The last field. Any bytes left before the declared
                                            // end are skipped below.
                                            translationPattern = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__wireSize2-1));
                                        }
                                        __index += (int)__wireSize2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The header is too small, or the declared size runs past the caller's limit.
                retVal = false;
            }
    
        }
        // On success the index lands on oldIndex + structSize, past any unread bytes inside the
        // declared size. On failure it returns to where this struct began, though fields assigned
        // before the failure keep their new values.
        if (retVal) 
        { 
            // skip any trailing padding
            __index = __oldIndex + structSize;
      
        }
        else
        {
            __index = __oldIndex;
        }
        return (retVal);
    }

    // Required by IBAWireStructMarshalingClass
    public byte[] PackWireBytes() 
    {
        // The buffer is exactly WireByteSize long, so the writer must emit that many bytes;
        // writing more would run past the array.
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    // Required by IBAWireStructMarshalingClass
    public void PackWireBytes(byte[] __destination, ref int __index) 
    {
        // The caller must have room for WireByteSize bytes starting at __index. On return, __index
        // sits just past the written struct.
        int __structSize = WireByteSize;
        PackWireBytes(__destination, ref __index, __structSize);
    }

    /// <summary>
    /// Writes the header, then the fields, in the order UnpackWireBytes reads them. The size comes
    /// in as a parameter, so the header carries the value the caller computed.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Most significant byte first, matching the shifts that reassemble the header when
        // unpacking.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
      
        byte[] __stringBytes = System.Text.Encoding.UTF8.GetBytes(label);
        // The +1 counts the terminator written after the text. For "ab" the length word is 3, and
        // 7 bytes go out for this field.
        int __stringlen = __stringBytes.Length + 1;
        __destination[__index++] = (byte)(__stringlen >> 24);
        __destination[__index++] = (byte)(__stringlen >> 16);
        __destination[__index++] = (byte)(__stringlen >> 8);
        __destination[__index++] = (byte)(__stringlen >> 0);
        __stringBytes.CopyTo(__destination, __index);
        __index += __stringBytes.Length;
        // The terminator byte, already included in the length word above.
        __destination[__index++] = 0x0;
      
        byte[] __stringBytes1 = System.Text.Encoding.UTF8.GetBytes(matchPattern);
        // Same layout for matchPattern: length word, text, then a zero byte.
        int __stringlen1 = __stringBytes1.Length + 1;
        __destination[__index++] = (byte)(__stringlen1 >> 24);
        __destination[__index++] = (byte)(__stringlen1 >> 16);
        __destination[__index++] = (byte)(__stringlen1 >> 8);
        __destination[__index++] = (byte)(__stringlen1 >> 0);
        __stringBytes1.CopyTo(__destination, __index);
        __index += __stringBytes1.Length;
        __destination[__index++] = 0x0;
      
        byte[] __stringBytes2 = System.Text.Encoding.UTF8.GetBytes(translationPattern);
        // Same layout for translationPattern, the last field in the struct.
        int __stringlen2 = __stringBytes2.Length + 1;
        __destination[__index++] = (byte)(__stringlen2 >> 24);
        __destination[__index++] = (byte)(__stringlen2 >> 16);
        __destination[__index++] = (byte)(__stringlen2 >> 8);
        __destination[__index++] = (byte)(__stringlen2 >> 0);
        __stringBytes2.CopyTo(__destination, __index);
        __index += __stringBytes2.Length;
        __destination[__index++] = 0x0;
      
    }

    // Required by IBAJasonClass
    /// <generated summary="Json parser for notification objList proto" />
    public JsonNode ToJson()
    {
        // The keys are the field names, and each value is written as a JSON string.
        return new JsonObject {
            { "label", label },
            { "matchPattern", matchPattern },
            { "translationPattern", translationPattern }
        };
    }
    // Required by IBAJasonClass
    /// <generated summary="Get class from Json" />
    public void FromJson(JsonNode jvalue)
    {
        // Reads back the keys ToJson writes. The explicit string conversion expects each value to
        // be a JSON string.
        label = (string)jvalue["label"];
        matchPattern = (string)jvalue["matchPattern"];
        translationPattern = (string)jvalue["translationPattern"];
    }
    /// <generated summary="Compare with another NormalizationRule" />
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        // Nothing equals null.
        if (__otherObj == null)
        {
            return false;
        }
        // A non-null argument of another type makes this cast throw InvalidCastException instead
        // of returning false.
        NormalizationRule __other = (NormalizationRule)__otherObj;
        // String != compares by value, ordinally, so case and Unicode form must match exactly.
        if (this.label != __other.label)
            return false;
        if (this.matchPattern != __other.matchPattern)
            return false;
        if (this.translationPattern != __other.translationPattern)
            return false;
        return true;
    }

}
/// <generated summary="PerCardAttrs" className="Welvitec.CmdPipe.BOA2.VoIPCommon.PerCardAttrs" />
public sealed class PerCardAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Packed as 4 big-endian bytes and written to JSON as its enum name.
    /// </summary>
    private PerCardCountryCode country;
    /// <summary>
    /// The nested records are readonly and built once in the constructor. Unpacking and FromJson
    /// fill them in place, so references taken from the properties stay valid and see the new
    /// values.
    /// </summary>
    private readonly PerCardQoS otherQos;
    private readonly PerCardNetworkConfig networkConfig;
    private readonly PerCardSipConfig sipConfig;
    private readonly PerCardSipsConfig sipsConfig;
    /// <generated summary="Generated constructor for PerCardAttrs" />
    public PerCardAttrs() 
    {
        // V1.2 feature
        country = PerCardCountryCode.INVALID_PERCARDCOUNTRYCODE;
    
        // V1.2 feature
        otherQos = new PerCardQoS();
    
        networkConfig = new PerCardNetworkConfig();
    
        // V1.2 feature
        sipConfig = new PerCardSipConfig();
    
        // V1.2 feature
        sipsConfig = new PerCardSipsConfig();
    
    }

    /// <value>
    /// V1.2 feature.
    /// </value>
    /// <generated summary="Country" />
    public PerCardCountryCode Country
    {
        get { return country; }
        set { country = value; }
    }

    /// <summary> V1.2 feature.
    /// OtherQos AccessHandle
    /// </summary>
    public PerCardQoS OtherQos { get { return otherQos; } }

    /// <summary>
    /// NetworkConfig AccessHandle
    /// </summary>
    public PerCardNetworkConfig NetworkConfig { get { return networkConfig; } }

    /// <summary>
    /// SipConfig AccessHandle
    /// </summary>
    public PerCardSipConfig SipConfig { get { return sipConfig; } }

    /// <summary>
    /// SipsConfig AccessHandle
    /// </summary>
    public PerCardSipsConfig SipsConfig { get { return sipsConfig; } }


    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Returns the serialized size of this struct (including its size header) in bytes" />
    public int WireByteSize 
    {
        get 
        { 
            // Packing writes every nested record into a buffer of this size, but only
            // networkConfig and sipsConfig are added here. The constant 56 must therefore cover
            // the 4-byte header, the 4-byte country, and the packed bytes of otherQos and
            // sipConfig.
            return (56 + networkConfig.WireByteSize + sipsConfig.WireByteSize);
        }
    }

    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Indicates whether the serialized size of this structure remains the same always" />
    public bool SizeIsConstant => false;
    // Required by IBAObjectClass
    /// <generated summary="expose native value type" />
    public System.Type ValueType()
    {
        return typeof(PerCardAttrs);
    }

    // Required by IBAObjectClass
    /// <generated summary="Wrapps this native object inside an IBAObjectClass instance" />
    public object AsValue()
    {
        return this;
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes) 
    {
        int _ = 0;
        return UnpackWireBytes(__wireBytes, ref _, __wireBytes.Length);
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) 
    {
        int __oldIndex = __index;
        int structSize = 0;
        bool retVal = (__index + 4 <= __indexLimit);
        if (retVal)
        {
            // Same header rules as NormalizationRule: big-endian, self-counting, over 4, and
            // inside the caller's limit.
            structSize = (__wireBytes[__index++] << 24) | (__wireBytes[__index++] << 16) | (__wireBytes[__index++] << 8) | __wireBytes[__index++];
      
            if (structSize > 4 && (__oldIndex + structSize) <= __indexLimit)
            {
                // Nested records below get this narrowed limit, so none of them can consume bytes
                // past this struct.
                __indexLimit = (__oldIndex + structSize);
      
                if (__index + 4 > __indexLimit)
                {
                    // Reached right after the header with fewer than 4 bytes left, this is false.
                    // A declared size of 5 to 7 therefore fails.
                    retVal = (__index == __indexLimit);
                }
                else
                {
                    // The raw 32-bit value is cast to the enum without checking it against the
                    // defined members, so an unlisted code is kept as a number.
                    country = (PerCardCountryCode)((__wireBytes[__index++] << 24) | (__wireBytes[__index++] << 16) | (__wireBytes[__index++] << 8) | __wireBytes[__index++]);
      
                    // Each later member is read only while bytes remain. Hitting the limit exactly
                    // after any member counts as success, and the members after it keep their
                    // current values.
                    if (__index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!otherQos.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                    {
                        // If a nested record fails to unpack, the whole struct fails.
                        retVal = false;
                    }
                    else if (__index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!networkConfig.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                    {
                        retVal = false;
                    }
                    else if (__index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!sipConfig.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                    {
                        retVal = false;
                    }
                    else if (__index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!sipsConfig.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                    {
                        retVal = false;
                    }
                }
            }
            else
            {
                retVal = false;
            }
    
        }
        // The index goes to the declared end on success and back to this struct's start on
        // failure.
        if (retVal) 
        { 
            // skip any trailing padding
            __index = __oldIndex + structSize;
      
        }
        else
        {
            __index = __oldIndex;
        }
        return (retVal);
    }

    // Required by IBAWireStructMarshalingClass
    public byte[] PackWireBytes() 
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        // The array is exactly WireByteSize long, so the constant in WireByteSize must stay in
        // step with what the nested records write.
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    // Required by IBAWireStructMarshalingClass
    public void PackWireBytes(byte[] __destination, ref int __index) 
    {
        int __structSize = WireByteSize;
        // The caller must have room for WireByteSize bytes from __index.
        PackWireBytes(__destination, ref __index, __structSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
      
        // Country goes out as 4 big-endian bytes, the same order the unpacker reassembles.
        __destination[__index++] = (byte)((UInt32)country >> 24);
        __destination[__index++] = (byte)((UInt32)country >> 16);
        __destination[__index++] = (byte)((UInt32)country >> 8);
        __destination[__index++] = (byte)((UInt32)country >> 0);
      
        // Each nested record writes its own size header and advances __index. The order must match
        // the unpack chain.
        otherQos.PackWireBytes(__destination, ref __index);
      
        networkConfig.PackWireBytes(__destination, ref __index);
      
        sipConfig.PackWireBytes(__destination, ref __index);
      
        sipsConfig.PackWireBytes(__destination, ref __index);
      
    }

    // Required by IBAJasonClass
    /// <generated summary="Json parser for notification objList proto" />
    public JsonNode ToJson()
    {
        return new JsonObject {
            { "country", country.ToString() },
            { "otherQos", otherQos.ToJson() },
            { "networkConfig", networkConfig.ToJson() },
            { "sipConfig", sipConfig.ToJson() },
            { "sipsConfig", sipsConfig.ToJson() }
        };
    }
    // Required by IBAJasonClass
    /// <generated summary="Get class from Json" />
    public void FromJson(JsonNode jvalue)
    {
        // Enum.Parse is case-sensitive and throws on a name it does not know. Each nested record
        // receives its own JSON node under the matching key.
        country = (PerCardCountryCode)Enum.Parse(typeof(PerCardCountryCode), jvalue["country"].ToString());
        otherQos.FromJson(jvalue["otherQos"]);
        networkConfig.FromJson(jvalue["networkConfig"]);
        sipConfig.FromJson(jvalue["sipConfig"]);
        sipsConfig.FromJson(jvalue["sipsConfig"]);
    }
    /// <generated summary="Compare with another PerCardAttrs" />
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        // A non-null argument of another type makes this cast throw.
        PerCardAttrs __other = (PerCardAttrs)__otherObj;
        if (this.country != __other.country)
            return false;
        // Nested comparisons go through each member's own ValueEquals, in the same order as
        // packing.
        if (!this.otherQos.ValueEquals(__other.otherQos))
            return false;
        if (!this.networkConfig.ValueEquals(__other.networkConfig))
            return false;
        if (!this.sipConfig.ValueEquals(__other.sipConfig))
            return false;
        if (!this.sipsConfig.ValueEquals(__other.sipsConfig))
            return false;
        return true;
    }

}
/// <generated summary="PerCardFirmwareInfo" className="Welvitec.CmdPipe.BOA2.VoIPCommon.PerCardFirmwareInfo" />
public sealed class PerCardFirmwareInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Both strings start empty, not null, because WireByteSize and the packer encode them
    /// directly.
    /// </summary>
    private string bootloadId;
    private string apploadId;
    /// <generated summary="Generated constructor for PerCardFirmwareInfo" />
    public PerCardFirmwareInfo() 
    {
        bootloadId = String.Empty;
    
        apploadId = String.Empty;
    
    }

    /// <value>
    /// Boot loader version
    /// </value>
    /// <generated summary="BootloadId" />
    public string BootloadId
    {
        get { return bootloadId; }
        set { bootloadId = value; }
    }

    /// <value>
    /// Application loader version
    /// </value>
    /// <generated summary="ApploadId" />
    public string ApploadId
    {
        get { return apploadId; }
        set { apploadId = value; }
    }

    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Returns the serialized size of this struct (including its size header) in bytes" />
    public int WireByteSize 
    {
        get 
        { 
            // Header 4 plus 5 bytes of overhead per string. Example: bootloadId "1.0" and an empty
            // apploadId give 4 + 8 + 5 = 17.
            return (((4 + (System.Text.Encoding.UTF8.GetBytes(bootloadId).Length + 5)) + (System.Text.Encoding.UTF8.GetBytes(apploadId).Length + 5)));
        }
    }

    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Indicates whether the serialized size of this structure remains the same always" />
    public bool SizeIsConstant => false;
    // Required by IBAObjectClass
    /// <generated summary="expose native value type" />
    public System.Type ValueType()
    {
        return typeof(PerCardFirmwareInfo);
    }

    // Required by IBAObjectClass
    /// <generated summary="Wrapps this native object inside an IBAObjectClass instance" />
    public object AsValue()
    {
        return this;
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes) 
    {
        int _ = 0;
        return UnpackWireBytes(__wireBytes, ref _, __wireBytes.Length);
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) 
    {
        int __oldIndex = __index;
        int structSize = 0;
        bool retVal = (__index + 4 <= __indexLimit);
        if (retVal)
        {
            structSize = (__wireBytes[__index++] << 24) | (__wireBytes[__index++] << 16) | (__wireBytes[__index++] << 8) | __wireBytes[__index++];
      
            // The declared size must exceed the 4-byte header and fit inside the caller's limit.
            if (structSize > 4 && (__oldIndex + structSize) <= __indexLimit)
            {
                __indexLimit = (__oldIndex + structSize);
      
                if (__index + 4 > __indexLimit)
                {
                    // Directly after the header this is false, because a size over 4 leaves the
                    // index short of the limit.
                    retVal = (__index == __indexLimit);
                }
                else
                {
                    uint __wireSize = (((uint)__wireBytes[__index++] << 24) | ((uint)__wireBytes[__index++] << 16) | ((uint)__wireBytes[__index++] << 8) | __wireBytes[__index++]);
                    // int plus uint is compared as long, so an oversized length fails here instead
                    // of wrapping.
                    if (__index + __wireSize > __indexLimit)
                    {
                        retVal = false;
                    }
                    else 
                    {
                        if (__wireSize <= 1)
                        {
                            bootloadId = string.Empty;
                        }
                        else
                        {
                            // Decodes all counted bytes except the last, which is taken as the
                            // terminator.
                            bootloadId = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__wireSize-1));
                        }
                        __index += (int)__wireSize;
                      
                        if (__index + 4 > __indexLimit)
                        {
                            // A struct holding only bootloadId ends here successfully, and
                            // apploadId keeps its current value.
                            retVal = (__index == __indexLimit);
                        }
                        else
                        {
                            uint __wireSize1 = (((uint)__wireBytes[__index++] << 24) | ((uint)__wireBytes[__index++] << 16) | ((uint)__wireBytes[__index++] << 8) | __wireBytes[__index++]);
                            if (__index + __wireSize1 > __indexLimit)
                            {
                                retVal = false;
                            }
                            else 
                            {
                                if (__wireSize1 <= 1)
                                {
                                    apploadId = string.Empty;
                                }
                                else
                                {
                                    apploadId = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__wireSize1-1));
                                }
                                // Anything left before the declared end is skipped after this.
                                __index += (int)__wireSize1;
                            }
                        }
                    }
                }
            }
            else
            {
                retVal = false;
            }
    
        }
        // On success the index jumps to the declared end; on failure it returns to the start.
        if (retVal) 
        { 
            // skip any trailing padding
            __index = __oldIndex + structSize;
      
        }
        else
        {
            __index = __oldIndex;
        }
        return (retVal);
    }

    // Required by IBAWireStructMarshalingClass
    public byte[] PackWireBytes() 
    {
        int __structSize = WireByteSize;
        // The array size comes from WireByteSize, which must equal the bytes written below.
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    // Required by IBAWireStructMarshalingClass
    public void PackWireBytes(byte[] __destination, ref int __index) 
    {
        int __structSize = WireByteSize;
        PackWireBytes(__destination, ref __index, __structSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
      
        byte[] __stringBytes = System.Text.Encoding.UTF8.GetBytes(bootloadId);
        // The +1 counts the zero byte written after the text.
        int __stringlen = __stringBytes.Length + 1;
        __destination[__index++] = (byte)(__stringlen >> 24);
        __destination[__index++] = (byte)(__stringlen >> 16);
        __destination[__index++] = (byte)(__stringlen >> 8);
        __destination[__index++] = (byte)(__stringlen >> 0);
        __stringBytes.CopyTo(__destination, __index);
        __index += __stringBytes.Length;
        __destination[__index++] = 0x0;
      
        byte[] __stringBytes1 = System.Text.Encoding.UTF8.GetBytes(apploadId);
        // Same length-text-terminator layout for the second string.
        int __stringlen1 = __stringBytes1.Length + 1;
        __destination[__index++] = (byte)(__stringlen1 >> 24);
        __destination[__index++] = (byte)(__stringlen1 >> 16);
        __destination[__index++] = (byte)(__stringlen1 >> 8);
        __destination[__index++] = (byte)(__stringlen1 >> 0);
        __stringBytes1.CopyTo(__destination, __index);
        __index += __stringBytes1.Length;
        __destination[__index++] = 0x0;
      
    }

    // Required by IBAJasonClass
    /// <generated summary="Json parser for notification objList proto" />
    public JsonNode ToJson()
    {
        // The keys match the field names, and the values are JSON strings.
        return new JsonObject {
            { "bootloadId", bootloadId },
            { "apploadId", apploadId }
        };
    }
    // Required by IBAJasonClass
    /// <generated summary="Get class from Json" />
    public void FromJson(JsonNode jvalue)
    {
        // Expects JSON string values under the same keys that ToJson writes.
        bootloadId = (string)jvalue["bootloadId"];
        apploadId = (string)jvalue["apploadId"];
    }
    /// <generated summary="Compare with another PerCardFirmwareInfo" />
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        // A non-null argument of another type makes this cast throw.
        PerCardFirmwareInfo __other = (PerCardFirmwareInfo)__otherObj;
        if (this.bootloadId != __other.bootloadId)
            return false;
        if (this.apploadId != __other.apploadId)
            return false;
        return true;
    }

}
/// <generated summary="PerCardNetworkConfig" className="Welvitec.CmdPipe.BOA2.VoIPCommon.PerCardNetworkConfig" />
public sealed class PerCardNetworkConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// All five members are readonly, built once here, and filled in place by unpacking and
    /// FromJson.
    /// </summary>
    private readonly NetworkGeneral general;
    private readonly NetworkVlan vlan;
    private readonly NetworkEthernet ethnet;
    private readonly NetworkTimeInfo timeInfo;
    private readonly NetworkTFTPSrvInfo tftpSrvInfo;
    /// <generated summary="Generated constructor for PerCardNetworkConfig" />
    public PerCardNetworkConfig() 
    {
        general = new NetworkGeneral();
    
        vlan = new NetworkVlan();
    
        ethnet = new NetworkEthernet();
    
        timeInfo = new NetworkTimeInfo();
    
        tftpSrvInfo = new NetworkTFTPSrvInfo();
    
    }

    /// <summary> 
    /// General AccessHandle
    /// </summary>
    public NetworkGeneral General { get { return general; } }

    /// <summary>
    /// Vlan AccessHandle
    /// </summary>
    public NetworkVlan Vlan { get { return vlan; } }

    /// <summary>
    /// Ethnet AccessHandle
    /// </summary>
    public NetworkEthernet Ethnet { get { return ethnet; } }

    /// <summary>
    /// TimeInfo AccessHandle
    /// </summary>
    public NetworkTimeInfo TimeInfo { get { return timeInfo; } }

    /// <summary>
    /// tftpSrvInfo AccessHandle
    /// </summary>
    public NetworkTFTPSrvInfo TftpSrvInfo { get { return tftpSrvInfo; } }


    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Returns the serialized size of this struct (including its size header) in bytes" />
    public int WireByteSize 
    {
        get 
        { 
            // Only General, TimeInfo and TftpSrvInfo are added by size, yet vlan and ethnet are
            // also packed into a buffer of this size. The constant 40 must therefore cover the
            // 4-byte header plus the packed bytes of vlan and ethnet.
            return (40 + General.WireByteSize + TimeInfo.WireByteSize + TftpSrvInfo.WireByteSize);
        }
    }

    // Required by IBAWireStructMarshalingClass
    /// <generated summary="Indicates whether the serialized size of this structure remains the same always" />
    public bool SizeIsConstant => false;
    // Required by IBAObjectClass
    /// <generated summary="expose native value type" />
    public System.Type ValueType()
    {
        return typeof(PerCardNetworkConfig);
    }

    // Required by IBAObjectClass
    /// <generated summary="Wrapps this native object inside an IBAObjectClass instance" />
    public object AsValue()
    {
        return this;
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes) 
    {
        int _ = 0;
        return UnpackWireBytes(__wireBytes, ref _, __wireBytes.Length);
    }

    // Required by IBAWireStructMarshalingClass
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) 
    {
        int __oldIndex = __index;
        int structSize = 0;
        bool retVal = (__index + 4 <= __indexLimit);
        if (retVal)
        {
            structSize = (__wireBytes[__index++] << 24) | (__wireBytes[__index++] << 16) | (__wireBytes[__index++] << 8) | __wireBytes[__index++];
      
            // Same header rules as the other structs: self-counting, over 4, and inside the
            // caller's limit.
            if (structSize > 4 && (__oldIndex + structSize) <= __indexLimit)
            {
                __indexLimit = (__oldIndex + structSize);
      
                // The index is oldIndex + 4 here and the size is over 4, so this test is false on
                // entry and general is always attempted.
                if (__index == __indexLimit)
                {
                    retVal = true;
                }
                else if (!general.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                {
                    // A failing member fails the whole struct, and the index is then reset below.
                    retVal = false;
                }
                else if (__index == __indexLimit)
                {
                    // Ending exactly after any member is success, and the members after it keep
                    // their current values.
                    retVal = true;
                }
                else if (!vlan.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                {
                    retVal = false;
                }
                else if (__index == __indexLimit)
                {
                    retVal = true;
                }
                else if (!ethnet.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                {
                    retVal = false;
                }
                else if (__index == __indexLimit)
                {
                    retVal = true;
                }
                else if (!timeInfo.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                {
                    retVal = false;
                }
                else if (__index == __indexLimit)
                {
                    retVal = true;
                }
                else if (!tftpSrvInfo.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
    
        }
        // The index goes to the declared end on success and back to this struct's start on
        // failure.
        if (retVal) 
        { 
            // skip any trailing padding
            __index = __oldIndex + structSize;
      
        }
        else
        {
            __index = __oldIndex;
        }
        return (retVal);
    }

    // Required by IBAWireStructMarshalingClass
    public byte[] PackWireBytes() 
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    // Required by IBAWireStructMarshalingClass
    public void PackWireBytes(byte[] __destination, ref int __index) 
    {
        int __structSize = WireByteSize;
        PackWireBytes(__destination, ref __index, __structSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // The size header goes first, big-endian, followed by each member's own packed bytes.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
      
        // The members are written in the order the unpack chain expects. Each one writes its own
        // size header and advances __index.
        general.PackWireBytes(__destination, ref __index);
      
        vlan.PackWireBytes(__destination, ref __index);
      
        ethnet.PackWireBytes(__destination, ref __index);
      
        timeInfo.PackWireBytes(__destination, ref __index);
      
        tftpSrvInfo.PackWireBytes(__destination, ref __index);
      
    }

    // Required by IBAJasonClass
    /// <generated summary="Json parser for notification objList proto" />
    public JsonNode ToJson()
    {
        // Each member supplies its own JSON object under its field name.
        return new JsonObject {
            { "general", general.ToJson() },
            { "vlan", vlan.ToJson() },
            { "ethnet", ethnet.ToJson() },
            { "timeInfo", timeInfo.ToJson() },
            { "tftpSrvInfo", tftpSrvInfo.ToJson() }
        };
    }
    // Required by IBAJasonClass
    /// <generated summary="Get class from Json" />
    public void FromJson(JsonNode jvalue)
    {
        // Each member reads its node by key. A missing key passes a null node to that member's
        // FromJson.
        general.FromJson(jvalue["general"]);
        vlan.FromJson(jvalue["vlan"]);
        ethnet.FromJson(jvalue["ethnet"]);
        timeInfo.FromJson(jvalue["timeInfo"]);
        tftpSrvInfo.FromJson(jvalue["tftpSrvInfo"]);
    }
    /// <generated summary="Compare with another PerCardNetworkConfig" />
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        // A non-null argument of another type makes this cast throw.
        PerCardNetworkConfig __other = (PerCardNetworkConfig)__otherObj;
        // Every member must compare equal through its own ValueEquals. The first mismatch returns
        // false.
        if (!this.general.ValueEquals(__other.general))
            return false;
        if (!this.vlan.ValueEquals(__other.vlan))
            return false;
        if (!this.ethnet.ValueEquals(__other.ethnet))
            return false;
        if (!this.timeInfo.ValueEquals(__other.timeInfo))
            return false;
        if (!this.tftpSrvInfo.ValueEquals(__other.tftpSrvInfo))
            return false;
        return true;
    }

}
