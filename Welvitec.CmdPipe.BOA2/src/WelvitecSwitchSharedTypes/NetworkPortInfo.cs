/*
 * Holds a port record made of a name, a link flag, a speed, two lists of nested entries and a
 * role. It converts the record to and from a big-endian, length-prefixed byte layout and a JSON
 * object. The byte layout starts with a 4-byte total size from WireByteSize, then writes the
 * fields in a fixed order that UnpackWireBytes reads back, and each list entry packs and unpacks
 * itself. Reading fills the existing instance and appends to its lists. ValueEquals compares all
 * fields and uses the entries' own ValueEquals for the lists.
 */
#pragma warning disable CS8669

#nullable enable


using System;
using System.Collections.Generic;
using System.Text;

using System.Text.Json.Nodes;

using COM.WelviTec.Base2;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class NetworkPortInfo : global::Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string name = string.Empty; //name
        private bool linkUp = false; //linkUp
        private uint speed = 0; //speed
        /// <summary>
        /// Both lists are readonly and exposed only through getters. Unpacking and FromJson append
        /// to them without clearing.
        /// </summary>
        private readonly List<PortStatisticsListEntry> statistics = new List<PortStatisticsListEntry>();
        private readonly List<PortInfoListEntry> info = new List<PortInfoListEntry>();
        private PortRoleType portRole = PortRoleType.INVALID_PORTROLETYPE;
        
        public NetworkPortInfo(){ }// default constructor
        
        public string Name
        {
            get{ return name; }
            set{ name = value; }
        }
        
        public bool LinkUp
        {
            get{ return linkUp; }
            set{ linkUp = value; }
        }
        
        public uint Speed
        {
            get{ return speed; }
            set{ speed = value; }
        }
        
        public List<PortStatisticsListEntry> Statistics{ get{ return statistics; }}
        
        public List<PortInfoListEntry> Info{ get{ return info; }}
        
        public PortRoleType PortRole
        {
            get{ return portRole; }
            set{ portRole = value; }
        }
        
        public int WireByteSize
        {
            // The total is built from four parts. First, 16 fixed bytes: the size header, linkUp,
            // speed and portRole at 4 each. Second, the name as a 4-byte length plus its UTF-8
            // bytes plus a terminating zero. Third, a 4-byte count plus 16 bytes per statistics
            // entry. Fourth, the info list measured entry by entry. For name "eth0" with empty
            // lists this gives 16 + 9 + 4 + 4 = 33. Encoding.GetBytes throws on null, so name must
            // not be null here.
            get{ return 16 + ((System.Text.Encoding.UTF8.GetBytes(name).Length + 5))
                        + (4 + (statistics.Count * 16))
                        + (__MemberSizeHelper1(info)); }
        }
        
        /// <summary>
        /// False because the name and both lists change the length.
        /// </summary>
        public bool SizeIsConstant{ get{ return false; } }
        
        public Type ValueType()
        {
            return typeof(global::Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.NetworkPortInfo);
        }
        
        public Object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Reads from offset 0 over the whole array and discards the updated offset.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int newIndex = 0;
            return UnpackWireBytes(__wireBytes, ref newIndex, __wireBytes.Length);
        }
    
        /// <summary>
        /// Reads one record at __index within __indexLimit. On success __index moves to the end
        /// given by the size header; on failure it stays put, although fields read so far have
        /// already changed. A record that runs out exactly before a field is a valid short record
        /// that keeps the later fields' prior values, while a field cut in the middle fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            var __structSize = 0;
            
            if (__currentIndex+4 > __indexLimit)
            {
                return false;
            }
            __structSize = (((int)((uint)__wireBytes[__currentIndex++]) << 24)) | (((int)((uint)__wireBytes[__currentIndex++]) << 16)) | (((int)((uint)__wireBytes[__currentIndex++]) << 8)) | ((int)__wireBytes[__currentIndex++]);
            // Sizes of 4 or less are rejected, including negative values from a header with the
            // top bit set, as are sizes that would pass the caller's limit.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                return false;
            }
            
            // Limits reading to this record so nested entries cannot read into the next one.
            __indexLimit = (__index + __structSize);
            
            // unmarshal name
            if (__currentIndex+4 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            // The length prefix is unsigned and counts the terminating zero byte: "eth0" is sent
            // as 00 00 00 05 followed by five bytes.
            var __stringLength = (((uint)__wireBytes[__currentIndex++] << 24)) | (((uint)__wireBytes[__currentIndex++] << 16)) | (((uint)__wireBytes[__currentIndex++] << 8)) | ((uint)__wireBytes[__currentIndex++]);
            // Widened to long so a huge prefix cannot wrap the int index. A string that would
            // cross the record end fails outright instead of ending the record early.
            if ((long)__currentIndex + __stringLength > __indexLimit)
            {
                return false;
            }
            // Only length minus one bytes are decoded, dropping the last byte as the terminator. A
            // prefix of 0 or 1 gives an empty name, and the index still moves past the whole
            // length.
            if (__stringLength > 1)
            {
                name = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__stringLength - 1));
            }
            else
            {
                name = string.Empty;
            }
            __currentIndex += (int)__stringLength;
            
            // unmarshal linkUp
            if (__currentIndex+4 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            // Any nonzero byte among the four makes linkUp true. The writer produces only 00 00 00
            // 01 or all zeros.
            linkUp = !((__wireBytes[__currentIndex + 0] == 0) && (__wireBytes[__currentIndex + 1] == 0) && (__wireBytes[__currentIndex + 2] == 0) && (__wireBytes[__currentIndex + 3] == 0));
            __currentIndex += 4;
            
            // unmarshal speed
            if (__currentIndex+4 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            speed = (((uint)__wireBytes[__currentIndex] << 24)) | (((uint)__wireBytes[__currentIndex + 1] << 16)) | (((uint)__wireBytes[__currentIndex + 2] << 8)) | ((uint)__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            
            // If the record ends exactly before a list, that list and everything after it keep
            // their previous values.
            if (__currentIndex == __indexLimit){ return __FinishUnpack(true, ref __index, __structSize); }
            if ( ! __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, statistics))
            {
                return false;
            }
            
            if (__currentIndex == __indexLimit){ return __FinishUnpack(true, ref __index, __structSize); }
            // A failing info entry fails the whole record.
            if ( ! __UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, info))
            {
                return false;
            }
            
            // unmarshal portRole
            if (__currentIndex+4 > __indexLimit)
            {
                return __FinishUnpack(__currentIndex == __indexLimit, ref __index, __structSize);
            }
            portRole = (PortRoleType)((((int)((uint)__wireBytes[__currentIndex]) << 24)) | (((int)((uint)__wireBytes[__currentIndex + 1]) << 16)) | (((int)((uint)__wireBytes[__currentIndex + 2]) << 8)) | ((uint)__wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            
            //advance the index by the read amount
            __index = (__index + __structSize);
            return true;
        }
        
        /// <summary>
        /// Advances __index by the declared size only for a clean short record, and otherwise
        /// leaves it unchanged.
        /// </summary>
        private static bool __FinishUnpack(bool __succeeded, ref int __index, int __structSize)
        {
            if (__succeeded)
            {
                __index = (__index + __structSize);
            }
            return __succeeded;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            var ret = new byte[WireByteSize];
            var index = 0;
            PackWireBytes(ret, ref index, WireByteSize);
            return ret;
        }
        
        /// <summary>
        /// The caller must have at least WireByteSize bytes free from __index, since writing past
        /// the array end throws IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the layout that UnpackWireBytes reads. The name is encoded here, so its length
        /// prefix matches the bytes copied even for multi-byte characters: "ü" is 2 bytes with
        /// prefix 3.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) ( __structSize >> 24); 
            __destination[__index++] = (byte) ( __structSize >> 16); 
            __destination[__index++] = (byte) ( __structSize >> 8); 
            __destination[__index++] = (byte) ( __structSize);
            // Marshall name
            var __strBytes = System.Text.Encoding.UTF8.GetBytes(name);
            var __strLength = __strBytes.Length + 1;
            __destination[__index++] = (byte) ( __strLength >> 24); 
            __destination[__index++] = (byte) ( __strLength >> 16); 
            __destination[__index++] = (byte) ( __strLength >> 8); 
            __destination[__index++] = (byte) ( __strLength);
            __strBytes.CopyTo(__destination, __index);
            __index += __strBytes.Length;
            // The reader counts this terminating zero in the length but does not decode it.
            __destination[__index++] =  0;
            // Marshall linkUp
            __destination[__index++] =  0;
            __destination[__index++] =  0;
            __destination[__index++] =  0;
            __destination[__index++] =  (byte) ( linkUp ? 1 : 0);
            // Marshall speed
            __destination[__index++] = (byte) ( ((uint)speed >> 24));
            __destination[__index++] = (byte) ( ((uint)speed >> 16));
            __destination[__index++] = (byte) ( ((uint)speed >> 8));
            __destination[__index++] = (byte) ( ((uint)speed));
            // Each list is written as a 4-byte count followed by the entries' own packed records.
            __PackHelper1(statistics, __destination, ref __index);
            __PackHelper2(info, __destination, ref __index);
            // marshall portRole
            __destination[__index++] = (byte) ( ((uint)portRole >> 24));
            __destination[__index++] = (byte) ( ((uint)portRole >> 16));
            __destination[__index++] = (byte) ( ((uint)portRole >> 8));
            __destination[__index++] = (byte) ( ((uint)portRole));
        }
        
        /// <summary>
        /// Lists become arrays of each entry's JSON and portRole becomes its enum name. name,
        /// linkUp and speed are written as plain JSON values.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "name", name },
                { "linkUp", linkUp },
                { "speed", speed },
                { "statistics", __ToJsonHelper1(statistics) },
                { "info", __ToJsonHelper2(info) },
                { "portRole", portRole.ToString() }
            };
        }
        
        /// <summary>
        /// Overwrites name, linkUp, speed and portRole, and appends the entries from both arrays to
        /// the existing lists. Enum.Parse throws ArgumentException on a role name it does not know.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            name = (string)jvalue["name"];
            linkUp = (bool)jvalue["linkUp"];
            speed = (uint)jvalue["speed"];
            __FromJsonHelper1(jvalue["statistics"], statistics);
            __FromJsonHelper2(jvalue["info"], info);
            portRole = Enum.Parse<PortRoleType>(jvalue["portRole"].ToString());
        }
        
        private JsonNode __ToJsonHelper1(List<PortStatisticsListEntry> __member)
        {
            var ret = new JsonArray();
            foreach( var elem in __member)
            {
                ret.Add(elem.ToJson());
            }
            return ret;
        }
        
        private JsonNode __ToJsonHelper2(List<PortInfoListEntry> __member)
        {
            var ret = new JsonArray();
            foreach( var elem in __member)
            {
                ret.Add(elem.ToJson());
            }
            return ret;
        }
        
        /// <summary>
        /// Builds a new entry for each array element and fills it from that element, so entries
        /// never share state.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PortStatisticsListEntry> __l)
        {
            foreach (JsonNode arrayElem in (JsonArray)jvalue)
            {
                var stmp = new global::Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.PortStatisticsListEntry(); // define __ tmp struct for marshalling
                stmp.FromJson(arrayElem); // add json elements to __ tmp
                __l.Add(stmp); // add tmp element to list
            }
        }
        
        private void __FromJsonHelper2(JsonNode jvalue, List<PortInfoListEntry> __l)
        {
            foreach (JsonNode arrayElem in (JsonArray)jvalue)
            {
                var stmp = new global::Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.PortInfoListEntry(); // define __ tmp struct for marshalling
                stmp.FromJson(arrayElem); // add json elements to __ tmp
                __l.Add(stmp); // add tmp element to list
            }
        }
        
        /// <summary>
        /// Returns false for null, and another type throws on the cast. name uses the ordinal
        /// string comparison of !=, and the lists are compared entry by entry in order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }
            var __casted = (global::Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes.NetworkPortInfo)__otherObj;
            if (name != __casted.name){ return false; }
            if (linkUp != __casted.linkUp){ return false; }
            if (speed != __casted.speed){ return false; }
            if ( ! __CompareHelper1(statistics, __casted.statistics)){ return false; }
            if ( ! __CompareHelper2(info, __casted.info)){ return false; }
            if (portRole != __casted.portRole){ return false; }
            return true;
        }
        
        /// <summary>
        /// Sums the 4-byte count and each info entry's own WireByteSize, since entries vary in
        /// length; an empty list contributes 4.
        /// </summary>
        private int __MemberSizeHelper1(List<PortInfoListEntry> __member)
        {
            var __retval = 4;
            foreach (var __subMember in __member)
            {
                __retval += __subMember.WireByteSize;
            }
            return __retval;
        }
        
        /// <summary>
        /// Reads a 4-byte count, then unpacks up to that many entries, each checking its own size
        /// header. Reaching the record end before the next entry returns true with fewer entries
        /// than the count. An entry that fails to unpack fails the list, and fewer than 4 bytes for
        /// the count also fails.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PortStatisticsListEntry> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                var __count = (((uint)__wireBytes[__currentIndex] << 24)) | (((uint)__wireBytes[__currentIndex + 1] << 16)) | (((uint)__wireBytes[__currentIndex + 2] << 8)) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (var __i = 0UL; __i < __count; ++__i)
                {
                    // The entry is added only after it unpacks successfully, so a skipped or
                    // failed entry never reaches the list.
                    var __newElement = new PortStatisticsListEntry();
                    if (__currentIndex == __indexLimit)
                    {
                        return true;
                    }
                    if ( ! __newElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__newElement);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Works like __UnpackHelper1 for info entries. Because these vary in length, the position
        /// after the loop depends on each entry's declared size.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PortInfoListEntry> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                var __count = (((uint)__wireBytes[__currentIndex] << 24)) | (((uint)__wireBytes[__currentIndex + 1] << 16)) | (((uint)__wireBytes[__currentIndex + 2] << 8)) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (var __i = 0UL; __i < __count; ++__i)
                {
                    var __newElement = new PortInfoListEntry();
                    if (__currentIndex == __indexLimit)
                    {
                        return true;
                    }
                    if ( ! __newElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__newElement);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each entry appends its own record, header
        /// included.
        /// </summary>
        private void __PackHelper1(List<PortStatisticsListEntry> __member, byte[] __destination, ref int __index)
        {
            var __count = __member.Count;
            __destination[__index++] = (byte) (__count >> 24);
            __destination[__index++] = (byte) (__count >> 16);
            __destination[__index++] = (byte) (__count >> 8);
            __destination[__index++] = (byte) (__count);
            foreach (var __elem in __member)
            {
                __elem.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// Same layout as __PackHelper1, applied to the info list.
        /// </summary>
        private void __PackHelper2(List<PortInfoListEntry> __member, byte[] __destination, ref int __index)
        {
            var __count = __member.Count;
            __destination[__index++] = (byte) (__count >> 24);
            __destination[__index++] = (byte) (__count >> 16);
            __destination[__index++] = (byte) (__count >> 8);
            __destination[__index++] = (byte) (__count);
            foreach (var __elem in __member)
            {
                __elem.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// Requires the same length and pairwise ValueEquals in order. The last MoveNext makes a
        /// longer second list unequal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PortStatisticsListEntry> __item1, IEnumerable<PortStatisticsListEntry> __item2)
        {
            using var __iter1 = __item1.GetEnumerator();
            using var __iter2 = __item2.GetEnumerator();
            while (__iter1.MoveNext())
            {
                if (! __iter2.MoveNext()) { return false; }
                if (! __iter1.Current.ValueEquals(__iter2.Current)) { return false; }
            }
            return ! __iter2.MoveNext();
        }
        
        /// <summary>
        /// Same rule as __CompareHelper1, for info entries.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<PortInfoListEntry> __item1, IEnumerable<PortInfoListEntry> __item2)
        {
            using var __iter1 = __item1.GetEnumerator();
            using var __iter2 = __item2.GetEnumerator();
            while (__iter1.MoveNext())
            {
                if (! __iter2.MoveNext()) { return false; }
                if (! __iter1.Current.ValueEquals(__iter2.Current)) { return false; }
            }
            return ! __iter2.MoveNext();
        }
    }
}
#pragma warning restore CS8669
