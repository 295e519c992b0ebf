/*
 * Holds one amplifier model record (card type, power ratings, PWM and ADC scaling, shutdown
 * settings, plus three lists of tone controls, output mappings and bridge mappings) and moves it
 * between a big-endian byte format, JSON and value comparison. The wire form is a 4-byte total
 * size, then twelve 4-byte scalars, then each list as a 4-byte count followed by items that pack
 * and unpack themselves. WireByteSize drives both the buffer allocation in PackWireBytes and the
 * size header, so it must match what the pack steps write. Unpacking and FromJson write into the
 * existing fields and append to the existing lists.
 */
using Welvitec.CmdPipe.BOA2.InternalHWTypes;
using System;
using System.Collections.Generic;
using System.Text;
using Welvitec.CmdPipe.BOA2.Socket;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.TDAmpCardInterface {
  /// <summary>
  /// Lists item types that pack, unpack, convert to JSON and compare themselves, so this class only
  /// frames and counts them.
  /// </summary>
  public sealed class AmpModel :IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType cardType;
    public Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType CardType { get { return cardType; } set { cardType = value; } }
  
    private uint channelCount;
    public uint ChannelCount { get { return channelCount; } set { channelCount = value; } }

    private uint wattsPerChannel;
    public uint WattsPerChannel { get { return wattsPerChannel; } set { wattsPerChannel = value; } }

    private uint totalWatts;
    public uint TotalWatts { get { return totalWatts; } set { totalWatts = value; } }

    private uint pwmRate;
    public uint PwmRate { get { return pwmRate; } set { pwmRate = value; } }

    private uint powerSupplyVolts;
    public uint PowerSupplyVolts { get { return powerSupplyVolts; } set { powerSupplyVolts = value; } }

    private float maxPWMDutyFactor;
    public float MaxPWMDutyFactor { get { return maxPWMDutyFactor; } set { maxPWMDutyFactor = value; } }

    private float vrmsAt0dB;
    public float VrmsAt0dB { get { return vrmsAt0dB; } set { vrmsAt0dB = value; } }

    private float aDCCurrentFS;
    public float ADCCurrentFS { get { return aDCCurrentFS; } set { aDCCurrentFS = value; } }

    private float aDCVoltageFS;
    public float ADCVoltageFS { get { return aDCVoltageFS; } set { aDCVoltageFS = value; } }

    private uint shutdownIdleTimeSecs;
    public uint ShutdownIdleTimeSecs { get { return shutdownIdleTimeSecs; } set { shutdownIdleTimeSecs = value; } }

    private float shutdownSignalThreshold;
    public float ShutdownSignalThreshold { get { return shutdownSignalThreshold; } set { shutdownSignalThreshold = value; } }

    /// <summary>
    /// The three list fields are readonly and are created only in the constructor. The getters hand
    /// out the live lists, so callers edit them in place, and WireByteSize follows their current
    /// counts.
    /// </summary>
    private readonly List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl> toneControls;
    public List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl> ToneControls { get { return toneControls; } }

    private readonly List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> outputMappings;
    public List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> OutputMappings { get { return outputMappings; } }

    private readonly List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> bridgeMappings;
    public List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> BridgeMappings { get { return bridgeMappings; } }

    /// <summary>
    /// A new model holds INVALID_CARDTYPE, zero in every scalar and three empty lists. That state
    /// packs to 64 bytes.
    /// </summary>
    public AmpModel() {
      cardType = CardType.INVALID_CARDTYPE;
      channelCount = 0;
      wattsPerChannel = 0;
      totalWatts = 0;
      pwmRate = 0;
      powerSupplyVolts = 0;
      maxPWMDutyFactor = 0;
      vrmsAt0dB = 0;
      aDCCurrentFS = 0;
      aDCVoltageFS = 0;
      shutdownIdleTimeSecs = 0;
      shutdownSignalThreshold = 0;
      toneControls = new List<ToneControl>();
      outputMappings = new List<AmpOutputMapping>();
      bridgeMappings = new List<AmpOutputMapping>();
    }
    
    /// <summary>
    /// The 52 fixed bytes are the 4-byte size header plus twelve 4-byte members. Each list adds a
    /// 4-byte count plus a fixed size per item: 12 bytes for a tone control and 24 for a mapping.
    /// For example, one tone control and two output mappings give 52 + (4+12) + (4+48) + 4 = 124.
    /// </summary>
    public int WireByteSize { get {
        //start with the fixed members
        int __result = 52;

        //contribution for toneControls
        __result += 4 + toneControls.Count * 12;

        //contribution for outputMappings
        __result += 4 + outputMappings.Count * 24;

        //contribution for bridgeMappings
        __result += 4 + bridgeMappings.Count * 24;

        // This sum is also the value written into the size header, so any change to the pack
        // layout must change these constants too.
        return __result;
    } }
    
    /// <summary>
    /// False because the list counts change the byte size.
    /// </summary>
    public bool SizeIsConstant { get { return false; } }
    
    public Type ValueType() {
      return typeof(AmpModel);
    }
    
    /// <summary>
    /// Returns this same instance, not a copy.
    /// </summary>
    public object AsValue() {
      return this;
    }
    
    /// <summary>
    /// Treats the whole array as one struct that starts at offset 0. The index that is advanced on
    /// return is discarded.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
     int __index = 0;
     return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }
    
    /// <summary>
    /// On success __index moves past the declared struct size. On any false result __index is left
    /// alone, but members and list items read before the failure stay assigned.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
   int __currentIndex = __index;
   bool __result = true;
   int __structSize = 0;
   // At least the 4-byte size header must fit before the limit.
   if(__currentIndex + 4 > __indexLimit)
    return false;
   // The size is read big-endian and counts its own 4 header bytes.
   __structSize = (int)((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 | (uint)__wireBytes[__currentIndex+2] << 8 | (uint)__wireBytes[__currentIndex+3]);
   __currentIndex += 4;
   // A size of 4 or less, including a header above int.MaxValue that turns negative after the
   // cast, is rejected. So is a size that runs past the caller's limit.
   if(__structSize <= 4 || __index + __structSize > __indexLimit)
    return false;
   // All reads from here on are bounded by the end of this struct, not by the caller's buffer.
   __indexLimit = __index + __structSize;
   
   //All members
   //unpack member cardType
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is CustomEnum
   cardType = (Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType)((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 | (uint)__wireBytes[__currentIndex+2] << 8 | (uint)__wireBytes[__currentIndex+3]);
   __currentIndex += 4;
   
   //unpack member channelCount
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   channelCount = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
   __currentIndex += 4;
   
   //unpack member wattsPerChannel
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   wattsPerChannel = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
   __currentIndex += 4;
   
   //unpack member totalWatts
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   totalWatts = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
   __currentIndex += 4;
   
   //unpack member pwmRate
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   pwmRate = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
   __currentIndex += 4;
   
   //unpack member powerSupplyVolts
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   powerSupplyVolts = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
   __currentIndex += 4;
   
   //unpack member maxPWMDutyFactor
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   byte[] __swap0 = new byte[4];
   // The wire stores floats most significant byte first, and the bytes are reversed into swap
   // order before BitConverter reads them. This gives the intended value on a little-endian host.
   __swap0[0] = __wireBytes[__currentIndex + 3];
   __swap0[1] = __wireBytes[__currentIndex + 2];
   __swap0[2] = __wireBytes[__currentIndex + 1];
   __swap0[3] = __wireBytes[__currentIndex];
   // Same float handling as the other four float members, which use their own swap buffers.
   maxPWMDutyFactor = System.BitConverter.ToSingle(__swap0, 0);
   __currentIndex += 4;
   
   //unpack member vrmsAt0dB
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   byte[] __swap1 = new byte[4];
   __swap1[0] = __wireBytes[__currentIndex + 3];
   __swap1[1] = __wireBytes[__currentIndex + 2];
   __swap1[2] = __wireBytes[__currentIndex + 1];
   __swap1[3] = __wireBytes[__currentIndex];
   vrmsAt0dB = System.BitConverter.ToSingle(__swap1, 0);
   __currentIndex += 4;
   
   //unpack member aDCCurrentFS
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   byte[] __swap2 = new byte[4];
   __swap2[0] = __wireBytes[__currentIndex + 3];
   __swap2[1] = __wireBytes[__currentIndex + 2];
   __swap2[2] = __wireBytes[__currentIndex + 1];
   __swap2[3] = __wireBytes[__currentIndex];
   aDCCurrentFS = System.BitConverter.ToSingle(__swap2, 0);
   __currentIndex += 4;
   
   //unpack member aDCVoltageFS
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   byte[] __swap3 = new byte[4];
   __swap3[0] = __wireBytes[__currentIndex + 3];
   __swap3[1] = __wireBytes[__currentIndex + 2];
   __swap3[2] = __wireBytes[__currentIndex + 1];
   __swap3[3] = __wireBytes[__currentIndex];
   aDCVoltageFS = System.BitConverter.ToSingle(__swap3, 0);
   __currentIndex += 4;
   
   //unpack member shutdownIdleTimeSecs
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   shutdownIdleTimeSecs = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
   __currentIndex += 4;
   
   //unpack member shutdownSignalThreshold
   if(__currentIndex + 4 > __indexLimit)
    return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
   //member type is ValueType
   byte[] __swap4 = new byte[4];
   __swap4[0] = __wireBytes[__currentIndex + 3];
   __swap4[1] = __wireBytes[__currentIndex + 2];
   __swap4[2] = __wireBytes[__currentIndex + 1];
   __swap4[3] = __wireBytes[__currentIndex];
   shutdownSignalThreshold = System.BitConverter.ToSingle(__swap4, 0);
   __currentIndex += 4;
   
   
   //unpack member toneControls
   if(__currentIndex == __indexLimit)
    return __FinishUnpack(true, ref __index, __structSize);
   // Reaching the struct end before a list means the list is absent, which counts as success, and
   // any later lists are skipped as well. Once a list has started, its helper's failure fails the
   // whole unpack.
   if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, toneControls))
    return false;
   
   //unpack member outputMappings
   if(__currentIndex == __indexLimit)
    return __FinishUnpack(true, ref __index, __structSize);
   if(!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, outputMappings))
    return false;
   
   //unpack member bridgeMappings
   if(__currentIndex == __indexLimit)
    return __FinishUnpack(true, ref __index, __structSize);
   if(!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, bridgeMappings))
    return false;
   // The index jumps by the declared size, not to the cursor, so trailing bytes inside the struct
   // beyond the last list are skipped.
   __index = __index + __structSize;
   return __result;
    }

    /// <summary>
    /// Advances the caller's index past the whole struct only when the early exit landed exactly on
    /// the struct end.
    /// </summary>
    static bool __FinishUnpack(bool __ok, ref int __index, int __structSize) {
     if(__ok)
      __index = __index + __structSize;
     return __ok;
    }
    
    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills it from offset 0.
    /// </summary>
    public byte[] PackWireBytes() {
     int __structSize = WireByteSize;
     byte[] __result = new byte[__structSize];
     int __index = 0;
     PackWireBytes(__result, ref __index, __structSize);
     return __result;
    }
    
    /// <summary>
    /// The caller must provide at least WireByteSize bytes from __index. No bounds are checked, so
    /// a short array throws partway through.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
   PackWireBytes(__destination, ref __index, WireByteSize);
   }
    /// <summary>
    /// __structSize is only written into the header; the member and list bytes are written
    /// regardless of it, so it must equal WireByteSize for a reader to find the struct end.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    //struct size
    __destination[__index++] = (byte)((uint)__structSize >> 24);
    // Every integer is written big-endian, highest byte first, which mirrors the shifts in
    // UnpackWireBytes.
    __destination[__index++] = (byte)((uint)__structSize >> 16);
    __destination[__index++] = (byte)((uint)__structSize >> 8);
    __destination[__index++] = (byte)__structSize;
    
    
     // pack member cardType
    __destination[__index++] = (byte)((uint)cardType >> 24);
    __destination[__index++] = (byte)((uint)cardType >> 16);
    __destination[__index++] = (byte)((uint)cardType >> 8);
    __destination[__index++] = (byte)cardType;

     // pack member channelCount
    __destination[__index++] = (byte)((uint)channelCount >> 24);
    __destination[__index++] = (byte)((uint)channelCount >> 16);
    __destination[__index++] = (byte)((uint)channelCount >> 8);
    __destination[__index++] = (byte)channelCount;

     // pack member wattsPerChannel
    __destination[__index++] = (byte)((uint)wattsPerChannel >> 24);
    __destination[__index++] = (byte)((uint)wattsPerChannel >> 16);
    __destination[__index++] = (byte)((uint)wattsPerChannel >> 8);
    __destination[__index++] = (byte)wattsPerChannel;

     // pack member totalWatts
    __destination[__index++] = (byte)((uint)totalWatts >> 24);
    __destination[__index++] = (byte)((uint)totalWatts >> 16);
    __destination[__index++] = (byte)((uint)totalWatts >> 8);
    __destination[__index++] = (byte)totalWatts;

     // pack member pwmRate
    __destination[__index++] = (byte)((uint)pwmRate >> 24);
    __destination[__index++] = (byte)((uint)pwmRate >> 16);
    __destination[__index++] = (byte)((uint)pwmRate >> 8);
    __destination[__index++] = (byte)pwmRate;

     // pack member powerSupplyVolts
    __destination[__index++] = (byte)((uint)powerSupplyVolts >> 24);
    __destination[__index++] = (byte)((uint)powerSupplyVolts >> 16);
    __destination[__index++] = (byte)((uint)powerSupplyVolts >> 8);
    __destination[__index++] = (byte)powerSupplyVolts;

     // pack member maxPWMDutyFactor
    byte[] __swap0 = System.BitConverter.GetBytes(maxPWMDutyFactor);
    // GetBytes gives host-order bytes, and writing them from index 3 down produces the big-endian
    // order that the unpack reverses again.
    __destination[__index++] = __swap0[3]; ;
    __destination[__index++] = __swap0[2]; ;
    __destination[__index++] = __swap0[1]; ;
    __destination[__index++] = __swap0[0]; ;

     // pack member vrmsAt0dB
    byte[] __swap1 = System.BitConverter.GetBytes(vrmsAt0dB);
    __destination[__index++] = __swap1[3]; ;
    __destination[__index++] = __swap1[2]; ;
    __destination[__index++] = __swap1[1]; ;
    __destination[__index++] = __swap1[0]; ;

     // pack member aDCCurrentFS
    byte[] __swap2 = System.BitConverter.GetBytes(aDCCurrentFS);
    __destination[__index++] = __swap2[3]; ;
    __destination[__index++] = __swap2[2]; ;
    __destination[__index++] = __swap2[1]; ;
    __destination[__index++] = __swap2[0]; ;

     // pack member aDCVoltageFS
    byte[] __swap3 = System.BitConverter.GetBytes(aDCVoltageFS);
    __destination[__index++] = __swap3[3]; ;
    __destination[__index++] = __swap3[2]; ;
    __destination[__index++] = __swap3[1]; ;
    __destination[__index++] = __swap3[0]; ;

     // pack member shutdownIdleTimeSecs
    __destination[__index++] = (byte)((uint)shutdownIdleTimeSecs >> 24);
    __destination[__index++] = (byte)((uint)shutdownIdleTimeSecs >> 16);
    __destination[__index++] = (byte)((uint)shutdownIdleTimeSecs >> 8);
    __destination[__index++] = (byte)shutdownIdleTimeSecs;

     // pack member shutdownSignalThreshold
    byte[] __swap4 = System.BitConverter.GetBytes(shutdownSignalThreshold);
    __destination[__index++] = __swap4[3]; ;
    __destination[__index++] = __swap4[2]; ;
    __destination[__index++] = __swap4[1]; ;
    __destination[__index++] = __swap4[0]; ;
   // The lists go last in this fixed order, tone controls, output then bridge mappings, which is
   // the order UnpackWireBytes reads them.
   __PackHelper1(toneControls, __destination, ref __index);
   __PackHelper2(outputMappings, __destination, ref __index);
   __PackHelper3(bridgeMappings, __destination, ref __index);
    }

  //JsonMethods
  public JsonNode ToJson() {
  // cardType is written as its enum name string, and the lists become JSON arrays of each item's
  // own ToJson result.
  return new JsonObject {
      { "cardType", cardType.ToString() },
      { "channelCount", channelCount },
      { "wattsPerChannel", wattsPerChannel },
      { "totalWatts", totalWatts },
      { "pwmRate", pwmRate },
      { "powerSupplyVolts", powerSupplyVolts },
      { "maxPWMDutyFactor", maxPWMDutyFactor },
      { "vrmsAt0dB", vrmsAt0dB },
      { "aDCCurrentFS", aDCCurrentFS },
      { "aDCVoltageFS", aDCVoltageFS },
      { "shutdownIdleTimeSecs", shutdownIdleTimeSecs },
      { "shutdownSignalThreshold", shutdownSignalThreshold },
      { "toneControls", __ToJsonHelper1(toneControls) },
      { "outputMappings", __ToJsonHelper2(outputMappings) },
      { "bridgeMappings", __ToJsonHelper3(bridgeMappings) }
  };
  }
  
  /// <summary>
  /// Every key is read with no defaults. The list arrays are appended to the current lists, so a
  /// model that is not empty ends up with both the old and the new items.
  /// </summary>
  public void FromJson(JsonNode jvalue) {
  // Enum.Parse takes the name that ToJson writes, and it also accepts a numeric string. An unknown
  // name throws.
  cardType = (Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType), jvalue["cardType"].ToString());
  // The explicit JsonNode casts convert each value to the field's type and throw on a value that
  // does not fit that type.
  channelCount = (uint)jvalue["channelCount"];
  wattsPerChannel = (uint)jvalue["wattsPerChannel"];
  totalWatts = (uint)jvalue["totalWatts"];
  pwmRate = (uint)jvalue["pwmRate"];
  powerSupplyVolts = (uint)jvalue["powerSupplyVolts"];
  // The double cast is redundant; it is a single float conversion.
  maxPWMDutyFactor = (float)(float)jvalue["maxPWMDutyFactor"];
  vrmsAt0dB = (float)(float)jvalue["vrmsAt0dB"];
  aDCCurrentFS = (float)(float)jvalue["aDCCurrentFS"];
  aDCVoltageFS = (float)(float)jvalue["aDCVoltageFS"];
  shutdownIdleTimeSecs = (uint)jvalue["shutdownIdleTimeSecs"];
  shutdownSignalThreshold = (float)(float)jvalue["shutdownSignalThreshold"];
  // A missing list key gives null, and the foreach in the helper then fails on that null array.
  __FromJsonHelper1(jvalue["toneControls"], toneControls);
  __FromJsonHelper2(jvalue["outputMappings"], outputMappings);
  __FromJsonHelper3(jvalue["bridgeMappings"], bridgeMappings);
  }
  /// <summary>
  /// Builds one JSON array item by item. The three ToJson helpers are identical apart from the item
  /// type.
  /// </summary>
  JsonNode __ToJsonHelper1(IEnumerable<ToneControl> __member) {
  var __jsonArray = new JsonArray();
  foreach(var __v in __member)
   __jsonArray.Add(__v.ToJson());
  return __jsonArray;
  }
  
  JsonNode __ToJsonHelper2(IEnumerable<AmpOutputMapping> __member) {
  var __jsonArray = new JsonArray();
  foreach(var __v in __member)
   __jsonArray.Add(__v.ToJson());
  return __jsonArray;
  }
  
  JsonNode __ToJsonHelper3(IEnumerable<AmpOutputMapping> __member) {
  var __jsonArray = new JsonArray();
  foreach(var __v in __member)
   __jsonArray.Add(__v.ToJson());
  return __jsonArray;
  }
  /// <summary>
  /// Each array entry becomes a new item filled through its own FromJson and is added after the
  /// existing entries.
  /// </summary>
  void __FromJsonHelper1(JsonNode jvalue, List<ToneControl> __l) {
  foreach(var __v in (JsonArray)jvalue) {
   var __item = new Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl();
   __item.FromJson(__v);
   __l.Add(__item);
  }
  }
  
  void __FromJsonHelper2(JsonNode jvalue, List<AmpOutputMapping> __l) {
  foreach(var __v in (JsonArray)jvalue) {
   var __item = new Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping();
   __item.FromJson(__v);
   __l.Add(__item);
  }
  }
  
  void __FromJsonHelper3(JsonNode jvalue, List<AmpOutputMapping> __l) {
  foreach(var __v in (JsonArray)jvalue) {
   var __item = new Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping();
   __item.FromJson(__v);
   __l.Add(__item);
  }
  }
  /// <summary>
  /// A null argument gives false. Any non-null argument that is not an AmpModel makes the cast
  /// throw instead of returning false.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if (__otherObj == null)
     return false;
    // The scalars are compared with != in field order, so a NaN float makes a model unequal even
    // to itself.
    AmpModel __rhs = (AmpModel)__otherObj;
    //CompareValueType
    if (this.cardType != __rhs.cardType)
     return false;

    //CompareValueType
    if (this.channelCount != __rhs.channelCount)
     return false;

    //CompareValueType
    if (this.wattsPerChannel != __rhs.wattsPerChannel)
     return false;

    //CompareValueType
    if (this.totalWatts != __rhs.totalWatts)
     return false;

    //CompareValueType
    if (this.pwmRate != __rhs.pwmRate)
     return false;

    //CompareValueType
    if (this.powerSupplyVolts != __rhs.powerSupplyVolts)
     return false;

    //CompareValueType
    if (this.maxPWMDutyFactor != __rhs.maxPWMDutyFactor)
     return false;

    //CompareValueType
    if (this.vrmsAt0dB != __rhs.vrmsAt0dB)
     return false;

    //CompareValueType
    if (this.aDCCurrentFS != __rhs.aDCCurrentFS)
     return false;

    //CompareValueType
    if (this.aDCVoltageFS != __rhs.aDCVoltageFS)
     return false;

    //CompareValueType
    if (this.shutdownIdleTimeSecs != __rhs.shutdownIdleTimeSecs)
     return false;

    //CompareValueType
    if (this.shutdownSignalThreshold != __rhs.shutdownSignalThreshold)
     return false;

   // Lists are equal only with the same length and pairwise-equal items in the same order.
   if(!__CompareHelper1(this.toneControls, __rhs.toneControls))
    return false;
   if(!__CompareHelper2(this.outputMappings, __rhs.outputMappings))
    return false;
   if(!__CompareHelper3(this.bridgeMappings, __rhs.bridgeMappings))
    return false;
    return true;
    }
  
  /// <summary>
  /// Reads one list: a 4-byte big-endian count, then that many self-sized items. The three unpack
  /// helpers differ only in item type.
  /// </summary>
  bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl> __sequenceList) {
   bool __result = true;
    // A list that has started must have room for its count. Without it the helper returns false
    // rather than treating the list as absent.
    if(__currentIndex + 4 <= __indexLimit) {
     uint __count = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
     __currentIndex += 4;
    // The count is not checked against the bytes left. A large count is instead stopped by the
    // per-item end check or by a failing item unpack.
    for(int __i = 0; __i < __count; ++__i) {
    var __tempVar = new Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl();
     // An item cannot start at the struct end, so a count of 3 with only two items present fails
     // here.
     if(__currentIndex == __indexLimit)
      return false;
     // The item reads within this struct's limit and moves the shared cursor past itself.
     if(!__tempVar.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
      return false;
     __sequenceList.Add(__tempVar);
    }
     // Items added before a failure stay in the list.
     return __result;
    }
   // Reached only when fewer than 4 bytes remain for the count.
   return false;
  }
  
  bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __sequenceList) {
   bool __result = true;
    if(__currentIndex + 4 <= __indexLimit) {
     uint __count = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
     __currentIndex += 4;
    for(int __i = 0; __i < __count; ++__i) {
    var __tempVar = new Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping();
     if(__currentIndex == __indexLimit)
      return false;
     if(!__tempVar.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
      return false;
     __sequenceList.Add(__tempVar);
    }
     return __result;
    }
   return false;
  }
  
  bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __sequenceList) {
   bool __result = true;
    if(__currentIndex + 4 <= __indexLimit) {
     uint __count = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
     __currentIndex += 4;
    for(int __i = 0; __i < __count; ++__i) {
    var __tempVar = new Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping();
     if(__currentIndex == __indexLimit)
      return false;
     if(!__tempVar.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
      return false;
     __sequenceList.Add(__tempVar);
    }
     return __result;
    }
   return false;
  }
  
  /// <summary>
  /// Writes the count big-endian, then each item in list order. For example, two items write 00 00
  /// 00 02 before the items.
  /// </summary>
  void __PackHelper1(List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl> __member, byte[] __destination, ref int __index) {
    //start sequence
    int __countToPack = __member.Count;
    //try to replicate 32-bit packing
    __destination[__index++] = (byte)((uint)__countToPack >> 24);
    __destination[__index++] = (byte)((uint)__countToPack >> 16);
    __destination[__index++] = (byte)((uint)__countToPack >> 8);
    __destination[__index++] = (byte)(__countToPack);
    // Each item writes its own bytes at the shared index, which must match the per-item size
    // counted in WireByteSize.
    foreach(Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl __tempVar in __member) {
     __tempVar.PackWireBytes(__destination, ref __index);
    }
  }
  
  void __PackHelper2(List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __member, byte[] __destination, ref int __index) {
    //start sequence
    int __countToPack = __member.Count;
    //try to replicate 32-bit packing
    __destination[__index++] = (byte)((uint)__countToPack >> 24);
    __destination[__index++] = (byte)((uint)__countToPack >> 16);
    __destination[__index++] = (byte)((uint)__countToPack >> 8);
    __destination[__index++] = (byte)(__countToPack);
    foreach(Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping __tempVar in __member) {
     __tempVar.PackWireBytes(__destination, ref __index);
    }
  }
  
  void __PackHelper3(List<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __member, byte[] __destination, ref int __index) {
    //start sequence
    int __countToPack = __member.Count;
    //try to replicate 32-bit packing
    __destination[__index++] = (byte)((uint)__countToPack >> 24);
    __destination[__index++] = (byte)((uint)__countToPack >> 16);
    __destination[__index++] = (byte)((uint)__countToPack >> 8);
    __destination[__index++] = (byte)(__countToPack);
    foreach(Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping __tempVar in __member) {
     __tempVar.PackWireBytes(__destination, ref __index);
    }
  }
  /// <summary>
  /// Walks both sequences in step and stops at the first item that differs.
  /// </summary>
  bool __CompareHelper1(IEnumerable<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.ToneControl> __item2) {
   using (var __first = __item1.GetEnumerator())
    using (var __second = __item2.GetEnumerator())
    {
     // Running out of second items first means the second list is shorter.
     while (__first.MoveNext())
     {
      if (!__second.MoveNext())
       return false;
      if(!__first.Current.ValueEquals(__second.Current))
       return false;
     }
     // Items left over in the second list mean it is longer, so the lists are unequal.
     if (__second.MoveNext())
      return false;
    }
    return true;
  }
  
  bool __CompareHelper2(IEnumerable<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __item2) {
   using (var __first = __item1.GetEnumerator())
    using (var __second = __item2.GetEnumerator())
    {
     while (__first.MoveNext())
     {
      if (!__second.MoveNext())
       return false;
      if(!__first.Current.ValueEquals(__second.Current))
       return false;
     }
     if (__second.MoveNext())
      return false;
    }
    return true;
  }
  
  bool __CompareHelper3(IEnumerable<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.TDAmpCardInterface.AmpOutputMapping> __item2) {
   using (var __first = __item1.GetEnumerator())
    using (var __second = __item2.GetEnumerator())
    {
     while (__first.MoveNext())
     {
      if (!__second.MoveNext())
       return false;
      if(!__first.Current.ValueEquals(__second.Current))
       return false;
     }
     if (__second.MoveNext())
      return false;
    }
    return true;
  }
  }
  
}
