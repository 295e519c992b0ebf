/*
 * Holds the settings and state of one stream and converts it between a big-endian binary wire
 * record, a JSON object and a field-by-field equality test. WireByteSize computes the exact record
 * length. PackWireBytes writes every field in a fixed order behind a four-byte total-size header,
 * and UnpackWireBytes reads the same order back. The reader accepts a record that stops cleanly at
 * a field boundary and steps over bytes past the last known field. The three strings travel as a
 * length prefix that counts a trailing zero byte, the five lists as a four-byte count plus items,
 * and the nine flags as four bytes each. The list fields are created once, and the wire and JSON
 * readers append into them rather than replacing them.
 */
#pragma warning disable 109  // disable the "new" keyword on inherited methods
#pragma warning disable 162  // Disable "unreachable code" warnings

namespace Welvitec.CmdPipe.BOA2.AvbCardInterface
{
	using Welvitec.CmdPipe.BOA2.AVBTypes;

	/// <summary>
	/// Information about a defined/created stream
	/// </summary>
	public sealed class StreamInfoType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The type of the stream
		/// </summary>
		private StreamType type;

		/// <summary>
		/// Name of the stream
		/// </summary>
		private string name;

		/// <summary>
		/// The suffix of the multicast address
		/// </summary>
		private ushort suffix;

		/// <summary>
		/// This stream's MAC address on the primary interface
		/// </summary>
		private readonly System.Collections.Generic.List<byte> primaryMac;

		/// <summary>
		/// This stream's MAC on the secondary network
		/// </summary>
		private readonly System.Collections.Generic.List<byte> secondaryMac;

		/// <summary>
		/// The number of the AVB network controlling the stream streaming.
		/// </summary>
		private int networkIndex;

		/// <summary>
		/// The number of channels in the stream.
		/// </summary>
		private int channelCount;

		/// <summary>
		/// The data format of the stream
		/// </summary>
		private DataFormat format;

		/// <summary>
		/// Vector of channel numbers on the backend
		/// </summary>
		private readonly System.Collections.Generic.List<ushort> chnlVect;

		/// <summary>
		/// Whether the stream has been started/activated
		/// </summary>
		private bool active;

		/// <summary>
		/// The primary multicast hostname of the stream
		/// </summary>
		private string implicitStreamHostname;

		/// <summary>
		/// The redundant multicast (secondary) hostname of the stream
		/// </summary>
		private string redundantSecondaryHostname;

		/// <summary>
		/// True if the active source is unknown, otherwise false
		/// </summary>
		private bool activeSourceUnknown;

		/// <summary>
		/// True if the stream origin is an expander, otherwise false
		/// </summary>
		private bool expanderSource;

		/// <summary>
		/// True if the stream was really created, false when testing the network configuration
		/// </summary>
		private bool created;

		/// <summary>
		/// True if the streaming source is on the secondary network
		/// </summary>
		private bool activeSourceSecondary;

		/// <summary>
		/// This stream's MAC address on the primary interface determined at the moment the stream was initiated/activated.
		/// </summary>
		private readonly System.Collections.Generic.List<byte> createdToPrimaryMac;

		/// <summary>
		/// This stream's MAC address on the secondary network, determined at the moment the stream was initiated/activated.
		/// </summary>
		private readonly System.Collections.Generic.List<byte> createdToSecondaryMac;

		/// <summary>
		/// Handle of the backend stream index
		/// </summary>
		private ushort hardStreamHandle;

		/// <summary>
		/// Delay of audio traversing the stream (presentation time)
		/// </summary>
		private uint networkDelay;

		/// <summary>
		/// True if the stream follows IEEE 1722.1
		/// </summary>
		private bool p17221;

		/// <summary>
		/// True to raise a fault when the stream is inactive
		/// </summary>
		private bool faultOnInactive;

		/// <summary>
		/// True to utilize cable redundancy feature
		/// </summary>
		private bool useCableRedundancy;

		/// <summary>
		/// True if the stream state has just changed
		/// </summary>
		private bool streamStateJustChanged;

		/// <summary>
		/// Starts every field at a neutral value. Strings start empty rather than null and lists
		/// start empty, so a fresh instance can be sized and packed at once. A fresh instance packs
		/// to 99 bytes: 64 fixed bytes, 5 for each of the three empty strings (a four-byte prefix
		/// plus the terminator) and 4 for each of the five empty lists' count prefix.
		/// </summary>
		public StreamInfoType ()
		{
			type = StreamType.AUDIO_TALKER;
			// Encoding.UTF8.GetBytes throws on a null string, and WireByteSize and PackWireBytes
			// both call it on every string, so the strings must start non-null.
			name = string.Empty;
			suffix = 0;
			// The list fields are readonly, so these instances last as long as the object. The
			// properties hand them out directly, and UnpackWireBytes and FromJson add items to
			// them.
			primaryMac = new System.Collections.Generic.List<byte>();
			secondaryMac = new System.Collections.Generic.List<byte>();
			networkIndex = 0;
			channelCount = 0;
			// The wire reader keeps this default when a record ends before the format field.
			format = DataFormat.LINEAR_PCM;
			chnlVect = new System.Collections.Generic.List<ushort>();
			active = false;
			implicitStreamHostname = string.Empty;
			redundantSecondaryHostname = string.Empty;
			activeSourceUnknown = false;
			expanderSource = false;
			created = false;
			activeSourceSecondary = false;
			createdToPrimaryMac = new System.Collections.Generic.List<byte>();
			createdToSecondaryMac = new System.Collections.Generic.List<byte>();
			hardStreamHandle = 0;
			networkDelay = 0;
			p17221 = false;
			faultOnInactive = false;
			useCableRedundancy = false;
			streamStateJustChanged = false;
		}

		/// <summary>
		/// The type of the stream
		/// </summary>
		public StreamType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Name of the stream
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			// Accepts null, but a null name then makes WireByteSize and PackWireBytes throw,
			// because both pass it to Encoding.UTF8.GetBytes.
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// The suffix of the multicast address
		/// </summary>
		public ushort Suffix
		{
			get
			{
				return suffix;
			}
			set
			{
				suffix = value;
			}
		}

