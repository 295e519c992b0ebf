using System;
namespace Welvitec.CmdPipe.BOA2.NetworkManager {
	// Run-time class for NetworkInterfaceStatusType (long_form struct)
	public sealed class NetworkInterfaceStatusType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		/// <summary>
		/// Field order here matches the wire order used by PackWireBytes and UnpackWireBytes;
		/// reordering fields changes the format.
		/// </summary>
		private string macAddress;
		private Welvitec.CmdPipe.BOA2.SharedTypes.LinkState linkStatus;
		private IPAddressSourceType addressSource;
		private string ip;
		private string netmask;
		private string dhcpLeaseObtainedDate;
		private string dhcpLeaseExpiresDate;
		private string gateway;
	
		/// <summary>
		/// Every string starts empty rather than null, because WireByteSize and packing encode each
		/// string with UTF8.GetBytes, which rejects null.
		/// </summary>
		public NetworkInterfaceStatusType() {
			this.macAddress = string.Empty;
			this.linkStatus = Welvitec.CmdPipe.BOA2.SharedTypes.LinkState.LINK_NONE;
			this.addressSource = IPAddressSourceType.INVALID_IPADDRESSSOURCETYPE;
			this.ip = string.Empty;
			this.netmask = string.Empty;
			this.dhcpLeaseObtainedDate = string.Empty;
			this.dhcpLeaseExpiresDate = string.Empty;
			this.gateway = string.Empty;
		}
	
		public string MacAddress {
			get {
				return this.macAddress;
			}
			set {
				this.macAddress = value;
			}
		}
	
		public Welvitec.CmdPipe.BOA2.SharedTypes.LinkState LinkStatus {
			get {
				return this.linkStatus;
			}
			set {
				this.linkStatus = value;
			}
		}
	
		public IPAddressSourceType AddressSource {
			get {
				return this.addressSource;
			}
			set {
				this.addressSource = value;
			}
		}
	
		public string Ip {
			get {
				return this.ip;
			}
			set {
				this.ip = value;
			}
		}
	
		public string Netmask {
			get {
				return this.netmask;
			}
			set {
				this.netmask = value;
			}
		}
	
		public string DhcpLeaseObtainedDate {
			get {
				return this.dhcpLeaseObtainedDate;
			}
			set {
				this.dhcpLeaseObtainedDate = value;
			}
		}
	
		public string DhcpLeaseExpiresDate {
			get {
				return this.dhcpLeaseExpiresDate;
			}
			set {
				this.dhcpLeaseExpiresDate = value;
			}
		}
	
		public string Gateway {
			get {
				return this.gateway;
			}
			set {
				this.gateway = value;
			}
		}
	
		/// <summary>
		/// Every string costs a 4-byte length, its UTF-8 bytes and a null byte, and each enum costs
		/// 4 bytes. With all strings empty this gives 4 + 6*5 + 8 = 42 bytes.
		/// </summary>
		public int WireByteSize {
			get {
				return 4 /* size length */
					 + 4 /* macAddress length */ + (System.Text.Encoding.UTF8.GetBytes(this.macAddress).Length + 1) /* macAddress and null byte */
					 + 4 /* linkStatus */
					 + 4 /* addressSource */
					 + 4 /* ip length */ + (System.Text.Encoding.UTF8.GetBytes(this.ip).Length + 1) /* ip and null byte */
					 + 4 /* netmask length */ + (System.Text.Encoding.UTF8.GetBytes(this.netmask).Length + 1) /* netmask and null byte */
					 + 4 /* dhcpLeaseObtainedDate length */ + (System.Text.Encoding.UTF8.GetBytes(this.dhcpLeaseObtainedDate).Length + 1) /* dhcpLeaseObtainedDate and null byte */
					 + 4 /* dhcpLeaseExpiresDate length */ + (System.Text.Encoding.UTF8.GetBytes(this.dhcpLeaseExpiresDate).Length + 1) /* dhcpLeaseExpiresDate and null byte */
					 + 4 /* gateway length */ + (System.Text.Encoding.UTF8.GetBytes(this.gateway).Length + 1) /* gateway and null byte */;
			}
		}
	
