/*
 * Holds one device record (identifier and name strings, a list of IOCardType values, a numeric id,
 * an ERDType, MAC bytes, a protection flag and a revision string) and converts it to and from a
 * big-endian binary wire format and JSON, and compares two records field by field. WireByteSize
 * and the private PackWireBytes overload must describe the same layout: a 4-byte total size, then
 * each field in declaration order, with strings as a 4-byte length (UTF-8 bytes plus one), the
 * bytes and a zero byte, and lists as a 4-byte count followed by the items. UnpackWireBytes reads
 * that layout back and accepts a record that stops cleanly after certain fields, leaving the
 * fields it did not reach as they were. The JSON methods write enums by name and read them back
 * with Enum.Parse.
 */
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.InternalHWTypes;
using ERDType = Welvitec.CmdPipe.BOA2.InternalHWTypes.ERDType;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    /// <summary>
    /// Mutable record; the two lists are owned by the instance and exposed only through getters, so
    /// callers fill and edit them in place.
    /// </summary>
    public sealed class SpecificERDInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string primarySystemId;
        private string deviceDescription;
        /// <summary>
        /// Readonly reference: unpacking and FromJson add to this same list, and IOCards hands out
        /// the same object.
        /// </summary>
        private readonly List<IOCardType> iOCards;
        private string stationId;
        private uint serverDeviceId;
        /// <summary>
        /// Starts as ERD_TYPE_UNKNOWN until a record or JSON supplies a type.
        /// </summary>
        private ERDType internalDeviceType;
        /// <summary>
        /// Raw MAC bytes; the wire format gives the list its own count, so its length is not fixed
        /// at six.
        /// </summary>
        private readonly List<byte> macAddress;
        private string factoryDefaultName;
        private bool isProtected;
        private string productHWRevision;

        /// <summary>
        /// Strings start empty because WireByteSize and packing pass each one to
        /// Encoding.UTF8.GetBytes, which throws ArgumentNullException on a null string; the setters
        /// do not block null.
        /// </summary>
        public SpecificERDInfo()
        {
            this.primarySystemId = string.Empty;
            this.deviceDescription = string.Empty;
            this.iOCards = new List<IOCardType>();
            this.stationId = string.Empty;
            this.serverDeviceId = 0;
            this.internalDeviceType = ERDType.ERD_TYPE_UNKNOWN;
            this.macAddress = new List<byte>();
            this.factoryDefaultName = string.Empty;
            this.isProtected = false;
            this.productHWRevision = string.Empty;
        }

        public string PrimarySystemId
        {
            get { return this.primarySystemId; }
            set { this.primarySystemId = value; }
        }

        public string DeviceDescription
        {
            get { return this.deviceDescription; }
            set { this.deviceDescription = value; }
        }

        /// <summary>
        /// No setter: the list object is fixed, but its contents can change, and those changes
        /// alter WireByteSize.
        /// </summary>
        public List<IOCardType> IOCards
        {
            get { return this.iOCards; }
        }

        public string StationId
        {
            get { return this.stationId; }
            set { this.stationId = value; }
        }

        public uint ServerDeviceId
        {
            get { return this.serverDeviceId; }
            set { this.serverDeviceId = value; }
        }

        public ERDType InternalDeviceType
        {
            get { return this.internalDeviceType; }
            set { this.internalDeviceType = value; }
        }

        /// <summary>
        /// No setter, like IOCards; editing the returned list changes what is packed.
        /// </summary>
        public List<byte> MacAddress
        {
            get { return this.macAddress; }
        }

        public string FactoryDefaultName
        {
            get { return this.factoryDefaultName; }
            set { this.factoryDefaultName = value; }
        }

        public bool IsProtected
        {
            get { return this.isProtected; }
            set { this.isProtected = value; }
        }

        public string ProductHWRevision
        {
            get { return this.productHWRevision; }
            set { this.productHWRevision = value; }
        }

        /// <summary>
        /// Recomputed on every read from the current field values. Each string costs its UTF-8 byte
        /// count plus 5 (4-byte length and a zero byte), IO cards cost 4 plus 4 each, the id and
        /// type cost 8 together, the MAC costs 4 plus one per byte, and the flag costs 4. With
        /// everything empty the total is 49; two IO cards and a 6-byte MAC make it 49 + 8 + 6 = 63.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 4 +
                    (Encoding.UTF8.GetBytes(this.primarySystemId).Length + 5) +
                    (Encoding.UTF8.GetBytes(this.deviceDescription).Length + 5) +
                    (4 + (this.iOCards.Count * 4)) +
                    (Encoding.UTF8.GetBytes(this.stationId).Length + 5) +
                       8 +
                    (4 + this.macAddress.Count) +
                    (Encoding.UTF8.GetBytes(this.factoryDefaultName).Length + 5) +
                       4 +
                    (Encoding.UTF8.GetBytes(this.productHWRevision).Length + 5);
            }
        }

        /// <summary>
        /// False because the strings and both lists vary in length, so callers have to ask
        /// WireByteSize.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reports this class itself as the value type, matching AsValue returning the instance.
        /// </summary>
        public Type ValueType()
        {
            return typeof(SpecificERDInfo);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes a buffer that holds one record starting at offset 0; the whole array length is
        /// the upper bound.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index and no further than __indexLimit. Fields are
        /// assigned as they are decoded, so a failure partway leaves earlier fields updated and
        /// later ones unchanged. IOCards and MacAddress receive new entries after any they already
        /// hold. __index moves only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // At least the 4-byte size prefix has to fit, otherwise the result is false with
            // nothing read.
            bool __okSoFar = __currentIndex + 4 <= __indexLimit;
            if (__okSoFar)
            {
                // Big-endian size built in int arithmetic; a first byte of 0x80 or more yields a
                // negative value, which the next check rejects.
                __structSize = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++];
                // A size of 4 or less cannot hold any field, and a size running past the caller's
                // limit is refused before any field is read.
                if ((__structSize <= 4) || (__index + __structSize) > __indexLimit)
                {
                    __okSoFar = false;
                }
                else
                {
                    // From here on every bounds check uses the end of this record rather than the
                    // caller's limit, so fields cannot be read from the bytes that follow it.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        uint __primarySystemId_strLen;
                        __primarySystemId_strLen = (((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (uint)__wireBytes[__currentIndex++]);
                        // The sum is computed as long because an int and a uint are added, so a
                        // huge declared length fails this check instead of wrapping.
                        if (__currentIndex + __primarySystemId_strLen <= __indexLimit)
                        {
                            // A declared length of 0 or 1 gives an empty string.
                            if (__primarySystemId_strLen > 1)
                            {
                                // Decodes length minus one bytes, leaving out the terminator the
                                // packer adds; for "AB" the length is 3 and 2 bytes are decoded.
                                // The skipped byte's value is not checked.
                                this.primarySystemId = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__primarySystemId_strLen - 1));
                            }
                            else
                            {
                                this.primarySystemId = string.Empty;
                            }
                            // Skips the full declared length, terminator included, landing on the
                            // next field.
                            __currentIndex += (int)__primarySystemId_strLen;
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                uint __deviceDescription_strLen;
                                __deviceDescription_strLen = (((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (uint)__wireBytes[__currentIndex++]);
                                if (__currentIndex + __deviceDescription_strLen <= __indexLimit)
                                {
                                    if (__deviceDescription_strLen > 1)
                                    {
                                        this.deviceDescription = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__deviceDescription_strLen - 1));
                                    }
                                    else
                                    {
                                        this.deviceDescription = string.Empty;
                                    }
                                    __currentIndex += (int)__deviceDescription_strLen;
                                    // The record may end right after the description; that counts
                                    // as success and the remaining fields keep their current
                                    // values.
                                    if (__currentIndex == __indexLimit)
                                    {
                                        __okSoFar = true;
                                    }
                                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.iOCards))
                                    {
                                        // The IO card list was present but incomplete, or fewer
                                        // than 4 bytes were left for its count.
                                        __okSoFar = false;
                                    }
                                    else if (__currentIndex + 4 <= __indexLimit)
                                    {
                                        uint __stationId_strLen;
                                        __stationId_strLen = (((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (uint)__wireBytes[__currentIndex++]);
                                        if (__currentIndex + __stationId_strLen <= __indexLimit)
                                        {
                                            if (__stationId_strLen > 1)
                                            {
                                                this.stationId = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__stationId_strLen - 1));
                                            }
                                            else
                                            {
                                                this.stationId = string.Empty;
                                            }
                                            __currentIndex += (int)__stationId_strLen;
                                            if (__currentIndex + 4 <= __indexLimit)
                                            {
                                                // Big-endian unsigned id.
                                                serverDeviceId = (uint)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++]);
                                                if (__currentIndex + 4 <= __indexLimit)
                                                {
                                                    // The 32-bit value is cast straight to ERDType; a
                                                    // number with no named member is stored as it is.
                                                    internalDeviceType = (ERDType)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++]);
                                                    // Second clean stop point: a record may end after
                                                    // the device type, before the MAC list.
                                                    if (__currentIndex == __indexLimit)
                                                    {
                                                        __okSoFar = true;
                                                    }
                                                    else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.macAddress))
                                                    {
                                                        __okSoFar = false;
                                                    }
                                                    else if (__currentIndex + 4 <= __indexLimit)
                                                    {
                                                        uint __factoryDefaultName_strLen;
                                                        __factoryDefaultName_strLen = (((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (uint)__wireBytes[__currentIndex++]);
                                                        if (__currentIndex + __factoryDefaultName_strLen <= __indexLimit)
                                                        {
                                                            if (__factoryDefaultName_strLen > 1)
                                                            {
                                                                this.factoryDefaultName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__factoryDefaultName_strLen - 1));
                                                            }
                                                            else
                                                            {
                                                                this.factoryDefaultName = string.Empty;
                                                            }
                                                            __currentIndex += (int)__factoryDefaultName_strLen;
                                                            if (__currentIndex + 4 <= __indexLimit)
                                                            {
                                                                // Any non-zero byte among the four counts as true;
                                                                // the packer writes 0,0,0,1 for true.
                                                                isProtected = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
                                                                __currentIndex += 4;
                                                                if (__currentIndex + 4 <= __indexLimit)
                                                                {
                                                                    uint __productHWRevision_strLen;
                                                                    __productHWRevision_strLen = (((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (uint)__wireBytes[__currentIndex++]);
                                                                    if (__currentIndex + __productHWRevision_strLen <= __indexLimit)
                                                                    {
                                                                        if (__productHWRevision_strLen > 1)
                                                                        {
                                                                            this.productHWRevision = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__productHWRevision_strLen - 1));
                                                                        }
                                                                        else
                                                                        {
                                                                            this.productHWRevision = string.Empty;
                                                                        }
                                                                        __currentIndex += (int)__productHWRevision_strLen;
                                                                    }
                                                                    else
                                                                    {
                                                                        __okSoFar = false;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Reached when fewer than 4 bytes remain for the
                                                                    // revision length: success only if the record ends
                                                                    // exactly after the flag, failure if 1 to 3 stray
                                                                    // bytes remain.
                                                                    __okSoFar = __currentIndex == __indexLimit;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                __okSoFar = __currentIndex == __indexLimit;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            __okSoFar = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        __okSoFar = __currentIndex == __indexLimit;
                                                    }
                                                }
                                                else
                                                {
                                                    __okSoFar = __currentIndex == __indexLimit;
                                                }
                                            }
                                            else
                                            {
                                                // Same rule after the station id: a record ending
                                                // exactly here succeeds, a partial id field fails.
                                                __okSoFar = __currentIndex == __indexLimit;
                                            }
                                        }
                                        else
                                        {
                                            __okSoFar = false;
                                        }
                                    }
                                    else
                                    {
                                        // The IO card list decoded, but fewer than 4 bytes remain
                                        // for the station id length; only an exact end is
                                        // accepted.
                                        __okSoFar = __currentIndex == __indexLimit;
                                    }
                                }
                                else
                                {
                                    __okSoFar = false;
                                }
                            }
                            else
                            {
                                __okSoFar = __currentIndex == __indexLimit;
                            }
                        }
                        else
                        {
                            __okSoFar = false;
                        }
                    }
                    else
                    {
                        // With a declared size of 5 to 7, fewer than 4 bytes follow the prefix and
                        // the record does not end at the prefix, so this yields false.
                        __okSoFar = __currentIndex == __indexLimit;
                    }
                }
            }
            // Moves by the declared size, not by the bytes consumed, so bytes inside the record
            // beyond the last known field are skipped; with a size of 80 and 63 bytes used, the
            // next read still starts 80 bytes on.
            if (__okSoFar)
            {
                __index += __structSize;
            }
            return __okSoFar;
        }

        /// <summary>
        /// Sizes the array with WireByteSize and fills it exactly; the first four bytes repeat that
        /// size.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }


        /// <summary>
        /// The destination must have WireByteSize free bytes from __index, otherwise an
        /// IndexOutOfRangeException is thrown partway through; __index ends just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        /// <summary>
        /// Writes the fields in the order UnpackWireBytes reads them. __structSize is written as
        /// the prefix, so it must equal the bytes actually written, which holds when it comes from
        /// WireByteSize on unchanged fields.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Big-endian: the most significant byte first; each (byte) cast keeps the low 8 bits
            // of the shifted value.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            byte[] __tempID1 = Encoding.UTF8.GetBytes(this.primarySystemId);
            // The length on the wire includes the terminating zero, which the reader drops when
            // decoding.
            int __id1_totalLen = __tempID1.Length + 1;
            __destination[__index++] = (byte)(__id1_totalLen >> 24);
            __destination[__index++] = (byte)(__id1_totalLen >> 16);
            __destination[__index++] = (byte)(__id1_totalLen >> 8);
            __destination[__index++] = (byte)(__id1_totalLen);
            __tempID1.CopyTo(__destination, __index);
            __index += __tempID1.Length;
            // Terminator byte counted in the length above.
            __destination[__index++] = 0;
            byte[] __tempID2 = Encoding.UTF8.GetBytes(this.deviceDescription);
            int __id2_totalLen = __tempID2.Length + 1;
            __destination[__index++] = (byte)(__id2_totalLen >> 24);
            __destination[__index++] = (byte)(__id2_totalLen >> 16);
            __destination[__index++] = (byte)(__id2_totalLen >> 8);
            __destination[__index++] = (byte)(__id2_totalLen);
            __tempID2.CopyTo(__destination, __index);
            __index += __tempID2.Length;
            __destination[__index++] = 0;
            // IO cards go between the description and the station id, with a 4-byte count and 4
            // bytes per card.
            __PackHelper1(this.iOCards, __destination, ref __index);
            byte[] __tempID3 = Encoding.UTF8.GetBytes(this.stationId);
            int __id3_totalLen = __tempID3.Length + 1;
            __destination[__index++] = (byte)(__id3_totalLen >> 24);
            __destination[__index++] = (byte)(__id3_totalLen >> 16);
            __destination[__index++] = (byte)(__id3_totalLen >> 8);
            __destination[__index++] = (byte)(__id3_totalLen);
            __tempID3.CopyTo(__destination, __index);
            __index += __tempID3.Length;
            __destination[__index++] = 0;
            // Id then device type, 4 bytes each, big-endian.
            __destination[__index++] = (byte)((serverDeviceId) >> 24);
            __destination[__index++] = (byte)((serverDeviceId) >> 16);
            __destination[__index++] = (byte)((serverDeviceId) >> 8);
            __destination[__index++] = (byte)(serverDeviceId);
            __destination[__index++] = (byte)(((int) internalDeviceType) >> 24);
            __destination[__index++] = (byte)(((int) internalDeviceType) >> 16);
            __destination[__index++] = (byte)(((int) internalDeviceType) >> 8);
            __destination[__index++] = (byte)((int) internalDeviceType);
            // MAC list after the device type: a 4-byte count, then one byte per entry.
            __PackHelper2(this.macAddress, __destination, ref __index);
            byte[] __tempID8 = Encoding.UTF8.GetBytes(this.factoryDefaultName);
            int __id8_totalLen = __tempID8.Length + 1;
            __destination[__index++] = (byte)(__id8_totalLen >> 24);
            __destination[__index++] = (byte)(__id8_totalLen >> 16);
            __destination[__index++] = (byte)(__id8_totalLen >> 8);
            __destination[__index++] = (byte)(__id8_totalLen);
            __tempID8.CopyTo(__destination, __index);
            __index += __tempID8.Length;
            __destination[__index++] = 0;
            // Three zero bytes, then 1 or 0, make the 4-byte protection flag.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((isProtected) ? 1 : 0);
            byte[] __tempID10 = Encoding.UTF8.GetBytes(this.productHWRevision);
            int __id10_totalLen = __tempID10.Length + 1;
            __destination[__index++] = (byte)(__id10_totalLen >> 24);
            __destination[__index++] = (byte)(__id10_totalLen >> 16);
            __destination[__index++] = (byte)(__id10_totalLen >> 8);
            __destination[__index++] = (byte)(__id10_totalLen);
            __tempID10.CopyTo(__destination, __index);
            __index += __tempID10.Length;
            __destination[__index++] = 0;
        }


        /// <summary>
        /// Strings, id and flag become JSON values; the device type and each IO card become enum
        /// names, and the MAC becomes an array of numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "primarySystemId", primarySystemId },
                { "deviceDescription", deviceDescription },
                { "iOCards", __ToJsonHelper1(iOCards) },
                { "stationId", stationId },
                { "serverDeviceId", serverDeviceId },
                { "internalDeviceType", internalDeviceType.ToString() },
                { "macAddress", __ToJsonHelper2(macAddress) },
                { "factoryDefaultName", factoryDefaultName },
                { "isProtected", isProtected },
                { "productHWRevision", productHWRevision },
            };
        }

        /// <summary>
        /// Each string is read with an explicit cast, so a JSON null stores null, which packing
        /// cannot encode. The lists get entries added after any they already hold. Enum names go
        /// through Enum.Parse, which is case-sensitive and throws on names it does not know.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            primarySystemId = (string) jvalue["primarySystemId"];
            deviceDescription = (string) jvalue["deviceDescription"];
            __FromJsonHelper1(jvalue["iOCards"], this.iOCards);
            stationId = (string) jvalue["stationId"];
            // The number must convert to uint, so a negative or non-numeric value throws.
            serverDeviceId = (uint) jvalue["serverDeviceId"];
            // Enum.Parse also accepts a numeric string, so an undefined type value that ToJson
            // wrote as a number reads back as the same value. A missing key gives null and the
            // ToString call throws NullReferenceException.
            internalDeviceType = (ERDType) Enum.Parse(typeof(ERDType), jvalue["internalDeviceType"]!.ToString());
            __FromJsonHelper2(jvalue["macAddress"], this.macAddress);
            factoryDefaultName = (string) jvalue["factoryDefaultName"];
            isProtected = (bool) jvalue["isProtected"];
            productHWRevision = (string) jvalue["productHWRevision"];
        }

        /// <summary>
        /// Writes each card by name; a value with no named member comes out as its number, which
        /// Enum.Parse reads back.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<IOCardType> __member)
        {
            JsonArray __jarray = new JsonArray();
            foreach (var __item in __member)
            {
                __jarray.Add(((IOCardType)__item).ToString());
            }
            return __jarray;
        }

        /// <summary>
        /// Each byte becomes a JSON number from 0 to 255.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            JsonArray __jarray = new JsonArray();
            foreach (var __item in __member)
            {
                __jarray.Add(((byte)__item));
            }
            return __jarray;
        }

        /// <summary>
        /// Expects a JSON array of strings; anything else fails the cast or GetValue&lt;string&gt;.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<IOCardType> __l)
        {
            foreach (var __jitem in (JsonArray)jvalue!)
            {
                __l.Add((IOCardType) Enum.Parse(typeof(IOCardType), __jitem!.GetValue<string>()!));
            }
        }

        /// <summary>
        /// Each element has to be read as a byte, so the array must hold numbers.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
        {
            foreach (var __jitem in (JsonArray)jvalue!)
            {
                __l.Add(__jitem!.GetValue<byte>());
            }
        }

        /// <summary>
        /// Compares every field, ordinal for strings and in order for the lists, so [A,B] and [B,A]
        /// differ.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null never matches.
            if (__otherObj == null)
            {
                return false;
            }
            // A direct cast, so an object of another type throws InvalidCastException instead of
            // returning false.
            SpecificERDInfo __other = (SpecificERDInfo) __otherObj;
            if (this.primarySystemId != __other.primarySystemId) {
                return false;
            }
            if (this.deviceDescription != __other.deviceDescription) {
                return false;
            }
            if (!__CompareHelper1(this.iOCards, __other.iOCards)) {
                return false;
            }
            if (this.stationId != __other.stationId) {
                return false;
            }
            if (this.serverDeviceId != __other.serverDeviceId) {
                return false;
            }
            if (this.internalDeviceType != __other.internalDeviceType) {
                return false;
            }
            if (!__CompareHelper2(this.macAddress, __other.macAddress)) {
                return false;
            }
            if (this.factoryDefaultName != __other.factoryDefaultName) {
                return false;
            }
            if (this.isProtected != __other.isProtected) {
                return false;
            }
            if (this.productHWRevision != __other.productHWRevision) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte card count, then 4 bytes per card, added to __sequenceList. It fails if
        /// the count does not fit or a card runs past __indexLimit. Cards read before the failure
        /// stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<IOCardType> __sequenceList)
        {
            bool __okSoFar = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __seqSize;
                __seqSize = (uint)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++]);
                // The count is not checked against the remaining space up front; a large count
                // simply runs into the per-item bounds check.
                for (int __count = 0; __count < __seqSize; __count++)
                {
                    // Stops at the first card that would cross the record end.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }
                    IOCardType __tempIOCardType;
                    // Each card is a big-endian 32-bit value cast to IOCardType without range
                    // checks.
                    __tempIOCardType = (IOCardType)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++]);
                    __sequenceList.Add((IOCardType) __tempIOCardType);
                }
                return __okSoFar;
            }
            return false;
        }

        /// <summary>
        /// Same scheme as the card reader, but each element is one byte.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool __okSoFar = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __seqSize;
                __seqSize = (uint)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++]);
                for (int __count = 0; __count < __seqSize; __count++)
                {
                    // One byte per element, so only the current index has to be inside the limit.
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }
                    byte __tempbyte;
                    __tempbyte = (byte)__wireBytes[__currentIndex++];
                    __sequenceList.Add((byte) __tempbyte);
                }
                return __okSoFar;
            }
            return false;
        }

        /// <summary>
        /// Count first, then each card as its big-endian int value; the 4 + 4·Count bytes match
        /// WireByteSize.
        /// </summary>
        private void __PackHelper1(List<IOCardType> __member, byte[] __destination, ref int __index)
        {
            int __memberSize;
            __memberSize = __member.Count;
            __destination[__index++] = (byte)(__memberSize >> 24);
            __destination[__index++] = (byte)(__memberSize >> 16);
            __destination[__index++] = (byte)(__memberSize >> 8);
            __destination[__index++] = (byte)(__memberSize);
            foreach (var __ps_item in __member)
            {
                __destination[__index++] = (byte)(((int)__ps_item) >> 24);
                __destination[__index++] = (byte)(((int)__ps_item) >> 16);
                __destination[__index++] = (byte)(((int)__ps_item) >> 8);
                __destination[__index++] = (byte)((int)__ps_item);
            }
        }

        /// <summary>
        /// Count first, then the raw bytes; the 4 + Count bytes match WireByteSize.
        /// </summary>
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __memberSize;
            __memberSize = __member.Count;
            __destination[__index++] = (byte)(__memberSize >> 24);
            __destination[__index++] = (byte)(__memberSize >> 16);
            __destination[__index++] = (byte)(__memberSize >> 8);
            __destination[__index++] = (byte)(__memberSize);
            foreach (var __ps_item in __member)
            {
                __destination[__index++] = (byte)(__ps_item);
            }
        }
        /// <summary>
        /// Walks both sequences in step, so they must match in length and order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<IOCardType> __item1, IEnumerable<IOCardType> __item2)
        {
            using var __item2Enumerator = __item2.GetEnumerator();
            foreach (var __item1elem in __item1)
            {
                // The second sequence ran out first, so it is shorter.
                if (!__item2Enumerator.MoveNext())
                {
                    return false;
                }
                if (__item1elem != __item2Enumerator.Current) {
                    return false;
                }
            }
            // After the first sequence ends, any element left in the second makes them unequal;
            // [1,2] against [1,2,3] reaches here and returns false.
            return (!__item2Enumerator.MoveNext());

        }

        /// <summary>
        /// Same walk as __CompareHelper1, for the MAC bytes.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var __item2Enumerator = __item2.GetEnumerator();
            foreach (var __item1elem in __item1)
            {
                if (!__item2Enumerator.MoveNext())
                {
                    return false;
                }
                if (__item1elem != __item2Enumerator.Current) {
                    return false;
                }
            }
            return (!__item2Enumerator.MoveNext());

        }

    }

} // namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
