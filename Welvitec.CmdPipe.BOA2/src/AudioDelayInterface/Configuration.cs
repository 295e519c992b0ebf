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
    /// Delay Configuration Class.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The fixed layout after the size prefix is hdr (8 bytes), then five 4-byte members, for
        /// 32 bytes in all.
        /// </summary>
        private readonly ConfigHeader hdr;
        private uint maxDelay;
        private float delay;
        private UnitsType units;
        private bool bypass;
        private uint numChannels;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.maxDelay = 0;
            this.delay = 0;
            this.units = UnitsType.INVALID_UNITSTYPE;
            this.bypass = false;
            this.numChannels = 0;
        }

        /// <summary>
        /// Gets the hdr value.
        /// </summary>
        public ConfigHeader Hdr => this.hdr;

        /// <summary>
        /// Gets or sets the maxDelay value.
        /// </summary>
        public uint MaxDelay
        {
            get => this.maxDelay;
            set => this.maxDelay = value;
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
        /// Gets or sets the units value.
        /// </summary>
        public UnitsType Units
        {
            get => this.units;
            set => this.units = value;
        }

        /// <summary>
        /// Gets or sets the bypass value.
        /// </summary>
        public bool Bypass
        {
            get => this.bypass;
            set => this.bypass = value;
        }

        /// <summary>
        /// Gets or sets the numChannels value.
        /// </summary>
        public uint NumChannels
        {
            get => this.numChannels;
            set => this.numChannels = value;
        }

        /// <summary>
        /// Gets the size of the byte value.
        /// </summary>
        public int WireByteSize
        {
            get =>
                    4 /* struct size */ +
                    8 /* hdr size */ +
                    4 /* maxDelay size */ +
                    4 /* delay size */ +
                    4 /* units size */ +
                    4 /* bypass size */ +
                    4 /* numChannels size */;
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
        public Type ValueType() { return typeof(Configuration); }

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
                    // Unpack struct member 'hdr'
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if (!this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                    }
                    // Unpack struct member 'maxDelay'
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        this.maxDelay = (uint)(__wireBytes[__currentIndex] << 24 |  __wireBytes[__currentIndex + 1] << 16 | 
                                               __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // Unpack struct member 'delay' (single)
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            // The float's bytes are big-endian on the wire and are reversed for
                            // BitConverter. This assumes a little-endian host.
                            byte[] floatBytes = new byte[4];
                            floatBytes[0] = __wireBytes[__currentIndex + 3];
                            floatBytes[1] = __wireBytes[__currentIndex + 2];
                            floatBytes[2] = __wireBytes[__currentIndex + 1];
                            floatBytes[3] = __wireBytes[__currentIndex];
                            this.delay = System.BitConverter.ToSingle(floatBytes, 0);
                            __currentIndex += 4;
                            // Unpack struct member 'units'
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __result = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // Any 32-bit value is cast to the enum unchecked, so values with
                                // no named member can be stored.
                                this.units = (UnitsType)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | 
                                                        __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                // Unpack struct member 'bypass'
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __result = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    // Any nonzero byte in the 4-byte field reads as true; packing
                                    // writes only 0 or 1 in the last byte.
                                    this.bypass = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || 
                                                   __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                                    __currentIndex += 4;
                                    // Unpack struct member 'numChannels'
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __result = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        this.numChannels = (uint)(__wireBytes[__currentIndex] << 24 | 
                                                                 __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | 
                                                                 __wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                    }
                                }
                            }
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

            // Pack struct member 'hdr'
            this.hdr.PackWireBytes(__destination, ref __index);
            // Pack struct member 'maxDelay'
            __destination[__index++] = (byte)(this.maxDelay >> 24);
            __destination[__index++] = (byte)(this.maxDelay >> 16);
            __destination[__index++] = (byte)(this.maxDelay >> 8);
            __destination[__index++] = (byte)this.maxDelay;
            // Pack struct member 'delay'
            byte[] floatBytes = System.BitConverter.GetBytes(this.delay);
            __destination[__index++] = floatBytes[3];
            __destination[__index++] = floatBytes[2];
            __destination[__index++] = floatBytes[1];
            __destination[__index++] = floatBytes[0];

            // Pack struct member 'units'
            __destination[__index++] = (byte)((int)this.units >>> 24);
            __destination[__index++] = (byte)((int)this.units >>> 16);
            __destination[__index++] = (byte)((int)this.units >>> 8);
            __destination[__index++] = (byte)(int)this.units;
            // Pack struct member 'bypass'
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.bypass ? 1 : 0);
            // Pack struct member 'numChannels'
            __destination[__index++] = (byte)(this.numChannels >> 24);
            __destination[__index++] = (byte)(this.numChannels >> 16);
            __destination[__index++] = (byte)(this.numChannels >> 8);
            __destination[__index++] = (byte)this.numChannels;
        }

        /// <summary>
        /// Execute ToJson.
        /// </summary>
        /// <returns></returns>
        public JsonNode ToJson()
        {
            JsonObject __jsonObj = new JsonObject
                {
                    // Add entry for member 'maxDelay'
                    { "maxDelay", JsonValue.Create(this.maxDelay)},
                    // Add entry for member 'delay'
                    { "delay", JsonValue.Create(this.delay)},
                    // Add entry for member 'units'
                    { "units", JsonValue.Create(this.units.ToString())},
                    // Add entry for member 'bypass'
                    { "bypass", JsonValue.Create(this.bypass)},
                    // Add entry for member 'numChannels'
                    { "numChannels", JsonValue.Create(this.numChannels)},
                };

            return __jsonObj;
        }


        /// <summary>
        /// Set the data from the JSON
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Set data for field 'maxDelay'
            this.maxDelay = (uint)jvalue["maxDelay"];
            // Set data for field 'delay'
            this.delay = (float)jvalue["delay"];
            // Set data for field 'units'
            this.units = (UnitsType)Enum.Parse(typeof(UnitsType), jvalue["units"].ToString());
            // Set data for field 'bypass'
            this.bypass = (bool)jvalue["bypass"];
            // Set data for field 'numChannels'
            this.numChannels = (uint)jvalue["numChannels"];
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
                 Configuration __other = (Configuration)__otherObj;
                if (!this.hdr.ValueEquals(__other.hdr))
                {
                    return false;
                }
                if (this.maxDelay != __other.maxDelay)
                {
                    return false;
                }
                // Float comparison uses !=, so a delay of NaN never equals itself, and 0 and -0
                // compare equal.
                if (this.delay != __other.delay)
                {
                    return false;
                }
                if (this.units != __other.units)
                {
                    return false;
                }
                if (this.bypass != __other.bypass)
                {
                    return false;
                }
                if (this.numChannels != __other.numChannels)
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
