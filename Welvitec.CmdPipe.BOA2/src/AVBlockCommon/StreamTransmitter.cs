/*
 * Describes a stream source and converts it to and from a variable-length big-endian wire record
 * and a JSON object. It holds a host name, a BOA address, a channel, a port type, a port index, a
 * 16-bit stream id suffix and two MAC byte lists. The record opens with a 4-byte size counting
 * itself, and the host name is sent as a 4-byte length, its UTF-8 bytes and a zero terminator. The
 * address uses Address's own pack and unpack, and each MAC list is a 4-byte count followed by that
 * many bytes. Unpacking accepts a record that ends after any whole member following the host name,
 * keeps earlier values for the rest, and advances the caller's index by the declared size.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBlock;
using Welvitec.CmdPipe.BOA2.AVDevice;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Common;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    public sealed class StreamTransmitter : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Private class members
        string sourceHostName;
        /// <summary>
        /// sourceAddr and both MAC lists are created once and filled in place. Unpacking and
        /// FromJson append to the lists rather than replace them.
        /// </summary>
        readonly BOA.Address sourceAddr;
        uint chanIndex;
        AVPortType portType;
        uint portIndex;
        ushort streamIdSuffix;
        readonly List<byte> primaryMacAddr;
        readonly List<byte> secondaryMacAddr;

        // Constructor
        public StreamTransmitter()
        {
            // An empty name packs as length 1, holding only the terminator.
            sourceHostName = String.Empty;
            sourceAddr = new BOA.Address();
            chanIndex = 0;
            portType = AVPortType.INVALID_AVPORTTYPE;
            portIndex = 0;
            streamIdSuffix = 0;
            primaryMacAddr = new List<byte>();
            secondaryMacAddr = new List<byte>();
        }

        // Public members
        public string SourceHostName { get { return sourceHostName; } set { sourceHostName = value; } }
        public Address SourceAddr { get { return sourceAddr; } }
        public uint ChanIndex { get { return chanIndex; } set { chanIndex = value; } }
        public AVPortType PortType { get { return portType; } set { portType = value; } }
        public uint PortIndex { get { return portIndex; } set { portIndex = value; } }
        public ushort StreamIdSuffix { get { return streamIdSuffix; } set { streamIdSuffix = value; } }
        public List<byte> PrimaryMacAddr { get { return primaryMacAddr; } }
        public List<byte> SecondaryMacAddr { get { return secondaryMacAddr; } }

        public int WireByteSize
        {
            get
            {
                // 34 is the fixed part. The first parenthesis adds the host name's 4-byte length,
                // its UTF-8 bytes and the terminator, and the next two add each list's 4-byte
                // count and bytes. Example: name "ab", a 6-byte primary list and an empty
                // secondary list give 34 + 7 + 10 + 4 = 55.
                return 34 + (System.Text.Encoding.UTF8.GetBytes(sourceHostName).Length + 1 + 4) + (4 + primaryMacAddr.Count) + (4 + secondaryMacAddr.Count);
            }
        }

        /// <summary>
        /// Is false because the host name and the MAC lists change the length, so the size must be
        /// read from WireByteSize per instance.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType()
        {
            return typeof(StreamTransmitter);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Unpacks from offset 0 with the whole array as the limit.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            var structSize = 0;
            // status starts true. The else branch further down clears it when even the size prefix
            // doesn't fit.
            bool status = true;

            // First portion is struct size
            if (currentIndex + 4 <= __indexLimit)
            {
                // The big-endian size counts the prefix itself. A first byte of 0x80 or more makes
                // it negative, and the check below rejects it.
                structSize = __wireBytes[currentIndex++] << 24;
                structSize |= __wireBytes[currentIndex++] << 16;
                structSize |= __wireBytes[currentIndex++] << 8;
                structSize |= __wireBytes[currentIndex++];
                // Overflow check - Struct can't fit in bytes left in this buffer
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    // Rejects a size that holds no member or runs past the caller's limit, leaving
                    // __index unchanged.
                    status = false;
                }
                else
                {
                    // Adjust index limit to account for new struct size, this way any was available for 
                    // extending the struct is ignored by this unpack, but accommodated by the surrounding 
                    // protocol.
                    __indexLimit = __index + structSize;

                    // The host name is required. Here currentIndex is always short of the limit,
                    // so a record too small for the 4-byte length fails instead of ending early.
                    if (currentIndex + 4 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    // The length counts the terminator, so "ab" arrives as 00 00 00 03 followed by
                    // its two bytes and a 0.
                    uint length = (uint)__wireBytes[currentIndex++] << 24;
                    length |= (uint)__wireBytes[currentIndex++] << 16;
                    length |= (uint)__wireBytes[currentIndex++] << 8;
                    length |= __wireBytes[currentIndex++];
                    // Ensure we have enough data to read the string
                    if (currentIndex + (long)length > __indexLimit)
                    {
                        // The sum is taken in long so that a huge length can't wrap it. A name
                        // that runs past the record fails.
                        status = false;
                        goto L_Status;
                    }
                    if (length > 1)
                    {
                        // Decodes length − 1 bytes, leaving out the trailing terminator.
                        sourceHostName = System.Text.Encoding.UTF8.GetString(__wireBytes, currentIndex, (int)length - 1);
                    }
                    else
                    {
                        // Lengths 0 and 1 both give an empty name.
                        sourceHostName = String.Empty;
                    }
                    // Skips the full length, terminator included.
                    currentIndex += (int)length;

                    // Bounds check
                    if (currentIndex == __indexLimit)
                    { status = true; goto L_Status; }


                    // Unpack complex member
                    if (!SourceAddr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                    {
                        // A failing address fails the whole record. __index is not moved, though
                        // the host name has already been replaced.
                        status = false;
                        goto L_Status;
                    }

                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        // From here each fixed field follows one rule: a record ending exactly
                        // before it succeeds with the remaining members unchanged, while one
                        // ending partway through it fails.
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    chanIndex = (uint)__wireBytes[currentIndex++] << 24;
                    chanIndex |= (uint)__wireBytes[currentIndex++] << 16;
                    chanIndex |= (uint)__wireBytes[currentIndex++] << 8;
                    chanIndex |= __wireBytes[currentIndex++];
                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    // The bytes are OR-ed into the enum's underlying value, and unnamed values are
                    // kept as read.
                    portType = (AVPortType)(__wireBytes[currentIndex++] << 24);
                    portType |= (AVPortType)(__wireBytes[currentIndex++] << 16);
                    portType |= (AVPortType)(__wireBytes[currentIndex++] << 8);
                    portType |= (AVPortType)__wireBytes[currentIndex++];
                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    portIndex = (uint)__wireBytes[currentIndex++] << 24;
                    portIndex |= (uint)__wireBytes[currentIndex++] << 16;
                    portIndex |= (uint)__wireBytes[currentIndex++] << 8;
                    portIndex |= __wireBytes[currentIndex++];
                    // Bounds check
                    if (currentIndex + 2 > __indexLimit)
                    {
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    // Two-byte big-endian: 01 02 gives 258.
                    streamIdSuffix = (ushort)(__wireBytes[currentIndex++] << 8);
                    streamIdSuffix |= __wireBytes[currentIndex++];

                    // Bounds check
                    if (currentIndex == __indexLimit)
                    { status = true; goto L_Status; }


                    // Reads the primary list's count and bytes and appends them after any bytes
                    // already in primaryMacAddr.
                    if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, primaryMacAddr))
                    {
                        status = false;
                        goto L_Status;
                    }

                    // Bounds check
                    if (currentIndex == __indexLimit)
                    { status = true; goto L_Status; }


                    // A record ending right after the primary list has already succeeded above,
                    // with the secondary list left unchanged. A partial secondary list fails here.
                    if (!__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, secondaryMacAddr))
                    {
                        status = false;
                        goto L_Status;
                    }
                }
            }
            else
            {
                status = false;
            }
        L_Status:
            if (status)
            {
                // Moves past the declared size, so bytes after the secondary list inside the
                // record are skipped.
                __index = __index + structSize;
            }
            return status;
        }

        public byte[] PackWireBytes()
        {
            // WireByteSize is computed once and used for both the array length and the prefix, so
            // the two always agree.
            var size = (int)WireByteSize;
            byte[] __wireBytes = new byte[size];
            var __index = 0;
            PackWireBytes(__wireBytes, ref __index, size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Recomputes WireByteSize. The destination needs that many free bytes from __index.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // The name is encoded once. __strlen adds one for the terminator written after the
            // bytes, which matches the length UnpackWireBytes expects.
            var __bytes = System.Text.Encoding.UTF8.GetBytes(sourceHostName);
            var __strlen = __bytes.Length + 1;
            __destination[__index++] = (byte)(__strlen >> 24);
            __destination[__index++] = (byte)(__strlen >> 16);
            __destination[__index++] = (byte)(__strlen >> 8);
            __destination[__index++] = (byte)(__strlen);
            __bytes.CopyTo(__destination, __index);
            __index += __bytes.Length;
            // Zero terminator, counted in __strlen.
            __destination[__index++] = 0;
            // The nested address writes its own record and advances __index past it.
            sourceAddr.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(chanIndex >> 24);
            __destination[__index++] = (byte)(chanIndex >> 16);
            __destination[__index++] = (byte)(chanIndex >> 8);
            __destination[__index++] = (byte)(chanIndex);
            __destination[__index++] = (byte)((uint)portType >> 24);
            __destination[__index++] = (byte)((uint)portType >> 16);
            __destination[__index++] = (byte)((uint)portType >> 8);
            __destination[__index++] = (byte)(portType);
            __destination[__index++] = (byte)(portIndex >> 24);
            __destination[__index++] = (byte)(portIndex >> 16);
            __destination[__index++] = (byte)(portIndex >> 8);
            __destination[__index++] = (byte)(portIndex);
            __destination[__index++] = (byte)(streamIdSuffix >> 8);
            __destination[__index++] = (byte)(streamIdSuffix);
            // Each list goes out as a 4-byte count followed by its bytes.
            __PackHelper1(primaryMacAddr, __destination, ref __index);
            __PackHelper2(secondaryMacAddr, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            // In JSON the host name is a plain string with no terminator or length.
            jvalue.Add("sourceHostName", sourceHostName);
            jvalue.Add("sourceAddr", sourceAddr.ToJson());
            jvalue.Add("chanIndex", chanIndex);
            jvalue.Add("portType", portType.ToString());
            jvalue.Add("portIndex", portIndex);
            jvalue.Add("streamIdSuffix", streamIdSuffix);
            // Each MAC list becomes a JSON array of numbers from 0 to 255.
            jvalue.Add("primaryMacAddr", __ToJsonHelper1(primaryMacAddr));
            jvalue.Add("secondaryMacAddr", __ToJsonHelper2(secondaryMacAddr));
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            sourceHostName = (string)jvalue["sourceHostName"];
            sourceAddr.FromJson(jvalue["sourceAddr"]);
            chanIndex = (uint)jvalue["chanIndex"];
            // portType is parsed by name with Enum.Parse, which throws on a name it doesn't know.
            portType = (AVPortType)Enum.Parse(typeof(AVPortType), jvalue["portType"].ToString());
            portIndex = (uint)jvalue["portIndex"];
            streamIdSuffix = (ushort)jvalue["streamIdSuffix"];
            // These helpers append, so calling FromJson on an object that already holds MAC bytes
            // lengthens its lists.
            __FromJsonHelper1(jvalue["primaryMacAddr"], primaryMacAddr);
            __FromJsonHelper2(jvalue["secondaryMacAddr"], secondaryMacAddr);
        }

        /// <summary>
        /// Copies each byte into a new JsonArray. __ToJsonHelper2 is the same code for the
        /// secondary list.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<byte> __member)
        {
            var jarray = new JsonArray();
            foreach (var jmember in __member)
            {
                jarray.Add(jmember);
            }
            return jarray;
        }
        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            var jarray = new JsonArray();
            foreach (var jmember in __member)
            {
                jarray.Add(jmember);
            }
            return jarray;
        }
        /// <summary>
        /// The cast to JsonArray throws for any other node kind. Elements that don't read as a byte
        /// are skipped, and the rest are appended to __l. __FromJsonHelper2 is identical.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
        {
            foreach (var jmember in (JsonArray)jvalue)
            {
                if (jmember is JsonValue jbyte && jbyte.TryGetValue<byte>(out var member))
                    __l.Add(member);
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
        {
            foreach (var jmember in (JsonArray)jvalue)
            {
                if (jmember is JsonValue jbyte && jbyte.TryGetValue<byte>(out var member))
                    __l.Add(member);
            }
        }

        /// Perform a deep comparison of every field contained within __otherObj.
        /// Return whether they were equal.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws for any other marshaling type.
            var other = (StreamTransmitter)__otherObj;
            // The host name is compared ordinally. Next come the address through its own
            // ValueEquals, then the scalars, then both lists element by element, and the first
            // difference returns false.
            if (sourceHostName != other.sourceHostName)
            {
                return false;
            }
            if (!sourceAddr.ValueEquals(other.sourceAddr))
            {
                return false;
            }
            if (chanIndex != other.chanIndex)
            {
                return false;
            }
            if (portType != other.portType)
            {
                return false;
            }
            if (portIndex != other.portIndex)
            {
                return false;
            }
            if (streamIdSuffix != other.streamIdSuffix)
            {
                return false;
            }
            if (!__CompareHelper1(primaryMacAddr, other.primaryMacAddr))
            {
                return false;
            }
            if (!__CompareHelper2(secondaryMacAddr, other.secondaryMacAddr))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs 4 bytes for the count, then reads that many bytes one at a time. A missing count
        /// returns false, and so does running out before the count is reached. Bytes read before
        /// such a failure stay appended to __sequenceList.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is big-endian unsigned, so 00 00 00 06 announces six bytes.
                uint len = (uint)__wireBytes[__currentIndex++] << 24;
                len |= (uint)__wireBytes[__currentIndex++] << 16;
                len |= (uint)__wireBytes[__currentIndex++] << 8;
                len |= __wireBytes[__currentIndex++];
                for (int len_idx = 0; len_idx < len; len_idx++)
                {
                    // Stops once the record's bytes run out. The status computed here is not
                    // returned, because L_Status returns false.
                    if (__currentIndex >= __indexLimit)
                    {
                        status = __currentIndex == __indexLimit;
                        goto L_Status;
                    }
                    var member = __wireBytes[__currentIndex++];
                    __sequenceList.Add(member);
                }
                // Is reached only when all the counted bytes were read, so it returns true, and a
                // count of 0 also succeeds.
                return status;
            }
        L_Status:
            return false;
        }
        /// <summary>
        /// Same logic as __UnpackHelper1, used for the secondary list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint len = (uint)__wireBytes[__currentIndex++] << 24;
                len |= (uint)__wireBytes[__currentIndex++] << 16;
                len |= (uint)__wireBytes[__currentIndex++] << 8;
                len |= __wireBytes[__currentIndex++];
                for (int len_idx = 0; len_idx < len; len_idx++)
                {
                    if (__currentIndex >= __indexLimit)
                    {
                        status = __currentIndex == __indexLimit;
                        goto L_Status;
                    }
                    var member = __wireBytes[__currentIndex++];
                    __sequenceList.Add(member);
                }
                return status;
            }
        L_Status:
            return false;
        }

        /// <summary>
        /// Writes Count big-endian, then each byte in order. The destination must already have
        /// room, which the (4 + Count) terms in WireByteSize provide.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __currentIndex)
        {
            int len = __member.Count;
            __destination[__currentIndex++] = (byte)(len >> 24);
            __destination[__currentIndex++] = (byte)(len >> 16);
            __destination[__currentIndex++] = (byte)(len >> 8);
            __destination[__currentIndex++] = (byte)(len);
            foreach (var element in __member)
            {
                __destination[__currentIndex++] = element;
            }
        }
        /// <summary>
        /// Same as __PackHelper1, applied to secondaryMacAddr.
        /// </summary>
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __currentIndex)
        {
            int len = __member.Count;
            __destination[__currentIndex++] = (byte)(len >> 24);
            __destination[__currentIndex++] = (byte)(len >> 16);
            __destination[__currentIndex++] = (byte)(len >> 8);
            __destination[__currentIndex++] = (byte)(len);
            foreach (var element in __member)
            {
                __destination[__currentIndex++] = element;
            }
        }


        /// <summary>
        /// Walks both sequences together. A differing byte, or a length mismatch either way,
        /// returns false, and two empty lists are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var iter1 = __item1.GetEnumerator();
            using var iter2 = __item2.GetEnumerator();
            while (iter1.MoveNext())
            {
                if (!iter2.MoveNext())
                {
                    return false;
                }
                if (iter1.Current != iter2.Current)
                {
                    return false;
                }
            }
            // Catches the case where the second sequence is longer than the first.
            if (iter2.MoveNext())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same comparison as __CompareHelper1, used for the secondary lists.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var iter1 = __item1.GetEnumerator();
            using var iter2 = __item2.GetEnumerator();
            while (iter1.MoveNext())
            {
                if (!iter2.MoveNext())
                {
                    return false;
                }
                if (iter1.Current != iter2.Current)
                {
                    return false;
                }
            }
            if (iter2.MoveNext())
            {
                return false;
            }
            return true;
        }
    }
}
