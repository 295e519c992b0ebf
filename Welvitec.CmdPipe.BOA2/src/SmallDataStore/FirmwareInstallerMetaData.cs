using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text;
using Welvitec.Common.BuiltIns;
using Welvitec.Common.CommandPipe;

namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
    /// <summary>
    /// Wire form is a 4-byte big-endian total size, then the comment string, then six 32-bit
    /// big-endian fields in declaration order: schema version, install type, major, minor, dot and
    /// build revisions. Pack and unpack must keep this same order.
    /// </summary>
    public sealed class FirmwareInstallerMetaData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		public FirmwareInstallerMetaData() : base() 
		{
			comment = String.Empty;
			schemaVersion = (uint)0;
			installWhat = InstallerType.INVALID_INSTALLERTYPE;
			thisReleaseMajorRev = (uint)0;
			thisReleaseMinorRev = (uint)0;
			thisReleaseDotRev = (uint)0;
			thisReleaseBuildRev = (uint)0;
		}

#region "Property Accessors"

        public string Comment 
        {
            get { return comment; }
            set { this.comment = value; }
		}

        public uint SchemaVersion 
        {
            get { return schemaVersion; }
            set { this.schemaVersion = value; }
		}

        public InstallerType InstallWhat 
        {
            get { return installWhat; }
            set { this.installWhat = value; }
		}

        public UInt32 ThisReleaseMajorRev 
        {
            get { return thisReleaseMajorRev; }
            set { this.thisReleaseMajorRev = value; }
		}

        public UInt32 ThisReleaseMinorRev 
        {
            get { return thisReleaseMinorRev; }
            set { this.thisReleaseMinorRev = value; }
		}

        public UInt32 ThisReleaseDotRev 
        {
            get { return thisReleaseDotRev; }
            set { this.thisReleaseDotRev = value; }
		}

        public UInt32 ThisReleaseBuildRev 
        {
            get { return thisReleaseBuildRev; }
            set { this.thisReleaseBuildRev = value; }
		}

#endregion

