/*
 * Pairs a TLS version enum with a nested certificate object, and converts the pair to and from a
 * big-endian binary struct and JSON. The struct is a 4-byte total size, then the version as 4
 * bytes, then the certificate's own packed bytes, so the size covers the certificate. The
 * certificate instance is created once and never replaced; unpacking and FromJson fill it in
 * place.
 */
using System;
using System.Text.Json.Nodes;
using System.IO.Compression;
using Welvitec.CmdPipe.BOA2.BaseSharedTypes;
using Welvitec.CmdPipe.BOA2.AdvStructIntfce;
using Welvitec.CmdPipe.BOA2.StandardLibrary;


namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPTLS : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private VoIPTLSVersion version;
		private readonly VoIPCertificate cert;

		public VoIPTLS() 
		{
			version = VoIPTLSVersion.INVALID_VOIPTLSVERSION;
			cert = new VoIPCertificate();
		}


		public VoIPTLSVersion Version
		{
			set { version = value; }
			get { return version; }
		}

		public VoIPCertificate Cert { get { return cert; } }


		public int WireByteSize 
		{
			// The size prefix, plus 4 version bytes, plus whatever the certificate reports for
			// itself.
			get { return (4 + (4) + cert.WireByteSize); }
		}
		public bool SizeIsConstant { get { return false; } }


		public System.Type ValueType()
		{
			return typeof(VoIPTLS);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return(UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __idx = __index;
			int __structSize = 0;
			bool __success = __idx + 4 <= __indexLimit;

			if(__success)
			{
				__structSize =	(int)(__wireBytes[__idx+0] <<  24) |
								(int)(__wireBytes[__idx+1] <<  16) |
								(int)(__wireBytes[__idx+2] <<  8) |
								(int)(__wireBytes[__idx+3]);
				__idx+=4;

				if(__structSize > 4 && __index+__structSize <= __indexLimit)
				{
					__indexLimit = __index+__structSize;
					if( __idx + 4 <= __indexLimit)
					{
						// Four big-endian bytes are combined into the enum; any 32-bit value is
						// accepted, whether or not the enum defines it.
						version =	(
								 0	) |
								((VoIPTLSVersion)(__wireBytes[__idx+0] << 24)) |
								((VoIPTLSVersion)(__wireBytes[__idx+1] << 16)) |
								((VoIPTLSVersion)(__wireBytes[__idx+2] << 8)) |
								((VoIPTLSVersion)(__wireBytes[__idx+3] << 0));
						__idx+=4;
						// A struct that ends right after the version succeeds and leaves the
						// certificate untouched.
						if(__idx == __indexLimit )
						{
							__success = true;
						}
						else
						{
							// The certificate reads within the narrowed limit and advances __idx
							// itself; its failure fails this struct, and otherwise __success stays
							// true.
							if(cert.UnpackWireBytes(__wireBytes, ref __idx, __indexLimit) == false )
							{
								return(false);
							}
						}
					}
					else
					{
						__success = (__idx == __indexLimit);
					}
				}
				else
				{
					__success = false;
				}
			}
			// __index advances by the outer size, so bytes after the certificate inside that size
			// are skipped.
			if(__success)
				__index += __structSize;
			return __success;
		}

		public byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __value = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__value, ref __index, __wireByteSize);
			return (__value);
		}
	
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++]= (byte)(__structSize >> 24);
			__destination[__index++]= (byte)(__structSize >> 16);
			__destination[__index++]= (byte)(__structSize >> 8);
			__destination[__index++]= (byte)(__structSize >> 0);
			__destination[__index++]= (byte)((uint)(version)>>24);
			__destination[__index++]= (byte)((uint)(version)>>16);
			__destination[__index++]= (byte)((uint)(version)>>8);
			__destination[__index++]= (byte)((uint)(version)>>0);
			// The certificate writes its own size prefix and fields, and advances __index.
			cert.PackWireBytes(__destination, ref __index);
		}


		public JsonNode ToJson()
		{
			// The version is stored as its enum name, which FromJson turns back with Enum.Parse; a
			// string Enum.Parse cannot match throws.
			return new JsonObject {
				{ "version", (JsonNode)version.ToString() },
				{ "cert", cert.ToJson() },
			};

		}
		public void FromJson(JsonNode jvalue)
		{
			version = (VoIPTLSVersion)Enum.Parse(typeof(VoIPTLSVersion), jvalue["version"].ToString());
			cert.FromJson(jvalue["cert"]);
		}


		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
				return false;

			VoIPTLS __obj = (VoIPTLS)__otherObj;

			if(version != __obj.version)
				return false;
			// Certificates are compared by their own ValueEquals, not by reference.
			if(cert.ValueEquals(__obj.cert) == false)
				return false;
			return true;
		}
	}
}
