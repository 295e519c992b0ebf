using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Welvitec.Io.Util;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.MixerCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.RoomCombinerInterface
{
    /// <summary>
    /// This class holds a room combiner's settings. It keeps the wire layout in member order:
    /// header, wall count, two flags, rooms, sources, group settings, automixer type, layout text
    /// and logic inputs. Reordering members here or in the packer breaks data written by the other
    /// side.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        private readonly ConfigHeader hdr = new ConfigHeader();

        private uint numWalls = 0;
        private bool hasWallLogicInputs = false;
        private bool hasSourceLogicInputs = false;
        private readonly List<PerRoomAttrs> rooms = new List<PerRoomAttrs>();
        private readonly List<PerSourceAttrs> sources = new List<PerSourceAttrs>();
        private readonly GroupAttrs groupAttrs = new GroupAttrs();

        /// <summary>
        /// The default is INVALID_AUTOMIXERTYPE until a value is set, unpacked or read from JSON.
        /// </summary>
        AutomixerType amType = AutomixerType.INVALID_AUTOMIXERTYPE;
        string uiTopologyInfo = string.Empty;
        private readonly List<LogicSource> logicInputs = new List<LogicSource>();

        public ConfigHeader Hdr
        {
            get
            {
                return hdr;
            }
        }

        public uint NumWalls
        {
            get
            {
                return numWalls;
            }
            set
            {
                this.numWalls = value;
            }
        }

        public bool HasWallLogicInputs
        {
            get
            {
                return hasWallLogicInputs;
            }
            set
            {
                this.hasWallLogicInputs = value;
            }
        }

        public bool HasSourceLogicInputs
        {
            get
            {
                return hasSourceLogicInputs;
            }
            set
            {
                this.hasSourceLogicInputs = value;
            }
        }

        /// <summary>
        /// The list is returned by reference, so callers edit the configuration directly. Its size
        /// then feeds WireByteSize.
        /// </summary>
        public List<PerRoomAttrs> Rooms
        {
            get
            {
                return rooms;
            }
        }

        public List<PerSourceAttrs> Sources
        {
            get
            {
                return sources;
            }
        }

        public GroupAttrs GroupAttrs
        {
            get
            {
                return groupAttrs;
            }
        }

        public AutomixerType AmType
        {
            get
            {
                return amType;
            }
            set
            {
                this.amType = value;
            }
        }

        public string UiTopologyInfo
        {
            get
            {
                return uiTopologyInfo;
            }
            set
            {
                this.uiTopologyInfo = value;
            }
        }

        public List<LogicSource> LogicInputs
        {
            get
            {
                return logicInputs;
            }
        }

        // Generated wire-marshaling methods.
        public int WireByteSize
        {
            get
            {
                // The 44 covers the fixed-size members, including the 4-byte size prefix. Each
                // list adds a 4-byte count plus its elements' sizes. The string adds its UTF-8
                // byte count plus 5: a 4-byte length and a trailing zero byte. For example, "abc"
                // adds 3 + 5 = 8 bytes. This sum must match exactly what PackWireBytes writes,
                // because the packer writes it as the size prefix and the reader uses that prefix
                // as its limit.
                return 44 + __MemberSizeHelper1(rooms) + __MemberSizeHelper2(sources) + (Encoding.UTF8.GetBytes(uiTopologyInfo).Length + 5) + __MemberSizeHelper3(logicInputs);
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // The size is never constant, because it depends on the lists and the string.
                return false;
            }
        }

        // The declared type of the value represented by this code point
        public Type ValueType()
        {
            return typeof(Configuration);
        }

        // Convert a boxed instance of the value (which should not be null) to an unboxed instance of Configuration
        public object AsValue()
        {
            return this;
        }

        // Initialize this value object from its array "__wireBytes" wirebytes
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int temp = 0;
            // This unpacks from the start of the array, using the whole array as the limit.
            return UnpackWireBytes(__wireBytes, ref temp, __wireBytes.Length);
        }

        // Initialize this value object from wirebytes stored in the array "__wireBytes" at the position __index
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __myStructSize = 0;

            // The whole structure will not be unpacked if the size isn't large enough..
            if (__currentIndex + 4 <= __indexLimit)
            {
                // unpack a 32-bit signed integer
                __myStructSize = (int)((__wireBytes[__currentIndex] << 24) |
                                           (__wireBytes[__currentIndex + 1] << 16) |
                                           (__wireBytes[__currentIndex + 2] << 8) |
                                           (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
            }

            // The whole structure will not be unpacked if the size isn't large enough..
            if (__myStructSize <= 4 ||
                 (__index + __myStructSize) > __indexLimit)
            {
                // overall size limit
                return false;
            }

            // At this point, the size is possibly "reasonable" so set the indexLimit from the buffer size..
            __indexLimit = __index + __myStructSize;

            // Don't unpack a struct with no data elements. Doesn't seem logical, somehow ;-) .
            if (__currentIndex == __indexLimit)
            {
                __index = __index + __myStructSize;
                return true;  // act like we unpacked it successfully... sort of.
            }

            // Unpack member "hdr" with explicit type BlockInterface.ConfigHeader
            if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                // The whole structure will not be unpacked if there is an unpacking problem with this member..
                return false;
            }

            // Unpack member "numWalls" with explicit type UInt32
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex == __indexLimit)
                {
                    __index = __index + __myStructSize;
                }
                return (__currentIndex == __indexLimit);
            }

            // unpack a 32-bit unsigned integer
            numWalls = (uint)((__wireBytes[__currentIndex] << 24) |
                                       (__wireBytes[__currentIndex + 1] << 16) |
                                       (__wireBytes[__currentIndex + 2] << 8) |
                                       (__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;


            // Unpack member "hasWallLogicInputs" with explicit type bool
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex == __indexLimit)
                {
                    __index = __index + __myStructSize;
                }
                return (__currentIndex == __indexLimit);
            }
            // Any nonzero byte in the 4-byte field reads as true. The packer only ever writes 0 or
            // 1.
            hasWallLogicInputs = ((__wireBytes[__currentIndex] != 0) ||
                                       (__wireBytes[__currentIndex + 1] != 0) ||
                                       (__wireBytes[__currentIndex + 2] != 0) ||
                                       (__wireBytes[__currentIndex + 3] != 0));
            __currentIndex = __currentIndex + 4;


            // Unpack member "hasSourceLogicInputs" with explicit type bool
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex == __indexLimit)
                {
                    __index = __index + __myStructSize;
                }
                return (__currentIndex == __indexLimit);
            }
            hasSourceLogicInputs = ((__wireBytes[__currentIndex] != 0) ||
                                       (__wireBytes[__currentIndex + 1] != 0) ||
                                       (__wireBytes[__currentIndex + 2] != 0) ||
                                       (__wireBytes[__currentIndex + 3] != 0));
            __currentIndex = __currentIndex + 4;

            // Don't unpack any more members
            if (__currentIndex == __indexLimit)
            {
                __index = __index + __myStructSize;
                return true;
            }

            // Unpack member "rooms" with explicit type List<PerRoomAttrs>

            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, rooms))
            {
                // The whole structure will not be unpacked if there is an unpacking problem with this member..
                return false;
            }

            // Don't unpack any more members
            if (__currentIndex == __indexLimit)
            {
                __index = __index + __myStructSize;
                return true;
            }

            // Unpack member "sources" with explicit type List<PerSourceAttrs>

            if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, sources))
            {
                // The whole structure will not be unpacked if there is an unpacking problem with this member..
                return false;
            }

            // Don't unpack any more members
            if (__currentIndex == __indexLimit)
            {
                __index = __index + __myStructSize;
                return true;
            }

            // Unpack member "groupAttrs" with explicit type GroupAttrs
            if (!groupAttrs.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                // The whole structure will not be unpacked if there is an unpacking problem with this member..
                return false;
            }

            // Unpack member "amType" with explicit type AutomixerType
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex == __indexLimit)
                {
                    __index = __index + __myStructSize;
                }
                return (__currentIndex == __indexLimit);
            }

            amType = (AutomixerType)((__wireBytes[__currentIndex] << 24) |
                                       (__wireBytes[__currentIndex + 1] << 16) |
                                       (__wireBytes[__currentIndex + 2] << 8) |
                                       (__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;


            // Unpack member "uiTopologyInfo" with explicit type String
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex == __indexLimit)
                {
                    __index = __index + __myStructSize;
                }
                return (__currentIndex == __indexLimit);
            }
            // The stored length includes the trailing zero byte. A length of 0 or 1 yields an
            // empty string. A length of 4, for example, holds three UTF-8 bytes plus the
            // terminator.
            uint __stru8_len = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;


            // unpack the chars for a string...
            if (__stru8_len > (uint)(__indexLimit - __currentIndex))
            {
                return false;
            }
            if (__stru8_len > 1)
            {
                uiTopologyInfo = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__stru8_len - 1));
            }
            else
            {
                uiTopologyInfo = string.Empty;
            }
            // The full stored length, terminator included, is skipped, so the next member starts
            // after the zero byte.
            __currentIndex += (int)__stru8_len;



            // Don't unpack any more members
            if (__currentIndex == __indexLimit)
            {
                __index = __index + __myStructSize;
                return true;
            }

            // Unpack member "logicInputs" with explicit type List<LogicSource>

            if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, logicInputs))
            {
                // The whole structure will not be unpacked if there is an unpacking problem with this member..
                return false;
            }

            // Unpacked all of the members in this structure, possibly treating it
            // as a "partial" if it contains more data than we know about here.
            __index = __index + __myStructSize;
            return true;
        }

        // Return an array of wirebytes marshaled from this structure instance
        public byte[] PackWireBytes()
        {
            // The size is computed once and used both for the buffer and for the prefix, so the
            // two always agree.
            int structSize = WireByteSize;
            byte[] __wireBytes = new byte[structSize];
            int index = 0;

            PackWireBytes(__wireBytes, ref index, structSize);

            return __wireBytes;
        }

        // Marshal these wirebytes into "__destination", starting at this index
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have at least WireByteSize bytes free from __index. Nothing
            // here checks the bounds before writing.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        // Marshal these wirebytes into "__destination", starting at this index
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // pack a 32-bit signed integer
            __destination[__index++] = (byte)((__structSize) >> 24);
            __destination[__index++] = (byte)((__structSize) >> 16);
            __destination[__index++] = (byte)((__structSize) >> 8);
            __destination[__index++] = (byte)(__structSize);

            // pack a struct member with explicit type BlockInterface.ConfigHeader
            hdr.PackWireBytes(__destination, ref __index);

            // pack a 32-bit unsigned integer
            __destination[__index++] = (byte)((numWalls) >> 24);
            __destination[__index++] = (byte)((numWalls) >> 16);
            __destination[__index++] = (byte)((numWalls) >> 8);
            __destination[__index++] = (byte)(numWalls);

            // pack a 32-bit signed integer
            __destination[__index++] = (byte)((hasWallLogicInputs ? 1 : 0) >> 24);
            __destination[__index++] = (byte)((hasWallLogicInputs ? 1 : 0) >> 16);
            __destination[__index++] = (byte)((hasWallLogicInputs ? 1 : 0) >> 8);
            __destination[__index++] = (byte)(hasWallLogicInputs ? 1 : 0);

            // pack a 32-bit signed integer
            __destination[__index++] = (byte)((hasSourceLogicInputs ? 1 : 0) >> 24);
            __destination[__index++] = (byte)((hasSourceLogicInputs ? 1 : 0) >> 16);
            __destination[__index++] = (byte)((hasSourceLogicInputs ? 1 : 0) >> 8);
            __destination[__index++] = (byte)(hasSourceLogicInputs ? 1 : 0);

            // Generated code to pack a List<PerRoomAttrs>
            __PackHelper1(rooms, __destination, ref __index);

            // Generated code to pack a List<PerSourceAttrs>
            __PackHelper2(sources, __destination, ref __index);

            // pack a struct member with explicit type MixerCommon.GroupAttrs
            groupAttrs.PackWireBytes(__destination, ref __index);

            // pack a 32-bit signed integer
            __destination[__index++] = (byte)(((int)amType) >> 24);
            __destination[__index++] = (byte)(((int)amType) >> 16);
            __destination[__index++] = (byte)(((int)amType) >> 8);
            __destination[__index++] = (byte)((int)amType);
            // The encoded bytes are reused for both the length and the copy, so the length counts
            // bytes, not characters.
            byte[] __stru8_bytes = Encoding.UTF8.GetBytes(uiTopologyInfo);
            int __stru8_len = __stru8_bytes.Length + 1;
            __destination[__index++] = (byte)((__stru8_len) >> 24);
            __destination[__index++] = (byte)((__stru8_len) >> 16);
            __destination[__index++] = (byte)((__stru8_len) >> 8);
            __destination[__index++] = (byte)((__stru8_len));

            // pack a UTF8-character-encoded string
            __stru8_bytes.CopyTo(__destination, __index);
            __index += __stru8_bytes.Length;
            // The terminating zero is written after the text, and it is counted in the length
            // written above.
            __destination[__index++] = 0;

            // Generated code to pack a List<LogicSource>
            __PackHelper3(logicInputs, __destination, ref __index);
        }


        // Produces the JSON representation for this value.
        public JsonNode ToJson()
        {
            // The JSON form leaves out hdr, so a JSON round trip does not carry the header. The
            // enum is written by name rather than by number.
            return new System.Text.Json.Nodes.JsonObject
                {
                    { "numWalls", numWalls },
                    { "hasWallLogicInputs", hasWallLogicInputs },
                    { "hasSourceLogicInputs", hasSourceLogicInputs },
                    { "rooms" , __ToJsonHelper1(rooms) },
                    { "sources" , __ToJsonHelper2(sources) },
                    { "groupAttrs" , groupAttrs.ToJson() },
                    { "amType" , amType.ToString() },
                    { "uiTopologyInfo", uiTopologyInfo },
                    { "logicInputs" , __ToJsonHelper3(logicInputs) }
                };
        }

        /// <summary>
        /// This reads into the existing instance. Scalars are overwritten, but the rooms, sources
        /// and logic inputs lists are appended to, not replaced.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {

            numWalls = (uint)jvalue["numWalls"];
            hasWallLogicInputs = (bool)jvalue["hasWallLogicInputs"];
            hasSourceLogicInputs = (bool)jvalue["hasSourceLogicInputs"];

            __FromJsonHelper1(jvalue["rooms"], rooms);

            __FromJsonHelper2(jvalue["sources"], sources);

            groupAttrs.FromJson(jvalue["groupAttrs"]);

            (amType) = (AutomixerType)Enum.Parse(typeof(AutomixerType), jvalue["amType"].ToString());

            uiTopologyInfo = (string)jvalue["uiTopologyInfo"];

            __FromJsonHelper3(jvalue["logicInputs"], logicInputs);

        }

        // Generated code to produce a JsonNode
        private JsonNode __ToJsonHelper1(List<PerRoomAttrs> __member)
        {
            JsonArray __jsonArray = new JsonArray();

            foreach (PerRoomAttrs __v1 in __member)
            {
                __jsonArray.Add(__v1.ToJson());
            }
            return __jsonArray;
        }

        // Generated code to produce a JsonNode
        private JsonNode __ToJsonHelper2(List<PerSourceAttrs> __member)
        {
            JsonArray __jsonArray = new JsonArray();

            foreach (PerSourceAttrs __v1 in __member)
            {
                __jsonArray.Add(__v1.ToJson());
            }
            return __jsonArray;
        }

        // Generated code to produce a JsonNode
        private JsonNode __ToJsonHelper3(List<LogicSource> __member)
        {
            JsonArray __jsonArray = new JsonArray();

            foreach (LogicSource __v1 in __member)
            {
                __jsonArray.Add(__v1.ToJson());
            }
            return __jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerRoomAttrs> __l)
        {
            // The cast throws InvalidCastException if the node is not a JSON array.
            foreach (JsonNode jel in (JsonArray)jvalue)
            {
                PerRoomAttrs a = new PerRoomAttrs();
                a.FromJson(jel);
                __l.Add(a);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<PerSourceAttrs> __l)
        {
            foreach (JsonNode jel in (JsonArray)jvalue)
            {
                PerSourceAttrs a = new PerSourceAttrs();
                a.FromJson(jel);
                __l.Add(a);
            }
        }

        private void __FromJsonHelper3(JsonNode jvalue, List<LogicSource> __l)
        {
            foreach (JsonNode jel in (JsonArray)jvalue)
            {
                LogicSource a = new LogicSource();
                a.FromJson(jel);
                __l.Add(a);
            }
        }

        // Enables comparison of the values of two object structures
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws InvalidCastException when the argument is a different marshaling
            // type. Only null is answered with false.
            Configuration other = (Configuration)__otherObj;

            // Compare the "hdr" members
            if (!hdr.ValueEquals(other.hdr))
            {
                return false;
            }

            // Compare the "numWalls" members
            if (numWalls != other.numWalls)
            {
                return false;
            }

            // Compare the "hasWallLogicInputs" members
            if (hasWallLogicInputs != other.hasWallLogicInputs)
            {
                return false;
            }

            // Compare the "hasSourceLogicInputs" members
            if (hasSourceLogicInputs != other.hasSourceLogicInputs)
            {
                return false;
            }

            // Compare two instances of type List<PerRoomAttrs>
            if (!__CompareHelper1(rooms, other.rooms))
            {
                return false;
            }

            // Compare two instances of type List<PerSourceAttrs>
            if (!__CompareHelper2(sources, other.sources))
            {
                return false;
            }

            // Compare the "groupAttrs" members
            if (!groupAttrs.ValueEquals(other.groupAttrs))
            {
                return false;
            }

            // Compare the "amType" members
            if (amType != other.amType)
            {
                return false;
            }

            // Compare the "uiTopologyInfo" members
            if (uiTopologyInfo != other.uiTopologyInfo)
            {
                return false;
            }

            // Compare two instances of type List<LogicSource>
            if (!__CompareHelper3(logicInputs, other.logicInputs))
            {
                return false;
            }

            // After comparing all the members, we're done..
            return true;
        }

        // Produce the wirebyte size of a member list.
        private int __MemberSizeHelper1(List<PerRoomAttrs> __member)
        {
            // The 4 bytes hold the element count that __PackHelper1 writes. An empty list still
            // takes 4 bytes.
            int __accumulatedListSize = 4;
            foreach (PerRoomAttrs _v1 in __member)
            {
                __accumulatedListSize += _v1.WireByteSize;
            }
            return __accumulatedListSize;
        }

        // Produce the wirebyte size of a member list.
        private int __MemberSizeHelper2(List<PerSourceAttrs> __member)
        {
            int __accumulatedListSize = 4;
            foreach (PerSourceAttrs _v1 in __member)
            {
                __accumulatedListSize += _v1.WireByteSize;
            }
            return __accumulatedListSize;
        }

        // Produce the wirebyte size of a member list.
        private int __MemberSizeHelper3(List<LogicSource> __member)
        {
            int __accumulatedListSize = 4;
            foreach (LogicSource _v1 in __member)
            {
                __accumulatedListSize += _v1.WireByteSize;
            }
            return __accumulatedListSize;
        }

        // Generated code to list type code to unpack.
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerRoomAttrs> __sequenceList)
        {
            // Fewer than 4 bytes left for the count is a failure here, unlike the scalar members,
            // which may end cleanly at a boundary.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint numEltsToCreate = (uint)((__wireBytes[__currentIndex] << 24) |
                                           (__wireBytes[__currentIndex + 1] << 16) |
                                           (__wireBytes[__currentIndex + 2] << 8) |
                                           (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                // The count is read as unsigned. The loop ends early with false once the data runs
                // out, so a large count cannot produce more elements than the bytes allow.
                for (int step = 0; step < numEltsToCreate; step++)
                {
                    PerRoomAttrs elt = new PerRoomAttrs();
                    // Reaching the limit with elements still expected means the sequence was cut
                    // short. This fails the whole struct, rather than being treated as a partial
                    // that ends at a boundary.
                    if (__currentIndex == __indexLimit)
                    {
                        // The sequence ends before all of its components were unpacked...
                        return false;
                    }
                    else
                    {
                        if (!elt.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            return false;
                        }
                    }
                    // Elements are added only after they unpack successfully. A failure leaves the
                    // elements already added from this call in the list.
                    __sequenceList.Add(elt);
                }
                return true;
            }
            return false;
        }

        // Generated code to list type code to unpack.
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerSourceAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint numEltsToCreate = (uint)((__wireBytes[__currentIndex] << 24) |
                                           (__wireBytes[__currentIndex + 1] << 16) |
                                           (__wireBytes[__currentIndex + 2] << 8) |
                                           (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (int step = 0; step < numEltsToCreate; step++)
                {
                    PerSourceAttrs elt = new PerSourceAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        // The sequence ends before all of its components were unpacked...
                        return false;
                    }
                    else
                    {
                        if (!elt.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            return false;
                        }
                    }
                    __sequenceList.Add(elt);
                }
                return true;
            }
            return false;
        }

        // Generated code to list type code to unpack.
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint numEltsToCreate = (uint)((__wireBytes[__currentIndex] << 24) |
                                           (__wireBytes[__currentIndex + 1] << 16) |
                                           (__wireBytes[__currentIndex + 2] << 8) |
                                           (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (int step = 0; step < numEltsToCreate; step++)
                {
                    LogicSource elt = new LogicSource();
                    if (__currentIndex == __indexLimit)
                    {
                        // The sequence ends before all of its components were unpacked...
                        return false;
                    }
                    else
                    {
                        if (!elt.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            return false;
                        }
                    }
                    __sequenceList.Add(elt);
                }
                return true;
            }
            return false;
        }

        // generated code to pack a member list
        private void __PackHelper1(List<PerRoomAttrs> __member, byte[] __destination, ref int __index)
        {
            // The count is the list length as a signed int, written big-endian. The reader reads
            // it back as unsigned.
            int numToPack = __member.Count;
            __destination[__index++] = (byte)((numToPack >> 24));
            __destination[__index++] = (byte)((numToPack >> 16));
            __destination[__index++] = (byte)((numToPack >> 8));
            __destination[__index++] = (byte)(numToPack);
            foreach (PerRoomAttrs _v1 in __member)
            {
                _v1.PackWireBytes(__destination, ref __index);
            }
        }

        // generated code to pack a member list
        private void __PackHelper2(List<PerSourceAttrs> __member, byte[] __destination, ref int __index)
        {
            int numToPack = __member.Count;
            __destination[__index++] = (byte)((numToPack >> 24));
            __destination[__index++] = (byte)((numToPack >> 16));
            __destination[__index++] = (byte)((numToPack >> 8));
            __destination[__index++] = (byte)(numToPack);
            foreach (PerSourceAttrs _v1 in __member)
            {
                _v1.PackWireBytes(__destination, ref __index);
            }
        }

        // generated code to pack a member list
        private void __PackHelper3(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int numToPack = __member.Count;
            __destination[__index++] = (byte)((numToPack >> 24));
            __destination[__index++] = (byte)((numToPack >> 16));
            __destination[__index++] = (byte)((numToPack >> 8));
            __destination[__index++] = (byte)(numToPack);
            foreach (LogicSource _v1 in __member)
            {
                _v1.PackWireBytes(__destination, ref __index);
            }
        }

        // Helper code to compare two IEnumerables
        private bool __CompareHelper1(IEnumerable<PerRoomAttrs> __item1, IEnumerable<PerRoomAttrs> __item2)
        {
            // Both sequences are walked in step. A length difference in either direction returns
            // false, even when one list is a prefix of the other.
            using (IEnumerator<PerRoomAttrs> en1 = __item1.GetEnumerator(), en2 = __item2.GetEnumerator())
            {
                while (en1.MoveNext())
                {
                    if (!en2.MoveNext())
                    {
                        return false; // __item2 has too few elements
                    }
                    if (!(en1.Current.ValueEquals(en2.Current)))
                    {
                        return false; // corresponding elements are not equal
                    }
                }
                // Once the first sequence is exhausted, the second must be exhausted too for the
                // two to be equal.
                return !en2.MoveNext(); // true if __item2 has the same number of elements
            }
        }

        // Helper code to compare two IEnumerables
        private bool __CompareHelper2(IEnumerable<PerSourceAttrs> __item1, IEnumerable<PerSourceAttrs> __item2)
        {
            using (IEnumerator<PerSourceAttrs> en1 = __item1.GetEnumerator(), en2 = __item2.GetEnumerator())
            {
                while (en1.MoveNext())
                {
                    if (!en2.MoveNext())
                    {
                        return false; // __item2 has too few elements
                    }
                    if (!(en1.Current.ValueEquals(en2.Current)))
                    {
                        return false; // corresponding elements are not equal
                    }
                }
                return !en2.MoveNext(); // true if __item2 has the same number of elements
            }
        }

        // Helper code to compare two IEnumerables
        private bool __CompareHelper3(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            using (IEnumerator<LogicSource> en1 = __item1.GetEnumerator(), en2 = __item2.GetEnumerator())
            {
                while (en1.MoveNext())
                {
                    if (!en2.MoveNext())
                    {
                        return false; // __item2 has too few elements
                    }
                    if (!(en1.Current.ValueEquals(en2.Current)))
                    {
                        return false; // corresponding elements are not equal
                    }
                }
                return !en2.MoveNext(); // true if __item2 has the same number of elements
            }
        }

    }
}
