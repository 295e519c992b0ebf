/*
 * Holds one input channel's settings and converts them between a fixed 32-byte big-endian wire
 * record and a JSON object. Packing writes a 4-byte length header, then seven 4-byte fields in
 * declaration order. Unpacking reads that header, stays inside the declared length, and decodes
 * the fields in the same order, stopping cleanly if the record ends on a field boundary.
 * UnpackWireBytes and FromJson overwrite the private fields that the properties read and write,
 * and ValueEquals compares those same fields one by one.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderInput;
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

#nullable enable

public sealed class ChannelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	#region Struct Elements

  /// <summary>
  /// The fields appear in the order they take on the wire; both pack and unpack hard-code that
  /// order, so moving a field means changing both methods.
  /// </summary>
  private bool _audioOn;
  private float _gain;
  private bool _phantomPower;
  private uint _scaledFactorLevel;
  private bool _mute;
  private bool _invert;
  private uint _signalPresentThreshold;

	#endregion Struct Elements

	public ChannelAttributes()
	{
    _audioOn = false;
    _gain = 0;
    _phantomPower = false;
    _scaledFactorLevel = 0;
    _mute = false;
    _invert = false;
    _signalPresentThreshold = 0;
	}

	#region Properties

  public bool AudioOn
  {
    get => _audioOn;
    set {_audioOn = value;}
  }

  public float Gain
  {
    get => _gain;
    set {_gain = value;}
  }

  public bool PhantomPower
  {
    get => _phantomPower;
    set {_phantomPower = value;}
  }

  public uint ScaledFactorLevel
  {
    get => _scaledFactorLevel;
    set {_scaledFactorLevel = value;}
  }

  public bool Mute
  {
    get => _mute;
    set {_mute = value;}
  }

  public bool Invert
  {
    get => _invert;
    set {_invert = value;}
  }

  public uint SignalPresentThreshold
  {
    get => _signalPresentThreshold;
    set {_signalPresentThreshold = value;}
  }

  /// <summary>
  /// A 4-byte size header plus seven 4-byte fields gives 4 + 7 × 4 = 32; the pack methods write
  /// exactly this many bytes and store this value in the header.
  /// </summary>
  public int WireByteSize => 32;

  public bool SizeIsConstant => true;

	#endregion Properties

	#region Required Methods

  public Type ValueType()
  {
    return typeof(ChannelAttributes);
  }

  public object AsValue()
  {
    return this;
  }

  /// <summary>
  /// Decodes a record starting at offset 0, with the whole array as the limit; the advanced index
  /// is discarded, so bytes past the record are ignored.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes)
  {
    int index = 0;
    return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
  }

  /// <summary>
  /// Returns false, leaving __index unchanged, when the header does not fit, the declared size is 4
  /// or less, or the record would pass __indexLimit; fields decoded before a failure keep their new
  /// values. On success __index moves by the declared size rather than by the bytes consumed, so a
  /// longer record is stepped over whole, and fields beyond the end of a shorter record keep their
  /// previous values.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    const int totalMinimumSize = 4;
    const int audioOnMinimumSize = 4;
    const int gainMinimumSize = 4;
    const int phantomPowerMinimumSize = 4;
    const int scaledFactorLevelMinimumSize = 4;
    const int muteMinimumSize = 4;
    const int invertMinimumSize = 4;
    const int signalPresentThresholdMinimumSize = 4;

    int initialIndex = __index;
    int totalSize = 0;
    // At least the 4-byte header must fit before anything is read.
    bool valid = (initialIndex + totalMinimumSize <= __indexLimit);
    if (valid)
      {
      // The size header is big-endian; a first byte of 0x80 or more makes this int negative, and
      // the next check then rejects it.
      totalSize = (__wireBytes[initialIndex++] << 24) |
                  (__wireBytes[initialIndex++] << 16) |
                  (__wireBytes[initialIndex++] << 8 ) |
                   __wireBytes[initialIndex++];
      // A size of exactly 4 would be a header with no fields, so it also counts as invalid.
      if ((totalSize <= totalMinimumSize) || (__index + totalSize > __indexLimit))
        valid = false;
      else
        {
        // From here on, the limit is this record's own end, so no field can be read from whatever
        // follows it in the buffer.
        __indexLimit = __index + totalSize;
        // Every field uses this pattern: if fewer than 4 bytes remain, the record is valid only if
        // it ends exactly here. Example: a size of 12 ends after gain and is accepted, leaving the
        // other five fields untouched; a size of 14 leaves 2 stray bytes after gain, 12 != 14, and
        // the record is rejected.
        if (initialIndex + audioOnMinimumSize > __indexLimit)
          valid = initialIndex == __indexLimit;
        else
          {
          // Any nonzero byte in the 4-byte field counts as true. The non-short-circuit | reads
          // all four bytes, so initialIndex always advances by 4 and later fields stay aligned.
          _audioOn = __wireBytes[initialIndex++] != 0 |
                     __wireBytes[initialIndex++] != 0 |
                     __wireBytes[initialIndex++] != 0 |
                     __wireBytes[initialIndex++] != 0;
          if (initialIndex + gainMinimumSize > __indexLimit)
            valid = initialIndex == __indexLimit;
          else
            {
            // The four float bytes are reversed here, just as PackWireBytes reverses the output of
            // BitConverter.GetBytes, so the two methods round-trip on the same host.
            byte[] gainEncoding = new byte[4];
            gainEncoding[0] = __wireBytes[initialIndex + 3];
            gainEncoding[1] = __wireBytes[initialIndex + 2];
            gainEncoding[2] = __wireBytes[initialIndex + 1];
            gainEncoding[3] = __wireBytes[initialIndex + 0];
            _gain = BitConverter.ToSingle(gainEncoding, 0);
            // The gain bytes were read by offset without incrementing, so the index is advanced by
            // hand to keep later fields aligned.
            initialIndex += 4; 
            if (initialIndex + phantomPowerMinimumSize > __indexLimit)
              valid = initialIndex == __indexLimit;
            else
              {
              _phantomPower = __wireBytes[initialIndex++] != 0 |
                              __wireBytes[initialIndex++] != 0 |
                              __wireBytes[initialIndex++] != 0 |
                              __wireBytes[initialIndex++] != 0;
              if (initialIndex + scaledFactorLevelMinimumSize > __indexLimit)
                valid = initialIndex == __indexLimit;
              else
                {
                // Each shifted byte is cast to uint before the OR, so the combined value keeps its
                // full unsigned 32-bit range.
                _scaledFactorLevel = (uint)(__wireBytes[initialIndex++] << 24) |
                                     (uint)(__wireBytes[initialIndex++] << 16) |
                                     (uint)(__wireBytes[initialIndex++] << 8)  |
                                      __wireBytes[initialIndex++];
                if (initialIndex + muteMinimumSize > __indexLimit)
                  valid = initialIndex == __indexLimit;
                else
                  {
                  _mute = __wireBytes[initialIndex++] != 0 |
                          __wireBytes[initialIndex++] != 0 |
                          __wireBytes[initialIndex++] != 0 |
                          __wireBytes[initialIndex++] != 0;
                  if (initialIndex + invertMinimumSize > __indexLimit)
                    valid = initialIndex == __indexLimit;
                  else
                    {
                    _invert = __wireBytes[initialIndex++] != 0 |
                              __wireBytes[initialIndex++] != 0 |
                              __wireBytes[initialIndex++] != 0 |
                              __wireBytes[initialIndex++] != 0;
                    if (initialIndex + signalPresentThresholdMinimumSize > __indexLimit)
                      valid = initialIndex == __indexLimit;
                    else
                      {
                      _signalPresentThreshold = (uint)(__wireBytes[initialIndex++] << 24) |
                                                (uint)(__wireBytes[initialIndex++] << 16) |
                                                (uint)(__wireBytes[initialIndex++] << 8)  |
                                                 __wireBytes[initialIndex++];
                      }
                    }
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

  /// <summary>
  /// Allocates a buffer of WireByteSize bytes and fills it with one complete record, header
  /// included.
  /// </summary>
  public byte[] PackWireBytes()
  {
    int totalSize = WireByteSize;
    byte[] result = new byte[totalSize];

    int resultIndex = 0;
    PackWireBytes(result, ref resultIndex, totalSize);

    return result;
  }

  /// <summary>
  /// Writes one record into a caller-owned buffer at __index and advances __index by WireByteSize;
  /// the caller must leave that much room, or the array write throws.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }

  /// <summary>
  /// Every field is written big-endian. Each boolean takes four bytes, with 0 or 1 in the last
  /// byte; UnpackWireBytes also treats any other nonzero byte as true.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize);

    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(_audioOn ? 1 : 0);

    // BitConverter returns bytes in host order; writing them in reverse puts the float big-endian
    // on a little-endian host, and UnpackWireBytes reverses them back.
    byte[] gainEncoding = BitConverter.GetBytes(_gain);
    __destination[__index++] = gainEncoding[3];
    __destination[__index++] = gainEncoding[2];
    __destination[__index++] = gainEncoding[1];
    __destination[__index++] = gainEncoding[0];

    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(_phantomPower ? 1 : 0);

    __destination[__index++] = (byte)(_scaledFactorLevel >> 24);
    __destination[__index++] = (byte)(_scaledFactorLevel >> 16);
    __destination[__index++] = (byte)(_scaledFactorLevel >> 8);
    __destination[__index++] = (byte)(_scaledFactorLevel);

    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(_mute ? 1 : 0);

    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(_invert ? 1 : 0);

    __destination[__index++] = (byte)(_signalPresentThreshold >> 24);
    __destination[__index++] = (byte)(_signalPresentThreshold >> 16);
    __destination[__index++] = (byte)(_signalPresentThreshold >> 8);
    __destination[__index++] = (byte)(_signalPresentThreshold);
  }

	#endregion Required Methods

	#region Optional Methods

  /// <summary>
  /// Produces one camel-case key per field; booleans stay JSON booleans, and the numeric fields
  /// become JSON numbers.
  /// </summary>
  public JsonNode ToJson()
  {
    return new JsonObject {{"audioOn", _audioOn},
                           {"gain", _gain},
                           {"phantomPower", _phantomPower},
                           {"scaledFactorLevel", _scaledFactorLevel},
                           {"mute", _mute},
                           {"invert", _invert},
                           {"signalPresentThreshold", _signalPresentThreshold}};
  }

  /// <summary>
  /// Reads back the keys that ToJson writes. Each key must be present and of the matching kind,
  /// because nothing is defaulted; fields assigned before a failing key keep their new values.
  /// </summary>
  public void FromJson(JsonNode? jvalue)
  {
    _audioOn = (bool)jvalue["audioOn"];
    _gain = (float)jvalue["gain"];
    _phantomPower = (bool)jvalue["phantomPower"];
    _scaledFactorLevel = (uint)jvalue["scaledFactorLevel"];
    _mute = (bool)jvalue["mute"];
    _invert = (bool)jvalue["invert"];
    _signalPresentThreshold = (uint)jvalue["signalPresentThreshold"];
  }

  /// <summary>
  /// Null gives false, but casting any other type to ChannelAttributes throws instead of returning
  /// false. Gain is compared with float !=, so two NaN gains count as different.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
  {
    if (__otherObj == null)
      return false;

    ChannelAttributes other = (ChannelAttributes)__otherObj;
    if (_audioOn != other._audioOn)
      return false;
    if (_gain != other._gain)
      return false;
    if (_phantomPower != other._phantomPower)
      return false;
    if (_scaledFactorLevel != other._scaledFactorLevel)
      return false;
    if (_mute != other._mute)
      return false;
    if (_invert != other._invert)
      return false;
    if (_signalPresentThreshold != other._signalPresentThreshold)
      return false;

    return true;
  }

	#endregion Optional Methods
}
