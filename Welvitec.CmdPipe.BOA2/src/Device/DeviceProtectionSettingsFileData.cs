using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Device.Core;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// The device protection settings file data
    /// </summary>
    public sealed class DeviceProtectionSettingsFileData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// SSHKeys
        /// </summary>
        private readonly List<byte> sshKeys;
        /// <summary>
        /// The principalDataBlob
        /// </summary>
        private readonly List<byte> principalDataBlob;
        /// <summary>
        /// The replicate principals script
        /// </summary>
        private readonly List<char> replicatePrincipalsScript;
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceProtectionSettingsFileData"/> class.
        /// </summary>
        public DeviceProtectionSettingsFileData()
        {
            // All three lists start empty and are never replaced. Callers fill them through the
            // getters, and both unpacking and FromJson append to them rather than clearing them.
            this.sshKeys = new List<byte>();
            this.principalDataBlob = new List<byte>();
            this.replicatePrincipalsScript = new List<char>();
        }
        /// <summary>
        /// get the SshKeys
        /// </summary>
        public List<byte> SshKeys
        {
            // Returns the live list, so caller changes show up in the next WireByteSize and
            // PackWireBytes.
            get { return this.sshKeys; }
        }
        /// <summary>
        /// get the PrincipalDataBlob
        /// </summary>
        public List<byte> PrincipalDataBlob
        {
            get { return this.principalDataBlob; }
        }
        /// <summary>
        /// get the ReplicatePrincipalsScript
        /// </summary>
        public List<char> ReplicatePrincipalsScript
        {
            get { return this.replicatePrincipalsScript; }
        }
        /// <summary>
        /// The wire byte size
        /// </summary>
        public int WireByteSize
        {
            // Layout is a 4-byte total size, then each list as a 4-byte count plus one byte per
            // element. Example: 3 key bytes, an empty blob and 2 script chars give 4 + 7 + 4 + 6 =
            // 21.
            get { return (((((4 + (4 + sshKeys.Count)) + (4 + principalDataBlob.Count)) + (4 + replicatePrincipalsScript.Count)))); }
        }
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value><c>true</c> if [size is constant]; otherwise, <c>false</c>.</value>
        public bool SizeIsConstant
        {
            // The size depends on the list lengths, so callers must read WireByteSize each time
            // instead of caching it.
            get { return false; }
        }
        /// <summary>
        /// returns the Type
        /// </summary>
        /// <returns></returns>
        public Type ValueType()
        {
            return typeof(DeviceProtectionSettingsFileData);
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
            // Starts at offset 0 with the whole array as the limit. Bytes after the declared
            // record size are not read.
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
            // Works on a copy so the caller's index moves only when the whole record unpacks.
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackOk = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // Big-endian total size, counting these 4 header bytes. A first byte of 0x80 or
                // more makes the int negative, and the check below rejects it.
                __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // A size of 4 or less holds no member. A size past the limit would reach beyond
                // the caller's range.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __unpackOk = false;
                }
                else
                {
                    // update the limit to the size of this member
                    __indexLimit = __index + __structSize;
                    // A record may end after any member. Members not present keep whatever they
                    // already held.
                    if (__currentIndex == __indexLimit)
                    {
                        __unpackOk = true;
                    }
                    // 0: 
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, sshKeys))
                    {
                        __unpackOk = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __unpackOk = true;
                    }
                    // 1: 
                    else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, principalDataBlob))
                    {
                        __unpackOk = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __unpackOk = true;
                    }
                    // 2: 
                    else if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, replicatePrincipalsScript))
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
                // Advances by the declared size, not by the bytes actually read, so unread bytes
                // inside the record are skipped.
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
            // WireByteSize is read twice here. The lists must not change in between, or the header
            // and the buffer length disagree.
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
            // The destination must have WireByteSize bytes free from __index. Nothing checks this
            // beyond the array's own bounds.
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
            // Total size first, big-endian, matching the header read in UnpackWireBytes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // The order must match the unpack order: keys, then blob, then script.
            __PackHelper1(sshKeys, __destination, ref __index);
            __PackHelper2(principalDataBlob, __destination, ref __index);
            __PackHelper3(replicatePrincipalsScript, __destination, ref __index);
        }
        /// <summary>
        /// convert the struct to a JSON object
        /// </summary>
        /// <returns>The JSON Object representation of this object</returns>
        public JsonNode ToJson()
        {
            var jsonResult = new JsonObject();
            // Byte lists become JSON arrays of numbers 0-255.
            jsonResult["sshKeys"] = __ToJsonHelper1(sshKeys);
            jsonResult["principalDataBlob"] = __ToJsonHelper2(principalDataBlob);
            jsonResult["replicatePrincipalsScript"] = __ToJsonHelper3(replicatePrincipalsScript);
            return jsonResult;
        }
        /// <summary>
        /// initialize the struct from a JSON object representation
        /// </summary>
        /// <param name="jvalue">The JSON Object representation of this object</param>
        public void FromJson(JsonNode jvalue)
        {
            // Appends to the current contents, so use a fresh instance for an exact copy. A
            // missing property makes the foreach in the helper throw.
            __FromJsonHelper1(jvalue["sshKeys"], sshKeys);
            __FromJsonHelper2(jvalue["principalDataBlob"], principalDataBlob);
            __FromJsonHelper3(jvalue["replicatePrincipalsScript"], replicatePrincipalsScript);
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
        /// <param name="__member">The member.</param>
        /// <returns></returns>
        private JsonNode __ToJsonHelper2(IEnumerable<byte> __member)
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
        /// <param name="__member">The member.</param>
        /// <returns></returns>
        private JsonNode __ToJsonHelper3(IEnumerable<char> __member)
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
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        /// <param name="__l">The l.</param>
        private void __FromJsonHelper2(JsonNode jvalue, IList<byte> __l)
        {
            foreach (JsonNode ___jelem in (JsonArray)jvalue)
            {
                __l.Add((byte)___jelem);
            }
        }
        /// <summary>
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        /// <param name="__l">The l.</param>
        private void __FromJsonHelper3(JsonNode jvalue, IList<char> __l)
        {
            foreach (JsonNode ___jelem in (JsonArray)jvalue)
            {
                __l.Add((char)___jelem);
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
            // The cast throws InvalidCastException when the other object is a different record
            // type.
            DeviceProtectionSettingsFileData __other = (DeviceProtectionSettingsFileData)__otherObj;
            if (!__CompareHelper1(sshKeys, __other.sshKeys))
            {
                return false;
            }
            if (!__CompareHelper2(principalDataBlob, __other.principalDataBlob))
            {
                return false;
            }
            if (!__CompareHelper3(replicatePrincipalsScript, __other.replicatePrincipalsScript))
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
                // Big-endian element count, read as unsigned so a high first byte does not go
                // negative.
                uint __sequenceCount = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    // are we at the limit ?
                    if (__currentIndex >= __indexLimit)
                    {
                        // Reaching the record end stops the list. Elements past the limit are
                        // never read.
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
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__currentIndex">Index of the current.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <param name="__sequenceList">The sequence list.</param>
        /// <returns></returns>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, IList<byte> __sequenceList)
        {
            bool __unpackOk = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceCount = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    // are we at the limit ?
                    if (__currentIndex >= __indexLimit)
                    {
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
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__currentIndex">Index of the current.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <param name="__sequenceList">The sequence list.</param>
        /// <returns></returns>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, IList<char> __sequenceList)
        {
            bool __unpackOk = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __sequenceCount = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __i = 0; __i < __sequenceCount; __i++)
                {
                    // are we at the limit ?
                    if (__currentIndex >= __indexLimit)
                    {
                        __unpackOk = (__currentIndex == __indexLimit);
                        break;
                    }
                    // Each wire byte becomes one char in the range 0-255.
                    char __member = (char)__wireBytes[__currentIndex++];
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
            // The big-endian count goes first, then one byte per element, matching the unpack
            // helper.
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
        /// Helper function for packing a sequence of bytes
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <param name="__destination">
        /// destination buffer to receive the packed data
        /// </param>
        /// <param name="__index">Where to start in the destination buffer</param>  
        private void __PackHelper2(IEnumerable<byte> __member, byte[] __destination, ref int __index)
        {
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
        /// Helper function for packing a sequence of chars
        /// </summary>
        /// <param name="__member">The member.</param>
        /// <param name="__destination">
        /// destination buffer to receive the packed data
        /// </param>
        /// <param name="__index">Where to start in the destination buffer</param>  
        private void __PackHelper3(IEnumerable<char> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count();
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (char ___seqElem in __member)
            {
                // Only the low 8 bits of each char are written, one byte per char, which is what
                // WireByteSize counts.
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
            // Equal only when both have the same length and the same elements in order. Two empty
            // lists are equal.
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

                // The second sequence must also be exhausted, so a longer second list compares
                // unequal.
                return __secondEnumerable.MoveNext() == false;
            }
        }
        /// <summary>
        /// </summary>
        /// <param name="__item1">The item1.</param>
        /// <param name="__item2">The item2.</param>
        /// <returns></returns>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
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

                return __secondEnumerable.MoveNext() == false;
            }
        }
        /// <summary>
        /// </summary>
        /// <param name="__item1">The item1.</param>
        /// <param name="__item2">The item2.</param>
        /// <returns></returns>
        private bool __CompareHelper3(IEnumerable<char> __item1, IEnumerable<char> __item2)
        {
            using (var __firstEnumerable = ((IEnumerable<char>)__item1).GetEnumerator())
            using (var __secondEnumerable = ((IEnumerable<char>)__item2).GetEnumerator())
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

                return __secondEnumerable.MoveNext() == false;
            }
        }
    }

}
