using System;
using System.Text.Json.Nodes;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    public sealed class PerAuxPortAttrs
    :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
    {
        private float gain;
        private bool phantomPower;
        private float level;
        private float minLevel;
        private float maxLevel;
        private bool mute;
        private bool invert;

        public PerAuxPortAttrs()
        {
            gain = 0.0f;
            phantomPower = false;
            level = 0.0f;
            minLevel = 0.0f;
            maxLevel = 0.0f;
            mute = false;
            invert = false;
        }

        public float Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        public bool PhantomPower
        {
            get { return phantomPower; }
            set { phantomPower = value; }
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

        // ------ IBAWireStructMarshalingClass ------ //

        public int WireByteSize
        {
            get { return 32; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(PerAuxPortAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            bool unpackOk = (index + 4) <= __indexLimit;
            if (unpackOk)
            {
                structSize = __wireBytes[index++] << 24
                    | __wireBytes[index++] << 16
                    | __wireBytes[index++] << 8
                    | __wireBytes[index++];
                if (structSize > 4
                    && (__index + structSize) <= __indexLimit)
                {
                    __indexLimit = __index + structSize;

                    #region unpack gain

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    gain = BitConverter.ToSingle(new []
                    {
                        __wireBytes[index + 3],
                        __wireBytes[index + 2],
                        __wireBytes[index + 1],
                        __wireBytes[index + 0]
                    });
                    index += 4;

                    #endregion

                    #region unpack phantomPower

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    phantomPower = __wireBytes[index + 0] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                    index += 4;

                    #endregion

                    #region unpack level

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    level = BitConverter.ToSingle(new []
                    {
                        __wireBytes[index + 3],
                        __wireBytes[index + 2],
                        __wireBytes[index + 1],
                        __wireBytes[index + 0]
                    });
                    index += 4;

                    #endregion

                    #region unpack minLevel

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    minLevel = BitConverter.ToSingle(new []
                    {
                        __wireBytes[index + 3],
                        __wireBytes[index + 2],
                        __wireBytes[index + 1],
                        __wireBytes[index + 0]
                    });
                    index += 4;

                    #endregion

                    #region unpack maxLevel

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    maxLevel = BitConverter.ToSingle(new []
                    {
                        __wireBytes[index + 3],
                        __wireBytes[index + 2],
                        __wireBytes[index + 1],
                        __wireBytes[index + 0]
                    });
                    index += 4;

                    #endregion

                    #region unpack mute

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    mute = __wireBytes[index + 0] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                    index += 4;

                    #endregion

                    #region unpack invert

                    if ((index + 4) > __indexLimit)
                    {
                        unpackOk = (index == __indexLimit);
                        goto unpackDone;
                    }
                    invert = __wireBytes[index + 0] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                    index += 4;

                    #endregion
                }
                else
                {
                    unpackOk = false;
                }
            }
        unpackDone:
            if (unpackOk)
            {
                __index += structSize;
            }
            return unpackOk;
        }

        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __destination = new byte[structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            #region pack gain

            {
                byte[] __bytes = BitConverter.GetBytes((float)(gain));
                __destination[__index++] = __bytes[3];
                __destination[__index++] = __bytes[2];
                __destination[__index++] = __bytes[1];
                __destination[__index++] = __bytes[0];
            }

            #endregion

            #region pack phantomPower

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(phantomPower ? 1 : 0);

            #endregion

            #region pack level

            {
                byte[] __bytes = BitConverter.GetBytes((float)(level));
                __destination[__index++] = __bytes[3];
                __destination[__index++] = __bytes[2];
                __destination[__index++] = __bytes[1];
                __destination[__index++] = __bytes[0];
            }

            #endregion

            #region pack minLevel

            {
                byte[] __bytes = BitConverter.GetBytes((float)(minLevel));
                __destination[__index++] = __bytes[3];
                __destination[__index++] = __bytes[2];
                __destination[__index++] = __bytes[1];
                __destination[__index++] = __bytes[0];
            }

            #endregion

            #region pack maxLevel

            {
                byte[] __bytes = BitConverter.GetBytes((float)(maxLevel));
                __destination[__index++] = __bytes[3];
                __destination[__index++] = __bytes[2];
                __destination[__index++] = __bytes[1];
                __destination[__index++] = __bytes[0];
            }

            #endregion

            #region pack mute

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute ? 1 : 0);

            #endregion

            #region pack invert

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(invert ? 1 : 0);

            #endregion
        }

        // ------ IBAJsonClass ------ //

        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"gain", (JsonNode)(gain) },
                {"phantomPower", (JsonNode)(phantomPower) },
                {"level", (JsonNode)(level) },
                {"minLevel", (JsonNode)(minLevel) },
                {"maxLevel", (JsonNode)(maxLevel) },
                {"mute", (JsonNode)(mute) },
                {"invert", (JsonNode)(invert) }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            gain = (float)jvalue["gain"];
            phantomPower = (bool)jvalue["phantomPower"];
            level = (float)jvalue["level"];
            minLevel = (float)jvalue["minLevel"];
            maxLevel = (float)jvalue["maxLevel"];
            mute = (bool)jvalue["mute"];
            invert = (bool)jvalue["invert"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __that = (PerAuxPortAttrs)__otherObj;

            if (gain != __that.gain)
            {
                return false;
            }

            if (phantomPower != __that.phantomPower)
            {
                return false;
            }

            if (level != __that.level)
            {
                return false;
            }

            if (minLevel != __that.minLevel)
            {
                return false;
            }

            if (maxLevel != __that.maxLevel)
            {
                return false;
            }

            if (mute != __that.mute)
            {
                return false;
            }

            if (invert != __that.invert)
            {
                return false;
            }

            return true;
        }
    }
}
