/*
 * Holds a mute flag for one channel of one slot and converts it to and from a fixed 16-byte
 * big-endian wire record and a JSON object. The record is a 4-byte length header followed by slot,
 * channel and muted, four bytes each. Unpacking is bounded by that header and stops cleanly at a
 * field boundary. FromJson and ValueEquals work on the same three private fields that the
 * properties expose.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen;
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

#nullable enable

public sealed class PerChannelMute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	#region Struct Elements

  private uint _slot;
  private uint _channel;
  private bool _muted;

	#endregion Struct Elements

	public PerChannelMute()
	{
    _slot = 0;
    _channel = 0;
    _muted = false;
	}

	#region Properties

  public uint Slot
  {
    get => _slot;
    set {_slot = value;}
  }

  public uint Channel
  {
    get => _channel;
    set {_channel = value;}
  }

  public bool Muted
  {
    get => _muted;
    set {_muted = value;}
  }

  /// <summary>
  /// A 4-byte header plus three 4-byte fields gives 4 + 3 × 4 = 16.
  /// </summary>
  public int WireByteSize => 16;

  public bool SizeIsConstant => true;

	#endregion Properties

	#region Required Methods

  public Type ValueType()
  {
    return typeof(PerChannelMute);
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
  /// less, or the record passes __indexLimit. A record may end after slot or after channel, leaving
  /// later fields at their prior values, but a record that ends inside a field fails. On success
  /// __index advances by the declared size.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    const int totalMinimumSize = 4;
    const int slotMinimumSize = 4;
    const int channelMinimumSize = 4;
    const int mutedMinimumSize = 4;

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
        // Narrowing the limit to this record's end keeps every field read inside the record.
        __indexLimit = __index + totalSize;
        if (initialIndex + slotMinimumSize > __indexLimit)
          valid = initialIndex == __indexLimit;
        else
          {
          _slot = (uint)(__wireBytes[initialIndex++] << 24) |
                  (uint)(__wireBytes[initialIndex++] << 16) |
                  (uint)(__wireBytes[initialIndex++] << 8)  |
                   __wireBytes[initialIndex++];
          if (initialIndex + channelMinimumSize > __indexLimit)
            valid = initialIndex == __indexLimit;
          else
            {
            _channel = (uint)(__wireBytes[initialIndex++] << 24) |
                       (uint)(__wireBytes[initialIndex++] << 16) |
                       (uint)(__wireBytes[initialIndex++] << 8)  |
                        __wireBytes[initialIndex++];
            if (initialIndex + mutedMinimumSize > __indexLimit)
              valid = initialIndex == __indexLimit;
            else
              {
              // The short-circuit || stops at the first nonzero byte, so bytes 00 01 00 00 give
              // true after reading only two bytes. Because muted is the last field and __index
              // moves by totalSize, the unread bytes cause no misalignment.
              _muted = __wireBytes[initialIndex++] != 0 ||
                       __wireBytes[initialIndex++] != 0 ||
                       __wireBytes[initialIndex++] != 0 ||
                       __wireBytes[initialIndex++] != 0;
              }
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

  /// <summary>
  /// Writes the header, slot and channel big-endian, then muted as 00 00 00 01 or 00 00 00 00.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize);

    __destination[__index++] = (byte)(_slot >> 24);
    __destination[__index++] = (byte)(_slot >> 16);
    __destination[__index++] = (byte)(_slot >> 8);
    __destination[__index++] = (byte)(_slot);

    __destination[__index++] = (byte)(_channel >> 24);
    __destination[__index++] = (byte)(_channel >> 16);
    __destination[__index++] = (byte)(_channel >> 8);
    __destination[__index++] = (byte)(_channel);

    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(_muted ? 1 : 0);
  }

	#endregion Required Methods

	#region Optional Methods

  public JsonNode ToJson()
  {
    return new JsonObject {{"slot", _slot},
                           {"channel", _channel},
                           {"muted", _muted}};
  }

  /// <summary>
  /// Each key must be present with a matching value kind; nothing is defaulted, and fields set
  /// before a failing key stay changed.
  /// </summary>
  public void FromJson(JsonNode? jvalue)
  {
    _slot = (uint)jvalue["slot"];
    _channel = (uint)jvalue["channel"];
    _muted = (bool)jvalue["muted"];
  }

  /// <summary>
  /// Null gives false; an argument that is not a PerChannelMute fails the cast and throws.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
  {
    if (__otherObj == null)
      return false;

    PerChannelMute other = (PerChannelMute)__otherObj;
    if (_slot != other._slot)
      return false;
    if (_channel != other._channel)
      return false;
    if (_muted != other._muted)
      return false;

    return true;
  }

	#endregion Optional Methods
}
