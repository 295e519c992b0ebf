#nullable disable
using System;
using System.Text.Json.Nodes;
using BaCmdPipeInterpreter;

namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
    /*-------------------------------------------------------------------------
     * Class NetMgrVoIP2InterfaceConfig
     *
     * This class stores a single network interface configuration.
     *-------------------------------------------------------------------------*/

    /// <summary>
    /// Class NetMgrVoIP2InterfaceConfig.
    /// </summary>
    /// <seealso cref="IBAWireStructMarshalingClass" />
    /// <seealso cref="IBAJsonClass" />
    /// <seealso cref="IBAObjectClass" />
    public sealed class NetMgrVoIP2InterfaceConfig: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The automatic ip enabled
        /// </summary>
        private Boolean autoIPEnabled;
        /// <summary>
        /// The ip
        /// </summary>
        private String ip;
        /// <summary>
        /// The netmask
        /// </summary>
        private String netmask;
        /// <summary>
        /// The gateway ip address
        /// </summary>
        private String gatewayIPAddress;
        /// <summary>
        /// The DNS configuration
        /// </summary>
        private DNSConfigType dNSConfig;
        /// <summary>
        /// The use vlan
        /// </summary>
        private Boolean useVLAN;
        /// <summary>
        /// The v lan identifier
        /// </summary>
        private UInt32 vLANId;
        /// <summary>
        /// The provisioning server host
        /// </summary>
        private NetMgrProvisioningServerHostType provisioningServerHost;
        /// <summary>
        /// The manual address
        /// </summary>
        private String manualAddress;
        /// <summary>
        /// The d HCP custom option
        /// </summary>
        private UInt16 dHCPCustomOption;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetMgrVoIP2InterfaceConfig"/> class.
        /// </summary>
        public NetMgrVoIP2InterfaceConfig()
        {
            autoIPEnabled = false;
            ip = String.Empty;
            netmask = String.Empty;
            gatewayIPAddress = String.Empty;
            dNSConfig = new DNSConfigType();
            useVLAN = false;
            vLANId = 0;
            provisioningServerHost = NetMgrProvisioningServerHostType.INVALID_NETMGRPROVISIONINGSERVERHOSTTYPE;
            manualAddress = String.Empty;
            dHCPCustomOption = 0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic ip enabled].
        /// </summary>
        public Boolean AutoIPEnabled
        {
            get { return autoIPEnabled; }
            set { autoIPEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the ip.
        /// </summary>
        public String Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        /// <summary>
        /// Gets or sets the netmask.
        /// </summary>
        public String Netmask
        {
            get { return netmask; }
            set { netmask = value; }
        }

        /// <summary>
        /// Gets or sets the gateway ip address.
        /// </summary>
        public String GatewayIPAddress
        {
            get { return gatewayIPAddress; }
            set { gatewayIPAddress = value; }
        }

        /// <summary>
        /// Gets the DNS configuration.
        /// </summary>
        public DNSConfigType DNSConfig
        {
            get { return dNSConfig; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use vlan].
        /// </summary>
        public Boolean UseVLAN
        {
            get { return useVLAN; }
            set { useVLAN = value; }
        }

        /// <summary>
        /// Gets or sets the v lan identifier.
        /// </summary>
        public UInt32 VLANId
        {
            get { return vLANId; }
            set { vLANId = value; }
        }

        /// <summary>
        /// Gets or sets the provisioning server host.
        /// </summary>
        public NetMgrProvisioningServerHostType ProvisioningServerHost
        {
            get { return provisioningServerHost; }
            set { provisioningServerHost = value; }
        }

        /// <summary>
        /// Gets or sets the manual address.
        /// </summary>
        public String ManualAddress
        {
            get { return manualAddress; }
            set { manualAddress = value; }
        }

        /// <summary>
        /// Gets or sets the d HCP custom option.
        /// </summary>
        public UInt16 DHCPCustomOption
        {
            get { return dHCPCustomOption; }
            set { dHCPCustomOption = value; }
        }


        /*-------------------------------------------------------------------------
         * Public Interface for IBAWireStructMarshalingClass
         *-------------------------------------------------------------------------*/

        /// <summary>
        /// Gets the size as transmitted over the wire.
        /// </summary>
        /// <value>The size of the wire byte.</value>
        public Int32 WireByteSize
        {
            get
            {
                return 22 //language lib delimiters plus constant sized members
                        + ((System.Text.Encoding.UTF8.GetBytes(ip).Length) + 5) //delimiters plus value
                        + ((System.Text.Encoding.UTF8.GetBytes(netmask).Length) + 5) //delimiters plus value
                        + ((System.Text.Encoding.UTF8.GetBytes(gatewayIPAddress).Length) + 5) //delimiters plus value
                        + dNSConfig.WireByteSize
                        + ((System.Text.Encoding.UTF8.GetBytes(manualAddress).Length) + 5); //delimiters plus value
            }
        }
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value><c>true</c> if [size is constant]; otherwise, <c>false</c>.</value>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns>Type.</returns>
        public Type ValueType()
        {
            return typeof(NetMgrVoIP2InterfaceConfig);
        }
        /// <summary>
        /// Gets as value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public System.Object AsValue()
        {
            return this;
        }
        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __tempIndex = 0;
            return this.UnpackWireBytes(__wireBytes, ref __tempIndex, __wireBytes.Length);
        }

        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *  __index - [in/out] (Int32)
         *      The index where this object's bytes are located.
         *  __indexLimit - [in] (Int32)
         *      The maximum index of __wireBytes to read from.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *	This method works from __index up to __indexLimit.  __index will be
         *	updated to the next element on a successful unpacking.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, 
                                                                Int32 __indexLimit)
        {
            // All reads go through __tempIndex, so the caller's index is untouched on failure.
            // Fields already assigned before a failure keep their new values, though.
            Int32 __tempIndex = __index;
            Int32 __structSize = 0;
            Boolean __unpackSuccess = (__tempIndex + sizeof(UInt32) <= __indexLimit);

            if (__unpackSuccess)
            {
                __structSize = ((__wireBytes[__tempIndex] << 24) | 
                                (__wireBytes[__tempIndex + 1] << 16) | 
                                (__wireBytes[__tempIndex + 2] << 8) | 
                                (__wireBytes[__tempIndex + 3]));
                __tempIndex += sizeof(Int32);
                
                // A size of 4 or less cannot hold anything past its own prefix, so it is rejected.
                // The index + size check keeps a declared size from reaching past the caller's
                // limit.
                if ((__structSize <= sizeof(Int32)) || 
                                        ((__index + __structSize) > __indexLimit))
                {
                    // Not transmitting enough bytes 
                    // Requested Trandsmission Size Greater than Available Packet
                    // Space
                    __unpackSuccess = false;
                }
                else
                {
                    // The struct size is used to compute where in the bytestream
                    // the next member of the struct or class is to follow.  Use
                    // this as an opportunity to bound __indexLimit
                    __indexLimit = (__index + __structSize);
                    // Each member is optional at the tail. If the bounded record ends exactly at a
                    // member boundary, unpacking succeeds, and that member and every later one
                    // keep their current values. An end that falls part way through a member is a
                    // failure.
                    if (__tempIndex + sizeof(UInt32) > __indexLimit)
                    {
						// There's no space for this member.  If the bytestream
						// ends here, return true.
						__unpackSuccess = (__tempIndex == __indexLimit);
                    }
                    else
                    {
						// Any nonzero byte in the 4-byte field reads as true, though pack only
						// ever writes 0 or 1 in the last byte.
						autoIPEnabled = (__wireBytes[__tempIndex] 
                                                != (byte) 0) ||
											(__wireBytes[__tempIndex + 1] 
                                                != (byte) 0) ||
											(__wireBytes[__tempIndex + 2] 
                                                != (byte) 0) ||
											(__wireBytes[__tempIndex + 3] 
                                                != (byte) 0);
						__tempIndex += sizeof(Int32);
						if (__tempIndex + sizeof(UInt32) > __indexLimit)
						{
							// There's no space for this member.  If the bytestream
							// ends here, return true.
							__unpackSuccess = 
                                (__tempIndex == __indexLimit);
						}
						else
						{
							// UNPACKING STRING
							// For a String, length (including null) is packed as 
                            // UInt32, followed by Characters
							UInt32 __ipLength = (UInt32) 
                                        ((__wireBytes[__tempIndex] << 24) + 
                                        (__wireBytes[__tempIndex + 1] << 16) + 
                                        (__wireBytes[__tempIndex + 2] << 8) + 
                                        (__wireBytes[__tempIndex + 3]));
							__tempIndex += sizeof(UInt32);
							
							// The length is unsigned and is added to an Int32. A huge declared
							// length makes the sum exceed the limit, so the member is rejected
							// instead of being read out of range.
							if (__tempIndex + __ipLength > __indexLimit)
							{
								// Transmission string size greater than 
                                // available space for packet
								__unpackSuccess = false;
							}
							else
							{
								if (__ipLength > 1)
								{
									ip = System.Text.Encoding.UTF8.GetString(
		                            __wireBytes, 
		                            __tempIndex, 
		                            (int) (__ipLength - 1));
								}
								else
								{
									ip = String.Empty;
								}

								__tempIndex += (Int32) __ipLength;

								if (__tempIndex + sizeof(UInt32) > __indexLimit)
								{
									// There's no space for this member.  If the 
                                    // bytestream ends here, return true.
									__unpackSuccess = 
                                                (__tempIndex == __indexLimit);
								}
								else
								{
									// UNPACKING STRING
									// For a String, length (including null) is 
                                    // packed as UInt32, followed by Characters
									UInt32 __netmaskLength = (UInt32) 
                                            ((__wireBytes[__tempIndex] << 24) +
                                            (__wireBytes[__tempIndex + 1] << 16) +
                                            (__wireBytes[__tempIndex + 2] << 8) +
                                            (__wireBytes[__tempIndex + 3]));
									__tempIndex += sizeof(UInt32);
									
									if (__tempIndex + __netmaskLength > __indexLimit)
									{
										// Transmission string size greater than 
                                        // available space for packet
										__unpackSuccess = false;
									}
									else
									{
										if (__netmaskLength > 1)
										{
											netmask = System.Text.Encoding.UTF8.GetString(
				                            __wireBytes, 
				                            __tempIndex, 
				                            (int) (__netmaskLength - 1));
										}
										else
										{
											netmask = String.Empty;
										}

										__tempIndex += (Int32) __netmaskLength;

										if (__tempIndex + sizeof(UInt32) > __indexLimit)
										{
											// There's no space for this member.  If the 
                                            // bytestream ends here, return true.
											__unpackSuccess = 
                                                (__tempIndex == __indexLimit);
										}
										else
										{
											// UNPACKING STRING
											// For a String, length (including null) is 
                                            // packed as UInt32, followed by Characters
											UInt32 __gatewayIPAddressLength = (UInt32) 
		                                            ((__wireBytes[__tempIndex] << 24) +
		                                            (__wireBytes[__tempIndex + 1] << 16) +
		                                            (__wireBytes[__tempIndex + 2] << 8) +
		                                            (__wireBytes[__tempIndex + 3]));
											__tempIndex += sizeof(UInt32);
											
											if (__tempIndex + __gatewayIPAddressLength > __indexLimit)
											{
												// Transmission string size greater 
                                                // than available space for packet
												__unpackSuccess = false;
											}
											else
											{
												if (__gatewayIPAddressLength > 1)
												{
													gatewayIPAddress = System.Text.Encoding.UTF8.GetString(
						                            __wireBytes, 
						                            __tempIndex, 
						                            (int) (__gatewayIPAddressLength - 1));
												}
												else
												{
													gatewayIPAddress = String.Empty;
												}

												__tempIndex += (Int32) __gatewayIPAddressLength;

												// The nested DNS record has its own size prefix and
												// does its own bounds checks. Only the
												// end-exactly-here case is tested before calling it.
												if (__tempIndex == __indexLimit)
												{
													__unpackSuccess = true;
												}
												else if (!dNSConfig.UnpackWireBytes(
		                                                            __wireBytes, 
		                                                            ref __tempIndex,
		                                                            __indexLimit))
												{
													__unpackSuccess = false;
												}
												else if (__tempIndex + sizeof(UInt32) > __indexLimit)
												{
													// There's no space for this member.  If the 
                                                    // bytestream ends here, return true.
													__unpackSuccess = (__tempIndex == __indexLimit);
												}
												else
												{
                                                    // UNPACKING BOOL
                                                    useVLAN = ((__wireBytes[__tempIndex] != (byte) 0) ||
	                                                  (__wireBytes[__tempIndex + 1] != (byte) 0) ||
	                                                  (__wireBytes[__tempIndex + 2] != (byte) 0) ||
	                                                  (__wireBytes[__tempIndex + 3] != (byte) 0));
													__tempIndex += sizeof(UInt32);
													if (__tempIndex + sizeof(UInt32) > __indexLimit)
													{
														// There's no space for this member.  If the 
                                                        // bytestream ends here, return true.
														__unpackSuccess = (__tempIndex == __indexLimit);
													}
													else
													{
                                                        // UNPACKING FIXED-SIZE INT TYPE
                                                        vLANId = (uint) ((__wireBytes[__tempIndex] << 24) +
                                                        (__wireBytes[__tempIndex + 1] << 16) +
                                                        (__wireBytes[__tempIndex + 2] << 8) +
                                                        (__wireBytes[__tempIndex + 3]));
														__tempIndex += sizeof(UInt32);
														if (__tempIndex + sizeof(UInt32) > __indexLimit)
														{
															// There's no space for this member.  If the 
                                                            // bytestream ends here, return true.
															__unpackSuccess = (__tempIndex == __indexLimit);
														}
														else
														{
                                                            // UNPACKING ENUM
                                                            provisioningServerHost = (NetMgrProvisioningServerHostType) 
                                                                    ((__wireBytes[__tempIndex] << 24) +
                                                                     (__wireBytes[__tempIndex + 1] << 16) +
                                                                     (__wireBytes[__tempIndex + 2] << 8) +
                                                                     (__wireBytes[__tempIndex + 3]));
															__tempIndex += sizeof(Int32);
															if (__tempIndex + sizeof(UInt32) > __indexLimit)
															{
																// There's no space for this member.  If the 
                                                                // bytestream ends here, return true.
																__unpackSuccess = (__tempIndex == __indexLimit);
															}
															else
															{
                                                                // UNPACKING STRING
                                                                // For a String, length (including null) is packed as UInt32, followed by Characters
                                                                UInt32 __manualAddressLength = (uint) ((__wireBytes[__tempIndex] << 24) +
                                                                (__wireBytes[__tempIndex + 1] << 16) +
                                                                (__wireBytes[__tempIndex + 2] << 8) +
                                                                (__wireBytes[__tempIndex + 3]));
																__tempIndex += sizeof(UInt32);
																
																if (__tempIndex + __manualAddressLength > __indexLimit)
																{
																	// Transmission string size greater than available space for packet
																	__unpackSuccess = false;
																}
																else
																{
																	if (__manualAddressLength > 1)
																	{
																		manualAddress = System.Text.Encoding.UTF8.GetString(
									                            __wireBytes, 
									                            __tempIndex, 
									                            (int) (__manualAddressLength - 1));
																	}
																	else
																	{
																		manualAddress = String.Empty;
																	}

																	__tempIndex += (Int32) __manualAddressLength;

																	// This last member is 2 bytes, not 4, so the space
																	// check uses sizeof(UInt16).
																	if (__tempIndex + sizeof(UInt16) > __indexLimit)
																	{
																		// There's no space for this member.  If the 
                                                                        // bytestream ends here, return true.
																		__unpackSuccess = (__tempIndex == __indexLimit);
																	}
																	else
																	{
                                                                        // UNPACKING FIXED-SIZE INT TYPE
                                                                        dHCPCustomOption = (ushort) ((__wireBytes[__tempIndex] << 8) +
                                                                        (__wireBytes[__tempIndex + 1]));
																		__tempIndex += sizeof(UInt16);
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

            // Only update the __index if out unpacking was successful.
            if (__unpackSuccess == true)
            {
                // The index advances by the declared struct size, not by how far the fields were
                // read. Trailing bytes inside the record that this version does not understand are
                // skipped, so newer senders can add members.
                __index = __index + __structSize;
            }
            return __unpackSuccess;
        }

        /*---------------------------------------------------------------------
         * Method PackWireBytes ()
         *
         * Description:
         *	Packs class values into a byte array.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <returns>System.Byte[].</returns>
        public Byte[] PackWireBytes()
        {
            // The buffer is sized from WireByteSize, and pack writes exactly that many bytes. Any
            // change to the packed layout must be matched in WireByteSize, or the writes overrun
            // or leave stale bytes.
            Int32 __structSize = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // WireByteSize is recomputed here, which re-encodes every string. Callers packing into
            // a shared buffer need to have reserved this many bytes from __index.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /*
         * PackWireBytes()
         */
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__structSize">Size of the struct.</param>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            // The size prefix counts itself. Unpack relies on this, because it bounds the record
            // at __index + __structSize measured from the start of the prefix.
            __destination[__index++] = (Byte)((__structSize & 0xff000000) >> 24);
            __destination[__index++] = (Byte)((__structSize & 0x00ff0000) >> 16);
            __destination[__index++] = (Byte)((__structSize & 0x0000ff00) >> 8);
            __destination[__index++] = (Byte)((__structSize & 0x000000ff));
            // PACKING BOOL
            __destination[__index++] = (Byte)((Int32)0);
            __destination[__index++] = (Byte)((Int32)0);
            __destination[__index++] = (Byte)((Int32)0);
            // Booleans travel as a 4-byte big-endian integer, 0 or 1.
            __destination[__index++] = (Byte)((autoIPEnabled ? 1 : 0));
            // PACKING STRING
            // For a String, length (including null) is packed as UInt32, followed by Characters
            UInt32 __ipLengthIncludingDelimiter = (uint) (System.Text.Encoding.UTF8.GetBytes(ip).Length + 1);
            __destination[__index++] = (Byte)((__ipLengthIncludingDelimiter & 0xFF000000) >> 24);
            __destination[__index++] = (Byte)((__ipLengthIncludingDelimiter & 0x00FF0000) >> 16);
            __destination[__index++] = (Byte)((__ipLengthIncludingDelimiter & 0x0000FF00) >> 8);
            __destination[__index++] = (Byte)((__ipLengthIncludingDelimiter & 0x000000FF));
            System.Text.Encoding.UTF8.GetBytes(ip).CopyTo(__destination, __index);
            __index += (Int32) System.Text.Encoding.UTF8.GetBytes(ip).Length;
            __destination[__index++] = 0;
            // PACKING STRING
            // For a String, length (including null) is packed as UInt32, followed by Characters
            UInt32 __netmaskLengthIncludingDelimiter = (uint) (System.Text.Encoding.UTF8.GetBytes(netmask).Length + 1);
            __destination[__index++] = (Byte)((__netmaskLengthIncludingDelimiter & 0xFF000000) >> 24);
            __destination[__index++] = (Byte)((__netmaskLengthIncludingDelimiter & 0x00FF0000) >> 16);
            __destination[__index++] = (Byte)((__netmaskLengthIncludingDelimiter & 0x0000FF00) >> 8);
            __destination[__index++] = (Byte)((__netmaskLengthIncludingDelimiter & 0x000000FF));
            System.Text.Encoding.UTF8.GetBytes(netmask).CopyTo(__destination, __index);
            __index += (Int32) System.Text.Encoding.UTF8.GetBytes(netmask).Length;
            __destination[__index++] = 0;
            // PACKING STRING
            // For a String, length (including null) is packed as UInt32, followed by Characters
            UInt32 __gatewayIPAddressLengthIncludingDelimiter = (uint) (System.Text.Encoding.UTF8.GetBytes(gatewayIPAddress).Length + 1);
            __destination[__index++] = (Byte)((__gatewayIPAddressLengthIncludingDelimiter & 0xFF000000) >> 24);
            __destination[__index++] = (Byte)((__gatewayIPAddressLengthIncludingDelimiter & 0x00FF0000) >> 16);
            __destination[__index++] = (Byte)((__gatewayIPAddressLengthIncludingDelimiter & 0x0000FF00) >> 8);
            __destination[__index++] = (Byte)((__gatewayIPAddressLengthIncludingDelimiter & 0x000000FF));
            System.Text.Encoding.UTF8.GetBytes(gatewayIPAddress).CopyTo(__destination, __index);
            __index += (Int32) System.Text.Encoding.UTF8.GetBytes(gatewayIPAddress).Length;
            __destination[__index++] = 0;
            // The DNS record writes its own size prefix and body and advances __index past them.
            dNSConfig.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (Byte)((Int32)0);
            __destination[__index++] = (Byte)((Int32)0);
            __destination[__index++] = (Byte)((Int32)0);
            // PACKING BOOL
            __destination[__index++] = (Byte)((useVLAN ? 1 : 0));
            // PACKING FIXED-SIZE INT TYPE
            __destination[__index++] = (Byte)((vLANId & 0xFF000000) >> 24);
            __destination[__index++] = (Byte)((vLANId & 0x00FF0000) >> 16);
            __destination[__index++] = (Byte)((vLANId & 0x0000FF00) >> 8);
            __destination[__index++] = (Byte)((vLANId & 0x000000FF));
            // PACKING ENUM
            __destination[__index++] = (Byte)((int)provisioningServerHost >> 24 & 0xff);
            __destination[__index++] = (Byte)((int)provisioningServerHost >> 16 & 0xff);
            __destination[__index++] = (Byte)((int)provisioningServerHost >> 8 & 0xff);
            __destination[__index++] = (Byte)((int)provisioningServerHost & 0xff);
            // PACKING STRING
            // For a String, length (including null) is packed as UInt32, followed by Characters
            UInt32 __manualAddressLengthIncludingDelimiter = (uint) (System.Text.Encoding.UTF8.GetBytes(manualAddress).Length + 1);
            __destination[__index++] = (Byte)((__manualAddressLengthIncludingDelimiter & 0xFF000000) >> 24);
            __destination[__index++] = (Byte)((__manualAddressLengthIncludingDelimiter & 0x00FF0000) >> 16);
            __destination[__index++] = (Byte)((__manualAddressLengthIncludingDelimiter & 0x0000FF00) >> 8);
            __destination[__index++] = (Byte)((__manualAddressLengthIncludingDelimiter & 0x000000FF));
            System.Text.Encoding.UTF8.GetBytes(manualAddress).CopyTo(__destination, __index);
            __index += (Int32) System.Text.Encoding.UTF8.GetBytes(manualAddress).Length;
            __destination[__index++] = 0;
            // PACKING FIXED-SIZE INT TYPE
            __destination[__index++] = (Byte)((dHCPCustomOption & 0xFF00) >> 8);
            __destination[__index++] = (Byte)((dHCPCustomOption & 0x00FF));
        }
        /// <summary>
        /// To the json.
        /// </summary>
        /// <returns>System.Text.Json.Nodes.JsonNode.</returns>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
            {
                {"autoIPEnabled", autoIPEnabled},
                {"ip", ip},
                {"netmask", netmask},
                {"gatewayIPAddress", gatewayIPAddress},
                {"dNSConfig", dNSConfig.ToJson()},
                {"useVLAN", useVLAN},
                {"vLANId", vLANId},
                {"provisioningServerHost", provisioningServerHost.ToString()},
                {"manualAddress", manualAddress},
                {"dHCPCustomOption", dHCPCustomOption},
            };
        }
        /// <summary>
        /// Froms the json.
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The explicit JsonNode casts throw if a key is missing or has the wrong JSON type.
            // The string casts return null for a missing key, and a null string would later fail
            // in WireByteSize and pack.
            autoIPEnabled = (Boolean) jvalue["autoIPEnabled"];
            ip = (String) jvalue["ip"];
            netmask = (String) jvalue["netmask"];
            gatewayIPAddress = (String) jvalue["gatewayIPAddress"];
            dNSConfig.FromJson(jvalue["dNSConfig"]);
            useVLAN = (Boolean) jvalue["useVLAN"];
            vLANId = (UInt32) jvalue["vLANId"];
            // JSON carries the enum by name, as written by ToJson. An unknown name makes
            // Enum.Parse throw. A missing key makes the ToString call throw on null.
            provisioningServerHost = (NetMgrProvisioningServerHostType) Enum.Parse(typeof(NetMgrProvisioningServerHostType), (String) jvalue["provisioningServerHost"].ToString());
            manualAddress = (String) jvalue["manualAddress"];
            dHCPCustomOption = (UInt16) jvalue["dHCPCustomOption"];
        }


        /// <summary>
        /// Values the equals.
        /// </summary>
        /// <param name="__otherObj">The other object.</param>
        /// <returns><c>true</c> if equal, <c>false</c> otherwise.</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // The cast below throws InvalidCastException if the other object is a different wire
            // class. Only null is turned into a false result.
            if (__otherObj == null)
            {
                return false;
            }
            NetMgrVoIP2InterfaceConfig __castedOtherStruct;
            __castedOtherStruct = (NetMgrVoIP2InterfaceConfig)__otherObj;
            {
                if (this.autoIPEnabled != __castedOtherStruct.autoIPEnabled)
                {
                    return false;
                }
            }
            // Strings compare by ordinal value with ==, so "" and null are unequal.
            if (this.ip != __castedOtherStruct.ip)
            {
                return false;
            }
            if (this.netmask != __castedOtherStruct.netmask)
            {
                return false;
            }
            if (this.gatewayIPAddress != __castedOtherStruct.gatewayIPAddress)
            {
                return false;
            }
            if (!(this.dNSConfig.ValueEquals(__castedOtherStruct.dNSConfig)))
            {
                return false;
            }
            {
                if (this.useVLAN != __castedOtherStruct.useVLAN)
                {
                    return false;
                }
            }
            {
                if (this.vLANId != __castedOtherStruct.vLANId)
                {
                    return false;
                }
            }
            {
                if (this.provisioningServerHost != __castedOtherStruct.provisioningServerHost)
                {
                    return false;
                }
            }
            if (this.manualAddress != __castedOtherStruct.manualAddress)
            {
                return false;
            }
            {
                if (this.dHCPCustomOption != __castedOtherStruct.dHCPCustomOption)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /*-------------------------------------------------------------------------
     * Class NetMgrVoIP2InterfaceStatus
     *
     * This class stores a single network interface status.
     *-------------------------------------------------------------------------*/

    /// <summary>
    /// Class NetMgrVoIP2InterfaceStatus.
    /// </summary>
    /// <seealso cref="IBAWireStructMarshalingClass" />
    /// <seealso cref="IBAJsonClass" />
    /// <seealso cref="IBAObjectClass" />
    public sealed class NetMgrVoIP2InterfaceStatus: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The if status
        /// </summary>
        private NetworkInterfaceStatusType ifStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetMgrVoIP2InterfaceStatus"/> class.
        /// </summary>
        public NetMgrVoIP2InterfaceStatus()
        {
            ifStatus = new NetworkInterfaceStatusType();
        }

        /// <summary>
        /// Gets the if status.
        /// </summary>
        public NetworkInterfaceStatusType IfStatus
        {
            get { return ifStatus; }
        }


        /*-------------------------------------------------------------------------
         * Public Interface for IBAWireStructMarshalingClass
         *-------------------------------------------------------------------------*/

        /// <summary>
        /// Gets the size as transmitted over the wire.
        /// </summary>
        /// <value>The size of the wire byte.</value>
        public Int32 WireByteSize
        {
            get
            {
                // The 4 bytes are this record's own size prefix. The nested status record
                // contributes its own prefix and contents.
                return 4 //language lib delimiters plus constant sized members
                        + ifStatus.WireByteSize;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value><c>true</c> if [size is constant]; otherwise, <c>false</c>.</value>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns>Type.</returns>
        public Type ValueType()
        {
            return typeof(NetMgrVoIP2InterfaceStatus);
        }
        /// <summary>
        /// Gets as value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public System.Object AsValue()
        {
            return this;
        }
        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __tempIndex = 0;
            return this.UnpackWireBytes(__wireBytes, ref __tempIndex, __wireBytes.Length);
        }

        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *  __index - [in/out] (Int32)
         *      The index where this object's bytes are located.
         *  __indexLimit - [in] (Int32)
         *      The maximum index of __wireBytes to read from.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *	This method works from __index up to __indexLimit.  __index will be
         *	updated to the next element on a successful unpacking.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, 
                                                                Int32 __indexLimit)
        {
            Int32 __tempIndex = __index;
            Int32 __structSize = 0;
            Boolean __unpackSuccess = (__tempIndex + sizeof(UInt32) <= __indexLimit);

            if (__unpackSuccess)
            {
                __structSize = ((__wireBytes[__tempIndex] << 24) | 
                                (__wireBytes[__tempIndex + 1] << 16) | 
                                (__wireBytes[__tempIndex + 2] << 8) | 
                                (__wireBytes[__tempIndex + 3]));
                __tempIndex += sizeof(Int32);
                
                if ((__structSize <= sizeof(Int32)) || 
                                        ((__index + __structSize) > __indexLimit))
                {
                    // Not transmitting enough bytes 
                    // Requested Trandsmission Size Greater than Available Packet
                    // Space
                    __unpackSuccess = false;
                }
                else
                {
                    // The struct size is used to compute where in the bytestream
                    // the next member of the struct or class is to follow.  Use
                    // this as an opportunity to bound __indexLimit
                    __indexLimit = (__index + __structSize);
                    // An outer record holding only its prefix is accepted, and the nested member
                    // keeps its current values.
                    if (__tempIndex == __indexLimit)
                    {
                        __unpackSuccess = true;
                    }
                    else if (!ifStatus.UnpackWireBytes(__wireBytes, 
		                                                ref __tempIndex,
		                                                __indexLimit))
                    {
                        __unpackSuccess = false;
                    }
                }
            }

            // Only update the __index if out unpacking was successful.
            if (__unpackSuccess == true)
            {
                __index = __index + __structSize;
            }
            return __unpackSuccess;
        }

        /*---------------------------------------------------------------------
         * Method PackWireBytes ()
         *
         * Description:
         *	Packs class values into a byte array.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <returns>System.Byte[].</returns>
        public Byte[] PackWireBytes()
        {
            Int32 __structSize = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /*
         * PackWireBytes()
         */
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__structSize">Size of the struct.</param>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)((__structSize & 0xff000000) >> 24);
            __destination[__index++] = (Byte)((__structSize & 0x00ff0000) >> 16);
            __destination[__index++] = (Byte)((__structSize & 0x0000ff00) >> 8);
            __destination[__index++] = (Byte)((__structSize & 0x000000ff));
            ifStatus.PackWireBytes(__destination, ref __index);
        }
        /// <summary>
        /// To the json.
        /// </summary>
        /// <returns>System.Text.Json.Nodes.JsonNode.</returns>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
            {
                {"ifStatus", ifStatus.ToJson()},
            };
        }
        /// <summary>
        /// Froms the json.
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            ifStatus.FromJson(jvalue["ifStatus"]);
        }

    
        /// <summary>
        /// Values the equals.
        /// </summary>
        /// <param name="__otherObj">The other object.</param>
        /// <returns><c>true</c> if equal, <c>false</c> otherwise.</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            NetMgrVoIP2InterfaceStatus __castedOtherStruct;
            __castedOtherStruct = (NetMgrVoIP2InterfaceStatus)__otherObj;
            {
                if (!(this.ifStatus.ValueEquals(__castedOtherStruct.ifStatus)))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /*-------------------------------------------------------------------------
     * Class NetMgrVoIP2NetworkConfig
     *
     * This class stores a single network configuration.
     *-------------------------------------------------------------------------*/

    /// <summary>
    /// Class NetMgrVoIP2NetworkConfig.
    /// </summary>
    /// <seealso cref="IBAWireStructMarshalingClass" />
    /// <seealso cref="IBAJsonClass" />
    /// <seealso cref="IBAObjectClass" />
    public sealed class NetMgrVoIP2NetworkConfig: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The interface configuration
        /// </summary>
        private NetMgrVoIP2InterfaceConfig interfaceConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetMgrVoIP2NetworkConfig"/> class.
        /// </summary>
        public NetMgrVoIP2NetworkConfig()
        {
            interfaceConfig = new NetMgrVoIP2InterfaceConfig();
        }

        /// <summary>
        /// Gets the interface configuration.
        /// </summary>
        public NetMgrVoIP2InterfaceConfig InterfaceConfig
        {
            get { return interfaceConfig; }
        }


        /*-------------------------------------------------------------------------
         * Public Interface for IBAWireStructMarshalingClass
         *-------------------------------------------------------------------------*/

        /// <summary>
        /// Gets the size as transmitted over the wire.
        /// </summary>
        /// <value>The size of the wire byte.</value>
        public Int32 WireByteSize
        {
            get
            {
                // The 4-byte outer prefix wraps the interface record, which carries its own
                // prefix. The wire form is therefore two nested size headers.
                return 4 //language lib delimiters plus constant sized members
                        + interfaceConfig.WireByteSize;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value><c>true</c> if [size is constant]; otherwise, <c>false</c>.</value>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns>Type.</returns>
        public Type ValueType()
        {
            return typeof(NetMgrVoIP2NetworkConfig);
        }
        /// <summary>
        /// Gets as value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public System.Object AsValue()
        {
            return this;
        }
        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __tempIndex = 0;
            return this.UnpackWireBytes(__wireBytes, ref __tempIndex, __wireBytes.Length);
        }

        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *  __index - [in/out] (Int32)
         *      The index where this object's bytes are located.
         *  __indexLimit - [in] (Int32)
         *      The maximum index of __wireBytes to read from.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *	This method works from __index up to __indexLimit.  __index will be
         *	updated to the next element on a successful unpacking.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, 
                                                                Int32 __indexLimit)
        {
            Int32 __tempIndex = __index;
            Int32 __structSize = 0;
            Boolean __unpackSuccess = (__tempIndex + sizeof(UInt32) <= __indexLimit);

            if (__unpackSuccess)
            {
                __structSize = ((__wireBytes[__tempIndex] << 24) | 
                                (__wireBytes[__tempIndex + 1] << 16) | 
                                (__wireBytes[__tempIndex + 2] << 8) | 
                                (__wireBytes[__tempIndex + 3]));
                __tempIndex += sizeof(Int32);
                
                if ((__structSize <= sizeof(Int32)) || 
                                        ((__index + __structSize) > __indexLimit))
                {
                    // Not transmitting enough bytes 
                    // Requested Trandsmission Size Greater than Available Packet
                    // Space
                    __unpackSuccess = false;
                }
                else
                {
                    // The struct size is used to compute where in the bytestream
                    // the next member of the struct or class is to follow.  Use
                    // this as an opportunity to bound __indexLimit
                    __indexLimit = (__index + __structSize);
                    if (__tempIndex == __indexLimit)
                    {
                        __unpackSuccess = true;
                    }
                    else if (!interfaceConfig.UnpackWireBytes(__wireBytes, 
		                                                ref __tempIndex,
		                                                __indexLimit))
                    {
                        __unpackSuccess = false;
                    }
                }
            }

            // Only update the __index if out unpacking was successful.
            if (__unpackSuccess == true)
            {
                __index = __index + __structSize;
            }
            return __unpackSuccess;
        }

        /*---------------------------------------------------------------------
         * Method PackWireBytes ()
         *
         * Description:
         *	Packs class values into a byte array.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <returns>System.Byte[].</returns>
        public Byte[] PackWireBytes()
        {
            Int32 __structSize = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /*
         * PackWireBytes()
         */
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__structSize">Size of the struct.</param>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)((__structSize & 0xff000000) >> 24);
            __destination[__index++] = (Byte)((__structSize & 0x00ff0000) >> 16);
            __destination[__index++] = (Byte)((__structSize & 0x0000ff00) >> 8);
            __destination[__index++] = (Byte)((__structSize & 0x000000ff));
            interfaceConfig.PackWireBytes(__destination, ref __index);
        }
        /// <summary>
        /// To the json.
        /// </summary>
        /// <returns>System.Text.Json.Nodes.JsonNode.</returns>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
            {
                {"interfaceConfig", interfaceConfig.ToJson()},
            };
        }
        /// <summary>
        /// Froms the json.
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            interfaceConfig.FromJson(jvalue["interfaceConfig"]);
        }


        /// <summary>
        /// Values the equals.
        /// </summary>
        /// <param name="__otherObj">The other object.</param>
        /// <returns><c>true</c> if equal, <c>false</c> otherwise.</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            NetMgrVoIP2NetworkConfig __castedOtherStruct;
            __castedOtherStruct = (NetMgrVoIP2NetworkConfig)__otherObj;
            {
                if (!(this.interfaceConfig.ValueEquals(__castedOtherStruct.interfaceConfig)))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /*-------------------------------------------------------------------------
     * Class NetMgrVoIP2NetworkStatusType
     *
     * This class stores information of a single network interface.
     *-------------------------------------------------------------------------*/

    /// <summary>
    /// Class NetMgrVoIP2NetworkStatusType.
    /// </summary>
    /// <seealso cref="IBAWireStructMarshalingClass" />
    /// <seealso cref="IBAJsonClass" />
    /// <seealso cref="IBAObjectClass" />
    public sealed class NetMgrVoIP2NetworkStatusType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The current settings
        /// </summary>
        private NetMgrVoIP2NetworkConfig currentSettings;
        /// <summary>
        /// The interface status
        /// </summary>
        private NetMgrVoIP2InterfaceStatus interfaceStatus;
        /// <summary>
        /// The DNS status
        /// </summary>
        private DNSConfigType dnsStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetMgrVoIP2NetworkStatusType"/> class.
        /// </summary>
        public NetMgrVoIP2NetworkStatusType()
        {
            currentSettings = new NetMgrVoIP2NetworkConfig();
            interfaceStatus = new NetMgrVoIP2InterfaceStatus();
            dnsStatus = new DNSConfigType();
        }

        /// <summary>
        /// Gets the current settings.
        /// </summary>
        public NetMgrVoIP2NetworkConfig CurrentSettings
        {
            get { return currentSettings; }
        }

        /// <summary>
        /// Gets the interface status.
        /// </summary>
        public NetMgrVoIP2InterfaceStatus InterfaceStatus
        {
            get { return interfaceStatus; }
        }

        /// <summary>
        /// Gets the DNS status.
        /// </summary>
        public DNSConfigType DnsStatus
        {
            get { return dnsStatus; }
        }


        /*-------------------------------------------------------------------------
         * Public Interface for IBAWireStructMarshalingClass
         *-------------------------------------------------------------------------*/

        /// <summary>
        /// Gets the size as transmitted over the wire.
        /// </summary>
        /// <value>The size of the wire byte.</value>
        public Int32 WireByteSize
        {
            get
            {
                // The three nested records follow the 4-byte prefix back to back, in the same
                // order that pack writes them and unpack reads them.
                return 4 //language lib delimiters plus constant sized members
                        + currentSettings.WireByteSize
                        + interfaceStatus.WireByteSize
                        + dnsStatus.WireByteSize;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [size is constant].
        /// </summary>
        /// <value><c>true</c> if [size is constant]; otherwise, <c>false</c>.</value>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns>Type.</returns>
        public Type ValueType()
        {
            return typeof(NetMgrVoIP2NetworkStatusType);
        }
        /// <summary>
        /// Gets as value.
        /// </summary>
        /// <returns>System.Object.</returns>
        public System.Object AsValue()
        {
            return this;
        }
        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __tempIndex = 0;
            return this.UnpackWireBytes(__wireBytes, ref __tempIndex, __wireBytes.Length);
        }

        /*---------------------------------------------------------------------
         * Method UnpackWireBytes ()
         *
         * Parameters:
         *	__wireBytes - [in] (Byte[])
         *		The array of bytes to unpack to extract values for the object.
         *  __index - [in/out] (Int32)
         *      The index where this object's bytes are located.
         *  __indexLimit - [in] (Int32)
         *      The maximum index of __wireBytes to read from.
         *
         * Description:
         *	Unpacks bytes out of a byte array into values for the object.  False
         *	is returned if the array is not large enough to unpack all the bytes.
         *	This method works from __index up to __indexLimit.  __index will be
         *	updated to the next element on a successful unpacking.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Unpacks the wire bytes.
        /// </summary>
        /// <param name="__wireBytes">The wire bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns><c>true</c> if unpacking succeeded, <c>false</c> otherwise.</returns>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, 
                                                                Int32 __indexLimit)
        {
            Int32 __tempIndex = __index;
            Int32 __structSize = 0;
            Boolean __unpackSuccess = (__tempIndex + sizeof(UInt32) <= __indexLimit);

            if (__unpackSuccess)
            {
                __structSize = ((__wireBytes[__tempIndex] << 24) | 
                                (__wireBytes[__tempIndex + 1] << 16) | 
                                (__wireBytes[__tempIndex + 2] << 8) | 
                                (__wireBytes[__tempIndex + 3]));
                __tempIndex += sizeof(Int32);
                
                if ((__structSize <= sizeof(Int32)) || 
                                        ((__index + __structSize) > __indexLimit))
                {
                    // Not transmitting enough bytes 
                    // Requested Trandsmission Size Greater than Available Packet
                    // Space
                    __unpackSuccess = false;
                }
                else
                {
                    // The struct size is used to compute where in the bytestream
                    // the next member of the struct or class is to follow.  Use
                    // this as an opportunity to bound __indexLimit
                    __indexLimit = (__index + __structSize);
                    // As with the single-field wrappers, the record may stop after any whole
                    // nested member. The members that are not sent keep their previous values.
                    if (__tempIndex == __indexLimit)
                    {
                        __unpackSuccess = true;
                    }
                    else if (!currentSettings.UnpackWireBytes(__wireBytes, ref __tempIndex,
		                                                __indexLimit))
                    {
                        __unpackSuccess = false;
                    }
                    else if (__tempIndex == __indexLimit)
                    {
                        __unpackSuccess = true;
                    }
                    else if (!interfaceStatus.UnpackWireBytes(__wireBytes, ref __tempIndex,
		                                                __indexLimit))
                    {
                        __unpackSuccess = false;
                    }
                    else if (__tempIndex == __indexLimit)
                    {
                        __unpackSuccess = true;
                    }
                    else if (!dnsStatus.UnpackWireBytes(__wireBytes, 
		                                                ref __tempIndex,
		                                                __indexLimit))
                    {
                        __unpackSuccess = false;
                    }
                }
            }

            // Only update the __index if out unpacking was successful.
            if (__unpackSuccess == true)
            {
                __index = __index + __structSize;
            }
            return __unpackSuccess;
        }

        /*---------------------------------------------------------------------
         * Method PackWireBytes ()
         *
         * Description:
         *	Packs class values into a byte array.
         *
         *---------------------------------------------------------------------*/
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <returns>System.Byte[].</returns>
        public Byte[] PackWireBytes()
        {
            Int32 __structSize = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /*
         * PackWireBytes()
         */
        /// <summary>
        /// Packs the wire bytes.
        /// </summary>
        /// <param name="__destination">The destination.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__structSize">Size of the struct.</param>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)((__structSize & 0xff000000) >> 24);
            __destination[__index++] = (Byte)((__structSize & 0x00ff0000) >> 16);
            __destination[__index++] = (Byte)((__structSize & 0x0000ff00) >> 8);
            __destination[__index++] = (Byte)((__structSize & 0x000000ff));
            // The order is settings, then status, then DNS. It must match the unpack sequence
            // above and WireByteSize.
            currentSettings.PackWireBytes(__destination, ref __index);
            interfaceStatus.PackWireBytes(__destination, ref __index);
            dnsStatus.PackWireBytes(__destination, ref __index);
        }
        /// <summary>
        /// To the json.
        /// </summary>
        /// <returns>System.Text.Json.Nodes.JsonNode.</returns>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject()
            {
                {"currentSettings", currentSettings.ToJson()},
                {"interfaceStatus", interfaceStatus.ToJson()},
                {"dnsStatus", dnsStatus.ToJson()},
            };
        }
        /// <summary>
        /// Froms the json.
        /// </summary>
        /// <param name="jvalue">The jvalue.</param>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Each nested FromJson reads its own sub-object. A missing key passes null down, and
            // the nested indexer then throws.
            currentSettings.FromJson(jvalue["currentSettings"]);
            interfaceStatus.FromJson(jvalue["interfaceStatus"]);
            dnsStatus.FromJson(jvalue["dnsStatus"]);
        }

    
        /// <summary>
        /// Values the equals.
        /// </summary>
        /// <param name="__otherObj">The other object.</param>
        /// <returns><c>true</c> if equal, <c>false</c> otherwise.</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            NetMgrVoIP2NetworkStatusType __castedOtherStruct;
            __castedOtherStruct = (NetMgrVoIP2NetworkStatusType)__otherObj;
            {
                if (!(this.currentSettings.ValueEquals(__castedOtherStruct.currentSettings)))
                {
                    return false;
                }
            }
            {
                if (!(this.interfaceStatus.ValueEquals(__castedOtherStruct.interfaceStatus)))
                {
                    return false;
                }
            }
            {
                if (!(this.dnsStatus.ValueEquals(__castedOtherStruct.dnsStatus)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
