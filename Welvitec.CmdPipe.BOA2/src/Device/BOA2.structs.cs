/*
 * Defines value classes that travel both as a compact byte format and as JSON: a workplace
 * identity of three strings, point and rectangle geometry, a host's redundancy state, and network
 * and connection status. On the wire each object is a 4-byte big-endian total length followed by
 * its fields in declaration order. Strings are written as a 4-byte length that counts a trailing
 * zero, then the UTF-8 bytes, then the zero; ints and enums take 4 big-endian bytes, and nested
 * objects embed their own length-prefixed block. Unpacking reads the length and keeps all further
 * reads inside that span. It accepts a block that stops early at a field boundary and, on success,
 * moves the caller's index past the declared length. Packing computes WireByteSize first so the
 * allocated buffer and the written header match the bytes that follow, while ToJson/FromJson map
 * fields to camelCase keys and ValueEquals compares field by field.
 */
using WelvitecDevices;
#region Package ClipeFwEnvCommon.Boa2Dev

namespace Welvitec.CmdPipe.BOA2.Device
{
    //Workplace info
    public sealed class WorkplaceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Backing fields are set to empty strings by the constructor. The setters store whatever
        /// is assigned, and WireByteSize and packing pass these strings to Encoding.UTF8.GetBytes,
        /// so they must be non-null when the object is sized or packed.
        /// </summary>
        private string deviceId = null!;
        private string locationId = null!;
        private string orgId = null!;

        public string DeviceId
        {
            get
            {
                return deviceId;
            }
            set
            {
                deviceId = value;
            }
        }
        public string LocationId
        {
            get
            {
                return locationId;
            }
            set
            {
                locationId = value;
            }
        }
        public string OrgId
        {
            get
            {
                return orgId;
            }
            set
            {
                orgId = value;
            }
        }

        /// <summary>
        /// Empty strings make a fresh instance packable at once; its WireByteSize is 4 + 3 × (4 + 0
        /// + 1) = 19 bytes.
        /// </summary>
        public WorkplaceInfo()
        {
            deviceId = string.Empty;
            locationId = string.Empty;
            orgId = string.Empty;
        }

        public int WireByteSize
        {
            get
            {
                // Each string is re-encoded on every read, so the size always follows the current
                // property values; each string costs a 4-byte length, its UTF-8 bytes and one
                // terminating zero. Example: deviceId "ab" with the other two empty gives 4 + (4 +
                // 2 + 1) + 5 + 5 = 21.
                return 4 /* size */ + (4 /* size */ + System.Text.Encoding.UTF8.GetBytes(deviceId).Length + 1 /* <\0> */) + (4 /* size */ + System.Text.Encoding.UTF8.GetBytes(locationId).Length + 1 /* <\0> */) + (4 /* size */ + System.Text.Encoding.UTF8.GetBytes(orgId).Length + 1 /* <\0> */);
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // False because the encoded length depends on the string contents.
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.Device.WorkplaceInfo);
        }

