/*
 * Converts four record types between their in-memory fields, a length-prefixed binary wire format
 * and JSON, and compares instances by value. Each type here packs as a 4-byte big-endian size that
 * counts the prefix itself, then its members in a fixed order in 4-byte slots. Unsigned integers
 * are big-endian, floats use BitConverter's bytes reversed (big-endian on a little-endian host),
 * and booleans are 0 or 1 in the last byte. Unpacking limits reading to the announced size,
 * accepts a struct that ends cleanly before its later members, and skips trailing bytes it does
 * not read. SimulatedMeteringData adds count-prefixed sequences, and the two slot/channel types
 * embed a nested struct that packs and unpacks through its own methods.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
    /// <summary>
    /// Segment definition including boundaries, enable flag, per-beam elevation and desired elevation.
    /// </summary>
    public sealed class SegmentType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Pack and unpack handle these five members in this order, each taking exactly 4 bytes on
        /// the wire.
        /// </summary>
        private float boundaryStart;
        private float boundaryEnd;
        private bool enabled;
        private bool perBeamElevation;
        private float desiredElevation;

        /// <summary>
        /// Zero and false are also what a member keeps when a freshly constructed instance unpacks
        /// a struct that stops before that member.
        /// </summary>
        public SegmentType()
        {
            boundaryStart = 0.0f;
            boundaryEnd = 0.0f;
            enabled = false;
            perBeamElevation = false;
            desiredElevation = 0.0f;
        }

        /// <summary>
        /// Gets or sets the segment start boundary.
        /// </summary>
        public float BoundaryStart
        {
            get { return boundaryStart; }
            set { boundaryStart = value; }
        }

        /// <summary>
        /// Gets or sets the segment end boundary.
        /// </summary>
        public float BoundaryEnd
        {
            get { return boundaryEnd; }
            set { boundaryEnd = value; }
        }

        /// <summary>
        /// Gets or sets whether the segment is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Gets or sets whether per-beam elevation is enabled for this segment.
        /// </summary>
        public bool PerBeamElevation
        {
            get { return perBeamElevation; }
            set { perBeamElevation = value; }
        }

        /// <summary>
        /// Gets or sets the desired elevation for this segment.
        /// </summary>
        public float DesiredElevation
        {
            get { return desiredElevation; }
            set { desiredElevation = value; }
        }

        /// <summary>
        /// Fixed at 24: the 4-byte size prefix plus five 4-byte members (three floats, two
        /// booleans). Adding or removing a member without changing this number makes
        /// PackWireBytes() allocate the wrong buffer and write a wrong prefix.
        /// </summary>
        public int WireByteSize
        {
            get { return 24; }
        }

        /// <summary>
        /// True because every member has a fixed width, unlike the sequence-bearing and nested
        /// types below.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(SegmentType);
        }

        /// <summary>
        /// Returns the instance itself, so changes made through the result affect this object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array from offset 0 as the readable range; bytes after the announced
        /// struct size are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads one struct starting at __index without reading at or past __indexLimit. On success
        /// __index moves past the whole announced struct, even when it holds more bytes than the
        /// members read here; on failure __index is left where it was, although fields read before
        /// the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            
            // The size prefix needs 4 bytes before any other check can be made.
            bool success = index + 4 <= __indexLimit;
            if (success)
            {
                // The prefix is big-endian; a value with its top bit set becomes negative after
                // the cast to int and is rejected below.
                structSize = (int)(((uint)__wireBytes[index] << 24) 
                                  | ((uint)__wireBytes[index + 1] << 16) 
                                  | ((uint)__wireBytes[index + 2] << 8) 
                                  | (uint)__wireBytes[index + 3]);
                index += 4;
            }

            // A size of 4 or less holds no members, and a size running past the caller's limit
            // cannot be read: at __index 0 with limit 20, a prefix of 24 is rejected because 0 +
            // 24 > 20.
            if (!success || structSize <= 4 || __index + structSize > __indexLimit)
            {
                return false;
            }

            // Set the end index to be the end of the current struct.
            __indexLimit = __index + structSize;

            // Member: boundaryStart
            if (index + 4 > __indexLimit)
            {
                // A struct may end exactly before a member, which counts as success with this and
                // later members left unchanged; 1 to 3 leftover bytes instead make the unpack
                // fail.
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            // BitConverter reads in host byte order, so the wire bytes are copied reversed into a
            // scratch array before conversion, mirroring how PackWireBytes writes them.
            byte[] floatval_0 = new byte[4]; 
            floatval_0[0] = __wireBytes[index + 3];
            floatval_0[1] = __wireBytes[index + 2];
            floatval_0[2] = __wireBytes[index + 1];
            floatval_0[3] = __wireBytes[index + 0];
            
            boundaryStart = BitConverter.ToSingle(floatval_0, 0);
            index += 4;

            // Member: boundaryEnd
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            byte[] floatval_1 = new byte[4]; 
            floatval_1[0] = __wireBytes[index + 3];
            floatval_1[1] = __wireBytes[index + 2];
            floatval_1[2] = __wireBytes[index + 1];
            floatval_1[3] = __wireBytes[index + 0];
            
            boundaryEnd = BitConverter.ToSingle(floatval_1, 0);
            index += 4;

            // Member: enabled
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            // Any nonzero byte among the four reads as true, so the flag does not have to sit in
            // the last byte as PackWireBytes puts it.
            enabled = (__wireBytes[index] != 0
                     || __wireBytes[index + 1] != 0
                     || __wireBytes[index + 2] != 0
                     || __wireBytes[index + 3] != 0);
            index += 4;

            // Member: perBeamElevation
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            perBeamElevation = (__wireBytes[index] != 0
                     || __wireBytes[index + 1] != 0
                     || __wireBytes[index + 2] != 0
                     || __wireBytes[index + 3] != 0);
            index += 4;

            // Member: desiredElevation
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            byte[] floatval_5 = new byte[4]; 
            floatval_5[0] = __wireBytes[index + 3];
            floatval_5[1] = __wireBytes[index + 2];
            floatval_5[2] = __wireBytes[index + 1];
            floatval_5[3] = __wireBytes[index + 0];
            
            desiredElevation = BitConverter.ToSingle(floatval_5, 0);
            index += 4;

            // All of the unmarshaling was successfully completed; indicate that all of the
            // struct were read.
            __index = __index + structSize;

            // success is always true at this point, and __index already points at the announced
            // end, so any bytes beyond the five members are skipped.
            return success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0, so the result starts with
        /// the prefix bytes 0, 0, 0, 24.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] buffer = new byte[structSize];
            int index = 0;
            
            PackWireBytes(buffer, ref index, structSize);

            return buffer;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes from __index; afterwards __index
        /// sits just past the struct. A buffer that is too small throws IndexOutOfRangeException
        /// partway, after some bytes are written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes whatever size the caller passes as the prefix; both public overloads pass
        /// WireByteSize, so the prefix matches the bytes actually written.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Member: boundaryStart
            byte[] floatval_0 = BitConverter.GetBytes(boundaryStart); 
            // Emitted in reverse of BitConverter's host order, the same reversal the unpack step
            // undoes.
            __destination[__index++] = floatval_0[3];
            __destination[__index++] = floatval_0[2];
            __destination[__index++] = floatval_0[1];
            __destination[__index++] = floatval_0[0];

            // Member: boundaryEnd
            byte[] floatval_1 = BitConverter.GetBytes(boundaryEnd); 
            __destination[__index++] = floatval_1[3];
            __destination[__index++] = floatval_1[2];
            __destination[__index++] = floatval_1[1];
            __destination[__index++] = floatval_1[0];

            // Member: enabled
            __destination[__index++] = 0;
            // Each boolean fills a whole 4-byte slot with the flag in the last byte, so true packs
            // as 0, 0, 0, 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(enabled ? 1 : 0);

            // Member: perBeamElevation
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(perBeamElevation ? 1 : 0);

            // Member: desiredElevation
            byte[] floatval_5 = BitConverter.GetBytes(desiredElevation); 
            __destination[__index++] = floatval_5[3];
            __destination[__index++] = floatval_5[2];
            __destination[__index++] = floatval_5[1];
            __destination[__index++] = floatval_5[0];
        }
        
        /// <summary>
        /// Keys are the field names, and FromJson reads back exactly these keys.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"boundaryStart", this.boundaryStart},
                {"boundaryEnd", this.boundaryEnd},
                {"enabled", this.enabled},
                {"perBeamElevation", this.perBeamElevation},
                {"desiredElevation", this.desiredElevation},
            };
        }

        /// <summary>
        /// Expects an object carrying all five keys written by ToJson and converts each with
        /// JsonNode's explicit casts; fields are assigned in order, so a conversion that throws
        /// partway leaves the earlier fields updated.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.boundaryStart = (float)jvalue["boundaryStart"];
            this.boundaryEnd = (float)jvalue["boundaryEnd"];
            this.enabled = (bool)jvalue["enabled"];
            this.perBeamElevation = (bool)jvalue["perBeamElevation"];
            this.desiredElevation = (float)jvalue["desiredElevation"];
        }
        
        /// <summary>
        /// Returns false for null and otherwise casts to SegmentType, so an object of another
        /// concrete type throws InvalidCastException. Floats compare exactly, so a NaN field makes
        /// two instances unequal even to themselves.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            SegmentType other = (SegmentType)__otherObj; 

            if(this.boundaryStart != other.boundaryStart)
                return false;

            if(this.boundaryEnd != other.boundaryEnd)
                return false;

            if(this.enabled != other.enabled)
                return false;

            if(this.perBeamElevation != other.perBeamElevation)
                return false;

            if(this.desiredElevation != other.desiredElevation)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Simulated metering data: peak value, input level, per-source lobe data and lobe peak flags.
    /// </summary>
    public sealed class SimulatedMeteringData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Wire order is peakValue, inputLevel, audioSources, lobePeaks. The two lists are readonly
        /// references that unpacking and FromJson append to rather than replace.
        /// </summary>
        private uint peakValue;
        private float inputLevel;
        private readonly List<LobeData> audioSources;
        private readonly List<bool> lobePeaks;

        public SimulatedMeteringData()
        {
            peakValue = 0;
            inputLevel = 0.0f;
            audioSources = new List<LobeData>();
            lobePeaks = new List<bool>();
        }

        /// <summary>
        /// Gets or sets the peak value.
        /// </summary>
        public uint PeakValue
        {
            get { return peakValue; }
            set { peakValue = value; }
        }

        /// <summary>
        /// Gets or sets the input level.
        /// </summary>
        public float InputLevel
        {
            get { return inputLevel; }
            set { inputLevel = value; }
        }

        /// <summary>
        /// Gets the per-source lobe data.
        /// </summary>
        public List<LobeData> AudioSources
        {
            // Returns the live list, so callers add or remove elements directly and WireByteSize
            // follows its count.
            get { return audioSources; }
        }

        /// <summary>
        /// Gets the lobe peak flags.
        /// </summary>
        public List<bool> LobePeaks
        {
            get { return lobePeaks; }
        }

        /// <summary>
        /// Prefix, peakValue, inputLevel, a 4-byte count before each list, 16 bytes per
        /// audioSources element and 4 per flag; for 2 sources and 3 flags that is 4+4+4+4+32+4+12 =
        /// 64. The 16 is fixed here rather than asked of LobeData, so the prefix is right only
        /// while each LobeData packs to 16 bytes.
        /// </summary>
        public int WireByteSize
        {
            get { return 4 + 4 + 4 + 4 + (this.audioSources.Count * 16) + 4 + (this.lobePeaks.Count * 4); }
        }

        /// <summary>
        /// False because the size grows with both list counts.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(SimulatedMeteringData);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }
        
        /// <summary>
        /// Uses the same framing as SegmentType, but the lists are read by the helpers below
        /// against the narrowed limit, so a sequence cannot read past this struct's end.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            
            bool success = index + 4 <= __indexLimit;
            if (success)
            {
                structSize = (int)(((uint)__wireBytes[index] << 24) 
                                  | ((uint)__wireBytes[index + 1] << 16) 
                                  | ((uint)__wireBytes[index + 2] << 8) 
                                  | (uint)__wireBytes[index + 3]);
                index += 4;
            }

            if (!success || structSize <= 4 || __index + structSize > __indexLimit)
            {
                return false;
            }

            // Set the end index to be the end of the current struct.
            __indexLimit = __index + structSize;

            // Member: peakValue
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            // Assembled big-endian, matching how PackWireBytes shifts peakValue out.
            peakValue = (uint)((uint)((__wireBytes[index + 0] << 24) 
                                      | (__wireBytes[index + 1] << 16) 
                                      | (__wireBytes[index + 2] << 8)
                                      | __wireBytes[index + 3]));
            
            index += 4;

            // Member: inputLevel
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            byte[] floatval_1 = new byte[4]; 
            floatval_1[0] = __wireBytes[index + 3];
            floatval_1[1] = __wireBytes[index + 2];
            floatval_1[2] = __wireBytes[index + 1];
            floatval_1[3] = __wireBytes[index + 0];
            
            inputLevel = BitConverter.ToSingle(floatval_1, 0);
            index += 4;

            // Member: audioSources
            if (index == __indexLimit)
            {
                // A struct that ends right after inputLevel is accepted, and both lists stay as
                // they were.
                __index = index;
                return true;
            }
            // Elements are appended to the existing list; unpacking into an instance that already
            // holds entries keeps those entries ahead of the new ones.
            if (!this.__UnpackHelper1(__wireBytes, ref index, __indexLimit, this.audioSources))
            {
                return false;
            }
            

            // Member: lobePeaks
            if (index == __indexLimit)
            {
                // Ending after audioSources is likewise accepted, leaving lobePeaks untouched.
                __index = index;
                return true;
            }
            if (!this.__UnpackHelper2(__wireBytes, ref index, __indexLimit, this.lobePeaks))
            {
                return false;
            }
            

            // All of the unmarshaling was successfully completed; indicate that all of the
            // struct were read.
            __index = __index + structSize;

            return success;
        }

        /// <summary>
        /// Sizes the buffer from the current list counts and packs from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] buffer = new byte[structSize];
            int index = 0;
            
            PackWireBytes(buffer, ref index, structSize);

            return buffer;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the prefix, the two fixed members, then each list as its count followed by its
        /// elements; the prefix comes from the caller rather than being recomputed.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Member: peakValue
            __destination[__index++] = (byte)(this.peakValue >> 24);
            __destination[__index++] = (byte)(this.peakValue >> 16);
            __destination[__index++] = (byte)(this.peakValue >> 8);
            __destination[__index++] = (byte)(this.peakValue);

            // Member: inputLevel
            byte[] floatval_1 = BitConverter.GetBytes(inputLevel); 
            // Same byte reversal as the float members of SegmentType.
            __destination[__index++] = floatval_1[3];
            __destination[__index++] = floatval_1[2];
            __destination[__index++] = floatval_1[1];
            __destination[__index++] = floatval_1[0];

            // Member: audioSources
            this.__PackHelper1(this.audioSources, __destination, ref __index);

            // Member: lobePeaks
            this.__PackHelper2(this.lobePeaks, __destination, ref __index);
        }

        /// <summary>
        /// Each list becomes a JSON array through its helper, with every LobeData serialised by its
        /// own ToJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"peakValue", this.peakValue},
                {"inputLevel", this.inputLevel},
                {"audioSources", this.__ToJsonHelper1(this.audioSources)},
                {"lobePeaks", this.__ToJsonHelper2(this.lobePeaks)},
            };
        }

        /// <summary>
        /// Both lists are appended to, not cleared, so FromJson on a populated instance adds to the
        /// existing entries; a list value that is not a JSON array throws at the cast in the
        /// helper.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.peakValue = (uint)jvalue["peakValue"];
            this.inputLevel = (float)jvalue["inputLevel"];
            this.__FromJsonHelper1(jvalue["audioSources"], this.audioSources);
            this.__FromJsonHelper2(jvalue["lobePeaks"], this.lobePeaks);
        }

        /// <summary>
        /// Builds a new array on each call and only reads the source list.
        /// </summary>
        JsonNode __ToJsonHelper1(List<LobeData> __member)
        {
            JsonArray array = new JsonArray();
            foreach(LobeData elem in __member)
            {
                array.Add(elem.ToJson());
            }
            return array;
        }
        JsonNode __ToJsonHelper2(List<bool> __member)
        {
            JsonArray array = new JsonArray();
            foreach(bool elem in __member)
            {
                array.Add(elem);
            }
            return array;
        }

        /// <summary>
        /// Creates a fresh LobeData per JSON element and fills it from that element before
        /// appending it.
        /// </summary>
        void __FromJsonHelper1(JsonNode jvalue, List<LobeData> __l)
        {
            foreach(JsonNode jelem in (JsonArray)jvalue)
            {
                LobeData v = new LobeData();
                v.FromJson(jelem);
                __l.Add(v);
            }
        }
        /// <summary>
        /// Each element is converted with the explicit bool cast, so non-boolean entries throw.
        /// </summary>
        void __FromJsonHelper2(JsonNode jvalue, List<bool> __l)
        {
            foreach(JsonNode jelem in (JsonArray)jvalue)
            {
                __l.Add((bool)jelem);
            }
        }
        
        /// <summary>
        /// Checks field by field and stops at the first difference; the lists must match in length
        /// and order, with LobeData elements compared by their own ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            SimulatedMeteringData other = (SimulatedMeteringData)__otherObj; 

            if(this.peakValue != other.peakValue)
                return false;

            if(this.inputLevel != other.inputLevel)
                return false;

            if(!this.__CompareHelper1(this.audioSources, other.audioSources))
                return false;

            if(!this.__CompareHelper2(this.lobePeaks, other.lobePeaks))
                return false;

            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count, then unpacks up to that many LobeData elements, each
        /// bounded by __indexLimit. Hitting the limit before the count is reached returns true with
        /// the elements read so far, so a count of 5 where the struct ends after 2 elements gives a
        /// 2-element list.
        /// </summary>
        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LobeData> __sequenceList)
        {
            bool success = true;
                                
            // Get the length of the sequence.
            if(__currentIndex + 4 > __indexLimit)
            {
                // A struct that stops inside the count field is rejected.
                return false;
            }
            uint __sequenceLength = (uint)__wireBytes[__currentIndex + 0] << 24 |
                                    (uint)__wireBytes[__currentIndex + 1] << 16 | 
                                    (uint)__wireBytes[__currentIndex + 2] << 8 |
                                    (uint)__wireBytes[__currentIndex + 3];
            
            __currentIndex += 4;

            for (int i = 0; i < __sequenceLength; ++i)
            {
                LobeData temp = new LobeData();
                if(__currentIndex == __indexLimit)
                {
                    success = true;
                    return success;
                }
                // A failed element is not added, and returning false makes the whole outer unpack
                // fail.
                if(!temp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    success = false;
                    return success;
                }
                __sequenceList.Add(temp);
            }

            return success;
        }

        /// <summary>
        /// Same count-then-elements layout, with each flag in a 4-byte slot that is true when any
        /// byte is nonzero. Data ending on a slot boundary ends the list early with success, so a
        /// count of 4 with 8 bytes left gives two flags, while 1 to 3 stray bytes fail.
        /// </summary>
        bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
        {
            bool success = true;
                                
            // Get the length of the sequence.
            if(__currentIndex + 4 > __indexLimit)
            {
                return false;
            }
            uint __sequenceLength = (uint)__wireBytes[__currentIndex + 0] << 24 |
                                    (uint)__wireBytes[__currentIndex + 1] << 16 | 
                                    (uint)__wireBytes[__currentIndex + 2] << 8 |
                                    (uint)__wireBytes[__currentIndex + 3];
            
            __currentIndex += 4;

            for (int i = 0; i < __sequenceLength; ++i)
            {
                if(__currentIndex + 4 > __indexLimit)
                {
                    success = __currentIndex == __indexLimit;
                    return success;
                }
                bool temp = (__wireBytes[__currentIndex] != 0
                             || __wireBytes[__currentIndex + 1] != 0
                             || __wireBytes[__currentIndex + 2] != 0
                             || __wireBytes[__currentIndex + 3] != 0);
                __currentIndex += 4;

                __sequenceList.Add(temp);
            }

            return success;
        }

        /// <summary>
        /// Writes the element count big-endian, then each LobeData packs itself at the advancing
        /// index.
        /// </summary>
        void __PackHelper1(List<LobeData> __member, byte[] __destination, ref int __index)
        {
            int seqSize = __member.Count;
            __destination[__index++] = (byte)(seqSize >> 24);
            __destination[__index++] = (byte)(seqSize >> 16);
            __destination[__index++] = (byte)(seqSize >> 8);
            __destination[__index++] = (byte)seqSize;
            foreach(LobeData elem in __member)
            {
                elem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Each flag packs as 0, 0, 0 and then 1 or 0, in the same way SegmentType packs its
        /// booleans.
        /// </summary>
        void __PackHelper2(List<bool> __member, byte[] __destination, ref int __index)
        {
            int seqSize = __member.Count;
            __destination[__index++] = (byte)(seqSize >> 24);
            __destination[__index++] = (byte)(seqSize >> 16);
            __destination[__index++] = (byte)(seqSize >> 8);
            __destination[__index++] = (byte)seqSize;
            foreach(bool elem in __member)
            {
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = (byte)(elem ? 1 : 0);
            }
        }

        /// <summary>
        /// Walks both sequences in step: a mismatching element or a shorter second sequence gives
        /// false, and the final MoveNext catches a longer one. Two empty lists compare equal.
        /// </summary>
        bool __CompareHelper1(System.Collections.Generic.IEnumerable<LobeData> __item1, System.Collections.Generic.IEnumerable<LobeData> __item2)
        {
            using var iter1Enumerator = __item1.GetEnumerator();
            using var iter2Enumerator = __item2.GetEnumerator();

            while(iter1Enumerator.MoveNext())
            {
                if(!iter2Enumerator.MoveNext())
                {
                    return false;
                }
                if(!iter1Enumerator.Current.ValueEquals(iter2Enumerator.Current))
                {
                    return false;
                }
            }

            // And if there are any more elements in iter2, the containers are not equal. 
            return !iter2Enumerator.MoveNext(); 
        }

        /// <summary>
        /// Same lockstep walk for the flags, compared with !=.
        /// </summary>
        bool __CompareHelper2(System.Collections.Generic.IEnumerable<bool> __item1, System.Collections.Generic.IEnumerable<bool> __item2)
        {
            using var iter1Enumerator = __item1.GetEnumerator();
            using var iter2Enumerator = __item2.GetEnumerator();

            while(iter1Enumerator.MoveNext())
            {
                if(!iter2Enumerator.MoveNext())
                {
                    return false;
                }
                if(iter1Enumerator.Current != iter2Enumerator.Current)
                {
                    return false;
                }
            }

            // And if there are any more elements in iter2, the containers are not equal. 
            return !iter2Enumerator.MoveNext(); 
        }
    }

    /// <summary>
    /// Slot and channel identifiers combined with capsule meter readings.
    /// </summary>
    public sealed class SlotChannelCapsuleMetersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Wire order is slot, channel, then _value as a nested struct; _value is readonly and is
        /// filled in place by unpacking and FromJson.
        /// </summary>
        private uint slot;
        private uint channel;
        private readonly CapsuleMeters _value;

        public SlotChannelCapsuleMetersType()
        {
            slot = 0;
            channel = 0;
            _value = new CapsuleMeters();
        }

        public uint Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        public uint Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Getter only: the nested meters are changed through the returned object itself.
        /// </summary>
        public CapsuleMeters Value
        {
            get { return _value; }
        }

        public int WireByteSize
        {
            // Prefix, slot and channel take 12 bytes; the rest is whatever the nested object
            // reports, so the total depends on its contents.
            get { return 4 + 4 + 4 + this._value.WireByteSize; }
        }

        /// <summary>
        /// False because the size depends on the nested instance rather than being fixed here.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(SlotChannelCapsuleMetersType);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads slot and channel as the other types do, then hands the nested struct the narrowed
        /// limit so it cannot read past this struct's end.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            
            bool success = index + 4 <= __indexLimit;
            if (success)
            {
                structSize = (int)(((uint)__wireBytes[index] << 24) 
                                  | ((uint)__wireBytes[index + 1] << 16) 
                                  | ((uint)__wireBytes[index + 2] << 8) 
                                  | (uint)__wireBytes[index + 3]);
                index += 4;
            }

            if (!success || structSize <= 4 || __index + structSize > __indexLimit)
            {
                return false;
            }

            // Set the end index to be the end of the current struct.
            __indexLimit = __index + structSize;

            // Member: slot
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            // Read big-endian, matching the shifts in PackWireBytes.
            slot = (uint)((uint)((__wireBytes[index + 0] << 24) 
                                      | (__wireBytes[index + 1] << 16) 
                                      | (__wireBytes[index + 2] << 8)
                                      | __wireBytes[index + 3]));
            
            index += 4;

            // Member: channel
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            channel = (uint)((uint)((__wireBytes[index + 0] << 24) 
                                      | (__wireBytes[index + 1] << 16) 
                                      | (__wireBytes[index + 2] << 8)
                                      | __wireBytes[index + 3]));
            
            index += 4;

            // Member: _value
            if (index == __indexLimit)
            {
                // A struct that ends right after channel is accepted, with _value left as it was.
                __index = index;
                return true;
            }
            // The nested call moves only the local index; __index is then set from structSize, so
            // any bytes the nested struct leaves unread are skipped.
            if(!_value.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
            {
                return false;
            }
            
            // All of the unmarshaling was successfully completed; indicate that all of the
            // struct were read.
            __index = __index + structSize;

            return success;
        }

        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] buffer = new byte[structSize];
            int index = 0;
            
            PackWireBytes(buffer, ref index, structSize);

            return buffer;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// The nested struct writes after slot and channel through its public pack overload,
        /// advancing the shared __index.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Member: slot
            __destination[__index++] = (byte)(this.slot >> 24);
            __destination[__index++] = (byte)(this.slot >> 16);
            __destination[__index++] = (byte)(this.slot >> 8);
            __destination[__index++] = (byte)(this.slot);

            // Member: channel
            __destination[__index++] = (byte)(this.channel >> 24);
            __destination[__index++] = (byte)(this.channel >> 16);
            __destination[__index++] = (byte)(this.channel >> 8);
            __destination[__index++] = (byte)(this.channel);

            // Member: _value
            _value.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// The nested object appears under the key _value as its own JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"slot", this.slot},
                {"channel", this.channel},
                {"_value", this._value.ToJson()}
            };
        }
        
        /// <summary>
        /// Reads slot and channel, then passes the _value node to the nested FromJson, which fills
        /// the existing object.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.slot = (uint)jvalue["slot"];
            this.channel = (uint)jvalue["channel"];
            this._value.FromJson(jvalue["_value"]);
        }

        /// <summary>
        /// Compares slot and channel, then delegates to the nested ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            SlotChannelCapsuleMetersType other = (SlotChannelCapsuleMetersType)__otherObj; 

            if(this.slot != other.slot)
                return false;

            if(this.channel != other.channel)
                return false;

            if(!this._value.ValueEquals(other._value))
                return false;

            return true;
        }
    }

    /// <summary>
    /// Slot and channel identifiers combined with beamformer meter readings.
    /// </summary>
    public sealed class SlotChannelMetersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Same layout as SlotChannelCapsuleMetersType, with a BFMicMeters as the nested struct
        /// after slot and channel.
        /// </summary>
        private uint slot;
        private uint channel;
        private readonly BFMicMeters _value;

        public SlotChannelMetersType()
        {
            slot = 0;
            channel = 0;
            _value = new BFMicMeters();
        }

        public uint Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        public uint Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public BFMicMeters Value
        {
            get { return _value; }
        }

        public int WireByteSize
        {
            // A nested object reporting 20 bytes makes this struct 32 bytes long: 4 prefix + 4
            // slot + 4 channel + 20.
            get { return 4 + 4 + 4 + this._value.WireByteSize; }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(SlotChannelMetersType);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }
        
        /// <summary>
        /// Rejects the struct unless the prefix fits and exceeds 4; slot and channel may each be
        /// missing only when the struct ends exactly on their boundary.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            
            bool success = index + 4 <= __indexLimit;
            if (success)
            {
                structSize = (int)(((uint)__wireBytes[index] << 24) 
                                  | ((uint)__wireBytes[index + 1] << 16) 
                                  | ((uint)__wireBytes[index + 2] << 8) 
                                  | (uint)__wireBytes[index + 3]);
                index += 4;
            }

            if (!success || structSize <= 4 || __index + structSize > __indexLimit)
            {
                return false;
            }

            // Set the end index to be the end of the current struct.
            __indexLimit = __index + structSize;

            // Member: slot
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            // Read big-endian, as slot is in the capsule meters type.
            slot = (uint)((uint)((__wireBytes[index + 0] << 24) 
                                      | (__wireBytes[index + 1] << 16) 
                                      | (__wireBytes[index + 2] << 8)
                                      | __wireBytes[index + 3]));
            
            index += 4;

            // Member: channel
            if (index + 4 > __indexLimit)
            {
                if (index == __indexLimit)
                    __index = index;
                return index == __indexLimit; 
            }
            channel = (uint)((uint)((__wireBytes[index + 0] << 24) 
                                      | (__wireBytes[index + 1] << 16) 
                                      | (__wireBytes[index + 2] << 8)
                                      | __wireBytes[index + 3]));
            
            index += 4;

            // Member: _value
            if (index == __indexLimit)
            {
                // Stopping after channel succeeds and keeps the previous nested values.
                __index = index;
                return true;
            }
            // A failed nested unpack returns false with slot and channel already overwritten and
            // __index unchanged.
            if(!_value.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
            {
                return false;
            }
            
            // All of the unmarshaling was successfully completed; indicate that all of the
            // struct were read.
            __index = __index + structSize;

            return success;
        }

        /// <summary>
        /// Takes the size from WireByteSize, which includes the nested object's size, and packs
        /// into a buffer of exactly that length.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] buffer = new byte[structSize];
            int index = 0;
            
            PackWireBytes(buffer, ref index, structSize);

            return buffer;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Fields are written in the same order they are unpacked; reordering either side breaks
        /// the other.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Member: slot
            __destination[__index++] = (byte)(this.slot >> 24);
            __destination[__index++] = (byte)(this.slot >> 16);
            __destination[__index++] = (byte)(this.slot >> 8);
            __destination[__index++] = (byte)(this.slot);

            // Member: channel
            __destination[__index++] = (byte)(this.channel >> 24);
            __destination[__index++] = (byte)(this.channel >> 16);
            __destination[__index++] = (byte)(this.channel >> 8);
            __destination[__index++] = (byte)(this.channel);

            // Member: _value
            _value.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Same JSON shape as the capsule meters type, with the nested object under _value.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"slot", this.slot},
                {"channel", this.channel},
                {"_value", this._value.ToJson()}
            };
        }
        
        /// <summary>
        /// Fills the existing nested object in place, so the _value key must be present and hold an
        /// object the nested FromJson accepts.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.slot = (uint)jvalue["slot"];
            this.channel = (uint)jvalue["channel"];
            this._value.FromJson(jvalue["_value"]);
        }

        /// <summary>
        /// Returns false for null, casts to SlotChannelMetersType, then compares slot, channel and
        /// the nested meters in turn.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            SlotChannelMetersType other = (SlotChannelMetersType)__otherObj; 

            if(this.slot != other.slot)
                return false;

            if(this.channel != other.channel)
                return false;

            if(!this._value.ValueEquals(other._value))
                return false;

            return true;
        }
    }
}
