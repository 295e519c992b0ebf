/*
 * Converts a device's five text fields (model, revision, serial number, firmware version, IP
 * address) to and from a length-prefixed binary record and a JSON object, and compares two
 * instances field by field. The binary record starts with a 4-byte big-endian total size that
 * counts itself. Each string follows in field order as a 4-byte big-endian length, its UTF-8 bytes
 * and a zero terminator. WireByteSize predicts the exact packed size, and the packing overloads
 * use it both to size the buffer and as the header value. Unpacking accepts records that end early
 * or carry extra bytes after the last field.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device;

public sealed class ShortDeviceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// The setters store whatever they are given without a null check, but WireByteSize and packing
    /// UTF-8-encode every field, so each one is expected to hold a string.
    /// </summary>
    private string deviceModel;
    private string deviceRevision;
    private string serialNumber;
    private string firmwareVersion;
    private string ipAddress;

    /// <summary>
    /// Starting every field empty means a new instance packs to the minimum record of 29 bytes: a
    /// 4-byte header plus 5 bytes (length and terminator) per string.
    /// </summary>
    public ShortDeviceInfo()
    {
      this.deviceModel = System.String.Empty;
      this.deviceRevision = System.String.Empty;
      this.serialNumber = System.String.Empty;
      this.firmwareVersion = System.String.Empty;
      this.ipAddress = System.String.Empty;
    }

    public string DeviceModel
    {
      get
      {
        return deviceModel;
      }
      set
      {
        deviceModel = value;
      }
    }

    public string DeviceRevision
    {
      get
      {
        return deviceRevision;
      }
      set
      {
        deviceRevision = value;
      }
    }

    public string SerialNumber
    {
      get
      {
        return serialNumber;
      }
      set
      {
        serialNumber = value;
      }
    }

    public string FirmwareVersion
    {
      get
      {
        return firmwareVersion;
      }
      set
      {
        firmwareVersion = value;
      }
    }

    public string IpAddress
    {
      get
      {
        return ipAddress;
      }
      set
      {
        ipAddress = value;
      }
    }

    /// <summary>
    /// Header (4) plus, per string, its UTF-8 byte count, a 4-byte length and a 1-byte terminator;
    /// e.g. model "AB" with the other four fields empty gives 4 + 7 + 5 + 5 + 5 + 5 = 31.
    /// </summary>
    public int WireByteSize
    {
      get
      {
        return
            4 + (Encoding.UTF8.GetBytes(this.deviceModel).Length + 5) +
            (Encoding.UTF8.GetBytes(this.deviceRevision).Length + 5) +
            (Encoding.UTF8.GetBytes(this.serialNumber).Length + 5) +
            (Encoding.UTF8.GetBytes(this.firmwareVersion).Length + 5) +
            (Encoding.UTF8.GetBytes(this.ipAddress).Length + 5);
      }
    }

    /// <summary>
    /// The size depends on the string contents, so it cannot be fixed.
    /// </summary>
    public bool SizeIsConstant
    {
      get
      {
        return false;
      }
    }

    public System.Type ValueType()
    {
      return typeof(ShortDeviceInfo);
    }

    public System.Object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Decodes from offset 0 with the whole array as the limit; the advanced index is discarded.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var i = 0;
      return this.UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
    }

    /// <summary>
    /// On success, sets fields from the record at __index and advances __index by the record's
    /// declared size; on failure, leaves __index unchanged, but any fields decoded before the
    /// failure keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      var thisStructIndex = __index;
      var structSize = 0;
      var sufficientBytes = thisStructIndex + 4 <= __indexLimit;
      if (sufficientBytes)
      {
        // The size is read as a signed int, so a header with the top bit set becomes negative and
        // is rejected by the "<= 4" test below.
        structSize = ((__wireBytes[thisStructIndex] << 24) | (__wireBytes[thisStructIndex + 1] << 16) | (__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
        thisStructIndex += 4;
        // The size includes the 4 header bytes, so it must be larger than 4 and the whole record
        // must fit before the caller's limit.
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          sufficientBytes = false;
        }
        else
        {
          // From here on, the limit is the end of this record, so a string length can never reach
          // into data that follows it.
          __indexLimit = __index + structSize;

          if (thisStructIndex + 4 > __indexLimit)
          {
            // A record that stops exactly at a field boundary is accepted, and the remaining
            // fields keep their current values; 1 to 3 leftover bytes make it fail.
            sufficientBytes = thisStructIndex == __indexLimit;
          }
          else
          {
            // The length counts the zero terminator, so an empty string is sent as length 1.
            var stringLength = ((uint)(__wireBytes[thisStructIndex] << 24) | (uint)(__wireBytes[thisStructIndex + 1] << 16) | (uint)(__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
            thisStructIndex += 4;
            // Comparing as unsigned makes a huge length with its high bit set fail here instead of
            // being treated as negative.
            if (stringLength > (uint)(__indexLimit - thisStructIndex))
            {
              sufficientBytes = false;
            }
            else
            {
              // The last byte of the counted span is taken as the terminator and left out without
              // being checked; a length of 0 or 1 yields an empty string.
              if (stringLength > 1)
              {
                this.deviceModel = Encoding.UTF8.GetString(__wireBytes, thisStructIndex, ((int)stringLength - 1));
              }
              else
              {
                this.deviceModel = System.String.Empty;
              }
              // Skips the whole counted span, terminator included.
              thisStructIndex += (int)stringLength;

              if (thisStructIndex + 4 > __indexLimit)
              {
                sufficientBytes = thisStructIndex == __indexLimit;
              }
              else
              {
                var stringLength_2 = ((uint)(__wireBytes[thisStructIndex] << 24) | (uint)(__wireBytes[thisStructIndex + 1] << 16) | (uint)(__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
                thisStructIndex += 4;
                if (stringLength_2 > (uint)(__indexLimit - thisStructIndex))
                {
                  sufficientBytes = false;
                }
                else
                {
                  if (stringLength_2 > 1)
                  {
                    this.deviceRevision = Encoding.UTF8.GetString(__wireBytes, thisStructIndex, ((int)stringLength_2 - 1));
                  }
                  else
                  {
                    this.deviceRevision = System.String.Empty;
                  }
                  thisStructIndex += (int)stringLength_2;

                  if (thisStructIndex + 4 > __indexLimit)
                  {
                    sufficientBytes = thisStructIndex == __indexLimit;
                  }
                  else
                  {
                    var stringLength_3 = ((uint)(__wireBytes[thisStructIndex] << 24) | (uint)(__wireBytes[thisStructIndex + 1] << 16) | (uint)(__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
                    thisStructIndex += 4;
                    if (stringLength_3 > (uint)(__indexLimit - thisStructIndex))
                    {
                      sufficientBytes = false;
                    }
                    else
                    {
                      if (stringLength_3 > 1)
                      {
                        this.serialNumber = Encoding.UTF8.GetString(__wireBytes, thisStructIndex, ((int)stringLength_3 - 1));
                      }
                      else
                      {
                        this.serialNumber = System.String.Empty;
                      }
                      thisStructIndex += (int)stringLength_3;

                      if (thisStructIndex + 4 > __indexLimit)
                      {
                        sufficientBytes = thisStructIndex == __indexLimit;
                      }
                      else
                      {
                        var stringLength_4 = ((uint)(__wireBytes[thisStructIndex] << 24) | (uint)(__wireBytes[thisStructIndex + 1] << 16) | (uint)(__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
                        thisStructIndex += 4;
                        if (stringLength_4 > (uint)(__indexLimit - thisStructIndex))
                        {
                          sufficientBytes = false;
                        }
                        else
                        {
                          if (stringLength_4 > 1)
                          {
                            this.firmwareVersion = Encoding.UTF8.GetString(__wireBytes, thisStructIndex, ((int)stringLength_4 - 1));
                          }
                          else
                          {
                            this.firmwareVersion = System.String.Empty;
                          }
                          thisStructIndex += (int)stringLength_4;

                          if (thisStructIndex + 4 > __indexLimit)
                          {
                            sufficientBytes = thisStructIndex == __indexLimit;
                          }
                          else
                          {
                            var stringLength_5 = ((uint)(__wireBytes[thisStructIndex] << 24) | (uint)(__wireBytes[thisStructIndex + 1] << 16) | (uint)(__wireBytes[thisStructIndex + 2] << 8) | __wireBytes[thisStructIndex + 3]);
                            thisStructIndex += 4;
                            if (stringLength_5 > (uint)(__indexLimit - thisStructIndex))
                            {
                              sufficientBytes = false;
                            }
                            else
                            {
                              if (stringLength_5 > 1)
                              {
                                this.ipAddress = Encoding.UTF8.GetString(__wireBytes, thisStructIndex, ((int)stringLength_5 - 1));
                              }
                              else
                              {
                                this.ipAddress = System.String.Empty;
                              }
                              thisStructIndex += (int)stringLength_5;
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
      // The index advances by the declared size, not by the bytes consumed, so extra bytes after
      // the fifth string are skipped without error.
      if (sufficientBytes)
      {
        __index = __index + structSize;
      }
      return sufficientBytes;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes; the packer fills every one of them.
    /// </summary>
    public byte[] PackWireBytes()
    {
      var __dest_size = this.WireByteSize;
      var __dest = new byte[__dest_size];
      var __index = 0;
      this.PackWireBytes(__dest, ref __index, __dest_size);
      return __dest;
    }

    /// <summary>
    /// The caller must provide at least WireByteSize bytes of room from __index; __index ends just
    /// past the record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes the header, then each string as length, bytes and terminator, in the same order the
    /// unpacker reads them.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // The header is the full record size including these 4 bytes, written big-endian.
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      var __deviceModel_bytes = Encoding.UTF8.GetBytes(this.deviceModel);
      // For "AB" this is 3, written as 00 00 00 03 and followed by 41 42 00.
      var __deviceModel_bytes_size = __deviceModel_bytes.Length + 1;
      __destination[__index++] = (byte)(__deviceModel_bytes_size >> 24);
      __destination[__index++] = (byte)(__deviceModel_bytes_size >> 16);
      __destination[__index++] = (byte)(__deviceModel_bytes_size >> 8);
      __destination[__index++] = (byte)__deviceModel_bytes_size;
      __deviceModel_bytes.CopyTo(__destination, __index);
      __index += __deviceModel_bytes.Length;
      // Each string ends with a zero byte, which the length above already counts.
      __destination[__index++] = (byte)0;

      var __deviceRevision_bytes = Encoding.UTF8.GetBytes(this.deviceRevision);
      var __deviceRevision_bytes_size = __deviceRevision_bytes.Length + 1;
      __destination[__index++] = (byte)(__deviceRevision_bytes_size >> 24);
      __destination[__index++] = (byte)(__deviceRevision_bytes_size >> 16);
      __destination[__index++] = (byte)(__deviceRevision_bytes_size >> 8);
      __destination[__index++] = (byte)__deviceRevision_bytes_size;
      __deviceRevision_bytes.CopyTo(__destination, __index);
      __index += __deviceRevision_bytes.Length;
      __destination[__index++] = (byte)0;

      var __serialNumber_bytes = Encoding.UTF8.GetBytes(this.serialNumber);
      var __serialNumber_bytes_size = __serialNumber_bytes.Length + 1;
      __destination[__index++] = (byte)(__serialNumber_bytes_size >> 24);
      __destination[__index++] = (byte)(__serialNumber_bytes_size >> 16);
      __destination[__index++] = (byte)(__serialNumber_bytes_size >> 8);
      __destination[__index++] = (byte)__serialNumber_bytes_size;
      __serialNumber_bytes.CopyTo(__destination, __index);
      __index += __serialNumber_bytes.Length;
      __destination[__index++] = (byte)0;

      var __firmwareVersion_bytes = Encoding.UTF8.GetBytes(this.firmwareVersion);
      var __firmwareVersion_bytes_size = __firmwareVersion_bytes.Length + 1;
      __destination[__index++] = (byte)(__firmwareVersion_bytes_size >> 24);
      __destination[__index++] = (byte)(__firmwareVersion_bytes_size >> 16);
      __destination[__index++] = (byte)(__firmwareVersion_bytes_size >> 8);
      __destination[__index++] = (byte)__firmwareVersion_bytes_size;
      __firmwareVersion_bytes.CopyTo(__destination, __index);
      __index += __firmwareVersion_bytes.Length;
      __destination[__index++] = (byte)0;

      var __ipAddress_bytes = Encoding.UTF8.GetBytes(this.ipAddress);
      var __ipAddress_bytes_size = __ipAddress_bytes.Length + 1;
      __destination[__index++] = (byte)(__ipAddress_bytes_size >> 24);
      __destination[__index++] = (byte)(__ipAddress_bytes_size >> 16);
      __destination[__index++] = (byte)(__ipAddress_bytes_size >> 8);
      __destination[__index++] = (byte)__ipAddress_bytes_size;
      __ipAddress_bytes.CopyTo(__destination, __index);
      __index += __ipAddress_bytes.Length;
      __destination[__index++] = (byte)0;
    }

    /// <summary>
    /// Uses camelCase keys, which FromJson reads back unchanged.
    /// </summary>
    public JsonNode ToJson()
    {
      return new JsonObject
      {
        { "deviceModel", this.deviceModel },
        { "deviceRevision", this.deviceRevision },
        { "serialNumber", this.serialNumber },
        { "firmwareVersion", this.firmwareVersion },
        { "ipAddress", this.ipAddress }
      };
    }

    /// <summary>
    /// Each key is read with no presence check, and values are converted by explicit string casts.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      this.deviceModel = (string)jvalue["deviceModel"]!;
      this.deviceRevision = (string)jvalue["deviceRevision"]!;
      this.serialNumber = (string)jvalue["serialNumber"]!;
      this.firmwareVersion = (string)jvalue["firmwareVersion"]!;
      this.ipAddress = (string)jvalue["ipAddress"]!;
    }

    /// <summary>
    /// Compares the strings ordinally with the string equality operator. A null argument returns
    /// false, and an argument of another class makes the cast throw.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __o = (ShortDeviceInfo)__otherObj;

      if (this.deviceModel != __o.deviceModel)
      {
        return false;
      }

      if (this.deviceRevision != __o.deviceRevision)
      {
        return false;
      }

      if (this.serialNumber != __o.serialNumber)
      {
        return false;
      }

      if (this.firmwareVersion != __o.firmwareVersion)
      {
        return false;
      }

      if (this.ipAddress != __o.ipAddress)
      {
        return false;
      }

      return true;
    }
}
