namespace Welvitec.CmdPipe.BOA2.AVBOutputInterface
{
    using System;
    using System.Text.Json.Nodes;
    using Welvitec.CmdPipe.BOA2.ClassCode;

    /// <summary>
    /// Per-channel level, mute, invert and level limits. Packed size is always 24 bytes: a 4-byte
    /// length prefix and five 4-byte fields.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // CTOR
        //
        public PerChannelAttrs()
        {
            level = 0.0f;
            mute = false;
            invert = false;
            minLevel = 0.0f;
            maxLevel = 0.0f;
        }

        // Data members
        //
        private float level;
        private bool mute;
        private bool invert;
        private float minLevel;
        private float maxLevel;

        // Properties
        //
        public float Level
        {
            get { return level; }
            set { level = value; }
        }

        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
        }

        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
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

        // IBAWireStructMarshalingClass members
        //
        public int WireByteSize
        {
            get
            {
                return
                    4 +                       // Struct (msg) Length
                    4 +                       // level
                    4 +                       // mute
                    4 +                       // invert
                    4 +                       // minLevel
                    4;                        // maxLevel
            }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            // This is only conformance tested types.
            //
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Reads the fields in order; any trailing field the declared size leaves out keeps its
        /// current value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int wireByteSize = 0;
            bool __unpacked = false;

            // Remember the start, so that we can skip to the end.
            //
            int __start = __index;

            try
            {
                if (__index + 4 > __indexLimit)
                {
                    return false;
                }

                wireByteSize = (int)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                __index += 4;

                if (wireByteSize <= 4 || __start + wireByteSize > __indexLimit)
                {
                    return false;
                }

                // Check the new limit...does it go beyond the old limit? probably should be no.
                //
                int __newIndexLimit = __start + wireByteSize;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // Since the serializer packs high order first, but BitConverter assumes little endian, we need to
                // reverse the order before handing things off to BitConverter
                //
                byte[] __floatHelper1 = new byte[] {__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                // Example: wire bytes 3F 80 00 00 are reversed to 00 00 80 3F and decode to 1.0f.
                // This assumes a little-endian host, as BitConverter follows host order.
                float __floatResult1 = BitConverter.ToSingle(__floatHelper1, 0);
                level = __floatResult1;
                __index += 4;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // Any nonzero byte in the 4-byte field counts as true, while packing writes only 0
                // or 1 in the last byte.
                mute = __wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0;
                __index += 4;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                invert = __wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0;
                __index += 4;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // Since the serializer packs high order first, but BitConverter assumes little endian, we need to
                // reverse the order before handing things off to BitConverter
                //
                byte[] __floatHelper2 = new byte[] {__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                float __floatResult2 = BitConverter.ToSingle(__floatHelper2, 0);
                minLevel = __floatResult2;
                __index += 4;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // Since the serializer packs high order first, but BitConverter assumes little endian, we need to
                // reverse the order before handing things off to BitConverter
                //
                byte[] __floatHelper3 = new byte[] {__wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                float __floatResult3 = BitConverter.ToSingle(__floatHelper3, 0);
                maxLevel = __floatResult3;
                __index += 4;

                return __unpacked = true;
            }
            finally
            {
                // On success, set the index to the end of the struct. That ensures that even if we fail to unpack items that come after this item,
                // we won't get confused when we try to unpack the next item. On failure, leave the index where it was.
                //
                __index = __unpacked ? (int)(__start + wireByteSize) : __start;
            }
        }

        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            byte[] __wireBytes = new byte[wireByteSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, wireByteSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct's size itself.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xff);

            // GetBytes follows host byte order; reversing it gives big-endian output only on a
            // little-endian host.
            byte[] floatHelper4 = BitConverter.GetBytes(level);

            // Since the serializer packs high order first, but BitConverter assumes little endian, we need to
            // reverse the order before handing things off to BitConverter
            //
            (__destination)[__index++] = floatHelper4[3];
            (__destination)[__index++] = floatHelper4[2];
            (__destination)[__index++] = floatHelper4[1];
            (__destination)[__index++] = floatHelper4[0];

            (__destination)[__index++] = 0;
            (__destination)[__index++] = 0;
            (__destination)[__index++] = 0;
            (__destination)[__index++] = (byte)(mute ? 1 : 0);

            (__destination)[__index++] = 0;
            (__destination)[__index++] = 0;
            (__destination)[__index++] = 0;
            (__destination)[__index++] = (byte)(invert ? 1 : 0);

            byte[] floatHelper5 = BitConverter.GetBytes(minLevel);

            // Since the serializer packs high order first, but BitConverter assumes little endian, we need to
            // reverse the order before handing things off to BitConverter
            //
            (__destination)[__index++] = floatHelper5[3];
            (__destination)[__index++] = floatHelper5[2];
            (__destination)[__index++] = floatHelper5[1];
            (__destination)[__index++] = floatHelper5[0];

            byte[] floatHelper6 = BitConverter.GetBytes(maxLevel);

            // Since the serializer packs high order first, but BitConverter assumes little endian, we need to
            // reverse the order before handing things off to BitConverter
            //
            (__destination)[__index++] = floatHelper6[3];
            (__destination)[__index++] = floatHelper6[2];
            (__destination)[__index++] = floatHelper6[1];
            (__destination)[__index++] = floatHelper6[0];

            return;
        }

        // IBAJsonClass members
        //
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "level", level }
                , { "mute", mute }
                , { "invert", invert }
                , { "minLevel", minLevel }
                , { "maxLevel", maxLevel }
            };
        }

        public void FromJson(JsonNode jvalue)
        {

            // Each key must be present and convertible; a missing or null value throws.
            level = (float)(float)jvalue["level"];

            mute = (bool)jvalue["mute"];

            invert = (bool)jvalue["invert"];

            minLevel = (float)(float)jvalue["minLevel"];

            maxLevel = (float)(float)jvalue["maxLevel"];
        }

        // IBAObjectClass members
        //
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }

            PerChannelAttrs __other = (PerChannelAttrs)__otherObj;

            // Float comparison uses ==, so NaN never equals NaN and a struct holding NaN is not
            // equal to itself.
            if (level != __other.level) { return false; }
            if (mute != __other.mute) { return false; }
            if (invert != __other.invert) { return false; }
            if (minLevel != __other.minLevel) { return false; }
            if (maxLevel != __other.maxLevel) { return false; }

            return true;
        }
    }
}
