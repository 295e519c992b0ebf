using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.DataTypes;

namespace Welvitec.CmdPipe.BOA2.HD1 {
  public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private bool configured;  // 0
    private uint modeTimeout;  // 1
    private uint blockInstanceId;  // 2
    private bool lineIsVoIP;  // 3
    private readonly List<AnnotatedCallState> callStates;  // 4
    private bool muted;  // 5
    private float level;  // 6
    private readonly SoftButtonSettings softButtons;  // 7
    private string callInNumber;  // 8
    private readonly List<bool> logicIndicators;  // 9

    public Configuration() {
      configured = false;
      modeTimeout = 0U;
      blockInstanceId = 0U;
      lineIsVoIP = false;
      this.callStates = new List<AnnotatedCallState>();
      muted = false;
      level = 0.0f;
      softButtons = new SoftButtonSettings();
      callInNumber = "";
      this.logicIndicators = new List<bool>();
    }

    public bool Configured {
      get {
        return configured;
      }
      set {
        configured = value;
      }
    }

    public uint ModeTimeout {
      get {
        return modeTimeout;
      }
      set {
        modeTimeout = value;
      }
    }

    public uint BlockInstanceId {
      get {
        return blockInstanceId;
      }
      set {
        blockInstanceId = value;
      }
    }

    public bool LineIsVoIP {
      get {
        return lineIsVoIP;
      }
      set {
        lineIsVoIP = value;
      }
    }

    public List<AnnotatedCallState> CallStates {
      get {
        return callStates;
      }
    }

    public bool Muted {
      get {
        return muted;
      }
      set {
        muted = value;
      }
    }

    public float Level {
      get {
        return level;
      }
      set {
        level = value;
      }
    }

    public SoftButtonSettings SoftButtons {
      get {
        return softButtons;
      }
    }

    public string CallInNumber {
      get {
        return callInNumber;
      }
      set {
        callInNumber = value;
      }
    }

    public List<bool> LogicIndicators {
      get {
        return logicIndicators;
      }
    }

    public int WireByteSize {
      get {
        return (28 + __MemberSizeHelper1(callStates) + softButtons.WireByteSize + (System.Text.Encoding.UTF8.GetBytes(callInNumber).Length + 5) + (4 + (this.logicIndicators.Count * 4)));
      }
    }

    public bool SizeIsConstant {
      get {
        return false;
      }
    }

    public Type ValueType() {
      return typeof(Configuration);
    }

