/*
 * Holds the full per-channel attribute set as eleven sub-objects. It converts that set to and from
 * a length-prefixed big-endian wire form and a JSON object, and compares two sets by value. Each
 * operation delegates to the members in one fixed order: dialPlan, toneData, callData, vadData,
 * codecData, tcpInfo, rtpData, nat, keywords, sipInfo, qoS. The constructor creates every member
 * and the fields are readonly, so unpacking and FromJson fill in the existing members instead of
 * assigning the fields. The wire form is a 4-byte size prefix followed by each member's own
 * encoding.
 */
using System;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2; 
using Welvitec.CmdPipe.BOA2.IOB; 
using Welvitec.CmdPipe.BOA2.DSP; 
using Welvitec.CmdPipe.BOA2.VoIPCommon; 
using Welvitec.CmdPipe.v3.CU; 
using Welvitec.CmdPipe.v3.LM; 
using Welvitec.CmdPipe.v3.DSP; 
using Welvitec.CmdPipe.v3.Native; 

#nullable disable

namespace Welvitec.CmdPipe.BOA2.VoIPCommon;

public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Every member must exist before any other method runs, because packing, unpacking, JSON
    /// conversion and comparison all call into the members without null checks.
    /// </summary>
    public PerChannelAttrs()
    {
        this.dialPlan = new PerChannelDialPlan();
        this.toneData = new PerChannelToneData();
        this.callData = new PerChannelCallData();
        this.vadData =  new PerChannelVadData();
        this.codecData = new PerChannelCodecData();
        this.tcpInfo = new PerChannelTCPInfo();
        this.rtpData = new PerChannelRTPData();
        this.nat = new PerChannelNAT();
        this.keywords = new PerChannelSipsKeywords();
        this.sipInfo = new PerChannelSIPInfo();
        this.qoS = new PerChannelQoS();
    }

    public PerChannelDialPlan DialPlan
    { 
         get { return this.dialPlan; }
    }
    private readonly PerChannelDialPlan dialPlan;
    public PerChannelToneData ToneData
    { 
         get { return this.toneData; }
    }
    private readonly PerChannelToneData toneData;
    public PerChannelCallData CallData
    { 
         get { return this.callData; }
    }
    private readonly PerChannelCallData callData;
    public PerChannelVadData VadData
    { 
         get { return this.vadData; }
    }
    private readonly PerChannelVadData vadData;
    public PerChannelCodecData CodecData
    { 
         get { return this.codecData; }
    }
    private readonly PerChannelCodecData codecData;
    public PerChannelTCPInfo TcpInfo
    { 
         get { return this.tcpInfo; }
    }
    private readonly PerChannelTCPInfo tcpInfo;
    public PerChannelRTPData RtpData
    { 
         get { return this.rtpData; }
    }
    private readonly PerChannelRTPData rtpData;
    public PerChannelNAT Nat
    { 
         get { return this.nat; }
    }
    private readonly PerChannelNAT nat;
    public PerChannelSipsKeywords Keywords
    { 
         get { return this.keywords; }
    }
    private readonly PerChannelSipsKeywords keywords;
    public PerChannelSIPInfo SipInfo
    { 
         get { return this.sipInfo; }
    }
    private readonly PerChannelSIPInfo sipInfo;
    public PerChannelQoS QoS
    { 
         get { return this.qoS; }
    }
    private readonly PerChannelQoS qoS;

    //IBAWireStructMarshalingClass

    public int WireByteSize { get { return 172 + this.dialPlan.WireByteSize + this.codecData.WireByteSize + this.nat.WireByteSize + this.keywords.WireByteSize + this.sipInfo.WireByteSize + this.qoS.WireByteSize; } }

    /// <summary>
    /// Reports false because WireByteSize above adds the current sizes of six members to 172 each
    /// time it is read. The 172 must equal the 4-byte prefix plus the wire sizes of toneData,
    /// callData, vadData, tcpInfo and rtpData, of which callData's is 48. Otherwise the buffer
    /// PackWireBytes() allocates will not match what it writes.
    /// </summary>
    public bool SizeIsConstant { get { return false; } }

    public Type ValueType()
    {
        return typeof(PerChannelAttrs);
    }

    /// <summary>
    /// Returns the object itself, so changes made through the result change this instance.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Unpacks from offset 0 with the whole array as the limit and discards the advanced index, so
    /// any bytes after the struct are neither read nor reported.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __dummyIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __dummyIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Reads a 4-byte big-endian size that counts the prefix itself, then clamps the limit to the
    /// struct's end and lets each member unpack within that bound. On success __index moves past
    /// the whole declared struct, not just past the bytes the members consumed, so an extra tail
    /// inside a larger struct is skipped. On failure __index is left unchanged, but members that
    /// were already unpacked keep their new contents.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __savedIndex = __index;
        int __structSize = 0;
        bool __retFlag = __savedIndex + 4 <= __indexLimit;

        // Fewer than four bytes left for the prefix leaves __retFlag false and __structSize zero.
        // The call fails without moving __index.
        if (__savedIndex + 4 <= __indexLimit)
        {
            // A first byte of 0x80 or above makes this shifted value negative. The size check
            // below rejects that, along with any size of 4 or less.
            __structSize = (((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
            __savedIndex += 4;
            // The struct must also fit inside the caller's limit. For example, index 10, limit 100
            // and size 96 fails because 10 + 96 exceeds 100.
            if (__structSize <= 4  ||  __index + __structSize > __indexLimit)
            {
                __retFlag = false;
            }
            else
            {
                // From here on, members can read only up to the declared struct end, even when the
                // caller's buffer continues past it.
                __indexLimit = __index + __structSize;
                if (__savedIndex == __indexLimit)
                {
                    __retFlag = true; // all of the members got onto default values - having a length is important though
                }
                else
                {
                    // After each member, landing exactly on the struct end stops with success, and
                    // the members not yet reached keep their current values. For example, a struct
                    // that ends right after callData leaves vadData through qoS untouched. A
                    // member that fails ends the chain with false.
                    if (! this.dialPlan.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.toneData.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.callData.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.vadData.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.codecData.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.tcpInfo.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.rtpData.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.nat.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.keywords.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.sipInfo.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                    else if (__savedIndex == __indexLimit)
                        __retFlag = true;
                    else if (((! this.qoS.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))))
                        __retFlag = false;
                }
            }
        }
        if (__retFlag)
        {
            __index = __index + __structSize;
        }

        return __retFlag;
    }

    /// <summary>
    /// Reads WireByteSize once and uses that value for both the array length and the size prefix,
    /// so the members' packed lengths must add up to it for the array to be filled exactly.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __totalSize = WireByteSize;
        byte[] __destination = new byte[__totalSize];
        int __dummyIndex = 0;
        PackWireBytes(__destination, ref __dummyIndex, __totalSize);

        return(__destination);
    }

    /// <summary>
    /// The caller must leave room for WireByteSize bytes starting at __index. Nothing is checked,
    /// so a short array throws IndexOutOfRangeException partway through, after some bytes are
    /// already written. On return __index points just past the struct.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the prefix most significant byte first, then the members in exactly the order
    /// UnpackWireBytes reads them. Reordering either side breaks the round trip.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;        
        this.dialPlan.PackWireBytes(__destination, ref __index);
        this.toneData.PackWireBytes(__destination, ref __index);
        this.callData.PackWireBytes(__destination, ref __index);
        this.vadData.PackWireBytes(__destination, ref __index);
        this.codecData.PackWireBytes(__destination, ref __index);
        this.tcpInfo.PackWireBytes(__destination, ref __index);
        this.rtpData.PackWireBytes(__destination, ref __index);
        this.nat.PackWireBytes(__destination, ref __index);
        this.keywords.PackWireBytes(__destination, ref __index);
        this.sipInfo.PackWireBytes(__destination, ref __index);
        this.qoS.PackWireBytes(__destination, ref __index);
    }

    //IBAJsonClass

    public JsonNode ToJson()
    {
        // The keys are the same ones FromJson reads, and each value is the member's own JSON.
        return new JsonObject {
            { "dialPlan", this.dialPlan.ToJson() },
            { "toneData", this.toneData.ToJson() },
            { "callData", this.callData.ToJson() },
            { "vadData", this.vadData.ToJson() },
            { "codecData", this.codecData.ToJson() },
            { "tcpInfo", this.tcpInfo.ToJson() },
            { "rtpData", this.rtpData.ToJson() },
            { "nat", this.nat.ToJson() },
            { "keywords", this.keywords.ToJson() },
            { "sipInfo", this.sipInfo.ToJson() },
            { "qoS", this.qoS.ToJson() }
        };
    }

    /// <summary>
    /// jvalue must be a JSON object, and a missing key hands null to that member's FromJson.
    /// Members are filled in order, so an exception from one leaves the earlier members already
    /// updated.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.dialPlan.FromJson(jvalue["dialPlan"]);
        this.toneData.FromJson(jvalue["toneData"]);
        this.callData.FromJson(jvalue["callData"]);
        this.vadData.FromJson(jvalue["vadData"]);
        this.codecData.FromJson(jvalue["codecData"]);
        this.tcpInfo.FromJson(jvalue["tcpInfo"]);
        this.rtpData.FromJson(jvalue["rtpData"]);
        this.nat.FromJson(jvalue["nat"]);
        this.keywords.FromJson(jvalue["keywords"]);
        this.sipInfo.FromJson(jvalue["sipInfo"]);
        this.qoS.FromJson(jvalue["qoS"]);
    }


    //IBAObjectClass


    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        // A non-null object of any other type makes this cast throw InvalidCastException instead
        // of returning false.
        PerChannelAttrs other = (PerChannelAttrs)__otherObj;

        // Members are compared in wire order, and the method returns false at the first
        // difference.
        if (! this.dialPlan.ValueEquals(other.dialPlan))
        {
            return false;
        }
        if (! this.toneData.ValueEquals(other.toneData))
        {
            return false;
        }
        if (! this.callData.ValueEquals(other.callData))
        {
            return false;
        }
        if (! this.vadData.ValueEquals(other.vadData))
        {
            return false;
        }
        if (! this.codecData.ValueEquals(other.codecData))
        {
            return false;
        }
        if (! this.tcpInfo.ValueEquals(other.tcpInfo))
        {
            return false;
        }
        if (! this.rtpData.ValueEquals(other.rtpData))
        {
            return false;
        }
        if (! this.nat.ValueEquals(other.nat))
        {
            return false;
        }
        if (! this.keywords.ValueEquals(other.keywords))
        {
            return false;
        }
        if (! this.sipInfo.ValueEquals(other.sipInfo))
        {
            return false;
        }
        if (! this.qoS.ValueEquals(other.qoS))
        {
            return false;
        }

        return true;
    }

}