#region "IBAWireStructMarshalingClass interface implementation"

        public int WireByteSize
        {
            get
            {
                // The 28 fixed bytes are the size prefix plus the six 32-bit fields (7 x 4). The
                // comment adds its UTF-8 bytes plus 5: a 4-byte length and a trailing zero byte.
                // For example, a comment of "abc" gives 28 + 3 + 5 = 36.
                int itemSize = 28;	// Designated size of this CTSS structure.
				itemSize += Encoding.UTF8.GetBytes (comment).Length + (3 + 2);	// The StringObject item Wire form: { UINT32 <<length of the byte array + 1>>, UTF8 encoded bytes of text, 0x00 byte terminator }
                return itemSize;
            }
        }

        public bool SizeIsConstant
        {
			get { return false; }	// This struct has a variable size, no. (Think of all the Strings in it.)
        }

        public Type ValueType()
        {
            return typeof(FirmwareInstallerMetaData);
        }

        public object AsValue()
        {
            return (object)(this);
        }

        public bool UnpackWireBytes (byte[] __wireBytes)
        {
            int index = 0;
			return UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
			int structSize = 0;

			// Needs at least the 4-byte size prefix. A shorter buffer fails without changing the
			// index.
			bool haveValidData = (localIndex + 4 <= __indexLimit);
			if (haveValidData)
			{
				// Get the entire struct's byte size. It is the first property in the incoming byte array.
				structSize = (__wireBytes [localIndex] << 24) | (__wireBytes [localIndex + 1] << 16) | (__wireBytes [localIndex + 2] << 8) | (__wireBytes [localIndex + 3]);
				localIndex += 4;
				// A size of 4 or less would hold no content. A size that runs past the limit means
				// the buffer is truncated.
				if (structSize <= 4 || (__index + structSize) > __indexLimit)
				{
					haveValidData = false;
				}
				else
				{
					// From here on, reads stop at the end of this struct even if the buffer goes
					// further.
					__indexLimit = __index + structSize; // Restrict the data unpacking limit to this item size. Notice this {__index} is the index value when this method began, that sets this adjusted limit.
			// Read the 'comment' String.
			if (localIndex + 4 > __indexLimit)
			{
				// Running out of bytes exactly at a field boundary counts as valid. Any fields not
				// yet reached keep their earlier values, so an older, shorter struct still
				// unpacks.
				haveValidData = (localIndex == __indexLimit);
			}
			else
			{	// There are at least 4 or more bytes in the buffer. UInt32 size...
				UInt32 stringLengthx = (UInt32)__wireBytes [localIndex] << 24 | (UInt32)__wireBytes [localIndex + 1] << 16 | (UInt32)__wireBytes [localIndex + 2] << 8 | (UInt32)__wireBytes [localIndex + 3];
				localIndex += 4;
				// The length prefix counts the text bytes plus the trailing zero byte. It is
				// checked against the limit before any bytes are read.
				if (localIndex + (long)stringLengthx > __indexLimit)
				{
					haveValidData = false;
				}
				else
				{      // The rest are the bytes of this StringObjectClassx instance.
					// A length of 0 or 1 means there is no text, only the terminator at most.
					if (stringLengthx > 1)
					{
						comment = Encoding.UTF8.GetString (__wireBytes, localIndex, (int)(stringLengthx - 1)); // Subtract 1 from the 'stringLengthx'  since the UTF8 wire encoding format of the CTSS StringObjectClassx class had this count one larger than the actual 'Length' of the String.
					}
					else
					{
						comment = String.Empty;
					}
					// Skips the text and its terminator together, since the length includes both.
					localIndex += (int)stringLengthx;
			if (localIndex + 4 > __indexLimit)
			{
				haveValidData = (localIndex == __indexLimit);
			}
			else
			{
				schemaVersion = (UInt32)__wireBytes[localIndex] << 24 | (UInt32)__wireBytes[localIndex + 1] << 16 | (UInt32)__wireBytes[localIndex + 2] << 8 | (UInt32)__wireBytes[localIndex + 3];
				localIndex += 4;
				if (localIndex + 4 > __indexLimit)
				{
					haveValidData = (localIndex == __indexLimit);
				}
				else
				{
					installWhat = (InstallerType)(__wireBytes[localIndex] << 24 | __wireBytes[localIndex + 1] << 16 | __wireBytes[localIndex + 2] << 8 | __wireBytes[localIndex + 3]);
					localIndex += 4;
					if (localIndex + 4 > __indexLimit)
					{
						haveValidData = (localIndex == __indexLimit);
					}
					else
					{
						thisReleaseMajorRev = (UInt32)__wireBytes[localIndex] << 24 | (UInt32)__wireBytes[localIndex + 1] << 16 | (UInt32)__wireBytes[localIndex + 2] << 8 | (UInt32)__wireBytes[localIndex + 3];
						localIndex += 4;
						if (localIndex + 4 > __indexLimit)
						{
							haveValidData = (localIndex == __indexLimit);
						}
						else
						{
							thisReleaseMinorRev = (UInt32)__wireBytes[localIndex] << 24 | (UInt32)__wireBytes[localIndex + 1] << 16 | (UInt32)__wireBytes[localIndex + 2] << 8 | (UInt32)__wireBytes[localIndex + 3];
							localIndex += 4;
							if (localIndex + 4 > __indexLimit)
							{
								haveValidData = (localIndex == __indexLimit);
							}
							else
							{
								thisReleaseDotRev = (UInt32)__wireBytes[localIndex] << 24 | (UInt32)__wireBytes[localIndex + 1] << 16 | (UInt32)__wireBytes[localIndex + 2] << 8 | (UInt32)__wireBytes[localIndex + 3];
								localIndex += 4;
								if (localIndex + 4 > __indexLimit)
								{
									haveValidData = (localIndex == __indexLimit);
								}
								else
								{
									thisReleaseBuildRev = (UInt32)__wireBytes[localIndex] << 24 | (UInt32)__wireBytes[localIndex + 1] << 16 | (UInt32)__wireBytes[localIndex + 2] << 8 | (UInt32)__wireBytes[localIndex + 3];
									localIndex += 4;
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
			// On success the caller's index moves by the declared struct size rather than by the
			// bytes actually read. This skips any trailing fields this reader does not know about.
			if (haveValidData)
			{
				__index = __index + structSize;
			}
            return (haveValidData);
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the buffer is filled with no slack.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireBytesSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__wireBytesSize];
            int __wireBytesIndex = 0;
            PackWireBytes(__wireBytes, ref __wireBytesIndex, __wireBytesSize);
            return __wireBytes;
        }

        /// <summary>
        /// The caller must provide room for WireByteSize bytes starting at the index. The index is
        /// left just past the packed struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
			// This method does NOT handle a __destination of null. Caller beware.

			// Store size of this struct instance's content. 
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >>  8);
			__destination[__index++] = (byte)  __structSize;

			// Pack in the wire bytes form of this StringObjectClassx member instance.
            byte[] comment_Bytes = Encoding.UTF8.GetBytes (comment);
            // The length written is one more than the UTF-8 byte count, to cover the zero byte
            // added after the text. Unpacking relies on this count.
            int comment_BytesSize = comment_Bytes.Length + 1;
			__destination[__index++] = (byte) (comment_BytesSize >> 24);
			__destination[__index++] = (byte) (comment_BytesSize >> 16);
			__destination[__index++] = (byte) (comment_BytesSize >>  8);
			__destination[__index++] = (byte)  comment_BytesSize;
			comment_Bytes.CopyTo (__destination, __index);
			__index += comment_Bytes.Length;
			__destination[__index++] = 0x00;	// Append the trailing, terminating NUL (null) byte. For printability.	// Pack in the wire bytes form of this UInt32Class member instance.
			__destination[__index++] = (byte) (schemaVersion >> 24);
			__destination[__index++] = (byte) (schemaVersion >> 16);
			__destination[__index++] = (byte) (schemaVersion >>  8);
			__destination[__index++] = (byte)  schemaVersion;
			// Pack in the wire bytes form of this <<ENUMSize32>> member instance.
			__destination[__index++] = (byte) (((UInt32)installWhat) >> 24);
			__destination[__index++] = (byte) (((UInt32)installWhat) >> 16);
			__destination[__index++] = (byte) (((UInt32)installWhat) >>  8);
			__destination[__index++] = (byte) ((UInt32)installWhat);
			// Pack in the wire bytes form of this UInt32Class member instance.
			__destination[__index++] = (byte) (thisReleaseMajorRev >> 24);
			__destination[__index++] = (byte) (thisReleaseMajorRev >> 16);
			__destination[__index++] = (byte) (thisReleaseMajorRev >>  8);
			__destination[__index++] = (byte)  thisReleaseMajorRev;
			// Pack in the wire bytes form of this UInt32Class member instance.
			__destination[__index++] = (byte) (thisReleaseMinorRev >> 24);
			__destination[__index++] = (byte) (thisReleaseMinorRev >> 16);
			__destination[__index++] = (byte) (thisReleaseMinorRev >>  8);
			__destination[__index++] = (byte)  thisReleaseMinorRev;
			// Pack in the wire bytes form of this UInt32Class member instance.
			__destination[__index++] = (byte) (thisReleaseDotRev >> 24);
			__destination[__index++] = (byte) (thisReleaseDotRev >> 16);
			__destination[__index++] = (byte) (thisReleaseDotRev >>  8);
			__destination[__index++] = (byte)  thisReleaseDotRev;
			// Pack in the wire bytes form of this UInt32Class member instance.
			__destination[__index++] = (byte) (thisReleaseBuildRev >> 24);
			__destination[__index++] = (byte) (thisReleaseBuildRev >> 16);
			__destination[__index++] = (byte) (thisReleaseBuildRev >>  8);
			__destination[__index++] = (byte)  thisReleaseBuildRev;
        }

#endregion

#region "IBAJsonClass interface implementation"

        public JsonNode ToJson ()
        {
            JsonNode jvalue = new JsonObject()
            {
                { "comment", comment },
				{ "schemaVersion", schemaVersion },
				{ "installWhat", installWhat.ToString () },
				{ "thisReleaseMajorRev", thisReleaseMajorRev },
				{ "thisReleaseMinorRev", thisReleaseMinorRev },
				{ "thisReleaseDotRev", thisReleaseDotRev },
				{ "thisReleaseBuildRev", thisReleaseBuildRev }
			};

            return jvalue;
        }

        /// <summary>
        /// Every key must be present. The casts throw on a missing or mistyped number, and
        /// Enum.Parse throws on an unknown install type name.
        /// </summary>
        public void FromJson (JsonNode jvalue)
        {
            comment = (string) jvalue ["comment"];
			schemaVersion = (uint) jvalue ["schemaVersion"];
			installWhat = (InstallerType) Enum.Parse(typeof(InstallerType), jvalue ["installWhat"].ToString ());
			thisReleaseMajorRev = (uint) jvalue ["thisReleaseMajorRev"];
			thisReleaseMinorRev = (uint) jvalue ["thisReleaseMinorRev"];
			thisReleaseDotRev = (uint) jvalue ["thisReleaseDotRev"];
			thisReleaseBuildRev = (uint) jvalue ["thisReleaseBuildRev"];
        }
#endregion
        /// <summary>
        /// Returns false for null. The argument is cast directly, so passing any other struct type
        /// throws instead of returning false. Comment text is compared with ordinal string
        /// equality.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            bool rBool = true;

            if(__otherObj == null) 
            {
                rBool = false;
            }
            else {
                FirmwareInstallerMetaData otherObj = (FirmwareInstallerMetaData)((object)__otherObj);
                
                // Equality test for 'comment'
                rBool = comment == otherObj.comment;
                if (rBool == false) return rBool;

                // Equality test for 'schemaVersion'
                rBool = schemaVersion == otherObj.schemaVersion;
                if (rBool == false) return rBool;

                // Equality test for 'installWhat'
                rBool = installWhat == otherObj.installWhat;
                if (rBool == false) return rBool;

                // Equality test for 'thisReleaseMajorRev'
                rBool = thisReleaseMajorRev == otherObj.thisReleaseMajorRev;
                if (rBool == false) return rBool;

                // Equality test for 'thisReleaseMinorRev'
                rBool = thisReleaseMinorRev == otherObj.thisReleaseMinorRev;
                if (rBool == false) return rBool;

                // Equality test for 'thisReleaseDotRev'
                rBool = thisReleaseDotRev == otherObj.thisReleaseDotRev;
                if (rBool == false) return rBool;

                // Equality test for 'thisReleaseBuildRev'
                rBool = thisReleaseBuildRev == otherObj.thisReleaseBuildRev;
                if (rBool == false) return rBool;
            }

            return rBool;
        }

        private string comment;
        private uint schemaVersion;
        private InstallerType installWhat;
        private UInt32 thisReleaseMajorRev;
        private UInt32 thisReleaseMinorRev;
        private UInt32 thisReleaseDotRev;
        private UInt32 thisReleaseBuildRev;
    }
}
