/*
 * Converts the attech-input configuration between objects, a length-prefixed big-endian wire
 * format, and JSON. A Configuration holds a header, latency, wall-plate model, an address, a fault
 * flag and a list of PerChannelAttrs; packing writes them in that order, with the channel list as
 * a count followed by each channel's own length-prefixed record. Unpacking reads the same order,
 * narrows its limit to the struct's declared length, and treats data that ends cleanly between
 * fields as valid, leaving later members at their prior values. ValueEquals compares every packed
 * member, while the JSON form leaves out the header. WireByteSize must match exactly what
 * PackWireBytes writes, because it sizes the destination buffer and becomes the length prefix.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DanteTypes;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.AttechInputInterface
{
    /// <summary>
    /// Packed layout: a 4-byte total length that includes itself, then hdr, latencyInMicroseconds,
    /// wallPlateModel, the channel list, addr and faultOnInactive, with all integers big-endian.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Packed and compared in ValueEquals but absent from ToJson and FromJson, so a JSON round
        /// trip keeps whatever header the instance already held.
        /// </summary>
        private readonly ConfigHeader hdr;
        private uint latencyInMicroseconds;
        private DanteEndpointType wallPlateModel;
        /// <summary>
        /// Readonly and only ever appended to by __UnpackHelper1 and __FromJsonHelper1, so
        /// unpacking or loading JSON into an instance that already has channels yields the old
        /// entries followed by the new ones.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        private readonly Address addr;
        private bool faultOnInactive;

        public Configuration()
        {
            hdr = new ConfigHeader();
            latencyInMicroseconds = 0;
            wallPlateModel = DanteEndpointType.INVALID_DANTEENDPOINTTYPE;
            channelAttrs = new List<PerChannelAttrs>();
            addr = new Address();
            faultOnInactive = false;
        }

        public ConfigHeader Hdr => hdr;

        public uint LatencyInMicroseconds
        {
            get => latencyInMicroseconds;
            set => latencyInMicroseconds = value;
        }

        public DanteEndpointType WallPlateModel
        {
            get => wallPlateModel;
            set => wallPlateModel = value;
        }

        public List<PerChannelAttrs> ChannelAttrs => channelAttrs;

        public Address Addr => addr;

        public bool FaultOnInactive
        {
            get => faultOnInactive;
            set => faultOnInactive = value;
        }

        /// <summary>
        /// Sizes the buffer in PackWireBytes() and is written as the length prefix, so it must
        /// equal the bytes actually packed; for example, one channel named with three UTF-8 bytes
        /// gives 40 + (4 + 44) = 88.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // The four plain 4-byte words here (length prefix, latency, wall-plate model,
                // fault flag) make 16, so the remaining 24 bytes of this constant are what hdr and
                // addr pack to; change it if either of their layouts changes.
                int structSize = 40; // Fixed size of members excluding variable length types
                structSize += __MemberSizeHelper1(channelAttrs);
                return structSize;
            }
        }

        /// <summary>
        /// The size varies with the number of channels and the length of each channel name.
        /// </summary>
        public bool SizeIsConstant => false;

        public System.Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index and no further than __indexLimit. On success
        /// __index moves past the whole declared length. On failure __index is unchanged, though
        /// members read before the failing step keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int length = 0;
            var unpackStatus = true;

            do
            {
                // Header
                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = false;
                    break;
                }

                // Big-endian length of the entire struct, counting these 4 prefix bytes, exactly
                // as PackWireBytes writes WireByteSize.
                length = (__wireBytes[currentIndex] << 24 | __wireBytes[(currentIndex + 1)] << 16 | __wireBytes[(currentIndex + 2)] << 8 | __wireBytes[(currentIndex + 3)]);
                currentIndex += 4;

                // A length of 4 or less would leave no room for any member, and a length beyond
                // the caller's limit would read past this struct, so both are rejected.
                if (length <= 4 || __index + length > __indexLimit)
                {
                    unpackStatus = false;
                    break;
                }
                else
                {
                    // From here on every member read is bounded by this struct's own end rather
                    // than the caller's buffer end, so nested reads cannot run into the next
                    // record.
                    __indexLimit = __index + length;
                }

                if (currentIndex == __indexLimit)
                {
                    break;
                }
                else if (!hdr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                {
                    unpackStatus = false;
                    break;
                }

                // Too few bytes for a 4-byte field is accepted only when the data ends exactly at
                // the struct's end; then the remaining members keep their previous values, which
                // for a fresh instance are the constructor defaults.
                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                latencyInMicroseconds = (uint)((uint)__wireBytes[currentIndex] << 24 | (uint)__wireBytes[(currentIndex + 1)] << 16 | (uint)__wireBytes[(currentIndex + 2)] << 8 | (uint)__wireBytes[(currentIndex + 3)]);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                // Any 32-bit value is cast without checking that it names a defined
                // DanteEndpointType member.
                wallPlateModel = (DanteEndpointType)((int)__wireBytes[currentIndex] << 24 | (int)__wireBytes[(currentIndex + 1)] << 16 | (int)__wireBytes[(currentIndex + 2)] << 8 | (int)__wireBytes[(currentIndex + 3)]);
                currentIndex += 4;

                // Ending right after wallPlateModel counts as success with no channels and no
                // address read.
                if (currentIndex == __indexLimit)
                {
                    break;
                }
                else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, channelAttrs))
                {
                    unpackStatus = false;
                    break;
                }

                if (currentIndex == __indexLimit)
                {
                    break;
                }
                else if (!addr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                {
                    unpackStatus = false;
                    break;
                }

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                // Any nonzero byte in the 4-byte word reads as true, while packing only ever
                // writes 0 or 1 in the last byte.
                faultOnInactive = (__wireBytes[currentIndex] != 0 || __wireBytes[(currentIndex + 1)] != 0 || __wireBytes[(currentIndex + 2)] != 0 || __wireBytes[(currentIndex + 3)] != 0);
                currentIndex += 4;
            } while (false);

            if (unpackStatus)
            {
                // Advances by the declared length rather than by currentIndex, so bytes inside the
                // struct after its last known member are skipped.
                __index += length;
            }
            return unpackStatus;
        }

        /// <summary>
        /// The returned array is exactly WireByteSize bytes long and starts with that same size as
        /// its length prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int byteSize = WireByteSize;
            var __destination = new byte[byteSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, byteSize);
            return __destination;
        }

        /// <summary>
        /// The caller's buffer must have WireByteSize bytes free from __index, or the writes throw
        /// IndexOutOfRangeException part way through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Members are written in the same order UnpackWireBytes reads them; __structSize is only
        /// the prefix value and does not limit the writes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            hdr.PackWireBytes(__destination, ref __index);

            __destination[__index++] = (byte)(latencyInMicroseconds >> 24);
            __destination[__index++] = (byte)(latencyInMicroseconds >> 16);
            __destination[__index++] = (byte)(latencyInMicroseconds >> 8);
            __destination[__index++] = (byte)latencyInMicroseconds;

            __destination[__index++] = (byte)((int)wallPlateModel >> 24);
            __destination[__index++] = (byte)((int)wallPlateModel >> 16);
            __destination[__index++] = (byte)((int)wallPlateModel >> 8);
            __destination[__index++] = (byte)(int)wallPlateModel;

            __PackHelper1(channelAttrs, __destination, ref __index);

            addr.PackWireBytes(__destination, ref __index);

            // A bool occupies a full big-endian word: three zero bytes, then 1 or 0.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(faultOnInactive ? 1 : 0);
        }

        /// <summary>
        /// The enum is written by name and the channels as an array of their own JSON objects; hdr
        /// is not included.
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject
            {
                { "latencyInMicroseconds", latencyInMicroseconds },
                { "wallPlateModel", wallPlateModel.ToString() },
                { "channelAttrs",  __ToJsonHelper1(channelAttrs) },
                { "addr", addr.ToJson() },
                { "faultOnInactive", faultOnInactive }
            };
            return jvalue;
        }

        /// <summary>
        /// Every key must be present; Enum.Parse throws ArgumentException when the name is not a
        /// DanteEndpointType member, and fields assigned before the throw keep their new values.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            latencyInMicroseconds = ((uint)jvalue["latencyInMicroseconds"]);
            wallPlateModel = (DanteEndpointType)System.Enum.Parse(typeof(DanteEndpointType), jvalue["wallPlateModel"].ToString());
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
            addr.FromJson(jvalue["addr"]);
            faultOnInactive = ((bool)jvalue["faultOnInactive"]);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            var jvalue = new JsonArray { };
            foreach (var element in __member)
            {
                jvalue.Add(element.ToJson());
            }
            return jvalue;
        }

        /// <summary>
        /// The node must be a JSON array, or the cast throws InvalidCastException; each element
        /// becomes a new PerChannelAttrs appended to the list.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode element in (JsonArray)jvalue)
            {
                var container = new PerChannelAttrs();
                container.FromJson(element);
                __l.Add(container);
            }
        }

        /// <summary>
        /// Compares every packed member including hdr, in order; an object of another type makes
        /// the cast throw InvalidCastException rather than returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            var __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr)) return false;
            if (latencyInMicroseconds != __other.latencyInMicroseconds) return false;
            if (wallPlateModel != __other.wallPlateModel) return false;
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs)) return false;
            if (!addr.ValueEquals(__other.addr)) return false;
            if (faultOnInactive != __other.faultOnInactive) return false;
            return true;
        }

        /// <summary>
        /// 4 bytes for the element count plus each channel's full packed size, prefix included.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int __sizeTotal = 4;
            foreach (var __item in __member)
            {
                __sizeTotal += __item.WireByteSize;
            }
            return __sizeTotal;
        }

        /// <summary>
        /// Reads a big-endian element count and then that many length-prefixed channel records,
        /// appending each one; a count of 0 succeeds and adds nothing.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __seqLen = (uint)((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[(__currentIndex + 1)] << 16 | (uint)__wireBytes[(__currentIndex + 2)] << 8 | (uint)__wireBytes[(__currentIndex + 3)]);
                __currentIndex += 4;
                for (int __i = 0; __i < __seqLen; __i++)
                {
                    PerChannelAttrs __tmp = new PerChannelAttrs();
                    // Hitting the struct's end before the promised count of channels has been read
                    // is a failure, unlike missing trailing members of the struct itself.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!__tmp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__tmp);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as a big-endian word, followed by each channel packed with its own
        /// length prefix; this matches the 4 + sum counted in __MemberSizeHelper1.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;
            foreach (var __x in __member) {
                __x.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Order-sensitive element-by-element comparison; the lists must also be the same length,
        /// which is checked by whichever enumerator runs out first.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (IEnumerator<PerChannelAttrs> __i = __item1.GetEnumerator())
            using (IEnumerator<PerChannelAttrs> __j = __item2.GetEnumerator())
            {
                while(__i.MoveNext())
                {
                    if(!__j.MoveNext()){ return false; }
                    if(!__i.Current.ValueEquals(__j.Current)) { return false; }
                }
                if (__j.MoveNext()) { return false; }
                return true;
            }
        }
    }

    /// <summary>
    /// Packed layout: a 4-byte length prefix, level, mute, invert, chanName as a length-prefixed
    /// zero-terminated UTF-8 string, then minLevel, maxLevel, gain, phantomPower and sourceControl.
    /// Every number and flag takes 4 big-endian bytes.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private bool mute;
        private bool invert;
        private string chanName;
        private float minLevel;
        private float maxLevel;
        private float gain;
        private bool phantomPower;
        private SourceControlType sourceControl;

        /// <summary>
        /// These defaults are what a fresh instance keeps for any member that a shorter packed
        /// record does not reach during unpacking.
        /// </summary>
        public PerChannelAttrs()
        {
            level = 0f;
            mute = false;
            invert = false;
            chanName = string.Empty;
            minLevel = -100f;
            maxLevel = 12f;
            gain = 0f;
            phantomPower = false;
            sourceControl = SourceControlType.INVALID_SOURCECONTROLTYPE;
        }

        public float Level
        {
            get => level;
            set => level = value;
        }

        public bool Mute
        {
            get => mute;
            set => mute = value;
        }

        public bool Invert
        {
            get => invert;
            set => invert = value;
        }

        public string ChanName
        {
            get => chanName;
            set => chanName = value;
        }

        public float MinLevel
        {
            get => minLevel;
            set => minLevel = value;
        }

        public float MaxLevel
        {
            get => maxLevel;
            set => maxLevel = value;
        }

        public float Gain
        {
            get => gain;
            set => gain = value;
        }

        public bool PhantomPower
        {
            get => phantomPower;
            set => phantomPower = value;
        }

        public SourceControlType SourceControl
        {
            get => sourceControl;
            set => sourceControl = value;
        }

        /// <summary>
        /// The string costs its UTF-8 byte count plus 5: a 4-byte length word and the terminating
        /// zero byte.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // 36 is the length prefix plus eight 4-byte members: level, mute, invert,
                // minLevel, maxLevel, gain, phantomPower and sourceControl.
                int structSize = 36; // Fixed size of members excluding variable length types
                // A name with three UTF-8 bytes gives 36 + 3 + 5 = 44; an empty name gives 41.
                structSize += (Encoding.UTF8.GetBytes(chanName).Length + 5);
                return structSize;
            }
        }

        public bool SizeIsConstant => false;

        public System.Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Same framing as Configuration.UnpackWireBytes: the limit is narrowed to the declared
        /// length, a clean end between members succeeds, and __index advances by the declared
        /// length only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int length = 0;
            var unpackStatus = true;

            do
            {
                // Header
                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = false;
                    break;
                }

                length = (__wireBytes[currentIndex] << 24 | __wireBytes[(currentIndex + 1)] << 16 | __wireBytes[(currentIndex + 2)] << 8 | __wireBytes[(currentIndex + 3)]);
                currentIndex += 4;

                if (length <= 4 || __index + length > __indexLimit)
                {
                    unpackStatus = false;
                    break;
                }
                else
                {
                    __indexLimit = __index + length;
                }

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                // The wire holds the float's bytes most significant first; they are reversed into
                // a temporary array before BitConverter reads them, which undoes the reversal done
                // by the packer.
                byte[] __floatBytes1 = new byte[4];
                __floatBytes1[0] = __wireBytes[(currentIndex + 3)];
                __floatBytes1[1] = __wireBytes[(currentIndex + 2)];
                __floatBytes1[2] = __wireBytes[(currentIndex + 1)];
                __floatBytes1[3] = __wireBytes[currentIndex];
                level = System.BitConverter.ToSingle(__floatBytes1, 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                // Any nonzero byte reads as true.
                mute = (__wireBytes[currentIndex] != 0 || __wireBytes[(currentIndex + 1)] != 0 || __wireBytes[(currentIndex + 2)] != 0 || __wireBytes[(currentIndex + 3)] != 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                invert = (__wireBytes[currentIndex] != 0 || __wireBytes[(currentIndex + 1)] != 0 || __wireBytes[(currentIndex + 2)] != 0 || __wireBytes[(currentIndex + 3)] != 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                // The stored string length includes the terminating zero byte, so a three-byte
                // name is stored as 4.
                uint __strLen = (uint)((uint)__wireBytes[currentIndex] << 24 | (uint)__wireBytes[(currentIndex + 1)] << 16 | (uint)__wireBytes[(currentIndex + 2)] << 8 | (uint)__wireBytes[(currentIndex + 3)]);
                currentIndex += 4;

                // The sum is taken in long so that a very large unsigned length cannot wrap around
                // an int and slip past the bound check.
                if (((long)currentIndex + __strLen) > __indexLimit)
                {
                    unpackStatus = false;
                    break;
                }

                // Only strLen - 1 bytes are decoded, dropping the terminator; a stored length of 0
                // or 1 gives an empty name.
                if (__strLen > 1)
                {
                    chanName = Encoding.UTF8.GetString(__wireBytes, currentIndex, ((int)__strLen - 1));
                }
                else
                {
                    chanName = string.Empty;
                }
                // Skips the whole stored length, terminator included, so the next member starts
                // right after the zero byte.
                currentIndex += (int)__strLen;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                byte[] __floatBytes2 = new byte[4];
                __floatBytes2[0] = __wireBytes[(currentIndex + 3)];
                __floatBytes2[1] = __wireBytes[(currentIndex + 2)];
                __floatBytes2[2] = __wireBytes[(currentIndex + 1)];
                __floatBytes2[3] = __wireBytes[currentIndex];
                minLevel = System.BitConverter.ToSingle(__floatBytes2, 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                byte[] __floatBytes3 = new byte[4];
                __floatBytes3[0] = __wireBytes[(currentIndex + 3)];
                __floatBytes3[1] = __wireBytes[(currentIndex + 2)];
                __floatBytes3[2] = __wireBytes[(currentIndex + 1)];
                __floatBytes3[3] = __wireBytes[currentIndex];
                maxLevel = System.BitConverter.ToSingle(__floatBytes3, 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                byte[] __floatBytes4 = new byte[4];
                __floatBytes4[0] = __wireBytes[(currentIndex + 3)];
                __floatBytes4[1] = __wireBytes[(currentIndex + 2)];
                __floatBytes4[2] = __wireBytes[(currentIndex + 1)];
                __floatBytes4[3] = __wireBytes[currentIndex];
                gain = System.BitConverter.ToSingle(__floatBytes4, 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                phantomPower = (__wireBytes[currentIndex] != 0 || __wireBytes[(currentIndex + 1)] != 0 || __wireBytes[(currentIndex + 2)] != 0 || __wireBytes[(currentIndex + 3)] != 0);
                currentIndex += 4;

                if ((currentIndex + 4) > __indexLimit)
                {
                    unpackStatus = (currentIndex == __indexLimit);
                    break;
                }

                // Any 32-bit value is cast without checking that it names a defined
                // SourceControlType member.
                sourceControl = (SourceControlType)((int)__wireBytes[currentIndex] << 24 | (int)__wireBytes[(currentIndex + 1)] << 16 | (int)__wireBytes[(currentIndex + 2)] << 8 | (int)__wireBytes[(currentIndex + 3)]);
                currentIndex += 4;
            } while (false);

            if (unpackStatus)
            {
                // Advancing by the declared length skips any trailing bytes inside the record that
                // this layout does not read.
                __index += length;
            }
            return unpackStatus;
        }

        public byte[] PackWireBytes()
        {
            int byteSize = WireByteSize;
            var __destination = new byte[byteSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, byteSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes members in the order UnpackWireBytes reads them; the destination must have
        /// WireByteSize bytes free from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // BitConverter yields the host's byte order; writing indices 3 through 0 gives
            // most-significant-first order on a little-endian host, matching the integer fields.
            byte[] __floatBytes1 = System.BitConverter.GetBytes(level);
            __destination[__index++] = __floatBytes1[3];
            __destination[__index++] = __floatBytes1[2];
            __destination[__index++] = __floatBytes1[1];
            __destination[__index++] = __floatBytes1[0];

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute ? 1 : 0);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(invert ? 1 : 0);

            // The length word counts the name's bytes plus one for the zero byte written after
            // them; "Mic" gives a length of 4 followed by 4 bytes.
            byte[] __strBytes = Encoding.UTF8.GetBytes(chanName);
            int __strLength = __strBytes.Length + 1;
            __destination[__index++] = (byte)(__strLength >> 24);
            __destination[__index++] = (byte)(__strLength >> 16);
            __destination[__index++] = (byte)(__strLength >> 8);
            __destination[__index++] = (byte)__strLength;
            __strBytes.CopyTo(__destination, __index);
            __index += __strBytes.Length;
            __destination[__index++] = 0;

            byte[] __floatBytes2 = System.BitConverter.GetBytes(minLevel);
            __destination[__index++] = __floatBytes2[3];
            __destination[__index++] = __floatBytes2[2];
            __destination[__index++] = __floatBytes2[1];
            __destination[__index++] = __floatBytes2[0];

            byte[] __floatBytes3 = System.BitConverter.GetBytes(maxLevel);
            __destination[__index++] = __floatBytes3[3];
            __destination[__index++] = __floatBytes3[2];
            __destination[__index++] = __floatBytes3[1];
            __destination[__index++] = __floatBytes3[0];

            byte[] __floatBytes4 = System.BitConverter.GetBytes(gain);
            __destination[__index++] = __floatBytes4[3];
            __destination[__index++] = __floatBytes4[2];
            __destination[__index++] = __floatBytes4[1];
            __destination[__index++] = __floatBytes4[0];

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(phantomPower ? 1 : 0);

            __destination[__index++] = (byte)((int)sourceControl >> 24);
            __destination[__index++] = (byte)((int)sourceControl >> 16);
            __destination[__index++] = (byte)((int)sourceControl >> 8);
            __destination[__index++] = (byte)(int)sourceControl;
        }

        /// <summary>
        /// The enum is written by name; floats and flags are written as plain JSON values.
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject
            {
                { "level", level },
                { "mute", mute },
                { "invert", invert },
                { "chanName", chanName },
                { "minLevel", minLevel },
                { "maxLevel", maxLevel },
                { "gain", gain },
                { "phantomPower", phantomPower },
                { "sourceControl", sourceControl.ToString() }
            };
            return jvalue;
        }

        /// <summary>
        /// Every key must be present; Enum.Parse throws ArgumentException for a name that is not a
        /// SourceControlType member, and fields assigned before the throw keep their new values.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            level = ((float)jvalue["level"]);
            mute = ((bool)jvalue["mute"]);
            invert = ((bool)jvalue["invert"]);
            chanName = ((string)jvalue["chanName"]);
            minLevel = ((float)jvalue["minLevel"]);
            maxLevel = ((float)jvalue["maxLevel"]);
            gain = ((float)jvalue["gain"]);
            phantomPower = ((bool)jvalue["phantomPower"]);
            sourceControl = (SourceControlType)System.Enum.Parse(typeof(SourceControlType), jvalue["sourceControl"].ToString());
        }

        /// <summary>
        /// Floats are compared with !=, so a NaN in any float member makes two otherwise identical
        /// objects unequal; names are compared ordinally.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            var __other = (PerChannelAttrs)__otherObj;
            if (level != __other.level) return false;
            if (mute != __other.mute) return false;
            if (invert != __other.invert) return false;
            if (chanName != __other.chanName) return false;
            if (minLevel != __other.minLevel) return false;
            if (maxLevel != __other.maxLevel) return false;
            if (gain != __other.gain) return false;
            if (phantomPower != __other.phantomPower) return false;
            if (sourceControl != __other.sourceControl) return false;
            return true;
        }
    }
}
