/*
 * Holds an amplifier configuration (a header, a mute-all flag and a variable-length list of
 * per-channel records) and converts it to and from the wire format and JSON. On the wire it is a
 * big-endian size prefix, the header as ConfigHeader writes it, the mute-all word, then a channel
 * count followed by one 28-byte AmplifiedChannelAttrs record per channel. Unpacking narrows its
 * limit to the declared size and passes each channel record to AmplifiedChannelAttrs. Packing,
 * JSON and equality likewise loop over the list through private helpers. JSON carries only muteAll
 * and the channels, not the header.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so unpacking fills this same
        /// instance in place.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        private bool muteAll;
        /// <summary>
        /// The list object is fixed, but callers add and remove channels through AmplifiedChannels.
        /// Both unpacking and FromJson append to the list without clearing it, so the result holds
        /// only the decoded channels when the list starts empty.
        /// </summary>
        private readonly List <AmplifiedChannelAttrs> amplifiedChannels;

        public Configuration()
        {
            hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            muteAll = false;
            amplifiedChannels = new List<AmplifiedChannelAttrs>();
        }

        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get { return hdr; }
        }

        public bool MuteAll
        {
            get { return muteAll; }
            set { this.muteAll = value; }
        }

        public List <AmplifiedChannelAttrs> AmplifiedChannels
        {
            get { return amplifiedChannels; }
        }

        public int WireByteSize
        {
            // Counts 16 bytes ahead of the channel section, 4 for the channel count and 28 per
            // channel. For example, 3 channels give 16 + 4 + 84 = 104. PackWireBytes() allocates
            // exactly this many bytes.
            get { return 16 + (4 + ( amplifiedChannels.Count * 28));  }
        }

        public bool SizeIsConstant
        {
            // Returns false because the size grows with the channel count.
            get { return false; }
        }

        public Type ValueType()
        {
            return(typeof(Configuration));
        }

        public object AsValue()
        {
            return(this);
        }

        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __index = 0;
            return(this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Follows the same contract as AmplifiedChannelAttrs.UnpackWireBytes: __index moves past
        /// the declared size only on success, and a record may end after any complete part.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success;

            __success = __currentIndex + 4 <= __indexLimit;
            if (__success)
            {
                __structSize = ((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex+1] << 16) | ((int)__wireBytes[__currentIndex+2] << 8) | ((int)__wireBytes[__currentIndex+3]) ;
                __currentIndex += 4;
                // Rejects a size of 4 or less, or one that runs past the caller's limit, before
                // any field is touched.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;   // so what we're given may be the size of the containing structure
                                                             // either way, we're not going to read past the __indexLimit of the
                                                             // current structure now that we've got the size of the structure we're
                                                             // unmarshaling from the wire

                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!(hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                    {
                        // The header decides how many bytes it consumes and advances
                        // __currentIndex itself. If the header fails to unpack, the whole
                        // configuration fails.
                        __success = false;
                    }
                    else if (__currentIndex + 4 <= __indexLimit)
                    {
                        muteAll =   (__wireBytes[__currentIndex + 0] != 0 ||  __wireBytes[__currentIndex + 1] != 0 ||  __wireBytes[__currentIndex + 2] != 0 ||  __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex += 4;
                          // A record that ends right after the mute-all word is accepted and
                          // leaves the channel list as it was.
                          if (__currentIndex == __indexLimit)
                          {
                              __success = true;
                          }
                          else if (!(__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, amplifiedChannels)))
                          {
                              __success = false;
                          }
                    }
                    else
                    {
                        // Succeeds only if the record ends exactly after the header, with no
                        // partial mute-all word.
                        __success = __currentIndex == __indexLimit;
                    }

                }
            }

            // Bytes after the last channel but still inside the declared size are skipped, because
            // __index advances by the full declared size.
            if (__success)
                __index += __structSize;

            return(__success);
        }


        /// <summary>
        /// The buffer size comes from the current channel count, so it matches exactly what the
        /// packing overload writes for this list.
        /// </summary>
        public byte [] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte [] __destination = new byte[__structSize];
            int __index = 0;

                this.PackWireBytes(__destination, ref __index, __structSize);

            return(__destination);
        }

        public void PackWireBytes(byte [] __destination, ref int __index)
        {
                this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// The order here must match UnpackWireBytes: size prefix, header, mute-all word, then the
        /// counted channel list.
        /// </summary>
        void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
        {
                __destination[__index++] = (byte)(__structSize >> 24);
                __destination[__index++] = (byte)(__structSize >> 16);
                __destination[__index++] = (byte)(__structSize >> 8);
                __destination[__index++] = (byte)(__structSize >> 0);

                hdr.PackWireBytes(__destination, ref __index);
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = 0;  // settingsBitfield
                __destination[__index++] = (byte)(muteAll ? 1 : 0);  // settingsBitfield
                __PackHelper1(amplifiedChannels, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject
                       {
                            { "muteAll",  muteAll },
                            { "amplifiedChannels",  __ToJsonHelper1(amplifiedChannels) }
                       };
        }

        /// <summary>
        /// Replaces muteAll but appends channels to the existing list. The header is not read from
        /// JSON.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            muteAll = (bool)(jvalue["muteAll"]);
            __FromJsonHelper1(jvalue["amplifiedChannels"], amplifiedChannels );
        }

        JsonNode __ToJsonHelper1(List <AmplifiedChannelAttrs> __member)
        {
            JsonArray sequence = new JsonArray();
            foreach (AmplifiedChannelAttrs item in __member)
            {
                sequence.Add(item.ToJson());
            }
            return sequence;
        }

        void __FromJsonHelper1(JsonNode jvalue, List <AmplifiedChannelAttrs> __l)
        {
            // The cast to JsonArray throws if amplifiedChannels is not an array. Each element
            // becomes a new AmplifiedChannelAttrs, appended in order.
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                AmplifiedChannelAttrs listItem = new AmplifiedChannelAttrs();
                listItem.FromJson(item);
                __l.Add(listItem);
            }
        }

        /// <summary>
        /// Compares the header, then the mute-all flag, then the channels in list order. The same
        /// channels in a different order compare as different.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
                if (__otherObj == null) return false;
                Configuration otherObj = (Configuration)(__otherObj);
                                                                if (!hdr.ValueEquals(otherObj.hdr)) return false;
                                                                if (muteAll != otherObj.muteAll) return false;
                                                                if (!__CompareHelper1(amplifiedChannels, otherObj.amplifiedChannels)) return false;
            return true;
        }

        /// <summary>
        /// Reads a big-endian unsigned count, then up to that many records. Reaching the limit
        /// early stops with success, so a count of 3 followed by only 2 records inside the declared
        /// size adds 2 channels and succeeds. A record that fails to decode stops the loop with
        /// failure and is not added, while channels added before it stay in the list.
        /// </summary>
        bool __UnpackHelper1(byte [] __wireBytes, ref int __currentIndex, int __indexLimit, List <AmplifiedChannelAttrs> __sequenceList)
        {
            bool __success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
              uint __seqLen = ((uint)__wireBytes[__currentIndex + 0] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
              __currentIndex += 4;

              // The ulong index can reach any uint count without overflowing.
              for (ulong __seqIndex = 0; __seqIndex < (ulong)(__seqLen); __seqIndex++)
              {
                AmplifiedChannelAttrs __item = new AmplifiedChannelAttrs();
                if (__currentIndex == __indexLimit)
                {
                    __success = true;
                    break;
                }
                else if (!(__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                {
                    __success = false;
                    break;
                }

                __sequenceList.Add(__item);
              }
            }
            else
            {
                // Fails when there is no room for the count word, even though the mute-all word
                // was already read.
                __success = false;
            }

            return __success;
        }


        /// <summary>
        /// Writes the count big-endian from List.Count, then lets each channel write its own
        /// size-prefixed 28-byte record.
        /// </summary>
        void __PackHelper1(List <AmplifiedChannelAttrs> __member, byte [] __destination, ref int __index)
        {
            int __seqLen = __member.Count;
            __destination[__index++] = (byte)(__seqLen >> 24);
            __destination[__index++] = (byte)(__seqLen >> 16);
            __destination[__index++] = (byte)(__seqLen >> 8);
            __destination[__index++] = (byte)(__seqLen >> 0);

            foreach (AmplifiedChannelAttrs __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step and returns true only if every pair passes ValueEquals and
        /// both sequences end together. For example, comparing [a, b] with [a] fails when the
        /// second enumerator has no element to match b.
        /// </summary>
        bool __CompareHelper1(IEnumerable<AmplifiedChannelAttrs> __item1, IEnumerable<AmplifiedChannelAttrs> __item2)
        {
            using(IEnumerator<AmplifiedChannelAttrs> __item1Enumerator = __item1.GetEnumerator())
            using(IEnumerator<AmplifiedChannelAttrs> __item2Enumerator = __item2.GetEnumerator())
            {
                while (__item1Enumerator.MoveNext())
                {
                    if (!__item2Enumerator.MoveNext())
                        return false;

                    if (!__item1Enumerator.Current.ValueEquals(__item2Enumerator.Current))
                        return false;
                }

                // The first sequence is exhausted here, so any element left in the second means
                // the second sequence is longer.
                if (__item2Enumerator.MoveNext())
                    return false;

                return(true);
                }
        }
    }
}
