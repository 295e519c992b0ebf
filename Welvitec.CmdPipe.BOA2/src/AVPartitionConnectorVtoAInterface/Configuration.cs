/*
 * Converts the VtoA partition connector configuration, a ConfigHeader and an AudioFormatOptions
 * value, between an object, a fixed-size big-endian byte layout and JSON. The layout is a 4-byte
 * size prefix, the header, then the 4-byte audio format. Unpacking follows that order and accepts
 * a struct that ends after the prefix or after the header. JSON holds only blockAudioFormat, so
 * the header is neither written nor read there.
 */
using Welvitec.CmdPipe.BOA2.AVBlockCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Text.Json.Nodes;

/*INDENT-OFF*/

namespace Welvitec.CmdPipe.BOA2.AVPartitionConnectorVtoAInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ConfigHeader hdr;

        /// <summary>
        /// Starts as INVALID_AUDIOFORMATOPTIONS and keeps it when the wire struct ends before this
        /// field.
        /// </summary>
        private AudioFormatOptions blockAudioFormat;

    public Configuration()
        {
            hdr = new ConfigHeader();
            blockAudioFormat = AudioFormatOptions.INVALID_AUDIOFORMATOPTIONS;
        }

    public ConfigHeader Hdr { get { return hdr; } }

        public AudioFormatOptions BlockAudioFormat { get { return blockAudioFormat; } set { blockAudioFormat = value; } }

        // Marshal.ObjectInterface //

        public int WireByteSize { get { return 16; } }
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) { int __index = 0; return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length); }

        /// <summary>
        /// On success __index moves by the declared size, skipping any bytes after the format; on
        /// failure __index is unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            Int32 __structSize = 0;
            bool __ok = (__currentIndex + 4 <= __indexLimit);
            if (__ok)
            {
                __structSize = (Int32)((((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3])));
                __currentIndex += 4;
                // Rejects sizes of 4 or less, negative sizes and sizes past the limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        __ok = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
        __ok = false;
    }
    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // With fewer than 4 bytes after the header, this is valid only at the
                        // exact end.
                        __ok = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Cast without checking that the value is a defined enum member.
                        blockAudioFormat = (AudioFormatOptions)((((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3])));
                        __currentIndex += 4;
                    }
                }
            }
            if (__ok)
            {
                __index += __structSize;
            }
            return __ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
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
            hdr.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat) >> 24);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat) >> 16);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat) >> 8);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat));
        }

        // Marshal.JsonObjectInterface //

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "blockAudioFormat", blockAudioFormat.ToString() }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse accepts a name or a numeric string and throws on anything else.
            blockAudioFormat = (AudioFormatOptions)System.Enum.Parse(typeof(AudioFormatOptions), jvalue["blockAudioFormat"].ToString());
        }

        // Marshal.ObjectInterface //

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException when the other object is a different marshaling
            // type.
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            if (blockAudioFormat != __other.blockAudioFormat)
            {
                return false;
            }
            return true;
        }
    }
}
