/*
 * Reports load, amplifier and signal status for one channel of one slot, each status being a
 * nested StatusReasonType record. The 48-byte big-endian wire record is a 4-byte length header,
 * then slot and channel, then the three nested records back to back, each carrying its own header.
 * Packing, unpacking, JSON conversion and ValueEquals all delegate to the nested objects. Those
 * objects are created once in the constructor and afterwards only updated in place.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen;
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

#nullable enable

public sealed class PerChannelStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	#region Struct Elements

  private uint _slot;
  private uint _channel;
  /// <summary>
  /// The three status objects are readonly and exposed only through getters, so callers edit them
  /// in place; UnpackWireBytes and FromJson also refill these same instances instead of replacing
  /// them.
  /// </summary>
  private readonly StatusReasonType _loadStatus;
  private readonly StatusReasonType _ampStatus;
  private readonly StatusReasonType _signalStatus;

	#endregion Struct Elements

	public PerChannelStatus()
	{
    _slot = 0;
    _channel = 0;
    _loadStatus = new StatusReasonType();
    _ampStatus = new StatusReasonType();
    _signalStatus = new StatusReasonType();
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

  public StatusReasonType LoadStatus => _loadStatus;

  public StatusReasonType AmpStatus => _ampStatus;

  public StatusReasonType SignalStatus => _signalStatus;

  /// <summary>
  /// A 4-byte header, two 4-byte fields and three 12-byte StatusReasonType records give 4 + 4 + 4 +
  /// 3 × 12 = 48.
  /// </summary>
  public int WireByteSize => 48;

  public bool SizeIsConstant => true;

	#endregion Properties

	#region Required Methods

  public Type ValueType()
  {
    return typeof(PerChannelStatus);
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
  /// Decodes slot and channel directly, then passes the narrowed limit to
  /// StatusReasonType.UnpackWireBytes, so no nested record can run past this one. The record may
  /// end after channel or after any nested record. A nested failure fails the whole call: __index
  /// is left unchanged, but fields already decoded stay overwritten.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    const int totalMinimumSize = 4;
    const int slotMinimumSize = 4;
    const int channelMinimumSize = 4;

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
            // Landing exactly on the end means the record stops after channel; this is accepted
            // with all three statuses unchanged. A partial nested record is not tested here,
            // because the nested unpack rejects it.
            if (initialIndex == __indexLimit)
              valid = true;
            else
              {
              // Example: with a declared size of 28, loadStatus takes bytes 12 to 24. ampStatus
              // then reads its own size of 12 at offset 24, finds 24 + 12 > 28 and returns false,
              // so the whole record is rejected.
              if (!_loadStatus.UnpackWireBytes(__wireBytes, ref initialIndex, __indexLimit))
                valid = false;
              else if (initialIndex == __indexLimit)
                valid = true;
              else
                {
                if (!_ampStatus.UnpackWireBytes(__wireBytes, ref initialIndex, __indexLimit)) //ampStatus
                  valid = false;
                else if (initialIndex == __indexLimit)
                  valid = true;
                else
                  {
                  // No end check follows the last nested record; any bytes after it are skipped,
                  // because __index moves by totalSize.
                  if (!_signalStatus.UnpackWireBytes(__wireBytes, ref initialIndex, __indexLimit)) //signalStatus
                    valid = false;
                  }
                }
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
  /// Each nested PackWireBytes writes its own 12-byte header and fields and advances __index, so
  /// the three records land back to back after channel.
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

    _loadStatus.PackWireBytes(__destination, ref __index);
    _ampStatus.PackWireBytes(__destination, ref __index);
    _signalStatus.PackWireBytes(__destination, ref __index);
  }

	#endregion Required Methods

	#region Optional Methods

  /// <summary>
  /// The nested statuses become nested JSON objects built by StatusReasonType.ToJson.
  /// </summary>
  public JsonNode ToJson()
  {
    return new JsonObject {{"slot", _slot},
                           {"channel", _channel},
                           {"loadStatus", _loadStatus.ToJson()},
                           {"ampStatus", _ampStatus.ToJson()},
                           {"signalStatus", _signalStatus.ToJson()}};
  }

  /// <summary>
  /// Each key must be present. The nested objects are refilled in place, so a failure partway
  /// through leaves the earlier fields already changed.
  /// </summary>
  public void FromJson(JsonNode? jvalue)
  {
    _slot = (uint)jvalue["slot"];
    _channel = (uint)jvalue["channel"];
    _loadStatus.FromJson(jvalue["loadStatus"]);
    _ampStatus.FromJson(jvalue["ampStatus"]);
    _signalStatus.FromJson(jvalue["signalStatus"]);
  }

  /// <summary>
  /// Null gives false and another type throws on the cast; the nested statuses are compared with
  /// their own ValueEquals.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
  {
    if (__otherObj == null)
      return false;

    PerChannelStatus other = (PerChannelStatus)__otherObj;
    if (_slot != other._slot)
      return false;
    if (_channel != other._channel)
      return false;
    if (!_loadStatus.ValueEquals(other._loadStatus))
      return false;
    if (!_ampStatus.ValueEquals(other._ampStatus))
      return false;
    if (!_signalStatus.ValueEquals(other._signalStatus))
      return false;

    return true;
  }

	#endregion Optional Methods
}
