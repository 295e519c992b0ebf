/*
 * Holds a hostname and two interface configurations, and converts them to and from a
 * length-prefixed big-endian byte layout and a JSON object. The layout starts with a 4-byte total
 * size that counts itself. Next come a 4-byte string length and the UTF-8 hostname with a trailing
 * zero byte, then the primary and secondary interface structures, each packed by its own methods.
 * The constructor creates the interface objects once. Unpacking and FromJson then fill them in
 * place, so references returned by the properties stay current.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.DanteTypes;
public sealed class NetworkConfiguration :
  IBAWireStructMarshalingClass,
  IBAJsonClass,
  IBAObjectClass
{
  private String hostname;
  /// <summary>
  /// Readonly: unpacking and FromJson overwrite the contents of this instance rather than replacing
  /// it, so a caller holding the PrimaryInterface reference sees every update.
  /// </summary>
  private readonly InterfaceConfiguration primaryInterface;
  private readonly InterfaceConfiguration secondaryInterface;
  public String Hostname
  {
    get
    {
      return hostname;
    }
    set
    {
      hostname = value;
    }
  }
  public InterfaceConfiguration PrimaryInterface
  {
    get
    {
      return primaryInterface;
    }
  }
  public InterfaceConfiguration SecondaryInterface
  {
    get
    {
      return secondaryInterface;
    }
  }
  public int WireByteSize
  {
    get
    {
      int index;
      // The hostname term is its UTF-8 byte count plus 5, which covers the 4-byte length prefix
      // and one terminating zero. For "abc" that gives 4 + 8 plus both interface sizes. A null
      // hostname makes the encoding call throw.
      index = 4 + (System.Text.Encoding.UTF8.GetBytes(hostname).Length + 5) + primaryInterface.WireByteSize + secondaryInterface.WireByteSize;
      return index;
    }
  }
  public bool SizeIsConstant
  {
    get
    {
      return false;
    }
  }
  public Type ValueType()
  {
    return typeof(NetworkConfiguration);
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
      // The size counts its own 4 bytes, so a value of 4 or less is rejected, as is a struct that
      // would reach past the caller's limit.
      value = value && (4 < __structSize);
      value = value && ((__index + __structSize) <= __indexLimit);
      if (value)
      {
        // From here on the limit is the end of this struct, so nested reads cannot run into the
        // bytes that follow it.
        __indexLimit = __index + __structSize;
        value = value && (__indexLimit >= (index + 4));
        if (value)
        {
          UInt32 __byteLength;
          __byteLength = (UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
          index += 4;
          value = value && (__byteLength <= (UInt32)(__indexLimit - index));
          if (value)
          {
            // The length includes the trailing zero, which is dropped without being checked. A
            // length of 0 or 1 yields an empty hostname.
            if (__byteLength > 1)
              hostname = Encoding.UTF8.GetString(__wireBytes, index, (int)__byteLength - 1);
            else
              hostname = string.Empty;
            index += (int)__byteLength;
            // A struct that ends right after the hostname, or after the primary interface, still
            // succeeds. Interfaces not reached keep their previous values.
            if (index != __indexLimit)
            {
              value = primaryInterface.UnpackWireBytes(__wireBytes, ref index, __indexLimit);
              if (value && index != __indexLimit)
                value = secondaryInterface.UnpackWireBytes(__wireBytes, ref index, __indexLimit);
            }
          }
        }
      }
    }
    // On success the caller's index jumps by the declared size, which skips any trailing bytes not
    // read. On failure the index is unchanged, though fields already read keep their new values.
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
  /// The destination must have at least WireByteSize bytes free from the index onward.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)__structSize;
    byte[] __txMesgBytes;
    int __txMesgBytesLength;
    __txMesgBytes = Encoding.UTF8.GetBytes(hostname);
    __txMesgBytesLength = __txMesgBytes.Length + 1;
    __destination[__index++] = (byte)(__txMesgBytesLength >> 24);
    __destination[__index++] = (byte)(__txMesgBytesLength >> 16);
    __destination[__index++] = (byte)(__txMesgBytesLength >> 8);
    __destination[__index++] = (byte)__txMesgBytesLength;
    __txMesgBytes.CopyTo(__destination, __index);
    __index += __txMesgBytes.Length;
    __destination[__index++] = (byte)0;
    primaryInterface.PackWireBytes(__destination, ref __index);
    secondaryInterface.PackWireBytes(__destination, ref __index);
  }
  public JsonNode ToJson()
  {
    return new JsonObject
    {
      {
        "hostname",
        (JsonNode)hostname
      },
      {
        "primaryInterface",
        primaryInterface.ToJson()
      },
      {
        "secondaryInterface",
        secondaryInterface.ToJson()
      }
    };
  }
  public void FromJson(JsonNode jvalue)
  {
    hostname = (string)jvalue["hostname"];
    primaryInterface.FromJson(jvalue["primaryInterface"]);
    secondaryInterface.FromJson(jvalue["secondaryInterface"]);
  }
  /// <summary>
  /// Hostnames are compared ordinally. A null argument gives false, and an argument of another type
  /// makes the cast throw.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    NetworkConfiguration nVal;
    if (__otherObj == null)
      return false;
    nVal = (NetworkConfiguration)__otherObj;
    if (hostname != nVal.hostname)
      return false;
    if (!primaryInterface.ValueEquals(nVal.primaryInterface))
      return false;
    if (!secondaryInterface.ValueEquals(nVal.secondaryInterface))
      return false;
    return true;
  }
  public NetworkConfiguration()
  {
    hostname = string.Empty;
    primaryInterface = new InterfaceConfiguration();
    secondaryInterface = new InterfaceConfiguration();
  }
}
