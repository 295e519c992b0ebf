/*
 * Holds two lists of per-channel DiffServ entries, one for RTP and one for call control, and
 * converts them to and from a big-endian byte layout and a JSON object. The packed form is a
 * 4-byte total size, then the RTP list as a 4-byte count plus its entries, then the call-control
 * list in the same shape. Unpacking reads the lists in that order and appends to the existing
 * ones. WireByteSize supplies both the header value and the buffer length, and ValueEquals
 * compares both lists entry by entry, in order.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon {
  /// <summary>
  /// <para>
  /// This is the current DiffServ configuration of the device when setting this configuration,
  /// you must supply all channels configuration.
  /// </para>
  /// </summary>
  public sealed class VoIPQoSDiffServ : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Both lists are created once and are readonly; unpacking and FromJson append to them, so a
    /// reused object keeps its earlier entries.
    /// </summary>
    public VoIPQoSDiffServ() {
      this.channelRTPDiffServ = new System.Collections.Generic.List<PerChannelDiffServ>();
      this.channelCallControlDiffServ = new System.Collections.Generic.List<PerChannelDiffServ>();
    }
    /// <summary>
    /// <para>
    /// RTP data for the particular channel
    /// </para>
    /// </summary>
    public System.Collections.Generic.List<PerChannelDiffServ> ChannelRTPDiffServ {
      get {
        return channelRTPDiffServ;
      }
    }
    /// <summary>
    /// <para>
    /// Call Control data for the particular channel
    /// </para>
    /// </summary>
    public System.Collections.Generic.List<PerChannelDiffServ> ChannelCallControlDiffServ {
      get {
        return channelCallControlDiffServ;
      }
    }
    /// <summary>
    /// The formula counts every PerChannelDiffServ as exactly 8 packed bytes, so this header
    /// matches the bytes written only while each entry packs to 8. For example, 2 RTP and 3
    /// call-control entries give 4 + (4 + 16) + (4 + 24) = 52, written as 00 00 00 34.
    /// </summary>
    public int WireByteSize {
      get {
        return 4 + (4 + channelRTPDiffServ.Count * 8) + (4 + channelCallControlDiffServ.Count * 8);
      }
    }
    /// <summary>
    /// False because the size grows with both list lengths.
    /// </summary>
    public bool SizeIsConstant {
      get {
        return false;
      }
    }
    public System.Type ValueType() {
      return typeof(VoIPQoSDiffServ);
    }
    public object AsValue() {
      return this;
    }
    /// <summary>
    /// Parses from offset 0, with the array length as the bound.
    /// </summary>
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
        // The declared size is rejected before any parsing if it is 4 or less or runs past
        // __indexLimit. A header with its top bit set reads as a negative int and is rejected by
        // the same test.
        if ((__message_size <= 4) || (__index + __message_size > __indexLimit)) {
          rtn = false;
        }
      }
      else {
        rtn = false;
      }
      if (rtn) {
        // From here the bound handed to each entry's parser is this struct's declared end, not the
        // caller's limit.
        __indexLimit = __index + __message_size;
        if (current_index == __indexLimit) {
          rtn = true;
        }
        else if (!__UnpackHelper1(__wireBytes, ref current_index, __indexLimit, this.channelRTPDiffServ)) {
          rtn = false;
        }
        else if (current_index == __indexLimit) {
          rtn = true;
        }
        else if (!__UnpackHelper2(__wireBytes, ref current_index, __indexLimit, this.channelCallControlDiffServ)) {
          rtn = false;
        }
      }
      if (rtn) {
        // Advancing by the declared size skips any unread bytes inside this struct. On failure
        // __index is unchanged, but entries already appended stay in the lists.
        __index += __message_size;
      }
      return rtn;
    }
    /// <summary>
    /// With both lists empty this yields 12 bytes: a header of 12 followed by two zero counts.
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
    /// <summary>
    /// The order of the two helper calls sets the wire order, RTP first and call control second,
    /// which UnpackWireBytes reads back the same way.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __PackHelper1(this.channelRTPDiffServ, __destination, ref __index);
      __PackHelper2(this.channelCallControlDiffServ, __destination, ref __index);
    }
    /// <summary>
    /// Each list becomes a JSON array under its own key, with every entry serialized by its own
    /// ToJson.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
      System.Text.Json.Nodes.JsonObject jo = new System.Text.Json.Nodes.JsonObject();
      jo.Add("channelRTPDiffServ", __ToJsonHelper1(this.channelRTPDiffServ));
      jo.Add("channelCallControlDiffServ", __ToJsonHelper2(this.channelCallControlDiffServ));
      return jo;
    }
    /// <summary>
    /// Both keys must be present and hold arrays; their entries are appended to what the lists
    /// already hold.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      __FromJsonHelper1(jvalue["channelRTPDiffServ"], this.channelRTPDiffServ);
      __FromJsonHelper2(jvalue["channelCallControlDiffServ"], this.channelCallControlDiffServ);
    }
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerChannelDiffServ> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      foreach (var __i in __member) {
        __jArray.Add(__i.ToJson());
      }
      return __jArray;
    }
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(System.Collections.Generic.List<PerChannelDiffServ> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      foreach (var __i in __member) {
        __jArray.Add(__i.ToJson());
      }
      return __jArray;
    }
    void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerChannelDiffServ> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __j in (System.Text.Json.Nodes.JsonArray)jvalue) {
        PerChannelDiffServ __compositeObject = new PerChannelDiffServ();
        __compositeObject.FromJson(__j);
        __l.Add(__compositeObject);
      }
    }
    void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerChannelDiffServ> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __j in (System.Text.Json.Nodes.JsonArray)jvalue) {
        PerChannelDiffServ __compositeObject = new PerChannelDiffServ();
        __compositeObject.FromJson(__j);
        __l.Add(__compositeObject);
      }
    }
    /// <summary>
    /// An object of another type throws at the cast instead of returning false; both lists must
    /// match in length and order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      var o = (VoIPQoSDiffServ)__otherObj;
      if (!__CompareHelper1(this.channelRTPDiffServ, o.channelRTPDiffServ)) {
        return false;
      }
      if (!__CompareHelper2(this.channelCallControlDiffServ, o.channelCallControlDiffServ)) {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Reads a 4-byte unsigned count, then that many entries, each bounded by __indexLimit. A count
    /// of zero succeeds with nothing added. A count that outruns the data fails once the index
    /// reaches the limit before an entry.
    /// </summary>
    bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelDiffServ> __sequenceList) {
      bool success = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint len = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        for (uint i = 0; i < len; i++) {
          PerChannelDiffServ __compositeObj = new PerChannelDiffServ();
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
    /// <summary>
    /// Same procedure as __UnpackHelper1, applied to the call-control list.
    /// </summary>
    bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelDiffServ> __sequenceList) {
      bool success = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint len = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        for (uint i = 0; i < len; i++) {
          PerChannelDiffServ __compositeObj = new PerChannelDiffServ();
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
    /// <summary>
    /// Writes the count big-endian, e.g. 3 as 00 00 00 03, then each entry through its own
    /// PackWireBytes, which moves __index forward.
    /// </summary>
    void __PackHelper1(System.Collections.Generic.List<PerChannelDiffServ> __member, byte[] __destination, ref int __index) {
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
    /// Same layout as __PackHelper1, for the call-control list.
    /// </summary>
    void __PackHelper2(System.Collections.Generic.List<PerChannelDiffServ> __member, byte[] __destination, ref int __index) {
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
    /// Walks both sequences together: [a, b] against [a] fails inside the loop, [a] against [a, b]
    /// fails at the last MoveNext, and two empty sequences are equal.
    /// </summary>
    bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerChannelDiffServ> __item1, System.Collections.Generic.IEnumerable<PerChannelDiffServ> __item2) {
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
    /// <summary>
    /// Same walk as __CompareHelper1, applied to the call-control lists.
    /// </summary>
    bool __CompareHelper2(System.Collections.Generic.IEnumerable<PerChannelDiffServ> __item1, System.Collections.Generic.IEnumerable<PerChannelDiffServ> __item2) {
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
    readonly System.Collections.Generic.List<PerChannelDiffServ> channelRTPDiffServ;
    readonly System.Collections.Generic.List<PerChannelDiffServ> channelCallControlDiffServ;
  }
}
