/*
 * Carries eight strings between object form, a variable-length big-endian wire record and a JSON
 * object. The wire record is a 4-byte size that counts itself, followed by each string in
 * declaration order. Each string is written as a 4-byte length, its UTF-8 bytes and one zero byte,
 * and the length includes that zero byte. WireByteSize works out the record length, which
 * PackWireBytes allocates and writes as the prefix. UnpackWireBytes walks the same layout back
 * through one nested check per string. ToJson and FromJson map each field to a key spelled the
 * same way as the field.
 */
using Welvitec.CmdPipe.BOA2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.VolteraDAmpInterface;
namespace Welvitec.CmdPipe.BOA2.VolteraDHostBoard
{
	/// <summary>
	/// Used to receive the IP, MAC, NetMask, GateWay, HostName, PrimaryDNS, SecondaryDNS and Key.
	/// </summary>
	public sealed class DiscoInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		#pragma warning disable CS0169, CS0414, IDE0060, IDE1006

		private string iP;

		private string mAC;

		private string netMask;

		private string gateWay;

		private string hostName;

		private string primaryDNS;

		private string secondaryDNS;

		private string key;


		/// <summary>
		/// Initializes the structure.
		/// </summary>
		public DiscoInfo()
		{
			// Every field starts empty rather than null. WireByteSize and PackWireBytes pass each
			// field to UTF8.GetBytes, which throws ArgumentNullException for null, so a field set
			// to null through a setter makes sizing and packing throw.
			this.iP = string.Empty;
			this.mAC = string.Empty;
			this.netMask = string.Empty;
			this.gateWay = string.Empty;
			this.hostName = string.Empty;
			this.primaryDNS = string.Empty;
			this.secondaryDNS = string.Empty;
			this.key = string.Empty;
		}

		public string IP
		{
			get
			{
				return this.iP;
			}
			set
			{
				this.iP = value;
			}
		}

		public string MAC
		{
			get
			{
				return this.mAC;
			}
			set
			{
				this.mAC = value;
			}
		}

		public string NetMask
		{
			get
			{
				return this.netMask;
			}
			set
			{
				this.netMask = value;
			}
		}

		public string GateWay
		{
			get
			{
				return this.gateWay;
			}
			set
			{
				this.gateWay = value;
			}
		}

		public string HostName
		{
			get
			{
				return this.hostName;
			}
			set
			{
				this.hostName = value;
			}
		}

		public string PrimaryDNS
		{
			get
			{
				return this.primaryDNS;
			}
			set
			{
				this.primaryDNS = value;
			}
		}

		public string SecondaryDNS
		{
			get
			{
				return this.secondaryDNS;
			}
			set
			{
				this.secondaryDNS = value;
			}
		}

