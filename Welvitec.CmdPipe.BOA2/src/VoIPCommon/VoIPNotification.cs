/*
 * Holds a list of call-state records and converts it to and from a length-prefixed big-endian byte
 * layout and a JSON object. Packing writes a 4-byte total size, then a 4-byte record count, then
 * each record through its own PackWireBytes. Unpacking reads the same layout back and appends the
 * records to the existing list. WireByteSize supplies both the header value and the buffer length.
 * ValueEquals compares the two lists record by record, in order.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon {
  /// <summary>
  /// <para>
  /// This notification contains the current state of all the provided calls
  /// Only included calls are covered by this notification.
  /// If any call is represented in this list, the requestor should assume any previous
  /// VoIPNotification.CallStateInfo to have been replaced by this notification.
  /// </para>
  /// </summary>
  public sealed class VoIPNotification : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// The list is created once and is readonly, so unpacking and FromJson add to this same
    /// instance; a reused object keeps its earlier records.
    /// </summary>
    public VoIPNotification() {
      this.callStateInfo = new System.Collections.Generic.List<VoIPCallStateInfo>();
    }
    /// <summary>
    /// <para>
    /// Simple list of type VoIPCallStateInfo
    /// </para>
    /// </summary>
    public System.Collections.Generic.List<VoIPCallStateInfo> CallStateInfo {
      get {
        return callStateInfo;
      }
    }
    /// <summary>
    /// Counts the 4-byte size header, the list's 4-byte count and each record's own size; an empty
    /// list gives 4 + 4 = 8.
    /// </summary>
    public int WireByteSize {
      get {
        return 4 + __MemberSizeHelper1(callStateInfo);
      }
    }
    public bool SizeIsConstant {
      get {
        return false;
      }
    }
    public System.Type ValueType() {
      return typeof(VoIPNotification);
    }
    public object AsValue() {
      return this;
    }
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int current_index = __index;
      int __message_size = 0;
      bool rtn = true;
      if (current_index + 4 <= __indexLimit) {
        __message_size = (__wireBytes[current_index + 0] << 24) | (__wireBytes[current_index + 1] << 16) | (__wireBytes[current_index + 2] << 8) | (__wireBytes[current_index + 3]);
        current_index += 4;
        // A header with its top bit set becomes a negative int and fails the <= 4 test too, so
        // nothing is parsed.
        if ((__message_size <= 4) || (__index + __message_size > __indexLimit)) {
          rtn = false;
        }
      }
      else {
        rtn = false;
      }
      if (rtn) {
        // The narrowed limit is the bound handed to each record's parser, which keeps reads inside
        // this struct's declared end.
        __indexLimit = __index + __message_size;
        if (current_index == __indexLimit) {
          rtn = true;
        }
        else if (!__UnpackHelper1(__wireBytes, ref current_index, __indexLimit, this.callStateInfo)) {
          rtn = false;
        }
      }
      if (rtn) {
        // __index advances by the declared size, not by current_index, so unread bytes inside that
        // size are skipped; on failure __index stays put, but records already appended remain in
        // the list.
        __index += __message_size;
      }
      return rtn;
    }
    /// <summary>
    /// Allocates exactly WireByteSize bytes; an empty list packs as 00 00 00 08 00 00 00 00.
    /// </summary>
    public byte[] PackWireBytes() {
      int __size = this.WireByteSize;
      byte[] __destination = new byte[__size];
      int __index = 0;
      PackWireBytes(__destination, ref __index, __size);
      return __destination;
    }
    /// <summary>
    /// The caller must leave WireByteSize bytes free from __index, since an overrun throws
    /// IndexOutOfRangeException; __index ends just past this struct.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __PackHelper1(this.callStateInfo, __destination, ref __index);
    }
    public System.Text.Json.Nodes.JsonNode ToJson() {
      System.Text.Json.Nodes.JsonObject jo = new System.Text.Json.Nodes.JsonObject();
      jo.Add("callStateInfo", __ToJsonHelper1(this.callStateInfo));
      return jo;
    }
    /// <summary>
    /// The "callStateInfo" key must be present and hold an array.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      __FromJsonHelper1(jvalue["callStateInfo"], this.callStateInfo);
    }
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<VoIPCallStateInfo> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      foreach (var __i in __member) {
        __jArray.Add(__i.ToJson());
      }
      return __jArray;
    }
    void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<VoIPCallStateInfo> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __j in (System.Text.Json.Nodes.JsonArray)jvalue) {
        VoIPCallStateInfo __compositeObject = new VoIPCallStateInfo();
        __compositeObject.FromJson(__j);
        __l.Add(__compositeObject);
      }
    }
    /// <summary>
    /// An object of another type throws at the cast rather than returning false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      var o = (VoIPNotification)__otherObj;
      if (!__CompareHelper1(this.callStateInfo, o.callStateInfo)) {
        return false;
      }
      return true;
    }
    int __MemberSizeHelper1(System.Collections.Generic.List<VoIPCallStateInfo> __member) {
      int __size = 4;
      foreach (var __i in __member) {
        __size += __i.WireByteSize;
      }
      return __size;
    }
    /// <summary>
    /// A count of zero succeeds with nothing added; a count of 3 with bytes for only 2 records
    /// fails when the index reaches the limit before the third.
    /// </summary>
    bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<VoIPCallStateInfo> __sequenceList) {
      bool success = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint len = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        for (uint i = 0; i < len; i++) {
          VoIPCallStateInfo __compositeObj = new VoIPCallStateInfo();
          if (__currentIndex == __indexLimit) {
            return false;
          }
          if (!__compositeObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
            return false;
          }
          __sequenceList.Add(__compositeObj);
        }
        return success;
      }
      return false;
    }
    void __PackHelper1(System.Collections.Generic.List<VoIPCallStateInfo> __member, byte[] __destination, ref int __index) {
      int __size = __member.Count;
      __destination[__index++] = (byte)(__size >> 24);
      __destination[__index++] = (byte)(__size >> 16);
      __destination[__index++] = (byte)(__size >> 8);
      __destination[__index++] = (byte)(__size);
      foreach (var i in __member) {
        i.PackWireBytes(__destination, ref __index);
      }
    }
    /// <summary>
    /// The comparison depends on order and length: [a, b] against [a] fails inside the loop, and
    /// [a] against [a, b] fails at the final MoveNext. Two empty sequences compare equal.
    /// </summary>
    bool __CompareHelper1(System.Collections.Generic.IEnumerable<VoIPCallStateInfo> __item1, System.Collections.Generic.IEnumerable<VoIPCallStateInfo> __item2) {
      using (var i = __item1.GetEnumerator()) {
        using (var j = __item2.GetEnumerator()) {
          while (i.MoveNext()) {
            if (!j.MoveNext()) {
              return false;
            }
            if (!i.Current.ValueEquals(j.Current)) {
              return false;
            }
          }
          return (!j.MoveNext());
        }
      }
    }
    readonly System.Collections.Generic.List<VoIPCallStateInfo> callStateInfo;
  }
}
