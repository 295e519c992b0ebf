using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Device.Core;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// The DateTimeSettings struct
    /// </summary>
    public sealed class DateTimeSettingsFileData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// the timezone
        /// </summary>
        private readonly List<byte> timezone;
        /// <summary>
        /// the NtpConfig
        /// </summary>
        private readonly NTPConfiguration ntpConfig;
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeSettingsFileData"/> class.
        /// </summary>
        public DateTimeSettingsFileData()
        {
            // The NTP configuration is owned by this record and never replaced; callers change it
            // through NtpConfig.
            this.timezone = new List<byte>();
            this.ntpConfig = new NTPConfiguration();
        }
        /// <summary>
        /// get the Timezone
        /// </summary>
        public List<byte> Timezone
        {
            get { return this.timezone; }
        }
        /// <summary>
        /// get the NtpConfig
        /// </summary>
        public NTPConfiguration NtpConfig
        {
            get { return this.ntpConfig; }
        }
        /// <summary>
        /// The wire byte size
        /// </summary>
        public int WireByteSize
        {
            // Layout is a 4-byte total size, the timezone as a 4-byte count plus bytes, then the
            // nested NTP record with its own header. Example: 3 timezone bytes and no servers give
            // 4 + 7 + 16 = 27.
            get { return (((((4 + (4 + timezone.Count)) + ntpConfig.WireByteSize)))); }
        }
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value><c>true</c> if [size is constant]; otherwise, <c>false</c>.</value>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        /// <summary>
        /// returns the Type
        /// </summary>
        /// <returns></returns>
        public Type ValueType()
        {
            return typeof(DateTimeSettingsFileData);
        }
        /// <summary>
        /// Return this as an object
        /// </summary>
        /// <returns></returns>
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Unpacks from the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <returns><c>true</c> if object unpacked ok
        /// <c>false</c> otherwise.</returns> 
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index"></param>
        /// <param name="__indexLimit">the absolute limit of where to stop unpackig </param>
        /// <returns><c>true</c> if object unpacked ok
        /// <c>false</c> otherwise.</returns> 
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a copy so the caller's index moves only on success.
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackOk = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // Big-endian total size including these 4 bytes; this covers the nested NTP record
                // too.
                __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // A size of 4 or less, or past the limit, fails before any member is read.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __unpackOk = false;
                }
                else
                {
                    // update the limit to the size of this member
                    __indexLimit = __index + __structSize;
                    // The record may end after the header or after the timezone. The NTP settings
                    // then keep their current values.
                    if (__currentIndex == __indexLimit)
                    {
                        __unpackOk = true;
                    }
                    // 0: 
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, timezone))
                    {
                        __unpackOk = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __unpackOk = true;
                    }
                    // 1: 
                    else if (!ntpConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __unpackOk = false;
                    }
                }
            }
            else
            {
                __unpackOk = false;
            }
            if (__unpackOk)
            {
                // Advances by the declared size even if bytes inside were not read.
                __index = __index + __structSize;
            }
            return __unpackOk;
        }
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <returns>The packed wire bytes</returns> 
        public byte[] PackWireBytes()
        {
            // The timezone and NTP contents must not change between sizing and packing, or the
            // header and buffer length disagree.
            byte[] __destination = new byte[WireByteSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, WireByteSize);
            return __destination;
        }
        /// <summary>
        /// To Pack the wire bytes into an existing buffer
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">Where to start in the destination buffer</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// To Pack the wire bytes into an existing buffer
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">Where to start in the destination buffer</param>
        /// <param name="__structSize">The struct size.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // The order must match the unpack order: timezone first, then the NTP record.
            __PackHelper1(timezone, __destination, ref __index);
            // Writes the NTP record's own size header, which the outer size already includes.
            ntpConfig.PackWireBytes(__destination, ref __index);
        }
        /// <summary>
        /// convert the struct to a JSON object
        /// </summary>
        /// <returns>The JSON Object representation of this object</returns>
        public JsonNode ToJson()
        {
            var jsonResult = new JsonObject();
            // Timezone bytes become a JSON array of numbers 0-255; the NTP settings nest as an
            // object.
            jsonResult["timezone"] = __ToJsonHelper1(timezone);
            jsonResult["ntpConfig"] = ntpConfig.ToJson();
            return jsonResult;
        }
        /// <summary>
        /// initialize the struct from a JSON object representation
        /// </summary>
        /// <param name="jvalue">The JSON Object representation of this object</param>
        public void FromJson(JsonNode jvalue)
        {
            // The timezone and server list are appended to the current contents, while the NTP
            // flags are overwritten. A missing property throws.
            __FromJsonHelper1(jvalue["timezone"], timezone);
            ntpConfig.FromJson(jvalue["ntpConfig"]);
        }

        /// <summary>
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <returns></returns>
        private JsonNode __ToJsonHelper1(IEnumerable<byte> __member)
        {
            JsonArray __jtemp;
            __jtemp = new JsonArray();
            foreach (var ___listElement in __member)
            {
                __jtemp.Add(___listElement);
            }
            return (JsonNode)__jtemp;
        }
        /// <summary>
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        /// <param name="__l">The l.</param>
        private void __FromJsonHelper1(JsonNode jvalue, IList<byte> __l)
        {
            foreach (JsonNode ___jelem in (JsonArray)jvalue)
            {
                // The explicit conversion throws for a node that is not a number fitting in a
                // byte.
                __l.Add((byte)___jelem);
            }
        }

        /// <summary>
        /// Compare values with the passed object
        /// </summary>
        /// <param name="__otherObj">the object to compare to</param>
        /// <returns></returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException for a different record type.
            DateTimeSettingsFileData __other = (DateTimeSettingsFileData)__otherObj;
            if (!__CompareHelper1(timezone, __other.timezone))
            {
                return false;
            }
            // Compares the nested settings by value, flags and server list included.
            if (!ntpConfig.ValueEquals(__other.ntpConfig))
            {
                return false;
            }
            // they match
            return true;
        }
        /// <summary>
        /// Helper function for unpacking a sequence of bytes
        /// </summary>
        /// <param name="__wireBytes">The wire bytes to unpack</param>
        /// <param name="__currentIndex">The current position</param>
        /// <param name="__indexLimit">The absolute limit of where to stop unpackig </param>
        /// <param name="__sequenceList">The resulting list</param> 
        /// <returns><c>true</c> if byte sequence unpacked ok
        /// <c>false</c> otherwise.</returns> 
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, IList<byte> __sequenceList)
        {
            bool __unpackOk = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                // Big-endian element count, read as unsigned.
                uint __sequenceCount = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    // are we at the limit ?
                    if (__currentIndex >= __indexLimit)
                    {
                        // Reaching the record end stops the list. Bytes past the limit are never
                        // read.
                        __unpackOk = (__currentIndex == __indexLimit);
                        break;
                    }
                    byte __member = (byte)__wireBytes[__currentIndex++];
                    __sequenceList.Add(__member);
                }
            }
            else
            {
                __unpackOk = false;
            }
            return __unpackOk;
        }
        /// <summary>
        /// Helper function for packing a sequence of bytes
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <param name="__destination">
        /// destination buffer to receive the packed data
        /// </param>
        /// <param name="__index">Where to start in the destination buffer</param>  
        private void __PackHelper1(IEnumerable<byte> __member, byte[] __destination, ref int __index)
        {
            // The big-endian count goes first, then one byte per element.
            int __count = __member.Count();
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (byte ___seqElem in __member)
            {
                __destination[__index++] = (byte)___seqElem;
            }
        }
        /// <summary>
        /// Helper function for comparing a sequence of bytes
        /// </summary>
        /// <param name="__item1">item 1 to compare</param>
        /// <param name="__item2">item 2 to compare</param>  
        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using (var __firstEnumerable = ((IEnumerable<byte>)__item1).GetEnumerator())
            using (var __secondEnumerable = ((IEnumerable<byte>)__item2).GetEnumerator())
            {
                while (__firstEnumerable.MoveNext())
                {
                    if (!__secondEnumerable.MoveNext())
                    {
                        return false;
                    }
                    if (!__firstEnumerable.Current.Equals(__secondEnumerable.Current))
                    {
                        return false;
                    }
                }

                // The second list must also be exhausted, so different lengths compare unequal.
                // Two empty lists are equal.
                return __secondEnumerable.MoveNext() == false;
            }
        }
    }

}
