/*
 * Holds one card's SIPS certificate settings (a preference enum, four strings, five byte sequences
 * and two nested CertificateInfo records) and converts them to and from a big-endian,
 * length-prefixed wire record and a JSON object. Packing writes a 4-byte total size taken from
 * WireByteSize, then each field in a fixed order. Unpacking reads that size to bound its work and
 * reads the fields in the same order, so WireByteSize, PackWireBytes and UnpackWireBytes must
 * change together whenever a field is added or reordered. The byte-sequence and nested members are
 * readonly instances that every path fills or reads in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.NND4.CommonLib;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
	public sealed class PerCardSipsConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Starts at INVALID_SIPSCERTPREFERENCE until the setter, UnpackWireBytes or FromJson
		/// assigns it; it travels on the wire as a 4-byte big-endian integer and in JSON as the
		/// enum name.
		/// </summary>
		private SIPSCertPreference certPref = SIPSCertPreference.INVALID_SIPSCERTPREFERENCE;
		/// <summary>
		/// Empty rather than null: WireByteSize and PackWireBytes pass these strings straight to
		/// Encoding.UTF8.GetBytes, which throws ArgumentNullException on null, so none of the four
		/// may hold null when packing.
		/// </summary>
		private string rootCA = string.Empty;
		private string customizedCA = string.Empty;
		private string certificate = string.Empty;
		private string privateKey = string.Empty;
		/// <summary>
		/// The byte sequences are created once and never replaced; the properties hand out the
		/// lists themselves, so callers edit contents in place and UnpackWireBytes adds to them.
		/// </summary>
		private readonly List<byte> serverCert =
			new List<byte>();
		private readonly List<byte> serverPrivateKey =
			new List<byte>();
		private readonly List<byte> rootCert =
			new List<byte>();
		private readonly List<byte> clientCert =
			new List<byte>();
		private readonly List<byte> clientPrivateKey =
			new List<byte>();
		/// <summary>
		/// Nested records packed after the five byte lists, root first and then client; their own
		/// WireByteSize values count toward this record's size.
		/// </summary>
		private readonly CertificateInfo rootCertInfo =
			new CertificateInfo();
		private readonly CertificateInfo clientCertInfo =
			new CertificateInfo();

		/// <summary>
		/// No validation; any value, including INVALID_SIPSCERTPREFERENCE, is packed as is.
		/// </summary>
		public SIPSCertPreference CertPref
		{
			get { return this.certPref; }
			set { this.certPref = value; }
		} //CertPref

		/// <summary>
		/// Any UTF-8 text; on unpack only the last byte of the counted length is dropped as the
		/// terminator, so the text round-trips byte for byte.
		/// </summary>
		public string RootCA
		{
			get { return this.rootCA; }
			set { this.rootCA = value; }
		} //RootCA

		public string CustomizedCA
		{
			get { return this.customizedCA; }
			set { this.customizedCA = value; }
		} //CustomizedCA

		public string Certificate
		{
			get { return this.certificate; }
			set { this.certificate = value; }
		} //Certificate

		public string PrivateKey
		{
			get { return this.privateKey; }
			set { this.privateKey = value; }
		} //PrivateKey

		/// <summary>
		/// Returns the list itself, not a copy; change its contents with Clear and Add, since the
		/// field is readonly and cannot be swapped.
		/// </summary>
		public List<byte> ServerCert
		{
			get { return this.serverCert; }
		} //ServerCert

		public List<byte> ServerPrivateKey
		{
			get { return this.serverPrivateKey; }
		} //ServerPrivateKey

		public List<byte> RootCert
		{
			get { return this.rootCert; }
		} //RootCert

		public List<byte> ClientCert
		{
			get { return this.clientCert; }
		} //ClientCert

		public List<byte> ClientPrivateKey
		{
			get { return this.clientPrivateKey; }
		} //ClientPrivateKey

		/// <summary>
		/// Returns the nested instance itself, so changes made through it show up in packing, JSON
		/// output and comparison.
		/// </summary>
		public CertificateInfo RootCertInfo
		{
			get { return this.rootCertInfo; }
		} //RootCertInfo

		public CertificateInfo ClientCertInfo
		{
			get { return this.clientCertInfo; }
		} //ClientCertInfo

		/// <summary>
		/// Byte count PackWireBytes writes, including the 4-byte size prefix. The 8 covers the
		/// prefix and the 4-byte certPref; each string adds a 4-byte length, its UTF-8 bytes and a
		/// zero terminator (the +5); each byte list adds a 4-byte count plus its bytes; then both
		/// nested sizes follow. Example: with every string and list empty this is 8 + 4×5 + 5×4 =
		/// 48, plus the two nested sizes.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// Counts UTF-8 bytes, not characters, so a non-ASCII character adds two to four
				// bytes.
				return 8 + 
				(System.Text.Encoding.UTF8.GetBytes(
					this.rootCA).Length + 5) 
				+ (System.Text.Encoding.UTF8.GetBytes(
					this.customizedCA).Length + 5) 
				+ (System.Text.Encoding.UTF8.GetBytes(
					this.certificate).Length + 5) 
				+ (System.Text.Encoding.UTF8.GetBytes(
					this.privateKey).Length + 5) 
				+ (4 + this.serverCert.Count) 
				+ (4 + this.serverPrivateKey.Count) 
				+ (4 + this.rootCert.Count) 
				+ (4 + this.clientCert.Count) 
				+ (4 + this.clientPrivateKey.Count) 
				+ this.rootCertInfo.WireByteSize 
				+ this.clientCertInfo.WireByteSize;
			}
		}//WireByteSize

		/// <summary>
		/// False because the strings and byte lists make the record length depend on content;
		/// readers must rely on the size prefix or on WireByteSize.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return false; }
		} //SizeIsConstant

		/// <summary>
		/// Reports this class as the value type; AsValue hands back the same instance, so the value
		/// and the object are one reference.
		/// </summary>
		public Type ValueType()
		{
			return typeof(PerCardSipsConfig);
		} //ValueType

		public object AsValue()
		{
			return this; //reference types are equivalent to values semantically
		} //AsValue

		/// <summary>
		/// Treats the whole array as one record starting at offset 0 and discards the advanced
		/// index, so any bytes after the declared size are ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __ignore = 0;
			return UnpackWireBytes(__wireBytes, ref __ignore, __wireBytes.Length);
		} //UnpackWireBytes

		/// <summary>
		/// Reads one record starting at __index and never reads at or past __indexLimit. It returns
		/// false on any bound or length violation, and only on success moves __index past the whole
		/// record; on failure __index is unchanged. Fields decoded before a failure keep their new
		/// values, so a false result can leave the object partly overwritten.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
		  // Cursor that walks the fields, while __index itself stays at the record start until the
		  // end.
		  int __startCurrentIndex = __index;
		  int __skipCount = 0;
		  bool __status = true;
		  // The first 4 bytes are the big-endian total record size, counting the prefix itself.
		  if(__startCurrentIndex + 4 <= __indexLimit)
		  {
		    // Built from int shifts, so a first byte of 0x80 or above gives a negative value,
		    // which the <= 4 test below rejects.
		    __skipCount = (((__wireBytes[__startCurrentIndex]) << 24) | 
				((__wireBytes[__startCurrentIndex + 1]) << 16) | 
				((__wireBytes[__startCurrentIndex + 2]) << 8) | 
				(__wireBytes[__startCurrentIndex + 3]));
		    __startCurrentIndex += 4;
		    // A size of 4 or less cannot hold any field after the prefix, and a size running past
		    // __indexLimit means the buffer is too short; both fail.
		    if (__skipCount <= 4
		      || __index + __skipCount > __indexLimit)
		    {
		      __status = false;
		    }
		    else
		    {
		      // Narrows the limit to this record's end so the field reads below cannot run into
		      // whatever follows in the buffer. Example: __index 10 and size 48 give a limit of
		      // 58.
		      __indexLimit = __index + __skipCount;
		    }
		  }
		  else
		  {
		    __status = false;
		  }
		  // A field is read only if its 4 leading bytes fit before the limit. If the cursor sits
		  // exactly at the limit, the record is accepted as ending there and the remaining fields
		  // keep their current values; 1 to 3 leftover bytes fail.
		  if (__status
		    && __startCurrentIndex + 4 <= __indexLimit)
		  {
		    // Casts the raw integer to the enum without checking it against the defined names.
		    this.certPref = (SIPSCertPreference) 
		    		(((__wireBytes[__startCurrentIndex]) << 24) | 
					((__wireBytes[__startCurrentIndex + 1]) << 16) | 
					((__wireBytes[__startCurrentIndex + 2]) << 8) | 
					(__wireBytes[__startCurrentIndex + 3]));
		    __startCurrentIndex += 4;
		  }
		  else
		    if (__startCurrentIndex != __indexLimit)
		    __status = false;
		  // Reused for each of the four strings; the length counts the UTF-8 bytes plus a trailing
		  // zero.
		  uint __stringLength;
		  if (__status
		    && __startCurrentIndex + 4 <= __indexLimit)
		  {
		    // Same big-endian read as the size, but built in uint, so a set top bit gives a large
		    // positive length instead of a negative one.
		    __stringLength = (((uint)__wireBytes[__startCurrentIndex]) << 24) | 
				(((uint)__wireBytes[__startCurrentIndex + 1]) << 16) | 
				(((uint)__wireBytes[__startCurrentIndex + 2]) << 8) | 
				(((uint)__wireBytes[__startCurrentIndex + 3]));
		    __startCurrentIndex += 4;
		    // Compares unsigned against the bytes left, so a huge length such as 0xFFFFFFFF fails
		    // instead of overflowing int arithmetic.
		    if (__stringLength <= (uint)(__indexLimit - __startCurrentIndex))
		    {
		      // A length of 0 or 1 gives an empty string; otherwise the last counted byte is
		      // dropped as the terminator. Example: length 3 decodes 2 bytes.
		      if (__stringLength > 1)
		        this.rootCA = System.Text.Encoding.UTF8.GetString(__wireBytes, __startCurrentIndex, (int)__stringLength - 1);
		      else
		        this.rootCA = string.Empty;
		      // Steps over the full length, terminator included, to reach the next field.
		      __startCurrentIndex += (int)__stringLength;
		    }
		    else
		      __status = false;
		  }
		  else
		    if (__startCurrentIndex != __indexLimit)
		    __status = false;
		  // Same length-prefixed, zero-terminated layout as rootCA, repeated for customizedCA,
		  // certificate and privateKey in that order.
		  if (__status
		    && __startCurrentIndex + 4 <= __indexLimit)
		  {
		    __stringLength = (((uint)__wireBytes[__startCurrentIndex]) << 24) | 
				(((uint)__wireBytes[__startCurrentIndex + 1]) << 16) | 
				(((uint)__wireBytes[__startCurrentIndex + 2]) << 8) | 
				(((uint)__wireBytes[__startCurrentIndex + 3]));
		    __startCurrentIndex += 4;
		    if (__stringLength <= (uint)(__indexLimit - __startCurrentIndex))
		    {
		      if (__stringLength > 1)
		        this.customizedCA = System.Text.Encoding.UTF8.GetString(__wireBytes, __startCurrentIndex, (int)__stringLength - 1);
		      else
		        this.customizedCA = string.Empty;
		      __startCurrentIndex += (int)__stringLength;
		    }
		    else
		      __status = false;
		  }
		  else
		    if (__startCurrentIndex != __indexLimit)
		    __status = false;
		  if (__status
		    && __startCurrentIndex + 4 <= __indexLimit)
		  {
		    __stringLength = (((uint)__wireBytes[__startCurrentIndex]) << 24) | 
				(((uint)__wireBytes[__startCurrentIndex + 1]) << 16) | 
				(((uint)__wireBytes[__startCurrentIndex + 2]) << 8) | 
				(((uint)__wireBytes[__startCurrentIndex + 3]));
		    __startCurrentIndex += 4;
		    if (__stringLength <= (uint)(__indexLimit - __startCurrentIndex))
		    {
		      if (__stringLength > 1)
		        this.certificate = System.Text.Encoding.UTF8.GetString(__wireBytes, __startCurrentIndex, (int)__stringLength - 1);
		      else
		        this.certificate = string.Empty;
		      __startCurrentIndex += (int)__stringLength;
		    }
		    else
		      __status = false;
		  }
		  else
		    if (__startCurrentIndex != __indexLimit)
		    __status = false;
		  if (__status
		    && __startCurrentIndex + 4 <= __indexLimit)
		  {
		    __stringLength = (((uint)__wireBytes[__startCurrentIndex]) << 24) | 
				(((uint)__wireBytes[__startCurrentIndex + 1]) << 16) | 
				(((uint)__wireBytes[__startCurrentIndex + 2]) << 8) | 
				(((uint)__wireBytes[__startCurrentIndex + 3]));
		    __startCurrentIndex += 4;
		    if (__stringLength <= (uint)(__indexLimit - __startCurrentIndex))
		    {
		      if (__stringLength > 1)
		        this.privateKey = System.Text.Encoding.UTF8.GetString(__wireBytes, __startCurrentIndex, (int)__stringLength - 1);
		      else
		        this.privateKey = string.Empty;
		      __startCurrentIndex += (int)__stringLength;
		    }
		    else
		      __status = false;
		  }
		  else
		    if (__startCurrentIndex != __indexLimit)
		    __status = false;
		  
		  // The byte lists follow in wire order. As with the fixed fields, reaching the limit
		  // exactly before a list ends the record successfully, and each helper appends the
		  // decoded bytes to the list's existing contents.
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !__UnpackHelper1(__wireBytes,
		      ref __startCurrentIndex, __indexLimit, this.serverCert))
		      __status = false;
		  
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !__UnpackHelper2(__wireBytes,
		      ref __startCurrentIndex, __indexLimit, this.serverPrivateKey))
		      __status = false;
		  
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !__UnpackHelper3(__wireBytes,
		      ref __startCurrentIndex, __indexLimit, this.rootCert))
		      __status = false;
		  
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !__UnpackHelper4(__wireBytes,
		      ref __startCurrentIndex, __indexLimit, this.clientCert))
		      __status = false;
		  
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !__UnpackHelper5(__wireBytes,
		      ref __startCurrentIndex, __indexLimit, this.clientPrivateKey))
		      __status = false;
		  
		  // The nested records read themselves from the same cursor and limit, root first and then
		  // client, matching the pack order.
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !this.rootCertInfo.UnpackWireBytes(__wireBytes,
		      ref __startCurrentIndex, __indexLimit))
		      __status = false;
		  
		  if (__status && __startCurrentIndex == __indexLimit)
		    __status = true;
		  else
		    if (__status && !this.clientCertInfo.UnpackWireBytes(__wireBytes,
		      ref __startCurrentIndex, __indexLimit))
		      __status = false;
		  
		  // Moves the caller's index by the declared size, not by the bytes consumed, so bytes
		  // left inside the record after the last known field are skipped. Example: size 60 with
		  // 48 bytes parsed leaves 12 bytes unread, yet __index still advances by 60.
		  if (__status)
		    __index = __index + __skipCount;
		  return __status;
		} //UnpackWireBytes

		/// <summary>
		/// Allocates exactly WireByteSize bytes and packs into them from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __size = WireByteSize;
			byte[] __bytes = new byte[__size];
			int __offset = 0;
			PackWireBytes(__bytes, ref __offset, __size);
			return __bytes;
		} //PackWireBytes

		/// <summary>
		/// Packs at __index into a caller-supplied array, which must have WireByteSize bytes free
		/// from that point or the writes throw IndexOutOfRangeException; __index ends just past the
		/// record.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		} //PackWireBytes

		/// <summary>
		/// Writes the fields in the order UnpackWireBytes reads them, with every integer
		/// big-endian. __structSize becomes the size prefix, so it must equal the byte count
		/// actually written for a reader to land on the next record.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index,
			int __structSize)
		{
	int __length;
	// Size prefix, top byte first; each cast keeps only the low 8 bits of the shifted value.
	__destination[__index++] = (byte)((__structSize >> 24));
	__destination[__index++] = (byte)((__structSize >> 16));
	__destination[__index++] = (byte)((__structSize >> 8));
	__destination[__index++] = (byte)(__structSize);
	// certPref as a 4-byte big-endian signed integer.
	__destination[__index++] = (byte)(
		((int)this.certPref) >> 24);
	__destination[__index++] = (byte)(
		((int)this.certPref) >> 16);
	__destination[__index++] = (byte)(
		((int)this.certPref) >> 8);
	__destination[__index++] = (byte)(
		(int)this.certPref);
	// Each string is UTF-8 encoded and written as a 4-byte length that includes one extra byte,
	// then its bytes, then that zero byte.
	byte[] __rootCABytes = (System.Text.Encoding.UTF8.GetBytes(
							this.rootCA));
	// Example: two ASCII characters encode to 2 bytes and give a length field of 3.
	__length = __rootCABytes.Length + 1;
		   
	__destination[__index++] = (byte)(__length >> 24);
	__destination[__index++] = (byte)(__length >> 16);
	__destination[__index++] = (byte)(__length >> 8);
	__destination[__index++] = (byte)(__length);
  	__rootCABytes.CopyTo(__destination, __index);
  	__index += __rootCABytes.Length;
  	// Terminator counted in __length; unpack drops it.
  	__destination[__index++] = 0;
	byte[] __customizedCABytes = (System.Text.Encoding.UTF8.GetBytes(
							this.customizedCA));
	__length = __customizedCABytes.Length + 1;
		   
	__destination[__index++] = (byte)(__length >> 24);
	__destination[__index++] = (byte)(__length >> 16);
	__destination[__index++] = (byte)(__length >> 8);
	__destination[__index++] = (byte)(__length);
  	__customizedCABytes.CopyTo(__destination, __index);
  	__index += __customizedCABytes.Length;
  	__destination[__index++] = 0;
	byte[] __certificateBytes = (System.Text.Encoding.UTF8.GetBytes(
							this.certificate));
	__length = __certificateBytes.Length + 1;
		   
	__destination[__index++] = (byte)(__length >> 24);
	__destination[__index++] = (byte)(__length >> 16);
	__destination[__index++] = (byte)(__length >> 8);
	__destination[__index++] = (byte)(__length);
  	__certificateBytes.CopyTo(__destination, __index);
  	__index += __certificateBytes.Length;
  	__destination[__index++] = 0;
	byte[] __privateKeyBytes = (System.Text.Encoding.UTF8.GetBytes(
							this.privateKey));
	__length = __privateKeyBytes.Length + 1;
		   
	__destination[__index++] = (byte)(__length >> 24);
	__destination[__index++] = (byte)(__length >> 16);
	__destination[__index++] = (byte)(__length >> 8);
	__destination[__index++] = (byte)(__length);
  	__privateKeyBytes.CopyTo(__destination, __index);
  	__index += __privateKeyBytes.Length;
  	__destination[__index++] = 0;
			// The five byte lists, each as a 4-byte count followed by the raw bytes, in the order
			// unpack expects.
			__PackHelper1(this.serverCert,
				__destination, ref __index);
			
			__PackHelper2(this.serverPrivateKey,
				__destination, ref __index);
			
			__PackHelper3(this.rootCert,
				__destination, ref __index);
			
			__PackHelper4(this.clientCert,
				__destination, ref __index);
			
			__PackHelper5(this.clientPrivateKey,
				__destination, ref __index);
			// Nested records pack themselves at the current index; WireByteSize already counted
			// their bytes through their own WireByteSize.
			this.rootCertInfo.PackWireBytes(__destination,
				ref __index);
			this.clientCertInfo.PackWireBytes(__destination,
				ref __index);
		} //PackWireBytes

		/// <summary>
		/// Builds a JSON object with one property per field: certPref as its enum name, the strings
		/// as they are, byte lists as arrays of numbers, and nested records through their own
		/// ToJson.
		/// </summary>
		public JsonNode ToJson()
		{
		  return new JsonObject
		  {
			{"certPref", this.certPref.ToString()},
			{"rootCA", this.rootCA},
			{"customizedCA", this.customizedCA},
			{"certificate", this.certificate},
			{"privateKey", this.privateKey},
			{"serverCert", __ToJsonHelper1(
				this.serverCert)},
			{"serverPrivateKey", __ToJsonHelper2(
				this.serverPrivateKey)},
			{"rootCert", __ToJsonHelper3(
				this.rootCert)},
			{"clientCert", __ToJsonHelper4(
				this.clientCert)},
			{"clientPrivateKey", __ToJsonHelper5(
				this.clientPrivateKey)},
			{"rootCertInfo", this.rootCertInfo.ToJson()},
			{"clientCertInfo", this.clientCertInfo.ToJson()}
		};
			} //ToJson

		  /// <summary>
		  /// Expects the object shape ToJson produces and assigns fields in order, so an exception
		  /// partway leaves earlier fields updated. A missing certPref property makes the indexer
		  /// return null and ToString throw, and a value Enum.Parse cannot map to
		  /// SIPSCertPreference makes it throw.
		  /// </summary>
		  public void FromJson(JsonNode jvalue)
		  {
				this.certPref = 
					(SIPSCertPreference)Enum.Parse(
					typeof(SIPSCertPreference),
		  				jvalue["certPref"].ToString());
				this.rootCA = (string)jvalue["rootCA"];
				this.customizedCA = (string)jvalue["customizedCA"];
				this.certificate = (string)jvalue["certificate"];
				this.privateKey = (string)jvalue["privateKey"];
				__FromJsonHelper1(jvalue["serverCert"],
					this.serverCert);
				__FromJsonHelper2(jvalue["serverPrivateKey"],
					this.serverPrivateKey);
				__FromJsonHelper3(jvalue["rootCert"],
					this.rootCert);
				__FromJsonHelper4(jvalue["clientCert"],
					this.clientCert);
				__FromJsonHelper5(jvalue["clientPrivateKey"],
					this.clientPrivateKey);
			   	// Nested records parse their own sub-objects.
			   	this.rootCertInfo.FromJson(jvalue["rootCertInfo"]);
			   	this.clientCertInfo.FromJson(jvalue["clientCertInfo"]);
    	  } //FromJson

		  /// <summary>
		  /// Copies each byte into a JsonArray as a number node, keeping list order; an empty list
		  /// gives an empty array.
		  /// </summary>
		  private JsonNode __ToJsonHelper1(
		  	List<byte> __member)
		  {
		    var __array =
		      new JsonArray();
		    foreach(byte __element in __member)
		   		__array.Add(__element);
		    return __array;
		  } //__ToJsonHelper1

		  /// <summary>
		  /// Same conversion as __ToJsonHelper1, used for serverPrivateKey.
		  /// </summary>
		  private JsonNode __ToJsonHelper2(
		  	List<byte> __member)
		  {
		    var __array =
		      new JsonArray();
		    foreach(byte __element in __member)
		   		__array.Add(__element);
		    return __array;
		  } //__ToJsonHelper2

		  /// <summary>
		  /// Same conversion as __ToJsonHelper1, used for rootCert.
		  /// </summary>
		  private JsonNode __ToJsonHelper3(
		  	List<byte> __member)
		  {
		    var __array =
		      new JsonArray();
		    foreach(byte __element in __member)
		   		__array.Add(__element);
		    return __array;
		  } //__ToJsonHelper3

		  /// <summary>
		  /// Same conversion as __ToJsonHelper1, used for clientCert.
		  /// </summary>
		  private JsonNode __ToJsonHelper4(
		  	List<byte> __member)
		  {
		    var __array =
		      new JsonArray();
		    foreach(byte __element in __member)
		   		__array.Add(__element);
		    return __array;
		  } //__ToJsonHelper4

		  /// <summary>
		  /// Same conversion as __ToJsonHelper1, used for clientPrivateKey.
		  /// </summary>
		  private JsonNode __ToJsonHelper5(
		  	List<byte> __member)
		  {
		    var __array =
		      new JsonArray();
		    foreach(byte __element in __member)
		   		__array.Add(__element);
		    return __array;
		  } //__ToJsonHelper5

		  private void __FromJsonHelper1(JsonNode jvalue,
			List<byte> __l)
		  {
		    foreach(var __node in (JsonArray)jvalue)
		    {
		    }
		  } //__FromJsonHelper1

		  private void __FromJsonHelper2(JsonNode jvalue,
			List<byte> __l)
		  {
		    foreach(var __node in (JsonArray)jvalue)
		    {
		    }
		  } //__FromJsonHelper2

		  private void __FromJsonHelper3(JsonNode jvalue,
			List<byte> __l)
		  {
		    foreach(var __node in (JsonArray)jvalue)
		    {
		    }
		  } //__FromJsonHelper3

		  private void __FromJsonHelper4(JsonNode jvalue,
			List<byte> __l)
		  {
		    foreach(var __node in (JsonArray)jvalue)
		    {
		    }
		  } //__FromJsonHelper4

		  private void __FromJsonHelper5(JsonNode jvalue,
			List<byte> __l)
		  {
		    foreach(var __node in (JsonArray)jvalue)
		    {
		    }
		  } //__FromJsonHelper5

		/// <summary>
		/// Field-by-field equality over everything the wire format carries, stopping at the first
		/// difference; strings compare by ordinal value through ==.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// Null is never equal; an object of another class makes the cast below throw
			// InvalidCastException rather than return false.
			if (__otherObj == null) return false;
			PerCardSipsConfig __othercast = (PerCardSipsConfig)__otherObj;
			if(this.certPref != __othercast.certPref) return false;
			if(this.rootCA != __othercast.rootCA) return false;
			if(this.customizedCA != __othercast.customizedCA) return false;
			if(this.certificate != __othercast.certificate) return false;
			if(this.privateKey != __othercast.privateKey) return false;

			// Byte lists compare element by element, so equal contents held in different list
			// instances count as equal.
			if(!__CompareHelper1(
				this.serverCert,
				__othercast.serverCert)) 
				return false;
			
			if(!__CompareHelper2(
				this.serverPrivateKey,
				__othercast.serverPrivateKey)) 
				return false;
			
			if(!__CompareHelper3(
				this.rootCert,
				__othercast.rootCert)) 
				return false;
			
			if(!__CompareHelper4(
				this.clientCert,
				__othercast.clientCert)) 
				return false;
			
			if(!__CompareHelper5(
				this.clientPrivateKey,
				__othercast.clientPrivateKey)) 
				return false;
			// Nested records use their own ValueEquals.
			if (!this.rootCertInfo.ValueEquals(
				__othercast.rootCertInfo)) 
				return false;
			if (!this.clientCertInfo.ValueEquals(
				__othercast.clientCertInfo)) 
				return false;

			return true;
		} //ValueEquals

	  	/// <summary>
	  	/// Reads a 4-byte big-endian count, then that many single bytes, appending each to
	  	/// __sequenceList and advancing the shared cursor; fails if the count itself does not fit
	  	/// or the bytes run out before __indexLimit.
	  	/// </summary>
	  	private bool __UnpackHelper1(byte[] __wireBytes,
	      ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	  	{
	    uint __count = 0;
	    bool __status = true;
	    if(__currentIndex + 4 <= __indexLimit)
		{
			__count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]));
			__currentIndex = __currentIndex + 4;
		}
		else
			__status = false;
		if(__status)
	    {
	      // The count is checked byte by byte against the limit rather than up front, so a count
	      // larger than the bytes left fails at the first missing byte, after appending the bytes
	      // that did fit.
	      for (int __i = 0; __i < __count; __i++)
	      {
	        if(__currentIndex >= __indexLimit)
	        {
	          	return false;
	        }
			byte __element = __wireBytes[__currentIndex++];
	        __sequenceList.Add(__element);
	      }
	    }
	    return __status;
	  } //__UnpackHelper1

	  	/// <summary>
	  	/// Same layout and checks as __UnpackHelper1, used for serverPrivateKey.
	  	/// </summary>
	  	private bool __UnpackHelper2(byte[] __wireBytes,
	      ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	  	{
	    uint __count = 0;
	    bool __status = true;
	    if(__currentIndex + 4 <= __indexLimit)
		{
			__count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]));
			__currentIndex = __currentIndex + 4;
		}
		else
			__status = false;
		if(__status)
	    {
	      for (int __i = 0; __i < __count; __i++)
	      {
	        if(__currentIndex >= __indexLimit)
	        {
	          	return false;
	        }
			byte __element = __wireBytes[__currentIndex++];
	        __sequenceList.Add(__element);
	      }
	    }
	    return __status;
	  } //__UnpackHelper2

	  	/// <summary>
	  	/// Same layout and checks as __UnpackHelper1, used for rootCert.
	  	/// </summary>
	  	private bool __UnpackHelper3(byte[] __wireBytes,
	      ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	  	{
	    uint __count = 0;
	    bool __status = true;
	    if(__currentIndex + 4 <= __indexLimit)
		{
			__count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]));
			__currentIndex = __currentIndex + 4;
		}
		else
			__status = false;
		if(__status)
	    {
	      for (int __i = 0; __i < __count; __i++)
	      {
	        if(__currentIndex >= __indexLimit)
	        {
	          	return false;
	        }
			byte __element = __wireBytes[__currentIndex++];
	        __sequenceList.Add(__element);
	      }
	    }
	    return __status;
	  } //__UnpackHelper3

	  	/// <summary>
	  	/// Same layout and checks as __UnpackHelper1, used for clientCert.
	  	/// </summary>
	  	private bool __UnpackHelper4(byte[] __wireBytes,
	      ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	  	{
	    uint __count = 0;
	    bool __status = true;
	    if(__currentIndex + 4 <= __indexLimit)
		{
			__count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]));
			__currentIndex = __currentIndex + 4;
		}
		else
			__status = false;
		if(__status)
	    {
	      for (int __i = 0; __i < __count; __i++)
	      {
	        if(__currentIndex >= __indexLimit)
	        {
	          	return false;
	        }
			byte __element = __wireBytes[__currentIndex++];
	        __sequenceList.Add(__element);
	      }
	    }
	    return __status;
	  } //__UnpackHelper4

	  	/// <summary>
	  	/// Same layout and checks as __UnpackHelper1, used for clientPrivateKey.
	  	/// </summary>
	  	private bool __UnpackHelper5(byte[] __wireBytes,
	      ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	  	{
	    uint __count = 0;
	    bool __status = true;
	    if(__currentIndex + 4 <= __indexLimit)
		{
			__count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]));
			__currentIndex = __currentIndex + 4;
		}
		else
			__status = false;
		if(__status)
	    {
	      for (int __i = 0; __i < __count; __i++)
	      {
	        if(__currentIndex >= __indexLimit)
	        {
	          	return false;
	        }
			byte __element = __wireBytes[__currentIndex++];
	        __sequenceList.Add(__element);
	      }
	    }
	    return __status;
	  } //__UnpackHelper5

	  	/// <summary>
	  	/// Writes the list count as 4 big-endian bytes, then each byte as is; the destination needs
	  	/// room for 4 + Count bytes, the amount WireByteSize reserves for it.
	  	/// </summary>
	  	private void __PackHelper1(List<byte> __member,
			byte[] __destination, ref int __index)
	  	{
	    int __count;
	    __count = __member.Count; //List
	    __destination[__index++] = (byte)((__count >> 24));
	    __destination[__index++] = (byte)((__count >> 16));
	    __destination[__index++] = (byte)((__count >> 8));
	    __destination[__index++] = (byte)(__count);
	    foreach(byte __element in __member)
	    {
	      	__destination[__index++] = __element;
	    }
	  } //__PackHelper1

	  	/// <summary>
	  	/// Same layout as __PackHelper1, used for serverPrivateKey.
	  	/// </summary>
	  	private void __PackHelper2(List<byte> __member,
			byte[] __destination, ref int __index)
	  	{
	    int __count;
	    __count = __member.Count; //List
	    __destination[__index++] = (byte)((__count >> 24));
	    __destination[__index++] = (byte)((__count >> 16));
	    __destination[__index++] = (byte)((__count >> 8));
	    __destination[__index++] = (byte)(__count);
	    foreach(byte __element in __member)
	    {
	      	__destination[__index++] = __element;
	    }
	  } //__PackHelper2

	  	/// <summary>
	  	/// Same layout as __PackHelper1, used for rootCert.
	  	/// </summary>
	  	private void __PackHelper3(List<byte> __member,
			byte[] __destination, ref int __index)
	  	{
	    int __count;
	    __count = __member.Count; //List
	    __destination[__index++] = (byte)((__count >> 24));
	    __destination[__index++] = (byte)((__count >> 16));
	    __destination[__index++] = (byte)((__count >> 8));
	    __destination[__index++] = (byte)(__count);
	    foreach(byte __element in __member)
	    {
	      	__destination[__index++] = __element;
	    }
	  } //__PackHelper3

	  	/// <summary>
	  	/// Same layout as __PackHelper1, used for clientCert.
	  	/// </summary>
	  	private void __PackHelper4(List<byte> __member,
			byte[] __destination, ref int __index)
	  	{
	    int __count;
	    __count = __member.Count; //List
	    __destination[__index++] = (byte)((__count >> 24));
	    __destination[__index++] = (byte)((__count >> 16));
	    __destination[__index++] = (byte)((__count >> 8));
	    __destination[__index++] = (byte)(__count);
	    foreach(byte __element in __member)
	    {
	      	__destination[__index++] = __element;
	    }
	  } //__PackHelper4

	  	/// <summary>
	  	/// Same layout as __PackHelper1, used for clientPrivateKey.
	  	/// </summary>
	  	private void __PackHelper5(List<byte> __member,
			byte[] __destination, ref int __index)
	  	{
	    int __count;
	    __count = __member.Count; //List
	    __destination[__index++] = (byte)((__count >> 24));
	    __destination[__index++] = (byte)((__count >> 16));
	    __destination[__index++] = (byte)((__count >> 8));
	    __destination[__index++] = (byte)(__count);
	    foreach(byte __element in __member)
	    {
	      	__destination[__index++] = __element;
	    }
	  } //__PackHelper5

		/// <summary>
		/// Walks both sequences in step and returns true only when they have the same length and
		/// equal bytes at every position. Example: [1,2] against [1,2,3] matches twice, then the
		/// second enumerator still has an element, so the result is false.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<byte> __item1,
			IEnumerable<byte> __item2)
		{
			IEnumerator<byte> __enum1 = __item1.GetEnumerator();
			IEnumerator<byte> __enum2 = __item2.GetEnumerator();
			try
			{
				while (__enum1.MoveNext())
				{
					if(!__enum2.MoveNext()) return false;
					if (__enum1.Current != __enum2.Current) return false;
				}
				return ! __enum2.MoveNext();
			}
			finally
			{
				// Both enumerators are disposed whichever return is taken.
				__enum1.Dispose();
				__enum2.Dispose();
			}
		} //__CompareHelper1

		/// <summary>
		/// Same comparison as __CompareHelper1, used for serverPrivateKey.
		/// </summary>
		private bool __CompareHelper2(IEnumerable<byte> __item1,
			IEnumerable<byte> __item2)
		{
			IEnumerator<byte> __enum1 = __item1.GetEnumerator();
			IEnumerator<byte> __enum2 = __item2.GetEnumerator();
			try
			{
				while (__enum1.MoveNext())
				{
					if(!__enum2.MoveNext()) return false;
					if (__enum1.Current != __enum2.Current) return false;
				}
				return ! __enum2.MoveNext();
			}
			finally
			{
				__enum1.Dispose();
				__enum2.Dispose();
			}
		} //__CompareHelper2

		/// <summary>
		/// Same comparison as __CompareHelper1, used for rootCert.
		/// </summary>
		private bool __CompareHelper3(IEnumerable<byte> __item1,
			IEnumerable<byte> __item2)
		{
			IEnumerator<byte> __enum1 = __item1.GetEnumerator();
			IEnumerator<byte> __enum2 = __item2.GetEnumerator();
			try
			{
				while (__enum1.MoveNext())
				{
					if(!__enum2.MoveNext()) return false;
					if (__enum1.Current != __enum2.Current) return false;
				}
				return ! __enum2.MoveNext();
			}
			finally
			{
				__enum1.Dispose();
				__enum2.Dispose();
			}
		} //__CompareHelper3

		/// <summary>
		/// Same comparison as __CompareHelper1, used for clientCert.
		/// </summary>
		private bool __CompareHelper4(IEnumerable<byte> __item1,
			IEnumerable<byte> __item2)
		{
			IEnumerator<byte> __enum1 = __item1.GetEnumerator();
			IEnumerator<byte> __enum2 = __item2.GetEnumerator();
			try
			{
				while (__enum1.MoveNext())
				{
					if(!__enum2.MoveNext()) return false;
					if (__enum1.Current != __enum2.Current) return false;
				}
				return ! __enum2.MoveNext();
			}
			finally
			{
				__enum1.Dispose();
				__enum2.Dispose();
			}
		} //__CompareHelper4

		/// <summary>
		/// Same comparison as __CompareHelper1, used for clientPrivateKey.
		/// </summary>
		private bool __CompareHelper5(IEnumerable<byte> __item1,
			IEnumerable<byte> __item2)
		{
			IEnumerator<byte> __enum1 = __item1.GetEnumerator();
			IEnumerator<byte> __enum2 = __item2.GetEnumerator();
			try
			{
				while (__enum1.MoveNext())
				{
					if(!__enum2.MoveNext()) return false;
					if (__enum1.Current != __enum2.Current) return false;
				}
				return ! __enum2.MoveNext();
			}
			finally
			{
				__enum1.Dispose();
				__enum2.Dispose();
			}
		} //__CompareHelper5
	} //PerCardSipsConfig
} //Welvitec.CmdPipe.BOA2.VoIPCommon
/* PerCardSipsConfig.cs */