		public string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}


		/// <summary>
		/// Gets the number of bytes required to marshal this instance into its wire representation.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// Each string costs its UTF-8 byte count plus 5: 4 bytes for its length and 1 for
				// its zero terminator. The 4-byte size prefix comes on top. Example: with all
				// fields empty the size is 4 + 8 × 5 = 44, and a host name of "amp" adds 3 to give
				// 47. The count is in UTF-8 bytes, not characters, so a character that encodes to
				// two bytes adds 2.
				return (4 + (System.Text.Encoding.UTF8.GetBytes(this.iP).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.mAC).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.netMask).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.gateWay).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.hostName).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.primaryDNS).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.secondaryDNS).Length + 5) +  (System.Text.Encoding.UTF8.GetBytes(this.key).Length + 5));
			}
		}

		/// <summary>
		/// Gets whether this instance's WireByteSize is constant.
		/// </summary>
		public bool SizeIsConstant
		{
			get
			{
				// The size depends on the string contents, so WireByteSize has to be read again
				// after any field changes before a buffer is sized from it.
				return false;
			}
		}

		/// <summary>
		/// Gets the the type of this value.
		/// </summary>
		public Type ValueType()
		{
			return typeof(DiscoInfo);
		}

		/// <summary>
		/// Gets this instance as a value type object.
		/// </summary>
		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Unmarshals the structure from its wire representation.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			// Treats the whole array as one record starting at offset 0 and throws away the
			// advanced index, so the caller gets only the success flag.
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,
        int __indexLimit)
    {
        // Reads through a local cursor so that __index moves only on success. After a failure the
        // caller's offset stays where it was, but strings decoded before the failure remain in
        // their fields.
        int idx = __index;
        int __structSize = 0;
        bool __status = (idx + 4) <= __indexLimit;

        if (__status)
        {
            /* structure size */
            __structSize = (__wireBytes[idx++] << 24) |
                (__wireBytes[idx++] << 16) |
                (__wireBytes[idx++] << 8) |
                (__wireBytes[idx++]);

            // A size of 4 or less has no room for a string, and a size beyond the limit would run
            // past the caller's range. Either case fails before any field is touched.
            if (__structSize <= 4 || __index + __structSize >
                __indexLimit)
            {
                __status = false;
            }
            else
            {
                // Every later bound check uses this record's end rather than the end of the
                // buffer, so a string length cannot reach into whatever follows the record.
                __indexLimit = __index + __structSize;
            }
        }

        if (__status)
        {
            // If fewer than 4 bytes are left, the read succeeds only when the cursor is exactly at
            // the record's end. A record may therefore stop after any complete string, and the
            // fields after it keep their earlier values. Example: a size of 12 that holds one
            // 8-byte entry (length 4, "abc", zero) sets iP and leaves the other seven fields
            // alone.
            if ((idx + 4) > __indexLimit)
            {
                __status = (idx == __indexLimit);
            }
            else
            {
            /* the length of the string */
           uint __stringLength = (uint) __wireBytes[idx++] << 24 |
                (uint) __wireBytes[idx++] << 16 |
                (uint) __wireBytes[idx++] << 8 |
                __wireBytes[idx++];



            // Adding an int to a uint makes C# work in long, so a huge length such as 0xFFFFFFFF
            // cannot wrap around and slip past this check.
            if ((idx + __stringLength) > __indexLimit)
            {
                __status = false;
            }
            else
            {

                // The length includes the trailing zero byte, which is dropped without being
                // checked, so a length of 0 or 1 gives an empty string. Example: 00 00 00 04
                // followed by 'a' 'm' 'p' 00 gives a length of 4 and decodes 3 bytes as "amp".
                if (__stringLength > 1)
                {
                    this.iP = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                    (int)__stringLength - 1);
                }
                else
                {
                    this.iP = string.Empty;
                }
                    // Skips the whole counted length, terminator included, to land on the next
                    // string's length field.
                    idx += (int)__stringLength;


                    // Same rule as for the first string: a record that ends exactly here is
                    // complete. In that case mAC through key keep their values.
                    if ((idx + 4) > __indexLimit)
                    {
                        __status = (idx == __indexLimit);
                    }
                    else
                    {
                        /* the length of the string */
                        uint __stringLength2 = (uint)__wireBytes[idx++] << 24 |
                             (uint)__wireBytes[idx++] << 16 |
                             (uint)__wireBytes[idx++] << 8 |
                             __wireBytes[idx++];



                        if ((idx + __stringLength2) > __indexLimit)
                        {
                            // A failure here leaves iP already replaced, while mAC and the later
                            // fields keep their old values, and __index does not move.
                            __status = false;
                        }
                        else
                        {

                            if (__stringLength2 > 1)
                            {
                                this.mAC = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                (int)__stringLength2 - 1);
                            }
                            else
                            {
                                this.mAC = string.Empty;
                            }
                            // The cursor now sits after the mAC entry. Each later string repeats
                            // this pattern one nesting level deeper, so a failure at any level
                            // stops every read after it.
                            idx += (int)__stringLength2;


                            if ((idx + 4) > __indexLimit)
                            {
                                __status = (idx == __indexLimit);
                            }
                            else
                            {
                                /* the length of the string */
                                uint __stringLength3 = (uint)__wireBytes[idx++] << 24 |
                                     (uint)__wireBytes[idx++] << 16 |
                                     (uint)__wireBytes[idx++] << 8 |
                                     __wireBytes[idx++];



                                // The check is against the record's end, so an oversized netMask
                                // length fails the whole unpack even when the buffer itself is
                                // longer.
                                if ((idx + __stringLength3) > __indexLimit)
                                {
                                    __status = false;
                                }
                                else
                                {

                                    if (__stringLength3 > 1)
                                    {
                                        this.netMask = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                        (int)__stringLength3 - 1);
                                    }
                                    else
                                    {
                                        this.netMask = string.Empty;
                                    }
                                    idx += (int)__stringLength3;



                                        // A record that ends after netMask is accepted and carries
                                        // three strings.
                                        if ((idx + 4) > __indexLimit)
                                        {
                                            __status = (idx == __indexLimit);
                                        }
                                        else
                                        {
                                            /* the length of the string */
                                            uint __stringLength4 = (uint)__wireBytes[idx++] << 24 |
                                                 (uint)__wireBytes[idx++] << 16 |
                                                 (uint)__wireBytes[idx++] << 8 |
                                                 __wireBytes[idx++];



                                            // The gateWay length gets the same long-width bound
                                            // check as the earlier strings.
                                            if ((idx + __stringLength4) > __indexLimit)
                                            {
                                                __status = false;
                                            }
                                            else
                                            {

                                                if (__stringLength4 > 1)
                                                {
                                                    this.gateWay = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                                    (int)__stringLength4 - 1);
                                                }
                                                else
                                                {
                                                    this.gateWay = string.Empty;
                                                }
                                                idx += (int)__stringLength4;


                                                // A record that ends here carries four strings, and
                                                // hostName, primaryDNS, secondaryDNS and key keep
                                                // their previous values.
                                                if ((idx + 4) > __indexLimit)
                                                {
                                                    __status = (idx == __indexLimit);
                                                }
                                                else
                                                {
                                                    /* the length of the string */
                                                    uint __stringLength5 = (uint)__wireBytes[idx++] << 24 |
                                                         (uint)__wireBytes[idx++] << 16 |
                                                         (uint)__wireBytes[idx++] << 8 |
                                                         __wireBytes[idx++];



                                                    if ((idx + __stringLength5) > __indexLimit)
                                                    {
                                                        __status = false;
                                                    }
                                                    else
                                                    {

                                                        if (__stringLength5 > 1)
                                                        {
                                                            // Encoding.UTF8 replaces invalid byte sequences with
                                                            // a replacement character instead of throwing, so
                                                            // malformed host name bytes still decode without
                                                            // failing the unpack.
                                                            this.hostName = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                                            (int)__stringLength5 - 1);
                                                        }
                                                        else
                                                        {
                                                            this.hostName = string.Empty;
                                                        }
                                                        idx += (int)__stringLength5;


                                                        if ((idx + 4) > __indexLimit)
                                                        {
                                                            __status = (idx == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            /* the length of the string */
                                                            uint __stringLength6 = (uint)__wireBytes[idx++] << 24 |
                                                                 (uint)__wireBytes[idx++] << 16 |
                                                                 (uint)__wireBytes[idx++] << 8 |
                                                                 __wireBytes[idx++];



                                                            // If this bound fails, the first five strings are
                                                            // already stored even though the unpack reports
                                                            // false.
                                                            if ((idx + __stringLength6) > __indexLimit)
                                                            {
                                                                __status = false;
                                                            }
                                                            else
                                                            {

                                                                if (__stringLength6 > 1)
                                                                {
                                                                    this.primaryDNS = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                                                    (int)__stringLength6 - 1);
                                                                }
                                                                else
                                                                {
                                                                    this.primaryDNS = string.Empty;
                                                                }
                                                                idx += (int)__stringLength6;


                                                                if ((idx + 4) > __indexLimit)
                                                                {
                                                                    __status = (idx == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    /* the length of the string */
                                                                    uint __stringLength7 = (uint)__wireBytes[idx++] << 24 |
                                                                         (uint)__wireBytes[idx++] << 16 |
                                                                         (uint)__wireBytes[idx++] << 8 |
                                                                         __wireBytes[idx++];



                                                                    // The secondaryDNS length is bounded the same way.
                                                                    // The counted bytes must lie inside the record.
                                                                    if ((idx + __stringLength7) > __indexLimit)
                                                                    {
                                                                        __status = false;
                                                                    }
                                                                    else
                                                                    {

                                                                        if (__stringLength7 > 1)
                                                                        {
                                                                            this.secondaryDNS = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                                                            (int)__stringLength7 - 1);
                                                                        }
                                                                        else
                                                                        {
                                                                            this.secondaryDNS = string.Empty;
                                                                        }
                                                                        idx += (int)__stringLength7;


                                                                        if ((idx + 4) > __indexLimit)
                                                                        {
                                                                            __status = (idx == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            /* the length of the string */
                                                                            uint __stringLength8 = (uint)__wireBytes[idx++] << 24 |
                                                                                 (uint)__wireBytes[idx++] << 16 |
                                                                                 (uint)__wireBytes[idx++] << 8 |
                                                                                 __wireBytes[idx++];



                                                                            // Key is the last string, so it has the final bound
                                                                            // check. A length that reaches exactly to the
                                                                            // record's end is allowed.
                                                                            if ((idx + __stringLength8) > __indexLimit)
                                                                            {
                                                                                __status = false;
                                                                            }
                                                                            else
                                                                            {

                                                                                if (__stringLength8 > 1)
                                                                                {
                                                                                    this.key = System.Text.Encoding.UTF8.GetString(__wireBytes, idx,
                                                                                    (int)__stringLength8 - 1);
                                                                                }
                                                                                else
                                                                                {
                                                                                    this.key = string.Empty;
                                                                                }
                                                                                // After key the cursor may still be short of the
                                                                                // record's end. The remaining bytes are never
                                                                                // examined and are passed over when __index advances
                                                                                // by the declared size.
                                                                                idx += (int)__stringLength8;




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


                }


            }


        // On success __index jumps by the declared size, not by idx. Example: an index of 0 and a
        // size of 60 leave __index at 60, whatever idx reached.
        if (__status)
        {
            __index = __index + __structSize;
        }

        return __status;
    }

    /// <summary>
    /// Marshals the structure into its wire representation.
    /// </summary>
    public byte[] PackWireBytes()
    {
        // Allocates exactly WireByteSize bytes, and the private overload fills every one of them,
        // so the array has no spare room.
        int __structSize = this.WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        this.PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    /// <summary>
    /// Marshals the structure into its wire representation.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // WireByteSize is recalculated here and written as the size prefix. The destination needs
        // that many free bytes starting at __index, and __index ends just past the record.
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Marshals the structure into its wire representation.
    /// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index,
        int __structSize)
    {
        /* set the structure size */
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);

        /* set the length and bytes of the string */
        byte[] __stringBytes = System.Text.Encoding.UTF8.GetBytes(this.iP);
        // The stored length counts the zero byte written after the text, which is the byte the
        // unpack side drops. Example: "amp" is stored with a length of 4.
        int __stringLength = __stringBytes.Length + 1;

        __destination[__index++] = (byte)(__stringLength >> 24);
        __destination[__index++] = (byte)(__stringLength >> 16);
        __destination[__index++] = (byte)(__stringLength >> 8);
        __destination[__index++] = (byte)(__stringLength);
        // CopyTo places the text at the cursor but does not move the cursor, so the next line
        // advances it by hand.
        __stringBytes.CopyTo(__destination, __index);
        __index = __index + __stringBytes.Length;
        // Writes the terminating zero byte that the length already counted.
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes2 = System.Text.Encoding.UTF8.GetBytes(this.mAC);
        // The mAC entry uses the same length-plus-terminator layout, starting right after the iP
        // terminator.
        int __stringLength2 = __stringBytes2.Length + 1;

        __destination[__index++] = (byte)(__stringLength2 >> 24);
        __destination[__index++] = (byte)(__stringLength2 >> 16);
        __destination[__index++] = (byte)(__stringLength2 >> 8);
        __destination[__index++] = (byte)(__stringLength2);
        __stringBytes2.CopyTo(__destination, __index);
        __index = __index + __stringBytes2.Length;
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes3 = System.Text.Encoding.UTF8.GetBytes(this.netMask);
        int __stringLength3 = __stringBytes3.Length + 1;

        __destination[__index++] = (byte)(__stringLength3 >> 24);
        __destination[__index++] = (byte)(__stringLength3 >> 16);
        __destination[__index++] = (byte)(__stringLength3 >> 8);
        __destination[__index++] = (byte)(__stringLength3);
        __stringBytes3.CopyTo(__destination, __index);
        __index = __index + __stringBytes3.Length;
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes4 = System.Text.Encoding.UTF8.GetBytes(this.gateWay);
        // The gateWay entry follows the same layout, starting right after the netMask terminator.
        int __stringLength4 = __stringBytes4.Length + 1;

        __destination[__index++] = (byte)(__stringLength4 >> 24);
        __destination[__index++] = (byte)(__stringLength4 >> 16);
        __destination[__index++] = (byte)(__stringLength4 >> 8);
        __destination[__index++] = (byte)(__stringLength4);
        __stringBytes4.CopyTo(__destination, __index);
        __index = __index + __stringBytes4.Length;
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes5 = System.Text.Encoding.UTF8.GetBytes(this.hostName);
        int __stringLength5 = __stringBytes5.Length + 1;

        __destination[__index++] = (byte)(__stringLength5 >> 24);
        __destination[__index++] = (byte)(__stringLength5 >> 16);
        __destination[__index++] = (byte)(__stringLength5 >> 8);
        __destination[__index++] = (byte)(__stringLength5);
        __stringBytes5.CopyTo(__destination, __index);
        __index = __index + __stringBytes5.Length;
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes6 = System.Text.Encoding.UTF8.GetBytes(this.primaryDNS);
        // The primaryDNS entry follows the same layout. Its length again includes the zero byte.
        int __stringLength6 = __stringBytes6.Length + 1;

        __destination[__index++] = (byte)(__stringLength6 >> 24);
        __destination[__index++] = (byte)(__stringLength6 >> 16);
        __destination[__index++] = (byte)(__stringLength6 >> 8);
        __destination[__index++] = (byte)(__stringLength6);
        __stringBytes6.CopyTo(__destination, __index);
        __index = __index + __stringBytes6.Length;
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes7 = System.Text.Encoding.UTF8.GetBytes(this.secondaryDNS);
        int __stringLength7 = __stringBytes7.Length + 1;

        __destination[__index++] = (byte)(__stringLength7 >> 24);
        __destination[__index++] = (byte)(__stringLength7 >> 16);
        __destination[__index++] = (byte)(__stringLength7 >> 8);
        __destination[__index++] = (byte)(__stringLength7);
        __stringBytes7.CopyTo(__destination, __index);
        __index = __index + __stringBytes7.Length;
        __destination[__index++] = (byte)(0);

        /* set the length and bytes of the string */
        byte[] __stringBytes8 = System.Text.Encoding.UTF8.GetBytes(this.key);
        // Key is the last entry. After its terminator the cursor has moved forward by exactly the
        // value written as the size prefix.
        int __stringLength8 = __stringBytes8.Length + 1;

        __destination[__index++] = (byte)(__stringLength8 >> 24);
        __destination[__index++] = (byte)(__stringLength8 >> 16);
        __destination[__index++] = (byte)(__stringLength8 >> 8);
        __destination[__index++] = (byte)(__stringLength8);
        __stringBytes8.CopyTo(__destination, __index);
        __index = __index + __stringBytes8.Length;
        __destination[__index++] = (byte)(0);
    }

		/// <summary>
		/// Return a representation of the structure in a JSON Node.
		/// </summary>
		public JsonNode ToJson()
		{
			// Keys are spelled like the fields, for example "iP" and "mAC", and FromJson reads
			// back those same keys.
			return new JsonObject { {"iP", this.iP},
			 {"mAC", this.mAC},
			 {"netMask", this.netMask},
			 {"gateWay", this.gateWay},
			 {"hostName", this.hostName},
			 {"primaryDNS", this.primaryDNS},
			 {"secondaryDNS", this.secondaryDNS},
			 {"key", this.key} }; 
		}

		/// <summary>
		/// Fill the structure from a JSON Node.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			// Overwrites all eight fields from the keys that ToJson writes. The explicit string
			// conversion expects each value to be a JSON string.
			this.iP = (string)jvalue["iP"];
			this.mAC = (string)jvalue["mAC"];
			this.netMask = (string)jvalue["netMask"];
			this.gateWay = (string)jvalue["gateWay"];
			this.hostName = (string)jvalue["hostName"];
			this.primaryDNS = (string)jvalue["primaryDNS"];
			this.secondaryDNS = (string)jvalue["secondaryDNS"];
			this.key = (string)jvalue["key"];
		}

		/// <summary>
		///  Compares two instances of this struct and returns whether all its values are the same.
		/// </summary>		
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}
			
			// Throws InvalidCastException if handed a different marshaling class. The strings are
			// compared with the ordinal == operator, so any difference in case or characters makes
			// the instances unequal.
			DiscoInfo __typedOtherObj = (DiscoInfo)__otherObj;
			if (this.iP != __typedOtherObj.iP) return false;
			if (this.mAC != __typedOtherObj.mAC) return false;
			if (this.netMask != __typedOtherObj.netMask) return false;
			if (this.gateWay != __typedOtherObj.gateWay) return false;
			if (this.hostName != __typedOtherObj.hostName) return false;
			if (this.primaryDNS != __typedOtherObj.primaryDNS) return false;
			if (this.secondaryDNS != __typedOtherObj.secondaryDNS) return false;
			if (this.key != __typedOtherObj.key) return false;
			return true;
		}
	}
}
