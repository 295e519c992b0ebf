/*
 * Describes the C metablock: its Configuration, built from a CommonConfiguration followed by a
 * ContractorConfiguration, and the attribute table that types k_config as that Configuration. Each
 * configuration class packs to and unpacks from the same big-endian layout. That layout is a
 * 4-byte size that counts itself, then each member's packed bytes in declaration order. Unpacking
 * reads members in that order, bounded by the size prefix, and stops with success wherever the
 * data ends between members; later members keep their current values. JSON conversion and
 * ValueEquals walk the same members, though the contractor part's JSON form leaves out its header.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.VolteraCommonMetablockInterface;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.VolteraCMetablockInterface;

 /// <summary>
 /// Top-level configuration. Its wire form is a size prefix, then the common part, then the
 /// contractor part, each carrying its own size prefix.
 /// </summary>
 public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Both parts are created once and never replaced. Unpacking and FromJson update them in place.
    /// </summary>
    private readonly CommonConfiguration commonConfig;
    private readonly ContractorConfiguration contractorConfig;
    ///<summary>Default constructor of Configuration.</summary>
    public Configuration()
    {
        commonConfig = new CommonConfiguration();
        contractorConfig = new ContractorConfiguration();
    }

    public CommonConfiguration CommonConfig { get { return commonConfig; } }

    public ContractorConfiguration ContractorConfig { get { return contractorConfig; } }

    public int WireByteSize
    {
        get
        {
            // The 64 is this struct's 4-byte prefix plus the fixed 60 bytes of
            // ContractorConfiguration; only the common part varies. Example: a common part with
            // both label lists empty is 20 bytes, giving 84.
            return 64 + commonConfig.WireByteSize;
        }
    }

    public bool SizeIsConstant => false;

    public System.Type ValueType()
    {
        return typeof(Configuration);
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

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        uint __structSize = 0;

        var result = (__currentIndex + 4 <= __indexLimit);
        if (result)
        {
            __structSize = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3] << 0);
            __currentIndex += 4;
            // A size of 4 or less, or a size past the caller's limit, fails before either part is
            // touched.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                result = false;
            }
            else
            {
                // Nested reads are bounded by this struct's end rather than by the caller's limit.
                __indexLimit = (int)(__index + __structSize);

                if (__currentIndex == __indexLimit)
                {
                    result = true;
                }
                else if (!commonConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    // Data that ends after the common part is accepted, and contractorConfig keeps
                    // its current values.
                    result = true;
                }
                else if (!contractorConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
            }
        }
        if (result)
        {
            // Advancing by the declared size skips any unread bytes inside the struct.
            __index += (int)__structSize;
        }
        return result;
    }

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        var __wireBytes = new byte[__structSize];
        var __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Writes the prefix and then each part in the order UnpackWireBytes reads them. The caller
        // must leave WireByteSize bytes free from __index.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
        commonConfig.PackWireBytes(__destination, ref __index);
        contractorConfig.PackWireBytes(__destination, ref __index);
    }



    /// <summary>
    /// Uses the keys "commonConfig" and "contractorConfig", each holding that part's own JSON
    /// object.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"commonConfig", commonConfig.ToJson()},
            {"contractorConfig", contractorConfig.ToJson()}
        };
    }

    public void FromJson(JsonNode jvalue)
    {

        commonConfig.FromJson(jvalue["commonConfig"]);
        contractorConfig.FromJson(jvalue["contractorConfig"]);
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {   if(__otherObj == null)
            return false;

        // The cast throws InvalidCastException when the other object is a different class.
        Configuration __temporaryObject = (Configuration)__otherObj;
        if (!commonConfig.ValueEquals(__temporaryObject.commonConfig))
        {
            return false;
        }
        if (!contractorConfig.ValueEquals(__temporaryObject.contractorConfig))
        {
            return false;
        }

        return true;
    }
}

 /// <summary>
 /// Fixed-size part of the configuration: a header and three BOA addresses, packed behind a 4-byte
 /// size prefix.
 /// </summary>
 public sealed class ContractorConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address levelBlockAddr;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address invertBlockAddr;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address meterBlockAddr;
    ///<summary>Default constructor of ContractorConfiguration.</summary>
    public ContractorConfiguration()
    {
        hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
        levelBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
        invertBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
        meterBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    }

    public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return hdr; } }

    public Welvitec.CmdPipe.BOA2.BOA.Address LevelBlockAddr { get { return levelBlockAddr; } }

    public Welvitec.CmdPipe.BOA2.BOA.Address InvertBlockAddr { get { return invertBlockAddr; } }

    public Welvitec.CmdPipe.BOA2.BOA.Address MeterBlockAddr { get { return meterBlockAddr; } }

    /// <summary>
    /// Constant 60 bytes, covering the 4-byte prefix, the header and the three addresses.
    /// Configuration.WireByteSize adds this same 60 into its constant 64.
    /// </summary>
    public int WireByteSize { get { return 60; } }

    public bool SizeIsConstant => true;

    public System.Type ValueType()
    {
        return typeof(ContractorConfiguration);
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

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        uint __structSize = 0;

        var result = (__currentIndex + 4 <= __indexLimit);
        if (result)
        {
            __structSize = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3] << 0);
            __currentIndex += 4;
            // Same prefix checks as Configuration: a bad size fails without changing any member.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                result = false;
            }
            else
            {
                // Nested reads stop at this struct's end.
                __indexLimit = (int)(__index + __structSize);

                if (__currentIndex == __indexLimit)
                {
                    result = true;
                }
                else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    // Each of these branches lets the data stop after a whole member. Members not
                    // yet reached keep their current values.
                    result = true;
                }
                else if (!levelBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    result = true;
                }
                else if (!invertBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    result = true;
                }
                else if (!meterBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
            }
        }
        if (result)
        {
            // Moves the caller's index by the declared size, skipping any unread bytes.
            __index += (int)__structSize;
        }
        return result;
    }

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        var __wireBytes = new byte[__structSize];
        var __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
        // The order here must match UnpackWireBytes: header, level, invert, meter.
        hdr.PackWireBytes(__destination, ref __index);
        levelBlockAddr.PackWireBytes(__destination, ref __index);
        invertBlockAddr.PackWireBytes(__destination, ref __index);
        meterBlockAddr.PackWireBytes(__destination, ref __index);
    }



    /// <summary>
    /// hdr is not part of the JSON form. FromJson therefore leaves it as it was, while ValueEquals
    /// still compares it.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"levelBlockAddr", levelBlockAddr.ToJson()},
            {"invertBlockAddr", invertBlockAddr.ToJson()},
            {"meterBlockAddr", meterBlockAddr.ToJson()}
        };
    }

    public void FromJson(JsonNode jvalue)
    {

        levelBlockAddr.FromJson(jvalue["levelBlockAddr"]);
        invertBlockAddr.FromJson(jvalue["invertBlockAddr"]);
        meterBlockAddr.FromJson(jvalue["meterBlockAddr"]);
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {   if(__otherObj == null)
            return false;

        // The cast throws InvalidCastException for a different class.
        ContractorConfiguration __temporaryObject = (ContractorConfiguration)__otherObj;
        if (!hdr.ValueEquals(__temporaryObject.hdr))
        {
            return false;
        }
        if (!levelBlockAddr.ValueEquals(__temporaryObject.levelBlockAddr))
        {
            return false;
        }
        if (!invertBlockAddr.ValueEquals(__temporaryObject.invertBlockAddr))
        {
            return false;
        }
        if (!meterBlockAddr.ValueEquals(__temporaryObject.meterBlockAddr))
        {
            return false;
        }

        return true;
    }
}
//--------------------------------------------------------------------------------------------
#region Metablock C
//BaseType: Block
public class VolteraCMetablockBlock : Block
{
    /// <summary>
    /// Type tag reported for every instance of this block.
    /// </summary>
    public override DSPBlockType BlockType { get; } = DSPBlockType.VOLTERA_C_METABLOCK;

    /// <summary>
    /// The table is keyed by the same id passed as the first AttributeInformation argument.
    /// k_config is typed as the Configuration class above, and k_numChannels as UInt32Attribute.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, AttributeInformation>  Attributes { get; } = new System.Collections.Generic.Dictionary<int, AttributeInformation>()
    {
        { 32768, new AttributeInformation(32768, "k_config",typeof(Configuration),0,true,true,true) },
        { 32769, new AttributeInformation(32769, "k_numChannels",typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute),0,true,false,false) },
    };

    /// <summary>
    /// No services are declared for this block.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get; } = new System.Collections.Generic.Dictionary<int, ServiceInformation>()
    {
    };
}
#endregion
//-------------------------------------------------------------------------------------------
