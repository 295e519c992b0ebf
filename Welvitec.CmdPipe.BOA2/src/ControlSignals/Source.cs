/*
 * Holds a network flag, a unit number and a serial port selection, and converts them to and from a
 * fixed 16-byte big-endian wire form and a JSON object. The wire form is a 4-byte size prefix
 * followed by three 4-byte fields in declaration order. Pack and unpack both walk a caller's index
 * through a shared buffer, so this struct can sit inside a larger message.
 */
using System;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.SmallDataStore;

namespace Welvitec.CmdPipe.BOA2.ControlSignals
{
 public sealed class Source : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
 {
  public Source()
  {
   this.isNetwork = false;
   this.unit = 0;
   // Starts on the invalid marker, so a new object unpacked from an encoding that ends before the
   // port field keeps that value.
   this.port = SerialPorts.INVALID_SERIALPORTS;
  }

  public bool IsNetwork
  {
   get { return this.isNetwork; }
   set { this.isNetwork = value; }
  }

  public uint Unit
  {
   get { return this.unit; }
   set { this.unit = value; }
  }

  public SerialPorts Port
  {
   get { return this.port; }
   set { this.port = value; }
  }

  public int WireByteSize
  {
   // This is the 4-byte size prefix plus three 4-byte fields, and packing writes exactly this many
   // bytes from the current index.
   get { return 16; }
  }

  public bool SizeIsConstant
  {
   get { return true; }
  }

//------ Begin Framework Functions ------//
  public Type ValueType()
  {
   return typeof(Source);
  }

  public Object AsValue()
  {
   return this;
  }

  public bool UnpackWireBytes(byte[] __wireBytes)
  {
   int dummyIndex = 0;
   return UnpackWireBytes(__wireBytes,ref dummyIndex,__wireBytes.Length);
  }

  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
   // Unmarshal a 4-byte structure size.
   int index = __index;
   int structSize = 0;
   bool ok = (index + 4 <= __indexLimit);
   if (ok) {
    structSize = __wireBytes[index]<<24 | __wireBytes[index+1]<<16 | __wireBytes[index+2]<<8 | __wireBytes[index+3];
    index += 4;
    // A size of 4 or less, or one that runs past the limit, is rejected; otherwise the limit is
    // narrowed to this struct so field reads cannot stray into data that follows it.
    if (structSize <= 4 || __index + structSize>__indexLimit) {
     ok = false;
    }
    else {
     __indexLimit = __index + structSize;

     // Unmarshal field 'this.isNetwork'.
     if (index + 4 > __indexLimit) {
      // A field that does not fit is accepted only when the struct ends exactly here, so shorter
      // encodings leave later fields unchanged; e.g. a size of 12 fills isNetwork and unit and
      // keeps port.
      ok = index == __indexLimit ;
     }
     else {
      // Any nonzero byte among the four reads as true, while packing writes either 00 00 00 01 or
      // all zeros.
      this.isNetwork = !(__wireBytes[index]==0 && __wireBytes[index+1]==0 && __wireBytes[index+2]==0 && __wireBytes[index+3]==0);
      index += 4;

      // Unmarshal field 'this.unit'.
      if (index + 4 > __indexLimit) {
       ok = index == __indexLimit ;
      }
      else {
       this.unit = (uint) (__wireBytes[index]<<24 | __wireBytes[index+1]<<16 | __wireBytes[index+2]<<8 | __wireBytes[index+3]);
       index += 4;

       // Unmarshal field 'this.port'.
       if (index + 4 > __indexLimit) {
        ok = index == __indexLimit ;
       }
       else {
        this.port = (SerialPorts)(int) (__wireBytes[index]<<24 | __wireBytes[index+1]<<16 | __wireBytes[index+2]<<8 | __wireBytes[index+3]);
        index += 4;
       }
      }
     }
    }
   }

   if (ok) {
    // Advances by the declared size rather than by the bytes read, so extra trailing bytes in a
    // longer encoding are skipped.
    __index += structSize;
   }
   return ok;
  }

  public byte[] PackWireBytes()
  {
   int structSize = this.WireByteSize;
   byte[] __wireBytes = new byte[structSize];
   int dummyIndex = 0;
   PackWireBytes(__wireBytes,ref dummyIndex,structSize);
   return __wireBytes;
  }

  public void PackWireBytes(byte[] __destination, ref int __index)
  {
   PackWireBytes(__destination,ref __index,this.WireByteSize);
  }

  /// <summary>
  /// Writes big-endian without bounds checks, so the destination needs 16 bytes from the index;
  /// e.g. size 16 becomes 00 00 00 10 and unit 258 becomes 00 00 01 02.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
   // Marshal the structure size.
   __destination[__index++] = (byte)(__structSize>>24);
   __destination[__index++] = (byte)(__structSize>>16);
   __destination[__index++] = (byte)(__structSize>> 8);
   __destination[__index++] = (byte)__structSize;

   // Marshal field 'this.isNetwork'.
   __destination[__index++] = (byte)0;
   __destination[__index++] = (byte)0;
   __destination[__index++] = (byte)0;
   __destination[__index++] = this.isNetwork ? (byte)1 : (byte)0;

   // Marshal field 'this.unit'.
   __destination[__index++] = (byte)(this.unit>>24);
   __destination[__index++] = (byte)(this.unit>>16);
   __destination[__index++] = (byte)(this.unit>> 8);
   __destination[__index++] = (byte)this.unit;

   // Marshal field 'this.port'.
   __destination[__index++] = (byte)(((int)this.port)>>24);
   __destination[__index++] = (byte)(((int)this.port)>>16);
   __destination[__index++] = (byte)(((int)this.port)>> 8);
   __destination[__index++] = (byte)((int)this.port);
  }

// ---- Begin JSON Methods ----
   public JsonNode ToJson()
   {
    // The port is written by its enum name, which FromJson parses back with Enum.Parse.
    return new JsonObject {
      { "isNetwork", this.isNetwork },
      { "unit", this.unit },
      { "port", this.port.ToString() }
    };
   }

   public void FromJson(JsonNode jvalue)
   {
    this.isNetwork = (bool) jvalue["isNetwork"];
    this.unit = (uint) jvalue["unit"];
    // Enum.Parse throws if the text is not a SerialPorts name, and a missing "port" key fails at
    // the ToString call before that.
    this.port =(SerialPorts) Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SmallDataStore.SerialPorts), jvalue["port"].ToString());
   }

// ---- Begin Struct Help Methods ----
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
   if (__otherObj==null) {
    return false;
   }
   // The cast throws InvalidCastException when the argument is a different marshaling class.
   Source __o = (Source) __otherObj;
   if (this.isNetwork!=__o.isNetwork) { return false; }
   if (this.unit!=__o.unit) { return false; }
   if (this.port!=__o.port) { return false; }
   return true;
  }

// ---- Begin Member Fields ----
  private bool isNetwork;
  private uint unit;
  private SerialPorts port;
 }
}
