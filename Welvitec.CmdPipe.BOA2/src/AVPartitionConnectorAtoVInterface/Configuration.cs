/*
 * Converts the AtoV partition connector configuration, a ConfigHeader, a 32-bit network delay and
 * an AudioFormatOptions value, between an object, a fixed-size big-endian byte layout and JSON.
 * The layout is a 4-byte size prefix, the header, then the delay and the audio format as 4-byte
 * values. Unpacking reads fields in that order and stops without error when the declared size ends
 * at a field boundary. JSON carries only networkDelay and blockAudioFormat, so the header keeps
 * its current value across FromJson.
 */
using Welvitec.CmdPipe.BOA2.AVBlockCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Text.Json.Nodes;

/*INDENT-OFF*/

namespace Welvitec.CmdPipe.BOA2.AVPartitionConnectorAtoVInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ConfigHeader hdr;

        private UInt32 networkDelay;
        /// <summary>
        /// Starts as INVALID_AUDIOFORMATOPTIONS and stays so when the wire struct ends before this
        /// field.
        /// </summary>
        private AudioFormatOptions blockAudioFormat;

        public Configuration()
        {
            hdr = new ConfigHeader();
            networkDelay = 0;
            blockAudioFormat = AudioFormatOptions.INVALID_AUDIOFORMATOPTIONS;
        }

        public ConfigHeader Hdr { get { return hdr; } }

        public UInt32 NetworkDelay { get { return networkDelay; } set { networkDelay = value; } }

        public AudioFormatOptions BlockAudioFormat { get { return blockAudioFormat; } set { blockAudioFormat = value; } }

        // Marshal.ObjectInterface //

        public int WireByteSize { get { return 20; } }
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) { int __index = 0; return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length); }

        /// <summary>
        /// On success __index moves by the size read from the wire, which may exceed 20, so bytes
        /// beyond the fields read are skipped. On failure __index stays put, though networkDelay
        /// may already be updated.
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
                // Sizes of 4 or less, negative sizes and sizes past the limit are rejected.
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
                        // exact end, leaving delay and format unchanged.
                        __ok = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        this.networkDelay = ((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex + 1]) << 16 | ((uint)__wireBytes[__currentIndex + 2]) << 8 | ((uint)__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            // A struct ending after the network delay is accepted with the format
                            // left as it was.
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
            // The destination must have 20 free bytes from __index.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(networkDelay >> 24);
            __destination[__index++] = (byte)(networkDelay >> 16);
            __destination[__index++] = (byte)(networkDelay >> 8);
            __destination[__index++] = (byte)(networkDelay);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat) >> 24);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat) >> 16);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat) >> 8);
            __destination[__index++] = (byte)(((UInt32)blockAudioFormat));
        }

        // Marshal.JsonObjectInterface //

        public JsonNode ToJson()
        {
            // The delay is written as a JSON number and the format by enum name.
            return new System.Text.Json.Nodes.JsonObject
            {
                { "networkDelay", networkDelay },
                { "blockAudioFormat", blockAudioFormat.ToString() }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            this.networkDelay = (uint)jvalue["networkDelay"];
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
            if (this.networkDelay != __other.networkDelay)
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
