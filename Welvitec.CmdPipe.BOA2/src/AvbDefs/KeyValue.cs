using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BAFramework;

namespace Welvitec.CmdPipe.BOA2.AvbDefs;

/// <summary>
/// This defines a key-value pair where the key is the string used in RenvidexTextLanguage (TTL).
/// </summary>
public sealed class KeyValue : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass  
{
    // attributes
    /// <attribute>
    /// Key - the TTL keyword that defines the parameter.
    /// </attribute>
    private string key;
    /// <attribute>
    /// Value - the value of the parameter. In the case of a command this is the value of the argument field of the command object.
    /// </attribute>
    private string _value;

    // methods

    public KeyValue()
    {
        // Empty strings still pack as a length of 1 followed by a single zero byte.
        key = string.Empty;
        _value = string.Empty;
    }

    // getters and setters
    public string Key { get => key;  set => key = value; }
    public string Value { get => _value;  set => _value = value; }


    // IBAWireStructMarshalingClass

    public int WireByteSize 
    {
        // Size header plus, for each string, a four-byte length, the UTF-8 bytes and a zero
        // terminator; key "ab" and value "" give 4 + 7 + 5 = 16.
        get { return 4 + (System.Text.Encoding.UTF8.GetBytes(key).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(_value).Length + 5); } // RESERVE 4 bytes for size
    }

    public bool SizeIsConstant 
    {
        get { return false; }
    }

    public Type ValueType()
    {
        return typeof(AvbDefs.KeyValue);
    }

    public Object AsValue()
    {
        return this;
    }

