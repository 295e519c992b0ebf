/*
 * Holds a speed-dial pair of strings, num and label, converts it to and from a length-prefixed
 * binary form and a two-key JSON object, and compares two entries by value. The binary form starts
 * with a 4-byte big-endian total size that counts itself. Each string follows as a 4-byte
 * big-endian tag equal to its UTF-8 byte count plus one, then its bytes, then a zero terminator.
 * WireByteSize computes the total and PackWireBytes writes it. UnpackWireBytes reads it back
 * within a bound the caller gives, and moves the caller's index past the whole struct only on
 * success.
 */
namespace Welvitec.CmdPipe.BOA2.DialerInterface
{
  using IBA.CmdPipe;
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Text.Json.Nodes;

  public sealed class speedDialEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    /// <summary>
    /// Both strings start empty so that sizing and packing work on a new entry, since
    /// Encoding.UTF8.GetBytes throws on a null string.
    /// </summary>
    public speedDialEntry()
    {
      this.num = string.Empty;
      this.label = string.Empty;
    }

    public string Num
    {
      get { return this.num; }
      set { this.num = value; }
    }

    public string Label
    {
      get { return this.label; }
      set { this.label = value; }
    }

    #region IBAWireStructMarshalingClass Impl
    public Int32 WireByteSize
    {
      get
      {
        int totalBytes = 4; // Sizeword

        // Each string costs its UTF-8 length plus 5: four bytes for the tag and one for the
        // terminator. For num "12" and label "Bob" the total is 4 + 7 + 8 = 19.
        totalBytes = totalBytes + Encoding.UTF8.GetBytes(this.num).Length + 5;
        totalBytes = totalBytes + Encoding.UTF8.GetBytes(this.label).Length + 5;

        return totalBytes;
      }
    }

    /// <summary>
    /// The size depends on the two string lengths, so it is never fixed.
    /// </summary>
    public Boolean SizeIsConstant
    {
      get { return false; }
    }

    public Type ValueType()
    {
      return typeof(speedDialEntry);
    }

    public object AsValue()
    {
      return this;
    }

    public Boolean UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;

