/*
 * Holds an amplifier's frame-level status, a status reason, a presence flag and a list of
 * per-channel indicator records. It converts them to and from a big-endian, length-prefixed byte
 * layout and a JSON object. The byte layout starts with a 4-byte total length that counts itself.
 * Three 4-byte words for status, reason and presence follow, then a 4-byte element count and each
 * channel record as that record packs itself. Packing allocates and writes exactly WireByteSize
 * bytes, so the size formula and the write order must change together. Unpacking reads the same
 * order and accepts an encoding that ends early on a field boundary.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;


namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface 
{
    public sealed class AmplifiedIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Sent on the wire as the enum's int value in four big-endian bytes, but in JSON as the
        /// member name, so renaming a member changes the JSON text and not the bytes.
        /// </summary>
        private StatusType frameStatus;

        private uint frameStatusReason;

        /// <summary>
        /// Takes a whole 4-byte word on the wire: packing writes 0 or 1 in its last byte, and
        /// unpacking treats any nonzero byte of the word as true.
        /// </summary>
        private bool isPresent;

        private readonly List<AmplifiedChannelIndicatorsType> perChannelIndicators;


        public AmplifiedIndicatorsType() 
        {
            this.frameStatus = StatusType.STATUS_OK;
            this.frameStatusReason = 0;
            this.isPresent = false;
            this.perChannelIndicators = new List<AmplifiedChannelIndicatorsType>();
        }

        public StatusType FrameStatus
        {
            get { return this.frameStatus; }
            set { this.frameStatus = value; }
        }

        public uint FrameStatusReason
        {
            get { return this.frameStatusReason; }
            set { this.frameStatusReason = value; }
        }

        public bool IsPresent
        {
            get { return this.isPresent; }
            set { this.isPresent = value; }
        }

        /// <summary>
        /// Returns the live list, so callers add or remove channel records in place and the next
        /// WireByteSize and PackWireBytes see the change.
        /// </summary>
        public List<AmplifiedChannelIndicatorsType> PerChannelIndicators
        {
            get { return this.perChannelIndicators; }
        }


        /// <summary>
        /// 16 covers the length prefix plus the status, reason and presence words; the list adds a
        /// 4-byte count and 32 bytes per record. Example: two channels give 16 + 4 + 64 = 84. The
        /// 32 has to equal what each record writes, since the packed buffer is allocated from this
        /// value.
        /// </summary>
        public int WireByteSize
        {
            get 
            {
                int size = 0;
                size += 16;
                size += 0 + 4 + (this.perChannelIndicators.Count * 32);
                return size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }


        public Type ValueType()
        {
            return typeof(AmplifiedIndicatorsType);
        }

        public object AsValue()
        {
            return this;
        }


        /// <summary>
        /// Starts at index 0 with the whole array as the limit; bytes after the declared struct
        /// length are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves past the full declared length, even if fewer fields were
        /// present, so unknown bytes inside the struct are skipped. On failure __index is left
        /// unchanged, but fields decoded before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) 
        {
            int oldIndex = __index;
            int oldStructLength = 0;
            bool success = (oldIndex + 4 <= __indexLimit);
            if (success)
            {
                oldStructLength = ((int)__wireBytes[oldIndex] << 24) | ((int)__wireBytes[oldIndex + 1] << 16) | (__wireBytes[oldIndex + 2] << 8) | (__wireBytes[oldIndex + 3] << 0);
                oldIndex += 4;

                // A length of 4 or less holds no field, and a length running past the limit means
                // a truncated buffer; both fail. Example: length 84 at index 0 with limit 80
                // fails.
                if ((oldStructLength <= 4) || (__index + oldStructLength) > __indexLimit)
                {
                    success = false;
                }
            }
            if (success)
            {
                // From here the struct's own end bounds every read, so no field can run into the
                // data that follows it.
                __indexLimit = __index + oldStructLength;
                // Fewer than four bytes left succeeds only when none remain, leaving this and
                // later fields at their current values; one to three stray bytes fail.
                if (oldIndex + 4 > __indexLimit)
                {
                    success = (oldIndex == __indexLimit);
                }
                else
                {
                    this.frameStatus = (StatusType)((int)__wireBytes[oldIndex] << 24 | (int)__wireBytes[oldIndex + 1] << 16 | __wireBytes[oldIndex + 2] << 8 | __wireBytes[oldIndex + 3] << 0);
                    oldIndex += 4;
                    if (oldIndex + 4 > __indexLimit)
                    {
                        success = (oldIndex == __indexLimit);
                    }
                    else
                    {
                        this.frameStatusReason = (uint)__wireBytes[oldIndex] << 24 | (uint)__wireBytes[oldIndex + 1] << 16 | (uint)__wireBytes[oldIndex + 2] << 8 | __wireBytes[oldIndex + 3];
                        oldIndex += 4;
                        if (oldIndex + 4 > __indexLimit)
                        {
                            success = (oldIndex == __indexLimit);
                        }
                        else
                        {
                            this.isPresent = (__wireBytes[oldIndex] != 0 || __wireBytes[oldIndex + 1] != 0 || __wireBytes[oldIndex + 2] != 0 || __wireBytes[oldIndex + 3] != 0);
                            oldIndex += 4;
                            // An encoding that ends after the presence word leaves the channel
                            // list unchanged.
                            if (oldIndex == __indexLimit)
                            {
                                success = true;
                            }
                            else
                            {
                                if (!__UnpackHelper1(__wireBytes, ref oldIndex, __indexLimit, this.perChannelIndicators))
                                {
                                    success = false;
                                }
                            }
                        }
                    }
                }
            }
            if (success)
            {
                // Advancing by the declared length, not by oldIndex, also skips anything after the
                // channel list.
                __index = __index + oldStructLength;
            }

            return success;
        }

        public byte[] PackWireBytes() 
        {
            int size = this.WireByteSize;
            byte[] destination = new byte[size];
            int destinationIndex = 0;

            this.PackWireBytes(destination, ref destinationIndex, size);

            return destination;
        }

        /// <summary>
        /// The buffer must hold WireByteSize bytes from __index; nothing is checked here, so a
        /// short buffer throws IndexOutOfRangeException partway through writing.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The total size written first includes these four bytes, which is what
            // UnpackWireBytes checks.
            __destination[__index++] = (byte) ((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte) ((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte) ((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte) (__structSize & 0xff);
            __destination[__index++] = (byte) ((((int) this.frameStatus) >> 24) & 0xff);
            __destination[__index++] = (byte) ((((int) this.frameStatus) >> 16) & 0xff);
            __destination[__index++] = (byte) ((((int) this.frameStatus) >> 8) & 0xff);
            __destination[__index++] = (byte) (((int) this.frameStatus) & 0xff);
            __destination[__index++] = (byte) ((this.frameStatusReason >> 24) & 0xff);
            __destination[__index++] = (byte) ((this.frameStatusReason >> 16) & 0xff);
            __destination[__index++] = (byte) ((this.frameStatusReason >> 8) & 0xff);
            __destination[__index++] = (byte) (this.frameStatusReason & 0xff);
            // Three zero bytes and then 0 or 1 make up the 4-byte presence word.
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) 0;
            __destination[__index++] = (byte) ((this.isPresent) ? 1 : 0);
            __PackHelper1(this.perChannelIndicators, __destination, ref __index);
        }


        public JsonNode ToJson()
        {
            JsonObject jobject = new JsonObject();
            jobject["frameStatus"] = this.frameStatus.ToString();
            jobject["frameStatusReason"] = this.frameStatusReason;
            jobject["isPresent"] = this.isPresent;
            jobject["perChannelIndicators"] = __ToJsonHelper1(this.perChannelIndicators);
            return jobject;
        }

        /// <summary>
        /// Fills this object in place; Enum.Parse throws on an unknown status name, and a missing
        /// frameStatus key yields null so ToString throws. Channel records are added after any
        /// already in the list.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.frameStatus = (StatusType)Enum.Parse(typeof(StatusType), jvalue["frameStatus"].ToString());
            this.frameStatusReason = (uint)(jvalue["frameStatusReason"]);
            this.isPresent = (bool)(jvalue["isPresent"]);
            __FromJsonHelper1(jvalue["perChannelIndicators"], this.perChannelIndicators);
        }



        private JsonNode __ToJsonHelper1(List<AmplifiedChannelIndicatorsType> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (AmplifiedChannelIndicatorsType __obj in __member)
            {
                jarray.Add(__obj.ToJson());
            }
            return jarray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<AmplifiedChannelIndicatorsType> __l)
        {
            // The cast throws InvalidCastException if the node is not a JSON array.
            foreach (JsonNode jnode in (JsonArray)jvalue)
            {
                AmplifiedChannelIndicatorsType __element = new AmplifiedChannelIndicatorsType();
                __element.FromJson(jnode);
                __l.Add(__element);
            }
        }

        /// <summary>
        /// Null gives false; an object of another type makes the cast throw InvalidCastException.
        /// The channel lists match only with equal length and equal records in the same order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) 
        {
            if (__otherObj == null) return false;
            AmplifiedIndicatorsType other = (AmplifiedIndicatorsType) __otherObj;

            if (this.frameStatus != other.frameStatus) return false;
            if (this.frameStatusReason != other.frameStatusReason) return false;
            if (this.isPresent != other.isPresent) return false;
            if (!__CompareHelper1(this.perChannelIndicators, other.perChannelIndicators)) return false;
            return true;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many records, each bounded by the enclosing struct's
        /// end; fails when the count itself does not fit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelIndicatorsType> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __nitems = ((((uint) __wireBytes[__currentIndex]) & 0xff) << 24) | ((((uint) __wireBytes[__currentIndex + 1]) & 0xff) << 16) | ((((uint) __wireBytes[__currentIndex + 2]) & 0xff) << 8) | (((uint) __wireBytes[__currentIndex + 3]) & 0xff);
                __currentIndex = __currentIndex + 4;
                // The long counter compares against any uint count without int overflow; a huge
                // count still ends once the bytes run out.
                for (long __i = 0; __i < __nitems; ++__i)
                {
                    AmplifiedChannelIndicatorsType __element = new AmplifiedChannelIndicatorsType();

                    // Running out of bytes before the promised count is a failure, not an early
                    // end.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    // Records are added as decoded, so after a failure the list keeps those
                    // already read.
                    __sequenceList.Add(__element);
                }
                return true;
            }
            return false;

        }

        /// <summary>
        /// Writes the list's Count as a big-endian word, then each record in list order, which is
        /// the order the unpack helper restores.
        /// </summary>
        private void __PackHelper1(List<AmplifiedChannelIndicatorsType> __member, byte[] __destination, ref int __index)
        {
            int __nitems = __member.Count;
            __destination[__index++] = (byte) ((__nitems >> 24) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 16) & 0xff);
            __destination[__index++] = (byte) ((__nitems >> 8) & 0xff);
            __destination[__index++] = (byte) (__nitems & 0xff);
            foreach (var __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences together and stops false at the first unequal pair; at the end it
        /// is true only if the second has no items left. Example: [a, b] against [a, b, c] exhausts
        /// the first, then finds c and returns false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<AmplifiedChannelIndicatorsType> __item1, IEnumerable<AmplifiedChannelIndicatorsType> __item2)
        {
            using var comparer1 = __item1.GetEnumerator();
            using var comparer2 = __item2.GetEnumerator();
            while (comparer1.MoveNext())
            {
                if (!comparer2.MoveNext())
                    return false;
                if (!comparer1.Current.ValueEquals(comparer2.Current))
                    return false;
            }
            return !comparer2.MoveNext();
        }

    }
}
