using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TEC1
{
    /// <summary>
    /// Persistent Data structure encapsulating base device and derived device data
    /// </summary>
    public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Common Persistent Data
        /// </summary>
        private readonly RemoteDevice.PersistentData commonData;

        /// <summary>
        /// Device Parameters
        /// </summary>
        private readonly DeviceParametersType deviceParameters;

        /// <summary>
        /// Normal State Brightness
        /// </summary>
        private UInt32 normalBrightness;

        /// <summary>
        /// Dimmed State Brightness
        /// </summary>
        private UInt32 dimBrightness;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PersistentData()
        {
            commonData = new RemoteDevice.PersistentData();
            deviceParameters = new DeviceParametersType();
            normalBrightness = 0;
            dimBrightness = 0;
        }

        /// <summary>
        /// Common Persistent Data
        /// </summary>
        public RemoteDevice.PersistentData CommonData
        {
            get
            {
                return commonData;
            }
        }

        /// <summary>
        /// Device Parameters
        /// </summary>
        public DeviceParametersType DeviceParameters
        {
            get
            {
                return deviceParameters;
            }
        }

        /// <summary>
        /// Normal State Brightness
        /// </summary>
        public UInt32 NormalBrightness 
        {
            get { return normalBrightness; }
            set { normalBrightness = value; }
        }

        /// <summary>
        /// Dimmed State Brightness
        /// </summary>
        public UInt32 DimBrightness 
        {
            get { return dimBrightness; }
            set { dimBrightness = value; }
        }

        /// <summary>
        /// The number of bytes needed to represent this object on the command pipe.
        /// </summary>
        /// <returns>The size of the object in bytes.</returns>
        public int WireByteSize
        {
            get
            {
                // The 3 * 4 term is the size prefix plus the two brightness words; nested records
                // add their own sizes, prefixes included.
                return 3 * 4
                       + commonData.WireByteSize
                       + deviceParameters.WireByteSize;
            }
        }

        /// <summary>
        /// Flag that indicates if the size of the wire bytes is a constant for the type.
        /// If this returns false then the object has a variable size representation.
        /// </summary>
        /// <returns></returns>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the type description of this object.
        /// </summary>
        /// <returns>The type description of this object.</returns>
        public Type ValueType()
        {
            return typeof(PersistentData);
        }
        /// <summary>
        /// Gets the value of this object.
        /// </summary>
        /// <returns>The value of this object.</returns>
        public Object AsValue()
        {
            return this;
        }

        /// <summary>Unpack a byte array</summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }




        /// <summary>Unpack a wire byte array at 'index'</summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int implicitSize = 0;

            bool good = (i + 4 <= __indexLimit);
            if (good)
            {
                implicitSize = ((__wireBytes[i++] << 24) |
                                (__wireBytes[i++] << 16) |
                                (__wireBytes[i++] <<  8) |
                                (__wireBytes[i++]) );

                if ( implicitSize <= 4 || ((__index + implicitSize) > __indexLimit) )
                {
                    good = false;
                }
                else
                {
                    __indexLimit = __index + implicitSize;

                    // A record holding only its size prefix is valid and leaves all fields
                    // unchanged.
                    if ( i == __indexLimit )
                    {
                        good = true;
                    }
                    else if ( !commonData.UnpackWireBytes(__wireBytes, ref i, __indexLimit))
                    {
                        good = false;
                    }
                    else if ( i == __indexLimit )
                    {
                        good = true;
                    }
                    else if ( !deviceParameters.UnpackWireBytes(__wireBytes, ref i, __indexLimit))
                    {
                        good = false;
                    }
                    else if ( i + 4 > __indexLimit )
                    {
                        good = (i == __indexLimit);
                    }
                    else
                    {
                        normalBrightness = ((UInt32)(__wireBytes[i++] << 24) |
                                    (UInt32)(__wireBytes[i++] << 16) |
                                    (UInt32)(__wireBytes[i++] <<  8) |
                                    (UInt32)(__wireBytes[i++]) );

                        if ( i + 4 > __indexLimit )
                        {
                            good = (i == __indexLimit);
                        }
                        else
                        {
                            dimBrightness = ((UInt32)(__wireBytes[i++] << 24) |
                                        (UInt32)(__wireBytes[i++] << 16) |
                                        (UInt32)(__wireBytes[i++] <<  8) |
                                        (UInt32)(__wireBytes[i++]) );
                        } // end else
                    } // end else
                } // end else
            } // end if (good)

            if (good)
            { // size limiting is resolved above
                // The index moves by the declared total, so unknown trailing bytes are skipped.
                __index += implicitSize;
            }

            return good;
        }

        /// <summary>Pack the wire byte array</summary>
        public byte[] PackWireBytes()
        {
            int size = WireByteSize;
            byte[] packbuffer = new byte[size];
            int __dummy__index = 0;
            PackWireBytes(packbuffer, ref __dummy__index, size);
            return packbuffer;
        }

        /// <summary>Pack the wire byte array at 'index'</summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >>  8);
            __destination[__index++] = (byte)(__structSize);

            // The order is common data, device parameters, then the two brightness words, and
            // unpacking must read in the same order.
            commonData.PackWireBytes(__destination, ref __index);
            deviceParameters.PackWireBytes(__destination, ref __index);

            __destination[__index++] = (byte)(normalBrightness >> 24);
            __destination[__index++] = (byte)(normalBrightness >> 16);
            __destination[__index++] = (byte)(normalBrightness >>  8);
            __destination[__index++] = (byte)(normalBrightness);

            __destination[__index++] = (byte)(dimBrightness >> 24);
            __destination[__index++] = (byte)(dimBrightness >> 16);
            __destination[__index++] = (byte)(dimBrightness >>  8);
            __destination[__index++] = (byte)(dimBrightness);

        }

        /// <summary>
        /// Produce the JSON tree form of this object
        /// </summary>
        /// <returns>JSON object instance in tree form</returns>
        public JsonNode ToJson()
        {
            JsonObject node = new JsonObject();

            node.Add("commonData", commonData.ToJson());

            node.Add("deviceParameters", deviceParameters.ToJson());

            node.Add("normalBrightness", normalBrightness);

            node.Add("dimBrightness", dimBrightness);

            return node;
        }

        /// <summary>
        /// Set this object from a JSON tree form
        /// </summary>
        /// <param name="jvalue">JSON object instance in tree form</param>
        public void FromJson(JsonNode jvalue)
        {
            // Nested objects are filled in place, since they are readonly; a missing key passes
            // null to the nested FromJson.
            commonData.FromJson(jvalue["commonData"]);

            deviceParameters.FromJson(jvalue["deviceParameters"]);

            // A missing or negative brightness value throws on the cast.
            normalBrightness = (UInt32)jvalue["normalBrightness"];

            dimBrightness = (UInt32)jvalue["dimBrightness"];
        }

        /// <summary>Compare equality with another object of the same type</summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws when the argument is not a PersistentData.
            PersistentData other = (PersistentData)__otherObj;

            if (!commonData.ValueEquals(other.commonData))
            {
                return false;
            }

            if (!deviceParameters.ValueEquals(other.deviceParameters))
            {
                return false;
            }

            if ( normalBrightness != other.normalBrightness )
            {
                return false;
            }

            if ( dimBrightness != other.dimBrightness )
            {
                return false;
            }

            return true;
        }
    }
}
