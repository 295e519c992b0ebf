/*
 * Holds a configuration record made of a header, stationId, erdType, three lists and a dialer
 * record. It converts the record to and from a length-prefixed big-endian wire form and to and
 * from JSON, and compares two records field by field. WireByteSize adds up the packed sizes so
 * PackWireBytes can allocate one buffer and write the total as the leading length. UnpackWireBytes
 * reads the same fields in the same order inside that length. Nested records and list elements do
 * their own packing, unpacking, JSON and comparing, and each of the three lists goes through its
 * own copy of the same private helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
// Serial data structure.
[BAFunctionClass("Configuration", "Configuration")]
[BAStructClass(CodingStyle.WireFormat, "Configuration", "Configuration")]
public sealed class Configuration : IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    // Member Variables
    private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader
        hdr;
    private string stationId;
    /// <summary>
    /// Stored on the wire as a signed 32-bit big-endian value and in JSON by member name.
    /// </summary>
    private Welvitec.CmdPipe.BOA2.HWTypes.ERDType
        erdType;
    /// <summary>
    /// The three lists and dialer are readonly: they are created once in the constructor, and
    /// afterwards only their contents change, through the getters, unpacking or FromJson, which all
    /// append.
    /// </summary>
    private readonly List<TargetBlockConfig> targetBlocks;
    private readonly List<PageConfig> pages;
    private readonly DialerConfig
        dialer;
    private readonly List<ButtonConfigToControlActionId> buttonsToActions;

    // Constructor
    public Configuration()
    {
        // These defaults matter beyond construction: an unpacked record that ends early leaves
        // each later field with the value it already had, so a fresh instance gets an empty
        // stationId, INVALID_ERDTYPE and empty lists for the missing fields.
        hdr =
            new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
        stationId = string.Empty;
        erdType =
            Welvitec.CmdPipe.BOA2.HWTypes.ERDType.INVALID_ERDTYPE;
        targetBlocks = new List<TargetBlockConfig>();
        pages = new List<PageConfig>();
        dialer =
            new DialerConfig();
        buttonsToActions = new List<ButtonConfigToControlActionId>();
    }

    // Accessor Methods
    public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader
        Hdr
    {
        // Only a getter, so the header instance itself can't be replaced; any change goes through
        // the object returned here.
        get
        {
            return hdr;
        }
    }
    public string StationId
    {
        get
        {
            return stationId;
        }
        set
        {
            stationId = value;
        }
    }
    public Welvitec.CmdPipe.BOA2.HWTypes.ERDType
        ErdType
    {
        get
        {
            return erdType;
        }
        set
        {
            erdType = value;
        }
    }
    /// <summary>
    /// Returns the live list, not a copy, so adding to it changes what WireByteSize counts and what
    /// PackWireBytes writes.
    /// </summary>
    public List<TargetBlockConfig>
        TargetBlocks
    {
        get
        {
            return targetBlocks;
        }
    }
    public List<PageConfig> Pages
    {
        get
        {
            return pages;
        }
    }
    public DialerConfig Dialer
    {
        get
        {
            return dialer;
        }
    }
    public List<ButtonConfigToControlActionId>
        ButtonsToActions
    {
        get
        {
            return buttonsToActions;
        }
    }

    // Methods for marshaling

    public int WireByteSize
    {

        // Recomputed on every read by encoding stationId and asking dialer and every list element
        // for its own size, so the cost grows with the contents.
        get
        {
            // Four bytes of length, the UTF-8 bytes and one zero terminator: for "AB" that is 4 +
            // 2 + 1 = 7, the same as 2 + 5.
            int sstationId =
                (Encoding.UTF8.GetBytes(stationId).Length + 5);
            int sdialer =
                dialer.WireByteSize;
            // Each list costs a 4-byte element count plus the sizes of its elements, so an empty
            // list still takes 4 bytes.
            int stargetBlocks =
                __MemberSizeHelper1(targetBlocks);
             int spages =
                __MemberSizeHelper2(pages);
             int sbuttonsToActions =
                __MemberSizeHelper3(buttonsToActions);
            // The constant covers the 4-byte length prefix and the 4-byte erdType plus 8 more
            // bytes; hdr is not asked for its size, so its packed size is part of this constant.
            // An empty configuration comes to 16 + 5 + 3 × 4 = 33 bytes plus dialer's size.
            return (16 +
                sstationId + sdialer + stargetBlocks + spages +
                sbuttonsToActions );
        }
    }

    public bool SizeIsConstant
    {
        get
        {
            // False because stationId and the three lists vary in length.
            return (false	);
        }
    }

    public Type ValueType()
    {
        return typeof(Configuration);
    }



    public object AsValue()
    {
        return this;
    }


    /// <summary>
    /// Treats the whole array as one record starting at offset 0; the final index is discarded, so
    /// any bytes after the record are not examined.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int index = 0;
        return
            UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }
    /// <summary>
    /// Reads a big-endian 4-byte total length, limits all field reads to that span, and fills the
    /// fields in wire order. The caller's __index moves only on success, and then by the full
    /// length, so a record with extra bytes after its last known field is still accepted and
    /// skipped whole. On failure __index is unchanged, but fields and list entries decoded before
    /// the failure keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,
                             int __indexLimit)
    {
        // Save the original index in case we encounter an error.
        int		originalIndex = __index;
        int      structLength = 0;

        // Extract the structure length.
        bool result = (originalIndex + 4 <= __indexLimit);
        if (result) {
            // Read into a signed int, so a prefix with the top bit set gives a negative number and
            // is rejected by the next test.
            structLength  = (__wireBytes[originalIndex] << 24 |
                             __wireBytes[originalIndex+1] << 16 |
                             __wireBytes[originalIndex+2] << 8 |
                             __wireBytes[originalIndex+3]);
            originalIndex += 4;
            // The length counts its own 4 bytes, so it must exceed 4 and fit in what remains
            // between __index and __indexLimit; with __index 10 and __indexLimit 40, any length
            // above 30 fails.
            if ((structLength <= 4) || (structLength > __indexLimit - __index)) {
                result = false;
            } else {
                // Skip over this structure.
                __indexLimit = __index + structLength;

                // Fields are decoded as an if/else chain in wire order: hdr, stationId, erdType,
                // targetBlocks, pages, dialer, buttonsToActions. Each branch runs only after the
                // earlier ones succeed, and originalIndex serves as the working cursor.
                if (originalIndex == __indexLimit) {
                    result = true;
                } else if (!hdr.UnpackWireBytes(__wireBytes,
                                           ref originalIndex,
                                           __indexLimit)) {
                    result = false;
                } else if (originalIndex + 4 > __indexLimit) {
                    // Encountered data after the last element.
		    result = (originalIndex == __indexLimit);
                } else {
                    // Process the stationId element (string).
                    uint
                        tsstationId;
                    // The string length counts the zero terminator; it is read unsigned, so very
                    // large values are caught by the range check below instead of turning
                    // negative.
                    tsstationId = (uint)__wireBytes[originalIndex] << 24 |
                        (uint)__wireBytes[originalIndex+1] << 16 |
                        (uint)__wireBytes[originalIndex+2] << 8 |
                        __wireBytes[originalIndex+3];
                    originalIndex += 4;
                    // The subtraction can't be negative here because four bytes were confirmed
                    // before the length was read, so the uint cast gives the exact number of bytes
                    // left.
                    if (tsstationId > (uint)(__indexLimit - originalIndex)) {
                        result = false;
                    } else {
                        // The last byte is taken as the terminator and not decoded, and a length
                        // of 0 or 1 gives an empty string; length 3 followed by 'A', 'B', 0 yields
                        // "AB".
                        if (tsstationId > 1) {
                            stationId = Encoding.UTF8.GetString(__wireBytes, originalIndex, (int)(tsstationId - 1));
                        } else {
                            stationId = string.Empty;
                        }

                        // Advancing by the whole length skips the terminator; with a length of 0
                        // nothing is skipped, and the next field starts right after the length
                        // bytes.
                        originalIndex += (int)tsstationId;

                        // Process the erdType element (enum).
                        if (originalIndex + 4 > __indexLimit) {
                            // Encountered data after the last element.
		            result = (originalIndex == __indexLimit);
                        } else {
                            // Cast without checking that the value names a defined ERDType member,
                            // so unknown numbers are kept as they are.
                            erdType = (Welvitec.CmdPipe.BOA2.HWTypes.ERDType)(
                                __wireBytes[originalIndex] << 24 |
                                __wireBytes[originalIndex+1] << 16 |
                                __wireBytes[originalIndex+2] << 8 |
                                __wireBytes[originalIndex+3]);
                            originalIndex += 4;

                            // From here each step first checks for the end of the record. If the
                            // data stops exactly at a field boundary, the record is accepted and
                            // the remaining lists and dialer keep their current contents. If 1 to
                            // 3 stray bytes remain, the next list helper fails.
                            if (originalIndex == __indexLimit) {
                                result = true;
                            } else if (!__UnpackHelper1(__wireBytes,
                                                  ref originalIndex,
                                                  __indexLimit,
                                                  targetBlocks)) {
                                result = false;
                            } else if (originalIndex == __indexLimit) {
                                result = true;
                            } else if (!__UnpackHelper2(__wireBytes,
                                                  ref originalIndex,
                                                  __indexLimit,
                                                  pages)) {
                                result = false;
                            } else if (originalIndex == __indexLimit) {
                                result = true;
                            } else if (!dialer.UnpackWireBytes(__wireBytes,
                                                  ref originalIndex,
                                                  __indexLimit)) {
                                result = false;
                            } else if (originalIndex == __indexLimit) {
                                result = true;
                            } else if (!__UnpackHelper3(__wireBytes,
                                                  ref originalIndex,
                                                  __indexLimit,
                                                  buttonsToActions)) {
                                result = false;
                            }
                        }
                    }
                }
            }
        }

        if (result == true) {
            // The current index should point past the structLength.
            // We need to increment the passed in __index to one past the
            // end of the structLength.
            __index = __index + (int)structLength;
        }
        return result;
    }

    /// <summary>
    /// Sizes the buffer once and passes that same size down, so the length prefix equals the array
    /// length; an empty record with a D-byte dialer gives a 33 + D byte array.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int structSize = (int)WireByteSize;
        byte[] __wireBytes = new byte[structSize];
        int index = 0;
        PackWireBytes(__wireBytes, ref index, structSize);
        return __wireBytes;
    }
    /// <summary>
    /// Writes at __index into the caller's buffer with no bounds check; the buffer needs
    /// WireByteSize free bytes from __index, and __index ends just past the record.
    /// </summary>
    public void PackWireBytes(byte[] __destination,
                              ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination,
                              ref int __index, int __structSize)
    {


        // The total size goes out big-endian, high byte first: a size of 300 is written 00 00 01
        // 2C.
        __destination[__index++] = (byte)(__structSize >> 24);

        __destination[__index++] = (byte)(__structSize >> 16);

        __destination[__index++] = (byte)(__structSize >> 8);

        __destination[__index++] = (byte)__structSize;
        // The field order here must match the read order in UnpackWireBytes and the sum in
        // WireByteSize, or the length prefix and the reader fall out of step.
        hdr.PackWireBytes(__destination, ref __index);
        // Process stationId (string).
        byte[] stationIdBytes = Encoding.UTF8.GetBytes(stationId);
        // The written length is the UTF-8 byte count plus the terminator, not the character count,
        // so a string with multi-byte characters gets a larger length than its Length.
        int len = stationIdBytes.Length + 1;
        __destination[__index++] = (byte)(len >> 24);
        __destination[__index++] = (byte)(len >> 16);
        __destination[__index++] = (byte)(len >> 8);
        __destination[__index++] = (byte) len;
        stationIdBytes.CopyTo(__destination, __index);
        __index += stationIdBytes.Length;
        // Add null terminator
        __destination[__index++] = (byte) 0;
        // The (byte) casts keep the low 8 bits of each shift, so the signed enum value goes out
        // big-endian; unpacking ORs the same four bytes back into an int, so negative values
        // round-trip too.
        __destination[__index++] = (byte)((int)erdType >>> 24);
        __destination[__index++] = (byte)((int)erdType >>> 16);
        __destination[__index++] = (byte)((int)erdType >>> 8);
        __destination[__index++] = (byte) ((int)erdType);

        // Each list helper writes the element count as 4 bytes, then each element in list order.
        __PackHelper1(targetBlocks, __destination,
                ref __index);

        __PackHelper2(pages, __destination,
                ref __index);

        dialer.PackWireBytes(__destination, ref __index);

        __PackHelper3(buttonsToActions, __destination,
                ref __index);
    }

    // Methods for converting to/from JSON

    public JsonNode ToJson()
    {
        // hdr is not written, and FromJson doesn't read it, so a JSON round trip leaves the header
        // as the receiving instance holds it. erdType goes out as its member name, or as digits
        // for an undefined value.
        return new JsonObject
        {
            { "stationId", stationId },
            { "erdType", erdType.ToString() },
            { "targetBlocks", __ToJsonHelper1(targetBlocks) },
            { "pages", __ToJsonHelper2(pages) },
            { "dialer", dialer.ToJson() },
            { "buttonsToActions", __ToJsonHelper3(buttonsToActions) }
        };

    }
    /// <summary>
    /// Lists are appended to, not replaced, so on a populated instance the existing entries stay
    /// ahead of the new ones; a fresh instance gets exactly the JSON contents. hdr is left
    /// unchanged.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        stationId = (string)jvalue["stationId"];
        // Enum.Parse accepts what ToJson writes and throws on any other text; a missing "erdType"
        // property makes the ToString call throw.
        erdType = (Welvitec.CmdPipe.BOA2.HWTypes.ERDType)Enum.Parse(
                typeof(Welvitec.CmdPipe.BOA2.HWTypes.ERDType), jvalue["erdType"].ToString());
        __FromJsonHelper1(jvalue["targetBlocks"], targetBlocks);
        __FromJsonHelper2(jvalue["pages"], pages);
        dialer.FromJson(jvalue["dialer"]);
        __FromJsonHelper3(jvalue["buttonsToActions"], buttonsToActions);
    }

    /// <summary>
    /// Each list becomes a JSON array of its elements' own JSON in list order, and an empty list
    /// gives [].
    /// </summary>
    private JsonNode __ToJsonHelper1(List<TargetBlockConfig> __member)
    {
        JsonArray __jarray = new JsonArray();
        foreach (TargetBlockConfig __e in __member) {
            __jarray.Add(__e.ToJson());
        }
        return __jarray;
    }
    private JsonNode __ToJsonHelper2(List<PageConfig> __member)
    {
        JsonArray __jarray = new JsonArray();
        foreach (PageConfig __e in __member) {
            __jarray.Add(__e.ToJson());
        }
        return __jarray;
    }
    private JsonNode __ToJsonHelper3(List<ButtonConfigToControlActionId> __member)
    {
        JsonArray __jarray = new JsonArray();
        foreach (ButtonConfigToControlActionId __e in __member) {
            __jarray.Add(__e.ToJson());
        }
        return __jarray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<TargetBlockConfig> __l)
    {
        // The cast throws if the property holds anything but an array; a missing property gives
        // null, and the foreach then throws.
        JsonArray __jarray = (JsonArray)jvalue;
        foreach (JsonNode __jnode in __jarray) {
            TargetBlockConfig __e = new TargetBlockConfig();
            __e.FromJson(__jnode);
            __l.Add(__e);
        }
    }
    private void __FromJsonHelper2(JsonNode jvalue, List<PageConfig> __l)
    {
        JsonArray __jarray = (JsonArray)jvalue;
        foreach (JsonNode __jnode in __jarray) {
            PageConfig __e = new PageConfig();
            __e.FromJson(__jnode);
            __l.Add(__e);
        }
    }
    private void __FromJsonHelper3(JsonNode jvalue, List<ButtonConfigToControlActionId> __l)
    {
        JsonArray __jarray = (JsonArray)jvalue;
        foreach (JsonNode __jnode in __jarray) {
            ButtonConfigToControlActionId __e = new ButtonConfigToControlActionId();
            __e.FromJson(__jnode);
            __l.Add(__e);
        }
    }

    // Methods for comparing values

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        // Compares field by field in wire order and stops at the first difference; null gives
        // false, and an argument of another type makes the cast throw rather than return false.
        if (__otherObj == null) {
            return false;
        }
        Configuration __item = (Configuration)__otherObj;
        if (!hdr.ValueEquals(__item.hdr)) {
            return false;
        }
        // String != is ordinal and case-sensitive, so "a" and "A" differ.
        if (stationId != __item.stationId) {
            return false;
        }
        if (erdType != __item.erdType) {
            return false;
        }
        if (!__CompareHelper1(targetBlocks, __item.targetBlocks)) {
            return false;
        }
        if (!__CompareHelper2(pages, __item.pages)) {
            return false;
        }
        if (!dialer.ValueEquals(__item.dialer)) {
            return false;
        }
        if (!__CompareHelper3(buttonsToActions, __item.buttonsToActions)) {
            return false;
        }
        return true;
    }







    /// <summary>
    /// Starts at 4 for the element count; a list of two elements of 10 and 12 bytes comes to 4 + 10
    /// + 12 = 26.
    /// </summary>
    private int __MemberSizeHelper1(List<TargetBlockConfig> __member)
    {
        int	__size = 4;

        foreach (TargetBlockConfig __element in __member) {
            __size += __element.WireByteSize;
        }
        return __size;
    }
    private int __MemberSizeHelper2(List<PageConfig> __member)
    {
        int	__size = 4;

        foreach (PageConfig __element in __member) {
            __size += __element.WireByteSize;
        }
        return __size;
    }
    private int __MemberSizeHelper3(List<ButtonConfigToControlActionId> __member)
    {
        int	__size = 4;

        foreach (ButtonConfigToControlActionId __element in __member) {
            __size += __element.WireByteSize;
        }
        return __size;
    }

    /// <summary>
    /// Reads a 4-byte count and then that many elements, each bounded by the record's __indexLimit.
    /// It fails if fewer than 4 bytes remain for the count, if the data ends before the count is
    /// reached, or if an element fails. Elements read before a failure stay in the list.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex,
                              int __indexLimit,
                              List<TargetBlockConfig> __sequenceList)
    {
        bool __result = true;
        if (__currentIndex + 4 <= __indexLimit) {
            // Extract the sequence count
            uint __item_count;
            __item_count = ((uint)__wireBytes[__currentIndex] << 24 |
                 (uint)__wireBytes[__currentIndex+1] << 16 |
                 (uint)__wireBytes[__currentIndex+2] << 8 |
                  (uint)__wireBytes[__currentIndex+3]);
            __currentIndex += 4;

            for (uint __elementIndex = 0; __elementIndex < __item_count;
                                                         __elementIndex++) {
                // Create an instance of an element.
                TargetBlockConfig __entry =
                    new TargetBlockConfig();
                // Catches a count larger than the elements actually present: with count 3 and only
                // two elements before the limit, the third pass lands here and fails.
                if (__currentIndex == __indexLimit) {
                    __result = false;
                    break;
                }
                // Hand the element the wire bytes to unpack.
                if (!__entry.UnpackWireBytes(__wireBytes, ref __currentIndex,
                                       __indexLimit)) {
                    __result = false;
                    break;
                }
                // Add the element to the sequence list
                __sequenceList.Add(__entry);
            }
        } else {
            __result = false;
        }
        return __result;
    }
    /// <summary>
    /// Same steps as __UnpackHelper1, for PageConfig elements.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex,
                              int __indexLimit,
                              List<PageConfig> __sequenceList)
    {
        bool __result = true;
        if (__currentIndex + 4 <= __indexLimit) {
            // Extract the sequence count
            uint __item_count;
            __item_count = ((uint)__wireBytes[__currentIndex] << 24 |
                 (uint)__wireBytes[__currentIndex+1] << 16 |
                 (uint)__wireBytes[__currentIndex+2] << 8 |
                  (uint)__wireBytes[__currentIndex+3]);
            __currentIndex += 4;

            for (uint __elementIndex = 0; __elementIndex < __item_count;
                                                         __elementIndex++) {
                // Create an instance of an element.
                PageConfig __entry =
                    new PageConfig();
                if (__currentIndex == __indexLimit) {
                    __result = false;
                    break;
                }
                // Hand the element the wire bytes to unpack.
                if (!__entry.UnpackWireBytes(__wireBytes, ref __currentIndex,
                                       __indexLimit)) {
                    __result = false;
                    break;
                }
                // Add the element to the sequence list
                __sequenceList.Add(__entry);
            }
        } else {
            __result = false;
        }
        return __result;
    }
    /// <summary>
    /// Same steps as __UnpackHelper1, for ButtonConfigToControlActionId elements.
    /// </summary>
    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex,
                              int __indexLimit,
                              List<ButtonConfigToControlActionId> __sequenceList)
    {
        bool __result = true;
        if (__currentIndex + 4 <= __indexLimit) {
            // Extract the sequence count
            uint __item_count;
            __item_count = ((uint)__wireBytes[__currentIndex] << 24 |
                 (uint)__wireBytes[__currentIndex+1] << 16 |
                 (uint)__wireBytes[__currentIndex+2] << 8 |
                  (uint)__wireBytes[__currentIndex+3]);
            __currentIndex += 4;

            for (uint __elementIndex = 0; __elementIndex < __item_count;
                                                         __elementIndex++) {
                // Create an instance of an element.
                ButtonConfigToControlActionId __entry =
                    new ButtonConfigToControlActionId();
                if (__currentIndex == __indexLimit) {
                    __result = false;
                    break;
                }
                // Hand the element the wire bytes to unpack.
                if (!__entry.UnpackWireBytes(__wireBytes, ref __currentIndex,
                                       __indexLimit)) {
                    __result = false;
                    break;
                }
                // Add the element to the sequence list
                __sequenceList.Add(__entry);
            }
        } else {
            __result = false;
        }
        return __result;
    }

    /// <summary>
    /// The count comes from List.Count and is written big-endian; the count and elements together
    /// must match what __MemberSizeHelper1 returned, or the record's length prefix is off.
    /// </summary>
    private void __PackHelper1(List<TargetBlockConfig> __member,
                               byte[] __destination, ref int __index)
    {
        // Populate the sequence count.
        int __count = __member.Count;
        __destination[__index++] = (byte)(__count >> 24);
        __destination[__index++] = (byte)(__count >> 16);
        __destination[__index++] = (byte)(__count >> 8);
        __destination[__index++] = (byte) __count;

        // Populate the sequence entries
        foreach (TargetBlockConfig __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
        }
    }
    private void __PackHelper2(List<PageConfig> __member,
                               byte[] __destination, ref int __index)
    {
        // Populate the sequence count.
        int __count = __member.Count;
        __destination[__index++] = (byte)(__count >> 24);
        __destination[__index++] = (byte)(__count >> 16);
        __destination[__index++] = (byte)(__count >> 8);
        __destination[__index++] = (byte) __count;

        // Populate the sequence entries
        foreach (PageConfig __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
        }
    }
    private void __PackHelper3(List<ButtonConfigToControlActionId> __member,
                               byte[] __destination, ref int __index)
    {
        // Populate the sequence count.
        int __count = __member.Count;
        __destination[__index++] = (byte)(__count >> 24);
        __destination[__index++] = (byte)(__count >> 16);
        __destination[__index++] = (byte)(__count >> 8);
        __destination[__index++] = (byte) __count;

        // Populate the sequence entries
        foreach (ButtonConfigToControlActionId __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
        }
    }
    /// <summary>
    /// Equal only when both sequences have the same length and each pair, taken in order, is
    /// ValueEquals. For [a, b] against [a, b, c] the loop ends cleanly, and the final MoveNext on
    /// the second finds c, so the result is false.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<TargetBlockConfig> __item1,
                                 IEnumerable<TargetBlockConfig> __item2)
    {
        IEnumerator<TargetBlockConfig> __e1 = __item1.GetEnumerator();
        IEnumerator<TargetBlockConfig> __e2 = __item2.GetEnumerator();

        try {
            while (__e1.MoveNext()) {
                if (!__e2.MoveNext()) {
                    return false;
                }
                if (!__e1.Current.ValueEquals(__e2.Current)) {
                    return false;
                }
            }
            return !__e2.MoveNext();
        } finally {
            // The finally disposes both enumerators on every return path, including the early
            // false returns.
            __e1.Dispose();
            __e2.Dispose();
        }
    }
    private bool __CompareHelper2(IEnumerable<PageConfig> __item1,
                                 IEnumerable<PageConfig> __item2)
    {
        IEnumerator<PageConfig> __e1 = __item1.GetEnumerator();
        IEnumerator<PageConfig> __e2 = __item2.GetEnumerator();

        try {
            while (__e1.MoveNext()) {
                if (!__e2.MoveNext()) {
                    return false;
                }
                if (!__e1.Current.ValueEquals(__e2.Current)) {
                    return false;
                }
            }
            return !__e2.MoveNext();
        } finally {
            __e1.Dispose();
            __e2.Dispose();
        }
    }
    private bool __CompareHelper3(IEnumerable<ButtonConfigToControlActionId> __item1,
                                 IEnumerable<ButtonConfigToControlActionId> __item2)
    {
        IEnumerator<ButtonConfigToControlActionId> __e1 = __item1.GetEnumerator();
        IEnumerator<ButtonConfigToControlActionId> __e2 = __item2.GetEnumerator();

        try {
            while (__e1.MoveNext()) {
                if (!__e2.MoveNext()) {
                    return false;
                }
                if (!__e1.Current.ValueEquals(__e2.Current)) {
                    return false;
                }
            }
            return !__e2.MoveNext();
        } finally {
            __e1.Dispose();
            __e2.Dispose();
        }
    }
}
}
