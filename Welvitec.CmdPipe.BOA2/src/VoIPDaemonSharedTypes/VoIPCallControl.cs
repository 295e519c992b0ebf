/*
 * Holds a call-control settings record and converts it to and from a big-endian binary wire form
 * and a JSON object. The record combines flags, a ringer string, a list of VoIPCodec entries and
 * several nested settings objects that are created once, owned by this instance and updated in
 * place. Packing writes a 4-byte total size and then the members in a fixed order. Unpacking reads
 * them back in the same order, hands nested objects and the codec list to their own routines, and
 * may stop early at a member boundary. Private helpers handle the codec list for the wire, JSON
 * and comparison paths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
public sealed class VoIPCallControl : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// The nested settings objects are readonly and have no setters. Callers change them through
    /// the getters, and unpacking or FromJson overwrite their contents instead of replacing them.
    /// </summary>
    private readonly VoIPAutoAnswer autoAnswer;
    private bool redial;
    private bool dnd;
    private bool consultTransfer;
    private readonly VoIPMediaEncryption encryption;
    private readonly VoIPSessTimer sessTimer;
    private bool prack;
    private readonly VoIPDialPlan dialPlan;
    private readonly VoIPTone tone;
    private string ringer;
    /// <summary>
    /// The list itself is never replaced, because unpacking and FromJson clear and refill it, so a
    /// reference taken from Codecs stays attached to this record.
    /// </summary>
    private readonly List<VoIPCodec> codecs;
    private bool comfortNoise;


    public VoIPCallControl()
    {
      autoAnswer = new VoIPAutoAnswer();
      redial = false;
      dnd = false;
      consultTransfer = false;
      encryption = new VoIPMediaEncryption();
      sessTimer = new VoIPSessTimer();
      prack = false;
      dialPlan = new VoIPDialPlan();
      tone = new VoIPTone();
      // An empty ringer packs as a length field of 1 followed by a single zero byte.
      ringer = string.Empty;
      codecs = new List<VoIPCodec>();
      comfortNoise = false;
    }

    public VoIPAutoAnswer AutoAnswer
    {
        get { return autoAnswer; }
    }

    public bool Redial
    {
        get { return redial; }
        set { redial = value; }
    }

    public bool Dnd
    {
        get { return dnd; }
        set { dnd = value; }
    }

    public bool ConsultTransfer
    {
        get { return consultTransfer; }
        set { consultTransfer = value; }
    }

    public VoIPMediaEncryption Encryption
    {
        get { return encryption; }
    }

    public VoIPSessTimer SessTimer
    {
        get { return sessTimer; }
    }

    public bool Prack
    {
        get { return prack; }
        set { prack = value; }
    }

    public VoIPDialPlan DialPlan
    {
        get { return dialPlan; }
    }

    public VoIPTone Tone
    {
        get { return tone; }
    }

    public string Ringer
    {
        get { return ringer; }
        set { ringer = value; }
    }

    /// <summary>
    /// Returns the live list. Adding or removing codecs here changes WireByteSize and the packed
    /// output.
    /// </summary>
    public List<VoIPCodec> Codecs
    {
        get { return codecs; }
    }

    public bool ComfortNoise
    {
        get { return comfortNoise; }
        set { comfortNoise = value; }
    }

    // IBAWireStructMarshalingClass interface methods and properties:
    #region IBAWireStructMarshalingClass Interface
    public int WireByteSize { get { return (86 + dialPlan.WireByteSize + (Encoding.UTF8.GetBytes(ringer).Length + 5) + (4 + (codecs.Count * 32))); } }

    /// <summary>
    /// The size changes with the ringer's UTF-8 length and the codec count, so read WireByteSize
    /// again before each buffer allocation.
    /// </summary>
    public bool SizeIsConstant { get { return false; }}

    public Type ValueType()
    {
      return typeof(VoIPCallControl);
    }
    public object AsValue()
    {
      return this;
    }


    // This method attempts to unpack the packed byte array. It's a mirror to PackWireBytes().
    // The return value tells whether the array was successfully unpacked.
    // The struct attempts to unpack as many full members as possible.
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int i = 0;
      // Treats the whole array as one struct starting at offset 0. If the declared size is smaller
      // than the array, the call still succeeds and the trailing bytes are ignored.
      return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
    }

    // This method attempts to unpack the packed byte array. It's a mirror to PackWireBytes().
    // The return value tells whether the array was successfully unpacked; on success the index
    // is moved past the packed struct. The struct attempts to unpack as many full members as possible.
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int currentIndex = __index;
      int __structSize = 0;
      // At least the 4-byte size prefix must fit before anything is read. With fewer bytes the
      // method fails without changing any member.
      bool success = (currentIndex + 4 <= __indexLimit);

      // Unpack the struct size field. If all the following struct members are optional,
      // there's a chance that the extension byte array is empty.
      if (success)
      {
        // This is a big-endian 32-bit size that counts the prefix itself. If the top bit is set,
        // the int is negative and the <= 4 check below rejects it.
        __structSize = (__wireBytes[currentIndex] << 24) |
          (__wireBytes[currentIndex + 1] << 16) |
          (__wireBytes[currentIndex + 2] << 8) | __wireBytes[currentIndex + 3];
        currentIndex += 4;

        // The packed struct might have members that this unpacker doesn't understand.
        // The size field helps skip those entities. The index limit calculation also
        // protects against overrunning this struct's buffer.
        if (__structSize <= 4 || __index + __structSize > __indexLimit)
        {
          success = false;
        }
        else
        {
          // Handle the (potential) extra bytes after all the known fields have been parsed.
          __indexLimit = __index + __structSize;

          // Handle any potential remaining packed (sub)struct members.
          if (currentIndex == __indexLimit)
          {
            // Data that ends exactly at a member boundary counts as success. Members not present
            // keep their earlier values, so a shorter record still unpacks.
            success = true;
          }
          else if (!autoAnswer.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
          {
            success = false;
          }
          else if (currentIndex + 4 > __indexLimit)
          {
            // A 4-byte flag that is only partly present fails, while a flag that is wholly absent
            // succeeds.
            success = (currentIndex == __indexLimit);
          }
          else
          {
            // Any nonzero byte among the four makes the flag true, although the packer only writes
            // 0 or 1 in the last byte.
            redial = (__wireBytes[currentIndex + 0] != 0 ||
                      __wireBytes[currentIndex + 1] != 0 ||
                      __wireBytes[currentIndex + 2] != 0 ||
                      __wireBytes[currentIndex + 3] != 0);
            currentIndex += 4;

            if (currentIndex + 4 > __indexLimit)
            {
              success = (currentIndex == __indexLimit);
            }
            else
            {
              dnd = (__wireBytes[currentIndex + 0] != 0 ||
                          __wireBytes[currentIndex + 1] != 0 ||
                          __wireBytes[currentIndex + 2] != 0 ||
                          __wireBytes[currentIndex + 3] != 0);
              currentIndex += 4;

              if (currentIndex + 4 > __indexLimit)
              {
                success = (currentIndex == __indexLimit);
              }
              else
              {
                consultTransfer = (__wireBytes[currentIndex + 0] != 0 ||
                          __wireBytes[currentIndex + 1] != 0 ||
                          __wireBytes[currentIndex + 2] != 0 ||
                          __wireBytes[currentIndex + 3] != 0);
                currentIndex += 4;
        

                // Handle any potential remaining packed (sub)struct members.
                if (currentIndex == __indexLimit)
                {
                  success = true;
                }
                else if (!encryption.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                {
                  success = false;
                }

                // Handle any potential remaining packed (sub)struct members.
                else if (currentIndex == __indexLimit)
                {
                  success = true;
                }
                else if (!sessTimer.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                {
                  success = false;
                }
                else if (currentIndex + 4 > __indexLimit)
                {
                  success = (currentIndex == __indexLimit);
                }
                else
                {
                  prack = (__wireBytes[currentIndex + 0] != 0 ||
                      __wireBytes[currentIndex + 1] != 0 ||
                      __wireBytes[currentIndex + 2] != 0 ||
                      __wireBytes[currentIndex + 3] != 0);
                  currentIndex += 4;
        

                  // Handle any potential remaining packed (sub)struct members.
                  if (currentIndex == __indexLimit)
                  {
                    success = true;
                  }
                  else if (!dialPlan.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                  {
                    success = false;
                  }

                  // Handle any potential remaining packed (sub)struct members.
                  else if (currentIndex == __indexLimit)
                  {
                    success = true;
                  }
                  else if (!tone.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                  {
                    success = false;
                  }

                  // Handle the string field
                  else if (currentIndex + 4 > __indexLimit)
                  {
                    success = (currentIndex == __indexLimit);
                  }
                  else
                  {
                    // The ringer length includes a trailing zero byte, so "abc" is stored as 4
                    // followed by 'a', 'b', 'c', 0.
                    UInt32 __singleStringMemberSize = (UInt32)(__wireBytes[currentIndex] << 24) |
                      ((UInt32)__wireBytes[currentIndex + 1] << 16) |
                      ((UInt32)__wireBytes[currentIndex + 2] << 8) |
                      ((UInt32)__wireBytes[currentIndex + 3]);

                    currentIndex += 4;

                    // An int plus a UInt32 is evaluated as a long, so a huge length cannot wrap
                    // around and pass this check.
                    if (currentIndex + __singleStringMemberSize > __indexLimit)
                    {
                      success = false;
                    }
                    else
                    {
                      // A length of 0 or 1 gives an empty string. Otherwise the last byte, the
                      // terminator, is left out of the decode.
                      if (__singleStringMemberSize > 1)
                      {
                        ringer = Encoding.UTF8.GetString(__wireBytes, currentIndex,
                          (int)__singleStringMemberSize - 1);
                      }
                      else
                      {
                        ringer = string.Empty;
                      }
                      // Advances over the full stated length, terminator included, without looking
                      // at the terminator's value.
                      currentIndex += (int)__singleStringMemberSize;
                          
                      // Handle any potential remaining packed (sub)struct members.
                      if (currentIndex == __indexLimit)
                      {
                        success = true;
                      }
                      else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, codecs))
                      {
                        success = false;
                      }
                      
                      else if (currentIndex + 4 > __indexLimit)
                      {
                        success = (currentIndex == __indexLimit);
                      }
                      else
                      {
                        comfortNoise = (__wireBytes[currentIndex + 0] != 0 ||
                          __wireBytes[currentIndex + 1] != 0 ||
                          __wireBytes[currentIndex + 2] != 0 ||
                          __wireBytes[currentIndex + 3] != 0);
                        currentIndex += 4;
                                                                  
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Finally, after we've parsed all that we know about, move the client's pointer
      // `distance' bytes, so they know that we've handled that data.
      if (success)
      {
        // On success the caller's index moves by the declared size, not by the bytes parsed. For
        // example, a size of 100 at index 10 gives 110 even if the known members ended at 104, so
        // unknown trailing data is skipped. On failure the index is left alone, but members
        // assigned before the failure keep their new values.
        __index = __index + __structSize;
      }
      return success;
    }


    // This method packs the raw binary struct member data into a byte array.
    public byte[] PackWireBytes()
    {
      // The buffer is sized exactly to WireByteSize, and the private overload fills it with no
      // bounds checks of its own.
      int structSize = WireByteSize;
      byte[] __destination = new byte[structSize];
      int i = 0;
      PackWireBytes(__destination, ref i, structSize);
      return __destination;
    }

    // This method packs the raw binary struct member data into a byte array.
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // The destination must have WireByteSize free bytes from __index onward, or the array writes
      // throw. Afterwards __index points just past the packed record.
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    // This method packs the raw binary struct member data into a byte array.
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // The prefix is the total size, including these 4 bytes, and the unpacker uses it to skip
      // data it does not know.
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      // Now do the fields specific to this packing routine
            autoAnswer.PackWireBytes(__destination, ref __index);
      // Each flag takes 4 bytes with its value in the last one, matching the 4-byte reads in
      // UnpackWireBytes. The member order here must stay identical to the unpack order.
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(redial != false ? 1 : 0);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(dnd != false ? 1 : 0);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(consultTransfer != false ? 1 : 0);
            encryption.PackWireBytes(__destination, ref __index);
            sessTimer.PackWireBytes(__destination, ref __index);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(prack != false ? 1 : 0);
            dialPlan.PackWireBytes(__destination, ref __index);
            tone.PackWireBytes(__destination, ref __index);
      byte[] ringerStringBytes = Encoding.UTF8.GetBytes(ringer);
      // The length field counts the encoded bytes plus the zero terminator written after them.
      int ringerStringBytesSizeField = (ringerStringBytes.Length + 1);
      __destination[__index++] = (byte)(ringerStringBytesSizeField >> 24);
      __destination[__index++] = (byte)(ringerStringBytesSizeField >> 16);
      __destination[__index++] = (byte)(ringerStringBytesSizeField >> 8);
      __destination[__index++] = (byte)(ringerStringBytesSizeField);

      ringerStringBytes.CopyTo(__destination, __index);
      __index += ringerStringBytes.Length;
      __destination[__index++] = 0;
            // Writes a 4-byte count followed by each codec's own packed form, including its own
            // size prefix.
            __PackHelper1(codecs, __destination, ref __index);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(comfortNoise != false ? 1 : 0);
                  
    }
    #endregion


    // IBAJsonClass interface methods and properties
    #region IBAJsonClass Interface
    public JsonNode ToJson()
    {
      // Nested objects become nested JSON objects and the codec list becomes an array. The key
      // names match the ones FromJson reads.
      return new JsonObject
      {
        { "autoAnswer", (JsonNode)autoAnswer.ToJson() },
        { "redial", (JsonNode)redial },
        { "dnd", (JsonNode)dnd },
        { "consultTransfer", (JsonNode)consultTransfer },
        { "encryption", (JsonNode)encryption.ToJson() },
        { "sessTimer", (JsonNode)sessTimer.ToJson() },
        { "prack", (JsonNode)prack },
        { "dialPlan", (JsonNode)dialPlan.ToJson() },
        { "tone", (JsonNode)tone.ToJson() },
        { "ringer", (JsonNode)ringer },
        { "codecs", (JsonNode)__ToJsonHelper1(this.codecs) },
        { "comfortNoise", (JsonNode)comfortNoise },
};
    }

    public void FromJson(JsonNode jvalue)
    {
      // Nested objects read their sub-objects in place. Every key is read without a presence
      // check.
      autoAnswer.FromJson(jvalue["autoAnswer"]);
      redial = (bool) jvalue["redial"];
      dnd = (bool) jvalue["dnd"];
      consultTransfer = (bool) jvalue["consultTransfer"];
      encryption.FromJson(jvalue["encryption"]);
      sessTimer.FromJson(jvalue["sessTimer"]);
      prack = (bool) jvalue["prack"];
      dialPlan.FromJson(jvalue["dialPlan"]);
      tone.FromJson(jvalue["tone"]);
      ringer = (string) jvalue["ringer"];
      // Codecs from JSON replace whatever the list already holds.
      __FromJsonHelper1(jvalue["codecs"], codecs);
      comfortNoise = (bool) jvalue["comfortNoise"];
    }
    #endregion

    private JsonNode __ToJsonHelper1(List<VoIPCodec> __member)
    {
      JsonArray __jsonArray = new JsonArray();
      foreach (VoIPCodec codecsItem in __member)
      {
        __jsonArray.Add(codecsItem.ToJson());
      }
      return (JsonNode)__jsonArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<VoIPCodec> __l)
    {
      // The node is cast straight to JsonArray, so any other node type throws
      // InvalidCastException.
      JsonArray __jsonArray = (JsonArray)jvalue;
      __l.Clear();
      for (int i = 0; i < __jsonArray.Count; i++)
      {
        VoIPCodec codecsItem = new VoIPCodec();
        // Each element fills a fresh VoIPCodec, so no codec carries state over from the earlier
        // list contents.
        codecsItem.FromJson(jvalue[i]);
        __l.Add(codecsItem);
      }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if(__otherObj == null)
      {
        return false;
      }
      // The cast throws if the other object is a different marshaling type. Members are compared
      // in wire order, and the comparison stops at the first difference.
      VoIPCallControl __item2 = (VoIPCallControl)__otherObj;
      if(!autoAnswer.ValueEquals(__item2.autoAnswer))
      {
        return false;
      }
      if(redial != __item2.redial)
      {
        return false;
      }
      if(dnd != __item2.dnd)
      {
        return false;
      }
      if(consultTransfer != __item2.consultTransfer)
      {
        return false;
      }
      if(!encryption.ValueEquals(__item2.encryption))
      {
        return false;
      }
      if(!sessTimer.ValueEquals(__item2.sessTimer))
      {
        return false;
      }
      if(prack != __item2.prack)
      {
        return false;
      }
      if(!dialPlan.ValueEquals(__item2.dialPlan))
      {
        return false;
      }
      if(!tone.ValueEquals(__item2.tone))
      {
        return false;
      }
      // String equality here is ordinal, so differences in case or Unicode normalization count as
      // different.
      if(ringer != __item2.ringer)
      {
        return false;
      }
      // The codec lists must match in length and order, element by element.
      if (!__CompareHelper1(this.codecs, __item2.codecs))
      {
        return false;
      }
      if(comfortNoise != __item2.comfortNoise)
      {
        return false;
      }
      return true;
    }

    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<VoIPCodec> __sequenceList)
    {
      // The next byte group holds the number of list elements.
      if (__currentIndex + 4 <= __indexLimit)
      {
        // The count is big-endian. The loop compares the int index with this UInt32 as a long, so
        // a count with the top bit set is not treated as negative.
        UInt32 __newItemCount = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex = __currentIndex + 4;
        // The list is cleared before any element is read, so a failure part way through leaves
        // only the codecs read so far.
        __sequenceList.Clear();
        for (int __sequenceIndex = 0; __sequenceIndex < __newItemCount; ++__sequenceIndex)
        {
          // Create the list element and unpack the data into it...
          VoIPCodec codecsItem = new VoIPCodec();
 
 
          // The packed data ends before all list elements were read.
          if (__currentIndex == __indexLimit)
          {
            return false;
          }
          // Each codec is limited to this struct's end. The end-of-data check above fails the read
          // when the count promises more codecs than the remaining bytes hold.
          if (!codecsItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
          {
            return false;
          }
          __sequenceList.Add(codecsItem);
        }
        return true;
      }
      // One to three leftover bytes cannot hold the count, so the whole unpack fails. The caller
      // has already accepted data that ends exactly after the ringer.
      return false;
    }

    private void __PackHelper1(List<VoIPCodec> __member, byte[] __destination, ref int __index)
    {
      // Pack the item count
      int __sequenceCount = __member.Count;
      // The count is written big-endian to mirror __UnpackHelper1.
      __destination[__index++] = (byte)(__sequenceCount >> 24);
      __destination[__index++] = (byte)(__sequenceCount >> 16);
      __destination[__index++] = (byte)(__sequenceCount >> 8);
      __destination[__index++] = (byte)__sequenceCount;
      foreach (VoIPCodec __sequenceItem in __member)
      {
        __sequenceItem.PackWireBytes(__destination, ref __index);
      }
    }

    private bool __CompareHelper1(IEnumerable<VoIPCodec> __item1, IEnumerable<VoIPCodec> __item2)
    {
      // Both enumerators advance together, and the second must end exactly when the first does. So
      // [A,B] against [A] fails at the inner MoveNext, and [A] against [A,B] fails at the final
      // check.
      using (IEnumerator<VoIPCodec> o = __item1.GetEnumerator(), p = __item2.GetEnumerator())
      {
        while (o.MoveNext())
        {
          if (!p.MoveNext())
          {
            return false;
          }
          if(!o.Current.ValueEquals(p.Current))
          {
            return false;
          }
        }
        return !p.MoveNext();
      }
    }
}
}
