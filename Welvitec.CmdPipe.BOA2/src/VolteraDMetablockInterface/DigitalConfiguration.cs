/*
 * Holds a configuration record made of a header, several block addresses, two enum settings and
 * three lists. It converts the record to and from a length-prefixed big-endian byte encoding and a
 * JSON object. Packing writes a 4-byte total size, then each field in a fixed order. Unpacking
 * reads the same order and may stop after any field, leaving the rest at their constructor
 * defaults, then moves past the whole declared size. List entries are appended during both
 * unpacking and JSON reading. ValueEquals compares every field, including the header, which the
 * JSON form leaves out.
 */
using Welvitec.CmdPipe.BOA2.SharedTypes;
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using System.Collections.Generic;
namespace Welvitec.CmdPipe.BOA2.VolteraDMetablockInterface
{
/// <summary>
/// Wire order after the 4-byte size prefix is hdr, ampBlockAddr, inputRouterBlockAddr,
/// backUpAnalogInputs, powerProfile, postInputLevelBlockAddr, preOutputLevelBlockAddr,
/// thermalLimiterBlockAddrs, peakLimiterBlockAddrs, outputRouterBlockAddr, lowPowerSetting;
/// packing, unpacking and WireByteSize all depend on this order.
/// </summary>
public sealed class DigitalConfiguration : IBAWireStructMarshalingClass , IBAJsonClass , IBAObjectClass
{
    private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address ampBlockAddr;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address inputRouterBlockAddr;
    private readonly System.Collections.Generic.List<uint> backUpAnalogInputs;
    private Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType powerProfile;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address postInputLevelBlockAddr;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address preOutputLevelBlockAddr;
    /// <summary>
    /// Each entry here and in peakLimiterBlockAddrs counts as 16 bytes in WireByteSize.
    /// </summary>
    private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> thermalLimiterBlockAddrs;
    private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> peakLimiterBlockAddrs;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address outputRouterBlockAddr;
    private Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType lowPowerSetting;
    public DigitalConfiguration ()
    {
    this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
    this.ampBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    this.inputRouterBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    this.backUpAnalogInputs = new System.Collections.Generic.List<uint>();
    // These two enum defaults are what a parsed object keeps when the encoding ends before the
    // enum's position, as shorter encodings do.
    this.powerProfile = Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType.INVALID_POWERPROFILETYPE;
    this.postInputLevelBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    this.preOutputLevelBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    this.thermalLimiterBlockAddrs = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address>();
    this.peakLimiterBlockAddrs = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address>();
    this.outputRouterBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    this.lowPowerSetting = Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType.LOW_POWER_STANDBY;
    }
    public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr => this.hdr;
    public Welvitec.CmdPipe.BOA2.BOA.Address AmpBlockAddr => this.ampBlockAddr;
    public Welvitec.CmdPipe.BOA2.BOA.Address InputRouterBlockAddr => this.inputRouterBlockAddr;
    /// <summary>
    /// The getter hands out the List itself, so callers edit its contents directly; WireByteSize
    /// reads Count on every call and follows such edits.
    /// </summary>
    public System.Collections.Generic.List<uint> BackUpAnalogInputs => this.backUpAnalogInputs;
    public Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType PowerProfile {
        get => this.powerProfile;
        set => this.powerProfile = value ;
    }
    public Welvitec.CmdPipe.BOA2.BOA.Address PostInputLevelBlockAddr => this.postInputLevelBlockAddr;
    public Welvitec.CmdPipe.BOA2.BOA.Address PreOutputLevelBlockAddr => this.preOutputLevelBlockAddr;
    public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> ThermalLimiterBlockAddrs => this.thermalLimiterBlockAddrs;
    public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> PeakLimiterBlockAddrs => this.peakLimiterBlockAddrs;
    public Welvitec.CmdPipe.BOA2.BOA.Address OutputRouterBlockAddr => this.outputRouterBlockAddr;
    public Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType LowPowerSetting {
        get => this.lowPowerSetting;
        set => this.lowPowerSetting = value ;
    }

    /// <summary>
    /// Fixed part of 0x64 (100) bytes, plus a 4-byte count and the elements for each list. With two
    /// backup inputs, one thermal limiter and no peak limiters: 100 + (4 + 8) + (4 + 16) + (4 + 0)
    /// = 136.
    /// </summary>
    public int WireByteSize => (int)(
        0x64 +
        (4 + backUpAnalogInputs.Count*4) +
        (4 + thermalLimiterBlockAddrs.Count*16) +
        (4 + peakLimiterBlockAddrs.Count*16)
    );

