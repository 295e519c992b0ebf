/*
 * Converts a block configuration, made of a header and a variable-length list of per-channel
 * attribute records, to and from a length-prefixed big-endian byte layout and a JSON node, and
 * compares two configurations by value. Packing writes a 4-byte total size, then the header, then
 * a 4-byte entry count followed by each entry. Unpacking reads the same sequence and narrows the
 * readable range to the declared size, so nested readers stop at this struct's end. Unpacking and
 * JSON reading both append to the existing list instead of replacing it, so they expect a freshly
 * constructed instance. The JSON form carries only the channel list, not the header.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.TIReceiveInterface
{
    /// <summary> ProtoGen-defined Block Config Structure. </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once in the constructor and filled in place by unpacking, so the reference never
        /// changes.
        /// </summary>
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Order matters: packing, unpacking and ValueEquals all walk the entries by position.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        public ConfigHeader Hdr { get => hdr; }
        public List<PerChannelAttrs> ChannelAttrs { get => channelAttrs; }
        /// <summary>
        /// Recomputed from the current list length on each read; for example, two entries give 12 +
        /// 4 + 2*60 = 136 bytes.
        /// </summary>
        public int WireByteSize => 12 + (4 + channelAttrs.Count*60);
        /// <summary>
        /// False because the size grows with the number of channel entries.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType()
        {
          return typeof(Configuration);
        }
        public object AsValue()
        {
          return this;
        }
        //
        // Packed wire bytes into object instance
        //
        // Used this overload when you don't have an endpoint index for error handling
        //
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Starts at offset 0 and treats the whole array as available, so the struct must begin
            // at the first byte.
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        // NOTE: Current indexl limit passed as a reference, to account for local context size limitations.
        //       DO NOT CHANGE THIS LIMIT IN YOUR <object>FromWireBytes() IMPLEMENTATION, as it seriously screws up the
        //       unpacking for the parent context(command or event).
        //
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a local copy so that __index is only advanced on success, by exactly the
            // declared size.
            int index = __index;
            int structSize = 0;

            if ((index + 4) <= __indexLimit)
            {
              structSize = ((int)__wireBytes[index]<<24) + ((int)__wireBytes[index + 1]<<16) +
                          ((int)__wireBytes[index + 2]<<8) + (int)__wireBytes[index + 3];
              index += 4;
              // A size of 4 or less cannot hold more than the prefix itself, and a size running
              // past the caller's limit would read outside the parent's region; both are rejected.
              if (structSize <= 4  || ((__index + structSize) > __indexLimit))
                return false;
              // From here on the limit is this struct's own end, so the header and list readers
              // cannot consume the parent's following bytes.
              __indexLimit = __index + structSize;
            }
            else
              // Size required, and none allocated...
              return false;


            // A struct holding only its size prefix is accepted, and the header and list keep
            // their current contents.
            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            // Each stage may end the struct early; hitting the limit after the header means the
            // channel list was omitted and stays as it is.
            if (hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit) == false)
                return false;
            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            // Any bytes left between the last entry and the declared end are skipped, because
            // __index advances by structSize and not by how far index got.
            if (__UnpackHelper1(__wireBytes, ref index, __indexLimit, channelAttrs) == false)
                return false;

            __index = __index + structSize;
            return true;
        }

        //
        //Packs command object into wire format
        //
        public byte[] PackWireBytes()
        {
          // The buffer is sized exactly, so the private overload's writes fill it from offset 0 to
          // the end.
          int structSize = WireByteSize;

          byte[] __wireBytes = new byte[structSize];
          int index = 0;
          PackWireBytes(__wireBytes, ref index, structSize);
          return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
          // Big-endian 4-byte size prefix, the same layout the unpacker reads back.
          __destination[__index++] = (byte)(__structSize >> 24);
          __destination[__index++] = (byte)(__structSize >> 16);
          __destination[__index++] = (byte)(__structSize >> 8);
          __destination[__index++] = (byte)(__structSize);

          // The header goes first, then the counted list, matching the order UnpackWireBytes
          // expects.
          hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        //
        // JSON method, converts current object into a JSON node.
        // The returned node can then be packaged for storage or transmittal to another program/computer
        //
        public JsonNode ToJson()
        {
            // The header is not written, so a JSON round trip leaves the header at whatever the
            // receiving instance holds.
            var jobject = new JsonObject
            {
                ["channelAttrs"] = __ToJsonHelper1(channelAttrs)
            };
            return jobject;
        }

        //
        // The input parameter is a node returned by JSON decoding a JSONized object of this class.
        //
        public void FromJson(JsonNode jvalue)
        {
            // Expects a JSON array under this key; entries are added after any already in the
            // list.
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }


        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            var valueList = new JsonArray();
            foreach (var listVal in __member)
            {
                valueList.Add(listVal.ToJson());
            }
            return valueList;

        }


        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // Each element is decoded into a new record and appended, keeping the array order.
            foreach (JsonNode value in ((JsonArray)jvalue).AsArray())
            {
                var lv = new PerChannelAttrs();
                lv.FromJson(value);
                __l.Add(lv);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException if the argument is a different wire struct
            // type.
            Configuration item = (Configuration)__otherObj;
            if (!hdr.ValueEquals(item.hdr))
                return false;

            if (!__CompareHelper1(channelAttrs, item.channelAttrs))
                return false;

            return true;
        }

        /// <summary>
        /// Reads a big-endian unsigned count, then up to that many entries, each bounded by
        /// __indexLimit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
                   List<PerChannelAttrs> __sequenceList)
        {
          bool parseResult = true;
          if ((__currentIndex + 4) <= __indexLimit)
          {
            uint numTerms = (((((uint)__wireBytes[__currentIndex])<<24) + (((uint)__wireBytes[__currentIndex + 1]) << 16)+
                                (((uint)__wireBytes[__currentIndex + 2])<<8) + __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            // The count is unsigned while x is int, so the loop relies on the per-entry limit
            // checks below to stop on large counts.
            for (int x = 0; x < numTerms; x++)
            {
              PerChannelAttrs item = new PerChannelAttrs();
              // Reaching the limit before the counted number of entries ends the list early and
              // still counts as success, so a count of 5 with only 2 entries present yields 2
              // entries.
              if (__currentIndex == __indexLimit)
              {
                parseResult = true;
                break;
              }
              if (!item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
              {
                parseResult = false;
                break;
              }

              // An entry is added only after it unpacked fully, so a failed entry leaves the
              // earlier ones in the list.
              __sequenceList.Add(item);
            }
            return parseResult;
          }
          return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member,
                      byte[] __destination, ref int __index)
        {
          int numTerms = __member.Count;
          // Writes the entry count big-endian, mirroring the prefix read in __UnpackHelper1.
          __destination[__index++] = (byte)(numTerms>>24);
          __destination[__index++] = (byte)((numTerms >> 16));
          __destination[__index++] = (byte)((numTerms>>8));
          __destination[__index++] = (byte)((numTerms));
          foreach (PerChannelAttrs termItem in __member)
          {
            termItem.PackWireBytes(__destination, ref __index);
          }
        }

        /// <summary>
        /// Equal only when both sequences have the same length and pairwise equal entries in the
        /// same order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using var it1 = (__item1).GetEnumerator();
            using var it2 = (__item2).GetEnumerator();
            while (it1.MoveNext())
            {
                if (!(it2.MoveNext()))
                    return false;

                if (!(it1.Current.ValueEquals(it2.Current)))
                    return false;
            }
            // A second sequence that still has entries after the first ran out is longer, so they
            // differ.
            if ((it2.MoveNext()))
                return false;
            return true;
        }
    }
}
