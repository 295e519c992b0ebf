/*
 * Converts a composite configuration between a big-endian byte record, a JSON object and an
 * equality check. The record holds a 4-byte total length, then the header, a terminated UTF-8
 * device id and a 4-byte flag. Three addresses follow, then two 4-byte numbers, the speed-dial
 * list, the level target, the soft-button labels and a terminated UTF-8 call-in number. Nested
 * objects read and write themselves through a shared ref index, and unpacking gives them this
 * record's end as their limit. Packing, unpacking, JSON and equality all visit the fields in that
 * one order. A record that ends cleanly between fields is accepted and leaves the later fields as
 * they were.
 */
using System;
using System.Text;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ControllableLevelInterface;
using Welvitec.CmdPipe.BOA2.HD1;

namespace Welvitec.CmdPipe.BOA2.HD1BlockInterface;

public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{

  /// <summary>
  /// The readonly nested objects are created only in the constructor and never replaced. Unpacking
  /// and FromJson fill them in place, so objects returned by the getters stay current.
  /// </summary>
  private readonly ConfigHeader hdr;
  private string deviceId;
  private bool lineIsVoIP;
  private readonly Address controlStatusAddress;
  private readonly Address transmitAddress;
  private readonly Address receiveAddress;
  private uint associatedLine;
  private uint modeTimeout;
  private readonly SpeedDialList speedDialEntries;
  private readonly TargetLevelAttributeType levelTarget;
  private readonly SoftButtonSettings softButtons;
  private string callInNumber;

  /// <summary>
  /// Strings start empty rather than null because WireByteSize and packing encode them with
  /// Encoding.UTF8.GetBytes, which throws on null.
  /// </summary>
  public Configuration()
  {
    hdr = new ConfigHeader();
    deviceId = string.Empty;
    lineIsVoIP = false;
    controlStatusAddress = new Address();
    transmitAddress = new Address();
    receiveAddress = new Address();
    associatedLine = 0;
    modeTimeout = 0;
    speedDialEntries = new SpeedDialList();
    levelTarget = new TargetLevelAttributeType();
    softButtons = new SoftButtonSettings();
    callInNumber = string.Empty;
  }

  public ConfigHeader Hdr => hdr;

  public string DeviceId { get => deviceId; set => deviceId = value; }
  public bool LineIsVoIP { get => lineIsVoIP; set => lineIsVoIP = value; }
  public Address ControlStatusAddress => controlStatusAddress;
  public Address TransmitAddress => transmitAddress;
  public Address ReceiveAddress => receiveAddress;
  public uint AssociatedLine { get => associatedLine; set => associatedLine = value; }
  public uint ModeTimeout { get => modeTimeout; set => modeTimeout = value; }
  public SpeedDialList SpeedDialEntries => speedDialEntries;
  public TargetLevelAttributeType LevelTarget => levelTarget;
  public SoftButtonSettings SoftButtons => softButtons;
  public string CallInNumber { get => callInNumber; set => callInNumber = value; }

  /// <summary>
  /// Only the variable parts get their own terms: each string costs its UTF-8 bytes plus 5 for its
  /// prefix and terminator, and the three nested lists or groups add their own WireByteSize. The 72
  /// covers the record length, the flag and the two numbers, 16 bytes in all. The hdr and the three
  /// addresses have no term, so their packed bytes must fit in the remaining 56. With deviceId "A"
  /// and an empty callInNumber, the strings add 6 + 5 = 11.
  /// </summary>
  public int WireByteSize =>
    72
    + (Encoding.UTF8.GetBytes(deviceId).Length + 5)
    + speedDialEntries.WireByteSize
    + levelTarget.WireByteSize
    + softButtons.WireByteSize
    + (Encoding.UTF8.GetBytes(callInNumber).Length + 5);

  public bool SizeIsConstant => false;

  public Type ValueType()
  {
    return typeof(Configuration);
  }

  public object AsValue()
  {
    return this;
  }

  /// <summary>
  /// Reads one record from offset zero, using the whole array as the limit.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes)
  {
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// Fields decoded before a later check fails keep their new values even when the call returns
  /// false.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    var startIndex = __index;
    int __structSize = 0;
    bool result = startIndex + 4 <= __indexLimit;
    // Fewer than four bytes means no length can be read; result is already false and __index stays
    // put.
    if (startIndex + 4 <= __indexLimit)
    {
      // len = N (includes len)
      __structSize = (__wireBytes[startIndex] << 24) +
        (__wireBytes[startIndex + 1] << 16) +
        (__wireBytes[startIndex + 2] << 8) +
        (__wireBytes[startIndex + 3]);
      startIndex += 4;
      // A length of 4 or less, or one reaching past __indexLimit, rejects the record.
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
      {
        result = false;
      }
      else
      {
        // The narrowed limit is also what each nested UnpackWireBytes receives, so a nested object
        // cannot read past this record.
        __indexLimit = __index + __structSize;
        // Before each nested object, reaching the end exactly accepts the record with the
        // remaining fields unchanged. Otherwise the nested call must succeed and advance
        // startIndex, or the whole record fails.
        if (startIndex == __indexLimit)
        {
          result = true;
        }
        else if (!hdr.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
        {
          result = false;
        }
        else if (startIndex + 4 > __indexLimit)
        {
          result = startIndex == __indexLimit;
        }
        else
        {
          var ____details = (uint)((__wireBytes[startIndex++] << 24)
            + (__wireBytes[startIndex++] << 16)
            + (__wireBytes[startIndex++] << 8)
            + (__wireBytes[startIndex++]));
          // The sum is taken in long, so a length near uint.MaxValue cannot wrap around and slip
          // past this check.
          if (startIndex + (long)____details > __indexLimit)
          {
            result = false;
          }
          else
          {
            // A length of 0 or 1 gives an empty id. Otherwise the final terminator byte is left
            // out of the decoded text.
            if (____details > 1)
            {
              deviceId = Encoding.UTF8.GetString(__wireBytes, startIndex, (int)____details - 1);
            }
            else
            {
              deviceId = string.Empty;
            }
            startIndex += (int)____details;
            // <END SEQ>

            // <START NUMBER>
            if (startIndex + 4 > __indexLimit)
            {
              result = startIndex == __indexLimit;
            }
            else
            {
              // Any non-zero byte among the four reads as true, although packing writes only 00 00
              // 00 01 or all zeros.
              lineIsVoIP = (__wireBytes[startIndex] != 0
                || __wireBytes[startIndex + 1] != 0
                || __wireBytes[startIndex + 2] != 0
                || __wireBytes[startIndex + 3] != 0);
              startIndex += 4;
              if (startIndex == __indexLimit)
              {
                result = true;
              }
              else if (!controlStatusAddress.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
              {
                result = false;
              }
              else if (startIndex == __indexLimit)
              {
                result = true;
              }
              else if (!transmitAddress.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
              {
                result = false;
              }
              else if (startIndex == __indexLimit)
              {
                result = true;
              }
              else if (!receiveAddress.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
              {
                result = false;
              }
              else if (startIndex + 4 > __indexLimit)
              {
                result = startIndex == __indexLimit;
              }
              else
              {
                // Big-endian: the bytes 00 00 01 2C give 300.
                associatedLine = (uint)((__wireBytes[startIndex++] << 24)
                  + (__wireBytes[startIndex++] << 16)
                  + (__wireBytes[startIndex++] << 8)
                  + (__wireBytes[startIndex++]));
                if (startIndex + 4 > __indexLimit)
                {
                  result = startIndex == __indexLimit;
                }
                else
                {
                  // A record may stop after this number and before speedDialEntries; the check
                  // right below accepts that.
                  modeTimeout = (uint)((__wireBytes[startIndex++] << 24)
                    + (__wireBytes[startIndex++] << 16)
                    + (__wireBytes[startIndex++] << 8)
                    + (__wireBytes[startIndex++]));
                  if (startIndex == __indexLimit)
                  {
                    result = true;
                  }
                  else if (!speedDialEntries.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
                  {
                    result = false;
                  }
                  else if (startIndex == __indexLimit)
                  {
                    result = true;
                  }
                  else if (!levelTarget.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
                  {
                    result = false;
                  }
                  else if (startIndex == __indexLimit)
                  {
                    result = true;
                  }
                  else if (!softButtons.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
                  {
                    result = false;
                  }
                  else if (startIndex + 4 > __indexLimit)
                  {
                    result = startIndex == __indexLimit;
                  }
                  else
                  {
                    // The call-in number is the last field. It uses the same
                    // length-plus-terminator form as deviceId.
                    ____details = (uint)((__wireBytes[startIndex++] << 24)
                      + (__wireBytes[startIndex++] << 16)
                      + (__wireBytes[startIndex++] << 8)
                      + (__wireBytes[startIndex++]));
                    if (startIndex + (long)____details > __indexLimit)
                    {
                      result = false;
                    }
                    else
                    {
                      if (____details > 1)
                      {
                        callInNumber = System.Text.Encoding.UTF8.GetString(__wireBytes, startIndex, (int)____details - 1);
                      }
                      else
                      {
                        callInNumber = string.Empty;
                      }
                      startIndex += (int)____details;
                      // <END SEQ>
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
      // Advancing by the stated length rather than by startIndex skips any bytes a longer record
      // carries after callInNumber.
      __index = __index + __structSize;
    }
    return result;
  }

  /// <summary>
  /// Allocates exactly WireByteSize bytes, so the array holds one complete record.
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
  /// Writes fields in the exact order UnpackWireBytes reads them; reordering either side breaks the
  /// other.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    // len = N
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize);

    // <START hdr>
    hdr.PackWireBytes(__destination, ref __index);

    // <START deviceId>
    {
      var details_bytes = Encoding.UTF8.GetBytes(deviceId);
      // The length counts the zero terminator written after the bytes.
      var details_size = details_bytes.Length + 1;
      __destination[__index++] = (byte)(details_size >> 24);
      __destination[__index++] = (byte)(details_size >> 16);
      __destination[__index++] = (byte)(details_size >> 8);
      __destination[__index++] = (byte)(details_size);
      details_bytes.CopyTo(__destination, __index);
      __index += details_bytes.Length;
      __destination[__index++] = 0;

      // <END SEQ>
    }

    // <START NUMBER>
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(lineIsVoIP == true ? (byte)1 : (byte)0);
    // Each nested object writes its own bytes at __index and advances it past them.
    controlStatusAddress.PackWireBytes(__destination, ref __index);
    transmitAddress.PackWireBytes(__destination, ref __index);
    receiveAddress.PackWireBytes(__destination, ref __index);
    // associatedLine and modeTimeout go out most significant byte first, matching the shifts used
    // when unpacking.
    __destination[__index++] = (byte)(associatedLine >> 24);
    __destination[__index++] = (byte)(associatedLine >> 16);
    __destination[__index++] = (byte)(associatedLine >> 8);
    __destination[__index++] = (byte)(associatedLine);
    __destination[__index++] = (byte)(modeTimeout >> 24);
    __destination[__index++] = (byte)(modeTimeout >> 16);
    __destination[__index++] = (byte)(modeTimeout >> 8);
    __destination[__index++] = (byte)(modeTimeout);
    // These three nested objects are sized by their own WireByteSize terms in this class's
    // WireByteSize.
    speedDialEntries.PackWireBytes(__destination, ref __index);
    levelTarget.PackWireBytes(__destination, ref __index);
    softButtons.PackWireBytes(__destination, ref __index);
    {
      // The call-in number is packed with the same length-plus-terminator form as deviceId.
      var details_bytes = Encoding.UTF8.GetBytes(callInNumber);
      var details_size = details_bytes.Length + 1;
      __destination[__index++] = (byte)(details_size >> 24);
      __destination[__index++] = (byte)(details_size >> 16);
      __destination[__index++] = (byte)(details_size >> 8);
      __destination[__index++] = (byte)(details_size);
      details_bytes.CopyTo(__destination, __index);
      __index += details_bytes.Length;
      __destination[__index++] = 0;

      // <END SEQ>
    }
  }

  public System.Text.Json.Nodes.JsonNode ToJson()
  {
    // Nested objects embed their own JSON. The flag becomes a JSON boolean and the two numbers
    // become JSON numbers.
    System.Text.Json.Nodes.JsonObject result = new System.Text.Json.Nodes.JsonObject {
      { "deviceId", deviceId },
      { "lineIsVoIP", lineIsVoIP },
      { "controlStatusAddress", controlStatusAddress.ToJson() },
      { "transmitAddress", transmitAddress.ToJson() },
      { "receiveAddress", receiveAddress.ToJson() },
      { "associatedLine", associatedLine },
      { "modeTimeout", modeTimeout },
      { "speedDialEntries", speedDialEntries.ToJson() },
      { "levelTarget", levelTarget.ToJson() },
      { "softButtons", softButtons.ToJson() },
      { "callInNumber", callInNumber },
    };
    return result;
  }

  /// <summary>
  /// Unlike the soft-button reader, this has no empty-string fallback, so a missing deviceId or
  /// callInNumber key sets that field to null. The bool and uint casts expect a matching JSON value
  /// under their keys. Nested objects are filled in place through their own FromJson.
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
  {
    deviceId = (string)jvalue["deviceId"];
    lineIsVoIP = (bool)jvalue["lineIsVoIP"];
    controlStatusAddress.FromJson(jvalue["controlStatusAddress"]);
    transmitAddress.FromJson(jvalue["transmitAddress"]);
    receiveAddress.FromJson(jvalue["receiveAddress"]);
    associatedLine = (uint)jvalue["associatedLine"];
    modeTimeout = (uint)jvalue["modeTimeout"];
    speedDialEntries.FromJson(jvalue["speedDialEntries"]);
    levelTarget.FromJson(jvalue["levelTarget"]);
    softButtons.FromJson(jvalue["softButtons"]);
    callInNumber = (string)jvalue["callInNumber"];
  }

  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    if (__otherObj == null)
    {
      return false;
    }
    // Null returns false above. Any other type makes this cast throw. Comparison stops at the
    // first differing field, with hdr checked first and the strings compared ordinally.
    var __other = (Configuration)__otherObj;
    if (!hdr.ValueEquals(__other.hdr))
    {
      return false;
    }
    if (deviceId != __other.deviceId)
    {
      return false;
    }
    if (lineIsVoIP != __other.lineIsVoIP)
    {
      return false;
    }
    if (!controlStatusAddress.ValueEquals(__other.controlStatusAddress))
    {
      return false;
    }
    if (!transmitAddress.ValueEquals(__other.transmitAddress))
    {
      return false;
    }
    if (!receiveAddress.ValueEquals(__other.receiveAddress))
    {
      return false;
    }
    if (associatedLine != __other.associatedLine)
    {
      return false;
    }
    if (modeTimeout != __other.modeTimeout)
    {
      return false;
    }
    if (!speedDialEntries.ValueEquals(__other.speedDialEntries))
    {
      return false;
    }
    if (!levelTarget.ValueEquals(__other.levelTarget))
    {
      return false;
    }
    if (!softButtons.ValueEquals(__other.softButtons))
    {
      return false;
    }
    if (callInNumber != __other.callInNumber)
    {
      return false;
    }
    return true;
  }
}
