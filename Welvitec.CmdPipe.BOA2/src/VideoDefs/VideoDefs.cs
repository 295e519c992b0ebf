using System;
using System.Collections.Generic; // Needed to working with lists
using System.Text.Json.Nodes; // Needed for JSON marshaling

namespace Welvitec.CmdPipe.BOA2.VideoDefs
{

    /*
    Structure Name: PublicVideoFormat
    type: struct 
    */
    
    public sealed class PublicVideoFormat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /* **** NO fields for constant packed object size. **** */

        /* ********  WireByte Fields ******** */
        UInt16 hres;
        /// <summary>
        /// Wire order is hres, vres, frameRate, each a big-endian 16-bit value after the 4-byte
        /// size prefix. Pack and unpack must keep this same order.
        /// </summary>
        UInt16 vres;
        UInt16 frameRate;
        /* **** Default constructor for class. **** */
        public PublicVideoFormat()
        {
            hres = 0;
            vres = 0;
            frameRate = 0;
        }

        /* **** Properties to get fields **** */
        public UInt16 Hres
        {
            get
            {
                return hres;
            }
            set
            {
                hres = value;
            }
        }

        public UInt16 Vres
        {
            get
            {
                return vres;
            }
            set
            {
                vres = value;
            }
        }

        public UInt16 FrameRate
        {
            get
            {
                return frameRate;
            }
            set
            {
                frameRate = value;
            }
        }

