/*
 * Holds five fields describing a certificate and converts them to and from a big-endian wire
 * format and a JSON object. WireByteSize gives the exact byte count that PackWireBytes writes, and
 * UnpackWireBytes reads the same layout back. The layout is a 4-byte total size, then fileName, a
 * 4-byte inUse word, subjectDN, issuerDN and notAfter. Each string is written as a 4-byte length,
 * its UTF-8 bytes and a zero terminator. ValueEquals compares the decoded fields one by one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPCertInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// Construct a new VoIPCertInfo with default data values
		public VoIPCertInfo()
		{
			// Strings start empty rather than null so that a fresh instance can be sized and
			// packed, because Encoding.UTF8.GetBytes throws on a null string.
			fileName = String.Empty;
			inUse = false;
			subjectDN = String.Empty;
			issuerDN = String.Empty;
			notAfter = String.Empty;
		}
		private string fileName;

		private bool inUse;

		private string subjectDN;

		private string issuerDN;

		private string notAfter;

		///Get or set the FileName field
		public string FileName
		{
			get { return fileName; }
			set { fileName = value;  }
		}

		///Get or set the InUse field
		public bool InUse
		{
			get { return inUse; }
			set { inUse = value;  }
		}

		///Get or set the SubjectDN field
		public string SubjectDN
		{
			get { return subjectDN; }
			set { subjectDN = value;  }
		}

		///Get or set the IssuerDN field
		public string IssuerDN
		{
			get { return issuerDN; }
			set { issuerDN = value;  }
		}

		///Get or set the NotAfter field
		public string NotAfter
		{
			get { return notAfter; }
			set { notAfter = value;  }
		}

		///Get the size of this item when it is packed into wire-format
		public int WireByteSize
		{
			get
			{
			    // The 8 covers the 4-byte size header and the 4-byte inUse word, and each string
			    // adds 5 bytes (4 for its length, 1 for its terminator) on top of its UTF-8 bytes;
			    // for example, fileName "a.pem" with the other strings empty gives 8 + 10 + 5 + 5
			    // + 5 = 33.
			    return 8 + (Encoding.UTF8.GetBytes(fileName).Length + 5) + (Encoding.UTF8.GetBytes(subjectDN).Length + 5) + (Encoding.UTF8.GetBytes(issuerDN).Length + 5) + (Encoding.UTF8.GetBytes(notAfter).Length + 5);
			}
		}

		///Returns true if the size of a packed VoIPCertInfo wire-format buffer is known at compile time
		public bool SizeIsConstant
		{
			// The size depends on the encoded lengths of the four strings, so it cannot be fixed.
			get { return false; }
		}

		///Get the class instance's value-type type
		public Type ValueType()
		{
			return typeof(VoIPCertInfo);
		}

		///Return the class as a copyable, deeply immutable reference
		public object AsValue()
		{
			// Returns this same instance, not a copy, so later setter calls are visible through
			// the returned reference.
			return this;
		}

		///Unpack a wire-format byte-block
		public bool UnpackWireBytes(Byte[] __wireBytes)
		{
			int __index = 0;
			// Treats the whole array as one struct that starts at offset 0.
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		///Unpack a wire-format byte-block, starting at an arbitrary point within a block, and extending to a specified limit
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __runningIndex = __index;
			int __structSize = 0;

			if (__runningIndex + 4 <= __indexLimit)
			{
				// The big-endian size word counts the whole struct, including these 4 header
				// bytes, matching the WireByteSize value that packing writes.
				__structSize = (__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]);
				__runningIndex += 4;

				// The declared size must be larger than the header and must fit inside the
				// caller's limit; narrowing the limit to it keeps field reads from running into
				// data that follows this struct.
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					__indexLimit = __index + __structSize;

					if (__runningIndex + 4 <= __indexLimit)
					{
						// The length counts the trailing zero byte, so a value of 1 (or 0) decodes
						// to an empty string.
						uint __strLength = ((uint)(__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
						__runningIndex += 4;

						// Adding a long keeps the bounds check from overflowing when a corrupt
						// length is near uint.MaxValue.
						if (__runningIndex + (long)__strLength <= __indexLimit)
						{
							if (__strLength > 1)
							{
								// Decodes length minus one bytes so that the terminator is
								// dropped; a length of 6 yields the 5 bytes of "a.pem".
								fileName = Encoding.UTF8.GetString(__wireBytes, __runningIndex, (((int)__strLength) - 1));
							}
							else
							{
								fileName = String.Empty;
							}

							// Skips the string bytes and the terminator together.
							__runningIndex += (int)__strLength;

							if (__runningIndex + 4 <= __indexLimit)
							{
								// Any nonzero byte reads as true, and packing writes the word as
								// 0, 0, 0, 1 for true.
								inUse = ((__wireBytes[__runningIndex]!=0) || (__wireBytes[__runningIndex+1]!=0) || (__wireBytes[__runningIndex+2]!=0) || (__wireBytes[__runningIndex+3]!=0));
								__runningIndex += 4;

								if (__runningIndex + 4 <= __indexLimit)
								{
									uint __strLength0 = ((uint)(__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
									__runningIndex += 4;

									if (__runningIndex + (long)__strLength0 <= __indexLimit)
									{
										if (__strLength0 > 1)
										{
											subjectDN = Encoding.UTF8.GetString(__wireBytes, __runningIndex, (((int)__strLength0) - 1));
										}
										else
										{
											subjectDN = String.Empty;
										}

										__runningIndex += (int)__strLength0;

										if (__runningIndex + 4 <= __indexLimit)
										{
											uint __strLength1 = ((uint)(__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
											__runningIndex += 4;

											if (__runningIndex + (long)__strLength1 <= __indexLimit)
											{
												if (__strLength1 > 1)
												{
													issuerDN = Encoding.UTF8.GetString(__wireBytes, __runningIndex, (((int)__strLength1) - 1));
												}
												else
												{
													issuerDN = String.Empty;
												}

												__runningIndex += (int)__strLength1;

												if (__runningIndex + 4 <= __indexLimit)
												{
													uint __strLength2 = ((uint)(__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
													__runningIndex += 4;

													if (__runningIndex + (long)__strLength2 <= __indexLimit)
													{
														if (__strLength2 > 1)
														{
															notAfter = Encoding.UTF8.GetString(__wireBytes, __runningIndex, (((int)__strLength2) - 1));
														}
														else
														{
															notAfter = String.Empty;
														}

														__runningIndex += (int)__strLength2;
													}
													else
													{
														return false;
													}
												}
												else if (__runningIndex != __indexLimit)
												{
													return false;
												}
											}
											else
											{
												return false;
											}
										}
										else if (__runningIndex != __indexLimit)
										{
											return false;
										}
									}
									else
									{
										return false;
									}
								}
								else if (__runningIndex != __indexLimit)
								{
									return false;
								}
							}
							else if (__runningIndex != __indexLimit)
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else if (__runningIndex != __indexLimit)
					{
						// If a struct ends exactly on a field boundary it is accepted, and the
						// fields after that point keep their current values; a partial trailing
						// field makes the method return false.
						return false;
					}
				}
				else
				{
					// On any false return __index is left unchanged, but fields decoded before the
					// failure keep their new values.
					return false;
				}
			}
			else
			{
				return false;
			}

			// Advances by the declared size rather than by the bytes consumed, so extra bytes
			// inside the declared size are skipped.
			__index = __index + __structSize;
			return true;
		}

		///Pack data into its wire-format representation
		public Byte[] PackWireBytes()
		{
			// The buffer is exactly WireByteSize long, and that same value is written as the size
			// header, so the header always matches the array length.
			int __wireByteSize = WireByteSize;
			byte[] __dest = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__dest, ref __index, __wireByteSize);
			return __dest;
		}

		///Pack into a pre-allocated byte buffer
		public void PackWireBytes(Byte[] __destination, ref int __index)
		{
			// The destination must have WireByteSize bytes free from __index onward; writing past
			// the end of the array throws IndexOutOfRangeException partway through packing.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		///Pack into a pre-allocated byte buffer
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			// Writes the total size as a big-endian 32-bit value so that UnpackWireBytes can bound
			// the struct before reading any field.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			byte[] __fileName = Encoding.UTF8.GetBytes(fileName);
			// The prefix includes the terminator that is written after the copied bytes.
			int __fileNameLength = __fileName.Length + 1;
			__destination[__index++] = (byte)(__fileNameLength >> 24);
			__destination[__index++] = (byte)(__fileNameLength >> 16);
			__destination[__index++] = (byte)(__fileNameLength >> 8);
			__destination[__index++] = (byte)__fileNameLength;
			__fileName.CopyTo(__destination, __index);
			__index += __fileName.Length;
			__destination[__index++] = 0x00;

			// inUse takes a full 4-byte word, with the flag in the last byte.
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = ((byte)(inUse?1:0));


			byte[] __subjectDN = Encoding.UTF8.GetBytes(subjectDN);
			int __subjectDNLength = __subjectDN.Length + 1;
			__destination[__index++] = (byte)(__subjectDNLength >> 24);
			__destination[__index++] = (byte)(__subjectDNLength >> 16);
			__destination[__index++] = (byte)(__subjectDNLength >> 8);
			__destination[__index++] = (byte)__subjectDNLength;
			__subjectDN.CopyTo(__destination, __index);
			__index += __subjectDN.Length;
			__destination[__index++] = 0x00;


			byte[] __issuerDN = Encoding.UTF8.GetBytes(issuerDN);
			int __issuerDNLength = __issuerDN.Length + 1;
			__destination[__index++] = (byte)(__issuerDNLength >> 24);
			__destination[__index++] = (byte)(__issuerDNLength >> 16);
			__destination[__index++] = (byte)(__issuerDNLength >> 8);
			__destination[__index++] = (byte)__issuerDNLength;
			__issuerDN.CopyTo(__destination, __index);
			__index += __issuerDN.Length;
			__destination[__index++] = 0x00;


			byte[] __notAfter = Encoding.UTF8.GetBytes(notAfter);
			int __notAfterLength = __notAfter.Length + 1;
			__destination[__index++] = (byte)(__notAfterLength >> 24);
			__destination[__index++] = (byte)(__notAfterLength >> 16);
			__destination[__index++] = (byte)(__notAfterLength >> 8);
			__destination[__index++] = (byte)__notAfterLength;
			__notAfter.CopyTo(__destination, __index);
			__index += __notAfter.Length;
			__destination[__index++] = 0x00;

		}
		/// Serialize a class-instance as a JSON object tree
		public JsonNode ToJson()
		{
			// JSON keys use the field names, and inUse is stored as a JSON boolean rather than as
			// the 4-byte wire form.
			return new JsonObject {
				{ "fileName", fileName },
				{ "inUse", inUse },
				{ "subjectDN", subjectDN },
				{ "issuerDN", issuerDN },
				{ "notAfter", notAfter }
			};
		}

		/// Unserialize a class-instance from a JSON object tree
		public void FromJson(JsonNode jvalue)
		{
			// Each key is read with an explicit JsonNode cast, so a missing inUse key or a value
			// of the wrong type makes this throw, and fields assigned before that point keep their
			// new values.
			fileName = (string)jvalue["fileName"];
			inUse = (bool)jvalue["inUse"];
			subjectDN = (string)jvalue["subjectDN"];
			issuerDN = (string)jvalue["issuerDN"];
			notAfter = (string)jvalue["notAfter"];
		}

		/// Get a value indicating whether another object is equal to this one
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;

			// The direct cast means an argument of another class throws InvalidCastException
			// instead of returning false.
			VoIPCertInfo __otherInstanceOfMine = (VoIPCertInfo)__otherObj;

			// String fields are compared by value with the string equality operator, which is
			// case-sensitive.
			if (this.fileName != __otherInstanceOfMine.fileName)
				return false;

			if (this.inUse != __otherInstanceOfMine.inUse)
				return false;

			if (this.subjectDN != __otherInstanceOfMine.subjectDN)
				return false;

			if (this.issuerDN != __otherInstanceOfMine.issuerDN)
				return false;

			if (this.notAfter != __otherInstanceOfMine.notAfter)
				return false;

			return true;
		}
	}
}