    /// <summary>
    /// False because the three lists make the encoded length vary, so callers must ask WireByteSize
    /// each time.
    /// </summary>
    public bool SizeIsConstant => false;

    public System.Type ValueType()
    {
        return typeof(DigitalConfiguration);
    }

    /// <summary>
    /// Returns this same instance rather than a copy, so changes made through the result show up on
    /// this object.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Parses from offset 0 with the whole array as the limit; the advanced index is dropped, so
    /// any bytes after the struct go unreported.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Parses one struct starting at __index and never passes beyond __indexLimit itself. Fails
    /// when the size prefix is missing, is 4 or less (values with the top bit set read as negative
    /// and land here), or runs past __indexLimit, or when any field fails. On failure __index is
    /// unchanged, but values already stored are not rolled back. On success __index moves by the
    /// declared size, not by the bytes consumed, so bytes of fields this code does not read are
    /// skipped.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        // Stays false when fewer than 4 bytes remain for the size prefix.
        bool retval = __currentIndex + 4 <= __indexLimit;
        
        if (((__currentIndex + 4) <= __indexLimit)) 
        {
            // Big-endian: bytes 00 00 00 88 give 136. The count includes these 4 prefix bytes,
            // since the struct's end is computed from __index, not from __currentIndex.
            __structSize = (int)(((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex+1]) << 16 | ((int)__wireBytes[__currentIndex+2]) << 8 | ((int)__wireBytes[__currentIndex+3]));
            __currentIndex = __currentIndex + 4;
            
            // Check for invalid size
            if ((__structSize <= 4 || __index + __structSize > __indexLimit)) 
            {
                retval = false;
            }
            else 
            {
                // From here the limit is the struct's declared end, and nested parsers receive
                // that end as their limit rather than the caller's.
                __indexLimit = __index + __structSize;
                // protect against old wirebytes. new attributes are not present in old wirebytes.
                // they are filled with their default value
                if ((__currentIndex == __indexLimit)) 
                {
                    retval = true;
                }
                else 
                {
                    // Each later step follows the same pattern: parse one field in wire order,
                    // fail if it fails, and succeed as soon as the position reaches the struct's
                    // end, so fields missing from a shorter encoding keep their defaults.
                    if ((hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)) 
                    {
                        retval = false;
                    }
                    else 
                    {
                        if ((__currentIndex == __indexLimit)) 
                        {
                            retval = true;
                        }
                        else 
                        {
                            if ((ampBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)) 
                            {
                                retval = false;
                            }
                            else 
                            {
                                if ((__currentIndex == __indexLimit)) 
                                {
                                    retval = true;
                                }
                                else 
                                {
                                    if ((inputRouterBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)) 
                                    {
                                        retval = false;
                                    }
                                    else 
                                    {
                                        if ((__currentIndex == __indexLimit)) 
                                        {
                                            retval = true;
                                        }
                                        else 
                                        {
                                            // The list is appended to, not cleared, so unpacking
                                            // into an object that already holds entries keeps the
                                            // old ones in front.
                                            if (__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, backUpAnalogInputs) == false)
                                            {
                                                retval = false;
                                            }
                                            else 
                                            {
                                                // With fewer than 4 bytes left, success requires
                                                // that none are left; 1 to 3 stray bytes cannot form
                                                // an enum and fail the parse.
                                                if((__currentIndex + 4) > __indexLimit)
                                                {
                                                    retval = __currentIndex == __indexLimit;
                                                }
                                                else
                                                {
                                                    // Stored by a plain cast, so a number that matches
                                                    // no enum member is kept without error.
                                                    powerProfile = (Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType) (((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex+1]) << 16 | ((int)__wireBytes[__currentIndex+2]) << 8 | ((int)__wireBytes[__currentIndex+3]));
                                                    __currentIndex = __currentIndex + 4;
                                                    if ((__currentIndex == __indexLimit)) 
                                                    {
                                                        retval = true;
                                                    }
                                                    else 
                                                    {
                                                        if ((postInputLevelBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)) 
                                                        {
                                                            retval = false;
                                                        }
                                                        else 
                                                        {
                                                            if ((__currentIndex == __indexLimit)) 
                                                            {
                                                                retval = true;
                                                            }
                                                            else 
                                                            {
                                                                if ((preOutputLevelBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)) 
                                                                {
                                                                    retval = false;
                                                                }
                                                                else 
                                                                {
                                                                    if ((__currentIndex == __indexLimit)) 
                                                                    {
                                                                        retval = true;
                                                                    }
                                                                    else 
                                                                    {
                                                                        // An Address list that stops exactly at the struct's
                                                                        // end is accepted with however many entries it
                                                                        // holds.
                                                                        if (__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, thermalLimiterBlockAddrs) == false)
                                                                        {
                                                                            retval = false;
                                                                        }
                                                                        else 
                                                                        {
                                                                            if ((__currentIndex == __indexLimit)) 
                                                                            {
                                                                                retval = true;
                                                                            }
                                                                            else 
                                                                            {
                                                                                if (__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, peakLimiterBlockAddrs) == false)
                                                                                {
                                                                                    retval = false;
                                                                                }
                                                                                else 
                                                                                {
                                                                                    if ((__currentIndex == __indexLimit)) 
                                                                                    {
                                                                                        retval = true;
                                                                                    }
                                                                                    else 
                                                                                    {
                                                                                        if ((outputRouterBlockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)) 
                                                                                        {
                                                                                            retval = false;
                                                                                        }
                                                                                        else 
                                                                                        {
                                                                                            // Last known field, read like powerProfile; any
                                                                                            // further bytes within the declared size are not
                                                                                            // read and are passed over by the index update
                                                                                            // below.
                                                                                            if((__currentIndex + 4) > __indexLimit)
                                                                                            {
                                                                                                retval = __currentIndex == __indexLimit;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                lowPowerSetting = (Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType) (((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex+1]) << 16 | ((int)__wireBytes[__currentIndex+2]) << 8 | ((int)__wireBytes[__currentIndex+3]));
                                                                                                __currentIndex = __currentIndex + 4;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Only a successful parse moves the caller's index, and it uses the declared size so the
        // index lands on whatever follows this struct.
        if (retval)
        {
            __index = __index+__structSize;
        }
        return retval;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int destSize = this.WireByteSize;
        byte[] retval = new byte[destSize];
        int index = 0;
        PackWireBytes(retval, ref index, destSize);
        return retval;
    }

    /// <summary>
    /// Writes at __index and advances it; the caller must leave WireByteSize bytes of room, because
    /// a write past the array's end throws IndexOutOfRangeException.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The field order here must match the read order in UnpackWireBytes. The prefix is
    /// __structSize as passed, so WireByteSize has to equal what the fields below actually write,
    /// or readers will land in the wrong place after this struct.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Size prefix, most significant byte first; for 136 this writes 00 00 00 88.
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte)  __structSize;


        hdr.PackWireBytes(__destination, ref __index);

        ampBlockAddr.PackWireBytes(__destination, ref __index);

        inputRouterBlockAddr.PackWireBytes(__destination, ref __index);
        __PackHelper1(backUpAnalogInputs, __destination, ref __index);
        // The enum is written as its int value in 4 big-endian bytes, matching the cast in
        // UnpackWireBytes.
        __destination[__index++] = (byte)(((int)powerProfile) >> 24);
        __destination[__index++] = (byte)(((int)powerProfile) >> 16);
        __destination[__index++] = (byte)(((int)powerProfile) >> 8);
        __destination[__index++] = (byte) ((int)powerProfile);

        postInputLevelBlockAddr.PackWireBytes(__destination, ref __index);

        preOutputLevelBlockAddr.PackWireBytes(__destination, ref __index);
        // The two Address lists go in the same order UnpackWireBytes reads them: thermal limiters
        // first, then peak limiters.
        __PackHelper2(thermalLimiterBlockAddrs, __destination, ref __index);
        __PackHelper3(peakLimiterBlockAddrs, __destination, ref __index);

        outputRouterBlockAddr.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)(((int)lowPowerSetting) >> 24);
        __destination[__index++] = (byte)(((int)lowPowerSetting) >> 16);
        __destination[__index++] = (byte)(((int)lowPowerSetting) >> 8);
        __destination[__index++] = (byte) ((int)lowPowerSetting);
    }

    /// <summary>
    /// hdr is left out here, and FromJson does not read it, so a JSON round trip keeps whatever
    /// header the receiving object already has. Enums are written by name through ToString; a value
    /// with no named member comes out as its number.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            {"ampBlockAddr", ampBlockAddr.ToJson()}
            ,{"inputRouterBlockAddr", inputRouterBlockAddr.ToJson()}
            ,{"backUpAnalogInputs", __ToJsonHelper1(backUpAnalogInputs)}
            ,{"powerProfile", powerProfile.ToString()}
            ,{"postInputLevelBlockAddr", postInputLevelBlockAddr.ToJson()}
            ,{"preOutputLevelBlockAddr", preOutputLevelBlockAddr.ToJson()}
            ,{"thermalLimiterBlockAddrs", __ToJsonHelper2(thermalLimiterBlockAddrs)}
            ,{"peakLimiterBlockAddrs", __ToJsonHelper3(peakLimiterBlockAddrs)}
            ,{"outputRouterBlockAddr", outputRouterBlockAddr.ToJson()}
            ,{"lowPowerSetting", lowPowerSetting.ToString()}
            };
    }

    /// <summary>
    /// Reads the keys that ToJson writes. The two enum keys and the three list keys must be
    /// present: a missing key gives null, and the ToString call or the array loop then throws.
    /// Lists are appended to rather than replaced, so reading into a used object keeps its old
    /// entries.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        ampBlockAddr.FromJson(jvalue["ampBlockAddr"]);
        inputRouterBlockAddr.FromJson(jvalue["inputRouterBlockAddr"]);
        __FromJsonHelper1(jvalue["backUpAnalogInputs"], backUpAnalogInputs);
        // Enum.Parse accepts the names ToJson writes and also numeric strings; an unknown name
        // throws ArgumentException.
        powerProfile = ((Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType) Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType), jvalue["powerProfile"].ToString()));
        postInputLevelBlockAddr.FromJson(jvalue["postInputLevelBlockAddr"]);
        preOutputLevelBlockAddr.FromJson(jvalue["preOutputLevelBlockAddr"]);
        __FromJsonHelper2(jvalue["thermalLimiterBlockAddrs"], thermalLimiterBlockAddrs);
        __FromJsonHelper3(jvalue["peakLimiterBlockAddrs"], peakLimiterBlockAddrs);
        outputRouterBlockAddr.FromJson(jvalue["outputRouterBlockAddr"]);
        lowPowerSetting = ((Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType) Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType), jvalue["lowPowerSetting"].ToString()));
    }

    /// <summary>
    /// Writes each uint as a JSON number, keeping list order.
    /// </summary>
    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<uint> __member)
    {
        var __node = new JsonArray();
        foreach (uint __item in __member)
        {
            __node.Add(__item);
        }
        return __node;
    }
    /// <summary>
    /// Helpers 2 and 3 are identical; each Address becomes its own JSON value from Address.ToJson,
    /// in list order.
    /// </summary>
    private JsonNode __ToJsonHelper2(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __member)
    {
        var __node = new JsonArray();
        foreach (Welvitec.CmdPipe.BOA2.BOA.Address __item in __member)
        {
            __node.Add(__item.ToJson());
        }
        return __node;
    }
    private JsonNode __ToJsonHelper3(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __member)
    {
        var __node = new JsonArray();
        foreach (Welvitec.CmdPipe.BOA2.BOA.Address __item in __member)
        {
            __node.Add(__item.ToJson());
        }
        return __node;
    }
    /// <summary>
    /// Expects a JSON array; an object or a plain value makes the cast throw InvalidCastException.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<uint> __l)
    {
        foreach (JsonNode __item in (JsonArray)jvalue)
        {
            __l.Add(
                (uint)__item);
        }
    }
    /// <summary>
    /// Builds a new Address per item, fills it through its own FromJson, then appends it; helper 3
    /// does the same.
    /// </summary>
    private void __FromJsonHelper2(JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __l)
    {
        foreach (JsonNode __item in (JsonArray)jvalue)
        {
            var objectRef = new Welvitec.CmdPipe.BOA2.BOA.Address();
            objectRef.FromJson(__item);
            __l.Add(objectRef);
        }
    }
    private void __FromJsonHelper3(JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __l)
    {
        foreach (JsonNode __item in (JsonArray)jvalue)
        {
            var objectRef = new Welvitec.CmdPipe.BOA2.BOA.Address();
            objectRef.FromJson(__item);
            __l.Add(objectRef);
        }
    }
    /// <summary>
    /// Compares every field, the header included, and stops at the first difference; list
    /// comparison depends on order. A non-null argument of another type makes the cast throw
    /// InvalidCastException instead of returning false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        else
        {
            DigitalConfiguration __compare = (DigitalConfiguration) __otherObj;
            if (hdr.ValueEquals(__compare.hdr) == false)
            {
                return false;
            }
            if (ampBlockAddr.ValueEquals(__compare.ampBlockAddr) == false)
            {
                return false;
            }
            if (inputRouterBlockAddr.ValueEquals(__compare.inputRouterBlockAddr) == false)
            {
                return false;
            }
            if (__CompareHelper1(backUpAnalogInputs, __compare.backUpAnalogInputs) == false)
            {
                return false;
            }
            if (powerProfile != __compare.powerProfile)
            {
                return false;
            }
            if (postInputLevelBlockAddr.ValueEquals(__compare.postInputLevelBlockAddr) == false)
            {
                return false;
            }
            if (preOutputLevelBlockAddr.ValueEquals(__compare.preOutputLevelBlockAddr) == false)
            {
                return false;
            }
            if (__CompareHelper2(thermalLimiterBlockAddrs, __compare.thermalLimiterBlockAddrs) == false)
            {
                return false;
            }
            if (__CompareHelper3(peakLimiterBlockAddrs, __compare.peakLimiterBlockAddrs) == false)
            {
                return false;
            }
            if (outputRouterBlockAddr.ValueEquals(__compare.outputRouterBlockAddr) == false)
            {
                return false;
            }
            if (lowPowerSetting != __compare.lowPowerSetting)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Reads a 4-byte big-endian count, then up to that many 4-byte values. The count is not
    /// checked against the bytes left; the end check in the loop bounds the reads. Example: a count
    /// of 3 with 8 bytes left before the limit adds two values and returns true. Fails only when
    /// the count itself cannot be read or a value is cut short.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<uint> __sequenceList)
    {
        bool retval = true;
        
        if (((__currentIndex + 4) <= __indexLimit))
        {
            uint __sequenceSize = (uint)(((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex+1]) << 16 | ((uint)__wireBytes[__currentIndex+2]) << 8 | ((uint)__wireBytes[__currentIndex+3]));

            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                // Just treat any old wirebytes with missing extra bytes as if the new bytes are all there
                // but are just using their initial values. Break out of the loop if we're at the end of
                // this struct.
                if ((__currentIndex+4) > __indexLimit)
                {
                    // Ending exactly at the limit is accepted with fewer entries; 1 to 3 leftover
                    // bytes mean a cut value and fail.
                    retval = __currentIndex == __indexLimit;
                    break;
                }
                uint newValue = (uint)(((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex+1]) << 16 | ((uint)__wireBytes[__currentIndex+2]) << 8 | ((uint)__wireBytes[__currentIndex+3]));

                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(newValue);
            }
            return retval;
        }

        return false;
    }

    /// <summary>
    /// Same count-then-elements scheme for Address entries, but it succeeds early only when exactly
    /// at the limit. Any other shortfall is left to Address.UnpackWireBytes, whose failure fails
    /// the whole list. A failed element is not added, and the elements before it stay in the list.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __sequenceList)
    {
        bool retval = true;
        
        if (((__currentIndex + 4) <= __indexLimit))
        {
            uint __sequenceSize = (uint)(((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex+1]) << 16 | ((uint)__wireBytes[__currentIndex+2]) << 8 | ((uint)__wireBytes[__currentIndex+3]));

            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                // Created before the end check, so when the loop breaks at the limit this instance
                // is simply dropped.
                var newValue = new Welvitec.CmdPipe.BOA2.BOA.Address();
                // Just treat any old wirebytes with missing extra bytes as if the new bytes are all there
                // but are just using their initial values. Break out of the loop if we're at the end of
                // this struct.
                if ((__currentIndex == __indexLimit))
                {
                    retval = true;
                    break;
                }
                else
                {
                    if (newValue.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        retval = false;
                        break;
                    }
                }
                __sequenceList.Add(newValue);
            }
            return retval;
        }

        return false;
    }

    /// <summary>
    /// Same as __UnpackHelper2, used for peakLimiterBlockAddrs.
    /// </summary>
    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __sequenceList)
    {
        bool retval = true;
        
        if (((__currentIndex + 4) <= __indexLimit))
        {
            uint __sequenceSize = (uint)(((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex+1]) << 16 | ((uint)__wireBytes[__currentIndex+2]) << 8 | ((uint)__wireBytes[__currentIndex+3]));

            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                var newValue = new Welvitec.CmdPipe.BOA2.BOA.Address();
                // Just treat any old wirebytes with missing extra bytes as if the new bytes are all there
                // but are just using their initial values. Break out of the loop if we're at the end of
                // this struct.
                if ((__currentIndex == __indexLimit))
                {
                    retval = true;
                    break;
                }
                else
                {
                    if (newValue.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        retval = false;
                        break;
                    }
                }
                __sequenceList.Add(newValue);
            }
            return retval;
        }

        return false;
    }

    /// <summary>
    /// Writes the count as 4 big-endian bytes, then each value the same way. Entries 1 and 2 give
    /// 00 00 00 02 00 00 00 01 00 00 00 02, the 12 bytes that WireByteSize counts as 4 + 2*4.
    /// </summary>
    private void __PackHelper1(System.Collections.Generic.List<uint> __member, byte[] __destination, ref int __index)
    {
        int __sequenceSize = __member.Count;
        __destination[__index++] = (byte) (__sequenceSize >> 24);
        __destination[__index++] = (byte) (__sequenceSize >> 16);
        __destination[__index++] = (byte) (__sequenceSize >> 8);
        __destination[__index++] = (byte) __sequenceSize;
        foreach (uint __item in __member)
        {
            __destination[__index++] = (byte)(__item >> 24);
            __destination[__index++] = (byte)(__item >> 16);
            __destination[__index++] = (byte)(__item >> 8);
            __destination[__index++] = (byte)__item;
        }
    }

    /// <summary>
    /// Writes the count, then each Address's own encoding; WireByteSize counts 16 bytes per
    /// Address, so the two must agree.
    /// </summary>
    private void __PackHelper2(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __member, byte[] __destination, ref int __index)
    {
        int __sequenceSize = __member.Count;
        __destination[__index++] = (byte) (__sequenceSize >> 24);
        __destination[__index++] = (byte) (__sequenceSize >> 16);
        __destination[__index++] = (byte) (__sequenceSize >> 8);
        __destination[__index++] = (byte) __sequenceSize;
        foreach (Welvitec.CmdPipe.BOA2.BOA.Address __item in __member)
        {
            __item.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Same as __PackHelper2, used for peakLimiterBlockAddrs.
    /// </summary>
    private void __PackHelper3(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BOA.Address> __member, byte[] __destination, ref int __index)
    {
        int __sequenceSize = __member.Count;
        __destination[__index++] = (byte) (__sequenceSize >> 24);
        __destination[__index++] = (byte) (__sequenceSize >> 16);
        __destination[__index++] = (byte) (__sequenceSize >> 8);
        __destination[__index++] = (byte) __sequenceSize;
        foreach (Welvitec.CmdPipe.BOA2.BOA.Address __item in __member)
        {
            __item.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Walks both sequences in step and returns false at the first unequal pair or when the second
    /// runs out first. The final MoveNext makes extra items in the second fail too. [1,2] against
    /// [1,2,3] ends the loop, then finds 3 and returns false; two empty lists are equal.
    /// </summary>
    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<uint> __item1, System.Collections.Generic.IEnumerable<uint> __item2)
    {
        using (var __seq1Enumerator = __item1.GetEnumerator())
        using (var __seq2Enumerator = __item2.GetEnumerator())
        {
            while (__seq1Enumerator.MoveNext())
            {
                if (! __seq2Enumerator.MoveNext())
                {
                    return false;
                }
                if (__seq1Enumerator.Current != __seq2Enumerator.Current)
                {
                    return false;
                }
            }
            return ! __seq2Enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Same walk, comparing Address elements with ValueEquals.
    /// </summary>
    private bool __CompareHelper2(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.BOA.Address> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.BOA.Address> __item2)
    {
        using (var __seq1Enumerator = __item1.GetEnumerator())
        using (var __seq2Enumerator = __item2.GetEnumerator())
        {
            while (__seq1Enumerator.MoveNext())
            {
                if (! __seq2Enumerator.MoveNext())
                {
                    return false;
                }
                if (! __seq1Enumerator.Current.ValueEquals(__seq2Enumerator.Current))
                {
                    return false;
                }
            }
            return ! __seq2Enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Same as __CompareHelper2, used for peakLimiterBlockAddrs.
    /// </summary>
    private bool __CompareHelper3(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.BOA.Address> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.BOA.Address> __item2)
    {
        using (var __seq1Enumerator = __item1.GetEnumerator())
        using (var __seq2Enumerator = __item2.GetEnumerator())
        {
            while (__seq1Enumerator.MoveNext())
            {
                if (! __seq2Enumerator.MoveNext())
                {
                    return false;
                }
                if (! __seq1Enumerator.Current.ValueEquals(__seq2Enumerator.Current))
                {
                    return false;
                }
            }
            return ! __seq2Enumerator.MoveNext();
        }
    }
}
}
