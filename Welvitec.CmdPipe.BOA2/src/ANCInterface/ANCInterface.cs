/*
 * Two message types move between object fields, a length-prefixed big-endian wire form and JSON.
 * Each wire struct starts with a 4-byte big-endian byte count that includes the count itself.
 * Unpacking reads fields only inside that span and then advances the caller's index by the whole
 * count, so nested structs can be read back to back. ANCMeters holds five fixed 4-byte fields.
 * Configuration nests a header struct and a counted list of channel entries, and hands each of
 * them to that type's own pack and unpack methods. Packing writes into a buffer sized by
 * WireByteSize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.ANCInterface
{
    /// <summary>
    /// Fixed layout of 24 bytes: the size prefix, then micLevel, programLevel, ambientLevel and
    /// gainLevel at 4 bytes each, then clipActive as a 4-byte flag. Each float's BitConverter bytes
    /// are reversed on the way in and out, which gives big-endian on a little-endian host.
    /// Reordering the fields changes the wire format.
    /// </summary>
    public sealed class ANCMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Zero levels and a cleared flag also remain for any field a short wire struct omits,
        /// because unpacking only overwrites fields whose bytes are present.
        /// </summary>
        public ANCMeters() : base()
        {
            this.micLevel = 0.0f;
            this.programLevel = 0.0f;
            this.ambientLevel = 0.0f;
            this.gainLevel = 0.0f;
            this.clipActive = false;
        }
   
        public float MicLevel { get { return micLevel; } set { micLevel = value; } }
        public float ProgramLevel { get { return programLevel; } set { programLevel = value; } }
        public float AmbientLevel { get { return ambientLevel; } set { ambientLevel = value; } }
        public float GainLevel { get { return gainLevel; } set { gainLevel = value; } }
        public bool ClipActive { get { return clipActive; } set { clipActive = value; } }
        /// <summary>
        /// 24 = 4-byte prefix + 5 fields × 4 bytes. Packing uses this value both for the buffer
        /// size and for the prefix it writes, so it must change whenever a field is added.
        /// </summary>
        public  int WireByteSize
        {
            get { return ((int)24); }
        }
        public  bool SizeIsConstant
        {
            get { return true; }
        }

        public  Type ValueType()
        {
            return (typeof(ANCMeters));
        }

        public  Object AsValue()
        {
            return ((Object)this);
        }

        /// <summary>
        /// Treats the whole array as one struct starting at offset 0; bytes after the declared size
        /// are ignored.
        /// </summary>
        public  bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Returns false without moving __index when the prefix is missing or out of range. A
        /// struct cut inside a field also fails, but the fields read before that point have already
        /// been overwritten.
        /// </summary>
        public  bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = (int)__index;
            int __structSize = 0;
            // At least 4 bytes are needed to read the size prefix.
            bool __success = (__currentIndex + 4) <= __indexLimit;
            if (__success)
            {
                // The size is read big-endian. A first byte of 0x80 or more makes it negative, and
                // the next check rejects that.
                __structSize = (int)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 | __wireBytes[__currentIndex+2] << 8 | (int)__wireBytes[__currentIndex+3]);
                __currentIndex = (int)(__currentIndex + 4);
                // A size of 4 or less holds no fields, and a size running past the limit means the
                // buffer is too short; both cases fail.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __success = false;
                else
                {
                    // From here on the limit is this struct's own end, so field reads cannot spill
                    // into whatever follows it.
                    __indexLimit = (int)(__index + __structSize);
                    // A struct may end early. If fewer than 4 bytes remain, it succeeds only when
                    // it ends exactly on a field boundary, leaving the later fields untouched.
                    // E.g. size 12 fills micLevel and programLevel and succeeds; size 14 stops at
                    // offset 12, where 12 != 14, and fails.
                    if ((__currentIndex + 4) > __indexLimit)
                        __success = (__currentIndex == __indexLimit);
                    else
                    {
                        // The four bytes are reversed before ToSingle so that the wire's most
                        // significant byte is treated as first.
                        this.micLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                        __currentIndex = (int)(__currentIndex + 4);
                        if ((__currentIndex + 4) > __indexLimit)
                            __success = (__currentIndex == __indexLimit);
                        else
                        {
                            this.programLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                            __currentIndex = (int)(__currentIndex + 4);
                            if ((__currentIndex + 4) > __indexLimit)
                                __success = (__currentIndex == __indexLimit);
                            else
                            {
                                this.ambientLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                                __currentIndex = (int)(__currentIndex + 4);
                                if ((__currentIndex + 4) > __indexLimit)
                                    __success = (__currentIndex == __indexLimit);
                                else
                                {
                                    this.gainLevel = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex+3] , __wireBytes[__currentIndex+2] , __wireBytes[__currentIndex+1] , __wireBytes[__currentIndex] },0);
                                    __currentIndex = (int)(__currentIndex + 4);
                                    if ((__currentIndex + 4) > __indexLimit)
                                        __success = (__currentIndex == __indexLimit);
                                    else
                                    {
                                        // Any nonzero byte in the 4-byte slot counts as true, not
                                        // only the value 1 that packing writes.
                                        this.clipActive = (bool)((__wireBytes[__currentIndex] !=0 || __wireBytes[__currentIndex+1] !=0 || __wireBytes[__currentIndex+2] !=0 || __wireBytes[__currentIndex+3] !=0));
                                        __currentIndex = (int)(__currentIndex + 4);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The index advances by the declared size, not by the bytes read, so the trailing
            // bytes of a longer struct are skipped: size 30 reads 24 bytes and moves __index by
            // 30.
            if (__success)
                __index = (int)(__index + __structSize);
            return (__success);
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0.
        /// </summary>
        public  byte[] PackWireBytes()
        {
            int __structSize = (int)WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return (__destination);
        }

        /// <summary>
        /// Packs at __index and leaves it just past the struct. A buffer with fewer than
        /// WireByteSize bytes free throws IndexOutOfRangeException after part of the struct is
        /// written.
        /// </summary>
        public  void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix, most significant byte first, matching the read in UnpackWireBytes.
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Each float goes out one byte per line as its BitConverter bytes in reverse order.
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.micLevel)[3],System.BitConverter.GetBytes(this.micLevel)[2],System.BitConverter.GetBytes(this.micLevel)[1],System.BitConverter.GetBytes(this.micLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.programLevel)[3],System.BitConverter.GetBytes(this.programLevel)[2],System.BitConverter.GetBytes(this.programLevel)[1],System.BitConverter.GetBytes(this.programLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.ambientLevel)[3],System.BitConverter.GetBytes(this.ambientLevel)[2],System.BitConverter.GetBytes(this.ambientLevel)[1],System.BitConverter.GetBytes(this.ambientLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.ambientLevel)[3],System.BitConverter.GetBytes(this.ambientLevel)[2],System.BitConverter.GetBytes(this.ambientLevel)[1],System.BitConverter.GetBytes(this.ambientLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.ambientLevel)[3],System.BitConverter.GetBytes(this.ambientLevel)[2],System.BitConverter.GetBytes(this.ambientLevel)[1],System.BitConverter.GetBytes(this.ambientLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.ambientLevel)[3],System.BitConverter.GetBytes(this.ambientLevel)[2],System.BitConverter.GetBytes(this.ambientLevel)[1],System.BitConverter.GetBytes(this.ambientLevel)[0]})[3];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[0];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[1];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[2];
            __destination[__index++] = (new byte[] { System.BitConverter.GetBytes(this.gainLevel)[3],System.BitConverter.GetBytes(this.gainLevel)[2],System.BitConverter.GetBytes(this.gainLevel)[1],System.BitConverter.GetBytes(this.gainLevel)[0]})[3];
            // The flag is packed as 00 00 00 01 for true and all zeros for false.
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipActive ? 1 : 0) }))[0];
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipActive ? 1 : 0) }))[1];
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipActive ? 1 : 0) }))[2];
            __destination[__index++] = ((new byte[] { (byte)0 , (byte)0 , (byte)0 , (byte)(this.clipActive ? 1 : 0) }))[3];
        }

        /// <summary>
        /// Keys are the camel-case field names, and FromJson reads the same keys back.
        /// </summary>
        public  JsonNode ToJson()
        {
            return ((JsonNode)new JsonObject() {
               { "micLevel", (JsonNode)this.micLevel },
               { "programLevel", (JsonNode)this.programLevel },
               { "ambientLevel", (JsonNode)this.ambientLevel },
               { "gainLevel", (JsonNode)this.gainLevel },
               { "clipActive", (JsonNode)this.clipActive }
            });
        }

        /// <summary>
        /// Fields are assigned in order, so if a later key's cast throws, the earlier fields have
        /// already changed.
        /// </summary>
        public  void FromJson(JsonNode jvalue)
        {
            this.micLevel = (float)jvalue["micLevel"];
            this.programLevel = (float)jvalue["programLevel"];
            this.ambientLevel = (float)jvalue["ambientLevel"];
            this.gainLevel = (float)jvalue["gainLevel"];
            this.clipActive = (bool)jvalue["clipActive"];
        }

        /// <summary>
        /// Null gives false; an argument of any other type throws InvalidCastException at the cast.
        /// Floats are compared with !=, so a NaN field makes two objects unequal even when one is a
        /// copy of the other.
        /// </summary>
        public  bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (( __otherObj == null))
                return (false);
            ANCMeters other = (ANCMeters)__otherObj;
            if ((this.micLevel != other.micLevel))
                return (false);
            if ((this.programLevel != other.programLevel))
                return (false);
            if ((this.ambientLevel != other.ambientLevel))
                return (false);
            if ((this.gainLevel != other.gainLevel))
                return (false);
            if ((this.clipActive != other.clipActive))
                return (false);
            return (true);
        }

        float micLevel;
        float programLevel;
        float ambientLevel;
        float gainLevel;
        bool clipActive;
    }

    /// <summary>
    /// Variable-size struct: the size prefix, the nested header struct, then a 4-byte entry count
    /// and each PerChannelAttrs packed in turn. Both properties expose the live readonly
    /// references, so callers edit the header and the list in place.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public Configuration() : base()
        {
            this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            this.channelAttrs = new System.Collections.Generic.List<PerChannelAttrs>();
        }
   
        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return hdr; } }
        public System.Collections.Generic.List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }
        public  int WireByteSize
        {
            // 12 plus a 4-byte count plus 64 per entry; e.g. three entries give 12 + 4 + 192 =
            // 208. The value is recomputed from the list on every read, so it follows additions
            // and removals.
            get { return ((int)(12+(4 + this.channelAttrs.Count * 64))); }
        }
        public  bool SizeIsConstant
        {
            get { return false; }
        }

        public  Type ValueType()
        {
            return (typeof(Configuration));
        }

        public  Object AsValue()
        {
            return ((Object)this);
        }

        public  bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// On failure __index stays unchanged, but the header and any entries read before the
        /// failure remain applied.
        /// </summary>
        public  bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = (int)__index;
            int __structSize = 0;
            bool __success = (__currentIndex + 4) <= __indexLimit;
            if (__success)
            {
                __structSize = (int)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 | __wireBytes[__currentIndex+2] << 8 | (int)__wireBytes[__currentIndex+3]);
                __currentIndex = (int)(__currentIndex + 4);
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    __success = false;
                else
                {
                    __indexLimit = (int)(__index + __structSize);
                    // A struct that holds only its prefix succeeds, with hdr and the list left as
                    // they were.
                    if ((__currentIndex == __indexLimit))
                        __success = true;
                    else
                    {
                        // The header unpacks itself within this struct's limit and moves
                        // __currentIndex past its own declared size.
                        __success = (bool)(hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit));
                        if (( __success != true))
                            __success = false;
                        else
                        {
                            // Ending right after the header is also valid, and the list is then
                            // not touched.
                            if ((__currentIndex == __indexLimit))
                                __success = true;
                            else
                            {
                                // Entries are appended to channelAttrs without clearing it first,
                                // so unpacking into an object that already has entries adds to
                                // them.
                                __success = (bool)(__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.channelAttrs));
                                if (( __success != true))
                                    __success = false;
                            }
                        }
                    }
                }
            }
            // The index moves by the declared size, so any bytes after the list inside this struct
            // are skipped.
            if (__success)
                __index = (int)(__index + __structSize);
            return (__success);
        }

        public  byte[] PackWireBytes()
        {
            int __structSize = (int)WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return (__destination);
        }

        public  void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The order here must mirror unpacking: prefix, header, then count and entries.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(this.channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// Only the channel list is written; hdr has no JSON key, so a JSON round trip leaves the
        /// header as it was.
        /// </summary>
        public  JsonNode ToJson()
        {
            return ((JsonNode)new JsonObject() {
               { "channelAttrs", __ToJsonHelper1(this.channelAttrs) }
            });
        }

        /// <summary>
        /// Parsed entries are appended to the current list rather than replacing it.
        /// </summary>
        public  void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
        }

        /// <summary>
        /// Each entry's own ToJson supplies one array element, in list order.
        /// </summary>
        JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
            foreach (var __temp_val in __member)
            {
                __jarray.Add(    __temp_val.ToJson());
            }
            return ((JsonNode) __jarray);
        }

        void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<PerChannelAttrs> __l)
        {
            // A value that is not a JSON array throws at the cast. Each element becomes a new
            // PerChannelAttrs added to the end of the list.
            foreach (var __temp_val in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                var __temp_val1 = new PerChannelAttrs();
                __temp_val1.FromJson(__temp_val);
                __l.Add(__temp_val1);
            }
        }

        /// <summary>
        /// Null gives false; an argument of another type throws at the cast. The header is compared
        /// first, then the entries pairwise in order.
        /// </summary>
        public  bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (( __otherObj == null))
                return (false);
            Configuration other = (Configuration)__otherObj;
            if ((this.hdr.ValueEquals((IBAWireStructMarshalingClass) other.hdr) != true))
                return (false);
            if (( __CompareHelper1(this.channelAttrs, other.channelAttrs) == false))
                return (false);
            return (true);
        }

        /// <summary>
        /// Reads a big-endian unsigned count, then that many entries. It fails if fewer than 4
        /// bytes remain for the count.
        /// </summary>
        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelAttrs> __sequenceList)
        {
            bool __success = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                var __arraySize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 | (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3];  
                __currentIndex = (int)(__currentIndex + 4);
                // The unsigned count is compared as a long, so a count above int.MaxValue does not
                // wrap to negative. The loop instead fails once the bytes run out.
                for (int __i = 0; __i < (long)__arraySize; __i++)
                {
                    var __value = new PerChannelAttrs();
                    // Reaching the limit before the count is met means the count claims more
                    // entries than the struct holds.
                    if ((__currentIndex == __indexLimit))
                    {
                        return (false);
                    }
                    bool __result = ( (bool)(__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) );
                    if (( __result != true))
                    {
                        // Entries added before a failure remain in the list.
                        return (false);
                    }
                    __sequenceList.Add(__value);
                }
                return (__success);
            }
            return (false);
        }

        /// <summary>
        /// Writes the count big-endian, then lets each entry pack itself at the advancing index.
        /// </summary>
        void __PackHelper1(System.Collections.Generic.List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __sequenceCount = __member.Count;
            __destination[__index++] = (byte)((int)__sequenceCount >> 24);
            __destination[__index++] = (byte)((int)__sequenceCount >> 16);
            __destination[__index++] = (byte)((int)__sequenceCount >> 8);
            __destination[__index++] = (byte)__sequenceCount;
            foreach (var __sequence in __member)
            {
                __sequence.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step and stops at the first unequal pair. Order matters, so the
        /// same entries in a different order compare unequal.
        /// </summary>
        bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerChannelAttrs> __item1, System.Collections.Generic.IEnumerable<PerChannelAttrs> __item2)
        {
            IEnumerator<PerChannelAttrs> __enumA = __item1.GetEnumerator();
            IEnumerator<PerChannelAttrs> __enumB = __item2.GetEnumerator();
            try
            {
                while (__enumA.MoveNext())
                {
                    if (__enumB.MoveNext() == false)
                    {
                        return (false);
                    }
                    else
                    {
                        if (__enumA.Current.ValueEquals(__enumB.Current) == false)
                        {
                            return (false);
                        }
                        continue;
                    }
                }
                // return whether __item2 has finished iterating, too (i.e. same number of items in each collection)
                return (__enumB.MoveNext() == false);
            }
            finally
            {
                __enumA.Dispose();
                __enumB.Dispose();
            }
        }
        /// <summary>
        /// Created once in the constructor and never replaced; unpacking and FromJson fill them in
        /// place.
        /// </summary>
        readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        readonly System.Collections.Generic.List<PerChannelAttrs> channelAttrs;
    }
}
