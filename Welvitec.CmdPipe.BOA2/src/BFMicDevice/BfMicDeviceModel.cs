/*
 * Defines three microphone-channel settings classes that convert to and from a big-endian,
 * length-prefixed wire format and to and from JSON, and compare by value. Each wire record starts
 * with a four-byte size that counts itself, and unpacking reads only inside that window, so
 * records that end early or carry extra trailing bytes are still accepted. ChannelConfiguration
 * embeds a ChannelAttributes record, which in turn embeds a counted list of SegmentType records,
 * so packing and unpacking recurse through the nested types and advance one index passed by
 * reference. WireByteSize must agree with what PackWireBytes writes, because both the size header
 * and the allocated buffer come from it.
 */
using System;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockBufferDevice;
using Welvitec.CmdPipe.BOA2.IPAlgoUtility;
using Welvitec.CmdPipe.BOA2.NTPTCPTimeSrv;
using Welvitec.CmdPipe.BOA2.PsTimeUtilityDevice;
using Welvitec.Cre.ConvUtility.Objects;
using Welvitec.Cre.NetCoreInterface;
using Welvitec.Cre.NetCoreInterface.AppFw;
using Welvitec.Std.ForeignLanguageInterface;
using Welvitec.Std.IldaUtility;
using Welvitec.Std.Sfw.SoftwareFeature;
using Welvitec.Std.StdLibInterface;

namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
    /// <summary>
    /// Holds one channel's audio, mute, height, level, LED, button and beam-tracking settings plus
    /// a list of segments; on the wire each scalar field takes four bytes in declaration order, and
    /// the segment list is a count followed by nested records.
    /// </summary>
    public sealed class ChannelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public bool AudioOn
        {
            get => audioOn;
            set => audioOn = value;
        }
        public bool Mute
        {
            get => mute;
            set => mute = value;
        }
        public float Height
        {
            get => height;
            set => height = value;
        }
        public float Level
        {
            get => level;
            set => level = value;
        }
        public Welvitec.CmdPipe.BOA2.BFMicDevice.MicPendantLEDState PendantLEDState
        {
            get => pendantLEDState;
            set => pendantLEDState = value;
        }
        public bool MuteButtonOnMicEnabled
        {
            get => muteButtonOnMicEnabled;
            set => muteButtonOnMicEnabled = value;
        }
        /// <summary>
        /// Has no setter: the list is created once in the constructor and is then changed in place
        /// by callers, by JSON loading and by unpacking.
        /// </summary>
        public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> SegmentSizes
        {
            get => segmentSizes;
        }
        public bool EnableButtonLogic
        {
            get => enableButtonLogic;
            set => enableButtonLogic = value;
        }
        public Welvitec.CmdPipe.BOA2.BFMicDevice.BeamTrackingMode TrackingMode
        {
            get => trackingMode;
            set => trackingMode = value;
        }
        #region Accessors

        /// <summary>
        /// Adds four bytes for each of the eight scalar fields, four for the segment count plus 24
        /// per segment, and four for the size header; with no segments the total is 40, and with
        /// two it is 88. Each conditional term gives 4 either way, so only the segment count
        /// changes the result, which is why SizeIsConstant is false.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return (audioOn ? 4 : 4) +
                                   (mute ? 4 : 4) +
                                   4 +
                                   4 +
                                   4 +
                                   (muteButtonOnMicEnabled ? 4 : 4) +
                                   (4 + (24 * segmentSizes.Count)) +
                                   (enableButtonLogic ? 4 : 4) +
                                   4
                                   + 4;     // <== size (4)
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(ChannelAttributes);
        }

        /// <summary>
        /// Returns this instance itself, so changes made through the result change this object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }


        #endregion Accessors.

        /// <summary>
        /// Unpacks a record that starts at offset zero and may use the whole array; the advanced
        /// index is local and discarded.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads fields in pack order inside the window set by the record's own size header. It
        /// stops with success when the window ends exactly on a field boundary, and any fields
        /// after that point keep their current values. On success __index moves by the header size
        /// rather than by the bytes actually read, so trailing bytes from a longer record are
        /// skipped. On failure __index is unchanged, but fields read before the failure have
        /// already been overwritten.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 currentIndex = __index;
            Int32 structSize = 0;
            // At least four bytes must remain for the size header.
            bool unpackOkay = (currentIndex + 4 <= __indexLimit);
            if (unpackOkay)
            {
                // Big-endian 32-bit size; a leading byte of 0x80 or more makes it negative, and
                // the next check rejects that.
                structSize = ((__wireBytes[currentIndex]) << 24)
                            | ((__wireBytes[currentIndex + 1]) << 16)
                            | ((__wireBytes[currentIndex + 2]) << 8)
                            | (__wireBytes[currentIndex + 3]);
                currentIndex += 4;
                // A size of four or less would hold nothing but the header, and a size that runs
                // past the caller's limit means a truncated buffer; both fail. Example: __index
                // 10, limit 50 and size 40 end at 50 and are accepted, while size 44 would end at
                // 54 and fail.
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    unpackOkay = false;
                }
                else
                {
                    // From here on the limit is this record's own end, so nested reads cannot run
                    // into the next record in the buffer.
                    __indexLimit = __index + structSize;
                    // When fewer than four bytes remain, the record is valid only if it ends
                    // exactly here; one to three leftover bytes make it fail. Each later field
                    // repeats this check.
                    if (currentIndex + 4 > __indexLimit)
                    {
                        unpackOkay = (currentIndex == __indexLimit);
                    }
                    else
                    {
                        // A boolean takes four bytes and is true when any of them is nonzero,
                        // although packing writes only 0 or 1 in the last byte.
                        audioOn = (__wireBytes[currentIndex] != 0) ||
                               (__wireBytes[currentIndex + 1] != 0) ||
                               (__wireBytes[currentIndex + 2] != 0) ||
                               (__wireBytes[currentIndex + 3] != 0);
                        currentIndex += 4;
                        if (currentIndex + 4 > __indexLimit)
                        {
                            unpackOkay = (currentIndex == __indexLimit);
                        }
                        else
                        {
                            mute = (__wireBytes[currentIndex] != 0) ||
                                           (__wireBytes[currentIndex + 1] != 0) ||
                                           (__wireBytes[currentIndex + 2] != 0) ||
                                           (__wireBytes[currentIndex + 3] != 0);
                            currentIndex += 4;
                            if (currentIndex + 4 > __indexLimit)
                            {
                                unpackOkay = (currentIndex == __indexLimit);
                            }
                            else
                            {
                                // The four wire bytes are reversed before BitConverter reads them,
                                // which mirrors the reversed order PackWireBytes writes, so a
                                // float round-trips through the pair on the same host.
                                byte[] srcFloat = new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] };
                                height = BitConverter.ToSingle(srcFloat, 0);
                                currentIndex += 4;
                                if (currentIndex + 4 > __indexLimit)
                                {
                                    unpackOkay = (currentIndex == __indexLimit);
                                }
                                else
                                {
                                    byte[] srcFloat2 = new byte[] { __wireBytes[currentIndex + 3], __wireBytes[currentIndex + 2], __wireBytes[currentIndex + 1], __wireBytes[currentIndex + 0] };
                                    level = BitConverter.ToSingle(srcFloat2, 0);
                                    currentIndex += 4;
                                    if (currentIndex + 4 > __indexLimit)
                                    {
                                        unpackOkay = (currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // The enum is read as a big-endian 32-bit integer and cast
                                        // directly to the enum type.
                                        pendantLEDState = (Welvitec.CmdPipe.BOA2.BFMicDevice.MicPendantLEDState)((((__wireBytes[currentIndex]) << 24)
                                                            | ((__wireBytes[currentIndex + 1]) << 16)
                                                            | ((__wireBytes[currentIndex + 2]) << 8)
                                                            | (__wireBytes[currentIndex + 3])));
                                        currentIndex += 4;
                                        if (currentIndex + 4 > __indexLimit)
                                        {
                                            unpackOkay = (currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            muteButtonOnMicEnabled = (__wireBytes[currentIndex] != 0) ||
                                                           (__wireBytes[currentIndex + 1] != 0) ||
                                                           (__wireBytes[currentIndex + 2] != 0) ||
                                                           (__wireBytes[currentIndex + 3] != 0);
                                            currentIndex += 4;
                                            // A record that ends right after
                                            // muteButtonOnMicEnabled is accepted and leaves
                                            // segmentSizes, enableButtonLogic and trackingMode
                                            // untouched.
                                            if (currentIndex == __indexLimit)
                                            {
                                                unpackOkay = true;
                                            }
                                            else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, segmentSizes))
                                            {
                                                // A segment list that cannot be read fails the whole
                                                // record; by then the helper may already have
                                                // cleared segmentSizes or partly refilled it.
                                                unpackOkay = false;
                                            }
                                            else if (currentIndex + 4 > __indexLimit)
                                            {
                                                unpackOkay = (currentIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                // enableButtonLogic and trackingMode are read only
                                                // after a complete segment list, because the list
                                                // sits between them and the earlier fields.
                                                enableButtonLogic = (__wireBytes[currentIndex] != 0) ||
                                                               (__wireBytes[currentIndex + 1] != 0) ||
                                                               (__wireBytes[currentIndex + 2] != 0) ||
                                                               (__wireBytes[currentIndex + 3] != 0);
                                                currentIndex += 4;
                                                if (currentIndex + 4 > __indexLimit)
                                                {
                                                    unpackOkay = (currentIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    trackingMode = (Welvitec.CmdPipe.BOA2.BFMicDevice.BeamTrackingMode)((((__wireBytes[currentIndex]) << 24)
                                                                        | ((__wireBytes[currentIndex + 1]) << 16)
                                                                        | ((__wireBytes[currentIndex + 2]) << 8)
                                                                        | (__wireBytes[currentIndex + 3])));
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
            }
            if (unpackOkay)
            {
                __index += structSize; // success? increment the index
            }
            return unpackOkay;
        }

        /// <summary>
        /// Allocates a buffer of exactly WireByteSize bytes and packs into it from offset zero;
        /// UnpackWireBytes(byte[]) reads the result back.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            Int32 structSize = this.WireByteSize;
            Byte[] __newWireBytes = new Byte[structSize];
            Int32 __index = 0;
            PackWireBytes(__newWireBytes, ref __index, structSize);
            return __newWireBytes;
        }

        /// <summary>
        /// Writes this record at __index and advances the index past it. The caller must leave
        /// WireByteSize bytes free from there, or the array write throws IndexOutOfRangeException.
        /// Containing records call this for their nested records.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size header and then each field in the order UnpackWireBytes reads them. A
        /// change to the field list has to be mirrored in WireByteSize, in the unpack chain and in
        /// the JSON methods.
        /// </summary>
        void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)(__structSize);
            // Booleans are packed as three zero bytes followed by 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(audioOn ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(mute ? 1 : 0);
            // BitConverter gives the float's bytes in host order; writing them from index 3 down
            // to 0 gives big-endian order on a little-endian host.
            byte[] heightBytes = BitConverter.GetBytes(height);
            __destination[__index++] = (Byte)heightBytes[3];
            __destination[__index++] = (Byte)heightBytes[2];
            __destination[__index++] = (Byte)heightBytes[1];
            __destination[__index++] = (Byte)heightBytes[0];
            byte[] levelBytes = BitConverter.GetBytes(level);
            __destination[__index++] = (Byte)levelBytes[3];
            __destination[__index++] = (Byte)levelBytes[2];
            __destination[__index++] = (Byte)levelBytes[1];
            __destination[__index++] = (Byte)levelBytes[0];
            __destination[__index++] = (Byte)((int)pendantLEDState >> 24);
            __destination[__index++] = (Byte)((int)pendantLEDState >> 16);
            __destination[__index++] = (Byte)((int)pendantLEDState >> 8);
            __destination[__index++] = (Byte)((int)pendantLEDState);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(muteButtonOnMicEnabled ? 1 : 0);
            // The count and the segments sit between muteButtonOnMicEnabled and enableButtonLogic,
            // matching the unpack order.
            __PackHelper1(segmentSizes, __destination, ref __index);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(enableButtonLogic ? 1 : 0);
            __destination[__index++] = (Byte)((int)trackingMode >> 24);
            __destination[__index++] = (Byte)((int)trackingMode >> 16);
            __destination[__index++] = (Byte)((int)trackingMode >> 8);
            __destination[__index++] = (Byte)((int)trackingMode);
        }

        #region JSON methods.

        /// <summary>
        /// Enums are written by name rather than by number, and segments become a JSON array of
        /// each segment's own JSON.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                { "audioOn", audioOn },
                { "mute", mute },
                { "height", height },
                { "level", level },
                { "pendantLEDState", pendantLEDState.ToString() },
                { "muteButtonOnMicEnabled", muteButtonOnMicEnabled },
                { "segmentSizes", __ToJsonHelper1(segmentSizes) },
                { "enableButtonLogic", enableButtonLogic },
                { "trackingMode", trackingMode.ToString() }
            };
        }

        /// <summary>
        /// The two enum keys must be present, because ToString is called on their nodes and throws
        /// NullReferenceException when a key is missing. Enum.Parse matches names case-sensitively
        /// here and also accepts numeric strings.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            audioOn = (bool)jvalue["audioOn"];
            mute = (bool)jvalue["mute"];
            height = (float)jvalue["height"];
            level = (float)jvalue["level"];
            pendantLEDState = (Welvitec.CmdPipe.BOA2.BFMicDevice.MicPendantLEDState)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.BFMicDevice.MicPendantLEDState), jvalue["pendantLEDState"].ToString());
            muteButtonOnMicEnabled = (bool)jvalue["muteButtonOnMicEnabled"];
            // Parsed segments replace the current contents of the list.
            segmentSizes.Clear();
            // The node must be a JSON array; any other kind throws InvalidCastException in the
            // helper.
            __FromJsonHelper1(jvalue["segmentSizes"], segmentSizes);
            enableButtonLogic = (bool)jvalue["enableButtonLogic"];
            trackingMode = (Welvitec.CmdPipe.BOA2.BFMicDevice.BeamTrackingMode)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.BFMicDevice.BeamTrackingMode), jvalue["trackingMode"].ToString());
        }



        /// <summary>
        /// Builds a JSON array in list order from each segment's ToJson, so an empty list gives an
        /// empty array.
        /// </summary>
        System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> __member)
        {
            System.Text.Json.Nodes.JsonArray arr = new System.Text.Json.Nodes.JsonArray();
            foreach (var item in __member)
            {
                arr.Add(item.ToJson());
            }
            return arr;
        }

        /// <summary>
        /// Appends one new segment per array element, filled by that segment's FromJson. It does
        /// not clear the list, so the caller clears it first.
        /// </summary>
        void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> __l)
        {
            foreach (var item in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                var __item = new Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType();
                __item.FromJson(item);
                __l.Add((Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType)__item);
            }
        }

        #endregion JSON methods.

        #region Construction (initializer methods).

        private bool audioOn;
        private bool mute;
        private float height;
        private float level;
        /// <summary>
        /// Starts as INVALID_MICPENDANTLEDSTATE, set in the constructor.
        /// </summary>
        private Welvitec.CmdPipe.BOA2.BFMicDevice.MicPendantLEDState pendantLEDState;
        private bool muteButtonOnMicEnabled;
        /// <summary>
        /// Readonly reference: the same list object serves for the life of this instance, and every
        /// reload clears and refills it rather than replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> segmentSizes;
        private bool enableButtonLogic;
        private Welvitec.CmdPipe.BOA2.BFMicDevice.BeamTrackingMode trackingMode;
        #endregion Construction (initializer methods).


        /// <summary>
        /// Starts with false and zero values, an empty segment list, the INVALID_MICPENDANTLEDSTATE
        /// LED state and ALL_BEAMS_TRACKING mode. On a fresh instance these are also the values
        /// left in place when an unpacked record ends before those fields.
        /// </summary>
        public ChannelAttributes()
        {
            audioOn = false;
            mute = false;
            height = 0f;
            level = 0f;
            pendantLEDState = Welvitec.CmdPipe.BOA2.BFMicDevice.MicPendantLEDState.INVALID_MICPENDANTLEDSTATE;
            muteButtonOnMicEnabled = false;
            segmentSizes = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType>();
            enableButtonLogic = false;
            trackingMode = Welvitec.CmdPipe.BOA2.BFMicDevice.BeamTrackingMode.ALL_BEAMS_TRACKING;
        }

        #region Comparison operations.

        /// <summary>
        /// Compares every field in wire order and compares the segment lists element by element. A
        /// null argument gives false, and an argument of another class throws InvalidCastException
        /// at the cast. Floats are compared with !=, so a NaN height or level never equals itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            var __t = (Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelAttributes)__otherObj;

            if (audioOn != __t.audioOn)
                return false;

            if (mute != __t.mute)
                return false;

            if (height != __t.height)
                return false;

            if (level != __t.level)
                return false;

            if (pendantLEDState != __t.pendantLEDState)
                return false;

            if (muteButtonOnMicEnabled != __t.muteButtonOnMicEnabled)
                return false;

            if (!__CompareHelper1(this.segmentSizes, __t.segmentSizes))
                return false;

            if (enableButtonLogic != __t.enableButtonLogic)
                return false;

            if (trackingMode != __t.trackingMode)
                return false;

            return true;
        }

        #region Compare helper routines for the accessor methods.

        /// <summary>
        /// Walks both sequences in step and returns false at the first unequal pair or when one
        /// sequence runs out before the other. Two empty lists are equal.
        /// </summary>
        bool __CompareHelper1(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> __item2)
        {
            using (var enumerator1 = __item1.GetEnumerator())
            using (var enumerator2 = __item2.GetEnumerator())
            {
                while (enumerator1.MoveNext())
                {
                    if (!enumerator2.MoveNext())
                        return false;

                    if (!enumerator1.Current.ValueEquals(enumerator2.Current))
                        return false;
                }

                if (enumerator2.MoveNext())
                    return false;
            }
            return true;
        }


        #endregion Compare helper routines for the accessor methods.


        #endregion Comparison operations.



        #region Marshaling helper routines.

        /// <summary>
        /// Reads a big-endian unsigned count, clears the target list, and then unpacks that many
        /// segments, each bounded by __indexLimit and each advancing __currentIndex. It returns
        /// false when fewer than four bytes remain for the count, when the limit is reached before
        /// all items are read, or when an item fails. The list then holds only the items read so
        /// far. Example: a count of 2 with room for one segment adds one segment and then fails.
        /// </summary>
        bool __UnpackHelper1(Byte[] __wireBytes, ref Int32 __currentIndex, Int32 __indexLimit, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> __sequenceList)
        {
            Boolean __unPackOkay = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 count = (((UInt32)__wireBytes[__currentIndex]) << 24)
                              | (((UInt32)__wireBytes[__currentIndex + 1]) << 16)
                              | (((UInt32)__wireBytes[__currentIndex + 2]) << 8)
                              | ((UInt32)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                __sequenceList.Clear();
                for (UInt32 _index = 0; _index < count; _index++)
                {
                    var __item = new Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType();
                    // Running out of record before count items are read fails the list.
                    if (__currentIndex == __indexLimit)
                    {
                        __unPackOkay = false;
                        break;
                    }
                    else if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __unPackOkay = false;
                        break;
                    }
                    __sequenceList.Add((Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType)__item);
                }
            }
            else
            {
                __unPackOkay = false;
            }

            return (__unPackOkay);
        }

        /// <summary>
        /// Writes the count as a big-endian 32-bit integer, then each segment's own length-prefixed
        /// record in list order.
        /// </summary>
        void __PackHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.BFMicDevice.SegmentType> __member, Byte[] __destination, ref Int32 __index)
        {
            int count = __member.Count;
            __destination[__index++] = (Byte)(count >> 24);
            __destination[__index++] = (Byte)(count >> 16);
            __destination[__index++] = (Byte)(count >> 8);
            __destination[__index++] = (Byte)(count);

            foreach (var item in __member)
                item.PackWireBytes(__destination, ref __index);
        }

        #endregion Marshaling Helper routines.

    }


    /// <summary>
    /// Pairs one ChannelAttributes record with a partition id, a buffer id and an in-use flag. On
    /// the wire, the nested attributes record, with its own size header, comes first after this
    /// record's header.
    /// </summary>
    public sealed class ChannelConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Get-only: the attributes object is created in the constructor and updated in place by
        /// unpacking and JSON loading.
        /// </summary>
        public Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelAttributes ChnlAttrs
        {
            get => chnlAttrs;
        }
        public Int32 PartitionId
        {
            get => partitionId;
            set => partitionId = value;
        }
        public Int32 BufId
        {
            get => bufId;
            set => bufId = value;
        }
        public Boolean InUse
        {
            get => inUse;
            set => inUse = value;
        }
        #region Accessors

        /// <summary>
        /// The nested record's size, plus four bytes each for partitionId, bufId and inUse, plus
        /// this record's four-byte header; with an empty segment list that is 40 + 12 + 4 = 56.
        /// </summary>
        public Int32 WireByteSize
        {
            get
            {
                return (chnlAttrs.WireByteSize +
                                   4 +
                                   4 +
                                   (inUse ? 4 : 4))
                                   + 4;     // <== size (4)
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(ChannelConfiguration);
        }

        public object AsValue()
        {
            return this;
        }


        #endregion Accessors.

        /// <summary>
        /// Reads a configuration that starts at offset zero and is bounded by the array length.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Uses the same windowed scheme as ChannelAttributes: the outer size header bounds the
        /// read, the nested attributes record is read within that window using its own header, and
        /// the remaining fields follow. A record that ends right after its header succeeds without
        /// changing anything.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 currentIndex = __index;
            Int32 structSize = 0;
            bool unpackOkay = (currentIndex + 4 <= __indexLimit);
            if (unpackOkay)
            {
                structSize = ((__wireBytes[currentIndex]) << 24)
                            | ((__wireBytes[currentIndex + 1]) << 16)
                            | ((__wireBytes[currentIndex + 2]) << 8)
                            | (__wireBytes[currentIndex + 3]);
                currentIndex += 4;
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    unpackOkay = false;
                }
                else
                {
                    // Because of this narrowing, the nested attributes record is checked against
                    // this record's end rather than the caller's limit.
                    __indexLimit = __index + structSize;
                    if (currentIndex == __indexLimit)
                    {
                        unpackOkay = true;
                    }
                    else if (!chnlAttrs.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                    {
                        // A malformed attributes record fails the whole configuration, and
                        // attribute fields read before the fault stay changed.
                        unpackOkay = false;
                    }
                    else if (currentIndex + 4 > __indexLimit)
                    {
                        unpackOkay = (currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Signed big-endian 32-bit integer; bytes FF FF FF FF give -1, which
                        // matches how packing writes negative values.
                        partitionId = ((__wireBytes[currentIndex]) << 24)
                                            | ((__wireBytes[currentIndex + 1]) << 16)
                                            | ((__wireBytes[currentIndex + 2]) << 8)
                                            | (__wireBytes[currentIndex + 3]);
                        currentIndex += 4;
                        if (currentIndex + 4 > __indexLimit)
                        {
                            unpackOkay = (currentIndex == __indexLimit);
                        }
                        else
                        {
                            bufId = ((__wireBytes[currentIndex]) << 24)
                                           | ((__wireBytes[currentIndex + 1]) << 16)
                                           | ((__wireBytes[currentIndex + 2]) << 8)
                                           | (__wireBytes[currentIndex + 3]);
                            currentIndex += 4;
                            if (currentIndex + 4 > __indexLimit)
                            {
                                unpackOkay = (currentIndex == __indexLimit);
                            }
                            else
                            {
                                inUse = (__wireBytes[currentIndex] != 0) ||
                                               (__wireBytes[currentIndex + 1] != 0) ||
                                               (__wireBytes[currentIndex + 2] != 0) ||
                                               (__wireBytes[currentIndex + 3] != 0);
                                currentIndex += 4;
                            }
                        }
                    }
                }
            }
            if (unpackOkay)
            {
                __index += structSize; // success? increment the index
            }
            return unpackOkay;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, a count that already includes the nested
        /// attributes record, and packs from offset zero.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            Int32 structSize = this.WireByteSize;
            Byte[] __newWireBytes = new Byte[structSize];
            Int32 __index = 0;
            PackWireBytes(__newWireBytes, ref __index, structSize);
            return __newWireBytes;
        }

        /// <summary>
        /// Used when this configuration is nested in a larger buffer; the caller must leave
        /// WireByteSize bytes free at __index.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the header, lets the attributes record write its own header and fields at the
        /// shared index, then writes the three trailing fields; this order must match
        /// UnpackWireBytes.
        /// </summary>
        void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)(__structSize);
            chnlAttrs.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (Byte)(partitionId >> 24);
            __destination[__index++] = (Byte)(partitionId >> 16);
            __destination[__index++] = (Byte)(partitionId >> 8);
            __destination[__index++] = (Byte)(partitionId);
            __destination[__index++] = (Byte)(bufId >> 24);
            __destination[__index++] = (Byte)(bufId >> 16);
            __destination[__index++] = (Byte)(bufId >> 8);
            __destination[__index++] = (Byte)(bufId);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(inUse ? 1 : 0);
        }

        #region JSON methods.

        /// <summary>
        /// Nests the attributes' JSON object under the chnlAttrs key; the two ids are plain
        /// numbers.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                { "chnlAttrs", chnlAttrs.ToJson() },
                { "partitionId", partitionId },
                { "bufId", bufId },
                { "inUse", inUse }
            };
        }

        /// <summary>
        /// A missing chnlAttrs key passes null to the nested read, which then throws
        /// NullReferenceException on its first key lookup.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The attributes are read into the existing instance.
            chnlAttrs.FromJson(jvalue["chnlAttrs"]);
            partitionId = (Int32)jvalue["partitionId"];
            bufId = (Int32)jvalue["bufId"];
            inUse = (bool)jvalue["inUse"];
        }



        #endregion JSON methods.

        #region Construction (initializer methods).

        private readonly Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelAttributes chnlAttrs;
        private Int32 partitionId;
        private Int32 bufId;
        private Boolean inUse;
        #endregion Construction (initializer methods).


        /// <summary>
        /// Creates the single attributes instance that this configuration keeps for its lifetime;
        /// the ids start at zero and the flag at false.
        /// </summary>
        public ChannelConfiguration()
        {
            chnlAttrs = new Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelAttributes();
            partitionId = 0;
            bufId = 0;
            inUse = false;
        }

        #region Comparison operations.

        /// <summary>
        /// Null gives false, and another class throws InvalidCastException at the cast; otherwise
        /// the nested attributes are compared by value before the three scalar fields.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            var __t = (Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelConfiguration)__otherObj;

            if (!chnlAttrs.ValueEquals(__t.chnlAttrs))
                return false;

            if (partitionId != __t.partitionId)
                return false;

            if (bufId != __t.bufId)
                return false;

            if (inUse != __t.inUse)
                return false;

            return true;
        }

        #endregion Comparison operations.


    }


    /// <summary>
    /// Holds input and output partition and buffer ids plus an in-use flag, packed as five
    /// four-byte fields after the header.
    /// </summary>
    public sealed class ChannelConfiguration_AEC : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public System.Int32 PartitionId_algoInput
        {
            get => partitionId_algoInput;
            set => partitionId_algoInput = value;
        }
        public System.Int32 BufId_algoInput
        {
            get => bufId_algoInput;
            set => bufId_algoInput = value;
        }
        public System.Int32 PartitionId_algoOutput
        {
            get => partitionId_algoOutput;
            set => partitionId_algoOutput = value;
        }
        public System.Int32 BufId_algoOutput
        {
            get => bufId_algoOutput;
            set => bufId_algoOutput = value;
        }
        public System.Boolean InUse
        {
            get => inUse;
            set => inUse = value;
        }

        #region Accessors

        /// <summary>
        /// Five four-byte fields plus the four-byte header make 24 bytes whatever the values, so
        /// SizeIsConstant reports true.
        /// </summary>
        public System.Int32 WireByteSize
        {
            get
            {
                return (4 +
                       4 +
                       4 +
                       4 +
                       (inUse ? 4 : 4))
                       + 4;     // <== size (4)
            }
        }
        public System.Boolean SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(ChannelConfiguration_AEC);
        }

        public object AsValue()
        {
            return this;
        }


        #endregion Accessors.

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the same windowed, length-prefixed layout as the other classes. A header of 24
        /// reads all five fields. A header of 12 reads only the input partition and buffer ids and
        /// succeeds, leaving the rest as they were. A header of 10 fails, because two stray bytes
        /// remain after the first id.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 currentIndex = __index;
            Int32 structSize = 0;
            bool unpackOkay = (currentIndex + 4 <= __indexLimit);
            if (unpackOkay)
            {
                structSize = ((__wireBytes[currentIndex]) << 24)
                            | ((__wireBytes[currentIndex + 1]) << 16)
                            | ((__wireBytes[currentIndex + 2]) << 8)
                            | (__wireBytes[currentIndex + 3]);
                currentIndex += 4;
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    unpackOkay = false;
                }
                else
                {
                    __indexLimit = __index + structSize;
                    if (currentIndex + 4 > __indexLimit)
                    {
                        unpackOkay = (currentIndex == __indexLimit);
                    }
                    else
                    {
                        partitionId_algoInput = ((__wireBytes[currentIndex]) << 24)
                                       | ((__wireBytes[currentIndex + 1]) << 16)
                                       | ((__wireBytes[currentIndex + 2]) << 8)
                                       | (__wireBytes[currentIndex + 3]);
                        currentIndex += 4;
                        if (currentIndex + 4 > __indexLimit)
                        {
                            unpackOkay = (currentIndex == __indexLimit);
                        }
                        else
                        {
                            bufId_algoInput = ((__wireBytes[currentIndex]) << 24)
                                          | ((__wireBytes[currentIndex + 1]) << 16)
                                          | ((__wireBytes[currentIndex + 2]) << 8)
                                          | (__wireBytes[currentIndex + 3]);
                            currentIndex += 4;
                            if (currentIndex + 4 > __indexLimit)
                            {
                                unpackOkay = (currentIndex == __indexLimit);
                            }
                            else
                            {
                                partitionId_algoOutput = ((__wireBytes[currentIndex]) << 24)
                                           | ((__wireBytes[currentIndex + 1]) << 16)
                                           | ((__wireBytes[currentIndex + 2]) << 8)
                                           | (__wireBytes[currentIndex + 3]);
                                currentIndex += 4;
                                if (currentIndex + 4 > __indexLimit)
                                {
                                    unpackOkay = (currentIndex == __indexLimit);
                                }
                                else
                                {
                                    bufId_algoOutput = ((__wireBytes[currentIndex]) << 24)
                                          | ((__wireBytes[currentIndex + 1]) << 16)
                                          | ((__wireBytes[currentIndex + 2]) << 8)
                                          | (__wireBytes[currentIndex + 3]);
                                    currentIndex += 4;
                                    if (currentIndex + 4 > __indexLimit)
                                    {
                                        unpackOkay = (currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // Any nonzero byte among the four marks the flag true.
                                        inUse = (__wireBytes[currentIndex] != 0) ||
                                                       (__wireBytes[currentIndex + 1] != 0) ||
                                                       (__wireBytes[currentIndex + 2] != 0) ||
                                                       (__wireBytes[currentIndex + 3] != 0);
                                        currentIndex += 4;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (unpackOkay)
            {
                __index += structSize; // success? increment the index
            }
            return unpackOkay;
        }

        /// <summary>
        /// Allocates 24 bytes, the constant WireByteSize, and packs from offset zero.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            Int32 structSize = this.WireByteSize;
            Byte[] __newWireBytes = new Byte[structSize];
            Int32 __index = 0;
            PackWireBytes(__newWireBytes, ref __index, structSize);
            return __newWireBytes;
        }

        /// <summary>
        /// Needs 24 free bytes at __index and advances it by 24.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the header, then the four ids in big-endian order, then the flag as three zero
        /// bytes followed by 0 or 1, matching the unpack order.
        /// </summary>
        void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)(__structSize);
            __destination[__index++] = (Byte)(partitionId_algoInput >> 24);
            __destination[__index++] = (Byte)(partitionId_algoInput >> 16);
            __destination[__index++] = (Byte)(partitionId_algoInput >> 8);
            __destination[__index++] = (Byte)(partitionId_algoInput);
            __destination[__index++] = (Byte)(bufId_algoInput >> 24);
            __destination[__index++] = (Byte)(bufId_algoInput >> 16);
            __destination[__index++] = (Byte)(bufId_algoInput >> 8);
            __destination[__index++] = (Byte)(bufId_algoInput);
            __destination[__index++] = (Byte)(partitionId_algoOutput >> 24);
            __destination[__index++] = (Byte)(partitionId_algoOutput >> 16);
            __destination[__index++] = (Byte)(partitionId_algoOutput >> 8);
            __destination[__index++] = (Byte)(partitionId_algoOutput);
            __destination[__index++] = (Byte)(bufId_algoOutput >> 24);
            __destination[__index++] = (Byte)(bufId_algoOutput >> 16);
            __destination[__index++] = (Byte)(bufId_algoOutput >> 8);
            __destination[__index++] = (Byte)(bufId_algoOutput);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(inUse ? 1 : 0);
        }

        #region JSON methods.

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                { "partitionId_algoInput", partitionId_algoInput },
                { "bufId_algoInput", bufId_algoInput },
                { "partitionId_algoOutput", partitionId_algoOutput },
                { "bufId_algoOutput", bufId_algoOutput },
                { "inUse", inUse }
            };
        }

        /// <summary>
        /// Reads the five values back by the same keys that ToJson writes.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            partitionId_algoInput = (System.Int32)jvalue["partitionId_algoInput"];
            bufId_algoInput = (System.Int32)jvalue["bufId_algoInput"];
            partitionId_algoOutput = (System.Int32)jvalue["partitionId_algoOutput"];
            bufId_algoOutput = (System.Int32)jvalue["bufId_algoOutput"];
            inUse = (bool)jvalue["inUse"];
        }



        #endregion JSON methods.

        #region Construction (initializer methods).

        private System.Int32 partitionId_algoInput;
        private System.Int32 bufId_algoInput;
        private System.Int32 partitionId_algoOutput;
        private System.Int32 bufId_algoOutput;
        private System.Boolean inUse;
        #endregion Construction (initializer methods).


        /// <summary>
        /// All ids start at zero and the flag at false; on a fresh instance these values remain for
        /// any fields an unpacked record omits.
        /// </summary>
        public ChannelConfiguration_AEC()
        {
            partitionId_algoInput = 0;
            bufId_algoInput = 0;
            partitionId_algoOutput = 0;
            bufId_algoOutput = 0;
            inUse = false;
        }

        #region Comparison operations.

        /// <summary>
        /// Compares the five fields by value; null gives false, and another class throws
        /// InvalidCastException at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            var __t = (Welvitec.CmdPipe.BOA2.BFMicDevice.ChannelConfiguration_AEC)__otherObj;

            if (partitionId_algoInput != __t.partitionId_algoInput)
                return false;

            if (bufId_algoInput != __t.bufId_algoInput)
                return false;

            if (partitionId_algoOutput != __t.partitionId_algoOutput)
                return false;

            if (bufId_algoOutput != __t.bufId_algoOutput)
                return false;

            if (inUse != __t.inUse)
                return false;

            return true;
        }

        #endregion Comparison operations.


    }

}
