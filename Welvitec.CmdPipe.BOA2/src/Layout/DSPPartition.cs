/*
 * Holds one partition record (an id, a sample rate, four lists of nested records and a partition
 * type) and converts it to and from a big-endian, length-prefixed byte layout and a JSON object.
 * The byte layout is a 4-byte total size, then id, sample rate, four lists each written as a
 * 4-byte count followed by each element's own packed record, and then the type. WireByteSize must
 * equal what PackWireBytes writes, because PackWireBytes() allocates exactly that many bytes.
 * UnpackWireBytes reads the same order and accepts a record that ends cleanly at any field
 * boundary. Both UnpackWireBytes and FromJson append to the existing lists rather than replacing
 * them, and ValueEquals compares fields and list elements in the same order.
 */
using Welvitec.CmdPipe.BOA2;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.Layout
	{

   /// <summary>
   /// The four list fields are readonly, so callers fill them through the getters; pack, unpack,
   /// JSON and equality all work on those same list instances.
   /// </summary>
   public sealed class DSPPartition : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private int id;
      private int sampleRate;
      private readonly List<DspSummaryClass> dSPSummary;
      private readonly List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> block;
      private readonly List<InterDSPSPORTConnectionClass> interDSPSPORTConnection;
      private readonly List<InterCardSPORTConnectionClass> interCardSPORTConnection;
      private PartitionType type;

      /// <summary>
      /// These starting values are also what remains for any field an unpacked record omits, since
      /// UnpackWireBytes leaves fields past the record's end untouched.
      /// </summary>
      public DSPPartition()
      {
           id = 0;
           sampleRate = 0;
           dSPSummary = new List<DspSummaryClass>();
           block = new List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass>();
           interDSPSPORTConnection = new List<InterDSPSPORTConnectionClass>();
           interCardSPORTConnection = new List<InterCardSPORTConnectionClass>();
           type = PartitionType.INVALID_PARTITIONTYPE;
      }

      public int Id
      {
         get { return id; }
         set { id = value; }
      }
	  
      public int SampleRate
      {
         get { return sampleRate; }
         set { sampleRate = value; }
      }
	  
      /// <summary>
      /// There is only a getter, so the list instance is fixed for the object's lifetime and
      /// callers change its contents in place.
      /// </summary>
      public List<DspSummaryClass> DSPSummary
      {
         get { return dSPSummary; }
      }
	  
      public List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> Block
      {
         get { return block; }
      }
	  
      public List<InterDSPSPORTConnectionClass> InterDSPSPORTConnection
      {
         get { return interDSPSPORTConnection; }
      }
	  
      public List<InterCardSPORTConnectionClass> InterCardSPORTConnection
      {
         get { return interCardSPORTConnection; }
      }
	  
      public PartitionType Type
      {
         get { return type; }
         set { type = value; }
      }
	  

      /// <summary>
      /// The 16 covers the size header, id, sample rate and type, at 4 bytes each. Each list adds a
      /// 4-byte count plus its elements: 24, 28 and 20 bytes per element for three of the lists,
      /// and each block's own WireByteSize for the fourth. For example, one summary with all other
      /// lists empty gives 16 + (4 + 24) + 4 + 4 + 4 = 56 bytes.
      /// </summary>
      public int WireByteSize
      {
         get { return 16 + (4 + dSPSummary.Count * 24) + __MemberSizeHelper1(block) + (4 + interDSPSPORTConnection.Count * 28) + (4 + interCardSPORTConnection.Count * 20); }
      }

      /// <summary>
      /// This is false because the list counts, and the block sizes, vary from one instance to the
      /// next.
      /// </summary>
      public bool SizeIsConstant
      {
         get { return false; }
      }

      public System.Type ValueType()
      {
         return typeof(DSPPartition);
      }

      public object AsValue()
      {
         return this;
      }

      /// <summary>
      /// Reads a record that starts at offset 0 and may use the whole array; only the success flag
      /// is returned, and the advanced index is dropped.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index,  __wireBytes.Length);
      }

      /// <summary>
      /// Returns false and leaves __index unchanged if the size header is missing, claims 4 bytes
      /// or fewer, runs past __indexLimit, or if a field inside the record is cut short. Fields and
      /// list elements read before a failure stay in the object.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,  int __indexLimit)
      {
         int __current = __index;
         int __structSize = 0;

         bool __status = (__current + 4 <= __indexLimit);
         if(__status)
         {
            // This reads a big-endian int. A first byte of 0x80 or above makes it negative, and
            // the next check rejects that; bytes 00 00 00 38 give 56.
            __structSize = (__wireBytes[__current] << 24) | (__wireBytes[__current+1] << 16) | (__wireBytes[__current+2] << 8) | (__wireBytes[__current+3]);
            __current += 4;
            // A size of 4 or less could hold nothing past the header itself, and the upper bound
            // keeps every later read inside the caller's range.
            if(__structSize <= 4 || ((__index + __structSize) > __indexLimit))
            {
               __status = false;
            }
            else
            {
               // From here on, the limit is the end of this record, so nested reads cannot run
               // into whatever follows it in the buffer.
               __indexLimit = __index + __structSize;

               // Every field is optional at the tail. If the record ends exactly here, the result
               // is success with this field and later ones untouched, but 1 to 3 leftover bytes
               // mean a cut-off field and a failure.
               if(__current + 4 > __indexLimit)
               {
                  __status = (__current == __indexLimit);
               }
               else
               {
                  id = (__wireBytes[__current] << 24) | (__wireBytes[__current+1] << 16) | (__wireBytes[__current+2] << 8) | (__wireBytes[__current+3]);
                  __current += 4;

                  if(__current + 4 > __indexLimit)
                  {
                     __status = (__current == __indexLimit);
                  }
                  else
                  {
                     sampleRate = (__wireBytes[__current] << 24) | (__wireBytes[__current+1] << 16) | (__wireBytes[__current+2] << 8) | (__wireBytes[__current+3]);
                     __current += 4;

                     // There is no 4-byte check before a list, because the helper reads its own
                     // count and fails when fewer than 4 bytes remain.
                     if(__current == __indexLimit)
                     {
                       __status = true;
                     }
                     else
                     {
                       // Each list follows the previous one. A failing helper fails the whole
                       // record, while a record that ends right after a list leaves the later
                       // lists and the type as they were.
                       if(!__UnpackHelper1(__wireBytes, ref __current, __indexLimit, dSPSummary)) 
                         __status = false;
                       else if(__current == __indexLimit)
                       {
                         __status = true;
                       }
                       else
                       {
                         // Blocks vary in size, so each block's own size header decides where the
                         // next one begins.
                         if(!__UnpackHelper2(__wireBytes, ref __current, __indexLimit, block)) 
                           __status = false;
                         else if(__current == __indexLimit)
                         {
                           __status = true;
                         }
                         else
                         {
                           if(!__UnpackHelper3(__wireBytes, ref __current, __indexLimit, interDSPSPORTConnection)) 
                             __status = false;
                           else if(__current == __indexLimit)
                           {
                             __status = true;
                           }
                           else
                           {
                             if(!__UnpackHelper4(__wireBytes, ref __current, __indexLimit, interCardSPORTConnection)) 
                               __status = false;
                             else if(__current + 4 > __indexLimit)
                             {
                               __status = (__current == __indexLimit);
                             }
                             else
                             {
                               // The cast has no range check, so a number that matches no
                               // PartitionType name is kept as it is.
                               type = (PartitionType) ((__wireBytes[__current] << 24) | (__wireBytes[__current+1] << 16) | (__wireBytes[__current+2] << 8) | (__wireBytes[__current+3]));
                               __current += 4;
                             }
                           }
                         }
                       }
                     }
                  }
               } 
            }
         }

         if(__status)
         {
            // The index moves by the header's size rather than to __current, which steps over any
            // bytes that follow the last field this code knows.
            __index = __index + __structSize;
         }
         return __status;
      }

      /// <summary>
      /// The array is exactly WireByteSize long, so if that formula ever disagrees with the bytes
      /// written, packing runs past the end of the array.
      /// </summary>
      public byte[] PackWireBytes()
      {
         int __structSize = WireByteSize;
         byte[] __wireBytes = new byte[__structSize];
         int __dstIndex = 0;
         PackWireBytes(__wireBytes, ref __dstIndex, __structSize);
         return __wireBytes;
      }

      /// <summary>
      /// The caller must supply at least WireByteSize bytes from __index onward; afterwards __index
      /// points just past the record.
      /// </summary>
      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      /// <summary>
      /// The header is written first, holding the total size, so a reader can bound and skip the
      /// record. The fields follow in the order UnpackWireBytes reads them, each most significant
      /// byte first, with (byte) keeping the low 8 bits of each shift.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index,  int __structSize)
      {
         __destination[__index++] = (byte) (__structSize >> 24);
         __destination[__index++] = (byte) (__structSize >> 16);
         __destination[__index++] = (byte) (__structSize >> 8);
         __destination[__index++] = (byte) (__structSize);
         __destination[__index++] = (byte) (id >> 24);
         __destination[__index++] = (byte) (id >> 16);
         __destination[__index++] = (byte) (id >> 8);
         __destination[__index++] = (byte) (id);
         __destination[__index++] = (byte) (sampleRate >> 24);
         __destination[__index++] = (byte) (sampleRate >> 16);
         __destination[__index++] = (byte) (sampleRate >> 8);
         __destination[__index++] = (byte) (sampleRate);
         __PackHelper1(dSPSummary, __destination, ref __index);
         __PackHelper2(block, __destination, ref __index);
         __PackHelper3(interDSPSPORTConnection, __destination, ref __index);
         __PackHelper4(interCardSPORTConnection, __destination, ref __index);
         __destination[__index++] = (byte) ((uint) type >>24);
         __destination[__index++] = (byte) ((uint) type >> 16);
         __destination[__index++] = (byte) ((uint) type >> 8);
         __destination[__index++] = (byte) ((uint) type);
      }

      /// <summary>
      /// Lists become arrays of each element's own JSON, and the type is written by its enum name,
      /// which is what FromJson parses. No size header appears in the JSON.
      /// </summary>
      public JsonNode ToJson()
      {
         return new JsonObject {{"id",(JsonNode)(id)} ,{"sampleRate",(JsonNode)(sampleRate)} ,{"dSPSummary",__ToJsonHelper1(dSPSummary)} ,{"block",__ToJsonHelper2(block)} ,{"interDSPSPORTConnection",__ToJsonHelper3(interDSPSPORTConnection)} ,{"interCardSPORTConnection",__ToJsonHelper4(interCardSPORTConnection)} ,{"type",(JsonNode)(type.ToString())}};
      }

      /// <summary>
      /// Reads the keys ToJson writes. List entries are appended to the current lists, so calling
      /// this on a filled object adds to them. Enum.Parse throws ArgumentException when the type
      /// text matches no PartitionType name or number.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         id = (int)jvalue["id"];
         sampleRate = (int)jvalue["sampleRate"];
         __FromJsonHelper1(jvalue["dSPSummary"], dSPSummary);
         __FromJsonHelper2(jvalue["block"], block);
         __FromJsonHelper3(jvalue["interDSPSPORTConnection"], interDSPSPORTConnection);
         __FromJsonHelper4(jvalue["interCardSPORTConnection"], interCardSPORTConnection);
         type = (PartitionType) System.Enum.Parse(typeof(PartitionType), (string)jvalue["type"].ToString());
      }

      /// <summary>
      /// Builds the array in list order; an empty list becomes [].
      /// </summary>
      private JsonNode __ToJsonHelper1(List<DspSummaryClass> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (DspSummaryClass __mvar in __member)
         {
            __jarray.Add(__mvar.ToJson());
         }
         return (JsonNode)__jarray;
      }

      private JsonNode __ToJsonHelper2(List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass __mvar in __member)
         {
            __jarray.Add(__mvar.ToJson());
         }
         return (JsonNode)__jarray;
      }

      private JsonNode __ToJsonHelper3(List<InterDSPSPORTConnectionClass> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (InterDSPSPORTConnectionClass __mvar in __member)
         {
            __jarray.Add(__mvar.ToJson());
         }
         return (JsonNode)__jarray;
      }

      private JsonNode __ToJsonHelper4(List<InterCardSPORTConnectionClass> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (InterCardSPORTConnectionClass __mvar in __member)
         {
            __jarray.Add(__mvar.ToJson());
         }
         return (JsonNode)__jarray;
      }

      /// <summary>
      /// Casts the node to JsonArray, then fills a new element through its own FromJson for each
      /// entry before adding it.
      /// </summary>
      private void __FromJsonHelper1(JsonNode jvalue, List<DspSummaryClass> __l)
      {
         foreach (JsonNode __jvalue in (JsonArray)jvalue)
         {
            DspSummaryClass __aValue = new DspSummaryClass();
            __aValue.FromJson(__jvalue);

            __l.Add(__aValue);
         }
      }

      private void __FromJsonHelper2(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __l)
      {
         foreach (JsonNode __jvalue in (JsonArray)jvalue)
         {
            Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass __aValue = new Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass();
            __aValue.FromJson(__jvalue);

            __l.Add(__aValue);
         }
      }

      private void __FromJsonHelper3(JsonNode jvalue, List<InterDSPSPORTConnectionClass> __l)
      {
         foreach (JsonNode __jvalue in (JsonArray)jvalue)
         {
            InterDSPSPORTConnectionClass __aValue = new InterDSPSPORTConnectionClass();
            __aValue.FromJson(__jvalue);

            __l.Add(__aValue);
         }
      }

      private void __FromJsonHelper4(JsonNode jvalue, List<InterCardSPORTConnectionClass> __l)
      {
         foreach (JsonNode __jvalue in (JsonArray)jvalue)
         {
            InterCardSPORTConnectionClass __aValue = new InterCardSPORTConnectionClass();
            __aValue.FromJson(__jvalue);

            __l.Add(__aValue);
         }
      }

      /// <summary>
      /// Compares every field in declaration order and stops at the first difference. A null
      /// argument gives false, and an argument of another class makes the cast throw
      /// InvalidCastException.
      /// </summary>
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if(__otherObj == null)
         {
             return false;
         }
         else
         {
            DSPPartition other = (DSPPartition)(IBAWireStructMarshalingClass)__otherObj;
            if(id != other.id)
            {
               return false;
            }
            if(sampleRate != other.sampleRate)
            {
               return false;
            }
            if(!__CompareHelper1(dSPSummary, other.dSPSummary))
            {
               return false;
            }
            if(!__CompareHelper2(block, other.block))
            {
               return false;
            }
            if(!__CompareHelper3(interDSPSPORTConnection, other.interDSPSPORTConnection))
            {
               return false;
            }
            if(!__CompareHelper4(interCardSPORTConnection, other.interCardSPORTConnection))
            {
               return false;
            }
            if(type != other.type)
            {
               return false;
            }
            return true;
         }
      }

      /// <summary>
      /// Blocks are summed one by one because each one reports its own WireByteSize; the starting 4
      /// is the count prefix. Two blocks of 12 and 20 bytes give 4 + 12 + 20 = 36.
      /// </summary>
      private int __MemberSizeHelper1(List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __member)
      {
         int iValueSize = 4;
         foreach (Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass __mvar in __member)
         {
            iValueSize += __mvar.WireByteSize;
         }
         return iValueSize;
      }

      /// <summary>
      /// Reads a 4-byte element count, then that many elements, each advancing __currentIndex by
      /// its own record size. Returns false if the count is missing or any element fails, with the
      /// elements read so far already added to the list.
      /// </summary>
      private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex,  int __indexLimit, List<DspSummaryClass> __sequenceList)
      {
         bool __status = false;
         if(__currentIndex + 4 <= __indexLimit)
         {
            uint __arraySize = ((uint) __wireBytes[__currentIndex] << 24) |
            ((uint) __wireBytes[__currentIndex + 1] << 16) |
            ((uint) __wireBytes[__currentIndex + 2] << 8) |
            ((uint) __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            __status = true;
            // A long counter covers every uint count, up to 4294967295, without the wrap an int
            // counter would have.
            for(long __cnt = 0; __cnt < __arraySize; ++__cnt)
            {
               DspSummaryClass __element = new DspSummaryClass();

               // Failing as soon as no bytes remain stops a large count from looping on past the
               // end of the data.
               if(__currentIndex == __indexLimit)
               {
                  __status = false;
                  break;
               }

               if(!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  __status = false;
                  break;
               }
               __sequenceList.Add(__element);
            }
         }
         return __status;
      }

      /// <summary>
      /// Same steps as __UnpackHelper1, but these elements differ in length, so __currentIndex
      /// advances by each block's own size header.
      /// </summary>
      private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex,  int __indexLimit, List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __sequenceList)
      {
         bool __status = false;
         if(__currentIndex + 4 <= __indexLimit)
         {
            uint __arraySize = ((uint) __wireBytes[__currentIndex] << 24) |
            ((uint) __wireBytes[__currentIndex + 1] << 16) |
            ((uint) __wireBytes[__currentIndex + 2] << 8) |
            ((uint) __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            __status = true;
            for(long __cnt = 0; __cnt < __arraySize; ++__cnt)
            {
               Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass __element = new Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass();

               if(__currentIndex == __indexLimit)
               {
                  __status = false;
                  break;
               }

               if(!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  __status = false;
                  break;
               }
               __sequenceList.Add(__element);
            }
         }
         return __status;
      }

      /// <summary>
      /// Same steps as __UnpackHelper1, applied to the list whose elements WireByteSize counts at
      /// 28 bytes.
      /// </summary>
      private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex,  int __indexLimit, List<InterDSPSPORTConnectionClass> __sequenceList)
      {
         bool __status = false;
         if(__currentIndex + 4 <= __indexLimit)
         {
            uint __arraySize = ((uint) __wireBytes[__currentIndex] << 24) |
            ((uint) __wireBytes[__currentIndex + 1] << 16) |
            ((uint) __wireBytes[__currentIndex + 2] << 8) |
            ((uint) __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            __status = true;
            for(long __cnt = 0; __cnt < __arraySize; ++__cnt)
            {
               InterDSPSPORTConnectionClass __element = new InterDSPSPORTConnectionClass();

               if(__currentIndex == __indexLimit)
               {
                  __status = false;
                  break;
               }

               if(!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  __status = false;
                  break;
               }
               __sequenceList.Add(__element);
            }
         }
         return __status;
      }

      /// <summary>
      /// Same steps as __UnpackHelper1, applied to the last list before the type field.
      /// </summary>
      private bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex,  int __indexLimit, List<InterCardSPORTConnectionClass> __sequenceList)
      {
         bool __status = false;
         if(__currentIndex + 4 <= __indexLimit)
         {
            uint __arraySize = ((uint) __wireBytes[__currentIndex] << 24) |
            ((uint) __wireBytes[__currentIndex + 1] << 16) |
            ((uint) __wireBytes[__currentIndex + 2] << 8) |
            ((uint) __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            __status = true;
            for(long __cnt = 0; __cnt < __arraySize; ++__cnt)
            {
               InterCardSPORTConnectionClass __element = new InterCardSPORTConnectionClass();

               if(__currentIndex == __indexLimit)
               {
                  __status = false;
                  break;
               }

               if(!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  __status = false;
                  break;
               }
               __sequenceList.Add(__element);
            }
         }
         return __status;
      }

      /// <summary>
      /// Writes the count big-endian, then each element's full record with its header included.
      /// These bytes are what the per-element sizes in WireByteSize count.
      /// </summary>
      private void __PackHelper1(List<DspSummaryClass> __member, byte[] __destination, ref int __index)
      {
         int __size = __member.Count;
         __destination[__index++] = (byte) (__size >> 24);
         __destination[__index++] = (byte) (__size >> 16);
         __destination[__index++] = (byte) (__size >> 8);
         __destination[__index++] = (byte) (__size);

         foreach (DspSummaryClass __mvar in __member)
         {
            __mvar.PackWireBytes(__destination, ref __index);
         }
      }

      /// <summary>
      /// Same layout as __PackHelper1; the bytes written per block must match that block's
      /// WireByteSize for __MemberSizeHelper1 to stay correct.
      /// </summary>
      private void __PackHelper2(List<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __member, byte[] __destination, ref int __index)
      {
         int __size = __member.Count;
         __destination[__index++] = (byte) (__size >> 24);
         __destination[__index++] = (byte) (__size >> 16);
         __destination[__index++] = (byte) (__size >> 8);
         __destination[__index++] = (byte) (__size);

         foreach (Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass __mvar in __member)
         {
            __mvar.PackWireBytes(__destination, ref __index);
         }
      }

      private void __PackHelper3(List<InterDSPSPORTConnectionClass> __member, byte[] __destination, ref int __index)
      {
         int __size = __member.Count;
         __destination[__index++] = (byte) (__size >> 24);
         __destination[__index++] = (byte) (__size >> 16);
         __destination[__index++] = (byte) (__size >> 8);
         __destination[__index++] = (byte) (__size);

         foreach (InterDSPSPORTConnectionClass __mvar in __member)
         {
            __mvar.PackWireBytes(__destination, ref __index);
         }
      }

      private void __PackHelper4(List<InterCardSPORTConnectionClass> __member, byte[] __destination, ref int __index)
      {
         int __size = __member.Count;
         __destination[__index++] = (byte) (__size >> 24);
         __destination[__index++] = (byte) (__size >> 16);
         __destination[__index++] = (byte) (__size >> 8);
         __destination[__index++] = (byte) (__size);

         foreach (InterCardSPORTConnectionClass __mvar in __member)
         {
            __mvar.PackWireBytes(__destination, ref __index);
         }
      }

      /// <summary>
      /// Walks both sequences in step and returns true only if they have the same length and every
      /// pair passes ValueEquals. For [a, b] against [a], the right side's MoveNext fails inside
      /// the loop. For [a] against [a, b], the final MoveNext on the right still succeeds. Both
      /// cases give false.
      /// </summary>
      private bool __CompareHelper1(IEnumerable<DspSummaryClass> __item1, IEnumerable<DspSummaryClass> __item2)
      {
         var enum1 = __item1.GetEnumerator();
         var enum2 = __item2.GetEnumerator();

         try
         {
            while(enum1.MoveNext())
            {
               if(!enum2.MoveNext())
               {
                  return false;
               }
               if(!enum1.Current.ValueEquals(enum2.Current))
               {
                  return false;
               }
            }
            return !enum2.MoveNext();
         }
         finally
         {
            enum1.Dispose();
            enum2.Dispose();
         }
      }

      /// <summary>
      /// Same lockstep comparison as __CompareHelper1, applied to the block lists.
      /// </summary>
      private bool __CompareHelper2(IEnumerable<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.BlockInterface.XmlBlockConstConfigClass> __item2)
      {
         var enum1 = __item1.GetEnumerator();
         var enum2 = __item2.GetEnumerator();

         try
         {
            while(enum1.MoveNext())
            {
               if(!enum2.MoveNext())
               {
                  return false;
               }
               if(!enum1.Current.ValueEquals(enum2.Current))
               {
                  return false;
               }
            }
            return !enum2.MoveNext();
         }
         finally
         {
            enum1.Dispose();
            enum2.Dispose();
         }
      }

      /// <summary>
      /// Same lockstep comparison as __CompareHelper1, applied to the 28-byte element lists.
      /// </summary>
      private bool __CompareHelper3(IEnumerable<InterDSPSPORTConnectionClass> __item1, IEnumerable<InterDSPSPORTConnectionClass> __item2)
      {
         var enum1 = __item1.GetEnumerator();
         var enum2 = __item2.GetEnumerator();

         try
         {
            while(enum1.MoveNext())
            {
               if(!enum2.MoveNext())
               {
                  return false;
               }
               if(!enum1.Current.ValueEquals(enum2.Current))
               {
                  return false;
               }
            }
            return !enum2.MoveNext();
         }
         finally
         {
            enum1.Dispose();
            enum2.Dispose();
         }
      }

      /// <summary>
      /// Same lockstep comparison as __CompareHelper1, applied to the last list.
      /// </summary>
      private bool __CompareHelper4(IEnumerable<InterCardSPORTConnectionClass> __item1, IEnumerable<InterCardSPORTConnectionClass> __item2)
      {
         var enum1 = __item1.GetEnumerator();
         var enum2 = __item2.GetEnumerator();

         try
         {
            while(enum1.MoveNext())
            {
               if(!enum2.MoveNext())
               {
                  return false;
               }
               if(!enum1.Current.ValueEquals(enum2.Current))
               {
                  return false;
               }
            }
            return !enum2.MoveNext();
         }
         finally
         {
            enum1.Dispose();
            enum2.Dispose();
         }
      }
   }
}