		/// <summary>
		/// This stream's MAC address on the primary interface
		/// </summary>
		public System.Collections.Generic.List<byte> PrimaryMac
		{
			// Returns the live list, not a copy. Adding or removing bytes here changes what the
			// next WireByteSize, PackWireBytes, ToJson or ValueEquals call sees.
			get
			{
				return primaryMac;
			}
		}

		/// <summary>
		/// This stream's MAC on the secondary network
		/// </summary>
		public System.Collections.Generic.List<byte> SecondaryMac
		{
			// Same live-list rule as PrimaryMac. On the wire this list follows PrimaryMac
			// directly.
			get
			{
				return secondaryMac;
			}
		}

		/// <summary>
		/// The number of the AVB network controlling the stream streaming.
		/// </summary>
		public int NetworkIndex
		{
			get
			{
				return networkIndex;
			}
			set
			{
				networkIndex = value;
			}
		}

		/// <summary>
		/// The number of channels in the stream.
		/// </summary>
		public int ChannelCount
		{
			get
			{
				return channelCount;
			}
			set
			{
				channelCount = value;
			}
		}

		/// <summary>
		/// The data format of the stream
		/// </summary>
		public DataFormat Format
		{
			get
			{
				return format;
			}
			set
			{
				format = value;
			}
		}

		/// <summary>
		/// Vector of channel numbers on the backend
		/// </summary>
		public System.Collections.Generic.List<ushort> ChnlVect
		{
			get
			{
				// Live list of 16-bit values. Each item costs two bytes on the wire, written high
				// byte first, so this list adds 4 + 2 × Count bytes to the record.
				return chnlVect;
			}
		}

		/// <summary>
		/// Whether the stream has been started/activated
		/// </summary>
		public bool Active
		{
			get
			{
				return active;
			}
			set
			{
				active = value;
			}
		}

		/// <summary>
		/// The primary multicast hostname of the stream
		/// </summary>
		public string ImplicitStreamHostname
		{
			get
			{
				return implicitStreamHostname;
			}
			// A null value here makes sizing and packing throw, as with Name.
			set
			{
				implicitStreamHostname = value;
			}
		}

		/// <summary>
		/// The redundant multicast (secondary) hostname of the stream
		/// </summary>
		public string RedundantSecondaryHostname
		{
			get
			{
				return redundantSecondaryHostname;
			}
			// A null value here makes sizing and packing throw, as with Name.
			set
			{
				redundantSecondaryHostname = value;
			}
		}

		/// <summary>
		/// True if the active source is unknown, otherwise false
		/// </summary>
		public bool ActiveSourceUnknown
		{
			get
			{
				return activeSourceUnknown;
			}
			set
			{
				activeSourceUnknown = value;
			}
		}

		/// <summary>
		/// True if the stream origin is an expander, otherwise false
		/// </summary>
		public bool ExpanderSource
		{
			get
			{
				return expanderSource;
			}
			set
			{
				expanderSource = value;
			}
		}

		/// <summary>
		/// True if the stream was really created, false when testing the network configuration
		/// </summary>
		public bool Created
		{
			get
			{
				return created;
			}
			set
			{
				created = value;
			}
		}

		/// <summary>
		/// True if the streaming source is on the secondary network
		/// </summary>
		public bool ActiveSourceSecondary
		{
			get
			{
				return activeSourceSecondary;
			}
			set
			{
				activeSourceSecondary = value;
			}
		}

		/// <summary>
		/// This stream's MAC address on the primary interface determined at the moment the stream was initiated/activated.
		/// </summary>
		public System.Collections.Generic.List<byte> CreatedToPrimaryMac
		{
			get
			{
				// Live list. On the wire it is packed after the four status flags that follow the
				// hostnames, not next to PrimaryMac, and the reader expects it there.
				return createdToPrimaryMac;
			}
		}

		/// <summary>
		/// This stream's MAC address on the secondary network, determined at the moment the stream was initiated/activated.
		/// </summary>
		public System.Collections.Generic.List<byte> CreatedToSecondaryMac
		{
			get
			{
				// Live list, packed and read directly after CreatedToPrimaryMac.
				return createdToSecondaryMac;
			}
		}

		/// <summary>
		/// Handle of the backend stream index
		/// </summary>
		public ushort HardStreamHandle
		{
			get
			{
				return hardStreamHandle;
			}
			set
			{
				hardStreamHandle = value;
			}
		}

		/// <summary>
		/// Delay of audio traversing the stream (presentation time)
		/// </summary>
		public uint NetworkDelay
		{
			get
			{
				return networkDelay;
			}
			set
			{
				networkDelay = value;
			}
		}

		/// <summary>
		/// True if the stream follows IEEE 1722.1
		/// </summary>
		public bool P17221
		{
			get
			{
				return p17221;
			}
			set
			{
				p17221 = value;
			}
		}

		/// <summary>
		/// True to raise a fault when the stream is inactive
		/// </summary>
		public bool FaultOnInactive
		{
			get
			{
				return faultOnInactive;
			}
			set
			{
				faultOnInactive = value;
			}
		}

		/// <summary>
		/// True to utilize cable redundancy feature
		/// </summary>
		public bool UseCableRedundancy
		{
			get
			{
				return useCableRedundancy;
			}
			set
			{
				useCableRedundancy = value;
			}
		}

		/// <summary>
		/// True if the stream state has just changed
		/// </summary>
		public bool StreamStateJustChanged
		{
			get
			{
				return streamStateJustChanged;
			}
			set
			{
				streamStateJustChanged = value;
			}
		}

