/*
 * Six value classes here each convert a fixed group of fields to and from a big-endian byte layout
 * and a JSON object. Every packed struct starts with a 4-byte big-endian total size that counts
 * the prefix itself, then writes its fields in declaration order, and nested structs are packed
 * inline with their own prefix. Unpacking reads that size, keeps every read inside the window it
 * marks, and advances the caller's index by the declared size only on success, so trailing bytes
 * past the known fields are skipped. The public PackWireBytes overloads all lead to a private one
 * that takes the size to write, and PackWireBytes() sizes its buffer from WireByteSize.
 */
#pragma warning disable 219 // disable unused variable warnings

using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Wraps a nested ChannelAttributes followed by two 32-bit ints and a flag; chnlAttrs is
    /// readonly and is filled in place by UnpackWireBytes and FromJson, so a reference handed out
    /// by ChnlAttrs stays valid across both.
    /// </summary>
    public sealed class ChannelConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ChannelAttributes chnlAttrs;
        private int partitionId;
        private int bufId;
        private bool inUse;

        /// <summary>
        /// chnlAttrs must be created here because the field is readonly and every later unpack or
        /// FromJson writes into this one instance.
        /// </summary>
        public ChannelConfiguration()
        {
            chnlAttrs = new ChannelAttributes();
            partitionId = (int)0;
            bufId = (int)0;
            inUse = (bool)(bool)false;
        }

        /// <summary>
        /// Returns the owned instance itself, so changes made through it are packed, serialized and
        /// compared as part of this object.
        /// </summary>
        public ChannelAttributes ChnlAttrs => chnlAttrs;

        public int PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        public int BufId
        {
            get { return bufId; }
            set { bufId = value; }
        }

        public bool InUse
        {
            get { return inUse; }
            set { inUse = value; }
        }

        /// <summary>
        /// 40 is the 4-byte prefix plus 12 bytes for partitionId, bufId and inUse, which leaves 24
        /// for chnlAttrs; PackWireBytes() allocates exactly this many bytes, so the nested struct
        /// must pack into that space or the write throws IndexOutOfRangeException.
        /// </summary>
        public int WireByteSize => 40;
        public bool SizeIsConstant => true;

        public Type ValueType() { return typeof(ChannelConfiguration); }
        public Object AsValue() { return this; }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the window; a null array throws
        /// NullReferenceException when Length is read, before any check runs.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without reading at or past __indexLimit, and
        /// returns false when the prefix is missing, the declared size is 4 or less, or the size
        /// runs past the limit. On success __index moves by the declared size, not by the bytes
        /// consumed; on failure __index is left unchanged, but any field decoded before the failure
        /// keeps its new value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
            int __structSize = 0;
            bool ok = localIndex + 4 <= __indexLimit;
            if (ok)
            {
                // Big-endian: bytes 00 00 00 28 give 40. A set top bit makes the int negative,
                // which the <= 4 test below rejects.
                __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                localIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                    ok = false;
            }
            if (ok)
            {
                // From here the window shrinks to this struct's own declared bytes, so the nested
                // unpack cannot read into whatever follows this struct in the buffer.
                __indexLimit = __index + __structSize;
                if (localIndex == __indexLimit)
                    ok = true;
                else if (!chnlAttrs.UnpackWireBytes(__wireBytes, ref localIndex, __indexLimit))
                    ok = false;
                else if (localIndex + 4 > __indexLimit)
                    ok = (localIndex == __indexLimit);
                else
                {
                    // Each field is guarded by a check: when fewer than 4 bytes remain, ending
                    // exactly on the window edge counts as success with the remaining fields left
                    // at their current values, while 1 to 3 stray bytes fail. A window that ends
                    // right after partitionId therefore leaves bufId and inUse untouched.
                    partitionId = (int)((__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3]);
                    localIndex += 4;

                    if (localIndex + 4 > __indexLimit)
                        ok = (localIndex == __indexLimit);
                    else
                    {
                        bufId = (int)((__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3]);
                        localIndex += 4;

                        if (localIndex + 4 > __indexLimit)
                            ok = (localIndex == __indexLimit);
                        else
                        {
                            // Any nonzero byte among the four reads as true, whereas packing
                            // writes only 00 00 00 01 or all zeros.
                            inUse = (__wireBytes[localIndex] != 0 || __wireBytes[localIndex + 1] != 0 || __wireBytes[localIndex + 2] != 0 || __wireBytes[localIndex + 3] != 0);
                            localIndex += 4;
                        }
                    }
                }
            }
            if (ok)
                __index += __structSize;
            return ok;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0, so the array length and
        /// the size prefix come from the same value.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __destinationIndex = 0;
            PackWireBytes(__packedBytes, ref __destinationIndex, __structSize);
            return __packedBytes;
        }

        /// <summary>
        /// Writes at __index and advances it by the bytes written; the caller must supply room,
        /// since no bounds are checked and a short array throws IndexOutOfRangeException partway
        /// through, with the earlier bytes already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the given size as the prefix rather than counting what follows, so the prefix is
        /// right only while the size argument matches the bytes actually written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            // The nested struct writes its own size prefix and advances __index itself.
            chnlAttrs.PackWireBytes(__destination, ref __index);

            __destination[__index++] = (byte)((partitionId >> 24) & 0xFF);
            __destination[__index++] = (byte)((partitionId >> 16) & 0xFF);
            __destination[__index++] = (byte)((partitionId >> 8) & 0xFF);
            __destination[__index++] = (byte)(partitionId & 0xFF);

            __destination[__index++] = (byte)((bufId >> 24) & 0xFF);
            __destination[__index++] = (byte)((bufId >> 16) & 0xFF);
            __destination[__index++] = (byte)((bufId >> 8) & 0xFF);
            __destination[__index++] = (byte)(bufId & 0xFF);

            // The flag fills a full 4-byte slot with its value in the last byte, which matches the
            // 4-byte step the unpacker takes.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(inUse == false ? 0 : 1);

        }

        /// <summary>
        /// chnlAttrs appears as its own JSON object under "chnlAttrs", which mirrors the nesting on
        /// the wire.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"chnlAttrs", chnlAttrs.ToJson()},
                    {"partitionId", partitionId},
                    {"bufId", bufId},
                    {"inUse", inUse},
                };
        }

        /// <summary>
        /// Every key must be present with a convertible value, because the explicit casts supply no
        /// defaults; chnlAttrs is updated in place rather than replaced.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            chnlAttrs.FromJson(jvalue["chnlAttrs"]);
            partitionId = (int)jvalue["partitionId"];
            bufId = (int)jvalue["bufId"];
            inUse = (bool)jvalue["inUse"];
        }

        /// <summary>
        /// Compares field by field, the nested struct included. An argument of a different
        /// marshaling class throws InvalidCastException from the cast instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            ChannelConfiguration __o = (ChannelConfiguration)__otherObj;
            if (!chnlAttrs.ValueEquals(__o.chnlAttrs))
                return false;
            if (partitionId != __o.partitionId)
                return false;
            if (bufId != __o.bufId)
                return false;
            if (inUse != __o.inUse)
                return false;
            return true;
        }

    }
}

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Holds three floats, each packed as a 4-byte IEEE 754 single after the size prefix: 4 + 3 × 4
    /// = 16 bytes.
    /// </summary>
    public sealed class ChannelLevelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private float minLevel;
        private float maxLevel;

        public ChannelLevelAttributes()
        {
            level = (float)(float)0.0;
            minLevel = (float)(float)0.0;
            maxLevel = (float)(float)0.0;
        }

        public float Level
        {
            get { return level; }
            set { level = value; }
        }

        public float MinLevel
        {
            get { return minLevel; }
            set { minLevel = value; }
        }

        public float MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        public int WireByteSize => 16;
        public bool SizeIsConstant => true;

        public Type ValueType() { return typeof(ChannelLevelAttributes); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// A declared size of 12 decodes level and minLevel and leaves maxLevel unchanged. A size
        /// of 14 fails on the 2 stray bytes, and __index stays put even though level and minLevel
        /// were already overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
            int __structSize = 0;
            bool ok = localIndex + 4 <= __indexLimit;
            if (ok)
            {
                __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                localIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                    ok = false;
            }
            if (ok)
            {
                __indexLimit = __index + __structSize;
                if (localIndex + 4 > __indexLimit)
                    ok = (localIndex == __indexLimit);
                else
                {
                    // The four wire bytes are copied in reverse before BitConverter.ToSingle,
                    // which reads in host byte order, so on a little-endian host the big-endian
                    // wire value becomes the matching float.
                    Byte[] dblBytes1 = new Byte[4];
                    dblBytes1[0] = __wireBytes[localIndex + 3];
                    dblBytes1[1] = __wireBytes[localIndex + 2];
                    dblBytes1[2] = __wireBytes[localIndex + 1];
                    dblBytes1[3] = __wireBytes[localIndex + 0];
                    level = BitConverter.ToSingle(dblBytes1, 0);
                    localIndex += 4;

                    if (localIndex + 4 > __indexLimit)
                        ok = (localIndex == __indexLimit);
                    else
                    {
                        Byte[] dblBytes2 = new Byte[4];
                        dblBytes2[0] = __wireBytes[localIndex + 3];
                        dblBytes2[1] = __wireBytes[localIndex + 2];
                        dblBytes2[2] = __wireBytes[localIndex + 1];
                        dblBytes2[3] = __wireBytes[localIndex + 0];
                        minLevel = BitConverter.ToSingle(dblBytes2, 0);
                        localIndex += 4;

                        if (localIndex + 4 > __indexLimit)
                            ok = (localIndex == __indexLimit);
                        else
                        {
                            Byte[] dblBytes3 = new Byte[4];
                            dblBytes3[0] = __wireBytes[localIndex + 3];
                            dblBytes3[1] = __wireBytes[localIndex + 2];
                            dblBytes3[2] = __wireBytes[localIndex + 1];
                            dblBytes3[3] = __wireBytes[localIndex + 0];
                            maxLevel = BitConverter.ToSingle(dblBytes3, 0);
                            localIndex += 4;
                        }
                    }
                }
            }
            if (ok)
                __index += __structSize;
            return ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __destinationIndex = 0;
            PackWireBytes(__packedBytes, ref __destinationIndex, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            {
                // GetBytes returns host-order bytes, and writing them last to first puts the most
                // significant byte first on a little-endian host; for 1.0f the output is 3F 80 00
                // 00.
                Byte[] dblBytes1 = BitConverter.GetBytes((float)level);
                __destination[__index++] = dblBytes1[3];
                __destination[__index++] = dblBytes1[2];
                __destination[__index++] = dblBytes1[1];
                __destination[__index++] = dblBytes1[0];
            }

            {
                Byte[] dblBytes2 = BitConverter.GetBytes((float)minLevel);
                __destination[__index++] = dblBytes2[3];
                __destination[__index++] = dblBytes2[2];
                __destination[__index++] = dblBytes2[1];
                __destination[__index++] = dblBytes2[0];
            }

            {
                Byte[] dblBytes3 = BitConverter.GetBytes((float)maxLevel);
                __destination[__index++] = dblBytes3[3];
                __destination[__index++] = dblBytes3[2];
                __destination[__index++] = dblBytes3[1];
                __destination[__index++] = dblBytes3[0];
            }

        }

        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"level", (float)level},
                    {"minLevel", (float)minLevel},
                    {"maxLevel", (float)maxLevel},
                };
        }

        /// <summary>
        /// Each key goes through JsonNode's explicit float conversion, so all three keys are
        /// needed.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            level = (float)jvalue["level"];
            minLevel = (float)jvalue["minLevel"];
            maxLevel = (float)jvalue["maxLevel"];
        }

        /// <summary>
        /// Uses float !=, so a NaN field never equals itself and this returns false even when an
        /// object is compared with itself, while 0.0f and -0.0f compare equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            ChannelLevelAttributes __o = (ChannelLevelAttributes)__otherObj;
            if (level != __o.level)
                return false;
            if (minLevel != __o.minLevel)
                return false;
            if (maxLevel != __o.maxLevel)
                return false;
            return true;
        }

    }
}

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Carries a single flag in a 4-byte slot, so the packed form is the 4-byte prefix plus 4
    /// bytes, 8 in all.
    /// </summary>
    public sealed class InputMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool peak;

        public InputMeters()
        {
            peak = (bool)(bool)false;
        }

        public bool Peak
        {
            get { return peak; }
            set { peak = value; }
        }

        public int WireByteSize => 8;
        public bool SizeIsConstant => true;

        public Type ValueType() { return typeof(InputMeters); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Sizes of 4 or less are rejected outright, and sizes 5 to 7 fail on the stray bytes after
        /// the prefix, so only a declared size of 8 or more decodes peak; at 8 the whole window is
        /// consumed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
            int __structSize = 0;
            bool ok = localIndex + 4 <= __indexLimit;
            if (ok)
            {
                __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                localIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                    ok = false;
            }
            if (ok)
            {
                __indexLimit = __index + __structSize;
                if (localIndex + 4 > __indexLimit)
                    ok = (localIndex == __indexLimit);
                else
                {
                    peak = (__wireBytes[localIndex] != 0 || __wireBytes[localIndex + 1] != 0 || __wireBytes[localIndex + 2] != 0 || __wireBytes[localIndex + 3] != 0);
                    localIndex += 4;
                }
            }
            if (ok)
                __index += __structSize;
            return ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __destinationIndex = 0;
            PackWireBytes(__packedBytes, ref __destinationIndex, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // The flag's value goes in the last byte of its slot, and the unpacker accepts a
            // nonzero value in any of the four.
            __destination[__index++] = (byte)(peak == false ? 0 : 1);

        }

        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"peak", peak},
                };
        }

        public void FromJson(JsonNode jvalue)
        {
            peak = (bool)jvalue["peak"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            InputMeters __o = (InputMeters)__otherObj;
            if (peak != __o.peak)
                return false;
            return true;
        }

    }
}

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Pairs two unsigned 32-bit values with a nested InputMeters: the 4-byte prefix, slot,
    /// channel, then the nested struct's own 8 bytes, 20 in all.
    /// </summary>
    public sealed class SlotChannelMetersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint slot;
        private uint channel;
        /// <summary>
        /// The nested meters object is readonly and created by the constructor, and unpacking and
        /// FromJson update it in place.
        /// </summary>
        private readonly InputMeters _value;

        public SlotChannelMetersType()
        {
            slot = (uint)0;
            channel = (uint)0;
            _value = new InputMeters();
        }

        public uint Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        public uint Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public InputMeters Value => _value;

        public int WireByteSize => 20;
        public bool SizeIsConstant => true;

        public Type ValueType() { return typeof(SlotChannelMetersType); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// A declared size of 12 ends right after channel and succeeds with _value unchanged;
        /// anything past 12 goes to InputMeters, whose own size prefix must fit inside this window.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
            int __structSize = 0;
            bool ok = localIndex + 4 <= __indexLimit;
            if (ok)
            {
                __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                localIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                    ok = false;
            }
            if (ok)
            {
                __indexLimit = __index + __structSize;
                if (localIndex + 4 > __indexLimit)
                    ok = (localIndex == __indexLimit);
                else
                {
                    // The shifted bytes form an int, and the cast to uint keeps all 32 bits, so FF
                    // FF FF FF reads as 4294967295.
                    slot = (uint)((__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3]);
                    localIndex += 4;

                    if (localIndex + 4 > __indexLimit)
                        ok = (localIndex == __indexLimit);
                    else
                    {
                        channel = (uint)((__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3]);
                        localIndex += 4;

                        // If the nested unpack fails, this struct fails and __index stays put,
                        // although slot and channel have already been overwritten.
                        if (localIndex == __indexLimit)
                            ok = true;
                        else if (!_value.UnpackWireBytes(__wireBytes, ref localIndex, __indexLimit))
                            ok = false;
                    }
                }
            }
            if (ok)
                __index += __structSize;
            return ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __destinationIndex = 0;
            PackWireBytes(__packedBytes, ref __destinationIndex, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            __destination[__index++] = (byte)((slot >> 24) & 0xFF);
            __destination[__index++] = (byte)((slot >> 16) & 0xFF);
            __destination[__index++] = (byte)((slot >> 8) & 0xFF);
            __destination[__index++] = (byte)(slot & 0xFF);

            __destination[__index++] = (byte)((channel >> 24) & 0xFF);
            __destination[__index++] = (byte)((channel >> 16) & 0xFF);
            __destination[__index++] = (byte)((channel >> 8) & 0xFF);
            __destination[__index++] = (byte)(channel & 0xFF);

            // InputMeters writes its own prefix and advances __index by its 8 bytes.
            _value.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// The nested meters appear under the key "_value", the same name FromJson reads back.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"slot", slot},
                    {"channel", channel},
                    {"_value", _value.ToJson()},
                };
        }

        public void FromJson(JsonNode jvalue)
        {
            slot = (uint)jvalue["slot"];
            channel = (uint)jvalue["channel"];
            _value.FromJson(jvalue["_value"]);
        }

        /// <summary>
        /// The nested comparison goes through InputMeters.ValueEquals, which casts the same way and
        /// throws on a mismatched type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            SlotChannelMetersType __o = (SlotChannelMetersType)__otherObj;
            if (slot != __o.slot)
                return false;
            if (channel != __o.channel)
                return false;
            if (!_value.ValueEquals(__o._value))
                return false;
            return true;
        }

    }
}

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Holds one string whose packed size depends on its UTF-8 length, so SizeIsConstant is false
    /// and the size is recomputed from the current text.
    /// </summary>
    public sealed class UsbDeviceConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string usbDeviceName;

        public UsbDeviceConfiguration()
        {
            // Starting from an empty string instead of null lets WireByteSize and packing work on
            // a new instance.
            usbDeviceName = (string)string.Empty;
        }

        public string UsbDeviceName
        {
            get { return usbDeviceName; }
            set { usbDeviceName = value; }
        }

        /// <summary>
        /// Prefix 4, length field 4, the UTF-8 bytes and a zero terminator: "ab" gives 4 + (2 + 1 +
        /// 4) = 11, and an empty string gives 9. A null UsbDeviceName makes this throw, because
        /// Encoding.GetBytes rejects a null string.
        /// </summary>
        public int WireByteSize => 4 + (Encoding.UTF8.GetBytes(usbDeviceName).Length + 1 + 4);
        public bool SizeIsConstant => false;

        public Type ValueType() { return typeof(UsbDeviceConfiguration); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The string is stored as a 4-byte length that counts a trailing terminator byte, followed
        /// by that many bytes; this is the only field, so a window that ends right after the prefix
        /// fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
            int __structSize = 0;
            bool ok = localIndex + 4 <= __indexLimit;
            if (ok)
            {
                __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                localIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                    ok = false;
            }
            if (ok)
            {
                __indexLimit = __index + __structSize;
                if (localIndex + 4 > __indexLimit)
                    ok = (localIndex == __indexLimit);
                else
                {
                    // Read as uint, so a set top bit gives a large positive count instead of a
                    // negative one.
                    uint wireStringLength = (uint)((__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3]);
                    localIndex += 4;

                    // Widening to long keeps localIndex plus a length near 4294967295 from
                    // wrapping, so an oversize length fails here instead of passing the check.
                    if (localIndex + (long)wireStringLength > __indexLimit)
                        ok = false;
                    else
                    {
                        // The last counted byte is treated as the terminator and skipped without
                        // being checked; lengths 0 and 1 both give an empty string, and a length
                        // of 0 advances no bytes.
                        if (wireStringLength > 1)
                            usbDeviceName = Encoding.UTF8.GetString(__wireBytes, localIndex, (int)(wireStringLength - 1));
                        else
                            usbDeviceName = string.Empty;
                        localIndex += (int)wireStringLength;
                    }
                }
            }
            if (ok)
                __index += __structSize;
            return ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __destinationIndex = 0;
            PackWireBytes(__packedBytes, ref __destinationIndex, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Re-encodes the string separately from the size argument, so the prefix is correct only
        /// while __structSize equals WireByteSize for the same text.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            {
                Byte[] stringBytes = Encoding.UTF8.GetBytes(usbDeviceName);
                int totalLength = stringBytes.Length + 1;
                __destination[__index++] = (byte)((totalLength >> 24) & 0xFF);
                __destination[__index++] = (byte)((totalLength >> 16) & 0xFF);
                __destination[__index++] = (byte)((totalLength >> 8) & 0xFF);
                __destination[__index++] = (byte)(totalLength & 0xFF);
                System.Array.Copy(stringBytes, 0, __destination, __index, stringBytes.Length);
                __index += stringBytes.Length;
                // The terminator is counted in totalLength and in WireByteSize, and the unpacker
                // drops it by decoding length minus one bytes.
                __destination[__index++] = 0x00;
            }
        }

        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"usbDeviceName", usbDeviceName},
                };
        }

        /// <summary>
        /// The value is taken as given, with no length or content check before it is next packed.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            usbDeviceName = (string)jvalue["usbDeviceName"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            UsbDeviceConfiguration __o = (UsbDeviceConfiguration)__otherObj;
            // Uses the string == operator, so the comparison is ordinal and two null names count
            // as equal.
            if (usbDeviceName != __o.usbDeviceName)
                return false;
            return true;
        }

    }
}

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Packs four flags, each in its own 4-byte slot after the prefix: 4 + 4 × 4 = 20 bytes.
    /// </summary>
    public sealed class UsbDeviceStateType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool connected;
        private bool streaming;
        private bool telephonyMicMute;
        private bool telephonyOffHook;

        public UsbDeviceStateType()
        {
            connected = (bool)(bool)false;
            streaming = (bool)(bool)false;
            telephonyMicMute = (bool)(bool)false;
            telephonyOffHook = (bool)(bool)false;
        }

        public bool Connected
        {
            get { return connected; }
            set { connected = value; }
        }

        public bool Streaming
        {
            get { return streaming; }
            set { streaming = value; }
        }

        public bool TelephonyMicMute
        {
            get { return telephonyMicMute; }
            set { telephonyMicMute = value; }
        }

        public bool TelephonyOffHook
        {
            get { return telephonyOffHook; }
            set { telephonyOffHook = value; }
        }

        public int WireByteSize => 20;
        public bool SizeIsConstant => true;

        public Type ValueType() { return typeof(UsbDeviceStateType); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// A declared size of 12 decodes connected and streaming and succeeds, leaving
        /// telephonyMicMute and telephonyOffHook at whatever they held before.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
            int __structSize = 0;
            bool ok = localIndex + 4 <= __indexLimit;
            if (ok)
            {
                __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                localIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                    ok = false;
            }
            if (ok)
            {
                __indexLimit = __index + __structSize;
                if (localIndex + 4 > __indexLimit)
                    ok = (localIndex == __indexLimit);
                else
                {
                    connected = (__wireBytes[localIndex] != 0 || __wireBytes[localIndex + 1] != 0 || __wireBytes[localIndex + 2] != 0 || __wireBytes[localIndex + 3] != 0);
                    localIndex += 4;

                    if (localIndex + 4 > __indexLimit)
                        ok = (localIndex == __indexLimit);
                    else
                    {
                        streaming = (__wireBytes[localIndex] != 0 || __wireBytes[localIndex + 1] != 0 || __wireBytes[localIndex + 2] != 0 || __wireBytes[localIndex + 3] != 0);
                        localIndex += 4;

                        if (localIndex + 4 > __indexLimit)
                            ok = (localIndex == __indexLimit);
                        else
                        {
                            telephonyMicMute = (__wireBytes[localIndex] != 0 || __wireBytes[localIndex + 1] != 0 || __wireBytes[localIndex + 2] != 0 || __wireBytes[localIndex + 3] != 0);
                            localIndex += 4;

                            if (localIndex + 4 > __indexLimit)
                                ok = (localIndex == __indexLimit);
                            else
                            {
                                telephonyOffHook = (__wireBytes[localIndex] != 0 || __wireBytes[localIndex + 1] != 0 || __wireBytes[localIndex + 2] != 0 || __wireBytes[localIndex + 3] != 0);
                                localIndex += 4;
                            }
                        }
                    }
                }
            }
            if (ok)
                __index += __structSize;
            return ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __destinationIndex = 0;
            PackWireBytes(__packedBytes, ref __destinationIndex, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the flags in declaration order, the same order the unpacker reads them, so
        /// reordering only one side swaps their meaning on the wire.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(connected == false ? 0 : 1);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(streaming == false ? 0 : 1);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(telephonyMicMute == false ? 0 : 1);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(telephonyOffHook == false ? 0 : 1);

        }

        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"connected", connected},
                    {"streaming", streaming},
                    {"telephonyMicMute", telephonyMicMute},
                    {"telephonyOffHook", telephonyOffHook},
                };
        }

        /// <summary>
        /// All four keys must be present as JSON booleans, because the explicit casts supply no
        /// defaults.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            connected = (bool)jvalue["connected"];
            streaming = (bool)jvalue["streaming"];
            telephonyMicMute = (bool)jvalue["telephonyMicMute"];
            telephonyOffHook = (bool)jvalue["telephonyOffHook"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            UsbDeviceStateType __o = (UsbDeviceStateType)__otherObj;
            if (connected != __o.connected)
                return false;
            if (streaming != __o.streaming)
                return false;
            if (telephonyMicMute != __o.telephonyMicMute)
                return false;
            if (telephonyOffHook != __o.telephonyOffHook)
                return false;
            return true;
        }

    }
}
