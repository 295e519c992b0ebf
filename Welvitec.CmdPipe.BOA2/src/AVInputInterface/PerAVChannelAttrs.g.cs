using System;
using System.Text.Json.Nodes;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    public sealed class PerAVChannelAttrs
    :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
    {
        private readonly VideoAttributes videoAttrs;
        private readonly AuxAttributes auxAttrs;

        public PerAVChannelAttrs()
        {
            videoAttrs = new VideoAttributes();
            auxAttrs = new AuxAttributes();
        }

        public VideoAttributes VideoAttrs
        {
            get { return videoAttrs; }
        }

        public AuxAttributes AuxAttrs
        {
            get { return auxAttrs; }
        }

        // ------ IBAWireStructMarshalingClass ------ //

        public int WireByteSize
        {
            get { return 4 + videoAttrs.WireByteSize + auxAttrs.WireByteSize; }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(PerAVChannelAttrs);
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

                    #region unpack videoAttrs

                    if (index == __indexLimit)
                    {
                        unpackOk = true;
                        goto unpackDone;
                    }
                    if (!videoAttrs.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        unpackOk = false;
                        goto unpackDone;
                    }

                    #endregion

                    #region unpack auxAttrs

                    if (index == __indexLimit)
                    {
                        unpackOk = true;
                        goto unpackDone;
                    }
                    if (!auxAttrs.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        unpackOk = false;
                        goto unpackDone;
                    }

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

            #region pack videoAttrs

            videoAttrs.PackWireBytes(__destination, ref __index);

            #endregion

            #region pack auxAttrs

            auxAttrs.PackWireBytes(__destination, ref __index);

            #endregion
        }

        // ------ IBAJsonClass ------ //

        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"videoAttrs", videoAttrs.ToJson() },
                {"auxAttrs", auxAttrs.ToJson() }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            videoAttrs.FromJson(jvalue["videoAttrs"]);
            auxAttrs.FromJson(jvalue["auxAttrs"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __that = (PerAVChannelAttrs)__otherObj;

            if (!videoAttrs.ValueEquals(__that.videoAttrs))
            {
                return false;
            }

            if (!auxAttrs.ValueEquals(__that.auxAttrs))
            {
                return false;
            }

            return true;
        }
    }
}
