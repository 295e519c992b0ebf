using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TEC1
{
    /// <summary>
    /// Device Parameters
    /// </summary>
    public sealed class DeviceParametersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Station number (aka panel id)
        /// </summary>
        private string stationId;
        
        /// <summary>
        /// Programming unlock code<br>
        /// Empty string disables protection<br>
        /// Keep secret, do not reveal<br>
        /// </summary>
        private string unlockCode;

        /// <summary>
        /// Communication timeouts and durations
        /// </summary>
        private readonly TimeoutsType timeouts;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeviceParametersType()
        {
            stationId = string.Empty;
            unlockCode = string.Empty;
            timeouts = new TimeoutsType();
        }

        /// <summary>
        /// Station number (aka panel id)
        /// </summary>
        public String StationId
        {
            get
            {
                return stationId;
            }

            set
            {
                stationId = value;
            }
        }

        /// <summary>
        /// Programming unlock code<br>
        /// Empty string disables protection<br>
        /// Keep secret, do not reveal<br>
        /// Default value is empty string
        /// </summary>
        public String UnlockCode
        {
            get
            {
                return unlockCode;
            }

            set
            {
                unlockCode = value;
            }
        }

        /// <summary>
        /// Communication timeouts and durations
        /// </summary>
        public TimeoutsType Timeouts
        {
            get
            {
                return timeouts;
            }
        }

        /// <summary>
        /// Size of this object in bytes
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Example: station "12" and empty unlock code give 4 size + (4+2+1) + (4+0+1) + 12
                // timeout bytes only if TimeoutsType is 12; the 5 * 4 term counts the prefix, two
                // length words and two more words that stand in for the nested timeouts size.
                return 5 * 4
                       + Encoding.UTF8.GetBytes(stationId).Length + 5
                       + Encoding.UTF8.GetBytes(unlockCode).Length + 5;
            }
        }

        /// <summary>
        /// Does this class have a constant wire size
        /// </summary>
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
            return typeof(DeviceParametersType);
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

                    if ( i + 4 > __indexLimit )
                    {
                        good = (i == __indexLimit);
                    }
                    else
                    {
                        uint len_stationId = ((uint)(__wireBytes[i++] << 24) |
                                    (uint)(__wireBytes[i++] << 16) |
                                    (uint)(__wireBytes[i++] <<  8) |
                                    (uint)(__wireBytes[i++]) );

                        // The length includes the terminator, and a length past this record's end
                        // rejects the record.
                        if ( i + len_stationId > __indexLimit )
                        {
                            good = false;
                        }
                        else
                        {
                            // Only lengths above 1 carry text; the last byte is treated as the
                            // terminator and dropped.
                            if (len_stationId > 1)
                            {
                                stationId = Encoding.UTF8.GetString(__wireBytes, i, (int)len_stationId - 1); // remove null character
                            }
                            else
                            {
                                stationId = string.Empty;
                            }
                            i += (int)len_stationId;

                            if ( i + 4 > __indexLimit )
                            {
                                good = (i == __indexLimit);
                            }
                            else
                            {
                                uint len_unlockCode = ((uint)(__wireBytes[i++] << 24) |
                                            (uint)(__wireBytes[i++] << 16) |
                                            (uint)(__wireBytes[i++] <<  8) |
                                            (uint)(__wireBytes[i++]) );

                                // The same bound applies to the unlock code, checked against this
                                // record's own end.
                                if ( i + len_unlockCode > __indexLimit )
                                {
                                    good = false;
                                }
                                else
                                {
                                    if (len_unlockCode > 1)
                                    {
                                        unlockCode = Encoding.UTF8.GetString(__wireBytes, i, (int)len_unlockCode - 1); // remove null character
                                    }
                                    else
                                    {
                                        unlockCode = string.Empty;
                                    }
                                    i += (int)len_unlockCode;

                                    // Ending right after the unlock code is allowed, and timeouts
                                    // keep their current values.
                                    if ( i == __indexLimit )
                                    {
                                        good = true;
                                    }
                                    else if ( !timeouts.UnpackWireBytes(__wireBytes, ref i, __indexLimit) )
                                    {
                                        good = false;
                                    }
                                } // end else
                            } // end else
                        } // end else
                    } // end else
                } // end else
            } // end if (good)

            if (good)
            { // size limiting is resolved above
                // The caller's index moves by this record's declared size, not by the bytes
                // parsed.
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

            byte[] byteString = Encoding.UTF8.GetBytes(stationId);
            int elemCount = byteString.Length + 1;
            __destination[__index++] = (byte)(elemCount >> 24);
            __destination[__index++] = (byte)(elemCount >> 16);
            __destination[__index++] = (byte)(elemCount >>  8);
            __destination[__index++] = (byte)(elemCount);
            byteString.CopyTo(__destination, __index);
            __index += byteString.Length;
            // Strings always end with one zero byte, which the length word counts.
            __destination[__index++] = 0; // this field always requires null termination

            byteString = Encoding.UTF8.GetBytes(unlockCode);
            elemCount = byteString.Length + 1;
            __destination[__index++] = (byte)(elemCount >> 24);
            __destination[__index++] = (byte)(elemCount >> 16);
            __destination[__index++] = (byte)(elemCount >>  8);
            __destination[__index++] = (byte)(elemCount);
            byteString.CopyTo(__destination, __index);
            __index += byteString.Length;
            __destination[__index++] = 0; // this field always requires null termination

            // Timeouts write their own size prefix, so nested sizes must agree with WireByteSize
            // here.
            timeouts.PackWireBytes(__destination, ref __index);
        }

        /// <summary>Produce the JSON tree form of this object</summary>
        public JsonNode ToJson()
        {
            var node = new JsonObject();

            node.Add("stationId", stationId);

            node.Add("unlockCode", unlockCode);

            // Timeouts are nested as their own JSON object.
            node.Add("timeouts", timeouts.ToJson());

            return node;
        }

        /// <summary>Set this object from a JSON tree form</summary>
        public void FromJson(JsonNode jvalue)
        {
            stationId = (string)jvalue["stationId"];

            unlockCode = (string)jvalue["unlockCode"];

            // The timeouts object is updated in place; it is readonly and never replaced, so held
            // references stay valid.
            timeouts.FromJson(jvalue["timeouts"]);
        }

        /// <summary>Compare equality with another object of the same type</summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            DeviceParametersType other = (DeviceParametersType)__otherObj;

            if ( stationId != other.stationId )
            {
                return false;
            }

            if ( unlockCode != other.unlockCode )
            {
                return false;
            }

            // Nested comparison goes through the timeouts' own ValueEquals.
            if (!timeouts.ValueEquals(other.timeouts))
            {
                return false;
            }

            return true;
        }
    }
}
