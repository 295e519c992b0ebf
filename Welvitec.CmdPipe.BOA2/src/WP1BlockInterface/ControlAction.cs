/*
 * Holds a control action, a mode plus four text fields, and converts it to and from a
 * length-prefixed big-endian wire form and JSON, and compares two actions field by field.
 * WireByteSize sums the packed sizes, and PackWireBytes writes the total length first and then the
 * fields. UnpackWireBytes reads the fields back in the same order and lets the record end early
 * after any field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
// Serial data structure.
[BAStructClass(CodingStyle.WireFormat, "ControlAction", "Configuration")]
public sealed class ControlAction : IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    // Member Variables
    private ControlActionMode mode;
    /// <summary>
    /// Each string goes on the wire as a 4-byte length that counts a zero terminator, then the
    /// UTF-8 bytes, then the terminator.
    /// </summary>
    private string ttpCommand;
    private string screenText;
    private string lightbarColor;
    private string pageFlipTargetId;

    // Constructor
    public ControlAction()
    {
        // These defaults are what a field keeps when an unpacked record ends before reaching it.
        mode = ControlActionMode.INVALID_CONTROLACTIONMODE;
        ttpCommand = string.Empty;
        screenText = string.Empty;
        lightbarColor = string.Empty;
        pageFlipTargetId = string.Empty;
    }

    // Accessor Methods
    public ControlActionMode Mode
    {
        get
        {
            return mode;
        }
        set
        {
            mode = value;
        }
    }
    public string TtpCommand
    {
        get
        {
            return ttpCommand;
        }
        set
        {
            ttpCommand = value;
        }
    }
    public string ScreenText
    {
        get
        {
            return screenText;
        }
        set
        {
            screenText = value;
        }
    }
    public string LightbarColor
    {
        get
        {
            return lightbarColor;
        }
        set
        {
            lightbarColor = value;
        }
    }
    public string PageFlipTargetId
    {
        get
        {
            return pageFlipTargetId;
        }
        set
        {
            pageFlipTargetId = value;
        }
    }

    // Methods for marshaling

    public int WireByteSize
    {

        // Recomputed on each read by UTF-8 encoding all four strings.
        get
        {
            // Each string costs 4 length bytes, its UTF-8 bytes and one terminator; "ON" costs 2 +
            // 5 = 7.
            int sttpCommand =
                (Encoding.UTF8.GetBytes(ttpCommand).Length + 5);
            int sscreenText =
                (Encoding.UTF8.GetBytes(screenText).Length + 5);
            int slightbarColor =
                (Encoding.UTF8.GetBytes(lightbarColor).Length + 5);
            int spageFlipTargetId =
                (Encoding.UTF8.GetBytes(pageFlipTargetId).Length + 5);
            // The 8 covers the 4-byte length prefix and the 4-byte mode. With all four strings
            // empty the record is 8 + 4 × 5 = 28 bytes, and setting ttpCommand to "ON" makes it
            // 30.
            return (8 +
                sttpCommand + sscreenText + slightbarColor +
                spageFlipTargetId );
        }
    }

    public bool SizeIsConstant
    {
        get
        {
            // False since all four strings vary in length.
            return (false	);
        }
    }

    public Type ValueType()
    {
        return typeof(ControlAction);
    }



    public object AsValue()
    {
        return this;
    }


    /// <summary>
    /// Reads one record from offset 0 of the whole array; bytes after it are not examined.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int index = 0;
        return
            UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }
    /// <summary>
    /// Reads the total length, limits reads to that span, and decodes mode and then the four
    /// strings in order. The record may stop at any field boundary, leaving later fields unchanged,
    /// but 1 to 3 leftover bytes where a field should start make it fail. On success __index moves
    /// by the full length, so extra bytes after pageFlipTargetId are skipped; on failure __index
    /// stays put, while fields already decoded keep their new values.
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
            // Read as a signed int, so a prefix with the top bit set turns negative and fails the
            // next test.
            structLength  = (__wireBytes[originalIndex] << 24 |
                             __wireBytes[originalIndex+1] << 16 |
                             __wireBytes[originalIndex+2] << 8 |
                             __wireBytes[originalIndex+3]);
            originalIndex += 4;
            // The length includes its own 4 bytes; a record holding only mode is 8, and any length
            // beyond the remaining bytes fails.
            if ((structLength <= 4) || (structLength > __indexLimit - __index)) {
                result = false;
            } else {
                // Skip over this structure.
                __indexLimit = __index + structLength;

                // Process the mode element (enum).
                if (originalIndex + 4 > __indexLimit) {
                    // Encountered data after the last element.
		    result = (originalIndex == __indexLimit);
                } else {
                    // Any 32-bit value is cast to ControlActionMode without checking that it is a
                    // defined member.
                    mode = (ControlActionMode)(
                                __wireBytes[originalIndex] << 24 |
                                __wireBytes[originalIndex+1] << 16 |
                                __wireBytes[originalIndex+2] << 8 |
                                __wireBytes[originalIndex+3]);
                    originalIndex += 4;

                    // Process the ttpCommand element (string).
                    if (originalIndex + 4 > __indexLimit) {
                        // Encountered data after the last element.
		        result = (originalIndex == __indexLimit);
                    } else {
                        uint
                            tsttpCommand;
                        // Read unsigned and checked against the bytes left in the record, so an
                        // oversized length fails instead of wrapping.
                        tsttpCommand = (uint)__wireBytes[originalIndex] << 24 |
                            (uint)__wireBytes[originalIndex+1] << 16 |
                            (uint)__wireBytes[originalIndex+2] << 8 |
                            __wireBytes[originalIndex+3];
                        originalIndex += 4;
                        if (tsttpCommand > (uint)(__indexLimit - originalIndex)) {
                            result = false;
                        } else {
                            // The last byte is dropped as the terminator, and a length of 0 or 1
                            // gives an empty string; length 3 followed by 'O', 'N', 0 yields "ON".
                            if (tsttpCommand > 1) {
                                ttpCommand = Encoding.UTF8.GetString(__wireBytes, originalIndex, (int)(tsttpCommand - 1));
                            } else {
                                ttpCommand = string.Empty;
                            }

                            // Moving past the full length skips the terminator and lands on the
                            // next field's length.
                            originalIndex += (int)tsttpCommand;

                            // Process the screenText element (string).
                            if (originalIndex + 4 > __indexLimit) {
                                // Encountered data after the last element.
		                result = (originalIndex == __indexLimit);
                            } else {
                                // screenText, lightbarColor and pageFlipTargetId repeat the same
                                // end, length, range and terminator steps.
                                uint
                                    tsscreenText;
                                tsscreenText = (uint)__wireBytes[originalIndex] << 24 |
                                    (uint)__wireBytes[originalIndex+1] << 16 |
                                    (uint)__wireBytes[originalIndex+2] << 8 |
                                    __wireBytes[originalIndex+3];
                                originalIndex += 4;
                                if (tsscreenText > (uint)(__indexLimit - originalIndex)) {
                                    result = false;
                                } else {
                                    if (tsscreenText > 1) {
                                        screenText = Encoding.UTF8.GetString(__wireBytes, originalIndex, (int)(tsscreenText - 1));
                                    } else {
                                        screenText = string.Empty;
                                    }

                                    originalIndex += (int)tsscreenText;

                                    // Process the lightbarColor element (string).
                                    if (originalIndex + 4 > __indexLimit) {
                                        // Encountered data after the last element.
		                        result = (originalIndex == __indexLimit);
                                    } else {
                                        uint
                                            tslightbarColor;
                                        tslightbarColor = (uint)__wireBytes[originalIndex] << 24 |
                                            (uint)__wireBytes[originalIndex+1] << 16 |
                                            (uint)__wireBytes[originalIndex+2] << 8 |
                                            __wireBytes[originalIndex+3];
                                        originalIndex += 4;
                                        if (tslightbarColor > (uint)(__indexLimit - originalIndex)) {
                                            result = false;
                                        } else {
                                            if (tslightbarColor > 1) {
                                                lightbarColor = Encoding.UTF8.GetString(__wireBytes, originalIndex, (int)(tslightbarColor - 1));
                                            } else {
                                                lightbarColor = string.Empty;
                                            }

                                            originalIndex += (int)tslightbarColor;

                                            // Process the pageFlipTargetId element (string).
                                            if (originalIndex + 4 > __indexLimit) {
                                                // Encountered data after the last element.
		                                result = (originalIndex == __indexLimit);
                                            } else {
                                                uint
                                                    tspageFlipTargetId;
                                                tspageFlipTargetId = (uint)__wireBytes[originalIndex] << 24 |
                                                    (uint)__wireBytes[originalIndex+1] << 16 |
                                                    (uint)__wireBytes[originalIndex+2] << 8 |
                                                    __wireBytes[originalIndex+3];
                                                originalIndex += 4;
                                                if (tspageFlipTargetId > (uint)(__indexLimit - originalIndex)) {
                                                    result = false;
                                                } else {
                                                    if (tspageFlipTargetId > 1) {
                                                        pageFlipTargetId = Encoding.UTF8.GetString(__wireBytes, originalIndex, (int)(tspageFlipTargetId - 1));
                                                    } else {
                                                        pageFlipTargetId = string.Empty;
                                                    }

                                                    // Bytes left before __indexLimit after this string
                                                    // are not read; result stays true, and the final
                                                    // index move skips them.
                                                    originalIndex += (int)tspageFlipTargetId;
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

        if (result == true) {
            // The current index should point past the structLength.
            // We need to increment the passed in __index to one past the
            // end of the structLength.
            __index = __index + (int)structLength;
        }
        return result;
    }

    /// <summary>
    /// Computes the size once, so the length prefix equals the allocated array length.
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
    /// No bounds check: the caller's buffer needs WireByteSize free bytes from __index, and __index
    /// ends just past the record.
    /// </summary>
    public void PackWireBytes(byte[] __destination,
                              ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination,
                              ref int __index, int __structSize)
    {


        // Writes the total size big-endian; 28 becomes 00 00 00 1C.
        __destination[__index++] = (byte)(__structSize >> 24);

        __destination[__index++] = (byte)(__structSize >> 16);

        __destination[__index++] = (byte)(__structSize >> 8);

        __destination[__index++] = (byte)__structSize;
        // The (byte) casts keep the low 8 bits of each shift, so mode goes out as a big-endian
        // signed value; 2 is written 00 00 00 02.
        __destination[__index++] = (byte)((int)mode >>> 24);
        __destination[__index++] = (byte)((int)mode >>> 16);
        __destination[__index++] = (byte)((int)mode >>> 8);
        __destination[__index++] = (byte) ((int)mode);
        // Process ttpCommand (string).
        byte[] ttpCommandBytes = Encoding.UTF8.GetBytes(ttpCommand);
        // The length counts UTF-8 bytes plus the terminator, so "ON" writes 3; the order of these
        // writes must match UnpackWireBytes and WireByteSize.
        int len = ttpCommandBytes.Length + 1;
        __destination[__index++] = (byte)(len >> 24);
        __destination[__index++] = (byte)(len >> 16);
        __destination[__index++] = (byte)(len >> 8);
        __destination[__index++] = (byte) len;
        // CopyTo places the bytes right after the length but doesn't move __index, so it is
        // advanced by hand on the next line.
        ttpCommandBytes.CopyTo(__destination, __index);
        __index += ttpCommandBytes.Length;
        // Add null terminator
        __destination[__index++] = (byte) 0;
        // Process screenText (string).
        byte[] screenTextBytes = Encoding.UTF8.GetBytes(screenText);
        len = screenTextBytes.Length + 1;
        __destination[__index++] = (byte)(len >> 24);
        __destination[__index++] = (byte)(len >> 16);
        __destination[__index++] = (byte)(len >> 8);
        __destination[__index++] = (byte) len;
        screenTextBytes.CopyTo(__destination, __index);
        __index += screenTextBytes.Length;
        // Add null terminator
        __destination[__index++] = (byte) 0;
        // Process lightbarColor (string).
        byte[] lightbarColorBytes = Encoding.UTF8.GetBytes(lightbarColor);
        len = lightbarColorBytes.Length + 1;
        __destination[__index++] = (byte)(len >> 24);
        __destination[__index++] = (byte)(len >> 16);
        __destination[__index++] = (byte)(len >> 8);
        __destination[__index++] = (byte) len;
        lightbarColorBytes.CopyTo(__destination, __index);
        __index += lightbarColorBytes.Length;
        // Add null terminator
        __destination[__index++] = (byte) 0;
        // Process pageFlipTargetId (string).
        byte[] pageFlipTargetIdBytes = Encoding.UTF8.GetBytes(pageFlipTargetId);
        len = pageFlipTargetIdBytes.Length + 1;
        __destination[__index++] = (byte)(len >> 24);
        __destination[__index++] = (byte)(len >> 16);
        __destination[__index++] = (byte)(len >> 8);
        __destination[__index++] = (byte) len;
        pageFlipTargetIdBytes.CopyTo(__destination, __index);
        __index += pageFlipTargetIdBytes.Length;
        // Add null terminator
        __destination[__index++] = (byte) 0;
    }

    // Methods for converting to/from JSON

    public JsonNode ToJson()
    {
        // mode is written by member name, or as digits for an undefined value; the strings go out
        // unchanged.
        return new JsonObject
        {
            { "mode", mode.ToString() },
            { "ttpCommand", ttpCommand },
            { "screenText", screenText },
            { "lightbarColor", lightbarColor },
            { "pageFlipTargetId", pageFlipTargetId }
        };

    }
    public void FromJson(JsonNode jvalue)
    {
        // Enum.Parse reads back what ToJson writes and throws on other text; a missing "mode"
        // property makes the ToString call throw.
        mode = (ControlActionMode)Enum.Parse(
                typeof(ControlActionMode), jvalue["mode"].ToString());
        // A missing property gives null here, not the empty string the constructor sets.
        ttpCommand = (string)jvalue["ttpCommand"];
        screenText = (string)jvalue["screenText"];
        lightbarColor = (string)jvalue["lightbarColor"];
        pageFlipTargetId = (string)jvalue["pageFlipTargetId"];
    }



    // Methods for comparing values

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        // Stops at the first differing field; null gives false, and an argument of another type
        // makes the cast throw.
        if (__otherObj == null) {
            return false;
        }
        ControlAction __item = (ControlAction)__otherObj;
        if (mode != __item.mode) {
            return false;
        }
        // Ordinal, case-sensitive string comparison, so values that differ only in case are
        // unequal.
        if (ttpCommand != __item.ttpCommand) {
            return false;
        }
        if (screenText != __item.screenText) {
            return false;
        }
        if (lightbarColor != __item.lightbarColor) {
            return false;
        }
        if (pageFlipTargetId != __item.pageFlipTargetId) {
            return false;
        }
        return true;
    }






}
}