        public object AsValue()
        {
            // Returns this instance, not a copy, so changes made through the result show up here.
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Decodes from the start of the array with the whole array as limit; the advanced
            // index is not returned.
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes one length-prefixed block at __index without reading past __indexLimit. On
        /// success it returns true and __index moves past the declared block. On failure __index is
        /// unchanged, but fields decoded before the failing point keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Reads use a copy of the position so the caller's index moves only once the whole
            // block is accepted.
            int __currentIndex = __index;
            int __structSize = 0;
            // With fewer than four bytes left even the length header can't be read, so the result
            // starts out false and stays false.
            bool success = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian header: bytes 00 00 00 13 give 19. A first byte of 0x80 or more makes
                // the int negative, which the check below rejects.
                __structSize = __wireBytes[__currentIndex++] << 24; // MSB
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++]; // LSB
                // A size of 4 or less leaves no room for any field, and a size reaching past the
                // limit would run off the available data; both reject the block.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    // From here the limit is the block's own end, so no field can read into
                    // whatever follows this block in the buffer.
                    __indexLimit = __index + __structSize;
                    // If the block ends exactly at this field boundary, the result is true and
                    // this field and all later ones keep their current values. One to three stray
                    // bytes before the end make the result false instead.
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        success = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // The length counts the terminator, so a value of 3 covers two UTF-8 bytes
                        // plus the zero byte.
                        uint __valSize = (uint)__wireBytes[__currentIndex++] << 24;
                        __valSize |= (uint)__wireBytes[__currentIndex++] << 16;
                        __valSize |= (uint)__wireBytes[__currentIndex++] << 8;
                        __valSize |= (uint)__wireBytes[__currentIndex++];
                        // Compared as unsigned so a very large length can't turn negative and pass
                        // the bounds check.
                        if (__valSize > (uint)(__indexLimit - __currentIndex))
                        {
                            success = false;
                        }
                        else
                        {
                            // Only __valSize - 1 bytes are decoded, so the terminator is dropped
                            // without being inspected; lengths 0 and 1 both give an empty string.
                            deviceId = ((__valSize > 1) ? (System.Text.Encoding.UTF8.GetString(__wireBytes, (int)__currentIndex, (int)(__valSize - 1))) : (string.Empty));
                            // Moves past the text and its terminator; a length of 0 moves nothing.
                            __currentIndex = (int)(__currentIndex + __valSize);
                            if ((__currentIndex + 4) > __indexLimit)
                            {
                                success = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // locationId follows the same length, bytes and terminator layout
                                // as deviceId.
                                uint __valSize_1 = ((uint)__wireBytes[__currentIndex++]) << 24;
                                __valSize_1 |= ((uint)__wireBytes[__currentIndex++]) << 16;
                                __valSize_1 |= ((uint)__wireBytes[__currentIndex++]) << 8;
                                __valSize_1 |= (uint)__wireBytes[__currentIndex++];
                                if (__valSize_1 > (uint)(__indexLimit - __currentIndex))
                                {
                                    success = false;
                                }
                                else
                                {
                                    locationId = ((__valSize_1 > 1) ? (System.Text.Encoding.UTF8.GetString(__wireBytes, (int)__currentIndex, (int)(__valSize_1 - 1))) : (string.Empty));
                                    __currentIndex = (int)(__currentIndex + __valSize_1);
                                    if ((__currentIndex + 4) > __indexLimit)
                                    {
                                        success = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        // orgId is the last field read; any bytes after it inside
                                        // the declared size are never decoded.
                                        uint __valSize_2 = (uint)__wireBytes[__currentIndex++] << 24;
                                        __valSize_2 |= (uint)(__wireBytes[__currentIndex++]) << 16;
                                        __valSize_2 |= (uint)(__wireBytes[__currentIndex++]) << 8;
                                        __valSize_2 |= (uint)__wireBytes[__currentIndex++];
                                        if (__valSize_2 > (uint)(__indexLimit - __currentIndex))
                                        {
                                            success = false;
                                        }
                                        else
                                        {
                                            orgId = ((__valSize_2 > 1) ? (System.Text.Encoding.UTF8.GetString(__wireBytes, (int)__currentIndex, (int)(__valSize_2 - 1))) : (string.Empty));
                                            __currentIndex = (int)(__currentIndex + __valSize_2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (success)
            {
                // The index advances by the declared size, not by the bytes consumed, so extra
                // trailing bytes inside the block are skipped and the caller lands on the next
                // block.
                __index = __index + __structSize;
            }
            return success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the header written below equals the array
        /// length.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must supply room for WireByteSize bytes from __index; afterwards __index
        /// points just past the block. A too-small array throws IndexOutOfRangeException partway
        /// through, after some bytes are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the header, then the fields in the order UnpackWireBytes reads them. __structSize
        /// is written only into the header, so it has to equal four plus the field bytes that
        /// follow.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24); // MSB
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize; // LSB
            byte[] __encoded = null!;
            int __valSize = 0;
            // Example: "ab" is written as 00 00 00 03 61 62 00, where the length 3 includes the
            // terminator.
            __encoded = System.Text.Encoding.UTF8.GetBytes(deviceId);
            __valSize = __encoded.Length + 1;
            __destination[__index++] = (byte)(__valSize >> 24); // MSB
            __destination[__index++] = (byte)(__valSize >> 16);
            __destination[__index++] = (byte)(__valSize >> 8);
            __destination[__index++] = (byte)__valSize; // LSB
            __encoded.CopyTo(__destination, __index);
            __index += __encoded.Length;
            // Terminating zero, already counted in the length written above.
            __destination[__index++] = 0;
            __encoded = System.Text.Encoding.UTF8.GetBytes(locationId);
            __valSize = __encoded.Length + 1;
            __destination[__index++] = (byte)(__valSize >> 24); // MSB
            __destination[__index++] = (byte)(__valSize >> 16);
            __destination[__index++] = (byte)(__valSize >> 8);
            __destination[__index++] = (byte)__valSize; // LSB
            __encoded.CopyTo(__destination, __index);
            __index += __encoded.Length;
            __destination[__index++] = 0;
            __encoded = System.Text.Encoding.UTF8.GetBytes(orgId);
            __valSize = __encoded.Length + 1;
            __destination[__index++] = (byte)(__valSize >> 24); // MSB
            __destination[__index++] = (byte)(__valSize >> 16);
            __destination[__index++] = (byte)(__valSize >> 8);
            __destination[__index++] = (byte)__valSize; // LSB
            __encoded.CopyTo(__destination, __index);
            __index += __encoded.Length;
            __destination[__index++] = 0;
        }

        /// <summary>
        /// JSON keys are the camelCase field names, not the PascalCase property names.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __valnode;
            System.Text.Json.Nodes.JsonNode __jstruct = new System.Text.Json.Nodes.JsonObject();
            __valnode = deviceId;
            __jstruct["deviceId"] = __valnode;
            __valnode = locationId;
            __jstruct["locationId"] = __valnode;
            __valnode = orgId;
            __jstruct["orgId"] = __valnode;
            return __jstruct;
        }

        /// <summary>
        /// Expects the three keys that ToJson writes and overwrites each field from its node; the
        /// empty-string defaults from the constructor are not applied here.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            deviceId = (System.String)jvalue["deviceId"];
            locationId = (System.String)jvalue["locationId"];
            orgId = (System.String)jvalue["orgId"];
        }

        /// <summary>
        /// A null argument gives false; an argument of another class fails the cast with
        /// InvalidCastException. Strings are compared by value with !=.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            WorkplaceInfo other = (WorkplaceInfo)__otherObj;
            if (deviceId != other.deviceId)
            {
                return false;
            }
            if (locationId != other.locationId)
            {
                return false;
            }
            if (orgId != other.orgId)
            {
                return false;
            }
            return true;
        }
    }

    //Geometry struct definitions
    public sealed class PointType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Coordinates start at zero; a decoded block that ends before a coordinate leaves its
        /// previous value.
        /// </summary>
        private int x = 0;
        private int y = 0;
        // Constructor
        public PointType()
        {
        }

        // Attributes.
        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        // IBAWireBytes
        public int WireByteSize
        {
            get
            {
                // Fixed 12 bytes: the 4-byte header plus two 4-byte big-endian ints.
                return 3 * 4;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // True because neither field varies in size.
                return true;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.Device.PointType);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Decodes from offset 0 with the whole array as limit.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Same framing as the other classes, but the fields are two raw 4-byte ints with no
        /// per-field length.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool success = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = __wireBytes[__currentIndex++] << 24; // MSB
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++]; // LSB
                // A size of 4 or less, or one past the limit, rejects the block.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // A block that ends right after its header is accepted and leaves both
                    // coordinates as they were.
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        success = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Each byte is promoted to int before shifting, so FF FF FF FF rebuilds -1
                        // and negative coordinates survive the byte truncation done when packing.
                        x = __wireBytes[__currentIndex++] << 24;
                        x |= __wireBytes[__currentIndex++] << 16;
                        x |= __wireBytes[__currentIndex++] << 8;
                        x |= __wireBytes[__currentIndex++];
                        // An 8-byte block carries only x; y keeps its value.
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            success = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            y = __wireBytes[__currentIndex++] << 24;
                            y |= __wireBytes[__currentIndex++] << 16;
                            y |= __wireBytes[__currentIndex++] << 8;
                            y |= __wireBytes[__currentIndex++];
                        }
                    }
                }
            }
            if (success)
            {
                // Advancing by the declared size skips any bytes after y inside the block.
                __index = __index + __structSize;
            }
            return success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            // The 12-byte array is filled from offset 0 and its header reads 12.
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Needs 12 free bytes from __index; __index ends 12 bytes further on.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Example: x = 1, y = -1 pack as 00 00 00 0C 00 00 00 01 FF FF FF FF.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24); // MSB
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize; // LSB
            __destination[__index++] = (byte)(x >> 24); // MSB
            __destination[__index++] = (byte)(x >> 16);
            __destination[__index++] = (byte)(x >> 8);
            __destination[__index++] = (byte)x; // LSB
            __destination[__index++] = (byte)(y >> 24); // MSB
            __destination[__index++] = (byte)(y >> 16);
            __destination[__index++] = (byte)(y >> 8);
            __destination[__index++] = (byte)y; // LSB
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __valnode = null!;
            System.Text.Json.Nodes.JsonNode __jstruct = new System.Text.Json.Nodes.JsonObject();
            // Both ints become JSON numbers under "x" and "y".
            __valnode = x;
            __jstruct["x"] = __valnode;
            __valnode = y;
            __jstruct["y"] = __valnode;
            return __jstruct;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Reads back the numbers that ToJson writes under the same two keys.
            x = (int)jvalue["x"];
            y = (int)jvalue["y"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException if the argument is not a PointType.
            PointType other = (PointType)__otherObj;
            if (x != other.x)
            {
                return false;
            }
            if (y != other.y)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A rectangle given by two PointType corners. Each corner is packed as its own 12-byte
    /// length-prefixed block inside the rectangle's block.
    /// </summary>
    public sealed class RectType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The corners are readonly references created once in the constructor; callers change them
        /// through Point0 and Point1 instead of replacing them.
        /// </summary>
        private readonly PointType point0;
        private readonly PointType point1;
        // Constructor
        public RectType()
        {
            point0 = new PointType();
            point1 = new PointType();
        }

        // Attributes.
        public PointType Point0
        {
            get
            {
                return point0;
            }
        }
        public PointType Point1
        {
            get
            {
                return point1;
            }
        }

        // IBAWireBytes
        public int WireByteSize
        {
            get
            {
                // Nested sizes already include their own headers, so the total is 4 + 12 + 12 =
                // 28.
                return 4 /* size */ + point0.WireByteSize + point1.WireByteSize;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // Stays constant because both corners have a fixed 12-byte size.
                return true;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.Device.RectType);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Decodes from offset 0 with the whole array as limit.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Framing is the same as in the other classes. Each corner is decoded by
        /// PointType.UnpackWireBytes with the rectangle's end as its limit, and that call moves
        /// __currentIndex past the corner's declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool success = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = __wireBytes[__currentIndex++] << 24; // MSB
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++]; // LSB
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        success = true;
                    }
                    else if (!point0.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        success = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        success = true;
                    }
                    else if (!point1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        success = false;
                    }
                }
            }
            if (success)
            {
                // Advances by the rectangle's declared size; extra bytes after point1 inside the
                // block are skipped.
                __index = __index + __structSize;
            }
            return success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the 4-byte header, then each corner, and each corner writes its own header
        /// through its public PackWireBytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24); // MSB
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize; // LSB
            point0.PackWireBytes(__destination, ref __index);
            point1.PackWireBytes(__destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __valnode = null!;
            System.Text.Json.Nodes.JsonNode __jstruct = new System.Text.Json.Nodes.JsonObject();
            // Corners become nested JSON objects under "point0" and "point1".
            __valnode = point0.ToJson();
            __jstruct["point0"] = __valnode;
            __valnode = point1.ToJson();
            __jstruct["point1"] = __valnode;
            return __jstruct;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The corners are filled in place because the fields are readonly.
            point0.FromJson(jvalue["point0"]);
            point1.FromJson(jvalue["point1"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            RectType other = (RectType)__otherObj;
            // The comparison delegates to PointType.ValueEquals, corner by corner.
            if (!point0.ValueEquals(other.point0))
            {
                return false;
            }
            if (!point1.ValueEquals(other.point1))
            {
                return false;
            }
            return true;
        }
    }
    //END Geometry struct definitions
}
#endregion

