using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Device.Core;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// for the NTP configuration
    /// </summary>
    public sealed class NTPConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// bool to indicate that the NTP daemon is enabled
        /// </summary>
        private bool nTPEnabled;
        /// <summary>
        /// bool to indicate that NTP servers from DHCP are used first
        /// </summary>
        private bool useNTPServersFromDHCPFirst;
        /// <summary>
        /// Holds the NTP server addresses
        /// </summary>
        private readonly List<string> ntpServers;
        /// <summary>
        /// Initializes a new instance of the <see cref="NTPConfiguration"/> class.
        /// </summary>
        public NTPConfiguration()
        {
            // Defaults: both flags off and no servers. A record that ends early leaves these in
            // place.
            this.nTPEnabled = false;
            this.useNTPServersFromDHCPFirst = false;
            this.ntpServers = new List<string>();
        }
        /// <summary>
        /// get/set the NTPEnabled
        /// </summary>
        public bool NTPEnabled
        {
            get { return this.nTPEnabled; }
            // Setting this changes only the in-memory value; the wire form is produced by
            // PackWireBytes.
            set { this.nTPEnabled = value; }
        }
        /// <summary>
        /// get/set the UseNTPServersFromDHCPFirst
        /// </summary>
        public bool UseNTPServersFromDHCPFirst
        {
            get { return this.useNTPServersFromDHCPFirst; }
            set { this.useNTPServersFromDHCPFirst = value; }
        }
        /// <summary>
        /// get the NTPServers
        /// </summary>
        public List<string> NtpServers
        {
            get { return this.ntpServers; }
        }
        /// <summary>
        /// The wire byte size
        /// </summary>
        public int WireByteSize
        {
            // Layout is a 4-byte total size, a 4-byte enabled flag, a 4-byte DHCP flag, then the
            // server list. Example: servers "a" and "bc" give a list of 4 + (1 + 5) + (2 + 5) = 17
            // bytes, for a total of 29.
            get { return (((((((4 + 4)) + 4)) + __MemberSizeHelper1(ntpServers)))); }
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
            return typeof(NTPConfiguration);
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
                // Big-endian total size including these 4 bytes. A negative or too-small value is
                // rejected just below.
                __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __unpackOk = false;
                }
                else
                {
                    // update the limit to the size of this member
                    __indexLimit = __index + __structSize;
                    // The record may end after the header or after either flag. That end is
                    // accepted, and later fields keep their current values.
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        __unpackOk = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Any nonzero byte in the 4-byte field reads as true, so 0x00000100 is
                        // also true.
                        nTPEnabled = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex += 4;
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            __unpackOk = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            useNTPServersFromDHCPFirst = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                            __currentIndex += 4;
                            // Ending right after both flags is valid, and the server list is left
                            // unchanged.
                            if (__currentIndex == __indexLimit)
                            {
                                __unpackOk = true;
                            }
                            // 0: 
                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, ntpServers))
                            {
                                __unpackOk = false;
                            }
                        }
                    }
                }
            }
            else
            {
                __unpackOk = false;
            }
            if (__unpackOk)
            {
                // Moves by the declared size, so a nested caller lands on the next member even if
                // bytes were left unread.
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
            // Each flag is written as a 4-byte big-endian 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(nTPEnabled == true ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(useNTPServersFromDHCPFirst == true ? 1 : 0);
            // The server list comes last, matching the unpack order.
            __PackHelper1(ntpServers, __destination, ref __index);
        }
        /// <summary>
        /// convert the struct to a JSON object
        /// </summary>
        /// <returns>The JSON Object representation of this object</returns>
        public JsonNode ToJson()
        {
            var jsonResult = new JsonObject();
            // JSON keys keep the field spelling, including the lowercase "n" in "nTPEnabled".
            // FromJson reads the same names.
            jsonResult["nTPEnabled"] = nTPEnabled;
            jsonResult["useNTPServersFromDHCPFirst"] = useNTPServersFromDHCPFirst;
            jsonResult["ntpServers"] = __ToJsonHelper1(ntpServers);
            return jsonResult;
        }
        /// <summary>
        /// initialize the struct from a JSON object representation
        /// </summary>
        /// <param name="jvalue">The JSON Object representation of this object</param>
        public void FromJson(JsonNode jvalue)
        {
            // The cast throws if the property is missing or is not a boolean. Servers are
            // appended, not replaced.
            nTPEnabled = (bool)jvalue["nTPEnabled"];
            useNTPServersFromDHCPFirst = (bool)jvalue["useNTPServersFromDHCPFirst"];
            __FromJsonHelper1(jvalue["ntpServers"], ntpServers);
        }

        /// <summary>
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <returns></returns>
        private JsonNode __ToJsonHelper1(IEnumerable<string> __member)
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
        private void __FromJsonHelper1(JsonNode jvalue, IList<string> __l)
        {
            foreach (JsonNode ___jelem in (JsonArray)jvalue)
            {
                // The explicit string conversion throws for a non-string node.
                __l.Add((string)___jelem);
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
            NTPConfiguration __other = (NTPConfiguration)__otherObj;
            if (nTPEnabled != __other.nTPEnabled)
            {
                return false;
            }
            if (useNTPServersFromDHCPFirst != __other.useNTPServersFromDHCPFirst)
            {
                return false;
            }
            if (!__CompareHelper1(ntpServers, __other.ntpServers))
            {
                return false;
            }
            // they match
            return true;
        }
        /// <summary>
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <returns></returns>
        private int __MemberSizeHelper1(IEnumerable<string> __member)
        {
            // 4 bytes for the list count.
            int __size = ((4));
            foreach (var ___seqElem in __member)
            {
                // Each string costs a 4-byte length, its UTF-8 bytes and one zero terminator, so
                // UTF-8 length + 5. Example: "é" is 2 UTF-8 bytes, so it costs 7.
                __size += Encoding.UTF8.GetBytes(Convert.ToString(___seqElem)).Length + 5;
            }
            return __size;
        }
        /// <summary>
        /// Helper function for unpacking a sequence of strings
        /// </summary>
        /// <param name="__wireBytes">The wire bytes to unpack</param>
        /// <param name="__currentIndex">The current position</param>
        /// <param name="__indexLimit">The absolute limit of where to stop unpackig </param>
        /// <param name="__sequenceList">The resulting list</param> 
        /// <returns><c>true</c> if byte sequence unpacked ok
        /// <c>false</c> otherwise.</returns> 
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, IList<string> __sequenceList)
        {

            bool __unpackOk = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceCount = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // Each loop needs room for the 4-byte length; hitting the record end exactly stops
                // the list without failing.
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        __unpackOk = (__currentIndex == __indexLimit);
                        break;
                    }
                    string __member;
                    // The length counts the trailing zero byte as well as the text.
                    uint ____strlen = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;
                    // A length running past the record end fails the whole record.
                    if (__currentIndex + (long)____strlen > __indexLimit)
                    {
                        __unpackOk = false;
                        break;
                    }
                    // Lengths 0 and 1 both give an empty string. Otherwise the last byte is taken
                    // as the terminator and left out of the text.
                    if (____strlen > 1)
                    {
                        __member = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)____strlen - 1);
                    }
                    else
                    {
                        __member = string.Empty;
                    }
                    // Skips the full length, terminator included.
                    __currentIndex += (int)____strlen;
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
        /// Helper function for packing a sequence of strings
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <param name="__destination">
        /// destination buffer to receive the packed data
        /// </param>
        /// <param name="__index">Where to start in the destination buffer</param>  
        private void __PackHelper1(IEnumerable<string> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count();
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (string ___seqElem in __member)
            {
                byte[] __utf8str = Encoding.UTF8.GetBytes(Convert.ToString(___seqElem));
                // Adds 1 for the zero terminator written after the text.
                int __tempCount = __utf8str.Length + 1;
                __destination[__index++] = (byte)(__tempCount >> 24);
                __destination[__index++] = (byte)(__tempCount >> 16);
                __destination[__index++] = (byte)(__tempCount >> 8);
                __destination[__index++] = (byte)(__tempCount);
                // Copies the raw UTF-8 bytes with no escaping. An embedded zero in the text is
                // written as is.
                __utf8str.CopyTo(__destination, __index);
                __index += __utf8str.Length;
                __destination[__index++] = 0;
            }
        }
        /// <summary>
        /// Helper function for comparing a sequence of strings
        /// </summary>
        /// <param name="__item1">item 1 to compare</param>
        /// <param name="__item2">item 2 to compare</param>  
        private bool __CompareHelper1(IEnumerable<string> __item1, IEnumerable<string> __item2)
        {
            using (var __firstEnumerable = ((IEnumerable<string>)__item1).GetEnumerator())
            using (var __secondEnumerable = ((IEnumerable<string>)__item2).GetEnumerator())
            {
                while (__firstEnumerable.MoveNext())
                {
                    if (!__secondEnumerable.MoveNext())
                    {
                        return false;
                    }
                    // String != compares contents ordinally, so case matters.
                    if (__firstEnumerable.Current != __secondEnumerable.Current)
                    {
                        return false;
                    }
                }

                return __secondEnumerable.MoveNext() == false;
            }
        }
    }

}