    public object AsValue() {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
      int __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __ret = __currentIndex+4 <= __indexLimit;
      if(__ret) {
        __structSize = ((((int) __wireBytes[__currentIndex+0])<<24)+(((int) __wireBytes[__currentIndex+1])<<16)+(((int) __wireBytes[__currentIndex+2])<<8)+((int) __wireBytes[__currentIndex+3]));
        __currentIndex += 4;
        if((__structSize <= 4)||(__index+__structSize > __indexLimit)) {
          __ret = false;
        }
        else {
          __indexLimit = __index + __structSize;
          if(__currentIndex+4 > __indexLimit) {
            __ret = __currentIndex == __indexLimit;
          }
          else {
            configured = (((((__wireBytes[__currentIndex+0]) != 0)|((__wireBytes[__currentIndex+1]) != 0))|((__wireBytes[__currentIndex+2]) != 0))|((__wireBytes[__currentIndex+3]) != 0));
            __currentIndex += 4;
            if(__currentIndex+4 > __indexLimit) {
              __ret = __currentIndex == __indexLimit;
            }
            else {
              modeTimeout = ((((uint) __wireBytes[__currentIndex+0])<<24)+(((uint) __wireBytes[__currentIndex+1])<<16)+(((uint) __wireBytes[__currentIndex+2])<<8)+((uint) __wireBytes[__currentIndex+3]));
              __currentIndex += 4;
              if(__currentIndex+4 > __indexLimit) {
                __ret = __currentIndex == __indexLimit;
              }
              else {
                blockInstanceId = ((((uint) __wireBytes[__currentIndex+0])<<24)+(((uint) __wireBytes[__currentIndex+1])<<16)+(((uint) __wireBytes[__currentIndex+2])<<8)+((uint) __wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                if(__currentIndex+4 > __indexLimit) {
                  __ret = __currentIndex == __indexLimit;
                }
                else {
                  lineIsVoIP = (((((__wireBytes[__currentIndex+0]) != 0)|((__wireBytes[__currentIndex+1]) != 0))|((__wireBytes[__currentIndex+2]) != 0))|((__wireBytes[__currentIndex+3]) != 0));
                  __currentIndex += 4;
                  if(__currentIndex == __indexLimit) {
                    __ret = true;
                  }
                  else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, callStates)) {
                    __ret = false;
                  }
                  else if(__currentIndex+4 > __indexLimit) {
                    __ret = __currentIndex == __indexLimit;
                  }
                  else {
                    muted = (((((__wireBytes[__currentIndex+0]) != 0)|((__wireBytes[__currentIndex+1]) != 0))|((__wireBytes[__currentIndex+2]) != 0))|((__wireBytes[__currentIndex+3]) != 0));
                    __currentIndex += 4;
                    if(__currentIndex+4 > __indexLimit) {
                      __ret = __currentIndex == __indexLimit;
                    }
                    else {
                      byte[] __tempBytearray = new byte[4];
                      __tempBytearray[0] = __wireBytes[__currentIndex+3];
                      __tempBytearray[1] = __wireBytes[__currentIndex+2];
                      __tempBytearray[2] = __wireBytes[__currentIndex+1];
                      __tempBytearray[3] = __wireBytes[__currentIndex+0];
                      this.level = BitConverter.ToSingle(__tempBytearray, 0);
                      __currentIndex += 4;
                      if(__currentIndex == __indexLimit) {
                        __ret = true;
                      }
                      else if (!softButtons.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        __ret = false;
                      }
                      else if(__currentIndex+4 > __indexLimit) {
                        __ret = __currentIndex == __indexLimit;
                      }
                      else {
                        uint __caSize = ((((uint) __wireBytes[__currentIndex+0])<<24)+(((uint) __wireBytes[__currentIndex+1])<<16)+(((uint) __wireBytes[__currentIndex+2])<<8)+((uint) __wireBytes[__currentIndex+3]));
                        __currentIndex += 4;
                        if(__currentIndex+__caSize > __indexLimit) {
                          __ret = false;
                        }
                        else {
                          if(__caSize > 1)
                          {
                            this.callInNumber = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__caSize - 1);
                          }
                          else
                          {
                            this.callInNumber = "";
                          }
                          __currentIndex += (int)__caSize;
                          if(__currentIndex == __indexLimit) {
                            __ret = true;
                          }
                          else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicIndicators)) {
                            __ret = false;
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
      if(__ret) {
        __index += __structSize;
      }
      return __ret;
    }

    public byte[] PackWireBytes() {
      int structSize = WireByteSize;
      byte[] __wireBytes = new byte[structSize];
      int __index = 0;
      PackWireBytes(__wireBytes, ref __index, structSize);
      return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__structSize & 0xFF);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(configured != false ? 1 : 0);
      __destination[__index++] = (byte)((modeTimeout >> 24) & 0xFF);
      __destination[__index++] = (byte)((modeTimeout >> 16) & 0xFF);
      __destination[__index++] = (byte)((modeTimeout >> 8) & 0xFF);
      __destination[__index++] = (byte)(modeTimeout & 0xFF);
      __destination[__index++] = (byte)((blockInstanceId >> 24) & 0xFF);
      __destination[__index++] = (byte)((blockInstanceId >> 16) & 0xFF);
      __destination[__index++] = (byte)((blockInstanceId >> 8) & 0xFF);
      __destination[__index++] = (byte)(blockInstanceId & 0xFF);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(lineIsVoIP != false ? 1 : 0);
      __PackHelper1(callStates, __destination, ref __index);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(muted != false ? 1 : 0);
      var __floatData = BitConverter.GetBytes(level);
      __destination[__index++] = __floatData[3];
      __destination[__index++] = __floatData[2];
      __destination[__index++] = __floatData[1];
      __destination[__index++] = __floatData[0];
      softButtons.PackWireBytes(__destination, ref __index);
      var __tempStrData = System.Text.Encoding.UTF8.GetBytes(callInNumber);
      int __typOffSize = __tempStrData.Length + 1;
      __destination[__index++] = (byte)((__typOffSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__typOffSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__typOffSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__typOffSize & 0xFF);
      __tempStrData.CopyTo(__destination, __index);
      __index += __tempStrData.Length;
      __destination[__index++] = 0;
      __PackHelper2(logicIndicators, __destination, ref __index);
    }

    public JsonNode ToJson() {
      var __node = new JsonObject {
        { "configured", configured },
        { "modeTimeout", modeTimeout },
        { "blockInstanceId", blockInstanceId },
        { "lineIsVoIP", lineIsVoIP },
        { "callStates", __ToJsonHelper1(callStates) },
        { "muted", muted },
        { "level", level },
        { "softButtons", softButtons.ToJson() },
        { "callInNumber", callInNumber },
        { "logicIndicators", __ToJsonHelper2(logicIndicators) }
      };
      return __node;
    }

    public void FromJson(JsonNode jvalue) {
      this.configured = (bool)jvalue["configured"];
      this.modeTimeout = (uint)jvalue["modeTimeout"];
      this.blockInstanceId = (uint)jvalue["blockInstanceId"];
      this.lineIsVoIP = (bool)jvalue["lineIsVoIP"];
      __FromJsonHelper1(jvalue["callStates"], callStates);
      this.muted = (bool)jvalue["muted"];
      this.level = (float)jvalue["level"];
      softButtons.FromJson(jvalue["softButtons"]);
      this.callInNumber = (string)jvalue["callInNumber"];
      __FromJsonHelper2(jvalue["logicIndicators"], logicIndicators);
    }

    private JsonNode __ToJsonHelper1(List<AnnotatedCallState> __member) {
      var __jarr = new JsonArray();
      foreach (var __member2 in __member)
      {
        __jarr.Add(__member2.ToJson());
      }
      return __jarr;
    }

    private JsonNode __ToJsonHelper2(List<bool> __member) {
      var __jarr = new JsonArray();
      foreach (var __member2 in __member)
      {
        __jarr.Add(__member2);
      }
      return __jarr;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<AnnotatedCallState> __l)
    {
      foreach (JsonNode i in (JsonArray) jvalue)
      {
        var __member = new AnnotatedCallState();
        __member.FromJson(i);
        __l.Add(__member);
      }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<bool> __l)
    {
      foreach (JsonNode i in (JsonArray) jvalue)
      {
        __l.Add((bool)i);
      }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      Configuration __obj = (Configuration)__otherObj;
      if(configured != __obj.configured) {
        return false;
      }
      if(modeTimeout != __obj.modeTimeout) {
        return false;
      }
      if(blockInstanceId != __obj.blockInstanceId) {
        return false;
      }
      if(lineIsVoIP != __obj.lineIsVoIP) {
        return false;
      }
      if(!__CompareHelper1(callStates, __obj.callStates)) {
        return false;
      }
      if(muted != __obj.muted) {
        return false;
      }
      if(level != __obj.level) {
        return false;
      }
      if(!softButtons.ValueEquals(__obj.softButtons)) {
        return false;
      }
      if(callInNumber != __obj.callInNumber) {
        return false;
      }
      if(!__CompareHelper2(logicIndicators, __obj.logicIndicators)) {
        return false;
      }
      return true;
    }

    private int __MemberSizeHelper1(List<AnnotatedCallState> __member)
    {
      int __size = 4;
      foreach (var i in __member)
      {
        __size += i.WireByteSize;
      }
      return __size;
    }

    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AnnotatedCallState> __sequenceList)
    {
      if (__currentIndex + 4 > __indexLimit)
      {
        return false;
      }
  
      uint __sequenceSize = ((((uint) __wireBytes[__currentIndex+0])<<24)+(((uint) __wireBytes[__currentIndex+1])<<16)+(((uint) __wireBytes[__currentIndex+2])<<8)+((uint) __wireBytes[__currentIndex+3]));
      __currentIndex += 4;
      for (int __counter = 0; __counter < __sequenceSize; ++__counter)
      {
        var __member = new AnnotatedCallState();
        if (__currentIndex == __indexLimit)
        {
          return false;
        }
        if (!__member.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
        {
          return false;
        }
        __sequenceList.Add(__member);
      }
      return true;
    }

    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
    {
      if (__currentIndex + 4 > __indexLimit)
      {
        return false;
      }
  
      uint __sequenceSize = ((((uint) __wireBytes[__currentIndex+0])<<24)+(((uint) __wireBytes[__currentIndex+1])<<16)+(((uint) __wireBytes[__currentIndex+2])<<8)+((uint) __wireBytes[__currentIndex+3]));
      __currentIndex += 4;
      for (int __counter = 0; __counter < __sequenceSize; ++__counter)
      {
        if (__currentIndex + 4 > __indexLimit)
        {
          return false;
        }
        var __member = (((((__wireBytes[__currentIndex+0]) != 0)|((__wireBytes[__currentIndex+1]) != 0))|((__wireBytes[__currentIndex+2]) != 0))|((__wireBytes[__currentIndex+3]) != 0));
        __currentIndex += 4;
        __sequenceList.Add(__member);
      }
      return true;
    }

    private void __PackHelper1(List<AnnotatedCallState> __member, byte[] __destination, ref int __index)
    {
      int __memberSize = __member.Count;
      __destination[__index++] = (byte)((__memberSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__memberSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__memberSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__memberSize & 0xFF);
      foreach (var i in __member)
      {
        i.PackWireBytes(__destination, ref __index);
      }
    }

    private void __PackHelper2(List<bool> __member, byte[] __destination, ref int __index)
    {
      int __memberSize = __member.Count;
      __destination[__index++] = (byte)((__memberSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__memberSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__memberSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__memberSize & 0xFF);
      foreach (var i in __member)
      {
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(i != false ? 1 : 0);
      }
    }

    private bool __CompareHelper1(IEnumerable<AnnotatedCallState> __item1, IEnumerable<AnnotatedCallState> __item2)
    {
      using var __enumerator1 = __item1.GetEnumerator();
      using var __enumerator2 = __item2.GetEnumerator();
      while(__enumerator1.MoveNext()) {
        if(!__enumerator2.MoveNext()) {
          return false;
        }
        if(!__enumerator1.Current.ValueEquals(__enumerator2.Current)) {
          return false;
        }
      }
      return !__enumerator2.MoveNext();
    }

    private bool __CompareHelper2(IEnumerable<bool> __item1, IEnumerable<bool> __item2)
    {
      using var __enumerator1 = __item1.GetEnumerator();
      using var __enumerator2 = __item2.GetEnumerator();
      while(__enumerator1.MoveNext()) {
        if(!__enumerator2.MoveNext()) {
          return false;
        }
        if(__enumerator1.Current != __enumerator2.Current) {
          return false;
        }
      }
      return !__enumerator2.MoveNext();
    }
  }

  public sealed class DeviceParametersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private string stationId;  // 0
    public DeviceParametersType() {
      stationId = "";
    }

    public string StationId {
      get {
        return stationId;
      }
      set {
        stationId = value;
      }
    }

    public int WireByteSize {
      get {
        return (4 + (System.Text.Encoding.UTF8.GetBytes(stationId).Length + 5));
      }
    }

    public bool SizeIsConstant {
      get {
        return false;
      }
    }

    public Type ValueType() {
      return typeof(DeviceParametersType);
    }

    public object AsValue() {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
      int __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __ret = __currentIndex+4 <= __indexLimit;
      if(__ret) {
        __structSize = ((((int) __wireBytes[__currentIndex+0])<<24)+(((int) __wireBytes[__currentIndex+1])<<16)+(((int) __wireBytes[__currentIndex+2])<<8)+((int) __wireBytes[__currentIndex+3]));
        __currentIndex += 4;
        if((__structSize <= 4)||(__index+__structSize > __indexLimit)) {
          __ret = false;
        }
        else {
          __indexLimit = __index + __structSize;
          if(__currentIndex+4 > __indexLimit) {
            __ret = __currentIndex == __indexLimit;
          }
          else {
            uint __tempStrSize = ((((uint) __wireBytes[__currentIndex+0])<<24)+(((uint) __wireBytes[__currentIndex+1])<<16)+(((uint) __wireBytes[__currentIndex+2])<<8)+((uint) __wireBytes[__currentIndex+3]));
            __currentIndex += 4;
            if(__currentIndex+__tempStrSize > __indexLimit) {
              __ret = false;
            }
            else {
              if(__tempStrSize > 1)
              {
                this.stationId = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__tempStrSize - 1);
              }
              else
              {
                this.stationId = "";
              }
              __currentIndex += (int)__tempStrSize;
            }
          }
        }
      }
      if(__ret) {
        __index += __structSize;
      }
      return __ret;
    }

    public byte[] PackWireBytes() {
      int structSize = WireByteSize;
      byte[] __wireBytes = new byte[structSize];
      int __index = 0;
      PackWireBytes(__wireBytes, ref __index, structSize);
      return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__structSize & 0xFF);
      var __tempStrData = System.Text.Encoding.UTF8.GetBytes(stationId);
      int __typOffSize = __tempStrData.Length + 1;
      __destination[__index++] = (byte)((__typOffSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__typOffSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__typOffSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__typOffSize & 0xFF);
      __tempStrData.CopyTo(__destination, __index);
      __index += __tempStrData.Length;
      __destination[__index++] = 0;
    }

    public JsonNode ToJson() {
      var __node = new JsonObject {
        { "stationId", stationId }
      };
      return __node;
    }

    public void FromJson(JsonNode jvalue) {
      this.stationId = (string)jvalue["stationId"];
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      DeviceParametersType __obj = (DeviceParametersType)__otherObj;
      if(stationId != __obj.stationId) {
        return false;
      }
      return true;
    }
  }

  public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private readonly Welvitec.CmdPipe.BOA2.RemoteDevice.PersistentData commonData;  // 0
    private readonly Welvitec.CmdPipe.BOA2.HD1.DeviceParametersType deviceParameters;  // 1

    public PersistentData() {
      this.commonData = new Welvitec.CmdPipe.BOA2.RemoteDevice.PersistentData();
      this.deviceParameters = new Welvitec.CmdPipe.BOA2.HD1.DeviceParametersType();
    }

    public Welvitec.CmdPipe.BOA2.RemoteDevice.PersistentData CommonData {
      get {
        return commonData;
      }
    }

    public Welvitec.CmdPipe.BOA2.HD1.DeviceParametersType DeviceParameters {
      get {
        return deviceParameters;
      }
    }

    public int WireByteSize {
      get {
        return (4 + commonData.WireByteSize + deviceParameters.WireByteSize);
      }
    }

    public bool SizeIsConstant {
      get {
        return false;
      }
    }

    public Type ValueType() {
      return typeof(PersistentData);
    }

    public object AsValue() {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
      int __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __ret = __currentIndex+4 <= __indexLimit;
      if(__ret) {
        __structSize = ((((int) __wireBytes[__currentIndex+0])<<24)+(((int) __wireBytes[__currentIndex+1])<<16)+(((int) __wireBytes[__currentIndex+2])<<8)+((int) __wireBytes[__currentIndex+3]));
        __currentIndex += 4;
        if((__structSize <= 4)||(__index+__structSize > __indexLimit)) {
          __ret = false;
        }
        else {
          __indexLimit = __index + __structSize;
          if(__currentIndex == __indexLimit) {
            __ret = true;
          }
          else if (!commonData.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
            __ret = false;
          }
          else if(__currentIndex == __indexLimit) {
            __ret = true;
          }
          else if (!deviceParameters.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
            __ret = false;
          }
        }
      }
      if(__ret) {
        __index += __structSize;
      }
      return __ret;
    }

    public byte[] PackWireBytes() {
      int structSize = WireByteSize;
      byte[] __wireBytes = new byte[structSize];
      int __index = 0;
      PackWireBytes(__wireBytes, ref __index, structSize);
      return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__structSize & 0xFF);
      commonData.PackWireBytes(__destination, ref __index);
      deviceParameters.PackWireBytes(__destination, ref __index);
    }

    public JsonNode ToJson() {
      var __node = new JsonObject {
        { "commonData", commonData.ToJson() },
        { "deviceParameters", deviceParameters.ToJson() }
      };
      return __node;
    }

    public void FromJson(JsonNode jvalue) {
      commonData.FromJson(jvalue["commonData"]);
      deviceParameters.FromJson(jvalue["deviceParameters"]);
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      PersistentData __obj = (PersistentData)__otherObj;
      if(!commonData.ValueEquals(__obj.commonData)) {
        return false;
      }
      if(!deviceParameters.ValueEquals(__obj.deviceParameters)) {
        return false;
      }
      return true;
    }
  }

}
