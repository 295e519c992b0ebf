/*
 * Holds four text labels and converts them to and from a big-endian byte record, a JSON object and
 * a field-by-field equality check. The record starts with a 4-byte total length that counts
 * itself. Each label follows as a 4-byte length, its UTF-8 bytes and a zero terminator, and that
 * length includes the terminator. WireByteSize must match, byte for byte, what PackWireBytes
 * writes, because the packing overloads size their destination from it. Unpacking reads the same
 * layout back and accepts a record that stops after any whole label, leaving the labels it did not
 * reach as they were.
 */
using System;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.HD1;

public sealed class SoftButtonSettings : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{

  private string label1;
  private string label2;
  private string label3;
  private string label4;

  public SoftButtonSettings()
  {
    label1 = string.Empty;
    label2 = string.Empty;
    label3 = string.Empty;
    label4 = string.Empty;
  }

  /// <summary>
  /// Each label starts as an empty string, but the setters accept any value, including null.
  /// WireByteSize and packing pass every label to Encoding.UTF8.GetBytes, which throws on null.
  /// </summary>
  public string Label1 { get => label1; set => label1 = value; }
  public string Label2 { get => label2; set => label2 = value; }
  public string Label3 { get => label3; set => label3 = value; }
  public string Label4 { get => label4; set => label4 = value; }

  /// <summary>
  /// Each label costs its UTF-8 byte count plus 5: four bytes for its length prefix and one for the
  /// zero terminator. The leading 4 is the record's own length. For labels "OK", "", "", "" this
  /// gives 4 + 7 + 5 + 5 + 5 = 26.
  /// </summary>
  public int WireByteSize =>
    4
    + (Encoding.UTF8.GetBytes(label1).Length + 5)
    + (Encoding.UTF8.GetBytes(label2).Length + 5)
    + (Encoding.UTF8.GetBytes(label3).Length + 5)
    + (Encoding.UTF8.GetBytes(label4).Length + 5);

  /// <summary>
  /// False because the packed length grows with the UTF-8 length of each label.
  /// </summary>
  public bool SizeIsConstant => false;

  public Type ValueType()
  {
    return typeof(SoftButtonSettings);
  }

  public object AsValue()
  {
    return this;
  }

