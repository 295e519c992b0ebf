// This is an automatically generated file, do not hand edit!!
// Generated from: doc/schemas/qsys/DTMFDecodeInterface.json

using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DtmfDecodeInterface
{
// configuration
    public sealed class Configuration: Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass
    {
        /// <summary>
        /// The nested header is packed right after the length prefix; with WireByteSize 32 = 4
        /// prefix + 4 enableLogic + four 4-byte floats + hdr, hdr's packed form takes 8 bytes.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        /// <summary>
        /// Carried on the wire as a full 4-byte word, not a single byte.
        /// </summary>
        private bool enableLogic;
        private float outputMinLevel;
        private float outputMaxLevel;
        private float outputLevel;
        private float squelchGain;

        /// <summary>
        /// The header is built here once and never replaced, since the field is readonly.
        /// </summary>
        public Configuration()
        {
            this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            this.enableLogic = false;
            this.outputMinLevel = default(float);
            this.outputMaxLevel = default(float);
            this.outputLevel = default(float);
            this.squelchGain = default(float);

        }

        /// <summary>
        /// No setter: callers read and change the one header object created in the constructor.
        /// </summary>
        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get => hdr;
        }

        //
        //  Enable Logic Docs
        //
        public bool EnableLogic
        {
            get => enableLogic;
            set => enableLogic = value;
        }
        //
        //  Minimum Output Level Docs
        //
        public float OutputMinLevel
        {
            get => outputMinLevel;
            set => outputMinLevel = value;
        }
        //
        //  Maximum Output Level Docs
        //
        public float OutputMaxLevel
        {
            get => outputMaxLevel;
            set => outputMaxLevel = value;
        }
        //
        //  Output Level Docs
        //
        public float OutputLevel
        {
            get => outputLevel;
            set => outputLevel = value;
        }
        //
        //  Squelch Gain
        //
        public float SquelchGain
        {
            get => squelchGain;
            set => squelchGain = value;
        }

        /// <summary>
        /// Constant total including prefix and header; PackWireBytes writes it as the prefix, so a
        /// change to hdr's packed size must be reflected here.
        /// </summary>
        public int WireByteSize => 32;
        public bool SizeIsConstant => true;

        public Type ValueType()
        {
            return(Type) typeof(Welvitec.CmdPipe.BOA2.DtmfDecodeInterface.Configuration);
        }
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 over the whole array; the advanced index is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index=0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Same framing as other wire structs: a big-endian length prefix bounds the parse, __index
        /// advances by that length only on success, and the header and then the fields are read
        /// inside it.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __tmpIdx = __index;
            int __size = 0;
            if (!(__tmpIdx + 4 <= __indexLimit))
            {
               return false;
            }

            // A first byte of 0x80 or more gives a negative size, which the next check rejects.
            __size = ((__wireBytes[__tmpIdx] << 24)
                     | (__wireBytes[__tmpIdx + 1] << 16) 
                     | (__wireBytes[__tmpIdx + 2] << 8) 
                     | (__wireBytes[__tmpIdx + 3]));

            __tmpIdx += 4;

            if (__size <= 4 || (__index + __size) > __indexLimit)
            {
               return false;
            }

            // From here on the header and fields cannot read past this struct's own length.
            __indexLimit = __index + __size;

            if (!UnpackFields())
            {
               return false;
            }

            __index = __index + __size;
            return true;

            bool UnpackFields()
            {
                if (__tmpIdx == __indexLimit)
                {
                   return true;
                }

                // The header parses itself from __tmpIdx, advancing it, bounded by this struct's
                // limit; if it fails the whole unpack fails and __index is not moved.
                if (!hdr.UnpackWireBytes( __wireBytes, ref __tmpIdx, __indexLimit)) {
                   return false;
                }

                // Stopping on a field boundary after the header is accepted and leaves the
                // remaining fields unchanged; 1 to 3 stray bytes fail.
                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // Any non-zero byte among the four means true, which is wider than the packer's
                // output of three zero bytes then 0x01 or 0x00.
                enableLogic =
                    ( __wireBytes[__tmpIdx] != 0 ||  __wireBytes[__tmpIdx+1] != 0 ||  __wireBytes[__tmpIdx+2] != 0 ||  __wireBytes[__tmpIdx+3] != 0);

                __tmpIdx += 4;

                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // The wire float is big-endian; the bytes are reversed because
                // BitConverter.ToSingle reads in the machine's byte order, so on a little-endian
                // host wire bytes 3F 80 00 00 become 1.0f.
                byte[] wireBytesOutputMinLevel = new byte[] { 
                   __wireBytes[__tmpIdx + 3],
                   __wireBytes[__tmpIdx + 2],
                   __wireBytes[__tmpIdx + 1],
                   __wireBytes[__tmpIdx + 0],
                };

                outputMinLevel = System.BitConverter.ToSingle(wireBytesOutputMinLevel,0);

                __tmpIdx += 4;

                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // Same byte reversal as outputMinLevel.
                byte[] wireBytesOutputMaxLevel = new byte[] { 
                   __wireBytes[__tmpIdx + 3],
                   __wireBytes[__tmpIdx + 2],
                   __wireBytes[__tmpIdx + 1],
                   __wireBytes[__tmpIdx + 0],
                };

                outputMaxLevel = System.BitConverter.ToSingle(wireBytesOutputMaxLevel,0);

                __tmpIdx += 4;

                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // Same byte reversal as outputMinLevel.
                byte[] wireBytesOutputLevel = new byte[] { 
                   __wireBytes[__tmpIdx + 3],
                   __wireBytes[__tmpIdx + 2],
                   __wireBytes[__tmpIdx + 1],
                   __wireBytes[__tmpIdx + 0],
                };

                outputLevel = System.BitConverter.ToSingle(wireBytesOutputLevel,0);

                __tmpIdx += 4;

                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // Last field; after it __tmpIdx should equal the narrowed limit for a 32-byte
                // struct.
                byte[] wireBytesSquelchGain = new byte[] { 
                   __wireBytes[__tmpIdx + 3],
                   __wireBytes[__tmpIdx + 2],
                   __wireBytes[__tmpIdx + 1],
                   __wireBytes[__tmpIdx + 0],
                };

                squelchGain = System.BitConverter.ToSingle(wireBytesSquelchGain,0);

                __tmpIdx += 4;

                return true;
            }
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] wireBytes = new byte[__size];
            int index=0;

            PackWireBytes(wireBytes, ref index, __size);

            return wireBytes;
        }

        /// <summary>
        /// The caller must leave WireByteSize bytes free from __index; __index ends that far along.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes prefix, header, bool word, then the four floats in the order the unpacker reads
        /// them; there are no bounds checks here.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // The header writes its own bytes at __index and advances the shared index past them.
            hdr.PackWireBytes( __destination, ref __index);

            // The bool becomes a big-endian word of value 1 or 0: three zero bytes, then the flag.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(enableLogic ? 0x01 : 0x00 );

            // GetBytes returns machine byte order; writing index 3 first makes the wire big-endian
            // on a little-endian host, matching the unpacker's reversal.
            byte[] wireBytesOutputMinLevel = System.BitConverter.GetBytes(outputMinLevel);

            __destination[__index++] = wireBytesOutputMinLevel[3];
            __destination[__index++] = wireBytesOutputMinLevel[2];
            __destination[__index++] = wireBytesOutputMinLevel[1];
            __destination[__index++] = wireBytesOutputMinLevel[0];

            byte[] wireBytesOutputMaxLevel = System.BitConverter.GetBytes(outputMaxLevel);

            __destination[__index++] = wireBytesOutputMaxLevel[3];
            __destination[__index++] = wireBytesOutputMaxLevel[2];
            __destination[__index++] = wireBytesOutputMaxLevel[1];
            __destination[__index++] = wireBytesOutputMaxLevel[0];

            byte[] wireBytesOutputLevel = System.BitConverter.GetBytes(outputLevel);

            __destination[__index++] = wireBytesOutputLevel[3];
            __destination[__index++] = wireBytesOutputLevel[2];
            __destination[__index++] = wireBytesOutputLevel[1];
            __destination[__index++] = wireBytesOutputLevel[0];

            byte[] wireBytesSquelchGain = System.BitConverter.GetBytes(squelchGain);

            __destination[__index++] = wireBytesSquelchGain[3];
            __destination[__index++] = wireBytesSquelchGain[2];
            __destination[__index++] = wireBytesSquelchGain[1];
            __destination[__index++] = wireBytesSquelchGain[0];
        }

        /// <summary>
        /// hdr is not written, so a JSON round trip carries only the five settings.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "enableLogic", enableLogic},
                { "outputMinLevel", outputMinLevel},
                { "outputMaxLevel", outputMaxLevel},
                { "outputLevel", outputLevel},
                { "squelchGain", squelchGain},
            };
        }

        /// <summary>
        /// hdr is left as it is; only the five keys from ToJson are read and converted.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            enableLogic = (bool)jvalue["enableLogic"];
            outputMinLevel = (float)jvalue["outputMinLevel"];
            outputMaxLevel = (float)jvalue["outputMaxLevel"];
            outputLevel = (float)jvalue["outputLevel"];
            squelchGain = (float)jvalue["squelchGain"];
        }

        /// <summary>
        /// A null argument gives false and another implementing class makes the cast throw; floats
        /// are compared with !=, so a NaN never equals itself and 0.0 equals -0.0.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
           if (__otherObj == null)
           {
              return false;
           }

           Configuration __other = (Configuration) __otherObj;

           // The header comparison is delegated to its own ValueEquals before any field is
           // checked.
           if (!hdr.ValueEquals(__other.hdr))
           {
              return false;
           }

           if (this.enableLogic != __other.enableLogic)
           {
              return false;
           }

           if (this.outputMinLevel != __other.outputMinLevel)
           {
              return false;
           }

           if (this.outputMaxLevel != __other.outputMaxLevel)
           {
              return false;
           }

           if (this.outputLevel != __other.outputLevel)
           {
              return false;
           }

           if (this.squelchGain != __other.squelchGain)
           {
              return false;
           }

           return true;
        }
    }
}
