/*
 * Holds a block configuration and converts it to and from a big-endian wire form and a JSON tree.
 * The configuration covers a latency, station and media types, nine gain levels with bounds, page
 * codes, a control block address, two compressors, two EQ band lists and a button flag.
 * PackWireBytes sizes its buffer with WireByteSize (a fixed 144 plus the sequence bytes from
 * __SizeHelper0), then writes a 4-byte length prefix and each field in one fixed order.
 * UnpackWireBytes reads that same order inside the prefixed length. JSON leaves out the header,
 * but ValueEquals compares it. The pack, unpack and size code must change together.
 */
namespace Welvitec.CmdPipe.BOA2.PagingStationInterface
{
	using System;
	using System.Text;
	using System.Collections.Generic;

	/// <summary>
	/// Configuration of a page in/out block
	/// </summary>
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The header object is created once in the constructor and cannot be replaced. Callers
		/// change it in place, and UnpackWireBytes decodes into it. It is not part of the JSON
		/// form, so a JSON round trip leaves it as it was.
		/// </summary>
		public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
		{
			get { return this.hdr; }
		}
	
		/// <summary>
		/// Latency for the page out in microseconds.
		/// </summary>
		public uint LatencyInMicroseconds 
		{
			// On the wire this is four bytes, most significant first, placed right after the
			// header.
			get { return this.latencyInMicroseconds; }
			set { this.latencyInMicroseconds = value; }
		}
	
		/// <summary>
		/// The type for this station
		/// </summary>
		public Welvitec.CmdPipe.BOA2.PagingDevice.StationType StationType 
		{
			// Packed as the enum's underlying int value in four big-endian bytes. In JSON it
			// appears as the enum member's name.
			get { return this.stationType; }
			set { this.stationType = value; }
		}
	
		/// <summary>
		/// The type of media for this station
		/// </summary>
		public Welvitec.CmdPipe.BOA2.PagingDevice.MediaType MediaType 
		{
			get { return this.mediaType; }
			set { this.mediaType = value; }
		}
	
		/// <summary>
		/// The output level for page out.
		/// </summary>
		public float PageOutLevel 
		{
			// The setter stores any float as given. Nothing in this class holds the level between
			// MinPageOutLevel and MaxPageOutLevel; each of the nine levels is packed and compared
			// on its own.
			get { return this.pageOutLevel; }
			set { this.pageOutLevel = value; }
		}
	
		/// <summary>
		/// The minimum value for page out output level.
		/// </summary>
		public float MinPageOutLevel 
		{
			get { return this.minPageOutLevel; }
			set { this.minPageOutLevel = value; }
		}
	
		/// <summary>
		/// The maximum value for page out output level.
		/// </summary>
		public float MaxPageOutLevel 
		{
			get { return this.maxPageOutLevel; }
			set { this.maxPageOutLevel = value; }
		}
	
		/// <summary>
		/// The level for microphone input.
		/// </summary>
		public float MicLevel 
		{
			get { return this.micLevel; }
			set { this.micLevel = value; }
		}
	
		/// <summary>
		/// The minimum value for the microphone level.
		/// </summary>
		public float MinMicLevel 
		{
			get { return this.minMicLevel; }
			set { this.minMicLevel = value; }
		}
	
		/// <summary>
		/// The maximum value for the microphone level.
		/// </summary>
		public float MaxMicLevel 
		{
			get { return this.maxMicLevel; }
			set { this.maxMicLevel = value; }
		}
	
		/// <summary>
		/// The level for playback input.
		/// </summary>
		public float PlaybackLevel 
		{
			get { return this.playbackLevel; }
			set { this.playbackLevel = value; }
		}
	
		/// <summary>
		/// The minimum value for the playback level.
		/// </summary>
		public float MinPlaybackLevel 
		{
			get { return this.minPlaybackLevel; }
			set { this.minPlaybackLevel = value; }
		}
	
		/// <summary>
		/// The maximum value for the playback level.
		/// </summary>
		public float MaxPlaybackLevel 
		{
			get { return this.maxPlaybackLevel; }
			set { this.maxPlaybackLevel = value; }
		}
	
		/// <summary>
		/// The page code assignments.
		/// </summary>
		public List<uint> PageCodeAssignments 
		{
			// Returns the live list, not a copy, so editing it changes what is packed next and how
			// large WireByteSize is (4 bytes per element).
			get { return this.pageCodeAssignments; }
		}

		/// <summary>
		/// The address object is fixed for the life of this instance and is packed, decoded and
		/// compared through its own methods.
		/// </summary>
		public Welvitec.CmdPipe.BOA2.BOA.Address PageControlBlockAddr
		{
			get { return this.pageControlBlockAddr; }
		}
	
