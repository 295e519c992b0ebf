/*
 * Holds five text fields (comments, sku, hwRev, serialNo, mfgDate), a list of cards, a front-panel
 * display card, a flag and a list of strings, and converts them to and from a length-prefixed
 * big-endian wire format and to and from JSON. On the wire the record starts with a 4-byte total
 * size. The five strings follow, each as a 4-byte length, its UTF-8 bytes and a zero byte, then
 * the card list, the display card, a 4-byte flag and the string list. WireByteSize must match
 * exactly what the packer writes, because packing allocates that many bytes and uses the same
 * value as the prefix. Unpacking follows the same order, stays within the declared record size,
 * and accepts a record that ends after any complete field, leaving the later fields unchanged.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Simulation;

public sealed class Settings : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Unpacking and FromJson append to this list without clearing it.
    /// </summary>
    private readonly List<Card> cards;
    /// <summary>
    /// Created once here and filled in place by unpacking and FromJson.
    /// </summary>
    private readonly FrontPanelDisplayCard frontPanelDisplay;
    /// <summary>
    /// Unpacking and FromJson append to this list without clearing it.
    /// </summary>
    private readonly List<String> macs;
    /// <summary>
    /// Each text field must be non-null: size calculation and packing both UTF-8 encode it, and
    /// encoding a null string throws.
    /// </summary>
    private string comments;
    private string sku, hwRev;
    private string serialNo;
    private string mfgDate;
    /// <summary>
    /// Packed as four bytes; unpacking treats any nonzero byte as true.
    /// </summary>
    private bool useSPFD = false;

    public Settings()
    { 
        comments = String.Empty;
        sku = String.Empty;
        hwRev = String.Empty;
        serialNo = String.Empty;
        mfgDate = String.Empty;

        cards = new List<Card>();
        frontPanelDisplay = new FrontPanelDisplayCard();
        macs = new List<string>();
    }

    public string Comments
    {
        get { return comments; }
        set { comments = value; }
    }

    public string Sku
    {
        get { return sku; }
        set { sku = value; }
    }

    public string HwRev
    {
        get { return hwRev; }
        set { hwRev = value; }
    }

    public string SerialNo
    {
        get { return serialNo; }
        set { serialNo = value; }
    }

    public string MfgDate
    {
        get { return mfgDate; }
        set { mfgDate = value; }
    }

    public List<Card> Cards => cards;

    public FrontPanelDisplayCard FrontPanelDisplay => frontPanelDisplay;

    public bool UseSPFD
    {
        get { return useSPFD; }
        set { useSPFD = value; }
    }

    public List<string> Macs => macs;

    public int WireByteSize
    {
        get
        {
            // The 8 is the 4-byte record length prefix plus the 4-byte flag. Each string adds 4
            // for its length field and 1 for its terminating zero, hence the +5. Example: sku "AB"
            // takes 2 UTF-8 bytes and so 7 on the wire: 00 00 00 03, 'A', 'B', 00. With every
            // string empty and both lists empty, the size is 8 + 25 + 4 + 4 plus the display
            // card's size.
            return 8 +
                (UTF8Encoding.UTF8.GetBytes(comments).Length + 5) +
                (UTF8Encoding.UTF8.GetBytes(sku).Length + 5) +
                (UTF8Encoding.UTF8.GetBytes(hwRev).Length + 5) +
                (UTF8Encoding.UTF8.GetBytes(serialNo).Length + 5) +
                (UTF8Encoding.UTF8.GetBytes(mfgDate).Length + 5) +
                __MemberSizeHelper1(cards) +
                frontPanelDisplay.WireByteSize +
                __MemberSizeHelper2(macs);
        }
    }

    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(Settings);
    }

    public Object AsValue()
    {
        return this;
    }
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int idx = 0;
        return UnpackWireBytes(__wireBytes, ref idx, __wireBytes.Length);
    }

 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Reads one record starting at __index, bounded by __indexLimit. On success __index moves by
    /// the declared record size, so bytes left unread inside the record are skipped. On failure
    /// __index stays where it was, while fields already decoded keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int _currentIdx = __index;
        int __recIdx = 0;
        bool __result = (_currentIdx + 4 <= __indexLimit);
        if (__result) {
            // This is the big-endian record size, and it counts its own four bytes. A first byte
            // of 0x80 or more makes it negative, which the next check rejects.
            __recIdx = (int)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                     __wireBytes[_currentIdx + 3]);
            _currentIdx += 4;
            if (__recIdx <= 4 || __index + __recIdx > __indexLimit) {
                __result = false;
            } else {
                // All later reads are bounded by the end of this record.
                __indexLimit = __index + __recIdx;
                // With fewer than 4 bytes left before a string's length field, the record is valid
                // only if it ends exactly here, which leaves this and every later field unchanged;
                // 1 to 3 stray bytes fail.
                if (_currentIdx + 4 > __indexLimit) {
                    __result = _currentIdx == __indexLimit;
                } else {
                    // The length counts the UTF-8 bytes plus the trailing zero byte.
                    UInt32 __comments_length = (uint)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                                              __wireBytes[_currentIdx + 3]);
                    _currentIdx += 4;
                    // An int plus a uint is evaluated as long, so a very large length cannot wrap
                    // around and slip past this bound check.
                    if (_currentIdx + __comments_length > __indexLimit) {
                        __result = false;
                    } else {
                        // Only length - 1 bytes are decoded, which drops the terminator; a length
                        // of 0 or 1 yields an empty string.
                        if (__comments_length > 1) {
                            comments = UTF8Encoding.UTF8.GetString(__wireBytes, _currentIdx, (int)(__comments_length - 1));
                        } else {
                            comments = string.Empty;
                        }

                        // Skips the full length, terminator included; a length of 0 skips nothing.
                        _currentIdx += (int)__comments_length;
                        // The same check, read-length and decode steps repeat for sku, hwRev,
                        // serialNo and mfgDate, each nested in the success branch of the one
                        // before.
                        if (_currentIdx + 4 > __indexLimit) {
                            __result = _currentIdx == __indexLimit;
                        } else {
                            UInt32 __sku_length = (uint)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                                                     __wireBytes[_currentIdx + 3]);
                            _currentIdx += 4;
                            if (_currentIdx + __sku_length > __indexLimit) {
                                __result = false;
                            } else {
                                if (__sku_length > 1) {
                                    sku = UTF8Encoding.UTF8.GetString(__wireBytes, _currentIdx, (int)(__sku_length - 1));
                                } else {
                                    sku = string.Empty;
                                }

                                _currentIdx += (int)__sku_length;
                                if (_currentIdx + 4 > __indexLimit) {
                                    __result = _currentIdx == __indexLimit;
                                } else {
                                    UInt32 __hwRev_length = (uint)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                                                             __wireBytes[_currentIdx + 3]);
                                    _currentIdx += 4;
                                    if (_currentIdx + __hwRev_length > __indexLimit) {
                                        __result = false;
                                    } else {
                                        if (__hwRev_length > 1) {
                                            hwRev = UTF8Encoding.UTF8.GetString(__wireBytes, _currentIdx, (int)(__hwRev_length - 1));
                                        } else {
                                            hwRev = string.Empty;
                                        }

                                        _currentIdx += (int)__hwRev_length;
                                        if (_currentIdx + 4 > __indexLimit) {
                                            __result = _currentIdx == __indexLimit;
                                        } else {
                                            UInt32 __serialNo_length = (uint)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                                                                     __wireBytes[_currentIdx + 3]);
                                            _currentIdx += 4;
                                            if (_currentIdx + __serialNo_length > __indexLimit) {
                                                __result = false;
                                            } else {
                                                if (__serialNo_length > 1) {
                                                    serialNo = UTF8Encoding.UTF8.GetString(__wireBytes, _currentIdx, (int)(__serialNo_length - 1));
                                                } else {
                                                    serialNo = string.Empty;
                                                }

                                                _currentIdx += (int)__serialNo_length;
                                                if (_currentIdx + 4 > __indexLimit) {
                                                    __result = _currentIdx == __indexLimit;
                                                } else {
                                                    UInt32 __mfgDate_length = (uint)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                                                                             __wireBytes[_currentIdx + 3]);
                                                    _currentIdx += 4;
                                                    if (_currentIdx + __mfgDate_length > __indexLimit) {
                                                        __result = false;
                                                    } else {
                                                        if (__mfgDate_length > 1) {
                                                            mfgDate = UTF8Encoding.UTF8.GetString(__wireBytes, _currentIdx, (int)(__mfgDate_length - 1));
                                                        } else {
                                                            mfgDate = string.Empty;
                                                        }

                                                        _currentIdx += (int)__mfgDate_length;
                                                        // Ending the record after the strings is still
                                                        // success; otherwise the card list must decode
                                                        // before the display card is tried.
                                                        if (_currentIdx == __indexLimit) {
                                                            __result = true;
                                                        } else if (!__UnpackHelper1(__wireBytes, ref _currentIdx, __indexLimit, cards)) {
                                                            __result = false;
                                                        } else if (_currentIdx == __indexLimit) {
                                                            __result = true;
                                                        } else if (!frontPanelDisplay.UnpackWireBytes(__wireBytes, ref _currentIdx, __indexLimit)) {
                                                            __result = false;
                                                        } else if (_currentIdx + 4 > __indexLimit) {
                                                            __result = _currentIdx == __indexLimit;
                                                        } else {
                                                            // Any nonzero byte reads as true, while this packer
                                                            // writes only 0 or 1, and only in the last byte.
                                                            useSPFD = (__wireBytes[_currentIdx] != 0 || __wireBytes[_currentIdx + 1] != 0 || __wireBytes[_currentIdx + 2] != 0 || __wireBytes[_currentIdx + 3] != 0);
                                                            _currentIdx += 4;
                                                            // The string list is last; a record ending right
                                                            // after the flag leaves macs as it was.
                                                            if (_currentIdx == __indexLimit) {
                                                                __result = true;
                                                            } else if (!__UnpackHelper2(__wireBytes, ref _currentIdx, __indexLimit, macs)) {
                                                                __result = false;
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
        if (__result) {
            __index = __index + __recIdx;
        }
        return __result;
    }

 #pragma warning restore CS0219

    /// <summary>
    /// Allocates exactly WireByteSize bytes, and the same value is written as the record length
    /// prefix.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];

        int idx = 0;
        PackWireBytes(__wireBytes, ref idx, __structSize);
        return __wireBytes;
    }

    /// <summary>
    /// Packs into a caller's buffer at __index and recomputes WireByteSize, which the destination
    /// must have room for from __index.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the layout that WireByteSize measures, in the same order the unpacker reads it;
    /// __index ends just past the record.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        byte[] __comments_data = UTF8Encoding.UTF8.GetBytes(comments);
        // The length written includes the zero byte appended after the data; for "AB" it is 3.
        int __comments_length = __comments_data.Length + 1;
        __destination[__index++] = (byte)(__comments_length >> 24);
        __destination[__index++] = (byte)(__comments_length >> 16);
        __destination[__index++] = (byte)(__comments_length >> 8);
        __destination[__index++] = (byte)__comments_length;
        __comments_data.CopyTo(__destination, __index);
        __index += __comments_data.Length;
        __destination[__index++] = 0;
        // sku, hwRev, serialNo and mfgDate follow the same length, data and zero-byte pattern.
        byte[] __sku_data = UTF8Encoding.UTF8.GetBytes(sku);
        int __sku_length = __sku_data.Length + 1;
        __destination[__index++] = (byte)(__sku_length >> 24);
        __destination[__index++] = (byte)(__sku_length >> 16);
        __destination[__index++] = (byte)(__sku_length >> 8);
        __destination[__index++] = (byte)__sku_length;
        __sku_data.CopyTo(__destination, __index);
        __index += __sku_data.Length;
        __destination[__index++] = 0;
        byte[] __hwRev_data = UTF8Encoding.UTF8.GetBytes(hwRev);
        int __hwRev_length = __hwRev_data.Length + 1;
        __destination[__index++] = (byte)(__hwRev_length >> 24);
        __destination[__index++] = (byte)(__hwRev_length >> 16);
        __destination[__index++] = (byte)(__hwRev_length >> 8);
        __destination[__index++] = (byte)__hwRev_length;
        __hwRev_data.CopyTo(__destination, __index);
        __index += __hwRev_data.Length;
        __destination[__index++] = 0;
        byte[] __serialNo_data = UTF8Encoding.UTF8.GetBytes(serialNo);
        int __serialNo_length = __serialNo_data.Length + 1;
        __destination[__index++] = (byte)(__serialNo_length >> 24);
        __destination[__index++] = (byte)(__serialNo_length >> 16);
        __destination[__index++] = (byte)(__serialNo_length >> 8);
        __destination[__index++] = (byte)__serialNo_length;
        __serialNo_data.CopyTo(__destination, __index);
        __index += __serialNo_data.Length;
        __destination[__index++] = 0;
        byte[] __mfgDate_data = UTF8Encoding.UTF8.GetBytes(mfgDate);
        int __mfgDate_length = __mfgDate_data.Length + 1;
        __destination[__index++] = (byte)(__mfgDate_length >> 24);
        __destination[__index++] = (byte)(__mfgDate_length >> 16);
        __destination[__index++] = (byte)(__mfgDate_length >> 8);
        __destination[__index++] = (byte)__mfgDate_length;
        __mfgDate_data.CopyTo(__destination, __index);
        __index += __mfgDate_data.Length;
        __destination[__index++] = 0;
        // Cards and the display card each write their own count or length prefix, so the unpacker
        // can find where they end.
        __PackHelper1(cards, __destination, ref __index);
        frontPanelDisplay.PackWireBytes(__destination, ref __index);
        // The flag takes four big-endian bytes with only the last one set: 00 00 00 01 for true,
        // all zero for false.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(useSPFD == false ? 0 : 1);
        __PackHelper2(macs, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
        // Every field gets its own key, and the card and string lists become JSON arrays.
        return new JsonObject() {
            { "comments", comments },
            { "sku", sku },
            { "hwRev", hwRev },
            { "serialNo", serialNo },
            { "mfgDate", mfgDate },
            { "cards", __ToJsonHelper1(cards) },
            { "frontPanelDisplay", frontPanelDisplay.ToJson() },
            { "useSPFD", useSPFD },
            { "macs", __ToJsonHelper2(macs) },
        };
    }

    /// <summary>
    /// Every key must be present with a matching node type, or the read throws, and fields assigned
    /// before that point keep their new values. The two lists are appended to, not replaced.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        comments = (string)jvalue["comments"]!;
        sku = (string)jvalue["sku"]!;
        hwRev = (string)jvalue["hwRev"]!;
        serialNo = (string)jvalue["serialNo"]!;
        mfgDate = (string)jvalue["mfgDate"]!;
        __FromJsonHelper1(jvalue["cards"]!, cards);
        frontPanelDisplay.FromJson(jvalue["frontPanelDisplay"]!);
        useSPFD = (bool)jvalue["useSPFD"]!;
        __FromJsonHelper2(jvalue["macs"]!, macs);
    }

    private JsonNode __ToJsonHelper1(List<Card> __member)
    {
        var jsonArray = new JsonArray();
        foreach (var element in __member) {
            jsonArray.Add(element.ToJson());
        }
        return jsonArray;
    }

    private JsonNode __ToJsonHelper2(List<string> __member)
    {
        var jsonArray = new JsonArray();
        foreach (var element in __member) {
            jsonArray.Add(element);
        }
        return jsonArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<Card> __l)
    {
        foreach (var element in (JsonArray)jvalue) {
            Card __e = new Card();
            __e.FromJson(element);
            __l.Add(__e);
        }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<string> __l)
    {
        foreach (var element in (JsonArray)jvalue) {
            __l.Add((string)element!);
        }
    }
 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Compares field by field in packing order and stops at the first difference; strings compare
    /// by content and the lists element by element. A non-Settings argument throws an invalid cast;
    /// null returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) {
            return false;
        }
        Settings otherRecord = (Settings)__otherObj;
        if (this.comments != otherRecord.comments) {
            return false;
        }
        if (this.sku != otherRecord.sku) {
            return false;
        }
        if (this.hwRev != otherRecord.hwRev) {
            return false;
        }
        if (this.serialNo != otherRecord.serialNo) {
            return false;
        }
        if (this.mfgDate != otherRecord.mfgDate) {
            return false;
        }
        if (!__CompareHelper1(this.cards, otherRecord.cards)) {
            return false;
        }
        if (!frontPanelDisplay.ValueEquals(otherRecord.frontPanelDisplay)) {
            return false;
        }
        if (this.useSPFD != otherRecord.useSPFD) {
            return false;
        }
        if (!__CompareHelper2(this.macs, otherRecord.macs)) {
            return false;
        }
        return true;
    }

 #pragma warning restore CS0219

    private int __MemberSizeHelper1(List<Card> __member)
    {
        int __len = 4;
        foreach (var element in __member) {
            __len += element.WireByteSize;
        }
        return __len;
    }

    /// <summary>
    /// Each string costs 4 length bytes, its UTF-8 bytes and a zero byte, and the list adds 4 for
    /// its count. Example: ["ab", ""] gives 4 + 7 + 5 = 16.
    /// </summary>
    private int __MemberSizeHelper2(List<string> __member)
    {
        int __len = 4;
        foreach (var element in __member) {
            __len += (UTF8Encoding.UTF8.GetBytes(element).Length + 5);
        }
        return __len;
    }

 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Reads a 4-byte count, then up to that many cards. If the record ends before all of them are
    /// read, the cards read so far are kept and the result is true. A failing card returns false,
    /// and so does having fewer than 4 bytes for the count.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Card> __sequenceList)
    {
        bool __result = true;
        if (__currentIndex + 4 <= __indexLimit) {
            UInt32 __count = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 |
                               __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (UInt32 __idx = 0; __idx < __count; __idx++) {
                Card __listElem;
                __listElem = new Card();
                // A record cut short at a card boundary counts as complete.
                if (__currentIndex == __indexLimit) {
                    __result = true;
                    break;
                }
                if (!__listElem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                    __result = false;
                    break;
                }
                __sequenceList.Add(__listElem);
            }
            return __result;
        }
        return false;
    }

 #pragma warning restore CS0219

 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Reads a count and then up to that many length-prefixed strings, using the same terminator
    /// rule as the single text fields. Ending exactly at the record end between elements succeeds;
    /// 1 to 3 leftover bytes before a length, or a length that runs past the end, fail.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<string> __sequenceList)
    {
        bool __result = true;
        if (__currentIndex + 4 <= __indexLimit) {
            UInt32 __count = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 |
                               __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (UInt32 __idx = 0; __idx < __count; __idx++) {
                if (__currentIndex + 4 > __indexLimit) {
                    __result = __currentIndex == __indexLimit;
                    break;
                }
                string __listElem;
                UInt32 __string__listElem_length = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 |
                                              __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                // As with the single strings, the sum is evaluated as long, so a huge length
                // cannot wrap past this check.
                if (__currentIndex + __string__listElem_length > __indexLimit) {
                    __result = false;
                    break;
                }
                if (__string__listElem_length > 1) {
                    __listElem = UTF8Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__string__listElem_length - 1));
                } else {
                    __listElem = string.Empty;
                }
                // Skips the whole length, including the terminator.
                __currentIndex = __currentIndex + (int)__string__listElem_length;
                __sequenceList.Add(__listElem);
            }
            return __result;
        }
        return false;
    }

 #pragma warning restore CS0219

    /// <summary>
    /// The count goes out as four big-endian bytes, then each card's own packed record in list
    /// order.
    /// </summary>
    private void __PackHelper1(List<Card> __member, byte[] __destination, ref int __index)
    {
        UInt32 __count = (uint)__member.Count;
        __destination[__index++] = (byte)((__count >> 24) & 0xFF);
        __destination[__index++] = (byte)((__count >> 16) & 0xFF);
        __destination[__index++] = (byte)((__count >> 8) & 0xFF);
        __destination[__index++] = (byte)(__count & 0xFF);
        foreach (var element in __member) {
            element.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// The count goes first, then for each string its length (bytes plus one), its UTF-8 bytes and
    /// a zero byte, mirroring __UnpackHelper2.
    /// </summary>
    private void __PackHelper2(List<string> __member, byte[] __destination, ref int __index)
    {
        UInt32 __count = (uint)__member.Count;
        __destination[__index++] = (byte)((__count >> 24) & 0xFF);
        __destination[__index++] = (byte)((__count >> 16) & 0xFF);
        __destination[__index++] = (byte)((__count >> 8) & 0xFF);
        __destination[__index++] = (byte)(__count & 0xFF);
        foreach (var element in __member) {
            byte[] __string__element_data = UTF8Encoding.UTF8.GetBytes(element);
            int __string__element_length = __string__element_data.Length + 1;
            __destination[__index++] = (byte)((__string__element_length >> 24) & 0xFF);
            __destination[__index++] = (byte)((__string__element_length >> 16) & 0xFF);
            __destination[__index++] = (byte)((__string__element_length >> 8) & 0xFF);
            __destination[__index++] = (byte)(__string__element_length & 0xFF);
            __string__element_data.CopyTo(__destination, __index);
            __index += __string__element_data.Length;
            __destination[__index++] = 0;
        }
    }

    /// <summary>
    /// Equal only when both sequences have the same length and each pair of cards matches by
    /// ValueEquals; the final MoveNext catches a longer second list.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<Card> __item1, IEnumerable<Card> __item2)
    {
        using (var enu1 = __item1.GetEnumerator())
        using (var enu2 = __item2.GetEnumerator()) {
            while (enu1.MoveNext()) {
                if (!enu2.MoveNext()) {
                    return false;
                }
                if (!enu1.Current.ValueEquals(enu2.Current)) {
                    return false;
                }
            }
            return !enu2.MoveNext();
        }
    }

    /// <summary>
    /// Same lock-step walk as __CompareHelper1, comparing strings by content with !=.
    /// </summary>
    private bool __CompareHelper2(IEnumerable<string> __item1, IEnumerable<string> __item2)
    {
        using (var enu1 = __item1.GetEnumerator())
        using (var enu2 = __item2.GetEnumerator()) {
            while (enu1.MoveNext()) {
                if (!enu2.MoveNext()) {
                    return false;
                }
                if (enu1.Current != enu2.Current) {
                    return false;
                }
            }
            return !enu2.MoveNext();
        }
    }
}