      // Reading starts at offset 0 and may use the whole array.
      return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int startIndex = __index;
      int structSize = 0;
      // At least four bytes must remain to read the size header.
      Boolean result = startIndex + 4 <= __indexLimit;
      if (result)
      {
        structSize = (int) __wireBytes[startIndex] << 24 | (int) __wireBytes[startIndex + 1] << 16 | (int) __wireBytes[startIndex + 2] << 8 | (int) __wireBytes[startIndex + 3];
        startIndex += 4;
        // The size counts its own four bytes, so a value of 4 or less leaves no room for a field.
        // A size that runs past the limit is rejected before anything is decoded.
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          result = false;
        }
        else
        {
          // From here every read is bounded by this struct's own end instead of the caller's
          // limit, so bytes of whatever follows are never consumed.
          __indexLimit = __index + structSize;
          // speedDialEntry String __num size word...
          if (startIndex + 4 > __indexLimit)
          {
            // This branch is reached when structSize is 5 to 7. In that case startIndex is below
            // the limit, so the result is false.
            result = startIndex == __indexLimit;
          }
          else
          {
            UInt32 __num__sizetag = (uint) __wireBytes[startIndex] << 24 | (uint) __wireBytes[startIndex + 1] << 16 | (uint) __wireBytes[startIndex + 2] << 8 | (uint) __wireBytes[startIndex + 3];
            startIndex += 4;

            // The unsigned comparison also rejects tags too large to fit in an int.
            if (__num__sizetag > (uint)(__indexLimit - startIndex))
            {
              result = false;
            }
            else
            {
              // A tag of 0 or 1 gives an empty string. Otherwise tag − 1 bytes are decoded, and
              // the final byte in the terminator slot is skipped without being checked.
              if (__num__sizetag > 1)
              {
                this.num = Encoding.UTF8.GetString(__wireBytes, startIndex, (Int32)__num__sizetag - 1);
              }
              else
              {
                this.num = String.Empty;
              }

              startIndex += (Int32) __num__sizetag;

              if (startIndex + 4 > __indexLimit)
              {
                // If the struct ends right after num, unpacking succeeds and label keeps whatever
                // value it had before.
                result = startIndex == __indexLimit;
              }
              else
              {
                UInt32 __label__sizetag = (uint) __wireBytes[startIndex] << 24 | (uint) __wireBytes[startIndex + 1] << 16 | (uint) __wireBytes[startIndex + 2] << 8 | (uint) __wireBytes[startIndex + 3];
                startIndex += 4;

                if (__label__sizetag > (uint)(__indexLimit - startIndex))
                {
                  result = false;
                }
                else
                {
                  if (__label__sizetag > 1)
                  {
                    this.label = Encoding.UTF8.GetString(__wireBytes, startIndex, (Int32)__label__sizetag - 1);
                  }
                  else
                  {
                    this.label = String.Empty;
                  }

                  startIndex += (Int32) __label__sizetag;
                }
              }
            }
          }
        }
      }
      if (result)
      {
        // The caller's index moves by the declared structSize, not by the bytes actually read, so
        // extra bytes inside the declared size are skipped. On failure the index is left
        // unchanged, although num may already have been overwritten.
        __index = __index + structSize;
      }
      return result;
    }

    public byte[] PackWireBytes()
    {
      // The buffer is exactly WireByteSize long, so the private overload fills it with no bytes
      // left over.
      Int32 totalBytes = WireByteSize;
      byte[] __destination = new byte[totalBytes];
      int index = 0;

      this.PackWireBytes(__destination, ref index, totalBytes);

      return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // Writes WireByteSize bytes starting at __index and leaves __index just past them. The
      // caller must provide that much room in __destination.
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// The size is passed in so the public overloads compute it only once before the header is
    /// written.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, Int32 __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      byte[] __num__encoded = Encoding.UTF8.GetBytes(this.num);
      // The +1 counts the zero terminator written below, which matches the +5 per string in
      // WireByteSize. For "12" the tag is 3.
      Int32 __num__bytes = __num__encoded.Length + 1;

      __destination[__index++] = (byte)(__num__bytes >> 24);
      __destination[__index++] = (byte)(__num__bytes >> 16);
      __destination[__index++] = (byte)(__num__bytes >> 8);
      __destination[__index++] = (byte)(__num__bytes);

      __num__encoded.CopyTo(__destination, __index);
      __index += __num__encoded.Length;
      __destination[__index++] = 0;

      byte[] __label__encoded = Encoding.UTF8.GetBytes(this.label);
      Int32 __label__bytes = __label__encoded.Length + 1;

      __destination[__index++] = (byte)(__label__bytes >> 24);
      __destination[__index++] = (byte)(__label__bytes >> 16);
      __destination[__index++] = (byte)(__label__bytes >> 8);
      __destination[__index++] = (byte)(__label__bytes);

      __label__encoded.CopyTo(__destination, __index);
      __index += __label__encoded.Length;
      __destination[__index++] = 0;
    }
    #endregion IBAWireStructMarshalingClass Impl

    #region IBAJsonClass Impl
    public JsonNode ToJson()
    {
      return new JsonObject{
        { "num", this.num },
        { "label", this.label },
      };
    }

    /// <summary>
    /// Overwrites both fields by casting the "num" and "label" nodes to string.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      this.num = (string) jvalue["num"];
      this.label = (string) jvalue["label"];
    }
    #endregion IBAJsonClass Impl

    #region IBAObjectClass Impl
    /// <summary>
    /// Returns false for null. Any other type than speedDialEntry makes the cast throw
    /// InvalidCastException. The string == operator compares ordinally and is case-sensitive.
    /// </summary>
    public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      speedDialEntry __cmp__ = (speedDialEntry)__otherObj;
      if (this.num != __cmp__.num)
      {
        return false;
      }
      if (this.label != __cmp__.label)
      {
        return false;
      }
      return true;
    }
    #endregion IBAObjectClass Impl

    private string num;
    private string label;
  } // end speedDialEntry
} // end BOA2.DialerInterface
