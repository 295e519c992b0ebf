/*
 * Pairs a status code with a numeric reason and converts the pair to and from a fixed 12-byte
 * big-endian wire record and a JSON object. The record is a 4-byte length header, then the status
 * as a signed 32-bit value, then the reason. The status travels as a number on the wire but as its
 * enum name in JSON. PerChannelStatus embeds three of these and calls their pack and unpack
 * methods directly.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen;
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

#nullable enable

public sealed class StatusReasonType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
  #region Required Enumeration Definitions

  /// <summary>
  /// The int base type matches the signed 4-byte wire field, so STATUS_NONE = -1 packs as FF FF FF
  /// FF and unpacks back to -1.
  /// </summary>
  public enum StatusType : int
  {
    STATUS_OK = 0, 
    STATUS_WARNING = 1, 
    STATUS_ERROR = 2, 
    STATUS_NONE = -1 
  }

	#endregion Required Enumeration Definitions

	#region Struct Elements

  private StatusType _status;
  private uint _reason;

	#endregion Struct Elements

	public StatusReasonType()
	{
    _status = StatusType.STATUS_OK;
    _reason = 0;
	}

	#region Properties

  public StatusType Status
  {
    get => _status;
    set {_status = value;}
  }

  public uint Reason
  {
    get => _reason;
    set {_reason = value;}
  }

  /// <summary>
  /// A 4-byte header plus two 4-byte fields gives 4 + 4 + 4 = 12.
  /// </summary>
  public int WireByteSize => 12;

  public bool SizeIsConstant => true;

	#endregion Properties

	#region Required Methods

  public Type ValueType()
  {
    return typeof(StatusReasonType);
  }

  public object AsValue()
  {
    return this;
  }

  public bool UnpackWireBytes(byte[] __wireBytes)
  {
    int index = 0;
    return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
  }

  /// <summary>
  /// Returns false, with __index unchanged, if the header does not fit, the declared size is 4 or
  /// less, or the record passes __indexLimit. A record that ends after status keeps the old reason.
  /// On success __index advances by the declared size.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    const int totalMinimumSize = 4;
    const int statusMinimumSize = 4;
    const int reasonMinimumSize = 4;

    int initialIndex = __index;
    int totalSize = 0;
    bool valid = (initialIndex + totalMinimumSize <= __indexLimit);
    if (valid)
      {
      totalSize = (__wireBytes[initialIndex++] << 24) |
                  (__wireBytes[initialIndex++] << 16) |
                  (__wireBytes[initialIndex++] << 8 ) |
                   __wireBytes[initialIndex++];
      if ((totalSize <= totalMinimumSize) || (__index + totalSize > __indexLimit))
        valid = false;
      else
        {
        __indexLimit = __index + totalSize;
        if (initialIndex + statusMinimumSize > __indexLimit)
          valid = initialIndex == __indexLimit;
        else
          {
          // Any 32-bit value is cast to StatusType without checking that it names a member, so an
          // undefined code is kept as a plain number.
          _status = (StatusType)((__wireBytes[initialIndex++] << 24) |
                                 (__wireBytes[initialIndex++] << 16) |
                                 (__wireBytes[initialIndex++] << 8)  |
                                  __wireBytes[initialIndex++]);
          if (initialIndex + reasonMinimumSize > __indexLimit)
            valid = initialIndex == __indexLimit;
          else
            {
            _reason = (uint)(__wireBytes[initialIndex++] << 24) |
                      (uint)(__wireBytes[initialIndex++] << 16) |
                      (uint)(__wireBytes[initialIndex++] << 8)  |
                       __wireBytes[initialIndex++];
            }
          }
        }
      }

    if (valid)
      __index += totalSize;

    return valid;
  }

  public byte[] PackWireBytes()
  {
    int totalSize = WireByteSize;
    byte[] result = new byte[totalSize];

    int resultIndex = 0;
    PackWireBytes(result, ref resultIndex, totalSize);

    return result;
  }

  public void PackWireBytes(byte[] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }

  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize);

    __destination[__index++] = (byte)(((int)_status) >> 24);
    __destination[__index++] = (byte)(((int)_status) >> 16);
    __destination[__index++] = (byte)(((int)_status) >> 8);
    __destination[__index++] = (byte)(((int)_status));

    __destination[__index++] = (byte)(_reason >> 24);
    __destination[__index++] = (byte)(_reason >> 16);
    __destination[__index++] = (byte)(_reason >> 8);
    __destination[__index++] = (byte)(_reason);
  }

	#endregion Required Methods

	#region Optional Methods

  public JsonNode ToJson()
  {
    // The status is written as its enum name, such as STATUS_WARNING; an undefined code such as 7
    // becomes the string "7".
    return new JsonObject {{"status", _status.ToString()},
                           {"reason", _reason}};
  }

  public void FromJson(JsonNode? jvalue)
  {
    // Enum.Parse accepts both member names and numeric strings, so the "7" written by ToJson
    // parses back to the same code, while an unknown name throws. Both keys must be present.
    _status = (StatusType)Enum.Parse(typeof(StatusType), jvalue["status"].ToString());
    _reason = (uint)jvalue["reason"];
  }

  /// <summary>
  /// Null gives false; an argument of another type throws on the cast.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
  {
    if (__otherObj == null)
      return false;

    StatusReasonType other = (StatusReasonType)__otherObj;
    if (_status != other._status)
      return false;
    if (_reason != other._reason)
      return false;

    return true;
  }

	#endregion Optional Methods
}
