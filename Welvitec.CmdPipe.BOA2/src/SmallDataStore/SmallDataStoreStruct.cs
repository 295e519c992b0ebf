using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;
using Welvitec.CmdPipe.BOA2;


namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
  /// <summary>
  /// A BOA Struct named Dummy.
  /// </summary>
  public sealed class Dummy: IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
  {
    private SerialPorts port;

    /// <summary>
    /// A constructor to initialize the Struct's data members.
    /// </summary>
    public Dummy()
    {
      port = SerialPorts.INVALID_SERIALPORTS;
    }

    /// <summary>
    /// Gets or sets the port property.
    /// </summary>
    public SerialPorts Port
    {
      get { return port; }
      set 
      { 
        port = value;
      }
    }

    /// <summary>
    /// Gets the number of bytes on the wire without array length prefixes.
    /// </summary>
    public int WireByteSize
    {
      get { 
        // Four bytes of length prefix plus one four-byte enum, so a packed Dummy is always 8 bytes
        // and the prefix written is 8.
        int totalSize = 4 + sizeof(Int32);
        return totalSize; 
      }
    }

    /// <summary>
    /// Gets the flag that indicates if the byte stream size is constant.
    /// </summary>
    public bool SizeIsConstant
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the type of the Struct
    /// </summary>
    /// <returns>the Type of this object</returns>
    public System.Type ValueType()
    {
      return typeof(Dummy);
    }

    /// <summary>
    /// Gets the object for the Struct marshaling class.
    /// </summary>
    /// <returns>the object of this custom class</returns>
    public object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Gets the Struct value from the byte array.
    /// </summary>
    /// <param name="__wireBytes">The byte array to unpack.</param>
    /// <returns>True for success, false if not enough bytes are available for the value type.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      // Unpacks from the start of the array using its whole length as the limit, so any extra
      // bytes after the struct are ignored.
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, (__wireBytes.Length));
    }

    /// <summary>
    /// Gets the Struct value from the byte array.
    /// </summary>
    /// <param name="__wireBytes">The byte array to unpack.</param>
    /// <param name="__index">The zero-based index of the array where data starts. Advanced to next byte after data when returns true.</param>
    /// <param name="__indexLimit">The index limit for unpacking. The index should not be greater than or equal to this limit.</param>
    /// <returns>True for success, false if not enough bytes are available for the value type.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int index = __index;
      int expected = 0;
      bool ok = (index + 4) <= __indexLimit;
      if (ok)
      {
        // The length prefix is big-endian and counts itself, so a full Dummy carries 8 here.
        expected = __wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3];
        index += 4;
        // The prefix counts itself, so any value of 4 or less leaves no room for a field and is
        // rejected; a prefix reaching past the caller's limit is also rejected.
        if (expected <= 4 || __index + expected > __indexLimit)
        {
          ok = false;
        }
        else
        {
          // From here the limit is this struct's own end, so the reads below never cross into
          // bytes that follow it in the stream.
          __indexLimit = __index + expected;
          if ((index + sizeof(Int32)) > __indexLimit) //port
           {
             // A struct cut off exactly on a field boundary still unpacks, leaving the missing
             // field at its constructor value; a cut inside a field means a wrong size and fails.
             ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
           }
          else
          {
            // Enum values travel as big-endian 32-bit integers; an unknown number is cast without
            // check and keeps that raw value.
            port = (SerialPorts)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
            index += 4;
          }
        }
      }
      if (ok)
      {
        //Let the global __index advance by the expected amount from the original index value
        __index = __index + expected;
      }
      return ok;
    }

    /// <summary>
    /// Sets the byte array using the Struct value.
    /// </summary>
    /// <returns>Byte array holding the value</returns>
    public byte[] PackWireBytes()
    {
      // The buffer is sized exactly to the struct, prefix included.
      int totalSize = WireByteSize;
      byte[] __wireBytes = new byte[totalSize];
      int index = 0;
      PackWireBytes(__wireBytes, ref index, totalSize);
      return __wireBytes;
    }

    /// <summary>
    /// Sets the byte array using the Struct value.
    /// </summary>
    /// <param name="__destination">The zero-based destination array to add packed bytes.</param>
    /// <param name="__index">The zero-based starting index in the destination array. Advanced to one past the end of encoded data.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The size passed in is written as the prefix, so it must match the bytes actually written or
    /// the reader will skip too little or too much.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      //Expected length at the beginning
      __destination[__index++] = (byte)((__structSize) >> 24);
      __destination[__index++] = (byte)((__structSize) >> 16);
      __destination[__index++] = (byte)((__structSize) >> 8);
      __destination[__index++] = (byte)(__structSize);

      // Casting through UInt32 keeps negative enum values as their two's-complement bytes, which
      // the reader turns back into the same Int32.
      __destination[__index++] = (byte)(((UInt32)port) >> 24);
      __destination[__index++] = (byte)(((UInt32)port) >> 16);
      __destination[__index++] = (byte)(((UInt32)port) >> 8);
      __destination[__index++] = (byte)((UInt32)port);
    }


    /// <summary>
    /// Translates this object to JSON
    /// </summary>
    /// <returns>JSON Node</returns>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      // Enums go to JSON by name, so renaming an enum member changes the stored JSON and breaks
      // reading older JSON.
      return new System.Text.Json.Nodes.JsonObject
      {
        { "port", port.ToString() }
      };
    }

    /// <summary>
    ///  Reconstitutes this object from JSON
    /// </summary>
    /// <param name="jvalue">JSON Node</param>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
      // Enum.Parse throws on a missing key or unknown name; it also accepts numeric strings, which
      // are cast without range check.
      port = (SerialPorts)System.Enum.Parse(typeof(SerialPorts), jvalue["port"].ToString());
    }

    /// <summary>
    /// Equality checker for data members
    /// </summary>
    /// <param name="__otherObj">The other object to compare data members.</param>
    /// <return>true if data members are equal.</return> 
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      // Passing an object of another struct type throws an invalid cast rather than returning
      // false.
      Dummy __other = (Dummy)__otherObj;
        if ((port != __other.port))
      {
        return false;  
      }
      //all data members are the same
      return true;   
    }
  }
}
namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
  /// <summary>
  /// A BOA Struct named SerialPortSetting.
  /// </summary>
  public sealed class SerialPortSetting: IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
  {
    private SerialPorts whichPort;
    private Welvitec.CmdPipe.BOA2.SerialPort.BaudRate baudRate;
    private SerialPortUsage usage;
    private Welvitec.CmdPipe.BOA2.SerialPort.DataBits dataBits;
    private Welvitec.CmdPipe.BOA2.SerialPort.StopBits stopBits;
    private Welvitec.CmdPipe.BOA2.SerialPort.Parity parity;

    /// <summary>
    /// A constructor to initialize the Struct's data members.
    /// </summary>
    public SerialPortSetting()
    {
      whichPort = SerialPorts.INVALID_SERIALPORTS;
      baudRate = Welvitec.CmdPipe.BOA2.SerialPort.BaudRate.INVALID_BAUDRATE;
      usage = SerialPortUsage.INVALID_SERIALPORTUSAGE;
      dataBits = Welvitec.CmdPipe.BOA2.SerialPort.DataBits.INVALID_DATABITS;
      stopBits = Welvitec.CmdPipe.BOA2.SerialPort.StopBits.INVALID_STOPBITS;
      parity = Welvitec.CmdPipe.BOA2.SerialPort.Parity.INVALID_PARITY;
    }

    /// <summary>
    /// Gets or sets the whichPort property.
    /// </summary>
    public SerialPorts WhichPort
    {
      get { return whichPort; }
      set 
      { 
        whichPort = value;
      }
    }

    /// <summary>
    /// Gets or sets the baudRate property.
    /// </summary>
    public Welvitec.CmdPipe.BOA2.SerialPort.BaudRate BaudRate
    {
      get { return baudRate; }
      set 
      { 
        baudRate = value;
      }
    }

    /// <summary>
    /// Gets or sets the usage property.
    /// </summary>
    public SerialPortUsage Usage
    {
      get { return usage; }
      set 
      { 
        usage = value;
      }
    }

    /// <summary>
    /// Gets or sets the dataBits property.
    /// </summary>
    public Welvitec.CmdPipe.BOA2.SerialPort.DataBits DataBits
    {
      get { return dataBits; }
      set 
      { 
        dataBits = value;
      }
    }

    /// <summary>
    /// Gets or sets the stopBits property.
    /// </summary>
    public Welvitec.CmdPipe.BOA2.SerialPort.StopBits StopBits
    {
      get { return stopBits; }
      set 
      { 
        stopBits = value;
      }
    }

    /// <summary>
    /// Gets or sets the parity property.
    /// </summary>
    public Welvitec.CmdPipe.BOA2.SerialPort.Parity Parity
    {
      get { return parity; }
      set 
      { 
        parity = value;
      }
    }

    /// <summary>
    /// Gets the number of bytes on the wire without array length prefixes.
    /// </summary>
    public int WireByteSize
    {
      get { 
        // Four bytes of prefix plus six four-byte enums, giving a constant size of 28 bytes.
        int totalSize = 4 + 6*sizeof(Int32);
        return totalSize; 
      }
    }

    /// <summary>
    /// Gets the flag that indicates if the byte stream size is constant.
    /// </summary>
    public bool SizeIsConstant
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the type of the Struct
    /// </summary>
    /// <returns>the Type of this object</returns>
    public System.Type ValueType()
    {
      return typeof(SerialPortSetting);
    }

    /// <summary>
    /// Gets the object for the Struct marshaling class.
    /// </summary>
    /// <returns>the object of this custom class</returns>
    public object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Gets the Struct value from the byte array.
    /// </summary>
    /// <param name="__wireBytes">The byte array to unpack.</param>
    /// <returns>True for success, false if not enough bytes are available for the value type.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, (__wireBytes.Length));
    }

    /// <summary>
    /// Gets the Struct value from the byte array.
    /// </summary>
    /// <param name="__wireBytes">The byte array to unpack.</param>
    /// <param name="__index">The zero-based index of the array where data starts. Advanced to next byte after data when returns true.</param>
    /// <param name="__indexLimit">The index limit for unpacking. The index should not be greater than or equal to this limit.</param>
    /// <returns>True for success, false if not enough bytes are available for the value type.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int index = __index;
      int expected = 0;
      bool ok = (index + 4) <= __indexLimit;
      if (ok)
      {
        expected = __wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3];
        index += 4;
        if (expected <= 4 || __index + expected > __indexLimit)
        {
          ok = false;
        }
        else
        {
          __indexLimit = __index + expected;
          // Fields are read in the fixed order whichPort, baudRate, usage, dataBits, stopBits,
          // parity; each one may be absent only if every later one is absent too.
          if ((index + sizeof(Int32)) > __indexLimit) //whichPort
           {
             ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
           }
          else
          {
            whichPort = (SerialPorts)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
            index += 4;
            if ((index + sizeof(Int32)) > __indexLimit) //baudRate
             {
               ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
             }
            else
            {
              baudRate = (Welvitec.CmdPipe.BOA2.SerialPort.BaudRate)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
              index += 4;
              if ((index + sizeof(Int32)) > __indexLimit) //usage
               {
                 ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
               }
              else
              {
                usage = (SerialPortUsage)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
                index += 4;
                if ((index + sizeof(Int32)) > __indexLimit) //dataBits
                 {
                   ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
                 }
                else
                {
                  dataBits = (Welvitec.CmdPipe.BOA2.SerialPort.DataBits)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
                  index += 4;
                  if ((index + sizeof(Int32)) > __indexLimit) //stopBits
                   {
                     ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
                   }
                  else
                  {
                    stopBits = (Welvitec.CmdPipe.BOA2.SerialPort.StopBits)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
                    index += 4;
                    if ((index + sizeof(Int32)) > __indexLimit) //parity
                     {
                       ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
                     }
                    else
                    {
                      parity = (Welvitec.CmdPipe.BOA2.SerialPort.Parity)((__wireBytes[index]) << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
                      index += 4;
                    }
                  }
                }
              }
            }
          }
        }
      }
      if (ok)
      {
        //Let the global __index advance by the expected amount from the original index value
        __index = __index + expected;
      }
      return ok;
    }

    /// <summary>
    /// Sets the byte array using the Struct value.
    /// </summary>
    /// <returns>Byte array holding the value</returns>
    public byte[] PackWireBytes()
    {
      int totalSize = WireByteSize;
      byte[] __wireBytes = new byte[totalSize];
      int index = 0;
      PackWireBytes(__wireBytes, ref index, totalSize);
      return __wireBytes;
    }

    /// <summary>
    /// Sets the byte array using the Struct value.
    /// </summary>
    /// <param name="__destination">The zero-based destination array to add packed bytes.</param>
    /// <param name="__index">The zero-based starting index in the destination array. Advanced to one past the end of encoded data.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The field order written here must stay identical to the read order in UnpackWireBytes,
    /// because the stream carries no field tags.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      //Expected length at the beginning
      __destination[__index++] = (byte)((__structSize) >> 24);
      __destination[__index++] = (byte)((__structSize) >> 16);
      __destination[__index++] = (byte)((__structSize) >> 8);
      __destination[__index++] = (byte)(__structSize);

      __destination[__index++] = (byte)(((UInt32)whichPort) >> 24);
      __destination[__index++] = (byte)(((UInt32)whichPort) >> 16);
      __destination[__index++] = (byte)(((UInt32)whichPort) >> 8);
      __destination[__index++] = (byte)((UInt32)whichPort);

      __destination[__index++] = (byte)(((UInt32)baudRate) >> 24);
      __destination[__index++] = (byte)(((UInt32)baudRate) >> 16);
      __destination[__index++] = (byte)(((UInt32)baudRate) >> 8);
      __destination[__index++] = (byte)((UInt32)baudRate);

      __destination[__index++] = (byte)(((UInt32)usage) >> 24);
      __destination[__index++] = (byte)(((UInt32)usage) >> 16);
      __destination[__index++] = (byte)(((UInt32)usage) >> 8);
      __destination[__index++] = (byte)((UInt32)usage);

      __destination[__index++] = (byte)(((UInt32)dataBits) >> 24);
      __destination[__index++] = (byte)(((UInt32)dataBits) >> 16);
      __destination[__index++] = (byte)(((UInt32)dataBits) >> 8);
      __destination[__index++] = (byte)((UInt32)dataBits);

      __destination[__index++] = (byte)(((UInt32)stopBits) >> 24);
      __destination[__index++] = (byte)(((UInt32)stopBits) >> 16);
      __destination[__index++] = (byte)(((UInt32)stopBits) >> 8);
      __destination[__index++] = (byte)((UInt32)stopBits);

      __destination[__index++] = (byte)(((UInt32)parity) >> 24);
      __destination[__index++] = (byte)(((UInt32)parity) >> 16);
      __destination[__index++] = (byte)(((UInt32)parity) >> 8);
      __destination[__index++] = (byte)((UInt32)parity);
    }


    /// <summary>
    /// Translates this object to JSON
    /// </summary>
    /// <returns>JSON Node</returns>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      return new System.Text.Json.Nodes.JsonObject
      {
        { "whichPort", whichPort.ToString() },
        { "baudRate", baudRate.ToString() },
        { "usage", usage.ToString() },
        { "dataBits", dataBits.ToString() },
        { "stopBits", stopBits.ToString() },
        { "parity", parity.ToString() }
      };
    }

    /// <summary>
    ///  Reconstitutes this object from JSON
    /// </summary>
    /// <param name="jvalue">JSON Node</param>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
      // Every key must be present and hold a valid member name, or Enum.Parse throws and fields
      // set before the failure stay changed.
      whichPort = (SerialPorts)System.Enum.Parse(typeof(SerialPorts), jvalue["whichPort"].ToString());
      baudRate = (Welvitec.CmdPipe.BOA2.SerialPort.BaudRate)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SerialPort.BaudRate), jvalue["baudRate"].ToString());
      usage = (SerialPortUsage)System.Enum.Parse(typeof(SerialPortUsage), jvalue["usage"].ToString());
      dataBits = (Welvitec.CmdPipe.BOA2.SerialPort.DataBits)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SerialPort.DataBits), jvalue["dataBits"].ToString());
      stopBits = (Welvitec.CmdPipe.BOA2.SerialPort.StopBits)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SerialPort.StopBits), jvalue["stopBits"].ToString());
      parity = (Welvitec.CmdPipe.BOA2.SerialPort.Parity)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SerialPort.Parity), jvalue["parity"].ToString());
    }

    /// <summary>
    /// Equality checker for data members
    /// </summary>
    /// <param name="__otherObj">The other object to compare data members.</param>
    /// <return>true if data members are equal.</return> 
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      // A non-null object of a different struct type throws on this cast.
      SerialPortSetting __other = (SerialPortSetting)__otherObj;
        if ((whichPort != __other.whichPort))
      {
        return false;  
      }
        if ((baudRate != __other.baudRate))
      {
        return false;  
      }
        if ((usage != __other.usage))
      {
        return false;  
      }
        if ((dataBits != __other.dataBits))
      {
        return false;  
      }
        if ((stopBits != __other.stopBits))
      {
        return false;  
      }
        if ((parity != __other.parity))
      {
        return false;  
      }
      //all data members are the same
      return true;   
    }
  }
}
namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
  /// <summary>
  /// A BOA Struct named AssignedExpander.
  /// </summary>
  public sealed class AssignedExpander: IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
  {
    private int unitID;
    private string hostName;

    /// <summary>
    /// A constructor to initialize the Struct's data members.
    /// </summary>
    public AssignedExpander()
    {
      unitID = 0;
      hostName = string.Empty;
    }

    /// <summary>
    /// Gets or sets the unitID property.
    /// </summary>
    public int UnitID
    {
      get { return unitID; }
      set 
      { 
        unitID = value;
      }
    }

    /// <summary>
    /// Gets or sets the hostName property.
    /// </summary>
    public string HostName
    {
      get { return hostName; }
      set 
      { 
        hostName = value;
      }
    }

    /// <summary>
    /// Gets the number of bytes on the wire without array length prefixes.
    /// </summary>
    public int WireByteSize
    {
      get { 
        // Prefix 4 + unitID 4 + string length 4 + UTF-8 bytes + 1 terminator; for the host name
        // "ab" that is 4 + 4 + 4 + 2 + 1 = 15.
        int totalSize = 4 + sizeof(Int32) + (System.Text.Encoding.UTF8.GetBytes(hostName).Length + 1 + sizeof(Int32));
        return totalSize; 
      }
    }

    /// <summary>
    /// Gets the flag that indicates if the byte stream size is constant.
    /// </summary>
    public bool SizeIsConstant
    {
      // The size depends on the UTF-8 length of the host name, so callers must query WireByteSize
      // for each value.
      get { return false; }
    }

    /// <summary>
    /// Gets the type of the Struct
    /// </summary>
    /// <returns>the Type of this object</returns>
    public System.Type ValueType()
    {
      return typeof(AssignedExpander);
    }

    /// <summary>
    /// Gets the object for the Struct marshaling class.
    /// </summary>
    /// <returns>the object of this custom class</returns>
    public object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Gets the Struct value from the byte array.
    /// </summary>
    /// <param name="__wireBytes">The byte array to unpack.</param>
    /// <returns>True for success, false if not enough bytes are available for the value type.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;
      return UnpackWireBytes(__wireBytes, ref index, (__wireBytes.Length));
    }

    /// <summary>
    /// Gets the Struct value from the byte array.
    /// </summary>
    /// <param name="__wireBytes">The byte array to unpack.</param>
    /// <param name="__index">The zero-based index of the array where data starts. Advanced to next byte after data when returns true.</param>
    /// <param name="__indexLimit">The index limit for unpacking. The index should not be greater than or equal to this limit.</param>
    /// <returns>True for success, false if not enough bytes are available for the value type.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int index = __index;
      int expected = 0;
      bool ok = (index + 4) <= __indexLimit;
      if (ok)
      {
        expected = __wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3];
        index += 4;
        if (expected <= 4 || __index + expected > __indexLimit)
        {
          ok = false;
        }
        else
        {
          __indexLimit = __index + expected;
          if ((index + sizeof(Int32)) > __indexLimit) //unitID
           {
             ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
           }
          else
          {
            // unitID is signed, so the top byte set yields a negative value, matching how it was
            // packed.
            unitID = __wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3];
            index += 4;
            if ((index + sizeof(UInt32)) > __indexLimit) //hostName
             {
               ok = (index == __indexLimit); // last item is optional, so this won't fail unless the size is wrong
             }
            else
            {
              // The string length counts the trailing zero byte, so a length of 1 or 0 both decode
              // to an empty host name; the decoded text excludes that final byte.
              UInt32 hostNameByteLength = ((UInt32)(__wireBytes[index]) << 24 | (UInt32)__wireBytes[index + 1] << 16 | (UInt32)__wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
              index += 4;
              // A declared string length that runs past the struct's own end fails the whole
              // unpack rather than reading into the next record.
              if ((index + (long)hostNameByteLength) > __indexLimit)
              {
                ok = false;
              }
              else
              {
                // Only lengths above 1 hold characters; lengths of 0 and 1 leave nothing to decode
                // once the terminator is dropped.
                if (hostNameByteLength > 1)
                {
                  hostName = System.Text.Encoding.UTF8.GetString(__wireBytes, index, ((int)hostNameByteLength) - 1);
                }
                else
                {
                  hostName = string.Empty;
                }
                // The index advances by the full declared length, terminator included, so it lands
                // on the next field or the struct end.
                index += (int)hostNameByteLength;
              }
            }
          }
        }
      }
      if (ok)
      {
        //Let the global __index advance by the expected amount from the original index value
        __index = __index + expected;
      }
      return ok;
    }

    /// <summary>
    /// Sets the byte array using the Struct value.
    /// </summary>
    /// <returns>Byte array holding the value</returns>
    public byte[] PackWireBytes()
    {
      // The size is computed once and used for both the buffer and the prefix, so the host name
      // must not change between these steps.
      int totalSize = WireByteSize;
      byte[] __wireBytes = new byte[totalSize];
      int index = 0;
      PackWireBytes(__wireBytes, ref index, totalSize);
      return __wireBytes;
    }

    /// <summary>
    /// Sets the byte array using the Struct value.
    /// </summary>
    /// <param name="__destination">The zero-based destination array to add packed bytes.</param>
    /// <param name="__index">The zero-based starting index in the destination array. Advanced to one past the end of encoded data.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // The destination must have WireByteSize bytes free from the index; no bounds check is made
      // before writing.
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      //Expected length at the beginning
      __destination[__index++] = (byte)((__structSize) >> 24);
      __destination[__index++] = (byte)((__structSize) >> 16);
      __destination[__index++] = (byte)((__structSize) >> 8);
      __destination[__index++] = (byte)(__structSize);

      __destination[__index++] = (byte)(unitID >> 24);
      __destination[__index++] = (byte)(unitID >> 16);
      __destination[__index++] = (byte)(unitID >> 8);
      __destination[__index++] = (byte)(unitID);

      // The host name is encoded a second time here, so it must equal the encoding used by
      // WireByteSize for the prefix to match.
      byte[] hostNameBytes = System.Text.Encoding.UTF8.GetBytes(hostName);
      // The stored length includes the zero terminator written below, matching the reader's
      // minus-one.
      int hostNameByteLen = hostNameBytes.Length + 1;
      __destination[__index++] = (byte)(hostNameByteLen >> 24);
      __destination[__index++] = (byte)(hostNameByteLen >> 16);
      __destination[__index++] = (byte)(hostNameByteLen >> 8);
      __destination[__index++] = (byte)(hostNameByteLen);

      hostNameBytes.CopyTo(__destination, __index);
      __index += hostNameBytes.Length;
      // The terminator is written explicitly since a reused destination buffer may hold older
      // bytes there.
      __destination[__index++] = 0;
    }


    /// <summary>
    /// Translates this object to JSON
    /// </summary>
    /// <returns>JSON Node</returns>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      return new System.Text.Json.Nodes.JsonObject
      {
        { "unitID", unitID },
        { "hostName", hostName }
      };
    }

    /// <summary>
    ///  Reconstitutes this object from JSON
    /// </summary>
    /// <param name="jvalue">JSON Node</param>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
      // A missing unitID key or a non-numeric value throws on this cast.
      unitID = (int)jvalue["unitID"];
      // A missing key or JSON null gives a null host name, which WireByteSize and packing cannot
      // encode.
      hostName = (string)jvalue["hostName"];
    }

    /// <summary>
    /// Equality checker for data members
    /// </summary>
    /// <param name="__otherObj">The other object to compare data members.</param>
    /// <return>true if data members are equal.</return> 
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      AssignedExpander __other = (AssignedExpander)__otherObj;
        if ((unitID != __other.unitID))
      {
        return false;  
      }
        // String comparison here is by value and ordinal, so case differences make two expanders
        // unequal.
        if ((hostName != __other.hostName))
      {
        return false;  
      }
      //all data members are the same
      return true;   
    }
  }
}
