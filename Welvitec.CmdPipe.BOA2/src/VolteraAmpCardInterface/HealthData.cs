/*
 * Holds one health report of scalar readings, a timestamp and four lists, and converts it to and
 * from a length-prefixed binary form and a JSON object. PackWireBytes first sizes the buffer with
 * WireByteSize, then writes a 4-byte total size, the timestamp, eight floats and four counted
 * lists in a fixed order. UnpackWireBytes reads the same order back and stops cleanly wherever the
 * declared structure size ends, so later members can be absent. Both unpacking and FromJson add to
 * the four lists already held by the instance rather than replacing them. ValueEquals compares
 * every member, and walks the lists element by element.
 */
using System;
using System.Collections.Generic;
using TwnCmdPipeServicesDotNetV3;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BA2.TraceV1;
using Welvitec.CmdPipe.BOA2.AmpCommon;
namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface {
  /// <summary>
  /// The four list members are created once per instance and are never replaced, so everything that
  /// fills them (the unpack helpers, the FromJson helpers and callers using the getters) appends to
  /// the same lists; reusing an instance keeps whatever the lists held before.
  /// </summary>
  public sealed class HealthData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    public HealthData() {}
    public string Timestamp {
      get {return timestamp;}
      set {timestamp = value;}
    }
    public float MainsVoltageAvg {
      get {return mainsVoltageAvg;}
      set {mainsVoltageAvg = value;}
    }
    public float MainsVoltageMin {
      get {return mainsVoltageMin;}
      set {mainsVoltageMin = value;}
    }
    public float MainsVoltageMax {
      get {return mainsVoltageMax;}
      set {mainsVoltageMax = value;}
    }
    public float MainsCurrentAvg {
      get {return mainsCurrentAvg;}
      set {mainsCurrentAvg = value;}
    }
    public float MainsCurrentMax {
      get {return mainsCurrentMax;}
      set {mainsCurrentMax = value;}
    }
    public float TotalInputPowerAvg {
      get {return totalInputPowerAvg;}
      set {totalInputPowerAvg = value;}
    }
    public float TotalInputPowerMax {
      get {return totalInputPowerMax;}
      set {totalInputPowerMax = value;}
    }
    public float PfcTemperature {
      get {return pfcTemperature;}
      set {pfcTemperature = value;}
    }
    /// <summary>
    /// Returns the live list with no setter, so callers change the contents directly, and every
    /// element added grows WireByteSize by 4 bytes.
    /// </summary>
    public List<float> Temperature {
      get {return temperature;}
    }
    public List<PeakAndAverageValue> Voltage {
      get {return voltage;}
    }
    public List<PeakAndAverageValue> Power {
      get {return power;}
    }
    public List<float> Impedance {
      get {return impedance;}
    }
    /// <summary>Byte size of the packed structure.</summary>
    public int WireByteSize { get {
      // The 36 is the 4-byte size prefix plus eight 4-byte floats; the string costs a 4-byte
      // length, its UTF-8 bytes and a terminator byte; each list costs a 4-byte count plus 4 bytes
      // per float or 12 per PeakAndAverageValue. For example, timestamp "abc" with all lists empty
      // gives 36 + 8 + 16 = 60.
      return 36 +
        (System.Text.Encoding.UTF8.GetBytes(timestamp).Length + 5) +
        (4 + temperature.Count * 4) +
        (4 + voltage.Count * 12) +
        (4 + power.Count * 12) +
        (4 + impedance.Count * 4);
    }}
    /// <summary>Indicates if the size of the packed structure is constant.</summary>
    public bool SizeIsConstant { get {return false;}}
    /// <summary>Returns the type of the implementing value class.</summary>
    public Type ValueType() {return typeof(VolteraAmpCardInterface.HealthData);}
    /// <summary>Returns the implementing value.</summary>
    public object AsValue() {return this;}
    /// <summary>Unpacks from the supplied wire bytes.</summary>
    /// <param name="__wireBytes">the wire bytes to unpack.</param>
    /// <returns>true if the unpack succeeded.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes) {
      // Treats the whole array as one structure starting at offset 0, so the array length is the
      // limit the declared size is checked against.
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }
    /// <summary>Unpacks from the supplied wire bytes starting at the indicated index.</summary>
    /// <param name="__wireBytes">the wire bytes to unpack.</param>
    /// <param name="__index">the index into the wire bytes to start unpacking; updated by this method.</param>
    /// <param name="__indexLimit">maximum index value that can be accessed</param>
    /// <returns>true if the unpack succeeded.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      // Reads advance currentIndex rather than __index, so on failure the caller's index is left
      // where it was.
      int currentIndex = __index;
      int structSize = 0;
      bool returnValue = true;
      do {
        // enough room for structure size
        if (currentIndex + 4 <= __indexLimit) {
          // Big-endian 32-bit size that counts its own 4 bytes; a first byte of 0x80 or more makes
          // the int negative, which the next check rejects.
          structSize = (__wireBytes[currentIndex]<<24) | (__wireBytes[currentIndex + 1]<<16) | (__wireBytes[currentIndex + 2]<<8) | __wireBytes[currentIndex + 3];
          currentIndex += 4;
          // bad size
          if ((structSize <= 4) || (__index + structSize > __indexLimit)) {
            // A size of 4 or less, or one reaching past the limit measured from the structure
            // start, fails; for example, a 60-byte structure at index 10 needs a limit of at least
            // 70.
            returnValue = false; break;
          }
          // adjust index limit to struct
          __indexLimit = __index + structSize;
          // enough room for next size value
          if (currentIndex + 4 > __indexLimit) {
            // no more data, we're done
            returnValue = (currentIndex == __indexLimit);
            // A structure holding only its size prefix succeeds with no member touched; any 1 to 3
            // stray bytes make it fail.
            break;
          }
          else {
            // This length counts the UTF-8 bytes plus the terminator byte written by the packer.
            uint tmpSize = unchecked((uint)((__wireBytes[currentIndex]<<24) | (__wireBytes[currentIndex + 1]<<16) | (__wireBytes[currentIndex + 2]<<8) | __wireBytes[currentIndex + 3]));
            currentIndex += 4;
            // not enough data
            if (currentIndex + tmpSize > __indexLimit) {
              // Adding an int and a uint yields a long, so a very large length fails here instead
              // of wrapping into a small index.
              returnValue = false; break;
            }
            else if (tmpSize > 1) {
              // unmarshal timestamp
              timestamp = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)(tmpSize - 1));
            }
            else {
              // A length of 0 or 1 means no text bytes, so the timestamp becomes empty.
              timestamp = String.Empty;
            }
            // Skips the full length, including the terminator; for "abc" the length is 4, three
            // bytes are decoded and the index moves by 4.
            currentIndex += (int)(tmpSize);
            // enough room for next member
            if (currentIndex + 4 > __indexLimit) {
              // no more data, we're done
              returnValue = (currentIndex == __indexLimit);
              // Ending exactly after a member is success; members after that point keep the values
              // this instance already had.
              break;
            }
            else {
              // little endian decode
              var tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
              // The four bytes are reversed before BitConverter.ToSingle, mirroring PackWireBytes,
              // which writes bytes[3] first; the remaining seven floats repeat this pattern.
              mainsVoltageAvg = BitConverter.ToSingle(tmpArr, 0);
              currentIndex += 4;
              // enough room for next member
              if (currentIndex + 4 > __indexLimit) {
                // no more data, we're done
                returnValue = (currentIndex == __indexLimit);
                break;
              }
              else {
                // little endian decode
                tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                mainsVoltageMin = BitConverter.ToSingle(tmpArr, 0);
                currentIndex += 4;
                // enough room for next member
                if (currentIndex + 4 > __indexLimit) {
                  // no more data, we're done
                  returnValue = (currentIndex == __indexLimit);
                  break;
                }
                else {
                  // little endian decode
                  tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                  mainsVoltageMax = BitConverter.ToSingle(tmpArr, 0);
                  currentIndex += 4;
                  // enough room for next member
                  if (currentIndex + 4 > __indexLimit) {
                    // no more data, we're done
                    returnValue = (currentIndex == __indexLimit);
                    break;
                  }
                  else {
                    // little endian decode
                    tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                    mainsCurrentAvg = BitConverter.ToSingle(tmpArr, 0);
                    currentIndex += 4;
                    // enough room for next member
                    if (currentIndex + 4 > __indexLimit) {
                      // no more data, we're done
                      returnValue = (currentIndex == __indexLimit);
                      break;
                    }
                    else {
                      // little endian decode
                      tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                      mainsCurrentMax = BitConverter.ToSingle(tmpArr, 0);
                      currentIndex += 4;
                      // enough room for next member
                      if (currentIndex + 4 > __indexLimit) {
                        // no more data, we're done
                        returnValue = (currentIndex == __indexLimit);
                        break;
                      }
                      else {
                        // little endian decode
                        tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                        totalInputPowerAvg = BitConverter.ToSingle(tmpArr, 0);
                        currentIndex += 4;
                        // enough room for next member
                        if (currentIndex + 4 > __indexLimit) {
                          // no more data, we're done
                          returnValue = (currentIndex == __indexLimit);
                          break;
                        }
                        else {
                          // little endian decode
                          tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                          totalInputPowerMax = BitConverter.ToSingle(tmpArr, 0);
                          currentIndex += 4;
                          // enough room for next member
                          if (currentIndex + 4 > __indexLimit) {
                            // no more data, we're done
                            returnValue = (currentIndex == __indexLimit);
                            break;
                          }
                          else {
                            // little endian decode
                            tmpArr = new byte[] {__wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex]};
                            pfcTemperature = BitConverter.ToSingle(tmpArr, 0);
                            // From here the four lists follow, each checked only for the exact
                            // end; the helpers append to the existing lists, and a helper that
                            // fails partway leaves the elements it already added.
                            currentIndex += 4;
                            // enough room for next member
                            if (currentIndex == __indexLimit) {
                              // no more data, we're done
                              returnValue = true;
                              break;
                            }
                            else if (__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, temperature) == false) {
                              // unable to unpack all the data expected
                              returnValue = false; break;
                            }
                            // enough room for next member
                            if (currentIndex == __indexLimit) {
                              // no more data, we're done
                              returnValue = true;
                              break;
                            }
                            else if (__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, voltage) == false) {
                              // unable to unpack all the data expected
                              returnValue = false; break;
                            }
                            // enough room for next member
                            if (currentIndex == __indexLimit) {
                              // no more data, we're done
                              returnValue = true;
                              break;
                            }
                            else if (__UnpackHelper3(__wireBytes, ref currentIndex, __indexLimit, power) == false) {
                              // unable to unpack all the data expected
                              returnValue = false; break;
                            }
                            // enough room for next member
                            if (currentIndex == __indexLimit) {
                              // Reaching the end before impedance leaves that list unchanged and
                              // counts as success.
                              returnValue = true;
                              break;
                            }
                            else if (__UnpackHelper4(__wireBytes, ref currentIndex, __indexLimit, impedance) == false) {
                              // unable to unpack all the data expected
                              returnValue = false; break;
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
        else {
          // Fewer than 4 bytes remain for the size prefix.
          returnValue = false;
        }
      } while (false);
      if (returnValue == true) {
        // Advances by the declared size rather than by currentIndex, so bytes left inside the
        // structure after impedance are skipped; on failure the index stays put, although members
        // may already have been overwritten.
        __index = __index + structSize;
      }
      return returnValue;
    }
    /// <summary>Packs to wire bytes.</summary>
    /// <returns>the marshaled wire bytes</returns>
    public byte[] PackWireBytes() {
      // The array is sized exactly to WireByteSize, so every byte is written and the size prefix
      // equals the array length.
      int __count = WireByteSize;
      byte[] __arr = new byte[__count];
      int index = 0;
      PackWireBytes(__arr, ref index, __count);
      return __arr;
    }
    /// <summary>Packs to wire bytes starting at the indicated index.</summary>
    /// <param name="__destination">the destination wire bytes.</param>
    /// <param name="__index">the index into the wire bytes to start packing; updated by this method.</param>
    public void PackWireBytes(byte[] __destination, ref int __index) {
      // Computes the size again from the current state, so the destination needs WireByteSize free
      // bytes from __index; a smaller array throws IndexOutOfRangeException after writing part of
      // the data.
      PackWireBytes(__destination, ref __index, WireByteSize);
    }
    /// <summary>
    /// Writes __structSize as given, without checking it against what follows; both callers pass
    /// WireByteSize.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = unchecked((byte)((__structSize>>24) & 0xff));
      __destination[__index++] = unchecked((byte)((__structSize>>16) & 0xff));
      __destination[__index++] = unchecked((byte)((__structSize>>8) & 0xff));
      __destination[__index++] = unchecked((byte)(__structSize & 0xff));
      // pack string
      byte[] __tmp = System.Text.Encoding.UTF8.GetBytes(timestamp);
      // Adds one for the terminator byte; Encoding.UTF8.GetBytes throws ArgumentNullException if
      // timestamp has been set to null.
      int __strLen = __tmp.Length + 1;
      __destination[__index++] = unchecked((byte)((__strLen>>24) & 0xff));
      __destination[__index++] = unchecked((byte)((__strLen>>16) & 0xff));
      __destination[__index++] = unchecked((byte)((__strLen>>8) & 0xff));
      __destination[__index++] = unchecked((byte)(__strLen & 0xff));
      __tmp.CopyTo(__destination, __index);
      __index += __tmp.Length;
      // Writes the terminator that the unpacker skips over but does not decode.
      __destination[__index++] = 0;
      // Each float's BitConverter bytes are written in reverse, the exact inverse of the unpack
      // decode.
      var bytes = BitConverter.GetBytes(mainsVoltageAvg);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(mainsVoltageMin);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(mainsVoltageMax);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(mainsCurrentAvg);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(mainsCurrentMax);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(totalInputPowerAvg);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(totalInputPowerMax);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      bytes = BitConverter.GetBytes(pfcTemperature);
      __destination[__index++] = unchecked(bytes[3]);
      __destination[__index++] = unchecked(bytes[2]);
      __destination[__index++] = unchecked(bytes[1]);
      __destination[__index++] = unchecked(bytes[0]);
      // The list order here must match the unpack order: temperature, voltage, power, impedance.
      __PackHelper1(temperature, __destination, ref __index);
      __PackHelper2(voltage, __destination, ref __index);
      __PackHelper3(power, __destination, ref __index);
      __PackHelper4(impedance, __destination, ref __index);
    }
    /// <summary>Return value as Json object.</summary>
    /// <returns>Json object</returns>
    public JsonNode ToJson() {
      // Floats become JSON numbers, and the lists become arrays built by the helpers below, with
      // PeakAndAverageValue elements serialized through their own ToJson.
      return new JsonObject {
        {"timestamp", timestamp},
        {"mainsVoltageAvg", mainsVoltageAvg},
        {"mainsVoltageMin", mainsVoltageMin},
        {"mainsVoltageMax", mainsVoltageMax},
        {"mainsCurrentAvg", mainsCurrentAvg},
        {"mainsCurrentMax", mainsCurrentMax},
        {"totalInputPowerAvg", totalInputPowerAvg},
        {"totalInputPowerMax", totalInputPowerMax},
        {"pfcTemperature", pfcTemperature},
        {"temperature", __ToJsonHelper1(temperature)},
        {"voltage", __ToJsonHelper2(voltage)},
        {"power", __ToJsonHelper3(power)},
        {"impedance", __ToJsonHelper4(impedance)},
      };
    }
    /// <summary>Initialize the value from a Json object.</summary>
    public void FromJson(JsonNode jvalue) {
      // The scalars are overwritten from the keys ToJson writes, while the four helpers below
      // append to the existing lists, so calling FromJson twice on one instance doubles the list
      // contents.
      timestamp = (string)jvalue["timestamp"];
      mainsVoltageAvg = (float)jvalue["mainsVoltageAvg"];
      mainsVoltageMin = (float)jvalue["mainsVoltageMin"];
      mainsVoltageMax = (float)jvalue["mainsVoltageMax"];
      mainsCurrentAvg = (float)jvalue["mainsCurrentAvg"];
      mainsCurrentMax = (float)jvalue["mainsCurrentMax"];
      totalInputPowerAvg = (float)jvalue["totalInputPowerAvg"];
      totalInputPowerMax = (float)jvalue["totalInputPowerMax"];
      pfcTemperature = (float)jvalue["pfcTemperature"];
      __FromJsonHelper1(jvalue["temperature"], temperature);
      __FromJsonHelper2(jvalue["voltage"], voltage);
      __FromJsonHelper3(jvalue["power"], power);
      __FromJsonHelper4(jvalue["impedance"], impedance);
    }
    /// <summary>
    /// Copies each float into a new JsonArray; helper 4 is identical, and helpers 2 and 3 differ
    /// only in calling ToJson on each element.
    /// </summary>
    JsonNode __ToJsonHelper1(List<float> __member) {
      var __jsonArr = new JsonArray();
      foreach (var __item in __member) {
        __jsonArr.Add(__item);
      }
      return __jsonArr;
    }
    JsonNode __ToJsonHelper2(List<PeakAndAverageValue> __member) {
      var __jsonArr = new JsonArray();
      foreach (var __item in __member) {
        __jsonArr.Add(__item.ToJson());
      }
      return __jsonArr;
    }
    JsonNode __ToJsonHelper3(List<PeakAndAverageValue> __member) {
      var __jsonArr = new JsonArray();
      foreach (var __item in __member) {
        __jsonArr.Add(__item.ToJson());
      }
      return __jsonArr;
    }
    JsonNode __ToJsonHelper4(List<float> __member) {
      var __jsonArr = new JsonArray();
      foreach (var __item in __member) {
        __jsonArr.Add(__item);
      }
      return __jsonArr;
    }
    void __FromJsonHelper1(JsonNode jvalue, List<float> __l) {
      // The explicit cast throws InvalidCastException when the node is not a JSON array.
      foreach (var __item in (JsonArray)jvalue) {
        __l.Add((float)__item);
      }
    }
    void __FromJsonHelper2(JsonNode jvalue, List<PeakAndAverageValue> __l) {
      foreach (var __item in (JsonArray)jvalue) {
        // Each array element gets a fresh PeakAndAverageValue, which is filled from its JSON
        // before being appended.
        var __value = new PeakAndAverageValue();
        __value.FromJson(__item);
        __l.Add(__value);
      }
    }
    void __FromJsonHelper3(JsonNode jvalue, List<PeakAndAverageValue> __l) {
      foreach (var __item in (JsonArray)jvalue) {
        var __value = new PeakAndAverageValue();
        __value.FromJson(__item);
        __l.Add(__value);
      }
    }
    void __FromJsonHelper4(JsonNode jvalue, List<float> __l) {
      foreach (var __item in (JsonArray)jvalue) {
        __l.Add((float)__item);
      }
    }
    /// <summary>Determine if the objects are value equal.</summary>
    /// <returns>true if the argument is value equal to the current value; otherwise false</returns>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      // Only null returns false early; the cast on the next line throws InvalidCastException for
      // any other implementing type.
      if (__otherObj == null)
        return false;
      var __v = (HealthData)__otherObj;
      if (timestamp != __v.timestamp)
        return false;
      // Float comparisons use !=, so a NaN member makes two instances unequal, even an instance
      // compared with itself.
      if (mainsVoltageAvg != __v.mainsVoltageAvg)
        return false;
      if (mainsVoltageMin != __v.mainsVoltageMin)
        return false;
      if (mainsVoltageMax != __v.mainsVoltageMax)
        return false;
      if (mainsCurrentAvg != __v.mainsCurrentAvg)
        return false;
      if (mainsCurrentMax != __v.mainsCurrentMax)
        return false;
      if (totalInputPowerAvg != __v.totalInputPowerAvg)
        return false;
      if (totalInputPowerMax != __v.totalInputPowerMax)
        return false;
      if (pfcTemperature != __v.pfcTemperature)
        return false;
      // Lists must match in length and in order, element by element.
      if (__CompareHelper1(temperature, __v.temperature) == false) {
        return false;
      }
      if (__CompareHelper2(voltage, __v.voltage) == false) {
        return false;
      }
      if (__CompareHelper3(power, __v.power) == false) {
        return false;
      }
      if (__CompareHelper4(impedance, __v.impedance) == false) {
        return false;
      }
      return true;
    }
    bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<System.Single> __sequenceList) {
      if (__currentIndex + 4 <= __indexLimit) {
        // The element count is read big-endian as a uint; comparing it with the int loop counter
        // promotes both to long, so large counts do not wrap.
        var __count = unchecked((uint)((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) | (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3]));
        __currentIndex += 4;
        for (var __i = 0; __i < __count; ++__i) {
          // Each element needs 4 bytes within the structure limit; running out partway returns
          // false, and the elements already appended stay in the list.
          if (__currentIndex + 4 > __indexLimit) {
            return false;
          }
          var __tmpArr = new byte[] {__wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex]};
          var __elem = BitConverter.ToSingle(__tmpArr, 0);
          __currentIndex += 4;
          __sequenceList.Add(__elem);
        }
        return true;
      }
      return false;
    }
    bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PeakAndAverageValue> __sequenceList) {
      if (__currentIndex + 4 <= __indexLimit) {
        // Same count prefix as the float helpers, but elements have no fixed size here, so each
        // one is decoded by PeakAndAverageValue.UnpackWireBytes.
        var __count = unchecked((uint)((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) | (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3]));
        __currentIndex += 4;
        for (var __i = 0; __i < __count; ++__i) {
          var __unpackee = new PeakAndAverageValue();
          // No bytes left while elements are still owed is a failure, so the element unpacker is
          // never called on an empty range.
          if (0 == __indexLimit - __currentIndex) {
            return false;
          }
          else if (__unpackee.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false) {
            // The element unpacker advances __currentIndex itself and is bounded by the same
            // limit, so one element cannot read past this structure.
            return false;
          }
          __sequenceList.Add(__unpackee);
        }
        return true;
      }
      return false;
    }
    bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PeakAndAverageValue> __sequenceList) {
      if (__currentIndex + 4 <= __indexLimit) {
        var __count = unchecked((uint)((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) | (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3]));
        __currentIndex += 4;
        for (var __i = 0; __i < __count; ++__i) {
          var __unpackee = new PeakAndAverageValue();
          if (0 == __indexLimit - __currentIndex) {
            return false;
          }
          else if (__unpackee.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false) {
            return false;
          }
          __sequenceList.Add(__unpackee);
        }
        return true;
      }
      return false;
    }
    bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<System.Single> __sequenceList) {
      if (__currentIndex + 4 <= __indexLimit) {
        var __count = unchecked((uint)((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) | (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3]));
        __currentIndex += 4;
        for (var __i = 0; __i < __count; ++__i) {
          if (__currentIndex + 4 > __indexLimit) {
            return false;
          }
          var __tmpArr = new byte[] {__wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex]};
          var __elem = BitConverter.ToSingle(__tmpArr, 0);
          __currentIndex += 4;
          __sequenceList.Add(__elem);
        }
        return true;
      }
      return false;
    }
    void __PackHelper1(List<System.Single> __member, byte[] __destination, ref int __index) {
      var __count = __member.Count;
      // The count is written big-endian as the first 4 bytes, which the matching unpack helper
      // reads as a uint.
      __destination[__index++] = unchecked((byte)((__count >> 24) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 16) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 8) & 0xff));
      __destination[__index++] = unchecked((byte)(__count & 0xff));
      foreach (var __item in __member) {
        var bytes = BitConverter.GetBytes(__item);
        __destination[__index++] = unchecked(bytes[3]);
        __destination[__index++] = unchecked(bytes[2]);
        __destination[__index++] = unchecked(bytes[1]);
        __destination[__index++] = unchecked(bytes[0]);
      }
    }
    void __PackHelper2(List<PeakAndAverageValue> __member, byte[] __destination, ref int __index) {
      var __count = __member.Count;
      __destination[__index++] = unchecked((byte)((__count >> 24) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 16) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 8) & 0xff));
      __destination[__index++] = unchecked((byte)(__count & 0xff));
      foreach (var __item in __member) {
        // Each element writes itself at __index and advances it; WireByteSize reserves 12 bytes
        // for each element.
        __item.PackWireBytes(__destination, ref __index);
      }
    }
    void __PackHelper3(List<PeakAndAverageValue> __member, byte[] __destination, ref int __index) {
      var __count = __member.Count;
      __destination[__index++] = unchecked((byte)((__count >> 24) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 16) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 8) & 0xff));
      __destination[__index++] = unchecked((byte)(__count & 0xff));
      foreach (var __item in __member) {
        __item.PackWireBytes(__destination, ref __index);
      }
    }
    void __PackHelper4(List<System.Single> __member, byte[] __destination, ref int __index) {
      var __count = __member.Count;
      __destination[__index++] = unchecked((byte)((__count >> 24) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 16) & 0xff));
      __destination[__index++] = unchecked((byte)((__count >> 8) & 0xff));
      __destination[__index++] = unchecked((byte)(__count & 0xff));
      foreach (var __item in __member) {
        var bytes = BitConverter.GetBytes(__item);
        __destination[__index++] = unchecked(bytes[3]);
        __destination[__index++] = unchecked(bytes[2]);
        __destination[__index++] = unchecked(bytes[1]);
        __destination[__index++] = unchecked(bytes[0]);
      }
    }
    /// <summary>
    /// Steps both sequences together; for [1,2] against [1,2,3] the loop ends after two matches,
    /// and the final MoveNext on the longer sequence returns true, so the result is false.
    /// </summary>
    bool __CompareHelper1(IEnumerable<System.Single> __item1, IEnumerable<System.Single> __item2) {
      using (var __e1 = __item1.GetEnumerator())
      using (var __e2 = __item2.GetEnumerator()) {
        while (__e1.MoveNext()) {
          if (!__e2.MoveNext()) {
            return false;
          }
          if (__e1.Current != __e2.Current) {
            return false;
          }
        }
        // Equal only if the second sequence is exhausted at the same point as the first.
        return !__e2.MoveNext();
      }
    }
    bool __CompareHelper2(IEnumerable<PeakAndAverageValue> __item1, IEnumerable<PeakAndAverageValue> __item2) {
      using (var __e1 = __item1.GetEnumerator())
      using (var __e2 = __item2.GetEnumerator()) {
        while (__e1.MoveNext()) {
          if (!__e2.MoveNext()) {
            return false;
          }
          // Element equality is delegated to PeakAndAverageValue.ValueEquals.
          if (!(__e1.Current.ValueEquals(__e2.Current))) {
            return false;
          }
        }
        return !__e2.MoveNext();
      }
    }
    bool __CompareHelper3(IEnumerable<PeakAndAverageValue> __item1, IEnumerable<PeakAndAverageValue> __item2) {
      using (var __e1 = __item1.GetEnumerator())
      using (var __e2 = __item2.GetEnumerator()) {
        while (__e1.MoveNext()) {
          if (!__e2.MoveNext()) {
            return false;
          }
          if (!(__e1.Current.ValueEquals(__e2.Current))) {
            return false;
          }
        }
        return !__e2.MoveNext();
      }
    }
    bool __CompareHelper4(IEnumerable<System.Single> __item1, IEnumerable<System.Single> __item2) {
      using (var __e1 = __item1.GetEnumerator())
      using (var __e2 = __item2.GetEnumerator()) {
        while (__e1.MoveNext()) {
          if (!__e2.MoveNext()) {
            return false;
          }
          if (__e1.Current != __e2.Current) {
            return false;
          }
        }
        return !__e2.MoveNext();
      }
    }
    /// <summary>
    /// Starts empty rather than null, so a new instance can be sized and packed at once: 36 + 5 +
    /// 16 = 57 bytes.
    /// </summary>
    string timestamp = String.Empty;
    float mainsVoltageAvg;
    float mainsVoltageMin;
    float mainsVoltageMax;
    float mainsCurrentAvg;
    float mainsCurrentMax;
    float totalInputPowerAvg;
    float totalInputPowerMax;
    float pfcTemperature;
    /// <summary>
    /// Readonly fixes which list is held, not what it contains; every path that fills a list adds
    /// to this same instance.
    /// </summary>
    readonly List<System.Single> temperature = new List<System.Single>();
    readonly List<PeakAndAverageValue> voltage = new List<PeakAndAverageValue>();
    readonly List<PeakAndAverageValue> power = new List<PeakAndAverageValue>();
    readonly List<System.Single> impedance = new List<System.Single>();
  }
}
