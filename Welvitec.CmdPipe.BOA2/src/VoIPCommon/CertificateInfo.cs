/*
 * CertificateInfo holds four text values: issuer, issued-to, and the validity start and end kept
 * as plain strings. It converts them to and from a big-endian, length-prefixed byte layout, to and
 * from a JSON object, and compares them field by field. WireByteSize gives the exact buffer size
 * that PackWireBytes fills. UnpackWireBytes reads the same layout, bounded by the struct size
 * declared in its header. On success it moves the caller's index past the whole declared size, so
 * bytes after the four known fields are skipped.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
/// <summary>
/// Certificate Info
/// </summary>
public sealed class CertificateInfo: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
  /// <summary>
  /// The constructor sets all four to empty strings, so a new instance packs as four zero-length
  /// strings.
  /// </summary>
  private string issuer;
  private string issuedTo;
  private string validFrom;
  private string validTo;
  /// <summary>
  /// Initializes a new instance of the <see cref="CertificateInfo"/> class having default properties.
  /// </summary>
  public CertificateInfo()
  {
  issuer = System.String.Empty;
  issuedTo = System.String.Empty;
  validFrom = System.String.Empty;
  validTo = System.String.Empty;
  }

  /// <summary>
  /// Who signed the cert
  /// </summary>
  public string Issuer
  {
    get
    {
      return issuer;
    }
    set
    {
      issuer = value;
    }
  }
  /// <summary>
  /// Who was the cert issued to
  /// </summary>
  public string IssuedTo
  {
    get
    {
      return issuedTo;
    }
    set
    {
      issuedTo = value;
    }
  }
  /// <summary>
  /// Date cert became valid
  /// </summary>
  public string ValidFrom
  {
    get
    {
      return validFrom;
    }
    set
    {
      validFrom = value;
    }
  }
  /// <summary>
  /// Date cert expires
  /// </summary>
  public string ValidTo
  {
    get
    {
      return validTo;
    }
    set
    {
      validTo = value;
    }
  }

  /// <summary>
  /// Wire size
  /// </summary>
  public int WireByteSize
  {
    get
    {
      // The leading 4 is the struct-size header. Each string then costs its UTF-8 byte count (not
      // its character count) plus 5: a 4-byte length prefix and a terminating zero byte. Example:
      // issuer "CA" with the others empty gives 4 + 7 + 5 + 5 + 5 = 26.
      return
        4 +
        System.Text.Encoding.UTF8.GetBytes(issuer).Length + 5 +
        System.Text.Encoding.UTF8.GetBytes(issuedTo).Length + 5 +
        System.Text.Encoding.UTF8.GetBytes(validFrom).Length + 5 +
        System.Text.Encoding.UTF8.GetBytes(validTo).Length + 5;
    }
  }

  /// <summary>
  /// Declare fixed size
  /// </summary>
  public bool SizeIsConstant
  {
    // The size changes with the string contents, so callers cannot assume a fixed length.
    get { return false; }
  }

  /// <summary>
  /// Get this type
  /// </summary>
  public System.Type ValueType()
  {
    return GetType();
  }

  /// <summary>
  /// Get this as base type
  /// </summary>
  public object AsValue()
  {
    return this;
  }

  /// <summary>
  /// Unpack wire bytes
  /// </summary>
  /// <param name="__wireBytes">Byte array with the data</param>
  /// <returns>Success</returns>
  public bool UnpackWireBytes(byte [] __wireBytes)
  {
    // Parses from offset 0 with the whole array as the limit; the advanced index is discarded.
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// Unpack wire bytes
  /// </summary>
  /// <param name="__wireBytes">Byte array with the data</param>
  /// <param name="__index">Index to start extracting the struct</param>
  /// <param name="__indexLimit">Index where proper parsing is expected to end</param>
  /// <returns>Success</returns>
  public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
  {
    // __currentIndex walks the fields, while __index keeps the struct start until the parse
    // succeeds.
    int __currentIndex = __index;
    int __structSize = 0;
    bool __success = false;

    if (__currentIndex+4 <= __indexLimit)
    {
      // The header is read big-endian into an int. A first byte of 0x80 or more gives a negative
      // size, which the check below rejects.
      __structSize = (__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) |
                     (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3];
      __currentIndex += 4;

      // reject negative and too-small indexes, and ones that go off the end of the buffer provided
      if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
      {
        __success = false;
      }
      else
      {
        // The limit is narrowed to the declared struct end, so field reads cannot run into data
        // that follows this struct in the buffer.
        __indexLimit = __index + __structSize;
        __success = true;

        // issuer (string)

        if (__currentIndex + 4 <= __indexLimit)
        {
          // The length is read as uint, and int plus uint is evaluated as long. A huge declared
          // length therefore fails the bound check below instead of wrapping around.
          uint __issuerSize =
                             (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) |
                             (((uint)__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3];
          __currentIndex += 4;

          if (__currentIndex + __issuerSize <= __indexLimit)
          {
            // The length counts the terminating zero, so only size - 1 bytes are decoded and the
            // terminator itself is not checked. Lengths 0 and 1 both give an empty string.
            // Example: 00 00 00 03 'C' 'A' 00 decodes as "CA" and advances 3 bytes.
            issuer =
              (__issuerSize > 1) ? System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__issuerSize - 1)) : System.String.Empty;
            // Skips the text and its terminator, placing the index on the next field's length
            // prefix.
            __currentIndex += (int)__issuerSize;

            // issuedTo (string)

            if (__currentIndex + 4 <= __indexLimit)
            {
              uint __issuedToSize =
                                   (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) |
                                   (((uint)__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3];
              __currentIndex += 4;

              if (__currentIndex + __issuedToSize <= __indexLimit)
              {
                issuedTo =
                  (__issuedToSize > 1) ? System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__issuedToSize - 1)) : System.String.Empty;
                __currentIndex += (int)__issuedToSize;

                // validFrom (string)

                if (__currentIndex + 4 <= __indexLimit)
                {
                  uint __validFromSize =
                                        (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) |
                                        (((uint)__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3];
                  __currentIndex += 4;

                  if (__currentIndex + __validFromSize <= __indexLimit)
                  {
                    validFrom =
                      (__validFromSize > 1) ? System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__validFromSize - 1)) : System.String.Empty;
                    __currentIndex += (int)__validFromSize;

                    // validTo (string)

                    if (__currentIndex + 4 <= __indexLimit)
                    {
                      uint __validToSize =
                                          (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) |
                                          (((uint)__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3];
                      __currentIndex += 4;

                      if (__currentIndex + __validToSize <= __indexLimit)
                      {
                        validTo =
                          (__validToSize > 1) ? System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__validToSize - 1)) : System.String.Empty;
                        // After validTo, success stays true even if bytes remain inside the
                        // struct; the index jump at the end covers them.
                        __currentIndex += (int)__validToSize;
                      }
                      else
                      {
                        __success = false;
                      }
                    }
                    else
                    {
                      // If the struct ends exactly before validTo, parsing succeeds and validTo
                      // keeps its current value. One to three leftover bytes fail.
                      __success = __currentIndex == __indexLimit;
                    }
                  }
                  else
                  {
                    __success = false;
                  }
                }
                else
                {
                  // Same rule for validFrom: a clean end succeeds and keeps validFrom and validTo
                  // unchanged.
                  __success = __currentIndex == __indexLimit;
                }
              }
              else
              {
                __success = false;
              }
            }
            else
            {
              // Same rule for issuedTo: a clean end succeeds, but stray bytes shorter than a
              // length prefix fail.
              __success = __currentIndex == __indexLimit;
            }
          }
          else
          {
            __success = false;
          }
        }
        else
        {
          // A struct holding only its header is accepted and leaves all four strings unchanged.
          __success = __currentIndex == __indexLimit;
        }
      }
    }

    // only update the caller's index to one beyond the declared length of this structure -- only unpack known struct members (for forward compatibility)
    if (__success)
    {
      // Example: a struct at offset 10 declaring size 26 moves the caller's index to 36. On
      // failure the index is left alone, but fields already assigned keep their new values.
      __index += __structSize; // index to one beyond the struct size (skipping over struct members "compiled out" -- all preceeded by their size parameter )
    }

    return __success;
  }

  /// <summary>
  /// Pack to wire bytes
  /// </summary>
  public byte[] PackWireBytes()
  {
    // The size is computed once and used both to allocate the buffer and as the header value, so
    // the two always agree.
    int __size = WireByteSize;
    byte [] __bytes = new byte[__size];
    int __index = 0;

    PackWireBytes(__bytes, ref __index, __size);

    return __bytes;
  }

  /// <summary>
  /// Pack to wire bytes
  /// </summary>
  public void PackWireBytes(byte [] __destination, ref int __index)
  {
    // The caller must supply at least WireByteSize bytes from __index. There is no check here
    // beyond the array's own bounds.
    PackWireBytes(__destination, ref __index, WireByteSize);
  }

  /// <summary>
  /// Writes the header and then the four strings in the fixed order UnpackWireBytes expects,
  /// advancing __index by exactly __structSize.
  /// </summary>
  private void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize>>24);
    __destination[__index++] = (byte)(__structSize>>16);
    __destination[__index++] = (byte)(__structSize>>8);
    __destination[__index++] = (byte)(__structSize);

    // issuer

    byte [] __issuer = System.Text.Encoding.UTF8.GetBytes(issuer);
    // The prefix includes the terminator, matching the size - 1 decode on the unpack side.
    int     __issuerStringLength = __issuer.Length + 1;
    __destination[__index++] = (byte)(__issuerStringLength >> 24);
    __destination[__index++] = (byte)(__issuerStringLength >> 16);
    __destination[__index++] = (byte)(__issuerStringLength >> 8);
    __destination[__index++] = (byte)(__issuerStringLength);
    // CopyTo does not move __index, so it is advanced by hand after the copy.
    __issuer.CopyTo(__destination, __index);

    __index += __issuer.Length;

    // Terminating zero byte, counted in the prefix above and in WireByteSize.
    __destination[__index++] = 0;

    // issuedTo

    byte [] __issuedTo = System.Text.Encoding.UTF8.GetBytes(issuedTo);
    int     __issuedToStringLength = __issuedTo.Length + 1;
    __destination[__index++] = (byte)(__issuedToStringLength >> 24);
    __destination[__index++] = (byte)(__issuedToStringLength >> 16);
    __destination[__index++] = (byte)(__issuedToStringLength >> 8);
    __destination[__index++] = (byte)(__issuedToStringLength);
    __issuedTo.CopyTo(__destination, __index);

    __index += __issuedTo.Length;

    __destination[__index++] = 0;

    // validFrom

    byte [] __validFrom = System.Text.Encoding.UTF8.GetBytes(validFrom);
    int     __validFromStringLength = __validFrom.Length + 1;
    __destination[__index++] = (byte)(__validFromStringLength >> 24);
    __destination[__index++] = (byte)(__validFromStringLength >> 16);
    __destination[__index++] = (byte)(__validFromStringLength >> 8);
    __destination[__index++] = (byte)(__validFromStringLength);
    __validFrom.CopyTo(__destination, __index);

    __index += __validFrom.Length;

    __destination[__index++] = 0;

    // validTo

    byte [] __validTo = System.Text.Encoding.UTF8.GetBytes(validTo);
    int     __validToStringLength = __validTo.Length + 1;
    __destination[__index++] = (byte)(__validToStringLength >> 24);
    __destination[__index++] = (byte)(__validToStringLength >> 16);
    __destination[__index++] = (byte)(__validToStringLength >> 8);
    __destination[__index++] = (byte)(__validToStringLength);
    __validTo.CopyTo(__destination, __index);

    __index += __validTo.Length;

    __destination[__index++] = 0;
  }

  /// <summary>
  /// Convert this struct to Json
  /// </summary>
  public System.Text.Json.Nodes.JsonNode ToJson()
  {
    System.Text.Json.Nodes.JsonNode jnode;
    {
      // Property names match the field names, and FromJson reads the same keys back.
      jnode = new System.Text.Json.Nodes.JsonObject()
        {
                {
                "issuer",
                issuer
                },
                {
                "issuedTo",
                issuedTo
                },
                {
                "validFrom",
                validFrom
                },
                {
                "validTo",
                validTo
                }};
    }

    return jnode;
  }

  /// <summary>
  /// Set this struct from Json
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
  {

      // Each key is read with JsonNode's explicit string conversion, replacing the current value
      // directly.
      issuer = (string)jvalue["issuer"];

      issuedTo = (string)jvalue["issuedTo"];

      validFrom = (string)jvalue["validFrom"];

      validTo = (string)jvalue["validTo"];
  }

  /// <summary>
  /// Member-by-member equality comparison
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    // A null comparand is never equal.
    if (__otherObj == null)
    {
      return false;
    }

    // The other object must be a CertificateInfo, otherwise the cast throws InvalidCastException.
    CertificateInfo otherStruct = (CertificateInfo)__otherObj;

    // String != is an ordinal, case-sensitive comparison, so only identical text counts as equal.
    if (issuer != otherStruct.issuer)
    {
      return false;
    }

    if (issuedTo != otherStruct.issuedTo)
    {
      return false;
    }

    if (validFrom != otherStruct.validFrom)
    {
      return false;
    }

    if (validTo != otherStruct.validTo)
    {
      return false;
    }

    return true;
  }
}
}