    /// <summary>
    /// UnpackWireBytes
    /// Sets value of this object from ByteStream described in device protocol wire format specification.
    /// </summary>
    /// <param name="__wireBytes">Byte array of device protocol wire format bytes.</param>
    /// <returns>True on success, false on failure.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int currentIndex = 0;
        return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
    }
    
    /// <summary>
    /// UnpackWireBytes
    /// Sets value of this object from ByteStream described in device protocol wire format specification.
    /// </summary>
    /// <param name="__wireBytes">Byte array of device protocol wire format bytes.</param>
    /// <param name="__index">Iterator specifying starting index into wire format byte buffer.</param>
    /// <param name="__indexLimit">Index one past the last byte available in the wire format byte array.</param>
    /// <returns>True on success, false on failure.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int currentIndex = __index;
        int __structSize = 0;
        bool __success = (currentIndex + 4) <= __indexLimit;
        
        // unpack size and next index value
        if (__success)
        {
            __structSize  = (((int)__wireBytes[currentIndex    ]) << 24);
            __structSize |= (((int)__wireBytes[currentIndex + 1]) << 16);
            __structSize |= (((int)__wireBytes[currentIndex + 2]) << 8);
            __structSize |=  ((int)__wireBytes[currentIndex + 3]);
            currentIndex += 4;

            // basic validity checks (against header and parent object)
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
            {
                __success = false;        
            }
            else
            {
                __indexLimit = (__index + __structSize);  // reassign local index limit with updated struct size
            }
        }

        // unpack member variable -- key
        if (__success)
        {
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                // The length counts the terminating zero byte, so the text is length minus one
                // bytes.
                uint __lenKey = (uint)((((int)__wireBytes[currentIndex    ]) << 24) | 
                                       (((int)__wireBytes[currentIndex + 1]) << 16) | 
                                       (((int)__wireBytes[currentIndex + 2]) << 8) | 
                                        ((int)__wireBytes[currentIndex + 3]));
                currentIndex += 4;
                
                // A declared length past the struct's end fails here with __index unchanged; the
                // key may already differ only in later members.
                if (currentIndex + __lenKey > __indexLimit)
                {
                    return false;
                }
                
                // Lengths 0 and 1 both give an empty string; the byte at the last position is
                // skipped, not checked for zero.
                if (__lenKey > 1)
                {
                    key = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)(__lenKey - 1));
                }
                else
                {
                    key = string.Empty;
                }
                currentIndex += (int)__lenKey;
            }
        }

        // unpack member variable -- _value
        if (__success)
        {
            // A missing value is accepted when the struct ends exactly after the key, and _value
            // keeps its prior text.
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                uint __len_value = (uint)((((int)__wireBytes[currentIndex    ]) << 24) | 
                                          (((int)__wireBytes[currentIndex + 1]) << 16) | 
                                          (((int)__wireBytes[currentIndex + 2]) << 8) | 
                                           ((int)__wireBytes[currentIndex + 3]));
                currentIndex += 4;
                
                if (currentIndex + __len_value > __indexLimit)
                {
                    return false;
                }
                
                if (__len_value > 1)
                {
                    // Invalid UTF-8 is decoded with replacement characters rather than failing.
                    _value = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)(__len_value - 1));
                }
                else
                {
                    _value = string.Empty;
                }
                currentIndex += (int)__len_value;
            }
        }

        if (__success)
        {
            // __index advances by the declared size, not by bytes read.
            __index += __structSize;
        }

        return __success;
    }

    /// <summary>
    /// PackWireBytes
    /// Creates array of wire format bytes representing the current value of this object.
    /// </summary>
    /// <returns>Byte array containing wire format byte stream.</returns>
    public byte[] PackWireBytes()
    {
        int __size = WireByteSize;
        byte[] __destination = new byte[__size];
        
        int __index = 0;
        PackWireBytes(__destination, ref __index, __size);
        return __destination;
    }

    /// <summary>
    /// PackWireBytes
    /// Packs wire format bytes representing current value of this object to argument array starting at specified index.
    /// </summary>
    /// <param name="__destination">Destination byte array.</param>
    /// <param name="__index">Iterator indicating index in __destination to begin storing packed bytes.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Private implementation of public wire packing function.
    /// </summary>
    /// <param name="__destination">Destination byte array.</param>
    /// <param name="__index">Iterator indicating index in __destination to begin storing packed bytes.</param>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
        __destination[__index++] = (byte)(__structSize & 0xff);
        
        // pack __key
        byte[] __lenKey = System.Text.Encoding.UTF8.GetBytes(key);
        // One is added for the zero terminator written after the text, matching the unpacker's
        // length minus one.
        int __lenKeyInt = __lenKey.Length + 1;
        __destination[__index++] = (byte)((__lenKeyInt >> 24) & 0xff);
        __destination[__index++] = (byte)((__lenKeyInt >> 16) & 0xff);
        __destination[__index++] = (byte)((__lenKeyInt >> 8) & 0xff);
        __destination[__index++] = (byte)(__lenKeyInt & 0xff);
        // The byte array is encoded a second time here, after WireByteSize already encoded it to
        // size the buffer.
        __lenKey.CopyTo(__destination, __index);
        __index += __lenKey.Length;
        __destination[__index++] = 0;
        
        // pack __value
        byte[] __len_value = System.Text.Encoding.UTF8.GetBytes(_value);
        int __len_valueInt = __len_value.Length + 1;
        __destination[__index++] = (byte)((__len_valueInt >> 24) & 0xff);
        __destination[__index++] = (byte)((__len_valueInt >> 16) & 0xff);
        __destination[__index++] = (byte)((__len_valueInt >> 8) & 0xff);
        __destination[__index++] = (byte)(__len_valueInt & 0xff);
        __len_value.CopyTo(__destination, __index);
        __index += __len_value.Length;
        __destination[__index++] = 0;
    }

    
    // IBAJsonClass
    
    public JsonNode ToJson()
    {
        JsonObject jo = new JsonObject();
        
        jo["key"] = this.key;
        // The JSON name is "_value", matching the field rather than the property.
        jo["_value"] = this._value;

        return jo;
    }
    
    public void FromJson(JsonNode jvalue)
    {
        // A missing key or JSON null sets the field to null, which packing would then fail on.
        this.key = (string)jvalue["key"];
        this._value = (string)jvalue["_value"];
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        KeyValue __otherStruct = (KeyValue)__otherObj;
        
        // compare member variable -- key
        if (this.key != __otherStruct.key)
        {
            return false;
        }
         
        // compare member variable -- _value
        if (this._value != __otherStruct._value)
        {
            return false;
        }

        return true;
    }
}
