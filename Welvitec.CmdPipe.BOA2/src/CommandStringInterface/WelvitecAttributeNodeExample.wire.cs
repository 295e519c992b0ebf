/*
 * Marshals two records between objects, a binary wire format and JSON: a command holding a label
 * and a command string, and a configuration holding a header, destination type, command list,
 * logic inputs, serial and network settings, output count and response list. Each record packs as
 * a big-endian 4-byte total size followed by its members in a fixed order. Strings carry a 4-byte
 * length that counts a trailing zero byte, and lists carry a 4-byte element count. Packing writes
 * into a buffer sized by WireByteSize, and unpacking bounds every member read by the declared size
 * and then advances the caller's index past it. Configuration hands its nested members to their
 * own pack, unpack, JSON and compare methods, so all sides must keep the same member order.
 */
using Welvitec.CmdPipe.BOA2.CommandStringInterface;
using Welvitec.Renvidex.Dte.NodeDeclarations;

using System;
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
{
    /// <summary>
    /// A label and a command string marshaled as size prefix, label string, command string; each
    /// string is a 4-byte length, its UTF-8 bytes and a zero byte.
    /// </summary>
    public sealed class CommandStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string label;
        private string command;

        /// <summary>
        /// Both strings start empty, so a fresh instance packs to 14 bytes: 4 for the size field
        /// plus 5 for each empty string.
        /// </summary>
        public CommandStruct()
        {
            label = "";
            command = "";
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        ///////////////////////////////////////////////////////////////////////
        //                  Generic Wire Marshaling Methods
        ///////////////////////////////////////////////////////////////////////

        
        public int WireByteSize
        {
            get
            {
                // Each string costs its UTF-8 byte count plus 4 length bytes plus 1 terminator
                // byte; for label "ab" and an empty command the total is 4 + 7 + 5 = 16.
                return 4   // size field
                    + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5)
                    + (System.Text.Encoding.UTF8.GetBytes(command).Length + 5)
                    ;
            }
        }

        public bool SizeIsConstant
        {
            // Reported as variable because the string lengths change the packed size.
            get { return false; }
        }

        public Type ValueType()
        {
            return this.GetType();
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads from the start of the array and treats the whole array as the allowed span.
        /// </summary>
        public Boolean UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes one record starting at __index without reading past __indexLimit; returns false
        /// on any length that overruns the span, and on success moves __index by the record's
        /// declared size.
        /// </summary>
        public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            Boolean __result = (__currentIndex + 4) <= __indexLimit;
            if (__result)
            {
                // Big-endian total size, e.g. bytes 00 00 00 10 give 16.
                __structSize = (int)((((uint)__wireBytes[__currentIndex]) << 24)
                    | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                    | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                    | ((uint)__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;

                // The size must cover more than its own 4 bytes and must fit before the limit;
                // with __index 10, size 16 and limit 20, 26 exceeds 20 and the record is rejected.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __result = false;
                }
                else
                {
                    // Narrowing the limit to this record's end keeps member reads from running
                    // into whatever follows it in the buffer.
                    __indexLimit = __index + __structSize;

                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        // Since the size exceeds 4, bytes always remain here, so a record of 5 to
                        // 7 bytes has too few for the label length and fails.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The label length counts the terminator byte that packing appends.
                        uint __fieldSize = (uint)((((uint)__wireBytes[__currentIndex]) << 24)
                                                | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                                                | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                                                | ((uint)__wireBytes[__currentIndex + 3]));

                        __currentIndex += 4;
                        // Adding an int to a uint gives a long in C#, so a huge declared length
                        // cannot wrap around and slip past this check.
                        if ((__currentIndex + __fieldSize) > __indexLimit)
                        {
                            __result = false;
                        }
                        else
                        {
                            if (__fieldSize > 1)
                            {
                                // Decodes all but the last byte, dropping the terminator; that
                                // last byte is skipped without being checked.
                                label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__fieldSize - 1);
                            }
                            else
                            {
                                // A length of 0 or 1 carries no text, so the label becomes empty.
                                label = "";
                            }
                            __currentIndex += (int)__fieldSize;

                            // A record that stops right after the label is accepted, and command
                            // keeps whatever value it already had.
                            if (__currentIndex == __indexLimit)
                            {
                                __result = true;
                            }
                            else if ((__currentIndex + 4) > __indexLimit)
                            {
                                // One to three bytes left cannot hold the command length, so this
                                // yields false.
                                __result = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                __fieldSize = (uint)((((uint)__wireBytes[__currentIndex]) << 24)
                                        | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                                        | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                                        | ((uint)__wireBytes[__currentIndex + 3]));

                                __currentIndex += 4;
                                if ((__currentIndex + __fieldSize) > __indexLimit)
                                {
                                    __result = false;
                                }
                                else
                                {
                                    if (__fieldSize > 1)
                                    {
                                        // Same terminator handling as the label: fieldSize - 1
                                        // bytes are decoded.
                                        command = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__fieldSize - 1);
                                    }
                                    else
                                    {
                                        command = "";
                                    }
                                    // Any bytes between the command's end and the declared record
                                    // end are not read; the index update below skips them.
                                    __currentIndex += (int)__fieldSize;

                                }


                            }
                        }
                    }
                }
            }

            // On failure __index stays where it was, but fields decoded before the failure keep
            // their new values.
            if (__result)
            {
                __index = (__index + __structSize);
            }

            return __result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            byte[] __destination = new byte[structSize];
            int __index = 0;

            this.PackWireBytes(__destination, ref __index, structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes from __index; there is no bounds
        /// check, so a short buffer throws IndexOutOfRangeException after part of the record is
        /// written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
            return;
        }

        /// <summary>
        /// Writes size, label, command in the order UnpackWireBytes reads them; structSize must
        /// equal WireByteSize or the prefix will not match the bytes written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int structSize)
        {
            __destination[__index++] = (byte)(structSize >> 24);
            __destination[__index++] = (byte)(structSize >> 16);
            __destination[__index++] = (byte)(structSize >> 8);
            __destination[__index++] = (byte)(structSize);

            {
                byte[] __binString = System.Text.Encoding.UTF8.GetBytes(label);
                // The length includes the terminator, e.g. "ab" encodes as 00 00 00 03 'a' 'b' 00.
                int __pktSize = __binString.Length + 1;
                __destination[__index++] = (byte)(__pktSize >> 24);
                __destination[__index++] = (byte)(__pktSize >> 16);
                __destination[__index++] = (byte)(__pktSize >> 8);
                __destination[__index++] = (byte)(__pktSize);
                __binString.CopyTo(__destination, __index);
                __index += __binString.Length;
                __destination[__index++] = (byte)0;
            }

            {
                byte[] __binString = System.Text.Encoding.UTF8.GetBytes(command);
                int __pktSize = __binString.Length + 1;
                __destination[__index++] = (byte)(__pktSize >> 24);
                __destination[__index++] = (byte)(__pktSize >> 16);
                __destination[__index++] = (byte)(__pktSize >> 8);
                __destination[__index++] = (byte)(__pktSize);
                __binString.CopyTo(__destination, __index);
                __index += __binString.Length;
                __destination[__index++] = (byte)0;
            }


        }

        public JsonNode ToJson()
        {
            // JSON uses the keys "label" and "command"; the wire size prefix and terminators have
            // no JSON form.
            return new JsonObject() { { "label", label }, { "command", command } };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Uses JsonNode's explicit string conversion, which needs each value to be a JSON
            // string.
            label = (string)jvalue["label"];
            command = (string)jvalue["command"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // The direct cast throws InvalidCastException when given any other
            // IBAWireStructMarshalingClass type.
            CommandStruct __item2 = (CommandStruct)__otherObj;

            // String != compares ordinally, so strings that differ only in case or normalization
            // count as different.
            if (label != __item2.label) return false;
            if (command != __item2.command) return false;
            return true;
        }
    }

    /// <summary>
    /// A configuration record that packs as size prefix, header, destination type, command list,
    /// logic inputs, serial config, network config, output count and response list, in that order.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {        
        /// <summary>
        /// The readonly members are never replaced; unpacking and FromJson fill these same objects
        /// and lists in place.
        /// </summary>
        private readonly ConfigHeader hdr;
        private CommandDestinationType type;
        private readonly List<CommandStruct> commands;
        private readonly List<LogicSource> logicInputs;
        private readonly SerialConfigInfo serialConfig;
        private readonly NetworkConfigInfo networkConfig;
        private uint outputCount;
        private readonly List<ResponseStruct> responseList;

        public Configuration()
        {
            hdr = new ConfigHeader();
            // The type stays INVALID until a caller sets it or a record long enough to include it
            // is unpacked.
            type = CommandDestinationType.INVALID_COMMANDDESTINATIONTYPE;
            commands = new List<CommandStruct>();
            logicInputs = new List<LogicSource>(); 
            serialConfig = new SerialConfigInfo();
            networkConfig = new NetworkConfigInfo();
            outputCount = 0;
            responseList = new List<ResponseStruct>();
        }

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }
        public CommandDestinationType Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Returns the live list, so callers build a configuration by adding to it directly.
        /// </summary>
        public List<CommandStruct> Commands
        {
            get { return commands; }
        }
        public List<LogicSource> LogicInputs
        {
            get { return logicInputs; }
        }
        public SerialConfigInfo SerialConfig
        {
            get { return serialConfig; }
        }
        public NetworkConfigInfo NetworkConfig
        {
            get { return networkConfig; }
        }
        public uint OutputCount
        {
            get { return outputCount; }
            set { outputCount = value; }
        }
        public List<ResponseStruct> ResponseList
        {
            get { return responseList; }
        }

        ///////////////////////////////////////////////////////////////////////
        //                  Generic Wire Marshaling Methods
        ///////////////////////////////////////////////////////////////////////
        public int WireByteSize
        {
            get
            {
                // The 28 bytes cover the size field and the members this expression does not size
                // one by one: header, type, serial config and output count; each list helper adds
                // its own 4-byte count.
                return 28   // size field and fixed-size members
                    + __MemberSizeHelper1(commands)
                    + __MemberSizeHelper2(logicInputs)
                    + networkConfig.WireByteSize
                    + __MemberSizeHelper3(responseList);
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return this.GetType();
        }

        public Object AsValue()
        {
            return this;
        }

        public Boolean UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Reads from the start of the array and treats the whole array as the allowed span.
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes members in pack order, stopping with success wherever the declared size ends on
        /// a member boundary; members past that point keep their current values.
        /// </summary>
        public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            Boolean __result = (__currentIndex + 4) <= __indexLimit;
            if (__result)
            {
                __structSize = (int)((((uint)__wireBytes[__currentIndex]) << 24)
                    | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                    | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                    | ((uint)__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;

                // The size must exceed its own 4 bytes and fit before the limit, the same rule
                // CommandStruct applies.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __result = false;
                }
                else
                {
                    // Clamps every nested read, including those of the header and sub-records, to
                    // this record's declared end.
                    __indexLimit = __index + __structSize;

                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if (hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        __result = false;
                    }
                    else if ((__currentIndex + 4) > __indexLimit)
                    {
                        // One to three bytes left cannot hold the 4-byte type, so this yields
                        // false; none left means the record ended after the header.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The raw 32-bit value is cast without validation, so a number that
                        // matches no declared enum member is stored as it is.
                        type = (CommandDestinationType)((((uint)__wireBytes[__currentIndex]) << 24)
                            | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                            | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                            | ((uint)__wireBytes[__currentIndex + 3]));

                        __currentIndex += 4;

                        if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, commands) == false)
                        {
                            __result = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs) == false)
                        {
                            __result = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (serialConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                        {
                            __result = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (networkConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                        {
                            __result = false;
                        }
                        else if ((__currentIndex + 4) > __indexLimit)
                        {
                            // After the network config, one to three stray bytes fail; zero bytes
                            // means the record ended there.
                            __result = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            outputCount = (uint)((((uint)__wireBytes[__currentIndex]) << 24)
                                | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                                | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                                | ((uint)__wireBytes[__currentIndex + 3]));
                            __currentIndex += 4;

                            // A record ending after the output count leaves the response list as
                            // it was.
                            if (__currentIndex == __indexLimit)
                            {
                                __result = true;
                            }
                            else if (__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, responseList) == false)
                            {
                                __result = false;
                            }

                        }
                    }
                }
            }

            // The index moves by the declared size, so trailing bytes inside the record that no
            // member used are skipped.
            if (__result)
            {
                __index = (__index + __structSize);
            }

            return __result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            byte[] __destination = new byte[structSize];
            int __index = 0;

            this.PackWireBytes(__destination, ref __index, structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes from __index; a short buffer throws
        /// IndexOutOfRangeException after a partial write.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
            return;
        }

        /// <summary>
        /// Member order here must match both UnpackWireBytes and the WireByteSize sum, or the size
        /// prefix will not describe the bytes that follow it.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int structSize)
        {
            // pack the marshaled size into the buffer
            __destination[__index++] = (byte)(structSize >> 24);
            __destination[__index++] = (byte)(structSize >> 16);
            __destination[__index++] = (byte)(structSize >> 8);
            __destination[__index++] = (byte)(structSize);

            hdr.PackWireBytes(__destination, ref __index);

            // The type is written as a big-endian 32-bit value, the same layout UnpackWireBytes
            // reads back.
            __destination[__index++] = (byte)(((uint)type) >> 24);
            __destination[__index++] = (byte)(((uint)type) >> 16);
            __destination[__index++] = (byte)(((uint)type) >> 8);
            __destination[__index++] = (byte)(type);
           
            // Each list is written as its 4-byte count followed by each element's own
            // size-prefixed bytes.
            __PackHelper1(commands, __destination, ref __index);

            __PackHelper2(logicInputs, __destination, ref __index);


            // The serial and network configs write their own bytes and advance __index past them.
            serialConfig.PackWireBytes(__destination, ref __index);
            networkConfig.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(outputCount >> 24);
            __destination[__index++] = (byte)(outputCount >> 16);
            __destination[__index++] = (byte)(outputCount >> 8);
            __destination[__index++] = (byte)(outputCount);
            __PackHelper3(responseList, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            // The type is written by name rather than number; the header is not written to JSON
            // and FromJson does not read it.
            return new JsonObject() {
                    { "type", type.ToString() }, { "commands", __ToJsonHelper1(commands) }, { "logicInputs", __ToJsonHelper2(logicInputs) },
                    { "serialConfig", serialConfig.ToJson() },
                    { "networkConfig", networkConfig.ToJson() }, { "outputCount", outputCount }, { "responseList", __ToJsonHelper3(responseList) } };
        }
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse accepts a member name, case-sensitive, or a numeric string, and throws
            // when the value matches neither.
            type = (CommandDestinationType)Enum.Parse(typeof(CommandDestinationType), jvalue["type"].ToString());
            // The helpers append to the existing lists, so calling FromJson on a populated
            // instance adds to its entries rather than replacing them.
            __FromJsonHelper1(jvalue["commands"], commands);
            __FromJsonHelper2(jvalue["logicInputs"], logicInputs);
            serialConfig.FromJson(jvalue["serialConfig"]);
            networkConfig.FromJson(jvalue["networkConfig"]);
            // The node is converted straight to uint, so the JSON value must be a number that fits
            // an unsigned 32-bit integer.
            outputCount = (uint)((uint)jvalue["outputCount"]);
            __FromJsonHelper3(jvalue["responseList"], responseList);
        }

        /// <summary>
        /// Builds a JSON array from each element's ToJson, keeping list order; the two helpers
        /// below do the same for logic inputs and responses.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<CommandStruct> __member)
        {
            JsonArray __a = new JsonArray();

            foreach (CommandStruct __item in __member)
            {
                __a.Add(__item.ToJson());
            }

            return __a;
        }
        private JsonNode __ToJsonHelper2(List<LogicSource> __member)
        {
            JsonArray __a = new JsonArray();

            foreach (LogicSource __item in __member)
            {
                __a.Add(__item.ToJson());
            }

            return __a;
        }
        private JsonNode __ToJsonHelper3(List<ResponseStruct> __member)
        {
            JsonArray __a = new JsonArray();

            foreach (ResponseStruct __item in __member)
            {
                __a.Add(__item.ToJson());
            }

            return __a;
        }
        /// <summary>
        /// The cast to JsonArray throws if the value is not an array; each element is read into a
        /// new instance and appended in array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<CommandStruct> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                CommandStruct __item = new CommandStruct();
                __item.FromJson(__jitem);
                __l.Add(__item);
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                LogicSource __item = new LogicSource();
                __item.FromJson(__jitem);
                __l.Add(__item);
            }
        }
        private void __FromJsonHelper3(JsonNode jvalue, List<ResponseStruct> __l)
        {
            foreach (JsonNode __jitem in (JsonArray)jvalue)
            {
                ResponseStruct __item = new ResponseStruct();
                __item.FromJson(__jitem);
                __l.Add(__item);
            }
        }
        
        /// <summary>
        /// Compares every member, the header included, and returns false at the first difference;
        /// lists must match in length and in element order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // The direct cast throws InvalidCastException when given any other
            // IBAWireStructMarshalingClass type.
            Configuration __item2 = (Configuration)__otherObj;

            if (!hdr.ValueEquals(__item2.hdr)) return false;
            if (type != __item2.type) return false;
            if (!__CompareHelper1(commands, __item2.commands)) return false;
            if (!__CompareHelper2(logicInputs, __item2.logicInputs)) return false;
            if (!serialConfig.ValueEquals(__item2.serialConfig)) return false;
            if (!networkConfig.ValueEquals(__item2.networkConfig)) return false;
            if (outputCount != __item2.outputCount) return false;
            if (!__CompareHelper3(responseList, __item2.responseList)) return false;
            return true;
        }

        /// <summary>
        /// Sums each element's packed size on top of the count prefix, e.g. two commands of 16 and
        /// 14 bytes give 4 + 16 + 14 = 34; the next two helpers follow the same rule.
        /// </summary>
        private int __MemberSizeHelper1(List<CommandStruct> __member)
        {
            int __total = 4;    // size of encapsulating sequence 1
            foreach (CommandStruct __item in __member)
            {
                __total += __item.WireByteSize;
            }
            return __total;
        }
        private int __MemberSizeHelper2(List<LogicSource> __member)
        {
            int __total = 4;    // size of encapsulating sequence 1
            foreach (LogicSource __item in __member)
            {
                __total += __item.WireByteSize;
            }
            return __total;
        }
        private int __MemberSizeHelper3(List<ResponseStruct> __member)
        {
            int __total = 4;    // size of encapsulating sequence 1
            foreach (ResponseStruct __item in __member)
            {
                __total += __item.WireByteSize;
            }
            return __total;
        }
        /// <summary>
        /// Reads a 4-byte element count and then that many elements, each unpacking from
        /// __currentIndex; returns false if the count itself does not fit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            List<CommandStruct> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __size = (uint)((((uint)__wireBytes[__currentIndex]) << 24)
                                           | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                                           | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                                           | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // A long counter compared with the uint count keeps counts above int.MaxValue from
                // wrapping the loop variable.
                for (long __m = 0; __m < __size; ++__m)
                {
                    CommandStruct __item = new CommandStruct();

                    // An element cannot start at the limit, so a count larger than the elements
                    // present fails; with a count of 3 but only two elements before the end, the
                    // third pass returns false while the first two stay in the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        return false;
                    }

                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same count-then-elements reading as __UnpackHelper1, applied to logic inputs.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            List<LogicSource> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __size = (uint)((((uint)__wireBytes[__currentIndex]) << 24)
                                           | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                                           | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                                           | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (long __m = 0; __m < __size; ++__m)
                {
                    LogicSource __item = new LogicSource();

                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        return false;
                    }

                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same count-then-elements reading as __UnpackHelper1, applied to responses; an empty list
        /// packs as a count of 0 and unpacks here with no items.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            List<ResponseStruct> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __size = (uint)((((uint)__wireBytes[__currentIndex]) << 24)
                                           | (((uint)__wireBytes[__currentIndex + 1]) << 16)
                                           | (((uint)__wireBytes[__currentIndex + 2]) << 8)
                                           | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (long __m = 0; __m < __size; ++__m)
                {
                    ResponseStruct __item = new ResponseStruct();

                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        return false;
                    }

                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as big-endian 32 bits, then each element in list order, matching what
        /// __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(List<CommandStruct> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (CommandStruct __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Same count-then-elements layout as __PackHelper1, applied to logic inputs.
        /// </summary>
        private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (LogicSource __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Same count-then-elements layout as __PackHelper1, applied to responses.
        /// </summary>
        private void __PackHelper3(List<ResponseStruct> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (ResponseStruct __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Steps both sequences together and returns false if one runs out first or a pair differs
        /// by ValueEquals; the finally block disposes both enumerators on every return path.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<CommandStruct> __item1, IEnumerable<CommandStruct> __item2)
        {
            IEnumerator<CommandStruct> __disposable = __item1.GetEnumerator();
            IEnumerator<CommandStruct> __enumItem2 = __item2.GetEnumerator();
            try
            {
                while (__disposable.MoveNext())
                {
                    if (!__enumItem2.MoveNext()) return false;
                    if (!__disposable.Current.ValueEquals(__enumItem2.Current)) return false;
                }
                // An extra element left in the second sequence means the lengths differ.
                if (__enumItem2.MoveNext()) return false;
            }
            finally
            {
                __disposable.Dispose();
                __enumItem2.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Same lockstep comparison as __CompareHelper1, applied to logic inputs.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            IEnumerator<LogicSource> __disposable = __item1.GetEnumerator();
            IEnumerator<LogicSource> __enumItem2 = __item2.GetEnumerator();
            try
            {
                while (__disposable.MoveNext())
                {
                    if (!__enumItem2.MoveNext()) return false;
                    if (!__disposable.Current.ValueEquals(__enumItem2.Current)) return false;
                }
                if (__enumItem2.MoveNext()) return false;
            }
            finally
            {
                __disposable.Dispose();
                __enumItem2.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Same lockstep comparison as __CompareHelper1, applied to responses.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<ResponseStruct> __item1, IEnumerable<ResponseStruct> __item2)
        {
            IEnumerator<ResponseStruct> __disposable = __item1.GetEnumerator();
            IEnumerator<ResponseStruct> __enumItem2 = __item2.GetEnumerator();
            try
            {
                while (__disposable.MoveNext())
                {
                    if (!__enumItem2.MoveNext()) return false;
                    if (!__disposable.Current.ValueEquals(__enumItem2.Current)) return false;
                }
                if (__enumItem2.MoveNext()) return false;
            }
            finally
            {
                __disposable.Dispose();
                __enumItem2.Dispose();
            }
            return true;
        }
    }
}