        /* **** Wire packed structure object size **** */
        public int WireByteSize
        {
            // The 4-byte size prefix plus three 2-byte fields gives 4 + 3 * 2 = 10. The prefix
            // counts itself, so this is also the value written into the prefix. Adding a field
            // means changing this number.
            get
            {
                /* Calculate Size */
                return 10;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        /* **** Returns the CLR type. **** */
        public Type ValueType()
        {
            return typeof(PublicVideoFormat);
        }

        public object AsValue()
        {
            return this;
        }

        /* ************* Wire Marshaling Code ************ */

        /* **** Wrapper for unpacking byte stream received from wire. **** */
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Treats the whole array as one struct starting at offset 0. Bytes past the declared
            // size are ignored. A null array throws at Length.
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /* **** Unpack from wire **** */
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // A local cursor is used so the caller's index moves only on success. On failure the
            // index stays where it was, but fields already read keep their new values.
            int __curIndex = __index;
            int __structSize = 0;
            bool __ret = true;
            /* Read Struct Size */
            if (__curIndex + 4 > __indexLimit)
            {
                return false;
            }
            // The size is big-endian. The top byte is not masked and shifts into the sign bit, so
            // a first byte of 0x80 or more gives a negative size, which the check below rejects. A
            // size of 4 or less is also rejected, so a struct must carry at least one byte past
            // its prefix.
            __structSize = (int)((__wireBytes[__curIndex+0] << 24) |
                (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                (__wireBytes[__curIndex+3] & 0xFF));
            /* Consume already unpacked length in the wire bytes */
            __curIndex += 4;

            /* size should be atleast 4 */
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                return false;
            }
            // From here on the limit is this struct's declared end, not the buffer's end, so field
            // reads cannot run into whatever follows. The size counts from the start of the
            // prefix: a size of 10 at index 20 gives a limit of 30.
            __indexLimit = __index + __structSize;

            // do/while(false) gives one block that can be left with break wherever the declared
            // size ends. Fields past that point keep their previous values and are not reset.
            do
            {
                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    // Reaching the declared end between fields counts as success, so a shorter
                    // struct may carry only its leading fields.
                    break;
                }

                /* Unpack hres */
                if (__curIndex + 2 > __indexLimit)
                {
                    // The check just above rules out equality, so __ret is always false here. A
                    // field cut off partway, such as one stray byte, fails the whole unpack.
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                // Big-endian: bytes 07 80 give 0x0780 = 1920.
                hres = (UInt16)((__wireBytes[__curIndex+0] << 8) |
                    (__wireBytes[__curIndex+1] & 0xFF));
                __curIndex += 2;
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack vres */
                if (__curIndex + 2 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                vres = (UInt16)((__wireBytes[__curIndex+0] << 8) |
                    (__wireBytes[__curIndex+1] & 0xFF));
                __curIndex += 2;
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack frameRate */
                if (__curIndex + 2 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                frameRate = (UInt16)((__wireBytes[__curIndex+0] << 8) |
                    (__wireBytes[__curIndex+1] & 0xFF));
                __curIndex += 2;
                

            } while(false);

            // The index moves by the declared size, not by what was consumed. Bytes declared
            // beyond the known fields are skipped, so the next struct in the buffer still lines
            // up.
            if (__ret)
            {
                /* consume the unpacked buffer from available buffer. */
                __index += __structSize;
            }

            return __ret;
        }

        /* **** Packs bytes into a buffer for transmitting over the wire. **** */
        public byte[] PackWireBytes()
        {
            // The buffer is sized exactly to WireByteSize. For 1920 x 1080 at 60 the result is 00
            // 00 00 0A 07 80 04 38 00 3C.
            int __structSize = WireByteSize; /* Get Size in bytes */
            byte[] __tempBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__tempBytes, ref __index, __structSize);
            return __tempBytes;
        }

        /* **** Packs bytes into a buffer for with fixed index. **** */
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller's buffer must hold WireByteSize bytes from __index. Otherwise an
            // IndexOutOfRangeException is thrown after a partial write. On success __index
            // advances by exactly 10.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix big-endian, then each field high byte first, in the same order
        /// the unpack reads them. Both public overloads pass WireByteSize, so the prefix always
        /// equals the number of bytes written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);

            /* Pack hres */
            __destination[__index++] = (byte)(hres >> 8);
            __destination[__index++] = (byte)(hres >> 0);
            

            /* Pack vres */
            __destination[__index++] = (byte)(vres >> 8);
            __destination[__index++] = (byte)(vres >> 0);
            

            /* Pack frameRate */
            __destination[__index++] = (byte)(frameRate >> 8);
            __destination[__index++] = (byte)(frameRate >> 0);
            
        }


        /* ******* JSON Marshaling Code ******** */

        public JsonNode ToJson()
        {
            // Values go out as JSON numbers under the field names, and FromJson reads the same
            // keys back.
            JsonObject __json = new JsonObject();
            __json.Add("hres", (JsonNode)hres); // Pack 2 byte integer
            __json.Add("vres", (JsonNode)vres); // Pack 2 byte integer
            __json.Add("frameRate", (JsonNode)frameRate); // Pack 2 byte integer
            return __json;
        }

        /* **** Unpack data in JSON tokens to language structure or class **** */
        public void FromJson(JsonNode jvalue)
        {
            /* Register simple integer type */
            this.hres = (ushort)jvalue["hres"]; // Register simple integer type
            // Unlike colorDepth in VideoFormat, none of these keys is checked for presence before
            // the cast.
            this.vres = (ushort)jvalue["vres"]; // Register simple integer type
            this.frameRate = (ushort)jvalue["frameRate"]; // Register simple integer type
        }

        /**** Value comparison  ****/
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null compares unequal. A non-null object of any other type makes the cast below
            // throw InvalidCastException.
            if (__otherObj == null)
            {
                return false;
            }
            PublicVideoFormat __otherValue = (PublicVideoFormat)__otherObj;
            // Field hres (integer comparison)
            if (hres != __otherValue.hres)
            {
                return false;
            }

            // Field vres (integer comparison)
            if (vres != __otherValue.vres)
            {
                return false;
            }

            // Field frameRate (integer comparison)
            if (frameRate != __otherValue.frameRate)
            {
                return false;
            }
            return true;
        }
    }


    /*
    Structure Name: RGBColor
    type: struct 
    */
    
    public sealed class RGBColor : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /* **** NO fields for constant packed object size. **** */

        /* ********  WireByte Fields ******** */
        UInt16 red;
        /// <summary>
        /// Same layout as PublicVideoFormat: red, green and blue as big-endian 16-bit values after
        /// the 4-byte size prefix, in that order.
        /// </summary>
        UInt16 green;
        UInt16 blue;
        /* **** Default constructor for class. **** */
        public RGBColor()
        {
            red = 0;
            green = 0;
            blue = 0;
        }

        /* **** Properties to get fields **** */
        public UInt16 Red
        {
            get
            {
                return red;
            }
            set
            {
                red = value;
            }
        }

        public UInt16 Green
        {
            get
            {
                return green;
            }
            set
            {
                green = value;
            }
        }

        public UInt16 Blue
        {
            get
            {
                return blue;
            }
            set
            {
                blue = value;
            }
        }

        /* **** Wire packed structure object size **** */
        public int WireByteSize
        {
            // The 4-byte prefix plus 3 * 2 field bytes gives 10. This is also the value written
            // into the prefix.
            get
            {
                /* Calculate Size */
                return 10;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        /* **** Returns the CLR type. **** */
        public Type ValueType()
        {
            return typeof(RGBColor);
        }

        public object AsValue()
        {
            return this;
        }

        /* ************* Wire Marshaling Code ************ */

        /* **** Wrapper for unpacking byte stream received from wire. **** */
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /* **** Unpack from wire **** */
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // The caller's index moves only on success. Channels read before a failure keep their
            // new values.
            int __curIndex = __index;
            int __structSize = 0;
            bool __ret = true;
            /* Read Struct Size */
            if (__curIndex + 4 > __indexLimit)
            {
                return false;
            }
            __structSize = (int)((__wireBytes[__curIndex+0] << 24) |
                (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                (__wireBytes[__curIndex+3] & 0xFF));
            /* Consume already unpacked length in the wire bytes */
            __curIndex += 4;

            /* size should be atleast 4 */
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                return false;
            }
            // Field reads stop at this struct's declared end. Any declared bytes after blue are
            // skipped when the index moves by __structSize below.
            __indexLimit = __index + __structSize;

            do
            {
                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack red */
                if (__curIndex + 2 > __indexLimit)
                {
                    // Equality was already ruled out above, so this is always false. A channel cut
                    // off after one byte fails the unpack.
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                // Big-endian over the full 16-bit range: bytes 01 00 give 256.
                red = (UInt16)((__wireBytes[__curIndex+0] << 8) |
                    (__wireBytes[__curIndex+1] & 0xFF));
                __curIndex += 2;
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack green */
                if (__curIndex + 2 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                green = (UInt16)((__wireBytes[__curIndex+0] << 8) |
                    (__wireBytes[__curIndex+1] & 0xFF));
                __curIndex += 2;
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack blue */
                if (__curIndex + 2 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                blue = (UInt16)((__wireBytes[__curIndex+0] << 8) |
                    (__wireBytes[__curIndex+1] & 0xFF));
                __curIndex += 2;
                

            } while(false);

            if (__ret)
            {
                /* consume the unpacked buffer from available buffer. */
                __index += __structSize;
            }

            return __ret;
        }

        /* **** Packs bytes into a buffer for transmitting over the wire. **** */
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize; /* Get Size in bytes */
            byte[] __tempBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__tempBytes, ref __index, __structSize);
            return __tempBytes;
        }

        /* **** Packs bytes into a buffer for with fixed index. **** */
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must hold 10 bytes from __index. On success __index advances by 10.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);

            /* Pack red */
            __destination[__index++] = (byte)(red >> 8);
            __destination[__index++] = (byte)(red >> 0);
            

            /* Pack green */
            __destination[__index++] = (byte)(green >> 8);
            __destination[__index++] = (byte)(green >> 0);
            

            /* Pack blue */
            __destination[__index++] = (byte)(blue >> 8);
            __destination[__index++] = (byte)(blue >> 0);
            
        }


        /* ******* JSON Marshaling Code ******** */

        public JsonNode ToJson()
        {
            JsonObject __json = new JsonObject();
            __json.Add("red", (JsonNode)red); // Pack 2 byte integer
            __json.Add("green", (JsonNode)green); // Pack 2 byte integer
            __json.Add("blue", (JsonNode)blue); // Pack 2 byte integer
            return __json;
        }

        /* **** Unpack data in JSON tokens to language structure or class **** */
        public void FromJson(JsonNode jvalue)
        {
            /* Register simple integer type */
            this.red = (ushort)jvalue["red"]; // Register simple integer type
            // No key is checked for presence before its cast.
            this.green = (ushort)jvalue["green"]; // Register simple integer type
            this.blue = (ushort)jvalue["blue"]; // Register simple integer type
        }

        /**** Value comparison  ****/
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null compares unequal, and a non-RGBColor object throws at the cast.
            if (__otherObj == null)
            {
                return false;
            }
            RGBColor __otherValue = (RGBColor)__otherObj;
            // Field red (integer comparison)
            if (red != __otherValue.red)
            {
                return false;
            }

            // Field green (integer comparison)
            if (green != __otherValue.green)
            {
                return false;
            }

            // Field blue (integer comparison)
            if (blue != __otherValue.blue)
            {
                return false;
            }
            return true;
        }
    }


    /*
    Structure Name: VideoFormat
    type: struct 
    */
    
    public sealed class VideoFormat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /* **** NO fields for constant packed object size. **** */

        /* ********  WireByte Fields ******** */
        readonly PublicVideoFormat pub;
        /// <summary>
        /// Wire order is pub as a nested sized struct, then pullDown, pixelFormat, colorspace,
        /// fullRange, colorDepth, interlaced and aspectRatio. Booleans and enums take 4 bytes each,
        /// and colorDepth takes one byte.
        /// </summary>
        bool pullDown;
        VideoPixelFormat pixelFormat;
        VideoColorspace colorspace;
        bool fullRange;
        byte colorDepth;
        bool interlaced;
        VideoAspectRatio aspectRatio;
        /* **** Default constructor for class. **** */
        public VideoFormat()
        {
            // pub is readonly with no setter. This instance is the one that unpacking and FromJson
            // fill for the life of the object.
            pub = new PublicVideoFormat();
            pullDown = false;
            // New objects start with the e_*Invalid enum members until a value is set or unpacked.
            pixelFormat = VideoPixelFormat.e_PFInvalid;
            colorspace = VideoColorspace.e_CSInvalid;
            fullRange = false;
            colorDepth = 0;
            interlaced = false;
            aspectRatio = VideoAspectRatio.e_ARInvalid;
        }

        /* **** Properties to get fields **** */
        public PublicVideoFormat Pub
        {
            get
            {
                return pub;
            }
        }

        public bool PullDown
        {
            get
            {
                return pullDown;
            }
            set
            {
                pullDown = value;
            }
        }

        public VideoPixelFormat PixelFormat
        {
            get
            {
                return pixelFormat;
            }
            set
            {
                pixelFormat = value;
            }
        }

        public VideoColorspace Colorspace
        {
            get
            {
                return colorspace;
            }
            set
            {
                colorspace = value;
            }
        }

        public bool FullRange
        {
            get
            {
                return fullRange;
            }
            set
            {
                fullRange = value;
            }
        }

        public byte ColorDepth
        {
            get
            {
                return colorDepth;
            }
            set
            {
                colorDepth = value;
            }
        }

        public bool Interlaced
        {
            get
            {
                return interlaced;
            }
            set
            {
                interlaced = value;
            }
        }

        public VideoAspectRatio AspectRatio
        {
            get
            {
                return aspectRatio;
            }
            set
            {
                aspectRatio = value;
            }
        }

        /* **** Wire packed structure object size **** */
        public int WireByteSize
        {
            // 4 prefix + 10 pub + 4 pullDown + 4 pixelFormat + 4 colorspace + 4 fullRange + 1
            // colorDepth + 4 interlaced + 4 aspectRatio = 39. This total holds only while pub
            // packs to a fixed 10 bytes.
            get
            {
                /* Calculate Size */
                return 39;
            }
        }

        /// <summary>
        /// True because every field, pub included, has a fixed packed size.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        /* **** Returns the CLR type. **** */
        public Type ValueType()
        {
            return typeof(VideoFormat);
        }

        public object AsValue()
        {
            return this;
        }

        /* ************* Wire Marshaling Code ************ */

        /* **** Wrapper for unpacking byte stream received from wire. **** */
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /* **** Unpack from wire **** */
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __curIndex = __index;
            int __structSize = 0;
            bool __ret = true;
            /* Read Struct Size */
            if (__curIndex + 4 > __indexLimit)
            {
                return false;
            }
            __structSize = (int)((__wireBytes[__curIndex+0] << 24) |
                (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                (__wireBytes[__curIndex+3] & 0xFF));
            /* Consume already unpacked length in the wire bytes */
            __curIndex += 4;

            /* size should be atleast 4 */
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                return false;
            }
            // pub is unpacked against this narrowed limit, so its own declared size cannot reach
            // past the outer struct's end.
            __indexLimit = __index + __structSize;

            do
            {
                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack pub */
                __ret = pub.UnpackWireBytes(__wireBytes, ref __curIndex, __indexLimit);
                // pub reads its own size prefix and moves __curIndex past its declared size. If
                // pub fails, this struct fails too and the caller's __index stays put.
                if (!__ret)
                {
                    break;
                }
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack pullDown */
                if (__curIndex + 4 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                // Any nonzero 32-bit value reads as true. Packing writes only 0 or 1, in the last
                // byte.
                pullDown = (0 != ((((__wireBytes[__curIndex+0] & 0xff) << 24) |
                    ((__wireBytes[__curIndex+1] & 0xff) << 16) |
                    ((__wireBytes[__curIndex+2] & 0xff) << 8) |
                    (__wireBytes[__curIndex+3] & 0xff))));
                __curIndex += 4;

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack pixelFormat */
                if (__curIndex + 4 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                // A signed big-endian int is cast to the enum with no range check, so an undefined
                // number is kept as it is.
                pixelFormat = (VideoPixelFormat)((__wireBytes[__curIndex+0] << 24) |
                    (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                    (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                    (__wireBytes[__curIndex+3] & 0xFF));
                __curIndex += 4;

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack colorspace */
                if (__curIndex + 4 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                colorspace = (VideoColorspace)((__wireBytes[__curIndex+0] << 24) |
                    (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                    (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                    (__wireBytes[__curIndex+3] & 0xFF));
                __curIndex += 4;

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack fullRange */
                if (__curIndex + 4 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                fullRange = (0 != ((((__wireBytes[__curIndex+0] & 0xff) << 24) |
                    ((__wireBytes[__curIndex+1] & 0xff) << 16) |
                    ((__wireBytes[__curIndex+2] & 0xff) << 8) |
                    (__wireBytes[__curIndex+3] & 0xff))));
                __curIndex += 4;

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack colorDepth */
                if (__curIndex + 1 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                colorDepth = __wireBytes[__curIndex];
                __curIndex++;
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack interlaced */
                if (__curIndex + 4 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                interlaced = (0 != ((((__wireBytes[__curIndex+0] & 0xff) << 24) |
                    ((__wireBytes[__curIndex+1] & 0xff) << 16) |
                    ((__wireBytes[__curIndex+2] & 0xff) << 8) |
                    (__wireBytes[__curIndex+3] & 0xff))));
                __curIndex += 4;

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack aspectRatio */
                if (__curIndex + 4 > __indexLimit)
                {
                    __ret = (__curIndex == __indexLimit);
                    break;
                }
                aspectRatio = (VideoAspectRatio)((__wireBytes[__curIndex+0] << 24) |
                    (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                    (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                    (__wireBytes[__curIndex+3] & 0xFF));
                __curIndex += 4;
                

            } while(false);

            if (__ret)
            {
                /* consume the unpacked buffer from available buffer. */
                __index += __structSize;
            }

            return __ret;
        }

        /* **** Packs bytes into a buffer for transmitting over the wire. **** */
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize; /* Get Size in bytes */
            byte[] __tempBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__tempBytes, ref __index, __structSize);
            return __tempBytes;
        }

        /* **** Packs bytes into a buffer for with fixed index. **** */
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);

            /* Pack pub */
            pub.PackWireBytes(__destination, ref __index);
            

            /* Pack pullDown */
            __destination[__index++] = 0;
            // Booleans go out as 00 00 00 00 or 00 00 00 01, which is 4 bytes each to match the
            // unpack.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(pullDown ? 1 : 0);
            

            /* Pack pixelFormat */
            __destination[__index++] = (byte)((uint)pixelFormat >> 24);
            __destination[__index++] = (byte)((uint)pixelFormat >> 16);
            __destination[__index++] = (byte)((uint)pixelFormat >> 8);
            __destination[__index++] = (byte)((uint)pixelFormat >> 0);
            

            /* Pack colorspace */
            __destination[__index++] = (byte)((uint)colorspace >> 24);
            __destination[__index++] = (byte)((uint)colorspace >> 16);
            __destination[__index++] = (byte)((uint)colorspace >> 8);
            __destination[__index++] = (byte)((uint)colorspace >> 0);
            

            /* Pack fullRange */
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(fullRange ? 1 : 0);
            

            /* Pack colorDepth */
            __destination[__index++] = colorDepth;
            

            /* Pack interlaced */
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(interlaced ? 1 : 0);
            

            /* Pack aspectRatio */
            __destination[__index++] = (byte)((uint)aspectRatio >> 24);
            __destination[__index++] = (byte)((uint)aspectRatio >> 16);
            __destination[__index++] = (byte)((uint)aspectRatio >> 8);
            __destination[__index++] = (byte)((uint)aspectRatio >> 0);
            
        }


        /* ******* JSON Marshaling Code ******** */

        public JsonNode ToJson()
        {
            // Enums go out as their names through ToString. An undefined value goes out as its
            // number string, which Enum.Parse in FromJson also accepts. Enum.Parse here is
            // case-sensitive, so names must match exactly.
            JsonObject __json = new JsonObject();
            __json.Add("pub", pub.ToJson()); // Pack structure
            __json.Add("pullDown", (JsonNode)pullDown); // Pack boolean type
            __json.Add("pixelFormat", (JsonNode)pixelFormat.ToString()); // Pack enumperation type pixelFormat
            __json.Add("colorspace", (JsonNode)colorspace.ToString()); // Pack enumperation type colorspace
            __json.Add("fullRange", (JsonNode)fullRange); // Pack boolean type
            __json.Add("colorDepth", (JsonNode)colorDepth); // Pack 1 byte integer
            __json.Add("interlaced", (JsonNode)interlaced); // Pack boolean type
            __json.Add("aspectRatio", (JsonNode)aspectRatio.ToString()); // Pack enumperation type aspectRatio
            return __json;
        }

        /* **** Unpack data in JSON tokens to language structure or class **** */
        public void FromJson(JsonNode jvalue)
        {
            /* Struct with struct, String, number type */
            this.pub.FromJson(jvalue["pub"]); // Struct with struct, String, number type
            /* Bool type field decode */
            this.pullDown = (bool)jvalue["pullDown"]; // Bool type field decode
            /* Enum type field decode */
            this.pixelFormat = (VideoPixelFormat)System.Enum.Parse(typeof(VideoPixelFormat),
                jvalue["pixelFormat"].ToString()); // Enum type field decode
            /* Enum type field decode */
            this.colorspace = (VideoColorspace)System.Enum.Parse(typeof(VideoColorspace),
                jvalue["colorspace"].ToString()); // Enum type field decode
            /* Bool type field decode */
            this.fullRange = (bool)jvalue["fullRange"]; // Bool type field decode
            /* Register simple integer type */
            if (jvalue["colorDepth"] != null)
            {
                // colorDepth is the only key allowed to be absent, and without it the current
                // value stays. Every other key is read without a presence check.
                this.colorDepth = (byte)jvalue["colorDepth"];
            }
            /* Bool type field decode */
            this.interlaced = (bool)jvalue["interlaced"]; // Bool type field decode
            /* Enum type field decode */
            this.aspectRatio = (VideoAspectRatio)System.Enum.Parse(typeof(VideoAspectRatio),
                jvalue["aspectRatio"].ToString()); // Enum type field decode
        }

        /**** Value comparison  ****/
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null compares unequal, and a non-VideoFormat object throws at the cast.
            if (__otherObj == null)
            {
                return false;
            }
            VideoFormat __otherValue = (VideoFormat)__otherObj;
            // Field pub
            if (!pub.ValueEquals(__otherValue.pub))
            {
                return false;
            }

            // Field pullDown
            if (pullDown != __otherValue.pullDown)
            {
                return false;
            }

            // Field pixelFormat (enumeration comparison)
            if (pixelFormat != __otherValue.pixelFormat)
            {
                return false;
            }

            // Field colorspace (enumeration comparison)
            if (colorspace != __otherValue.colorspace)
            {
                return false;
            }

            // Field fullRange
            if (fullRange != __otherValue.fullRange)
            {
                return false;
            }

            // Field colorDepth (integer comparison)
            if (colorDepth != __otherValue.colorDepth)
            {
                return false;
            }

            // Field interlaced
            if (interlaced != __otherValue.interlaced)
            {
                return false;
            }

            // Field aspectRatio (enumeration comparison)
            if (aspectRatio != __otherValue.aspectRatio)
            {
                return false;
            }
            return true;
        }
    }
}
