using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Numerics;
using System.Collections.Concurrent;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Interface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.AudioDelayInterface
{
    /// <summary>
    /// UnitsDelayTuple Class.
    /// </summary>
    public sealed class UnitsDelayTuple : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// On the wire this is a 4-byte size prefix, units as a big-endian int, then delay as a
        /// big-endian float: 12 bytes.
        /// </summary>
        private UnitsType units;
        private float delay;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public UnitsDelayTuple()
        {
            this.units = UnitsType.INVALID_UNITSTYPE;
            this.delay = 0;
        }

        /// <summary>
        /// Gets or sets the units value.
        /// </summary>
        public UnitsType Units
        {
            get => this.units;
            set => this.units = value;
        }

        /// <summary>
        /// Gets or sets the delay value.
        /// </summary>
        public float Delay
        {
            get => this.delay;
            set => this.delay = value;
        }

        /// <summary>
        /// Gets the size of the byte value.
        /// </summary>
        public int WireByteSize
        {
            get =>
                    4 /* struct size */ +
                    4 /* units size */ +
                    4 /* delay size */;
        }

        /// <summary>
        /// Gets a value indicating whether is constant size.
        /// </summary>
        public bool SizeIsConstant
        {
            get => true;
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() { return typeof(UnitsDelayTuple); }

        /// <summary>
        /// Gets the as value.
        /// </summary>
        /// <returns></returns>
        public object AsValue() { return this; }

        /// <summary>
        /// Execute UnpackWireBytes.
        /// </summary>
        /// <param name="__wireBytes"></param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Execute UnpackWireBytes.
        /// </summary>
        /// <param name="__wireBytes"></param>
        /// <param name="__index"></param>
        /// <param name="__indexLimit"></param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // Upack size of whole struct
            bool __result = __currentIndex + 4 <= __indexLimit; // test if there are enough bytes in buffer
            if (__result)
            {
                __structSize = __wireBytes[__currentIndex] << 24 |
                               __wireBytes[__currentIndex + 1] << 16 |
                               __wireBytes[__currentIndex + 2] << 8 |
                               __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // If there's something wrong, don't bother reading the message.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // Unpack struct member 'units'
                    __indexLimit = __index + __structSize;
                    // The tuple may end after the prefix or after units; the missing members keep
                    // their earlier values.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        this.units = (UnitsType)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | 
                                                    __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // Unpack struct member 'delay' (single)
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            // The bytes are reversed for BitConverter, which assumes a
                            // little-endian host; unpack and pack must stay mirror images.
                            byte[] floatBytes = new byte[4];
                            floatBytes[0] = __wireBytes[__currentIndex + 3];
                            floatBytes[1] = __wireBytes[__currentIndex + 2];
                            floatBytes[2] = __wireBytes[__currentIndex + 1];
                            floatBytes[3] = __wireBytes[__currentIndex];
                            this.delay = System.BitConverter.ToSingle(floatBytes, 0);
                            __currentIndex += 4;
                        }
                    }
                }
            }
            
            if (__result) // success
            {
                __index = __index + __structSize;
            }
            return __result;
        }

        /// <summary>
        /// Execute PackWireBytes.
        /// </summary>
        /// <returns></returns>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// Execute PackWireBytes.
        /// </summary>
        /// <param name="__destination"></param>
        /// <param name="__index"></param>
        public void PackWireBytes(byte[] __destination, ref int __index) 
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Struct size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack struct member 'units'
            __destination[__index++] = (byte)((int)this.units >>> 24);
            __destination[__index++] = (byte)((int)this.units >>> 16);
            __destination[__index++] = (byte)((int)this.units >>> 8);
            __destination[__index++] = (byte)(int)this.units;
            // Pack struct member 'delay'
            byte[] floatBytes = System.BitConverter.GetBytes(this.delay);
            __destination[__index++] = floatBytes[3];
            __destination[__index++] = floatBytes[2];
            __destination[__index++] = floatBytes[1];
            __destination[__index++] = floatBytes[0];
        }

        /// <summary>
        /// Execute ToJson.
        /// </summary>
        /// <returns></returns>
        public JsonNode ToJson()
        {
            JsonObject __jsonObj = new JsonObject
                {
                    // Add entry for member 'units'
                    { "units", JsonValue.Create(this.units.ToString())},
                    // Add entry for member 'delay'
                    { "delay", JsonValue.Create(this.delay)},
                };

            return __jsonObj;
        }


        /// <summary>
        /// Set the data from the JSON
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Set data for field 'units'
            this.units = (UnitsType)Enum.Parse(typeof(UnitsType), jvalue["units"].ToString());
            // Set data for field 'delay'
            this.delay = (float)jvalue["delay"];
        }

        /// <summary>
        /// Checks if the value of the object is equal to another object's value.
        /// </summary>
        /// <param name="__otherObj"></param>
        /// <returns></returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj != null)
            {
                 UnitsDelayTuple __other = (UnitsDelayTuple)__otherObj;
                if (this.units != __other.units)
                {
                    return false;
                }
                // NaN delays never compare equal, so two tuples both holding NaN are reported as
                // different.
                if (this.delay != __other.delay)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