  /// <summary>
  /// Treats the whole array as the limit and starts at offset zero, so bytes past the record's
  /// stated length are ignored.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes)
  {
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// Labels decoded before a later check fails keep their new values even though the call returns
  /// false.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    var startIndex = __index;
    int __structSize = 0;
    bool result = startIndex + 4 <= __indexLimit;
    // With fewer than four bytes left there is no record; result is false and __index does not
    // move.
    if (startIndex + 4 <= __indexLimit)
    {
      // len = N (includes len)
      __structSize = (__wireBytes[startIndex] << 24) +
        (__wireBytes[startIndex + 1] << 16) +
        (__wireBytes[startIndex + 2] << 8) +
        (__wireBytes[startIndex + 3]);
      startIndex += 4;
      // A stated length of 4 or less leaves no room for any label. A length that reaches past
      // __indexLimit would read beyond the caller's range. Both reject the record.
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
      {
        result = false;
      }
      else
      {
        // From here the limit is this record's own end, so no label read can spill into whatever
        // follows it in the buffer.
        __indexLimit = __index + __structSize;
        if (startIndex + 4 > __indexLimit)
        {
          // A record that ends right after its length succeeds and changes no label. One to three
          // stray bytes fail.
          result = startIndex == __indexLimit;
        }
        else
        {
          // Each label's length counts its UTF-8 bytes plus the terminator, so "OK" arrives as 3.
          var ____details = (uint)((__wireBytes[startIndex++] << 24)
            + (__wireBytes[startIndex++] << 16)
            + (__wireBytes[startIndex++] << 8)
            + (__wireBytes[startIndex++]));
          if (startIndex + (int)____details > __indexLimit)
          {
            result = false;
          }
          else
          {
            // A length of 0 or 1 gives an empty label. Otherwise the last byte is dropped as the
            // terminator, so a length of 3 decodes two bytes.
            if (____details > 1)
            {
              label1 = Encoding.UTF8.GetString(__wireBytes, startIndex, (int)____details - 1);
            }
            else
            {
              label1 = string.Empty;
            }
            // Skips the full stated length, terminator included, to land on the next label's
            // prefix.
            startIndex += (int)____details;
            // <END SEQ>

            if (startIndex + 4 > __indexLimit)
            {
              // Ending exactly here accepts the record and leaves label2 through label4 unchanged.
              result = startIndex == __indexLimit;
            }
            else
            {
              ____details = (uint)((__wireBytes[startIndex++] << 24)
                + (__wireBytes[startIndex++] << 16)
                + (__wireBytes[startIndex++] << 8)
                + (__wireBytes[startIndex++]));
              if (startIndex + (int)____details > __indexLimit)
              {
                result = false;
              }
              else
              {
                if (____details > 1)
                {
                  label2 = Encoding.UTF8.GetString(__wireBytes, startIndex, (int)____details - 1);
                }
                else
                {
                  label2 = string.Empty;
                }
                startIndex += (int)____details;
                // <END SEQ>

                if (startIndex + 4 > __indexLimit)
                {
                  result = startIndex == __indexLimit;
                }
                else
                {
                  ____details = (uint)((__wireBytes[startIndex++] << 24)
                    + (__wireBytes[startIndex++] << 16)
                    + (__wireBytes[startIndex++] << 8)
                    + (__wireBytes[startIndex++]));
                  if (startIndex + (int)____details > __indexLimit)
                  {
                    result = false;
                  }
                  else
                  {
                    if (____details > 1)
                    {
                      label3 = Encoding.UTF8.GetString(__wireBytes, startIndex, (int)____details - 1);
                    }
                    else
                    {
                      label3 = string.Empty;
                    }
                    startIndex += (int)____details;
                    // <END SEQ>

                    if (startIndex + 4 > __indexLimit)
                    {
                      result = startIndex == __indexLimit;
                    }
                    else
                    {
                      ____details = (uint)((__wireBytes[startIndex++] << 24)
                        + (__wireBytes[startIndex++] << 16)
                        + (__wireBytes[startIndex++] << 8)
                        + (__wireBytes[startIndex++]));
                      if (startIndex + (int)____details > __indexLimit)
                      {
                        result = false;
                      }
                      else
                      {
                        if (____details > 1)
                        {
                          label4 = Encoding.UTF8.GetString(__wireBytes, startIndex, (int)____details - 1);
                        }
                        else
                        {
                          label4 = string.Empty;
                        }
                        startIndex += (int)____details;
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
    if (result)
    {
      // Advancing by __structSize rather than startIndex skips any bytes a longer record carries
      // after label4. On failure __index is not moved.
      __index = __index + __structSize;
    }
    return result;
  }

  /// <summary>
  /// Allocates exactly WireByteSize bytes, so the result holds one complete record and nothing
  /// more.
  /// </summary>
  public byte[] PackWireBytes()
  {
    var size = WireByteSize;
    var destination = new byte[size];
    int __index = 0;
    PackWireBytes(destination, ref __index, size);
    return destination;
  }

  /// <summary>
  /// The caller must leave WireByteSize bytes free from __index. On return __index sits just past
  /// the record.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }

  /// <summary>
  /// Writes the fields in the order UnpackWireBytes reads them, with __structSize as the leading
  /// length.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    // len = N
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize);
    {
      var ____bytes = Encoding.UTF8.GetBytes(label1);
      // The prefix counts the terminator written after the bytes, which matches the length minus
      // one that unpacking decodes.
      var ____structSize = ____bytes.Length + 1;
      __destination[__index++] = (byte)(____structSize >> 24);
      __destination[__index++] = (byte)(____structSize >> 16);
      __destination[__index++] = (byte)(____structSize >> 8);
      __destination[__index++] = (byte)(____structSize);
      ____bytes.CopyTo(__destination, __index);
      __index += ____bytes.Length;
      // Zero terminator; unpacking skips it rather than decoding it.
      __destination[__index++] = 0;

      // <END SEQ>
      ____bytes = Encoding.UTF8.GetBytes(label2);
      ____structSize = ____bytes.Length + 1;
      __destination[__index++] = (byte)(____structSize >> 24);
      __destination[__index++] = (byte)(____structSize >> 16);
      __destination[__index++] = (byte)(____structSize >> 8);
      __destination[__index++] = (byte)(____structSize);
      ____bytes.CopyTo(__destination, __index);
      __index += ____bytes.Length;
      __destination[__index++] = 0;

      // <END SEQ>
      ____bytes = Encoding.UTF8.GetBytes(label3);
      ____structSize = ____bytes.Length + 1;
      __destination[__index++] = (byte)(____structSize >> 24);
      __destination[__index++] = (byte)(____structSize >> 16);
      __destination[__index++] = (byte)(____structSize >> 8);
      __destination[__index++] = (byte)(____structSize);
      ____bytes.CopyTo(__destination, __index);
      __index += ____bytes.Length;
      __destination[__index++] = 0;

      // <END SEQ>
      ____bytes = Encoding.UTF8.GetBytes(label4);
      ____structSize = ____bytes.Length + 1;
      __destination[__index++] = (byte)(____structSize >> 24);
      __destination[__index++] = (byte)(____structSize >> 16);
      __destination[__index++] = (byte)(____structSize >> 8);
      __destination[__index++] = (byte)(____structSize);
      ____bytes.CopyTo(__destination, __index);
      __index += ____bytes.Length;
      __destination[__index++] = 0;
      // <END SEQ>
    }
  }

  public System.Text.Json.Nodes.JsonNode ToJson()
  {
    // FromJson reads back these same four key names.
    System.Text.Json.Nodes.JsonObject result = new System.Text.Json.Nodes.JsonObject {
      { "label1", label1 },
      { "label2", label2 },
      { "label3", label3 },
      { "label4", label4 }
    };
    return result;
  }

  /// <summary>
  /// Each key is read separately; a key missing from the JSON sets that label to empty rather than
  /// leaving it unchanged.
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
  {
    label1 = (string)jvalue["label1"] ?? string.Empty;
    label2 = (string)jvalue["label2"] ?? string.Empty;
    label3 = (string)jvalue["label3"] ?? string.Empty;
    label4 = (string)jvalue["label4"] ?? string.Empty;
  }

  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    if (__otherObj == null)
    {
      return false;
    }
    // Null returns false above. Any other type makes this cast throw InvalidCastException. The
    // labels compare with string inequality, which is ordinal and case-sensitive, so "ok" and "OK"
    // differ.
    var __other = (SoftButtonSettings)__otherObj;
    if (label1 != __other.label1)
    {
      return false;
    }
    if (label2 != __other.label2)
    {
      return false;
    }
    if (label3 != __other.label3)
    {
      return false;
    }
    if (label4 != __other.label4)
    {
      return false;
    }
    return true;
  }
}
