/*
 * Holds two lists of per-channel ToS entries, one for RTP and one for call control, and converts
 * them to and from a big-endian byte layout and a JSON object. Packing writes a 4-byte total size,
 * the RTP list as a 4-byte count plus entries, then the call-control list in the same shape.
 * Unpacking reads the same order back and appends to the existing lists. WireByteSize supplies
 * both the header value and the buffer length, and ValueEquals compares the lists entry by entry,
 * in order.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon {
  /// <summary>
  /// <para>
  /// This is the current ToS configuration of the device when setting this configuration
  /// you must supply all channel configuration
  /// </para>
  /// </summary>
  public sealed class VoIPQoSToS : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Both lists are readonly and created here; unpacking and FromJson add to them, so a reused
    /// object keeps what it already held.
    /// </summary>
    public VoIPQoSToS() {
      this.channelRTPToS = new System.Collections.Generic.List<PerChannelQoSToS>();
      this.channelCallControlToS = new System.Collections.Generic.List<PerChannelQoSToS>();
    }
    /// <summary>
    /// <para>
    /// This is RTP data for the particular channel
    /// </para>
    /// </summary>
    public System.Collections.Generic.List<PerChannelQoSToS> ChannelRTPToS {
      get {
        return channelRTPToS;
      }
    }
    /// <summary>
    /// <para>
    /// This is Call Control data for the particular channel
    /// </para>
    /// </summary>
    public System.Collections.Generic.List<PerChannelQoSToS> ChannelCallControlToS {
      get {
        return channelCallControlToS;
      }
    }
    /// <summary>
    /// Each PerChannelQoSToS is counted as exactly 24 packed bytes, so the header agrees with the
    /// bytes written only while each entry packs to 24. For example, 1 RTP and 2 call-control
    /// entries give 4 + (4 + 24) + (4 + 48) = 84, written as 00 00 00 54.
    /// </summary>
    public int WireByteSize {
      get {
        return 4 + (4 + channelRTPToS.Count * 24) + (4 + channelCallControlToS.Count * 24);
      }
    }
    /// <summary>
    /// False because the size depends on how many entries each list holds.
    /// </summary>
    public bool SizeIsConstant {
      get {
        return false;
      }
    }
    public System.Type ValueType() {
      return typeof(VoIPQoSToS);
    }
    public object AsValue() {
      return this;
    }
    /// <summary>
    /// Parses from the start of the array, using its full length as the limit.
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
        // A declared size of 4 or less, including a negative value from a header whose top bit is
        // set, or one that passes __indexLimit, fails before any list is read.
        if ((__message_size <= 4) || (__index + __message_size > __indexLimit)) {
          rtn = false;
        }
      }
      else {
        rtn = false;
      }
      if (rtn) {
        // The narrowed limit is the bound handed to each entry's parser, keeping reads inside this
        // struct's declared end.
        __indexLimit = __index + __message_size;
        if (current_index == __indexLimit) {
          rtn = true;
        }
        else if (!__UnpackHelper1(__wireBytes, ref current_index, __indexLimit, this.channelRTPToS)) {
          rtn = false;
        }
        else if (current_index == __indexLimit) {
          rtn = true;
        }
        else if (!__UnpackHelper2(__wireBytes, ref current_index, __indexLimit, this.channelCallControlToS)) {
          rtn = false;
        }
      }
      if (rtn) {
        // __index moves by the declared size, so any bytes left unread inside it are skipped. On
        // failure it does not move, though entries already appended remain.
        __index += __message_size;
      }
      return rtn;
    }
    /// <summary>
    /// With both lists empty this yields 12 bytes: the header value 12 and two zero counts.
    /// </summary>
    public byte[] PackWireBytes() {
      int __size = this.WireByteSize;
      byte[] __destination = new byte[__size];
      int __index = 0;
      PackWireBytes(__destination, ref __index, __size);
      return __destination;
    }
    /// <summary>
    /// The caller must provide WireByteSize free bytes from __index, since an overrun throws
    /// IndexOutOfRangeException; afterwards __index points just past this struct.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    /// <summary>
    /// RTP is packed before call control; UnpackWireBytes reads them in that same order, so
    /// swapping these calls would change the wire format.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __PackHelper1(this.channelRTPToS, __destination, ref __index);
      __PackHelper2(this.channelCallControlToS, __destination, ref __index);
    }
    /// <summary>
    /// Writes each list as a JSON array under its own key, with every entry produced by its own
    /// ToJson.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
      System.Text.Json.Nodes.JsonObject jo = new System.Text.Json.Nodes.JsonObject();
      jo.Add("channelRTPToS", __ToJsonHelper1(this.channelRTPToS));
      jo.Add("channelCallControlToS", __ToJsonHelper2(this.channelCallControlToS));
      return jo;
    }
    /// <summary>
    /// Both keys must exist and hold arrays; parsed entries are appended to the current lists.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      __FromJsonHelper1(jvalue["channelRTPToS"], this.channelRTPToS);
      __FromJsonHelper2(jvalue["channelCallControlToS"], this.channelCallControlToS);
    }
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerChannelQoSToS> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      foreach (var __i in __member) {
        __jArray.Add(__i.ToJson());
      }
      return __jArray;
    }
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(System.Collections.Generic.List<PerChannelQoSToS> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      foreach (var __i in __member) {
        __jArray.Add(__i.ToJson());
      }
      return __jArray;
    }
    void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerChannelQoSToS> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __j in (System.Text.Json.Nodes.JsonArray)jvalue) {
        PerChannelQoSToS __compositeObject = new PerChannelQoSToS();
        __compositeObject.FromJson(__j);
        __l.Add(__compositeObject);
      }
    }
    void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerChannelQoSToS> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __j in (System.Text.Json.Nodes.JsonArray)jvalue) {
        PerChannelQoSToS __compositeObject = new PerChannelQoSToS();
        __compositeObject.FromJson(__j);
        __l.Add(__compositeObject);
      }
    }
    /// <summary>
    /// A different type throws at the cast rather than returning false; both lists must match in
    /// length and order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }
      var o = (VoIPQoSToS)__otherObj;
      if (!__CompareHelper1(this.channelRTPToS, o.channelRTPToS)) {
        return false;
      }
      if (!__CompareHelper2(this.channelCallControlToS, o.channelCallControlToS)) {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Reads a 4-byte unsigned count, then that many entries bounded by __indexLimit. A zero count
    /// succeeds with nothing added, and a count larger than the data fails when the index hits the
    /// limit before an entry.
    /// </summary>
    bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelQoSToS> __sequenceList) {
      bool success = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint len = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        for (uint i = 0; i < len; i++) {
          PerChannelQoSToS __compositeObj = new PerChannelQoSToS();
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
    /// Same procedure as __UnpackHelper1, for the call-control list.
    /// </summary>
    bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelQoSToS> __sequenceList) {
      bool success = true;
      if (__currentIndex + 4 <= __indexLimit) {
        uint len = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
        __currentIndex += 4;
        for (uint i = 0; i < len; i++) {
          PerChannelQoSToS __compositeObj = new PerChannelQoSToS();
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
    /// Writes the count big-endian, e.g. 2 as 00 00 00 02, then each entry via its own
    /// PackWireBytes, which advances __index.
    /// </summary>
    void __PackHelper1(System.Collections.Generic.List<PerChannelQoSToS> __member, byte[] __destination, ref int __index) {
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
    /// Same layout as __PackHelper1, applied to the call-control list.
    /// </summary>
    void __PackHelper2(System.Collections.Generic.List<PerChannelQoSToS> __member, byte[] __destination, ref int __index) {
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
    /// Steps both enumerators together: a longer first list fails inside the loop, a longer second
    /// list fails at the final MoveNext, and two empty lists are equal.
    /// </summary>
    bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerChannelQoSToS> __item1, System.Collections.Generic.IEnumerable<PerChannelQoSToS> __item2) {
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
    /// Same walk as __CompareHelper1, for the call-control lists.
    /// </summary>
    bool __CompareHelper2(System.Collections.Generic.IEnumerable<PerChannelQoSToS> __item1, System.Collections.Generic.IEnumerable<PerChannelQoSToS> __item2) {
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
    readonly System.Collections.Generic.List<PerChannelQoSToS> channelRTPToS;
    readonly System.Collections.Generic.List<PerChannelQoSToS> channelCallControlToS;
  }
}