#region Package ClipeFwEnvCommon.CmdpipeRedundancyManagerIface

namespace Welvitec.CmdPipe.BOA2.RedundancyManagerInterface
{

    /// <summary>
    /// Pairs a host name with a WireDeviceState. The name is length-prefixed text followed by the
    /// state as a 4-byte big-endian number.
    /// </summary>
    public sealed class WireDeviceStateStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string hostname = null!;
        private WireDeviceState state;
        public WireDeviceStateStruct()
        {
            hostname = string.Empty;
            // The state is INVALID_WIREDEVICESTATE until it is set or decoded.
            state = WireDeviceState.INVALID_WIREDEVICESTATE;
        }

        public string Hostname
        {
            get
            {
                return hostname;
            }
            set
            {
                hostname = value;
            }
        }
        public WireDeviceState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        public int WireByteSize
        {
            get
            {
                // Example: hostname "node1" (5 UTF-8 bytes) gives 4 + (4 + 5 + 1) + 4 = 18.
                return 4 /* size */ + (4 /* size */ + System.Text.Encoding.UTF8.GetBytes(hostname).Length + 1 /* <\0> */) + 4;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // False because the length depends on the host name.
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceStateStruct);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Decodes from offset 0 with the whole array as limit.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads hostname and then state inside the declared block, using the same rules for early
        /// block ends and bounds as WorkplaceInfo.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool success = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = __wireBytes[__currentIndex++] << 24; // MSB
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++]; // LSB
                // A size of 4 or less, or one past the limit, rejects the block.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        success = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        uint __valSize = (uint)__wireBytes[__currentIndex++] << 24;
                        __valSize |= (uint)__wireBytes[__currentIndex++] << 16;
                        __valSize |= (uint)__wireBytes[__currentIndex++] << 8;
                        __valSize |= (uint)__wireBytes[__currentIndex++];
                        // The unsigned comparison keeps a huge string length from passing the
                        // bounds check.
                        if (__valSize > (uint)(__indexLimit - __currentIndex))
                        {
                            success = false;
                        }
                        else
                        {
                            // The terminator byte is left out of the decoded text; lengths 0 and 1
                            // give an empty string.
                            hostname = ((__valSize > 1) ? (System.Text.Encoding.UTF8.GetString(__wireBytes, (int)__currentIndex, (int)(__valSize - 1))) : (string.Empty));
                            __currentIndex = (int)(__currentIndex + __valSize);
                            // A block that ends right after the host name leaves state unchanged.
                            if ((__currentIndex + 4) > __indexLimit)
                            {
                                success = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // The four shifted bytes are joined with +, which gives the same
                                // result as | because their bits do not overlap. Casting to the
                                // enum accepts any number, including one with no named member.
                                state = (Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]));
                            }
                        }
                    }
                }
            }
            if (success)
            {
                // Advancing by the declared size skips any bytes after state.
                __index = __index + __structSize;
            }
            return success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the same order that unpacking reads: header, host name with its length and zero,
        /// then state.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24); // MSB
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize; // LSB
            byte[] __encoded = null!;
            int __valSize = 0;
            __encoded = System.Text.Encoding.UTF8.GetBytes(hostname);
            __valSize = __encoded.Length + 1;
            __destination[__index++] = (byte)(__valSize >> 24); // MSB
            __destination[__index++] = (byte)(__valSize >> 16);
            __destination[__index++] = (byte)(__valSize >> 8);
            __destination[__index++] = (byte)__valSize; // LSB
            __encoded.CopyTo(__destination, __index);
            __index += __encoded.Length;
            __destination[__index++] = 0;
            // The state is written as its unsigned 32-bit pattern, big-endian, matching the four
            // bytes read back.
            __destination[__index++] = (byte)(((uint)state) >> 24); // MSB
            __destination[__index++] = (byte)(((uint)state) >> 16);
            __destination[__index++] = (byte)(((uint)state) >> 8);
            __destination[__index++] = (byte)((uint)state); // LSB
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __valnode;
            System.Text.Json.Nodes.JsonNode __jstruct = new System.Text.Json.Nodes.JsonObject();
            __valnode = hostname;
            __jstruct["hostname"] = __valnode;
            // Enum.ToString writes the member name, or the number for a value with no named
            // member.
            __valnode = state.ToString();
            __jstruct["state"] = __valnode;
            return __jstruct;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            hostname = (System.String)jvalue["hostname"];
            // Enum.Parse accepts either a name or a numeric string, so ToJson output reads back;
            // an unknown name throws ArgumentException.
            state = (Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState), jvalue["state"].ToString());
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException for any other class; state is compared by
            // numeric value.
            WireDeviceStateStruct other = (WireDeviceStateStruct)__otherObj;
            if (hostname != other.hostname)
            {
                return false;
            }
            if (state != other.state)
            {
                return false;
            }
            return true;
        }
    }
}//end namespace
#endregion

