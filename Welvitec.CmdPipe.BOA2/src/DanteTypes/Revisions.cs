/*
 * Carries two major/minor/bugfix version triples and one four-part major/minor/dot/build version,
 * as a fixed 16-byte big-endian record and as a flat JSON object. The record is a 4-byte size that
 * counts itself, followed by 12 payload bytes in field order. Each bugfix value takes 2 bytes,
 * high byte first. Unpacking accepts any record whose declared size ends exactly on a field
 * boundary; it fills only the fields that fit, leaves the rest untouched, and skips bytes beyond
 * the 12 it knows.
 */
using System;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.DanteTypes;
public sealed class Revisions :
  IBAWireStructMarshalingClass,
  IBAJsonClass,
  IBAObjectClass
{
  private byte danteAPIVersion_major;
  private byte danteAPIVersion_minor;
  private ushort danteAPIVersion_bugfix;
  private byte ubootVersion_major;
  private byte ubootVersion_minor;
  private ushort ubootVersion_bugfix;
  private byte welvitecVersion_major;
  private byte welvitecVersion_minor;
  private byte welvitecVersion_dot;
  private byte welvitecVersion_build;
  public byte DanteAPIVersion_major
  {
    get
    {
      return danteAPIVersion_major;
    }
    set
    {
      danteAPIVersion_major = value;
    }
  }
  public byte DanteAPIVersion_minor
  {
    get
    {
      return danteAPIVersion_minor;
    }
    set
    {
      danteAPIVersion_minor = value;
    }
  }
  public ushort DanteAPIVersion_bugfix
  {
    get
    {
      return danteAPIVersion_bugfix;
    }
    set
    {
      danteAPIVersion_bugfix = value;
    }
  }
  public byte UbootVersion_major
  {
    get
    {
      return ubootVersion_major;
    }
    set
    {
      ubootVersion_major = value;
    }
  }
  public byte UbootVersion_minor
  {
    get
    {
      return ubootVersion_minor;
    }
    set
    {
      ubootVersion_minor = value;
    }
  }
  public ushort UbootVersion_bugfix
  {
    get
    {
      return ubootVersion_bugfix;
    }
    set
    {
      ubootVersion_bugfix = value;
    }
  }
  public byte WelvitecVersion_major
  {
    get
    {
      return welvitecVersion_major;
    }
    set
    {
      welvitecVersion_major = value;
    }
  }
  public byte WelvitecVersion_minor
  {
    get
    {
      return welvitecVersion_minor;
    }
    set
    {
      welvitecVersion_minor = value;
    }
  }
  public byte WelvitecVersion_dot
  {
    get
    {
      return welvitecVersion_dot;
    }
    set
    {
      welvitecVersion_dot = value;
    }
  }
  public byte WelvitecVersion_build
  {
    get
    {
      return welvitecVersion_build;
    }
    set
    {
      welvitecVersion_build = value;
    }
  }
  public int WireByteSize
  {
    get
    {
      int index;
      // The 4-byte size header plus 12 payload bytes: eight single-byte fields and two 2-byte
      // bugfix values.
      index = 4 + 12;
      return index;
    }
  }
  /// <summary>
  /// True because no field varies in length, so every packed record is exactly 16 bytes.
  /// </summary>
  public bool SizeIsConstant
  {
    get
    {
      return true;
    }
  }
  public Type ValueType()
  {
    return typeof(Revisions);
  }
  public object AsValue()
  {
    return this;
  }
  public bool UnpackWireBytes(byte[] __wireBytes)
  {
    int x = 0;
    return UnpackWireBytes(__wireBytes, ref x, __wireBytes.Length);
  }
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    int index;
    int __structSize;
    bool value;
    value = false;
    index = __index;
    __structSize = 0;
    value = true;
    value = value && (4 <= (__indexLimit - __index));
    if (value)
    {
      __structSize = __wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3];
      index += 4;
      // The size includes its own 4 bytes. A value of 4 or less fails, as does one that reaches
      // past the caller's limit.
      value = value && (4 < __structSize);
      value = value && ((__index + __structSize) <= __indexLimit);
      if (value)
      {
        // The limit is narrowed to this record so the field reads below cannot consume bytes that
        // belong to whatever follows it.
        __indexLimit = __index + __structSize;
        value = value && (index < __indexLimit);
        if (value)
        {
          danteAPIVersion_major = __wireBytes[index++];
          // Each step either reads the next field or, if too few bytes remain for it, succeeds
          // only when the record ends exactly there. With a declared size of 8, the two API bytes
          // and the 2-byte API bugfix reach 8, so the call succeeds and all later fields stay
          // unchanged. With a size of 7, only one byte is left for the bugfix; 6 differs from 7,
          // so the call fails.
          if (index >= __indexLimit)
            value = index == __indexLimit;
          else
          {
            danteAPIVersion_minor = __wireBytes[index++];
            // A 2-byte field needs both bytes present. A single leftover byte makes the record
            // invalid rather than being read.
            if (2 > (__indexLimit - index))
              value = index == __indexLimit;
            else
            {
              // Big-endian, high byte first, in the same order the packing writes it.
              danteAPIVersion_bugfix = (ushort)((uint)__wireBytes[index] << 8 | (uint)__wireBytes[index + 1]);
              index += 2;
              if (index >= __indexLimit)
                value = index == __indexLimit;
              else
              {
                ubootVersion_major = __wireBytes[index++];
                if (index >= __indexLimit)
                  value = index == __indexLimit;
                else
                {
                  ubootVersion_minor = __wireBytes[index++];
                  if (2 > (__indexLimit - index))
                    value = index == __indexLimit;
                  else
                  {
                    ubootVersion_bugfix = (ushort)((uint)__wireBytes[index] << 8 | (uint)__wireBytes[index + 1]);
                    index += 2;
                    if (index >= __indexLimit)
                      value = index == __indexLimit;
                    else
                    {
                      welvitecVersion_major = __wireBytes[index++];
                      if (index >= __indexLimit)
                        value = index == __indexLimit;
                      else
                      {
                        welvitecVersion_minor = __wireBytes[index++];
                        if (index >= __indexLimit)
                          value = index == __indexLimit;
                        else
                        {
                          welvitecVersion_dot = __wireBytes[index++];
                          // The build byte is the last known field. A record longer than 16 bytes
                          // still succeeds, and its extra bytes are skipped through the declared
                          // size.
                          if (index >= __indexLimit)
                            value = index == __indexLimit;
                          else
                            welvitecVersion_build = __wireBytes[index++];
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
    // The caller's index advances by the declared size, not by the bytes read, so longer records
    // are stepped over whole. On failure the index stays put, though fields read before the
    // failure keep their values.
    if (value)
      __index = __index + __structSize;
    return value;
  }
  public byte[] PackWireBytes()
  {
    int structSize;
    byte[] wireBytes;
    int tempI;
    structSize = WireByteSize;
    wireBytes = new byte[structSize];
    tempI = 0;
    PackWireBytes(wireBytes, ref tempI, structSize);
    return wireBytes;
  }
  /// <summary>
  /// The destination needs 16 free bytes from the index, and the index ends 16 bytes further on.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    // The size header is written first, high byte first, in the order UnpackWireBytes reads it.
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)__structSize;
    __destination[__index++] = danteAPIVersion_major;
    __destination[__index++] = danteAPIVersion_minor;
    // Bugfix values are split into the high byte and then the low byte.
    __destination[__index++] = (byte)(danteAPIVersion_bugfix >> 8);
    __destination[__index++] = (byte)danteAPIVersion_bugfix;
    __destination[__index++] = ubootVersion_major;
    __destination[__index++] = ubootVersion_minor;
    __destination[__index++] = (byte)(ubootVersion_bugfix >> 8);
    __destination[__index++] = (byte)ubootVersion_bugfix;
    __destination[__index++] = welvitecVersion_major;
    __destination[__index++] = welvitecVersion_minor;
    __destination[__index++] = welvitecVersion_dot;
    __destination[__index++] = welvitecVersion_build;
  }
  /// <summary>
  /// Each field becomes its own numeric property named after the field, and FromJson reads those
  /// same names back.
  /// </summary>
  public JsonNode ToJson()
  {
    return new JsonObject
    {
      {
        "danteAPIVersion_major",
        (JsonNode)danteAPIVersion_major
      },
      {
        "danteAPIVersion_minor",
        (JsonNode)danteAPIVersion_minor
      },
      {
        "danteAPIVersion_bugfix",
        (JsonNode)danteAPIVersion_bugfix
      },
      {
        "ubootVersion_major",
        (JsonNode)ubootVersion_major
      },
      {
        "ubootVersion_minor",
        (JsonNode)ubootVersion_minor
      },
      {
        "ubootVersion_bugfix",
        (JsonNode)ubootVersion_bugfix
      },
      {
        "welvitecVersion_major",
        (JsonNode)welvitecVersion_major
      },
      {
        "welvitecVersion_minor",
        (JsonNode)welvitecVersion_minor
      },
      {
        "welvitecVersion_dot",
        (JsonNode)welvitecVersion_dot
      },
      {
        "welvitecVersion_build",
        (JsonNode)welvitecVersion_build
      }
    };
  }
  /// <summary>
  /// Every field is read here. A missing
  /// key makes the cast throw.
  /// </summary>
  public void FromJson(JsonNode jvalue)
  {
    danteAPIVersion_major = (byte)jvalue["danteAPIVersion_major"];
    danteAPIVersion_minor = (byte)jvalue["danteAPIVersion_minor"];
    danteAPIVersion_bugfix = (ushort)jvalue["danteAPIVersion_bugfix"];
    ubootVersion_major = (byte)jvalue["ubootVersion_major"];
    ubootVersion_minor = (byte)jvalue["ubootVersion_minor"];
    ubootVersion_bugfix = (ushort)jvalue["ubootVersion_bugfix"];
    welvitecVersion_major = (byte)jvalue["welvitecVersion_major"];
    welvitecVersion_minor = (byte)jvalue["welvitecVersion_minor"];
    welvitecVersion_dot = (byte)jvalue["welvitecVersion_dot"];
    welvitecVersion_build = (byte)jvalue["welvitecVersion_build"];
  }
  /// <summary>
  /// Compares field by field and stops at the first difference. A null argument gives false, and an
  /// argument of another type makes the cast throw.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    Revisions nVal;
    if (__otherObj == null)
      return false;
    nVal = (Revisions)__otherObj;
    if (danteAPIVersion_major != nVal.danteAPIVersion_major)
      return false;
    if (danteAPIVersion_minor != nVal.danteAPIVersion_minor)
      return false;
    if (danteAPIVersion_bugfix != nVal.danteAPIVersion_bugfix)
      return false;
    if (ubootVersion_major != nVal.ubootVersion_major)
      return false;
    if (ubootVersion_minor != nVal.ubootVersion_minor)
      return false;
    if (ubootVersion_bugfix != nVal.ubootVersion_bugfix)
      return false;
    if (welvitecVersion_major != nVal.welvitecVersion_major)
      return false;
    if (welvitecVersion_minor != nVal.welvitecVersion_minor)
      return false;
    if (welvitecVersion_dot != nVal.welvitecVersion_dot)
      return false;
    if (welvitecVersion_build != nVal.welvitecVersion_build)
      return false;
    return true;
  }
  /// <summary>
  /// All versions start at zero, and on a fresh instance that is also the value kept by any field a
  /// short record omits.
  /// </summary>
  public Revisions()
  {
    danteAPIVersion_major = (byte)0;
    danteAPIVersion_minor = (byte)0;
    danteAPIVersion_bugfix = (ushort)0;
    ubootVersion_major = (byte)0;
    ubootVersion_minor = (byte)0;
    ubootVersion_bugfix = (ushort)0;
    welvitecVersion_major = (byte)0;
    welvitecVersion_minor = (byte)0;
    welvitecVersion_dot = (byte)0;
    welvitecVersion_build = (byte)0;
  }
}
