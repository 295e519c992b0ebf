/*
 * Holds one knee entry: an active flag, a location object and a radius. It converts that entry to
 * and from a fixed-size big-endian wire struct and a JSON object, and compares entries by value.
 * The wire layout is the 4-byte size prefix, a 4-byte active word, the location's own encoding and
 * the radius float, and both wire methods walk that order. Configuration packs, unpacks,
 * serializes and compares its knees list through these methods.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.CompressorInterface
{
    public sealed class KneeInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool active;
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
            }
        }

        /// <summary>
        /// The reference is set once and never replaced. FromJson and UnpackWireBytes pass it to
        /// its own methods instead of assigning a new object.
        /// </summary>
        private readonly KneePoint location;
        public Welvitec.CmdPipe.BOA2.CompressorInterface.KneePoint Location
        {
            get
            {
                return location;
            }
        }

        private float radius;
        public float Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        public KneeInfo()
        {
            active = false;
            location = new KneePoint();
            radius = 0.0f;
        }

        /// <summary>
        /// Fixed at 24 bytes. Configuration.WireByteSize counts each knee at this value, so
        /// changing the fields here means updating both.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 24;
            }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }
                
        public Type ValueType()
        {
            return typeof(KneeInfo);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __unpackIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __unpackIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Uses the same scheme as Configuration.UnpackWireBytes. It reads the size prefix, clamps
        /// the limit to the struct, reads fields until the struct ends, then moves __index by the
        /// declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int __structStartIndex = 0;
            bool retVal = (index + 4 <= __indexLimit);
            if (retVal)
            {
                __structStartIndex = (((0x0ff & (int)__wireBytes[index]) << 24) | ((0x0ff & (int)__wireBytes[index + 1]) << 16) | ((0x0ff & (int)__wireBytes[index + 2]) <<  8) | ((0x0ff & (int)__wireBytes[index + 3])      ));
                index += 4;
                // The size must be above 4 and fit inside the caller's limit. A size of 5 to 7
                // passes this check but fails below, because the active word does not fit and the
                // struct does not end on a boundary.
                if (__structStartIndex <= 4 || (__index + __structStartIndex) > __indexLimit || (index + __structStartIndex - 4) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    __indexLimit = __index + __structStartIndex;
                    if (index + 4 > __indexLimit)
                        retVal = (index == __indexLimit);
                    else
                    {
                            // Any nonzero byte makes active true.
                            active = (((0xff & __wireBytes[index]) != 0) || ((0xff & __wireBytes[index + 1]) != 0) || ((0xff & __wireBytes[index + 2]) != 0) || ((0xff & __wireBytes[index + 3]) != 0));
                            index += 4;
                            // A struct with declared size 8 holds only active and succeeds here,
                            // leaving location and radius as they were.
                            if (index == __indexLimit)
                                retVal = true;
                            else if (!location.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                                retVal = false;
                            else if (index + 4 > __indexLimit)
                                retVal = (index == __indexLimit);
                            else
                            {
                                // The bytes are reversed into native order for BitConverter,
                                // matching the reversed write in PackWireBytes.
                                byte[] __tmpBytes = new byte[4];
                                __tmpBytes[0] = __wireBytes[index + 3];
                                __tmpBytes[1] = __wireBytes[index + 2];
                                __tmpBytes[2] = __wireBytes[index + 1];
                                __tmpBytes[3] = __wireBytes[index];
                                radius = BitConverter.ToSingle(__tmpBytes, 0);
                                index += 4;
                            }
                    }
                }
            }
            // Moves by the declared size, so a knee with extra trailing bytes is skipped whole and
            // the next list element starts in the right place.
            if (retVal)
                __index = __index + __structStartIndex;
            return (retVal);
        }


        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] __wireBytes = new byte[__size];
            int __unusedPackIndex = 0;
            PackWireBytes(__wireBytes, ref __unusedPackIndex, __size);
            return (__wireBytes);
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix, then active as 0,0,0,1 or all zeros, then location, then radius.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            byte[] __tempBytes;
            int index;
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // active (Active): 
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((active) ? (1):(0));
            // location (Location): 
            location.PackWireBytes(__destination, ref __index);
            // radius (Radius): 
            __tempBytes = BitConverter.GetBytes(radius);
            // Radius bytes go out in reverse BitConverter order, which is big-endian on a
            // little-endian host.
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[3];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[2];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[1];
            index = __index;
            __index = index + 1;
            __destination[index] = __tempBytes[0];
        }


        public JsonNode ToJson()
        {
            return new JsonObject () {
                { "active", active },
                { "location", location.ToJson() },
                { "radius", radius },
            };
        }

        /// <summary>
        /// Reads all three keys. Location is filled through its own FromJson rather than replaced.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            active = (bool)jvalue["active"];
            location.FromJson(jvalue["location"]);
            radius = (float)jvalue["radius"];
        }

        /// <summary>
        /// A NaN radius makes two knees unequal even when all their bits match. An argument that is
        /// not a KneeInfo throws InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            KneeInfo obj2 = (KneeInfo)__otherObj;
            if (active != obj2.active)
                return false;
            if (!location.ValueEquals(obj2.location))
                return false;
            if (radius != obj2.radius)
                return false;
            return true;
        }
    }
}