#region Package ClipeFwCommon.DanteTypes

namespace Welvitec.CmdPipe.BOA2.DanteTypes
{

    /// <summary>
    /// Holds primary and secondary InterfaceStatus values, each nested as its own length-prefixed
    /// block, primary first.
    /// </summary>
    public sealed class AllNetworkStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once in the constructor and updated in place by unpacking and FromJson.
        /// </summary>
        private readonly InterfaceStatus primaryStatus;
        private readonly InterfaceStatus secondaryStatus;
        public AllNetworkStatus()
        {
            primaryStatus = new InterfaceStatus();
            secondaryStatus = new InterfaceStatus();
        }

        public InterfaceStatus PrimaryStatus
        {
            get
            {
                return primaryStatus;
            }
        }
        public InterfaceStatus SecondaryStatus
        {
            get
            {
                return secondaryStatus;
            }
        }

        public int WireByteSize
        {
            get
            {
                // Sums the nested sizes, each of which already counts its own header.
                return 4 /* size */ + primaryStatus.WireByteSize + secondaryStatus.WireByteSize;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // False, so the size is read from WireByteSize each time rather than assumed.
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.DanteTypes.AllNetworkStatus);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Decodes from offset 0 with the whole array as limit.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Both nested values are decoded by InterfaceStatus.UnpackWireBytes, bounded by this
        /// block's end and advancing __currentIndex.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool success = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = __wireBytes[__currentIndex++] << 24; // MSB
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++]; // LSB
                // A size of 4 or less, or one past the limit, rejects the block.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        success = true;
                    }
                    else if (!primaryStatus.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // If either nested decode fails, the result is false with __index
                        // unchanged, though primaryStatus may already hold new values.
                        success = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        // A block that ends after primaryStatus leaves secondaryStatus unchanged.
                        success = true;
                    }
                    else if (!secondaryStatus.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        success = false;
                    }
                }
            }
            if (success)
            {
                // Moves past the declared size, skipping any bytes after secondaryStatus.
                __index = __index + __structSize;
            }
            return success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Primary is written before secondary, the same order unpacking expects.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24); // MSB
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize; // LSB
            primaryStatus.PackWireBytes(__destination, ref __index);
            secondaryStatus.PackWireBytes(__destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __valnode = null!;
            System.Text.Json.Nodes.JsonNode __jstruct = new System.Text.Json.Nodes.JsonObject();
            // Both statuses become nested JSON objects built by InterfaceStatus.ToJson.
            __valnode = primaryStatus.ToJson();
            __jstruct["primaryStatus"] = __valnode;
            __valnode = secondaryStatus.ToJson();
            __jstruct["secondaryStatus"] = __valnode;
            return __jstruct;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Fills the existing nested objects from the matching keys.
            primaryStatus.FromJson(jvalue["primaryStatus"]);
            secondaryStatus.FromJson(jvalue["secondaryStatus"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException for any other class; the nested comparisons go
            // through InterfaceStatus.ValueEquals.
            AllNetworkStatus other = (AllNetworkStatus)__otherObj;
            if (!primaryStatus.ValueEquals(other.primaryStatus))
            {
                return false;
            }
            if (!secondaryStatus.ValueEquals(other.secondaryStatus))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A ConnectionState followed by the peer's host name. The order is the reverse of
    /// WireDeviceStateStruct: the 4-byte state comes first, then the length-prefixed text.
    /// </summary>
    public sealed class ConnectionStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private ConnectionState state;
        private string peerHostname = null!;
        public ConnectionStatus()
        {
            // The state is INVALID_CONNECTIONSTATE and the name is empty until set or decoded.
            state = ConnectionState.INVALID_CONNECTIONSTATE;
            peerHostname = string.Empty;
        }

        public ConnectionState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
        public string PeerHostname
        {
            get
            {
                return peerHostname;
            }
            set
            {
                peerHostname = value;
            }
        }

        public int WireByteSize
        {
            get
            {
                // Example: an empty peerHostname gives 4 + 4 + (4 + 0 + 1) = 13.
                return 4 /* size */ + 4 + (4 /* size */ + System.Text.Encoding.UTF8.GetBytes(peerHostname).Length + 1 /* <\0> */);
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // False because the length depends on peerHostname.
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.DanteTypes.ConnectionStatus);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Decodes from offset 0 with the whole array as limit.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads state, then peerHostname, inside the declared block, following the same rules as
        /// the other classes.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool success = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = __wireBytes[__currentIndex++] << 24; // MSB
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++]; // LSB
                // A size of 4 or less, or one past the limit, rejects the block.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        success = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // The bytes are joined with +, the same as | here because their bits don't
                        // overlap; any number is accepted as a ConnectionState.
                        state = (Welvitec.CmdPipe.BOA2.DanteTypes.ConnectionState)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]));
                        // An 8-byte block carries only the state; peerHostname keeps its value.
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            success = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            uint __valSize = (uint)__wireBytes[__currentIndex++] << 24;
                            __valSize |= (uint)__wireBytes[__currentIndex++] << 16;
                            __valSize |= (uint)__wireBytes[__currentIndex++] << 8;
                            __valSize |= (uint)__wireBytes[__currentIndex++];
                            // Unsigned, so an oversized length can't wrap and pass the check.
                            if (__valSize > (uint)(__indexLimit - __currentIndex))
                            {
                                success = false;
                            }
                            else
                            {
                                // The terminator is left out; lengths 0 and 1 give an empty
                                // string.
                                peerHostname = ((__valSize > 1) ? (System.Text.Encoding.UTF8.GetString(__wireBytes, (int)__currentIndex, (int)(__valSize - 1))) : (string.Empty));
                                __currentIndex = (int)(__currentIndex + __valSize);
                            }
                        }
                    }
                }
            }
            if (success)
            {
                // Advancing by the declared size skips any bytes after peerHostname.
                __index = __index + __structSize;
            }
            return success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the header, the state as an unsigned big-endian int, then the name with its
        /// length and terminator.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24); // MSB
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize; // LSB
            __destination[__index++] = (byte)(((uint)state) >> 24); // MSB
            __destination[__index++] = (byte)(((uint)state) >> 16);
            __destination[__index++] = (byte)(((uint)state) >> 8);
            __destination[__index++] = (byte)((uint)state); // LSB
            byte[] __encoded = null!;
            int __valSize = 0;
            // Example: "pc" is written as 00 00 00 03 70 63 00.
            __encoded = System.Text.Encoding.UTF8.GetBytes(peerHostname);
            __valSize = __encoded.Length + 1;
            __destination[__index++] = (byte)(__valSize >> 24); // MSB
            __destination[__index++] = (byte)(__valSize >> 16);
            __destination[__index++] = (byte)(__valSize >> 8);
            __destination[__index++] = (byte)__valSize; // LSB
            __encoded.CopyTo(__destination, __index);
            __index += __encoded.Length;
            __destination[__index++] = 0;
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __valnode;
            System.Text.Json.Nodes.JsonNode __jstruct = new System.Text.Json.Nodes.JsonObject();
            // The state goes to JSON as its enum name, or as a number for a value with no named
            // member.
            __valnode = state.ToString();
            __jstruct["state"] = __valnode;
            __valnode = peerHostname;
            __jstruct["peerHostname"] = __valnode;
            return __jstruct;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Enum.Parse reads either a name or a numeric string; an unknown name throws
            // ArgumentException.
            state = (Welvitec.CmdPipe.BOA2.DanteTypes.ConnectionState)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.DanteTypes.ConnectionState), jvalue["state"].ToString());
            peerHostname = (System.String)jvalue["peerHostname"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException for any other class; the state is compared
            // numerically and the name by string value.
            ConnectionStatus other = (ConnectionStatus)__otherObj;
            if (state != other.state)
            {
                return false;
            }
            if (peerHostname != other.peerHostname)
            {
                return false;
            }
            return true;
        }
    }
}//end namespace
#endregion