		/// <summary>
		/// The compressor for the microphone.
		/// </summary>
		public PagingCompressor MicCompressor
		{
			// The compressor object is fixed for the life of this instance. Its wire bytes follow
			// the control block address and precede the playback compressor.
			get { return this.micCompressor; }
		}
	
		/// <summary>
		/// The compressor for the playback.
		/// </summary>
		public PagingCompressor PlaybackCompressor
		{
			get { return this.playbackCompressor; }
		}
	
		/// <summary>
		/// The EQ for the microphone.
		/// </summary>
		public List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> MicrophoneEq
		{
			// The live band list. Each band adds 52 bytes to WireByteSize, and the list is written
			// as a 4-byte count followed by each band's own encoding.
			get { return this.microphoneEq; }
		}
	
		/// <summary>
		/// The EQ for the playback.
		/// </summary>
		public List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> PlaybackEq
		{
			get { return this.playbackEq; }
		}
	
		/// <summary>
		/// Enable or disable button mode.
		/// </summary>
		public bool ButtonMode 
		{
			// Sent as a full 4-byte word whose last byte is 1 or 0. Any non-zero byte in that word
			// decodes as true.
			get { return this.buttonMode; }
			set { this.buttonMode = value; }
		}
		/// <summary>
		/// default constructor
		/// </summary>
		public Configuration()
		{
			// Set initial values.
			this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
			this.latencyInMicroseconds = 0;
			// Both enums start at their INVALID members, so a fresh object reports no valid
			// station or media type until one is set or decoded.
			this.stationType = Welvitec.CmdPipe.BOA2.PagingDevice.StationType.INVALID_STATIONTYPE;
			this.mediaType = Welvitec.CmdPipe.BOA2.PagingDevice.MediaType.INVALID_MEDIATYPE;
			this.pageOutLevel = 0;
			this.minPageOutLevel = 0;
			this.maxPageOutLevel = 0;
			this.micLevel = 0;
			this.minMicLevel = 0;
			this.maxMicLevel = 0;
			this.playbackLevel = 0;
			this.minPlaybackLevel = 0;
			this.maxPlaybackLevel = 0;
			// All three sequences start empty, so a fresh object packs to 144 + 4 + 4 + 4 = 156
			// bytes: three zero counts after the fixed part.
			this.pageCodeAssignments = new List<uint>();
			this.pageControlBlockAddr = new Welvitec.CmdPipe.BOA2.BOA.Address();
			this.micCompressor = new PagingCompressor();
			this.playbackCompressor = new PagingCompressor();
			this.microphoneEq = new List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs>();
			this.playbackEq = new List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs>();
			this.buttonMode = false;
		}
		/// <summary>
		/// The reference fields below are readonly, which only pins which object they point to.
		/// Their contents stay mutable and are filled in place by UnpackWireBytes and FromJson.
		/// </summary>
		private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
		private uint latencyInMicroseconds;
		private Welvitec.CmdPipe.BOA2.PagingDevice.StationType stationType;
		private Welvitec.CmdPipe.BOA2.PagingDevice.MediaType mediaType;
		private float pageOutLevel;
		private float minPageOutLevel;
		private float maxPageOutLevel;
		private float micLevel;
		private float minMicLevel;
		private float maxMicLevel;
		private float playbackLevel;
		private float minPlaybackLevel;
		private float maxPlaybackLevel;
		private readonly List<uint> pageCodeAssignments;
		private readonly Welvitec.CmdPipe.BOA2.BOA.Address pageControlBlockAddr;
		private readonly PagingCompressor micCompressor;
		private readonly PagingCompressor playbackCompressor;
		private readonly List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> microphoneEq;
		private readonly List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> playbackEq;
		private bool buttonMode;
		/// <summary>
		/// Determines the number of bytes needed to serialize this class or structure 
		/// on the wire.
		/// </summary>
		public int WireByteSize 
		{
			get
			{
				// 144 covers the length prefix, the scalars, the nine floats, the button word and
				// the nested header, address and compressors. __SizeHelper0 adds the three counted
				// sequences. With 3 page codes and 2 microphone bands it gives 144 + 16 + 108 + 4
				// = 272. PackWireBytes() allocates exactly this many bytes, so the constant must
				// match what the nested members write.
				return 144 + __SizeHelper0();
			}
		}
	
		/// <summary>
		/// Does this class or structure have a constant byte size?
		/// </summary>
		public bool SizeIsConstant {
			// False because the three lists make the encoded length depend on their element
			// counts.
			get { return false; }
		}
	
		/// <summary>
		/// return the object type of this value
		/// </summary>
		/// <returns></returns>
		public System.Type ValueType() 
		{
			return typeof(Configuration);
		}
	