		/// <summary>
		/// Exact length of the packed record, including its own four-byte size header. Both
		/// PackWireBytes entry points pass this value on, so it becomes the header value and the
		/// number of bytes written.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// The 64 covers every fixed-width field: the header, fourteen four-byte values
				// (five numbers and nine flags) and two two-byte values. Each string adds its
				// UTF-8 byte count plus 1 for the terminator plus 4 for the prefix. Each byte list
				// adds 4 + Count, and the channel list adds 4 + 2 × Count. Example: name "Mic",
				// two 6-byte MACs and 8 channels, with everything else empty, gives 64 + 8 + 10 +
				// 10 + 20 + 5 + 5 + 4 + 4 = 130.
				return 64 + (System.Text.Encoding.UTF8.GetBytes(name).Length + 1 + 4) + (4 + primaryMac.Count) + (4 + secondaryMac.Count) + (4 + chnlVect.Count * 2) + (System.Text.Encoding.UTF8.GetBytes(implicitStreamHostname).Length + 1 + 4) + (System.Text.Encoding.UTF8.GetBytes(redundantSecondaryHostname).Length + 1 + 4) + (4 + createdToPrimaryMac.Count) + (4 + createdToSecondaryMac.Count);
			}
		}

		/// <summary>
		/// False because the strings and lists make the length vary with content. Readers must use
		/// the header value to find where a record ends.
		/// </summary>
		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Reports this class as the value type, matching the object that AsValue returns.
		/// </summary>
		public System.Type ValueType()
		{
			return typeof(StreamInfoType);
		}

		/// <summary>
		/// Returns this instance itself, so changes made through the result change this object.
		/// </summary>
		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Extracts wireevent bytes into this iowValue.
		/// </summary>
		/// <param name="__wireBytes"></param>
		/// <returns></returns>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			// Parses a record that starts at the front of the array and may use the whole array as
			// its limit. The advanced index is discarded, so bytes after the record are not
			// checked.
			int __initialIndex = 0;
			return UnpackWireBytes(__wireBytes, ref __initialIndex, __wireBytes.Length);
		}

		/// <summary>
		/// Extracts wireevent bytes into this iowValue.
		/// </summary>
		/// <param name="__wireBytes"></param>
		/// <param name="__index"></param>
		/// <param name="__indexLimit"></param>
		/// <returns></returns>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// Reads move only this local cursor. The caller's __index moves, by the declared size,
			// only when the whole parse succeeds.
			int __currentIndex = __index;
			int __structSize = 0;
			bool __success;
			// A record must at least hold its four-byte size header; otherwise the parse fails.
			if (__currentIndex + 4 <= __indexLimit)
			{
				// The header is a signed big-endian 32-bit total that counts itself. A value with
				// the top bit set comes out negative and is rejected by the next test.
				__structSize = (__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
				__currentIndex += 4;
				// The declared size must exceed the header alone and fit inside the caller's
				// limit. From here the limit shrinks to the record's end, so no field read can run
				// into whatever follows. The shortest record that succeeds is 8 bytes: the header
				// and type, ending exactly where the name prefix would start.
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					__indexLimit = __index + __structSize;
					// Each fixed field is read only when all of its bytes lie before the limit. If
					// they do not, the parse succeeds only when the record ended exactly at this
					// field's start, and later fields keep their previous values. Example: a
					// header of 15 ends right after suffix (4 + 4 + 4 + 1 + 2), so the parse
					// succeeds with the lists untouched. A header of 14 leaves one stray byte and
					// fails.
					if (__currentIndex + 4 <= __indexLimit)
					{
						// The raw big-endian integer is cast to StreamType, so any 32-bit value is
						// accepted. DataFormat is read the same way further on.
						type = ((StreamType)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
						__currentIndex += 4;
						if (__currentIndex + 4 <= __indexLimit) // prefixed string read
						{
							// A string is a four-byte big-endian length followed by that many
							// bytes, and the length counts the trailing zero byte that
							// PackWireBytes writes. Reading the length as uint and widening to
							// long in the next test keeps a huge length from wrapping the sum.
							uint __stringLength = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
							__currentIndex += 4;
							if (__currentIndex + (long)__stringLength <= __indexLimit)
							{
								// A length of 0 or 1 holds no text and yields an empty string.
								// Otherwise the last byte is dropped as the terminator. Example:
								// length 4 with bytes 4D 69 63 00 gives "Mic".
								if(__stringLength > 1)
								{
									name = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLength - 1);
								}
								else
								{
									name = string.Empty;
								}
								// The cursor skips the full declared length, terminator included,
								// whichever branch ran above.
								__currentIndex += (int)__stringLength;
								if (__currentIndex + 2 <= __indexLimit)
								{
									suffix = ((ushort)(__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1]));
									__currentIndex += 2;
									// A record that stops right before a list succeeds. Once any
									// byte remains, the list helper must find a complete count and
									// all of its items, or the whole parse fails.
									if (__currentIndex == __indexLimit)
									{
										__success = true;
									}
									else if (__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, primaryMac)) // sequence read
									{
										if (__currentIndex == __indexLimit)
										{
											__success = true;
										}
										else if (__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, secondaryMac)) // sequence read
										{
											if (__currentIndex + 4 <= __indexLimit)
											{
												// Signed big-endian read; the four bytes map
												// straight onto the int's bits.
												networkIndex = (__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
												__currentIndex += 4;
												if (__currentIndex + 4 <= __indexLimit)
												{
													channelCount = (__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
													__currentIndex += 4;
													if (__currentIndex + 4 <= __indexLimit)
													{
														// The raw integer is cast to DataFormat with the
														// same big-endian order as the type field.
														format = ((DataFormat)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
														__currentIndex += 4;
														if (__currentIndex == __indexLimit)
														{
															__success = true;
														}
														else if (__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, chnlVect)) // sequence read
														{
															if (__currentIndex + 4 <= __indexLimit)
															{
																// Any non-zero byte among the four makes the flag
																// true. PackWireBytes writes 1 or 0 only in the last
																// byte, but the reader does not depend on that.
																active = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																__currentIndex += 4;
																if (__currentIndex + 4 <= __indexLimit) // prefixed string read
																{
																	// Same length-prefixed layout and terminator
																	// handling as the name.
																	uint __stringLength2 = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
																	__currentIndex += 4;
																	if (__currentIndex + (long)__stringLength2 <= __indexLimit)
																	{
																		if(__stringLength2 > 1)
																		{
																			implicitStreamHostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLength2 - 1);
																		}
																		else
																		{
																			implicitStreamHostname = string.Empty;
																		}
																		__currentIndex += (int)__stringLength2;
																		if (__currentIndex + 4 <= __indexLimit) // prefixed string read
																		{
																			// Same length-prefixed layout as the name. A length
																			// that runs past the record's end fails the whole
																			// parse.
																			uint __stringLength3 = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
																			__currentIndex += 4;
																			if (__currentIndex + (long)__stringLength3 <= __indexLimit)
																			{
																				if(__stringLength3 > 1)
																				{
																					redundantSecondaryHostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLength3 - 1);
																				}
																				else
																				{
																					redundantSecondaryHostname = string.Empty;
																				}
																				__currentIndex += (int)__stringLength3;
																				if (__currentIndex + 4 <= __indexLimit)
																				{
																					// The four status flags sit back to back, each four
																					// bytes with the same non-zero test.
																					activeSourceUnknown = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																					__currentIndex += 4;
																					if (__currentIndex + 4 <= __indexLimit)
																					{
																						expanderSource = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																						__currentIndex += 4;
																						if (__currentIndex + 4 <= __indexLimit)
																						{
																							created = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																							__currentIndex += 4;
																							if (__currentIndex + 4 <= __indexLimit)
																							{
																								activeSourceSecondary = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																								__currentIndex += 4;
																								// The two created-to lists follow the same end rule
																								// as the earlier lists. A record may stop before
																								// either one.
																								if (__currentIndex == __indexLimit)
																								{
																									__success = true;
																								}
																								else if (__UnpackHelper4(__wireBytes, ref __currentIndex, __indexLimit, createdToPrimaryMac)) // sequence read
																								{
																									if (__currentIndex == __indexLimit)
																									{
																										__success = true;
																									}
																									else if (__UnpackHelper5(__wireBytes, ref __currentIndex, __indexLimit, createdToSecondaryMac)) // sequence read
																									{
																										if (__currentIndex + 2 <= __indexLimit)
																										{
																											// Two bytes, high byte first, matching the suffix
																											// layout.
																											hardStreamHandle = ((ushort)(__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1]));
																											__currentIndex += 2;
																											if (__currentIndex + 4 <= __indexLimit)
																											{
																												// Unsigned big-endian read, so values above
																												// int.MaxValue arrive intact.
																												networkDelay = ((uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
																												__currentIndex += 4;
																												if (__currentIndex + 4 <= __indexLimit)
																												{
																													p17221 = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																													__currentIndex += 4;
																													if (__currentIndex + 4 <= __indexLimit)
																													{
																														faultOnInactive = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																														__currentIndex += 4;
																														if (__currentIndex + 4 <= __indexLimit)
																														{
																															useCableRedundancy = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																															__currentIndex += 4;
																															if (__currentIndex + 4 <= __indexLimit)
																															{
																																streamStateJustChanged = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
																																__currentIndex += 4;
																																// After the last known field the parse succeeds even
																																// if bytes remain before the limit. Because __index
																																// then advances by the declared size, those extra
																																// bytes are stepped over unread.
																																__success = true;
																															}
																															else
																															{
																																// Each of these fallbacks repeats the boundary rule:
																																// success only if the record ended exactly before
																																// the field that did not fit.
																																__success = (__currentIndex == __indexLimit);
																															}
																														}
																														else
																														{
																															__success = (__currentIndex == __indexLimit);
																														}
																													}
																													else
																													{
																														__success = (__currentIndex == __indexLimit);
																													}
																												}
																												else
																												{
																													__success = (__currentIndex == __indexLimit);
																												}
																											}
																											else
																											{
																												__success = (__currentIndex == __indexLimit);
																											}
																										}
																										else
																										{
																											__success = (__currentIndex == __indexLimit);
																										}
																									}
																									else
																									{
																										// A list helper that fails, for a short count or
																										// short items, fails the whole parse.
																										__success = false;
																									}
																								}
																								else
																								{
																									__success = false;
																								}
																							}
																							else
																							{
																								__success = (__currentIndex == __indexLimit);
																							}
																						}
																						else
																						{
																							__success = (__currentIndex == __indexLimit);
																						}
																					}
																					else
																					{
																						__success = (__currentIndex == __indexLimit);
																					}
																				}
																				else
																				{
																					__success = (__currentIndex == __indexLimit);
																				}
																			}
																			else
																			{
																				__success = false;
																			}
																		}
																		else
																		{
																			__success = (__currentIndex == __indexLimit);
																		}
																	}
																	else
																	{
																		__success = false;
																	}
																}
																else
																{
																	__success = (__currentIndex == __indexLimit);
																}
															}
															else
															{
																__success = (__currentIndex == __indexLimit);
															}
														}
														else
														{
															__success = false;
														}
													}
													else
													{
														__success = (__currentIndex == __indexLimit);
													}
												}
												else
												{
													__success = (__currentIndex == __indexLimit);
												}
											}
											else
											{
												__success = (__currentIndex == __indexLimit);
											}
										}
										else
										{
											__success = false;
										}
									}
									else
									{
										__success = false;
									}
								}
								else
								{
									__success = (__currentIndex == __indexLimit);
								}
							}
							else
							{
								// A name whose declared length runs past the record's end fails
								// the parse.
								__success = false;
							}
						}
						else
						{
							__success = (__currentIndex == __indexLimit);
						}
					}
					else
					{
						__success = (__currentIndex == __indexLimit);
					}
				}
				else
				{
					// Reached when the declared size is 4 or less, negative, or runs past the
					// caller's limit.
					__success = false;
				}
			}
			else
			{
				__success = false;
			}
			
			// On failure __index stays where it was. Fields read before the failing point keep the
			// values just written, and their list items stay appended.
			if (__success)
			{
				// Moves by the header's size rather than to the cursor, so the next record is
				// found even when this one carried trailing bytes.
				__index = __index + __structSize;
			}
			return __success;
		}

		/// <summary>
		/// Constructs wireevent bytes from this iowObject.
		/// </summary>
		/// <returns></returns>
		public byte[] PackWireBytes()
		{
			// Sizes the buffer first so that the header written by the private overload matches
			// the array length exactly.
			int __structSize = WireByteSize;
			byte[] __destination = new byte[__structSize];
			int __initialIndex = 0;
			PackWireBytes(__destination, ref __initialIndex, __structSize);
			return __destination;
		}

		/// <summary>
		/// Writes this object as wire bytes to the provided __destination byte array.
		/// </summary>
		/// <param name="__destination">Destination output buffer.</param>
		/// <param name="__index">Starting index of the output buffer.</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// Writes at __index and leaves it just past the record. The buffer must have at least
			// WireByteSize bytes free from __index, or the array writes throw
			// IndexOutOfRangeException.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// packs a single object instance into the destination buffer
		/// </summary>
		/// <param name="__destination">Destination output buffer.</param>
		/// <param name="__index">Starting index of the output buffer.</param>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// The size header comes first, big-endian. Each (byte) cast keeps only the low eight
			// bits of the shifted value.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// Because the (byte) cast keeps only the low eight bits, >>> on the enum's int gives
			// the same bytes that >> would.
			__destination[__index++] = (byte)(((int)type) >>> 24);
			__destination[__index++] = (byte)(((int)type) >>> 16);
			__destination[__index++] = (byte)(((int)type) >>> 8);
			__destination[__index++] = (byte)(((int)type));
			// A string is written as its UTF-8 byte count plus one, then the bytes, then a zero
			// byte that the count includes. Example: "Mic" becomes 00 00 00 04 4D 69 63 00, eight
			// bytes in all, matching the 3 + 1 + 4 in WireByteSize.
			byte[] __stringBytes = System.Text.Encoding.UTF8.GetBytes(name);
			int __stringLength = __stringBytes.Length + 1;
			__destination[__index++] = (byte)(__stringLength >> 24);
			__destination[__index++] = (byte)(__stringLength >> 16);
			__destination[__index++] = (byte)(__stringLength >> 8);
			__destination[__index++] = (byte)(__stringLength);
			__stringBytes.CopyTo(__destination, __index);
			__index += __stringBytes.Length;
			__destination[__index++] = 0;
			// Two-byte fields go high byte first, matching the reader.
			__destination[__index++] = (byte)(suffix >> 8);
			__destination[__index++] = (byte)(suffix);
			// Each list is written as a four-byte item count followed by its items. The reader
			// expects the lists exactly here, between suffix and networkIndex.
			__PackHelper1(primaryMac, __destination, ref __index);
			__PackHelper2(secondaryMac, __destination, ref __index);
			__destination[__index++] = (byte)(networkIndex >> 24);
			__destination[__index++] = (byte)(networkIndex >> 16);
			__destination[__index++] = (byte)(networkIndex >> 8);
			__destination[__index++] = (byte)(networkIndex);
			__destination[__index++] = (byte)(channelCount >> 24);
			__destination[__index++] = (byte)(channelCount >> 16);
			__destination[__index++] = (byte)(channelCount >> 8);
			__destination[__index++] = (byte)(channelCount);
			__destination[__index++] = (byte)(((int)format) >>> 24);
			__destination[__index++] = (byte)(((int)format) >>> 16);
			__destination[__index++] = (byte)(((int)format) >>> 8);
			__destination[__index++] = (byte)(((int)format));
			// The channel list sits between format and the active flag, where the reader's third
			// list helper looks for it.
			__PackHelper3(chnlVect, __destination, ref __index);
			// A flag takes four bytes: three zero bytes and then 1 or 0.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(active != false ? 1 : 0);
			// The hostnames use the same count-plus-terminator layout as the name.
			byte[] __stringBytes2 = System.Text.Encoding.UTF8.GetBytes(implicitStreamHostname);
			int __stringLength2 = __stringBytes2.Length + 1;
			__destination[__index++] = (byte)(__stringLength2 >> 24);
			__destination[__index++] = (byte)(__stringLength2 >> 16);
			__destination[__index++] = (byte)(__stringLength2 >> 8);
			__destination[__index++] = (byte)(__stringLength2);
			__stringBytes2.CopyTo(__destination, __index);
			__index += __stringBytes2.Length;
			__destination[__index++] = 0;
			byte[] __stringBytes3 = System.Text.Encoding.UTF8.GetBytes(redundantSecondaryHostname);
			int __stringLength3 = __stringBytes3.Length + 1;
			__destination[__index++] = (byte)(__stringLength3 >> 24);
			__destination[__index++] = (byte)(__stringLength3 >> 16);
			__destination[__index++] = (byte)(__stringLength3 >> 8);
			__destination[__index++] = (byte)(__stringLength3);
			__stringBytes3.CopyTo(__destination, __index);
			__index += __stringBytes3.Length;
			__destination[__index++] = 0;
			// The four status flags are written back to back in the order the reader expects.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(activeSourceUnknown != false ? 1 : 0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(expanderSource != false ? 1 : 0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(created != false ? 1 : 0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(activeSourceSecondary != false ? 1 : 0);
			// These two lists come after activeSourceSecondary on the wire, which is where
			// UnpackWireBytes reads them.
			__PackHelper4(createdToPrimaryMac, __destination, ref __index);
			__PackHelper5(createdToSecondaryMac, __destination, ref __index);
			// Two bytes, high byte first, then networkDelay as four big-endian bytes.
			__destination[__index++] = (byte)(hardStreamHandle >> 8);
			__destination[__index++] = (byte)(hardStreamHandle);
			__destination[__index++] = (byte)(networkDelay >> 24);
			__destination[__index++] = (byte)(networkDelay >> 16);
			__destination[__index++] = (byte)(networkDelay >> 8);
			__destination[__index++] = (byte)(networkDelay);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(p17221 != false ? 1 : 0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(faultOnInactive != false ? 1 : 0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(useCableRedundancy != false ? 1 : 0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			// This is the last field written. The index now sits WireByteSize bytes past where it
			// started, the same total that the size header announced.
			__destination[__index++] = (byte)(streamStateJustChanged != false ? 1 : 0);
		}

		/// <summary>
		/// Builds a JSON object with one key per field, each named like its field. Enums are stored
		/// by member name through ToString, and each list becomes an array of numbers in list
		/// order.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			return new System.Text.Json.Nodes.JsonObject()
			{
				{"type", type.ToString()},
				{"name", name},
				{"suffix", suffix},
				{"primaryMac", __ToJsonHelper1(primaryMac)},
				{"secondaryMac", __ToJsonHelper2(secondaryMac)},
				{"networkIndex", networkIndex},
				{"channelCount", channelCount},
				{"format", format.ToString()},
				{"chnlVect", __ToJsonHelper3(chnlVect)},
				{"active", active},
				{"implicitStreamHostname", implicitStreamHostname},
				{"redundantSecondaryHostname", redundantSecondaryHostname},
				{"activeSourceUnknown", activeSourceUnknown},
				{"expanderSource", expanderSource},
				{"created", created},
				{"activeSourceSecondary", activeSourceSecondary},
				{"createdToPrimaryMac", __ToJsonHelper4(createdToPrimaryMac)},
				{"createdToSecondaryMac", __ToJsonHelper5(createdToSecondaryMac)},
				{"hardStreamHandle", hardStreamHandle},
				{"networkDelay", networkDelay},
				{"p17221", p17221},
				{"faultOnInactive", faultOnInactive},
				{"useCableRedundancy", useCableRedundancy},
				{"streamStateJustChanged", streamStateJustChanged}
			};
		}

		/// <summary>
		/// Reads every key that ToJson writes. Scalars are overwritten, but the five lists are
		/// appended to, so loading into a fresh instance reproduces the original lists. A missing
		/// "type" or "format" key, or a missing list key, makes the call throw, because the node is
		/// used without a null check.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			// Enum.Parse takes the member name that ToJson wrote. It also accepts a numeric
			// string, and it throws ArgumentException for a name that is not a member.
			type = (StreamType)System.Enum.Parse(typeof(StreamType), jvalue["type"].ToString());
			name = (string)jvalue["name"];
			suffix = (ushort)jvalue["suffix"];
			// Appends the array's items to the existing primaryMac list.
			__FromJsonHelper1(jvalue["primaryMac"], primaryMac);
			__FromJsonHelper2(jvalue["secondaryMac"], secondaryMac);
			networkIndex = (int)jvalue["networkIndex"];
			channelCount = (int)jvalue["channelCount"];
			format = (DataFormat)System.Enum.Parse(typeof(DataFormat), jvalue["format"].ToString());
			// Appends the array's items to the existing channel list, each converted to ushort.
			__FromJsonHelper3(jvalue["chnlVect"], chnlVect);
			active = (bool)jvalue["active"];
			implicitStreamHostname = (string)jvalue["implicitStreamHostname"];
			redundantSecondaryHostname = (string)jvalue["redundantSecondaryHostname"];
			activeSourceUnknown = (bool)jvalue["activeSourceUnknown"];
			expanderSource = (bool)jvalue["expanderSource"];
			created = (bool)jvalue["created"];
			activeSourceSecondary = (bool)jvalue["activeSourceSecondary"];
			// Appends to the existing created-to lists, in the same way as the other byte lists.
			__FromJsonHelper4(jvalue["createdToPrimaryMac"], createdToPrimaryMac);
			__FromJsonHelper5(jvalue["createdToSecondaryMac"], createdToSecondaryMac);
			hardStreamHandle = (ushort)jvalue["hardStreamHandle"];
			networkDelay = (uint)jvalue["networkDelay"];
			p17221 = (bool)jvalue["p17221"];
			faultOnInactive = (bool)jvalue["faultOnInactive"];
			useCableRedundancy = (bool)jvalue["useCableRedundancy"];
			streamStateJustChanged = (bool)jvalue["streamStateJustChanged"];
		}

		/// <summary>
		/// Copies each byte into a new JsonArray in list order. An empty list gives an empty array,
		/// which FromJson reads back as no items.
		/// </summary>
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<byte> __member)
		{
			System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (var __element in __member)
			{
				__jarray.Add(__element);
			}
			return __jarray;
		}

		/// <summary>
		/// Same conversion as the first helper, for the secondary MAC list.
		/// </summary>
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(System.Collections.Generic.List<byte> __member)
		{
			System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (var __element in __member)
			{
				__jarray.Add(__element);
			}
			return __jarray;
		}

		/// <summary>
		/// Same conversion for the ushort channel list; each value becomes a JSON number.
		/// </summary>
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper3(System.Collections.Generic.List<ushort> __member)
		{
			System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (var __element in __member)
			{
				__jarray.Add(__element);
			}
			return __jarray;
		}

		/// <summary>
		/// Same conversion for the created-to primary MAC list.
		/// </summary>
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper4(System.Collections.Generic.List<byte> __member)
		{
			System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (var __element in __member)
			{
				__jarray.Add(__element);
			}
			return __jarray;
		}

		/// <summary>
		/// Same conversion for the created-to secondary MAC list.
		/// </summary>
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper5(System.Collections.Generic.List<byte> __member)
		{
			System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
			foreach (var __element in __member)
			{
				__jarray.Add(__element);
			}
			return __jarray;
		}

		/// <summary>
		/// Walks the JSON array and appends each item, converted to byte, to the target list. Items
		/// already in the list stay in front.
		/// </summary>
		private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l)
		{
			foreach (var jsonElem in (System.Text.Json.Nodes.JsonArray)jvalue)
			{
				byte __element = (byte)jsonElem;
				__l.Add(__element);
			}
		}

		/// <summary>
		/// Same as the first reader helper, for the secondary MAC list.
		/// </summary>
		private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l)
		{
			foreach (var jsonElem in (System.Text.Json.Nodes.JsonArray)jvalue)
			{
				byte __element = (byte)jsonElem;
				__l.Add(__element);
			}
		}

		/// <summary>
		/// Same as the first reader helper, but each item is converted to ushort.
		/// </summary>
		private void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<ushort> __l)
		{
			foreach (var jsonElem in (System.Text.Json.Nodes.JsonArray)jvalue)
			{
				ushort __element = (ushort)jsonElem;
				__l.Add(__element);
			}
		}

		/// <summary>
		/// Same as the first reader helper, for the created-to primary MAC list.
		/// </summary>
		private void __FromJsonHelper4(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l)
		{
			foreach (var jsonElem in (System.Text.Json.Nodes.JsonArray)jvalue)
			{
				byte __element = (byte)jsonElem;
				__l.Add(__element);
			}
		}

		/// <summary>
		/// Same as the first reader helper, for the created-to secondary MAC list.
		/// </summary>
		private void __FromJsonHelper5(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l)
		{
			foreach (var jsonElem in (System.Text.Json.Nodes.JsonArray)jvalue)
			{
				byte __element = (byte)jsonElem;
				__l.Add(__element);
			}
		}

		/// <summary>
		/// Compares every field in wire-layout order and returns false at the first difference.
		/// Lists must match in length and in every item.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// A null argument compares as unequal rather than throwing.
			if (__otherObj == null)
			{
				return false;
			}
			// A non-null argument of another class makes this cast throw InvalidCastException
			// rather than return false.
			StreamInfoType __sinfo2 = (StreamInfoType)__otherObj;
			if (type != __sinfo2.type)
			{
				return false;
			}
			// String != compares values ordinally and case-sensitively, and two null strings count
			// as equal.
			if (name != __sinfo2.name)
			{
				return false;
			}
			if (suffix != __sinfo2.suffix)
			{
				return false;
			}
			if (!__CompareHelper1(primaryMac, __sinfo2.primaryMac))
			{
				return false;
			}
			if (!__CompareHelper2(secondaryMac, __sinfo2.secondaryMac))
			{
				return false;
			}
			if (networkIndex != __sinfo2.networkIndex)
			{
				return false;
			}
			if (channelCount != __sinfo2.channelCount)
			{
				return false;
			}
			if (format != __sinfo2.format)
			{
				return false;
			}
			if (!__CompareHelper3(chnlVect, __sinfo2.chnlVect))
			{
				return false;
			}
			if (active != __sinfo2.active)
			{
				return false;
			}
			if (implicitStreamHostname != __sinfo2.implicitStreamHostname)
			{
				return false;
			}
			if (redundantSecondaryHostname != __sinfo2.redundantSecondaryHostname)
			{
				return false;
			}
			if (activeSourceUnknown != __sinfo2.activeSourceUnknown)
			{
				return false;
			}
			if (expanderSource != __sinfo2.expanderSource)
			{
				return false;
			}
			if (created != __sinfo2.created)
			{
				return false;
			}
			if (activeSourceSecondary != __sinfo2.activeSourceSecondary)
			{
				return false;
			}
			if (!__CompareHelper4(createdToPrimaryMac, __sinfo2.createdToPrimaryMac))
			{
				return false;
			}
			if (!__CompareHelper5(createdToSecondaryMac, __sinfo2.createdToSecondaryMac))
			{
				return false;
			}
			if (hardStreamHandle != __sinfo2.hardStreamHandle)
			{
				return false;
			}
			if (networkDelay != __sinfo2.networkDelay)
			{
				return false;
			}
			if (p17221 != __sinfo2.p17221)
			{
				return false;
			}
			if (faultOnInactive != __sinfo2.faultOnInactive)
			{
				return false;
			}
			if (useCableRedundancy != __sinfo2.useCableRedundancy)
			{
				return false;
			}
			if (streamStateJustChanged != __sinfo2.streamStateJustChanged)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads one byte list: a four-byte big-endian item count, then one byte per item, appended
		/// to __sequenceList. It returns false if the count does not fit before the limit or the
		/// bytes run out first. __currentIndex is then left after whatever was consumed.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
		{
			bool __success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
				__currentIndex += 4;
				// The loop is bounded by the bytes left as well as by the count, so a huge count
				// cannot read past the record. Example: a count of 6 with only 4 bytes left adds 4
				// items and returns false.
				for (int __temp_uniq_counter = 0; __temp_uniq_counter < __sequenceSize; ++__temp_uniq_counter)
				{
					if (__currentIndex >= __indexLimit)
					{
						__success = false;
						break;
					}
					byte __nextSequenceItem = __wireBytes[__currentIndex++];
					__sequenceList.Add(__nextSequenceItem);
				}
				return __success;
			}
			return false;
		}

		/// <summary>
		/// Same reading rule as the first list helper, used for the secondary MAC list.
		/// </summary>
		private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
		{
			bool __success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
				__currentIndex += 4;
				for (int __temp_uniq_counter = 0; __temp_uniq_counter < __sequenceSize; ++__temp_uniq_counter)
				{
					if (__currentIndex >= __indexLimit)
					{
						__success = false;
						break;
					}
					byte __nextSequenceItem = __wireBytes[__currentIndex++];
					__sequenceList.Add(__nextSequenceItem);
				}
				return __success;
			}
			return false;
		}

		/// <summary>
		/// Same as the first list helper, except that each item is two bytes, high byte first.
		/// </summary>
		private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<ushort> __sequenceList)
		{
			bool __success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
				__currentIndex += 4;
				for (int __temp_uniq_counter = 0; __temp_uniq_counter < __sequenceSize; ++__temp_uniq_counter)
				{
					// An item needs two bytes, so a single leftover byte fails the read.
					if (__currentIndex + 2 > __indexLimit)
					{
						__success = false;
						break;
					}
					ushort __nextSequenceItem = ((ushort)(__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1]));
					__currentIndex += 2;
					__sequenceList.Add(__nextSequenceItem);
				}
				return __success;
			}
			return false;
		}

		/// <summary>
		/// Same reading rule as the first list helper, used for the created-to primary MAC list.
		/// </summary>
		private bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
		{
			bool __success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
				__currentIndex += 4;
				for (int __temp_uniq_counter = 0; __temp_uniq_counter < __sequenceSize; ++__temp_uniq_counter)
				{
					if (__currentIndex >= __indexLimit)
					{
						__success = false;
						break;
					}
					byte __nextSequenceItem = __wireBytes[__currentIndex++];
					__sequenceList.Add(__nextSequenceItem);
				}
				return __success;
			}
			return false;
		}

		/// <summary>
		/// Same reading rule as the first list helper, used for the created-to secondary MAC list.
		/// </summary>
		private bool __UnpackHelper5(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
		{
			bool __success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
				__currentIndex += 4;
				for (int __temp_uniq_counter = 0; __temp_uniq_counter < __sequenceSize; ++__temp_uniq_counter)
				{
					if (__currentIndex >= __indexLimit)
					{
						__success = false;
						break;
					}
					byte __nextSequenceItem = __wireBytes[__currentIndex++];
					__sequenceList.Add(__nextSequenceItem);
				}
				return __success;
			}
			return false;
		}

		/// <summary>
		/// Writes the list count as four big-endian bytes, then each byte. That uses 4 + Count
		/// bytes, the same amount WireByteSize reserves for this list.
		/// </summary>
		private void __PackHelper1(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
		{
			int __sequenceLength = __member.Count;
			__destination[__index++] = ((byte)(__sequenceLength >> 24));
			__destination[__index++] = ((byte)(__sequenceLength >> 16));
			__destination[__index++] = ((byte)(__sequenceLength >> 8));
			__destination[__index++] = ((byte)(__sequenceLength));
			foreach (var __nextElement in __member)
			{
				__destination[__index++] = __nextElement;
			}
		}

		/// <summary>
		/// Same layout as the first pack helper, for the secondary MAC list.
		/// </summary>
		private void __PackHelper2(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
		{
			int __sequenceLength = __member.Count;
			__destination[__index++] = ((byte)(__sequenceLength >> 24));
			__destination[__index++] = ((byte)(__sequenceLength >> 16));
			__destination[__index++] = ((byte)(__sequenceLength >> 8));
			__destination[__index++] = ((byte)(__sequenceLength));
			foreach (var __nextElement in __member)
			{
				__destination[__index++] = __nextElement;
			}
		}

		/// <summary>
		/// Each ushort item takes two bytes, high byte first, so the list uses 4 + 2 × Count bytes.
		/// Example: items 1 and 258 give 00 00 00 02 00 01 01 02.
		/// </summary>
		private void __PackHelper3(System.Collections.Generic.List<ushort> __member, byte[] __destination, ref int __index)
		{
			int __sequenceLength = __member.Count;
			__destination[__index++] = ((byte)(__sequenceLength >> 24));
			__destination[__index++] = ((byte)(__sequenceLength >> 16));
			__destination[__index++] = ((byte)(__sequenceLength >> 8));
			__destination[__index++] = ((byte)(__sequenceLength));
			foreach (var __nextElement in __member)
			{
				__destination[__index++] = ((byte)(__nextElement >> 8));
				__destination[__index++] = ((byte)(__nextElement));
			}
		}

		/// <summary>
		/// Same layout as the first pack helper, for the created-to primary MAC list.
		/// </summary>
		private void __PackHelper4(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
		{
			int __sequenceLength = __member.Count;
			__destination[__index++] = ((byte)(__sequenceLength >> 24));
			__destination[__index++] = ((byte)(__sequenceLength >> 16));
			__destination[__index++] = ((byte)(__sequenceLength >> 8));
			__destination[__index++] = ((byte)(__sequenceLength));
			foreach (var __nextElement in __member)
			{
				__destination[__index++] = __nextElement;
			}
		}

		/// <summary>
		/// Same layout as the first pack helper, for the created-to secondary MAC list.
		/// </summary>
		private void __PackHelper5(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
		{
			int __sequenceLength = __member.Count;
			__destination[__index++] = ((byte)(__sequenceLength >> 24));
			__destination[__index++] = ((byte)(__sequenceLength >> 16));
			__destination[__index++] = ((byte)(__sequenceLength >> 8));
			__destination[__index++] = ((byte)(__sequenceLength));
			foreach (var __nextElement in __member)
			{
				__destination[__index++] = __nextElement;
			}
		}

		/// <summary>
		/// Walks both sequences together. It returns false at the first unequal pair, or when one
		/// sequence runs out before the other. Example: [1,2] against [1,2,3] matches both pairs,
		/// but the second still has an item, so the result is false. Two empty lists are equal.
		/// </summary>
		private bool __CompareHelper1(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2)
		{
			using (var __item1Enumerator = __item1.GetEnumerator())
			{
				using (var __item2Enumerator = __item2.GetEnumerator())
				{
					while (__item1Enumerator.MoveNext())
					{
						if (!__item2Enumerator.MoveNext())
						{
							return false;
						}
						if (__item1Enumerator.Current != __item2Enumerator.Current)
						{
							return false;
						}
					}
					// Catches a second sequence that is longer than the first.
					if (__item2Enumerator.MoveNext())
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same item-by-item comparison as the first compare helper, for the secondary MAC lists.
		/// </summary>
		private bool __CompareHelper2(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2)
		{
			using (var __item1Enumerator = __item1.GetEnumerator())
			{
				using (var __item2Enumerator = __item2.GetEnumerator())
				{
					while (__item1Enumerator.MoveNext())
					{
						if (!__item2Enumerator.MoveNext())
						{
							return false;
						}
						if (__item1Enumerator.Current != __item2Enumerator.Current)
						{
							return false;
						}
					}
					if (__item2Enumerator.MoveNext())
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same comparison as the first compare helper, over ushort channel values.
		/// </summary>
		private bool __CompareHelper3(System.Collections.Generic.IEnumerable<ushort> __item1, System.Collections.Generic.IEnumerable<ushort> __item2)
		{
			using (var __item1Enumerator = __item1.GetEnumerator())
			{
				using (var __item2Enumerator = __item2.GetEnumerator())
				{
					while (__item1Enumerator.MoveNext())
					{
						if (!__item2Enumerator.MoveNext())
						{
							return false;
						}
						if (__item1Enumerator.Current != __item2Enumerator.Current)
						{
							return false;
						}
					}
					if (__item2Enumerator.MoveNext())
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same item-by-item comparison, for the created-to primary MAC lists.
		/// </summary>
		private bool __CompareHelper4(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2)
		{
			using (var __item1Enumerator = __item1.GetEnumerator())
			{
				using (var __item2Enumerator = __item2.GetEnumerator())
				{
					while (__item1Enumerator.MoveNext())
					{
						if (!__item2Enumerator.MoveNext())
						{
							return false;
						}
						if (__item1Enumerator.Current != __item2Enumerator.Current)
						{
							return false;
						}
					}
					if (__item2Enumerator.MoveNext())
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same item-by-item comparison, for the created-to secondary MAC lists.
		/// </summary>
		private bool __CompareHelper5(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2)
		{
			using (var __item1Enumerator = __item1.GetEnumerator())
			{
				using (var __item2Enumerator = __item2.GetEnumerator())
				{
					while (__item1Enumerator.MoveNext())
					{
						if (!__item2Enumerator.MoveNext())
						{
							return false;
						}
						if (__item1Enumerator.Current != __item2Enumerator.Current)
						{
							return false;
						}
					}
					if (__item2Enumerator.MoveNext())
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
