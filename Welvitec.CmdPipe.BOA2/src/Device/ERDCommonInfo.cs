/*
 * Holds sixteen device fields (six strings, four revision numbers, a type code, an address word,
 * two flags, a float level and a byte list) and converts them to and from a big-endian wire struct
 * and a JSON object. Packing first writes a 4-byte total size that WireByteSize computes, then
 * every field in one fixed order. Unpacking reads the same order and bounds each read by that
 * size. The struct may stop early at a field boundary, which leaves the later fields with their
 * earlier values. Strings travel as a 4-byte length that counts a trailing zero byte, flags as 4
 * bytes, and the byte list as a 4-byte count followed by raw bytes. ValueEquals compares every
 * field, using a lockstep helper for the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.HWTypes;

namespace Welvitec.CmdPipe.BOA2.Device
{
    public sealed class ERDCommonInfo 
       : IBAWireStructMarshalingClass
       , IBAJsonClass
       , IBAObjectClass
    {
        /*
        struct  ERDCommonInfo
        {
            String hostname;
            String serialNumber;
            unsigned int FWMajorRev;
            unsigned int FWMinorRev;
            unsigned int FWDotRev;
            unsigned int FWBuildRev;
            ERDType type ;
            String primarySystemID;
            unsigned int iPAddress;
            String deviceDescription;
            bool locateMode;
            Byte[] macAddress;
            float locateLevel;
            String factoryDefaultName;
            bool isProtected;
            String productHWRevision;
        };
        */
        private string hostname;
        /// <summary>
        /// The wire carries no field tags, so position alone identifies each field. The pack and
        /// unpack methods walk these fields in this same declaration order, and a field moved or
        /// added in one must be moved or added identically in the other.
        /// </summary>
        private string serialNumber;
        private uint fWMajorRev;
        private uint fWMinorRev;
        private uint fWDotRev;
        private uint fWBuildRev;
        /// <summary>
        /// Unpacking casts any 32-bit value to ERDType without checking that it names a member, so
        /// a device can leave an undefined numeric value here.
        /// </summary>
        private ERDType type;
        private string primarySystemID;
        /// <summary>
        /// Kept as a plain 32-bit word and sent big-endian like the other numbers; no byte-order
        /// conversion beyond that is applied.
        /// </summary>
        private uint iPAddress;
        private string deviceDescription;
        private bool locateMode;
        /// <summary>
        /// The list object itself never changes; unpacking and FromJson clear and refill it in
        /// place, so a reference taken from MacAddress keeps seeing the current bytes.
        /// </summary>
        private readonly List<byte> macAddress;
        private float locateLevel;
        private string factoryDefaultName;
        private bool isProtected;
        private string productHWRevision;

        /// <summary>
        /// Every string starts as empty rather than null because WireByteSize and packing pass each
        /// string to Encoding.UTF8.GetBytes, which throws on null. With these defaults the packed
        /// size is 40 + 6 × 5 + 4 = 74 bytes.
        /// </summary>
        public ERDCommonInfo()
        {
            this.hostname = string.Empty;
            this.serialNumber = string.Empty;
            this.fWMajorRev = 0;
            this.fWMinorRev = 0;
            this.fWDotRev = 0;
            this.fWBuildRev = 0;
            // A fresh object carries the invalid type marker until a setter, unpacking or FromJson
            // replaces it.
            this.type = ERDType.INVALID_ERDTYPE;
            this.primarySystemID = string.Empty;
            this.iPAddress = 0;
            this.deviceDescription = string.Empty;
			this.locateMode = false;
            this.macAddress = new List<byte>();
			this.locateLevel = 0.0F;
            this.factoryDefaultName = string.Empty;
            this.isProtected = false;
            this.productHWRevision = string.Empty;
		}

		/// <summary>
		/// The string setters accept null, but every string must be non-null again before
		/// WireByteSize is read or the object is packed.
		/// </summary>
		public String Hostname
        {
            get { return hostname; }
            set { hostname = value; }
        }
        public String SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        public UInt32 FWMajorRev
        {
            get { return fWMajorRev; }
            set { fWMajorRev = value; }
        }
        public UInt32 FWMinorRev
        {
            get { return fWMinorRev; }
            set { fWMinorRev = value; }
        }
        public UInt32 FWDotRev
        {
            get { return fWDotRev; }
            set { fWDotRev = value; }
        }
        public UInt32 FWBuildRev
        {
            get { return fWBuildRev; }
            set { fWBuildRev = value; }
        }
        public ERDType Type
        {
            get { return type; }
            set { type = value; }
        }
        public String PrimarySystemID
        {
            get { return primarySystemID; }
            set { primarySystemID = value; }
        }
        public UInt32 IPAddress
        {
            get { return iPAddress; }
            set { iPAddress = value; }
        }
        public String DeviceDescription
        {
            get { return deviceDescription; }
            set { deviceDescription = value; }
        }
        public Boolean LocateMode
        {
            get { return locateMode; }
            set { locateMode = value; }
        }
        /// <summary>
        /// No setter is offered; callers edit the returned list directly, and those edits change
        /// both the packed bytes and the equality result.
        /// </summary>
        public List<byte> MacAddress
        {
            get { return macAddress; }
        }
        public float LocateLevel
        {
            get { return locateLevel; }
            set { locateLevel = value; }
        }
        public String FactoryDefaultName
        {
            get { return factoryDefaultName; }
            set { factoryDefaultName = value; }
        }
        public Boolean IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }
        public String ProductHWRevision
        {
            get { return productHWRevision; }
            set { productHWRevision = value; }
        }

        #region Supporting members for  IBAWireStructMarshalingClass

        /// <summary>
        /// The 40 fixed bytes are the 4-byte size prefix plus nine 4-byte fields: four revisions,
        /// the type, the address, two flags and the float. Each string adds its UTF-8 length plus 4
        /// for its length word and 1 for its zero terminator. The list adds 4 for its count plus
        /// one byte per entry. For example, a hostname "ab" with everything else empty gives 74 + 2
        /// = 76 bytes.
        /// </summary>
        public int WireByteSize => 40
                 + (System.Text.Encoding.UTF8.GetBytes(this.hostname).Length + 5)
                 + (System.Text.Encoding.UTF8.GetBytes(this.serialNumber).Length + 5)
                 + (System.Text.Encoding.UTF8.GetBytes(this.primarySystemID).Length + 5)
                 + (System.Text.Encoding.UTF8.GetBytes(this.deviceDescription).Length + 5)
                 + ((4 + this.macAddress.Count))
                 + (System.Text.Encoding.UTF8.GetBytes(this.factoryDefaultName).Length + 5)
                 + (System.Text.Encoding.UTF8.GetBytes(this.productHWRevision).Length + 5);

        /// <summary>
        /// String lengths and the list count change the packed size, so WireByteSize must be read
        /// again after any of them changes.
        /// </summary>
        public bool SizeIsConstant => false;

        /// <summary>
        /// The object serves as its own value, so the reported type is the class itself.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(ERDCommonInfo);
        }

        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Decodes a whole buffer from its start with the array length as the limit. A null array
        /// throws when its Length is read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __index = 0; 
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Returns true and advances __index past the whole struct on success. Returns false with
        /// __index unchanged if the size prefix is bad or a string or the list overruns the struct.
        /// Fields decoded before a failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // All reads go through this local cursor, so the caller's __index changes only at
            // JustExit.
            var __currentIndex = __index;
            int __structSize = 0;

            /* First check the struct size. */
            if(__currentIndex + 4 > __indexLimit)
                return false;

            /* Payload contains the struct size. */
            __structSize = (__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            // The size counts its own 4-byte prefix, so 4 or less cannot hold any field. A prefix
            // whose top bit is set becomes a negative int and fails here too. Example: at __index
            // 10 with a size of 74, the buffer limit must be at least 84.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
                return false;

            // From here on every check is against the struct's own end rather than the buffer's
            // end, so bytes that follow this struct are never read.
            __indexLimit = __index + __structSize;

            // Fewer than 4 bytes left means the struct ends here; JustEnd accepts that only when
            // the cursor sits exactly on the limit.
            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                // The length word counts the trailing zero byte. A value of 3 means two text bytes
                // plus the terminator.
                var __bytesToRead = ((uint)(__wireBytes[__currentIndex] 
                    << 24 | __wireBytes[__currentIndex + 1] 
                    << 16 | __wireBytes[__currentIndex + 2] 
                    << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // Adding a uint to an int promotes both to long, so a huge length such as
                // 0xFFFFFFFF fails this test instead of wrapping around.
                if (__currentIndex + __bytesToRead <= __indexLimit)
                {
                    if (__bytesToRead > 1)
                    {
                        // Only length − 1 bytes are decoded, dropping the terminator; the last
                        // byte is skipped without being checked for zero.
                        hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__bytesToRead - 1)));
                    }
                    else
                    {
                        hostname = string.Empty;
                    }

                    // The cursor moves past the full length, terminator included, to reach the
                    // next field.
                    __currentIndex += ((int)(__bytesToRead));
                }
                else
                {
                    goto JustFail;
                }
            }

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                var __bytesToRead = ((uint)(__wireBytes[__currentIndex] 
                    << 24 | __wireBytes[__currentIndex + 1] 
                    << 16 | __wireBytes[__currentIndex + 2] 
                    << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                if (__currentIndex + __bytesToRead <= __indexLimit)
                {
                    if (__bytesToRead > 1)
                    {
                        serialNumber = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__bytesToRead - 1)));
                    }
                    else
                    {
                        serialNumber = string.Empty;
                    }

                    __currentIndex += ((int)(__bytesToRead));
                }
                else
                {
                    goto JustFail;
                }
            }

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            // Each revision is four big-endian bytes with the first byte as the most significant.
            fWMajorRev = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            fWMinorRev = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            fWDotRev = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            fWBuildRev = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            // The value is read as a signed 32-bit word and cast to the enum, matching how packing
            // writes (Int32)type.
            type = (ERDType)((Int32)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                var __bytesToRead = ((uint)(__wireBytes[__currentIndex] 
                    << 24 | __wireBytes[__currentIndex + 1] 
                    << 16 | __wireBytes[__currentIndex + 2] 
                    << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                if (__currentIndex + __bytesToRead <= __indexLimit)
                {
                    if (__bytesToRead > 1)
                    {
                        primarySystemID = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__bytesToRead - 1)));
                    }
                    else
                    {
                        primarySystemID = string.Empty;
                    }

                    __currentIndex += ((int)(__bytesToRead));
                }
                else
                {
                    goto JustFail;
                }
            }

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            iPAddress = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                var __bytesToRead = ((uint)(__wireBytes[__currentIndex] 
                    << 24 | __wireBytes[__currentIndex + 1] 
                    << 16 | __wireBytes[__currentIndex + 2] 
                    << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                if (__currentIndex + __bytesToRead <= __indexLimit)
                {
                    if (__bytesToRead > 1)
                    {
                        deviceDescription = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__bytesToRead - 1)));
                    }
                    else
                    {
                        deviceDescription = string.Empty;
                    }

                    __currentIndex += ((int)(__bytesToRead));
                }
                else
                {
                    goto JustFail;
                }
            }

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            // Any nonzero byte among the four counts as true; packing itself writes 00 00 00 01 or
            // all zeros.
            locateMode = (__wireBytes[__currentIndex] != 0
                || __wireBytes[__currentIndex + 1] != 0
                || __wireBytes[__currentIndex + 2] != 0
                || __wireBytes[__currentIndex + 3] != 0);

            __currentIndex += 4;

            // This check differs from the others: a struct that ends right after locateMode
            // succeeds and leaves the MAC list as it was, without clearing it.
            if(__currentIndex == __indexLimit)
                goto JustExit;



            // The MAC list is emptied first, so it holds only the bytes read. A count that runs
            // past the struct end fails the whole unpack.
            macAddress.Clear();
            // The helper also fails when only 1 to 3 bytes remain, since it cannot read a count.
            // So, unlike the other fields, a partial count word is an error rather than an early
            // end.
            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, macAddress))
            {
              goto JustFail;
            }
            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                /* These next operations act a little strange, but are needed due to 
                   swapping around the C# endianness and the wire format endianness. */

                byte[] __sBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] };
                // BitConverter uses the host byte order, so reversing the big-endian wire bytes
                // gives the order it expects on a little-endian machine.
                locateLevel = BitConverter.ToSingle(__sBytes, 0);
                __currentIndex += 4;
            }

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                var __bytesToRead = ((uint)(__wireBytes[__currentIndex] 
                    << 24 | __wireBytes[__currentIndex + 1] 
                    << 16 | __wireBytes[__currentIndex + 2] 
                    << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                if (__currentIndex + __bytesToRead <= __indexLimit)
                {
                    if (__bytesToRead > 1)
                    {
                        factoryDefaultName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__bytesToRead - 1)));
                    }
                    else
                    {
                        factoryDefaultName = string.Empty;
                    }

                    __currentIndex += ((int)(__bytesToRead));
                }
                else
                {
                    goto JustFail;
                }
            }

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            // Decoded like locateMode: any nonzero byte among the four makes it true.
            isProtected = (__wireBytes[__currentIndex] != 0
                || __wireBytes[__currentIndex + 1] != 0
                || __wireBytes[__currentIndex + 2] != 0
                || __wireBytes[__currentIndex + 3] != 0);

            __currentIndex += 4;

            if(__currentIndex + 4 > __indexLimit)
                goto JustEnd;



            {
                var __bytesToRead = ((uint)(__wireBytes[__currentIndex] 
                    << 24 | __wireBytes[__currentIndex + 1] 
                    << 16 | __wireBytes[__currentIndex + 2] 
                    << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                if (__currentIndex + __bytesToRead <= __indexLimit)
                {
                    if (__bytesToRead > 1)
                    {
                        productHWRevision = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__bytesToRead - 1)));
                    }
                    else
                    {
                        productHWRevision = string.Empty;
                    }

                    __currentIndex += ((int)(__bytesToRead));
                }
                else
                {
                    goto JustFail;
                }
            }

            // Bytes left inside the struct after the last field are skipped without error, because
            // JustExit advances by the struct size rather than by the cursor.
            goto JustExit;

        JustEnd:
            /* A struct that ends exactly at a field boundary is still valid. */
            if (__currentIndex != __indexLimit)
                goto JustFail;

        // Advancing by the declared size keeps the caller aligned on the next struct even when a
        // trailing part of this one was not decoded.
        JustExit:
            __index = __index + __structSize;
            return true;

        // Reached when a string or the list overruns the struct, or when a struct ends inside a
        // field. The caller's index is not moved.
        JustFail:
            return false;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0; the private overload
        /// writes exactly that many bytes.
        /// </summary>
        public byte[] PackWireBytes()
        {
            var __byteLen = WireByteSize;
            var __wireBytes = new byte[__byteLen];

            var index = 0;
            PackWireBytes(__wireBytes, ref index, __byteLen);
            return __wireBytes;
        }

        /// <summary>
        /// The caller must supply at least WireByteSize free bytes from __index, or the writes run
        /// off the array and throw. On return, __index points just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize is written as the prefix and must equal the bytes written below, which
        /// WireByteSize guarantees only if no string or the list changes while packing runs.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = unchecked((byte)(__structSize >> 24));
            __destination[__index++] = unchecked((byte)(__structSize >> 16));
            __destination[__index++] = unchecked((byte)(__structSize >> 8));
            __destination[__index++] = unchecked((byte)(__structSize));

            {
                var __sBytes = System.Text.Encoding.UTF8.GetBytes(this.hostname);

                {
                    // The length written includes the zero terminator. For "ab" the output is 00
                    // 00 00 03 61 62 00, which is 2 + 5 bytes, as WireByteSize counts.
                    var __byteArrayLen = __sBytes.Length + 1;

                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 24));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 16));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 8));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen));
                }

                __sBytes.CopyTo(__destination, __index);
                __index += __sBytes.Length;
                __destination[__index++] = 0;
            }

            {
                var __sBytes = System.Text.Encoding.UTF8.GetBytes(this.serialNumber);

                {
                    var __byteArrayLen = __sBytes.Length + 1;

                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 24));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 16));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 8));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen));
                }

                __sBytes.CopyTo(__destination, __index);
                __index += __sBytes.Length;
                __destination[__index++] = 0;
            }
            // The four revisions go out big-endian, most significant byte first, mirroring the
            // shifts used when unpacking.
            __destination[__index++] = unchecked((byte)(this.fWMajorRev >> 24));
            __destination[__index++] = unchecked((byte)(this.fWMajorRev >> 16));
            __destination[__index++] = unchecked((byte)(this.fWMajorRev >> 8));
            __destination[__index++] = unchecked((byte)(this.fWMajorRev));
            __destination[__index++] = unchecked((byte)(this.fWMinorRev >> 24));
            __destination[__index++] = unchecked((byte)(this.fWMinorRev >> 16));
            __destination[__index++] = unchecked((byte)(this.fWMinorRev >> 8));
            __destination[__index++] = unchecked((byte)(this.fWMinorRev));
            __destination[__index++] = unchecked((byte)(this.fWDotRev >> 24));
            __destination[__index++] = unchecked((byte)(this.fWDotRev >> 16));
            __destination[__index++] = unchecked((byte)(this.fWDotRev >> 8));
            __destination[__index++] = unchecked((byte)(this.fWDotRev));
            __destination[__index++] = unchecked((byte)(this.fWBuildRev >> 24));
            __destination[__index++] = unchecked((byte)(this.fWBuildRev >> 16));
            __destination[__index++] = unchecked((byte)(this.fWBuildRev >> 8));
            __destination[__index++] = unchecked((byte)(this.fWBuildRev));
            // The enum goes out as its signed 32-bit value, so negative members survive the round
            // trip through the Int32 cast in unpacking.
            __destination[__index++] = unchecked((byte)(((Int32)this.type) >> 24));
            __destination[__index++] = unchecked((byte)(((Int32)this.type) >> 16));
            __destination[__index++] = unchecked((byte)(((Int32)this.type) >> 8));
            __destination[__index++] = unchecked((byte)((Int32)this.type));

            {
                var __sBytes = System.Text.Encoding.UTF8.GetBytes(this.primarySystemID);

                {
                    var __byteArrayLen = __sBytes.Length + 1;

                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 24));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 16));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 8));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen));
                }

                __sBytes.CopyTo(__destination, __index);
                __index += __sBytes.Length;
                __destination[__index++] = 0;
            }
            __destination[__index++] = unchecked((byte)(this.iPAddress >> 24));
            __destination[__index++] = unchecked((byte)(this.iPAddress >> 16));
            __destination[__index++] = unchecked((byte)(this.iPAddress >> 8));
            __destination[__index++] = unchecked((byte)(this.iPAddress));

            {
                var __sBytes = System.Text.Encoding.UTF8.GetBytes(this.deviceDescription);

                {
                    var __byteArrayLen = __sBytes.Length + 1;

                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 24));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 16));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 8));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen));
                }

                __sBytes.CopyTo(__destination, __index);
                __index += __sBytes.Length;
                __destination[__index++] = 0;
            }
            // A flag takes a full 4-byte word with the value in the last byte.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((locateMode) ? (byte)1 : (byte)0);
            // Writes a 4-byte count and then each byte; this position between locateMode and
            // locateLevel is where unpacking expects it.
            __PackHelper1(macAddress, __destination, ref __index);
            {
                // GetBytes uses the host byte order; taking the bytes in reverse produces
                // big-endian output on a little-endian machine, mirroring unpacking.
                var __sBytes = BitConverter.GetBytes(locateLevel);
                __destination[__index++] = __sBytes[3];
                __destination[__index++] = __sBytes[2];
                __destination[__index++] = __sBytes[1];
                __destination[__index++] = __sBytes[0];

            }

            {
                var __sBytes = System.Text.Encoding.UTF8.GetBytes(this.factoryDefaultName);

                {
                    var __byteArrayLen = __sBytes.Length + 1;

                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 24));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 16));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 8));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen));
                }

                __sBytes.CopyTo(__destination, __index);
                __index += __sBytes.Length;
                __destination[__index++] = 0;
            }
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((isProtected) ? (byte)1 : (byte)0);

            {
                var __sBytes = System.Text.Encoding.UTF8.GetBytes(this.productHWRevision);

                {
                    var __byteArrayLen = __sBytes.Length + 1;

                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 24));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 16));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen >> 8));
                    __destination[__index++] = unchecked((byte)(__byteArrayLen));
                }

                __sBytes.CopyTo(__destination, __index);
                __index += __sBytes.Length;
                __destination[__index++] = 0;
            }
        }

        #endregion

        #region Supporting members for IBAJsonClass
        /// <summary>
        /// Keys are the field names. The type is written as its enum name, the list as a JSON array
        /// of numbers, and the revisions and address as plain numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject { ["hostname"] = this.hostname, ["serialNumber"] = this.serialNumber, ["fWMajorRev"] = this.fWMajorRev, ["fWMinorRev"] = this.fWMinorRev, ["fWDotRev"] = this.fWDotRev, ["fWBuildRev"] = this.fWBuildRev, ["type"] = this.type.ToString(), ["primarySystemID"] = this.primarySystemID, ["iPAddress"] = this.iPAddress, ["deviceDescription"] = this.deviceDescription, ["locateMode"] = this.locateMode, ["macAddress"] = __ToJsonHelper1(this.macAddress), ["locateLevel"] = this.locateLevel, ["factoryDefaultName"] = this.factoryDefaultName, ["isProtected"] = this.isProtected, ["productHWRevision"] = this.productHWRevision };
        }

        /// <summary>
        /// Overwrites every field from the matching key. Conversions follow System.Text.Json node
        /// rules, and a value of the wrong kind throws partway through, leaving the fields already
        /// read assigned.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            hostname = (string)jvalue["hostname"];
            serialNumber = (string)jvalue["serialNumber"];
            fWMajorRev = (uint)jvalue["fWMajorRev"];
            fWMinorRev = (uint)jvalue["fWMinorRev"];
            fWDotRev = (uint)jvalue["fWDotRev"];
            fWBuildRev = (uint)jvalue["fWBuildRev"];
            // Parses the name that ToJson writes. Enum.Parse is case-sensitive here and throws
            // ArgumentException on an unknown name, but it also accepts a numeric string.
            type = (ERDType)Enum.Parse(typeof(ERDType),jvalue["type"].ToString());
            primarySystemID = (string)jvalue["primarySystemID"];
            iPAddress = (uint)jvalue["iPAddress"];
            deviceDescription = (string)jvalue["deviceDescription"];
            locateMode = (bool)jvalue["locateMode"];
            // The existing list is refilled rather than replaced, so the readonly field keeps its
            // instance.
            __FromJsonHelper1(jvalue["macAddress"], macAddress);
            locateLevel = (float)jvalue["locateLevel"];
            factoryDefaultName = (string)jvalue["factoryDefaultName"];
            isProtected = (bool)jvalue["isProtected"];
            productHWRevision = (string)jvalue["productHWRevision"];
        }
        #endregion

        /// <summary>
        /// Copies each byte into a new array in list order, so the JSON keeps the wire order of the
        /// MAC bytes.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<byte> __member)
        {
            JsonArray ja = new JsonArray();
            foreach(byte jitem in __member)
            {
                ja.Add(jitem);
            }
            return ja;
        }

        /// <summary>
        /// Clears the target list first so it ends up holding only the array's entries. Null
        /// entries are skipped, so an array such as [1, null, 2] yields two bytes. A node that is
        /// not an array fails the JsonArray cast.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
        {
            __l.Clear();
            foreach(JsonNode jitem in (JsonArray)jvalue)
            {
                if (jitem != null)
                {
                    __l.Add((byte)jitem);
                }
            }
        }

        /// <summary>
        /// Returns false for null and otherwise compares every field. String comparisons use
        /// ordinal ==, the MAC bytes are compared in order, and the float uses !=.
        /// </summary>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The direct cast throws InvalidCastException when the other object is a different
            // implementation of the interface.
            ERDCommonInfo __obj = (ERDCommonInfo)__otherObj;
            if (hostname != __obj.hostname)
            {
                return false;
            }
            if (serialNumber != __obj.serialNumber)
            {
                return false;
            }
            if (fWMajorRev != __obj.fWMajorRev)
            {
                return false;
            }
            if (fWMinorRev != __obj.fWMinorRev)
            {
                return false;
            }
            if (fWDotRev != __obj.fWDotRev)
            {
                return false;
            }
            if (fWBuildRev != __obj.fWBuildRev)
            {
                return false;
            }
            if (type != __obj.type)
            {
                return false;
            }
            if (primarySystemID != __obj.primarySystemID)
            {
                return false;
            }
            if (iPAddress != __obj.iPAddress)
            {
                return false;
            }
            if (deviceDescription != __obj.deviceDescription)
            {
                return false;
            }
            if (locateMode != __obj.locateMode)
            {
                return false;
            }
            if (!__CompareHelper1(macAddress, __obj.macAddress))
            {
                return false;
            }
            // Two objects whose locateLevel is NaN never compare equal, because NaN is unequal to
            // itself.
            if (locateLevel != __obj.locateLevel)
            {
                return false;
            }
            if (factoryDefaultName != __obj.factoryDefaultName)
            {
                return false;
            }
            if (isProtected != __obj.isProtected)
            {
                return false;
            }
            if (productHWRevision != __obj.productHWRevision)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count and appends that many single bytes to the list, moving
        /// the shared cursor. Returns false if the count word does not fit or the bytes run out
        /// before the count is reached.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool __parseResult = true;
            if(__currentIndex + 4 <= __indexLimit)
            {
                var __sequenceCount = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4; 
                // Comparing the int counter with the uint count promotes both to long, so every
                // count up to 0xFFFFFFFF is honoured and the limit check below stops the loop.
                for(int __i = 0; __i < __sequenceCount; ++__i)
                {
                    // Running out of bytes before the count is reached returns false, and the
                    // bytes read so far stay in the list.
                    if(__currentIndex >= __indexLimit)
                    {
                        __parseResult = (__currentIndex == __indexLimit);
                        goto FAIL_UNPACK;
                    }
                    Byte __item;
                    __item = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__item);
                }
                return __parseResult;
            }
            FAIL_UNPACK:
            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes and then each byte as is; the caller's buffer
        /// must have 4 + Count bytes free.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index) 
        {
            int __sequenceCount = __member.Count;

            __destination[__index++] = unchecked((byte)(__sequenceCount >> 24));
            __destination[__index++] = unchecked((byte)(__sequenceCount >> 16));
            __destination[__index++] = unchecked((byte)(__sequenceCount >> 8));
            __destination[__index++] = unchecked((byte)(__sequenceCount));
            foreach(Byte __item in __member)
            {
                __destination[__index++] = __item;
            }
        }

        /// <summary>
        /// Walks both sequences together and returns false at the first differing byte or as soon
        /// as one sequence runs out before the other. For example, [1, 2] against [1, 2, 3] fails
        /// at the final MoveNext check, while two empty lists are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable <byte> __item1, IEnumerable<byte> __item2)
        {
            using (IEnumerator<byte> __item1Enum = __item1.GetEnumerator(), __item2Enum = __item2.GetEnumerator())
            {
                while(__item1Enum.MoveNext())
                {
                    if(!__item2Enum.MoveNext())
                    {
                    return false;
                    }
                    if(__item1Enum.Current != __item2Enum.Current)
                    {
                    return false;
                    }
                }
                if(__item2Enum.MoveNext())
                {
                return false;
                }
                return true;
            }
        }
    }
}