		/// <summary>
		/// Return an object that contains this value
		/// </summary>
		public object AsValue() 
		{
			// Returns this same instance, so changes made through the returned object change this
			// one.
			return this;
		}
	
	
		/// <summary>
		/// Unpack this value given the byte array as a source.  
		/// </summary>
		public bool UnpackWireBytes ( byte[] __wireBytes )
		{
			int __index = 0;
			// Decodes from the start of the array and lets the embedded length prefix bound the
			// read, so trailing bytes after the block are ignored.
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
	
		/// <summary>
		/// Unpack this value given the byte array as a source.  The
		/// byte array is passed by reference so that it can be read
		/// sequential while decoding.
		/// </summary>
		public bool UnpackWireBytes (byte[] __wireBytes, ref int __index, int __indexLimit )
		{
			// Fields are read through __savedIndex. The caller's __index moves only after a
			// successful decode, so on failure it still points at the start of this block.
			int __savedIndex = __index;
			bool __retval = false;
			int __structSize = 0, __newLimit;
	
			// At least four bytes are needed for the length prefix; otherwise the method returns
			// false and nothing is read.
			if ( __savedIndex + 4 <= __indexLimit ) {
				// The prefix is big-endian and counts itself. Because it is built as an int, a
				// leading byte of 0x80 or above gives a negative size, which the next check
				// rejects.
				__structSize = ((int)__wireBytes[__savedIndex] << 24) + ((int)__wireBytes[__savedIndex+1] << 16) + ((int)__wireBytes[__savedIndex+2] << 8) + ((int)__wireBytes[__savedIndex+3]);
				__savedIndex += 4;
				// The declared size must exceed the prefix alone and fit before the caller's
				// limit. For example, a size of 156 at __index 10 needs __indexLimit to be at
				// least 166.
				if ( (__structSize > 4) && ( (__index + __structSize) <= __indexLimit) ) {
					__newLimit = __index + __structSize;
					// From here on every nested read is bounded by this block's own declared end,
					// not by the caller's wider limit, so a nested member cannot read past the
					// block.
					__indexLimit = __newLimit;
					if ( __savedIndex == __indexLimit ) {
						__retval = true;
					} else if ( !hdr.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit) ) {
						__retval = false;
					} else if ( __savedIndex + 4 > __indexLimit ) {
						// Pattern used for each fixed field: if fewer than four bytes remain, the
						// decode stops. It counts as success only when the block ends exactly on
						// this field boundary, so later fields keep whatever values they already
						// had.
						__retval = (__savedIndex == __indexLimit);
					} else {
						latencyInMicroseconds = ((uint)(__wireBytes[__savedIndex] & 0xff) << 24) + ((uint)(__wireBytes[__savedIndex+1] & 0xff) << 16) + ((uint)(__wireBytes[__savedIndex+2] & 0xff) << 8) + ((uint)(__wireBytes[__savedIndex+3] & 0xff));
						__savedIndex += 4;
						if ( __savedIndex + 4 > __indexLimit ) {
							__retval = (__savedIndex == __indexLimit);
						} else {
							// The int is cast without checking that it names a defined member, so
							// any 32-bit value is stored as is.
							stationType = (Welvitec.CmdPipe.BOA2.PagingDevice.StationType)(((int)__wireBytes[__savedIndex] << 24) + ((int)__wireBytes[__savedIndex+1] << 16) + ((int)__wireBytes[__savedIndex+2] << 8) + ((int)__wireBytes[__savedIndex+3]));
							__savedIndex += 4;
							if ( __savedIndex + 4 > __indexLimit ) {
								__retval = (__savedIndex == __indexLimit);
							} else {
								mediaType = (Welvitec.CmdPipe.BOA2.PagingDevice.MediaType)(((int)__wireBytes[__savedIndex] << 24) + ((int)__wireBytes[__savedIndex+1] << 16) + ((int)__wireBytes[__savedIndex+2] << 8) + ((int)__wireBytes[__savedIndex+3]));
								__savedIndex += 4;
								if ( __savedIndex + 4 > __indexLimit ) {
									__retval = (__savedIndex == __indexLimit);
								} else {
									// The four wire bytes are reversed before BitConverter reads
									// them, which turns network order into the host order of a
									// little-endian machine.
									pageOutLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
									__savedIndex += 4;
									if ( __savedIndex + 4 > __indexLimit ) {
										__retval = (__savedIndex == __indexLimit);
									} else {
										minPageOutLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
										__savedIndex += 4;
										if ( __savedIndex + 4 > __indexLimit ) {
											__retval = (__savedIndex == __indexLimit);
										} else {
											maxPageOutLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
											__savedIndex += 4;
											if ( __savedIndex + 4 > __indexLimit ) {
												__retval = (__savedIndex == __indexLimit);
											} else {
												micLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
												__savedIndex += 4;
												if ( __savedIndex + 4 > __indexLimit ) {
													__retval = (__savedIndex == __indexLimit);
												} else {
													minMicLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
													__savedIndex += 4;
													if ( __savedIndex + 4 > __indexLimit ) {
														__retval = (__savedIndex == __indexLimit);
													} else {
														maxMicLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
														__savedIndex += 4;
														if ( __savedIndex + 4 > __indexLimit ) {
															__retval = (__savedIndex == __indexLimit);
														} else {
															playbackLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
															__savedIndex += 4;
															if ( __savedIndex + 4 > __indexLimit ) {
																__retval = (__savedIndex == __indexLimit);
															} else {
																minPlaybackLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
																__savedIndex += 4;
																if ( __savedIndex + 4 > __indexLimit ) {
																	__retval = (__savedIndex == __indexLimit);
																} else {
																	maxPlaybackLevel = BitConverter.ToSingle(new byte[] { (byte)__wireBytes[__savedIndex+3], (byte)__wireBytes[__savedIndex+2], (byte)__wireBytes[__savedIndex+1], (byte)__wireBytes[__savedIndex]},0);
																	__savedIndex += 4;
																	// After the nine floats the block may end. The same
																	// end-of-block test is repeated between each later
																	// member, so any suffix of members may be absent.
																	if ( __savedIndex == __indexLimit ) {
																		__retval = true;
																	} else if ( !__UnpackHelper1(__wireBytes, ref __savedIndex, __indexLimit, this.pageCodeAssignments) ) {
																		__retval = false;
																	} else if ( __savedIndex == __indexLimit ) {
																		__retval = true;
																	} else if ( !pageControlBlockAddr.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit) ) {
																		__retval = false;
																	} else if ( __savedIndex == __indexLimit ) {
																		__retval = true;
																	} else if ( !micCompressor.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit) ) {
																		__retval = false;
																	} else if ( __savedIndex == __indexLimit ) {
																		__retval = true;
																	} else if ( !playbackCompressor.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit) ) {
																		__retval = false;
																	} else if ( __savedIndex == __indexLimit ) {
																		__retval = true;
																	} else if ( !__UnpackHelper2(__wireBytes, ref __savedIndex, __indexLimit, this.microphoneEq) ) {
																		__retval = false;
																	} else if ( __savedIndex == __indexLimit ) {
																		__retval = true;
																	} else if ( !__UnpackHelper3(__wireBytes, ref __savedIndex, __indexLimit, this.playbackEq) ) {
																		__retval = false;
																	} else if ( __savedIndex + 4 > __indexLimit ) {
																		__retval = (__savedIndex == __indexLimit);
																	} else {
																		// Any non-zero byte in the 4-byte word yields true,
																		// so both 00 00 00 01 and 01 00 00 00 decode as
																		// enabled.
																		buttonMode = (__wireBytes[__savedIndex] != 0) || (__wireBytes[__savedIndex+1] != 0) || (__wireBytes[__savedIndex+2] != 0) || (__wireBytes[__savedIndex+3] != 0);
																		__savedIndex += 4;
																		__retval = true;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// On success the caller's index moves by the declared size, not by the bytes actually
			// consumed, so bytes after the last field but inside the block are skipped. On failure
			// the index stays put, though fields decoded before the failure keep their new values.
			if ( __retval ) __index = __index + __structSize;
			return __retval;
		}

		/// <summary>
		/// Packs the value types into a Network ordered (Big Endian) byte array for transmitting on the wire.
		/// </summary>
		public byte[] PackWireBytes()
		{
			// The size is computed once and passed down, so the allocated length and the written
			// prefix agree.
			int __structSize = WireByteSize;
			byte[] __bytes = new byte[__structSize];
			int index = 0;
			PackWireBytes(__bytes, ref index, __structSize);
			return __bytes;
		}
	
		/// <summary>
		/// Packs the data in value into the byte array passed by reference.  
		/// Note that this does not range check the byte array passed in.
		/// </summary>
		public void PackWireBytes( byte[] __destination, ref int __index )
		{
			// Computes WireByteSize itself so that the prefix it writes matches what is actually
			// packed after it.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
	
			// The prefix is the total block length, including these four bytes, written most
			// significant byte first.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			// Fields follow in the exact order that UnpackWireBytes reads them. Reordering either
			// side breaks decoding of the other.
			hdr.PackWireBytes(__destination, ref __index);
			__destination[__index++] = (byte)(latencyInMicroseconds >> 24);
			__destination[__index++] = (byte)(latencyInMicroseconds >> 16);
			__destination[__index++] = (byte)(latencyInMicroseconds >> 8);
			__destination[__index++] = (byte) latencyInMicroseconds;
			// The unsigned shift and an ordinary shift give the same low eight bits here, so each
			// byte is the enum's int value in big-endian order.
			__destination[__index++] = (byte)((int)stationType >>> 24);
			__destination[__index++] = (byte)((int)stationType >>> 16);
			__destination[__index++] = (byte)((int)stationType >>> 8);
			__destination[__index++] = (byte)((int)stationType);
			__destination[__index++] = (byte)((int)mediaType >>> 24);
			__destination[__index++] = (byte)((int)mediaType >>> 16);
			__destination[__index++] = (byte)((int)mediaType >>> 8);
			__destination[__index++] = (byte)((int)mediaType);
			// BitConverter yields host-order bytes. Writing them from index 3 down to 0 gives
			// big-endian output on a little-endian host, which matches the reversal in
			// UnpackWireBytes.
			byte[] __float0 = BitConverter.GetBytes(pageOutLevel);
			__destination[__index++] = __float0[3];
			__destination[__index++] = __float0[2];
			__destination[__index++] = __float0[1];
			__destination[__index++] = __float0[0];
			byte[] __float1 = BitConverter.GetBytes(minPageOutLevel);
			__destination[__index++] = __float1[3];
			__destination[__index++] = __float1[2];
			__destination[__index++] = __float1[1];
			__destination[__index++] = __float1[0];
			byte[] __float2 = BitConverter.GetBytes(maxPageOutLevel);
			__destination[__index++] = __float2[3];
			__destination[__index++] = __float2[2];
			__destination[__index++] = __float2[1];
			__destination[__index++] = __float2[0];
			byte[] __float3 = BitConverter.GetBytes(micLevel);
			__destination[__index++] = __float3[3];
			__destination[__index++] = __float3[2];
			__destination[__index++] = __float3[1];
			__destination[__index++] = __float3[0];
			byte[] __float4 = BitConverter.GetBytes(minMicLevel);
			__destination[__index++] = __float4[3];
			__destination[__index++] = __float4[2];
			__destination[__index++] = __float4[1];
			__destination[__index++] = __float4[0];
			byte[] __float5 = BitConverter.GetBytes(maxMicLevel);
			__destination[__index++] = __float5[3];
			__destination[__index++] = __float5[2];
			__destination[__index++] = __float5[1];
			__destination[__index++] = __float5[0];
			byte[] __float6 = BitConverter.GetBytes(playbackLevel);
			__destination[__index++] = __float6[3];
			__destination[__index++] = __float6[2];
			__destination[__index++] = __float6[1];
			__destination[__index++] = __float6[0];
			byte[] __float7 = BitConverter.GetBytes(minPlaybackLevel);
			__destination[__index++] = __float7[3];
			__destination[__index++] = __float7[2];
			__destination[__index++] = __float7[1];
			__destination[__index++] = __float7[0];
			byte[] __float8 = BitConverter.GetBytes(maxPlaybackLevel);
			__destination[__index++] = __float8[3];
			__destination[__index++] = __float8[2];
			__destination[__index++] = __float8[1];
			__destination[__index++] = __float8[0];
			// Each sequence is written as a 4-byte count followed by its elements, which is the
			// layout the unpack helpers expect.
			__PackHelper1(this.pageCodeAssignments, __destination, ref __index);
			pageControlBlockAddr.PackWireBytes(__destination, ref __index);
			micCompressor.PackWireBytes(__destination, ref __index);
			playbackCompressor.PackWireBytes(__destination, ref __index);
			__PackHelper2(this.microphoneEq, __destination, ref __index);
			__PackHelper3(this.playbackEq, __destination, ref __index);
			// The flag fills a whole 4-byte word, with the value only in the last byte.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = ((buttonMode) ? (byte)1 : (byte)0);
		}
	
		/// <summary>
		/// Encodes this object to a Json node tree object.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			// The header is left out of the object. Enums are written by name and sequences as
			// arrays, and nested members use their own ToJson.
			return new System.Text.Json.Nodes.JsonObject { 
				{ "latencyInMicroseconds", latencyInMicroseconds }, 
				{ "stationType", stationType.ToString() }, 
				{ "mediaType", mediaType.ToString() }, 
				{ "pageOutLevel", pageOutLevel }, 
				{ "minPageOutLevel", minPageOutLevel }, 
				{ "maxPageOutLevel", maxPageOutLevel }, 
				{ "micLevel", micLevel }, 
				{ "minMicLevel", minMicLevel }, 
				{ "maxMicLevel", maxMicLevel }, 
				{ "playbackLevel", playbackLevel }, 
				{ "minPlaybackLevel", minPlaybackLevel }, 
				{ "maxPlaybackLevel", maxPlaybackLevel }, 
				{ "pageCodeAssignments", __ToJsonHelper1(this.pageCodeAssignments) }, 
				{ "pageControlBlockAddr", pageControlBlockAddr.ToJson() }, 
				{ "micCompressor", micCompressor.ToJson() }, 
				{ "playbackCompressor", playbackCompressor.ToJson() }, 
				{ "microphoneEq", __ToJsonHelper2(this.microphoneEq) }, 
				{ "playbackEq", __ToJsonHelper3(this.playbackEq) }, 
				{ "buttonMode", buttonMode },
			};
		}
	
		/// <summary>
		/// Accepts a Json node object and converts this object's instance into it.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			// Reads back the keys that ToJson writes and leaves the header untouched.
			latencyInMicroseconds = (uint) jvalue["latencyInMicroseconds"];
			// Enum.Parse turns the name that ToString produced back into the member. An unknown
			// name makes Enum.Parse throw.
			stationType = (Welvitec.CmdPipe.BOA2.PagingDevice.StationType) Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.PagingDevice.StationType), jvalue["stationType"].ToString());
			mediaType = (Welvitec.CmdPipe.BOA2.PagingDevice.MediaType) Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.PagingDevice.MediaType), jvalue["mediaType"].ToString());
			pageOutLevel = (float) jvalue["pageOutLevel"];
			minPageOutLevel = (float) jvalue["minPageOutLevel"];
			maxPageOutLevel = (float) jvalue["maxPageOutLevel"];
			micLevel = (float) jvalue["micLevel"];
			minMicLevel = (float) jvalue["minMicLevel"];
			maxMicLevel = (float) jvalue["maxMicLevel"];
			playbackLevel = (float) jvalue["playbackLevel"];
			minPlaybackLevel = (float) jvalue["minPlaybackLevel"];
			maxPlaybackLevel = (float) jvalue["maxPlaybackLevel"];
			// The three list helpers append to the existing lists, so reading into a non-empty
			// object keeps its earlier elements ahead of the new ones.
			__FromJsonHelper1(jvalue["pageCodeAssignments"], this.pageCodeAssignments);
			pageControlBlockAddr.FromJson(jvalue["pageControlBlockAddr"]);
			micCompressor.FromJson(jvalue["micCompressor"]);
			playbackCompressor.FromJson(jvalue["playbackCompressor"]);
			__FromJsonHelper2(jvalue["microphoneEq"], this.microphoneEq);
			__FromJsonHelper3(jvalue["playbackEq"], this.playbackEq);
			buttonMode = (bool) jvalue["buttonMode"];
		}
	
		/// <summary>
		/// Copies each page code into a JSON array, keeping list order.
		/// </summary>
		System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<uint> __member)
		{
			var __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (uint __element in __member) {
				__jarray.Add(__element);
			}
			return __jarray;
		}
		/// <summary>
		/// Builds an array from each microphone band's own JSON form, in list order.
		/// </summary>
		System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __member)
		{
			var __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __element in __member) {
				__jarray.Add(__element.ToJson());
			}
			return __jarray;
		}
		/// <summary>
		/// Same as the microphone helper, for the playback bands.
		/// </summary>
		System.Text.Json.Nodes.JsonNode __ToJsonHelper3(List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __member)
		{
			var __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __element in __member) {
				__jarray.Add(__element.ToJson());
			}
			return __jarray;
		}
	
		/// <summary>
		/// Casts the node to an array and appends each item as a uint. A node that is not an array
		/// fails at the cast.
		/// </summary>
		void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<uint> __l)
		{
			foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray) jvalue) {
				__l.Add((uint) __item);
			}
		}
		/// <summary>
		/// Creates a fresh band for each array item, fills it from that item, then appends it.
		/// </summary>
		void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __l)
		{
			foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray) jvalue) {
				Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __newItem = new Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs();
				__newItem.FromJson(__item);
				__l.Add(__newItem);
			}
		}
		/// <summary>
		/// Same as the microphone EQ reader, for the playback bands.
		/// </summary>
		void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __l)
		{
			foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray) jvalue) {
				Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __newItem = new Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs();
				__newItem.FromJson(__item);
				__l.Add(__newItem);
			}
		}
	
		/// <summary>
		/// Compares this object's value to another object's value. 
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// A null argument compares unequal. A non-null object of another type fails at the
			// cast rather than returning false.
			if ( __otherObj == null ) return false;
			Configuration __item = (Configuration) __otherObj;
			// The header is compared here even though JSON does not carry it.
			if ( ! hdr.ValueEquals(__item.hdr) ) return false;
			if ( latencyInMicroseconds != __item.latencyInMicroseconds ) return false;
			if ( stationType != __item.stationType ) return false;
			if ( mediaType != __item.mediaType ) return false;
			// Floats are compared with exact equality, so a NaN level makes an object unequal even
			// to itself.
			if ( pageOutLevel != __item.pageOutLevel ) return false;
			if ( minPageOutLevel != __item.minPageOutLevel ) return false;
			if ( maxPageOutLevel != __item.maxPageOutLevel ) return false;
			if ( micLevel != __item.micLevel ) return false;
			if ( minMicLevel != __item.minMicLevel ) return false;
			if ( maxMicLevel != __item.maxMicLevel ) return false;
			if ( playbackLevel != __item.playbackLevel ) return false;
			if ( minPlaybackLevel != __item.minPlaybackLevel ) return false;
			if ( maxPlaybackLevel != __item.maxPlaybackLevel ) return false;
			// Sequences must match in length, order and each element's value.
			if ( ! __CompareHelper1(this.pageCodeAssignments, __item.pageCodeAssignments) ) return false;
			if ( ! pageControlBlockAddr.ValueEquals(__item.pageControlBlockAddr) ) return false;
			if ( ! micCompressor.ValueEquals(__item.micCompressor) ) return false;
			if ( ! playbackCompressor.ValueEquals(__item.playbackCompressor) ) return false;
			if ( ! __CompareHelper2(this.microphoneEq, __item.microphoneEq) ) return false;
			if ( ! __CompareHelper3(this.playbackEq, __item.playbackEq) ) return false;
			if ( buttonMode != __item.buttonMode ) return false;
			return true;
		}

		/// <summary>
		/// Size calculations for variable length elements.
		///  Returns the amount added beyond the initial fixed length.
		/// </summary>
		private int __SizeHelper0()
		{
			// Each sequence costs a 4-byte count plus its elements: 4 bytes per page code and 52
			// per EQ band. Two page codes and one band in each EQ list give 12 + 56 + 56 = 124.
			int __helper2_0 = 4;
			__helper2_0 += 4 * pageCodeAssignments.Count;
			int __helper2_1 = 4;
			__helper2_1 += 52 * microphoneEq.Count;
			int __helper2_2 = 4;
			__helper2_2 += 52 * playbackEq.Count;
			return 0 + __helper2_0 + __helper2_1 + __helper2_2;
		}
	
		/// <summary>
		/// Unpacking helper for sequences that take care to allocate for each element...
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
		{
			// Starts as success and is only cleared by a missing count or a short element.
			bool __retval = true;
			// Fewer than four bytes for the count means the sequence cannot even start, and the
			// helper returns false.
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | ((uint)__wireBytes[__currentIndex+3]);
				__currentIndex += 4;
				// The count is a uint compared with an int loop counter. Both widen to long, so a
				// very large count cannot wrap the loop.
				for (int __i=0; __i<__length; __i++)
				{
					// When the data runs out before the count is reached, the helper stops. It
					// succeeds only if it ended exactly at the limit, so a count of 3 with two
					// elements before the block end yields two codes and true.
					if ( __currentIndex + 4 > __indexLimit ) {
						__retval = (__currentIndex == __indexLimit);
						break;
					}
					uint __t = (((uint)((((int)__wireBytes[__currentIndex]) & 0xff) << 24)) + (((uint)((((int)__wireBytes[__currentIndex+1]) & 0xff) << 16)) + (((uint)((((int)__wireBytes[__currentIndex+2]) & 0xff) << 8)) + ((uint)((((int)__wireBytes[__currentIndex+3]) & 0xff))))));
					__currentIndex += 4;
					// Elements are appended one by one, so elements decoded before a failure stay
					// in the list.
					__sequenceList.Add(__t);
				}
			}
			else
			{
				__retval = false;
			}
			return __retval;
		}
	
		/// <summary>
		/// Unpacking helper for sequences that take care to allocate for each element...
		/// </summary>
		private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __sequenceList)
		{
			bool __retval = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | ((uint)__wireBytes[__currentIndex+3]);
				__currentIndex += 4;
				for (int __i=0; __i<__length; __i++)
				{
					// A fresh band object is made on every pass, so the appended elements never
					// share an instance.
					Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __t = new Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs();
					// Reaching the block end early ends the sequence as a success, with fewer
					// bands than the count announced.
					if ( __currentIndex == __indexLimit ) {
						__retval = true;
						break;
					}
					// The band decodes itself and advances the shared index. Its failure fails the
					// whole sequence.
					if ( ! __t.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) ) {
						__retval = false;
						break;
					}
					__sequenceList.Add(__t);
				}
			}
			else
			{
				// Fewer than four bytes left for the count.
				__retval = false;
			}
			return __retval;
		}
	
		/// <summary>
		/// Unpacking helper for sequences that take care to allocate for each element...
		/// </summary>
		private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __sequenceList)
		{
			// Same decoding as the microphone EQ helper, applied to the playback EQ list.
			bool __retval = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __length = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | ((uint)__wireBytes[__currentIndex+3]);
				__currentIndex += 4;
				for (int __i=0; __i<__length; __i++)
				{
					Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __t = new Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs();
					if ( __currentIndex == __indexLimit ) {
						__retval = true;
						break;
					}
					if ( ! __t.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) ) {
						__retval = false;
						break;
					}
					__sequenceList.Add(__t);
				}
			}
			else
			{
				__retval = false;
			}
			return __retval;
		}
	
		/// <summary>
		/// Encoding helper for BasicSequences
		/// </summary>
		void __PackHelper1(List<uint> __member, byte[] __destination, ref int __index)
		{
			// Writes the element count as four big-endian bytes, then each uint in the same byte
			// order, matching __UnpackHelper1.
			int __len = __member.Count;
			__destination[__index++] = (byte)((__len >> 24));
			__destination[__index++] = (byte)((__len >> 16));
			__destination[__index++] = (byte)((__len >> 8));
			__destination[__index++] = (byte)((__len));
			foreach (uint __item in __member)
			{
				__destination[__index++] = (byte)((__item >> 24));
				__destination[__index++] = (byte)((__item >> 16));
				__destination[__index++] = (byte)((__item >> 8));
				__destination[__index++] = (byte)((__item));
			}
		}
	
		/// <summary>
		/// Encoding helper for Sequences
		/// </summary>
		void __PackHelper2(List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __member, byte[] __destination, ref int __index)
		{
			// Writes the count, then lets each band pack itself. Each band must add 52 bytes, or
			// __SizeHelper0 and the buffer size disagree.
			int __len = __member.Count;
			__destination[__index++] = (byte)((__len >> 24));
			__destination[__index++] = (byte)((__len >> 16));
			__destination[__index++] = (byte)((__len >> 8));
			__destination[__index++] = (byte)((__len));
			foreach (Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __item in __member)
			{
				__item.PackWireBytes(__destination, ref __index);
			}
		}
	
		/// <summary>
		/// Encoding helper for Sequences
		/// </summary>
		void __PackHelper3(List<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __member, byte[] __destination, ref int __index)
		{
			// Same layout as the microphone EQ packer, for the playback bands.
			int __len = __member.Count;
			__destination[__index++] = (byte)((__len >> 24));
			__destination[__index++] = (byte)((__len >> 16));
			__destination[__index++] = (byte)((__len >> 8));
			__destination[__index++] = (byte)((__len));
			foreach (Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs __item in __member)
			{
				__item.PackWireBytes(__destination, ref __index);
			}
		}
	
	
	
		/// <summary>
		/// compare helper
		/// </summary>
		bool __CompareHelper1(System.Collections.Generic.IEnumerable<uint> __item1, System.Collections.Generic.IEnumerable<uint> __item2)
		{
			// Steps both sequences together. Both enumerators are disposed by the using blocks on
			// every return path.
			var __ie1 = __item1.GetEnumerator();
			var __ie2 = __item2.GetEnumerator();
			using (__ie1)
			using (__ie2) {
				while (__ie1.MoveNext()) {
					// The second sequence ended first, so the sequences differ in length.
					if (!__ie2.MoveNext()) return false;
					if (__ie1.Current != __ie2.Current) return false;
				}
				// Equal only if the second sequence is also exhausted. For example, [1,2] against
				// [1,2,3] fails here.
				return (!__ie2.MoveNext());
			}
		}
	
		/// <summary>
		/// compare helper
		/// </summary>
		bool __CompareHelper2(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __item2)
		{
			// Same lockstep walk, comparing bands by their own ValueEquals.
			var __ie1 = __item1.GetEnumerator();
			var __ie2 = __item2.GetEnumerator();
			using (__ie1)
			using (__ie2) {
				while (__ie1.MoveNext()) {
					if (!__ie2.MoveNext()) return false;
					if (! __ie1.Current.ValueEquals(__ie2.Current)) return false;
					}
				return (!__ie2.MoveNext());
				}
			}
	
		/// <summary>
		/// compare helper
		/// </summary>
		bool __CompareHelper3(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.UberFilterInterface.PerBandAttrs> __item2)
		{
			// Same lockstep walk for the playback bands. A different order of otherwise equal
			// bands compares unequal.
			var __ie1 = __item1.GetEnumerator();
			var __ie2 = __item2.GetEnumerator();
			using (__ie1)
			using (__ie2) {
				while (__ie1.MoveNext()) {
					if (!__ie2.MoveNext()) return false;
					if (! __ie1.Current.ValueEquals(__ie2.Current)) return false;
					}
				return (!__ie2.MoveNext());
				}
			}
	
	}
}