		/// <summary>
		/// Strings make the size depend on content, so callers must ask WireByteSize for each
		/// instance.
		/// </summary>
		public bool SizeIsConstant {
			get {
				return false;
			}
		}
	
		public System.Type ValueType() {
			return (typeof(NetworkInterfaceStatusType));
		}
	
		public object AsValue() {
			return (this);
		}
	
		/// <summary>
		/// Unpacks from offset 0 using the whole array as the limit. Bytes after the struct's own
		/// total size are ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes) {
			int __wireIndex = 0;
			return UnpackWireBytes(__wireBytes, ref __wireIndex, __wireBytes.Length);
		}
	
		/// <summary>
		/// Reads a big-endian struct whose first 4 bytes give its total size, including those 4
		/// bytes. On success __index moves to __startIndex + totalSize, so trailing fields this
		/// class does not know are skipped. On failure __index goes back to __startIndex.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			int totalSize = 0;
			int __startIndex = __index;
			bool unpack_ok = false;
			unpack_ok = __index + 4 <= __indexLimit;
			if (unpack_ok) {
				// unpack total struct size
				totalSize = __wireBytes[__index++] << 24 | __wireBytes[__index++] << 16 | __wireBytes[__index++] << 8 | __wireBytes[__index++];
				// A size of 4 or less cannot hold any field, and a size that runs past
				// __indexLimit would read outside the caller's region, so both are rejected.
				if (totalSize <= 4 /* size of 'totalSize' field */ || __startIndex+totalSize > __indexLimit) {
					unpack_ok = false;
				}
				else
				{
					// Limit the region within the bytes which we can unpack to just the region containing
					// this struct
					__indexLimit = __startIndex + totalSize;
					// a struct that ends early keeps the remaining fields as they are
					unpack_ok = __index + 4 <= __indexLimit;
					// The struct may end at any field boundary. That counts as success, and later
					// fields keep their previous values, not defaults.
					if (!unpack_ok) {
						unpack_ok = __index == __indexLimit;
					} else {
						// unpack macAddress length
						uint macAddress_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
						// The length counts the null byte too. It is compared as unsigned, so a
						// huge prefix fails here instead of wrapping to a negative int.
						unpack_ok = macAddress_length /* macAddress length */ <= (uint)(__indexLimit - __index);
						if (unpack_ok) {
							// unpack macAddress
							if (macAddress_length > 1) {
								/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
								this.macAddress = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)macAddress_length - 1 /* count */);
							}
							else {
								// use empty string sentinel for unpack
								this.macAddress = string.Empty;
							}
							// Advances past the text and its null byte, and the null byte is never
							// checked.
							__index += (int)macAddress_length;
							unpack_ok = __index + 4 <= __indexLimit;
							if (!unpack_ok) {
								unpack_ok = __index == __indexLimit;
							} else {
								// unpack linkStatus
								this.linkStatus = (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)(__wireBytes[__index++] << 24 | __wireBytes[__index++] << 16 | __wireBytes[__index++] << 8 | __wireBytes[__index++]);
								unpack_ok = __index + 4 <= __indexLimit;
								if (!unpack_ok) {
									unpack_ok = __index == __indexLimit;
								} else {
									// unpack addressSource
									this.addressSource = (IPAddressSourceType)(__wireBytes[__index++] << 24 | __wireBytes[__index++] << 16 | __wireBytes[__index++] << 8 | __wireBytes[__index++]);
									unpack_ok = __index + 4 <= __indexLimit;
									if (!unpack_ok) {
										unpack_ok = __index == __indexLimit;
									} else {
										// unpack ip length
										uint ip_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
										unpack_ok = ip_length /* ip length */ <= (uint)(__indexLimit - __index);
										if (unpack_ok) {
											// unpack ip
											if (ip_length > 1) {
												/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
												this.ip = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)ip_length - 1 /* count */);
											}
											else {
												// use empty string sentinel for unpack
												this.ip = string.Empty;
											}
											__index += (int)ip_length;
											unpack_ok = __index + 4 <= __indexLimit;
											if (!unpack_ok) {
												unpack_ok = __index == __indexLimit;
											} else {
												// unpack netmask length
												uint netmask_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
												unpack_ok = netmask_length /* netmask length */ <= (uint)(__indexLimit - __index);
												if (unpack_ok) {
													// unpack netmask
													if (netmask_length > 1) {
														/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
														this.netmask = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)netmask_length - 1 /* count */);
													}
													else {
														// use empty string sentinel for unpack
														this.netmask = string.Empty;
													}
													__index += (int)netmask_length;
													unpack_ok = __index + 4 <= __indexLimit;
													if (!unpack_ok) {
														unpack_ok = __index == __indexLimit;
													} else {
														// unpack dhcpLeaseObtainedDate length
														uint dhcpLeaseObtainedDate_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
														unpack_ok = dhcpLeaseObtainedDate_length /* dhcpLeaseObtainedDate length */ <= (uint)(__indexLimit - __index);
														if (unpack_ok) {
															// unpack dhcpLeaseObtainedDate
															if (dhcpLeaseObtainedDate_length > 1) {
																/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
																this.dhcpLeaseObtainedDate = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)dhcpLeaseObtainedDate_length - 1 /* count */);
															}
															else {
																// use empty string sentinel for unpack
																this.dhcpLeaseObtainedDate = string.Empty;
															}
															__index += (int)dhcpLeaseObtainedDate_length;
															unpack_ok = __index + 4 <= __indexLimit;
															if (!unpack_ok) {
																unpack_ok = __index == __indexLimit;
															} else {
																// unpack dhcpLeaseExpiresDate length
																uint dhcpLeaseExpiresDate_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
																unpack_ok = dhcpLeaseExpiresDate_length /* dhcpLeaseExpiresDate length */ <= (uint)(__indexLimit - __index);
																if (unpack_ok) {
																	// unpack dhcpLeaseExpiresDate
																	if (dhcpLeaseExpiresDate_length > 1) {
																		/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
																		this.dhcpLeaseExpiresDate = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)dhcpLeaseExpiresDate_length - 1 /* count */);
																	}
																	else {
																		// use empty string sentinel for unpack
																		this.dhcpLeaseExpiresDate = string.Empty;
																	}
																	__index += (int)dhcpLeaseExpiresDate_length;
																	unpack_ok = __index + 4 <= __indexLimit;
																	if (!unpack_ok) {
																		unpack_ok = __index == __indexLimit;
																	} else {
																		// unpack gateway length
																		uint gateway_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
																		unpack_ok = gateway_length /* gateway length */ <= (uint)(__indexLimit - __index);
																		if (unpack_ok) {
																			// unpack gateway
																			if (gateway_length > 1) {
																				/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
																				this.gateway = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)gateway_length - 1 /* count */);
																			}
																			else {
																				// use empty string sentinel for unpack
																				this.gateway = string.Empty;
																			}
																			__index += (int)gateway_length;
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
			// Success always leaves __index at the declared end, even if fewer bytes were read, so
			// the caller stays aligned with the next item.
			if (unpack_ok) {
				__index = __startIndex + totalSize;
			} else {
				__index = __startIndex;
			}
			return unpack_ok;
		}
	
		/// <summary>
		/// The buffer is sized by WireByteSize and the same value is written as the total size, so
		/// both stay in step.
		/// </summary>
		public byte[] PackWireBytes() {
			int structSize = this.WireByteSize;
			byte[] __wb = new byte[structSize];
			int __dummy = 0;
			PackWireBytes(__wb, ref __dummy, structSize);
			return (__wb);
		}
	
		/// <summary>
		/// __destination must have at least WireByteSize bytes free from __index. Otherwise the
		/// array write throws partway through, leaving a partly written region.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index) {
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
			
		/// <summary>
		/// __structSize is written as given and is not checked against the bytes actually written.
		/// Strings must not change between measuring and packing.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
			__destination[__index++] = (byte)(__structSize >> 24);
				__destination[__index++] = (byte)(__structSize >> 16);
				__destination[__index++] = (byte)(__structSize >> 8);
				__destination[__index++] = (byte)__structSize;
			// encode unencoded string to byte[] in UTF8
			byte[] macAddress_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.macAddress);
			/* macAddress */
			int macAddress_string_wire_length = macAddress_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			// All integers go out big-endian, most significant byte first, to match the shifts in
			// UnpackWireBytes.
			__destination[__index++] = (byte)(macAddress_string_wire_length >> 24);
				__destination[__index++] = (byte)(macAddress_string_wire_length >> 16);
				__destination[__index++] = (byte)(macAddress_string_wire_length >> 8);
				__destination[__index++] = (byte)macAddress_string_wire_length;
			macAddress_utf8bytes.CopyTo(__destination, __index);
			__index += macAddress_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
			// The enum is packed as its 32-bit value. An unsigned shift keeps negative values from
			// sign-filling the high bytes.
			__destination[__index++] = (byte)((int)this.linkStatus >>> 24);
				__destination[__index++] = (byte)((int)this.linkStatus >>> 16);
				__destination[__index++] = (byte)((int)this.linkStatus >>> 8);
				__destination[__index++] = (byte)this.linkStatus;
			__destination[__index++] = (byte)((int)this.addressSource >>> 24);
				__destination[__index++] = (byte)((int)this.addressSource >>> 16);
				__destination[__index++] = (byte)((int)this.addressSource >>> 8);
				__destination[__index++] = (byte)this.addressSource;
			// encode unencoded string to byte[] in UTF8
			byte[] ip_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.ip);
			/* ip */
			int ip_string_wire_length = ip_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			__destination[__index++] = (byte)(ip_string_wire_length >> 24);
				__destination[__index++] = (byte)(ip_string_wire_length >> 16);
				__destination[__index++] = (byte)(ip_string_wire_length >> 8);
				__destination[__index++] = (byte)ip_string_wire_length;
			ip_utf8bytes.CopyTo(__destination, __index);
			__index += ip_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
			// encode unencoded string to byte[] in UTF8
			byte[] netmask_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.netmask);
			/* netmask */
			int netmask_string_wire_length = netmask_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			__destination[__index++] = (byte)(netmask_string_wire_length >> 24);
				__destination[__index++] = (byte)(netmask_string_wire_length >> 16);
				__destination[__index++] = (byte)(netmask_string_wire_length >> 8);
				__destination[__index++] = (byte)netmask_string_wire_length;
			netmask_utf8bytes.CopyTo(__destination, __index);
			__index += netmask_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
			// encode unencoded string to byte[] in UTF8
			byte[] dhcpLeaseObtainedDate_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.dhcpLeaseObtainedDate);
			/* dhcpLeaseObtainedDate */
			int dhcpLeaseObtainedDate_string_wire_length = dhcpLeaseObtainedDate_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			__destination[__index++] = (byte)(dhcpLeaseObtainedDate_string_wire_length >> 24);
				__destination[__index++] = (byte)(dhcpLeaseObtainedDate_string_wire_length >> 16);
				__destination[__index++] = (byte)(dhcpLeaseObtainedDate_string_wire_length >> 8);
				__destination[__index++] = (byte)dhcpLeaseObtainedDate_string_wire_length;
			dhcpLeaseObtainedDate_utf8bytes.CopyTo(__destination, __index);
			__index += dhcpLeaseObtainedDate_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
			// encode unencoded string to byte[] in UTF8
			byte[] dhcpLeaseExpiresDate_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.dhcpLeaseExpiresDate);
			/* dhcpLeaseExpiresDate */
			int dhcpLeaseExpiresDate_string_wire_length = dhcpLeaseExpiresDate_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			__destination[__index++] = (byte)(dhcpLeaseExpiresDate_string_wire_length >> 24);
				__destination[__index++] = (byte)(dhcpLeaseExpiresDate_string_wire_length >> 16);
				__destination[__index++] = (byte)(dhcpLeaseExpiresDate_string_wire_length >> 8);
				__destination[__index++] = (byte)dhcpLeaseExpiresDate_string_wire_length;
			dhcpLeaseExpiresDate_utf8bytes.CopyTo(__destination, __index);
			__index += dhcpLeaseExpiresDate_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
			// encode unencoded string to byte[] in UTF8
			byte[] gateway_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.gateway);
			/* gateway */
			int gateway_string_wire_length = gateway_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			__destination[__index++] = (byte)(gateway_string_wire_length >> 24);
				__destination[__index++] = (byte)(gateway_string_wire_length >> 16);
				__destination[__index++] = (byte)(gateway_string_wire_length >> 8);
				__destination[__index++] = (byte)gateway_string_wire_length;
			gateway_utf8bytes.CopyTo(__destination, __index);
			__index += gateway_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
		}
	
		/// <summary>
		/// Enums are written by name, not number. A value with no named member becomes its number
		/// in text, which Enum.Parse in FromJson also accepts.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson() {
			return new System.Text.Json.Nodes.JsonObject(new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>[] {
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("macAddress", this.macAddress),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("linkStatus", this.linkStatus.ToString()),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("addressSource", this.addressSource.ToString()),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("ip", this.ip),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("netmask", this.netmask),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("dhcpLeaseObtainedDate", this.dhcpLeaseObtainedDate),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("dhcpLeaseExpiresDate", this.dhcpLeaseExpiresDate),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("gateway", this.gateway)
			});
		}
	
		/// <summary>
		/// Enum.Parse throws on an unknown name or a missing key. Fields assigned before the
		/// failure keep their new values.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
			this.macAddress = (string)jvalue["macAddress"];
			this.linkStatus = (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LinkState), jvalue["linkStatus"].ToString());
			this.addressSource = (IPAddressSourceType)System.Enum.Parse(typeof(IPAddressSourceType), jvalue["addressSource"].ToString());
			this.ip = (string)jvalue["ip"];
			this.netmask = (string)jvalue["netmask"];
			this.dhcpLeaseObtainedDate = (string)jvalue["dhcpLeaseObtainedDate"];
			this.dhcpLeaseExpiresDate = (string)jvalue["dhcpLeaseExpiresDate"];
			this.gateway = (string)jvalue["gateway"];
		}
	
		/// <summary>
		/// A non-null argument of another type throws InvalidCastException from the cast below
		/// rather than returning false. String comparison is ordinal and case-sensitive.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			if (null == __otherObj) {
				return false;
			}
			NetworkInterfaceStatusType other = (NetworkInterfaceStatusType)__otherObj;
	
			if (this.macAddress != other.macAddress) {
				return false;
			}
	
			if (this.linkStatus != other.linkStatus) {
				return false;
			}
	
			if (this.addressSource != other.addressSource) {
				return false;
			}
	
			if (this.ip != other.ip) {
				return false;
			}
	
			if (this.netmask != other.netmask) {
				return false;
			}
	
			if (this.dhcpLeaseObtainedDate != other.dhcpLeaseObtainedDate) {
				return false;
			}
	
			if (this.dhcpLeaseExpiresDate != other.dhcpLeaseExpiresDate) {
				return false;
			}
	
			if (this.gateway != other.gateway) {
				return false;
			}
	
			return true;
		}
	}
}
