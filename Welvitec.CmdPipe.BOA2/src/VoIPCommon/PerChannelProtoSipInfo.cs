/*
 * Carries a channel's SIP user, display name and domain, two proxy records, authentication data
 * and a registration status. It converts all of these to and from a length-prefixed big-endian
 * wire record and JSON. The wire record starts with a four-byte total size. Each of the three
 * strings follows as a four-byte length, its UTF-8 bytes and a trailing zero byte. Next come the
 * three nested records, each packed by its own method, and last the status as four bytes.
 * Unpacking walks the same order, checks each length against the end of the record, and stops with
 * success if the record ends between members, leaving the rest as they were.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DeviceControl;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelProtoSipInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The strings start empty, and unpacking sets them only to decoded or empty strings. They
        /// must not be null when sizing or packing, since Encoding.UTF8.GetBytes throws on null.
        /// </summary>
        private string sipUser;
        private string sipDisplayName;
        private string sipDomain;
        /// <summary>
        /// The nested records are readonly and built once. The getters return these same instances,
        /// and unpacking or FromJson fills them in place, so a reference taken from Proxy, Auth or
        /// OutboundProxy stays tied to this object.
        /// </summary>
        private readonly SIPProxy proxy;
        private readonly SIPAuthInfo auth;
        private readonly SIPProxy outboundProxy;
        private VoIPRegStatus regStatus;
        public PerChannelProtoSipInfo() 
        {
            sipUser = string.Empty;
            sipDisplayName = string.Empty;
            sipDomain = string.Empty;
            proxy = new SIPProxy();
            auth = new SIPAuthInfo();
            outboundProxy = new SIPProxy();
            // Until it is set, unpacked or read from JSON, the status is INVALID_VOIPREGSTATUS.
            regStatus = VoIPRegStatus.INVALID_VOIPREGSTATUS;
        }
        public string SipUser { get => sipUser; set => sipUser = value; }
        public string SipDisplayName { get => sipDisplayName; set => sipDisplayName = value; }
        public string SipDomain { get => sipDomain; set => sipDomain = value; }
        public SIPProxy Proxy => proxy;
        public SIPAuthInfo Auth => auth;
        public SIPProxy OutboundProxy => outboundProxy;
        public VoIPRegStatus RegStatus { get => regStatus; set => regStatus = value; }
        
        /// <summary>
        /// The 8 is the four-byte size prefix plus the four-byte status. Each string adds its UTF-8
        /// byte count plus 5: four bytes for its length field and one for the trailing zero. For
        /// example, sipUser "bob" with an empty display name and domain gives 8 + 8 + 5 + 5 = 26
        /// bytes before the three nested sizes are added. Every read of this property re-encodes
        /// all three strings.
        /// </summary>
        public int WireByteSize => 8+(Encoding.UTF8.GetBytes(sipUser).Length+5)+(Encoding.UTF8.GetBytes(sipDisplayName).Length+5)+(Encoding.UTF8.GetBytes(sipDomain).Length+5)+ proxy.WireByteSize+ auth.WireByteSize+ outboundProxy.WireByteSize;

        public bool SizeIsConstant => false;

        public Type ValueType() { return typeof(PerChannelProtoSipInfo); }
        public object? AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
          int __index = 0;
          return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
          /* read starting octet of structure */
          int __tmpIndex = __index;
          int __structSize = 0;
          // At least four bytes must remain to read the size prefix; otherwise the unpack fails
          // and changes nothing.
          bool __status = (__tmpIndex + 4 <= __indexLimit);
          if (__status)
          {
            // The big-endian size counts its own four bytes. A size with the top bit set becomes
            // negative, so the next check rejects it, along with any size of 4 or less.
            __structSize = (__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
            __tmpIndex += 4;
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
              __status = false;
            else
            {
              // The limit now marks the end of this record, so no string or nested record can be
              // read past it.
              __indexLimit = __index + __structSize;
              // If fewer than four bytes remain before the first string, the unpack succeeds only
              // when the record ends exactly here. One to three stray bytes make it fail.
              if (__tmpIndex + 4 > __indexLimit)
              {                
                __status = (__tmpIndex == __indexLimit);
              }
              else
              {
                uint __tmpULen;
                // This length is the byte count plus one for the trailing zero written by the
                // packer.
                __tmpULen = (uint)(__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
                __tmpIndex += 4;
                // __tmpULen is a uint, so this sum is computed as a long and a huge length cannot
                // wrap around and slip past the check.
                if ((__tmpIndex + __tmpULen) > __indexLimit)
                  __status = false;
                else
                {
                  /* unpack sipUser */
                    if(__tmpULen > 1)
                    {
                        // Decodes one byte fewer than the length, which leaves out the trailing
                        // zero. For example, length 4 with bytes 'b','o','b',0 yields "bob".
                        // Lengths 0 and 1 both give an empty string.
                        sipUser = Encoding.UTF8.GetString(__wireBytes, __tmpIndex, ((int)__tmpULen)-1);
                    }
                    else
                    {
                        sipUser = string.Empty;
                    }
                  
                  /* step past member */
                  __tmpIndex += (int)__tmpULen;
                  // The index has moved past the full length, zero byte included. The same at-end
                  // rule then applies before sipDisplayName.
                  if (__tmpIndex + 4 > __indexLimit)
                  {
                    __status = (__tmpIndex == __indexLimit);
                  }
                  else
                  {
                    uint __tmpULen1;
                    __tmpULen1 = (uint)(__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
                    __tmpIndex += 4;
                    // sipDisplayName and then sipDomain follow the same length, bounds and
                    // zero-byte rules as sipUser.
                    if ((__tmpIndex + __tmpULen1) > __indexLimit)
                      __status = false;
                    else
                    {
                      /* unpack sipDisplayName */
                        if(__tmpULen1 > 1)
                        {
                            sipDisplayName = Encoding.UTF8.GetString(__wireBytes, __tmpIndex, ((int)__tmpULen1)-1);
                        }
                        else
                        {
                            sipDisplayName = string.Empty;
                        }
                      
                      /* step past member */
                      __tmpIndex += (int)__tmpULen1;
                      if (__tmpIndex + 4 > __indexLimit)
                      {
                        __status = (__tmpIndex == __indexLimit);
                      }
                      else
                      {
                        uint __tmpULen2;
                        __tmpULen2 = (uint)(__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
                        __tmpIndex += 4;
                        if ((__tmpIndex + __tmpULen2) > __indexLimit)
                          __status = false;
                        else
                        {
                          /* unpack sipDomain */
                            if(__tmpULen2 > 1)
                            {
                                sipDomain = Encoding.UTF8.GetString(__wireBytes, __tmpIndex, ((int)__tmpULen2)-1);
                            }
                            else
                            {
                                sipDomain = string.Empty;
                            }
                          
                          /* step past member */
                          __tmpIndex += (int)__tmpULen2;
                          
                          /* special trap to handle when trailing members are dropped.  these get initialized with the previous value */
                          if(__indexLimit == __tmpIndex) {__status = true;}
                          else if(!proxy.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                          else if(__indexLimit == __tmpIndex) {__status = true;}
                          else if(!auth.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                          else if(__indexLimit == __tmpIndex) {__status = true;}
                          else if(!outboundProxy.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                          else if (__tmpIndex + 4 > __indexLimit)
                          {
                            // Reaching the record's end after sipDomain, proxy or auth ends the
                            // chain with success. After outboundProxy, the status needs four full
                            // bytes; with fewer, the unpack succeeds only if it sits exactly at
                            // the end.
                            __status = (__tmpIndex == __indexLimit);
                          }
                          else
                          {
                            /* unpack regStatus */
                            uint __tmp4 = (uint)(__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
                            __tmpIndex += 4;
                            // The raw value is cast without checking that it names a defined
                            // VoIPRegStatus member.
                            regStatus = (VoIPRegStatus)__tmp4;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          // As in the nested records, on success the caller's index moves by the declared size,
          // which skips any unknown trailing bytes. A failure leaves the index unchanged, but
          // members already unpacked keep their new values.
          if(__status)
          {
            /* only advance index on successful unpack */
            __index = __index + __structSize;
          }
          return __status;
        }

        public byte[] PackWireBytes()
        {
          // WireByteSize is read once, and that same value both sizes the array and goes into the
          // size prefix.
          int __structSize = WireByteSize;
          byte[] __destination = new byte[__structSize];
          int __index = 0;

          PackWireBytes(__destination, ref __index, __structSize);

          return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
          // Writes at __index and advances it. The caller must leave WireByteSize bytes of room;
          // the only bounds check is the array's own.
          PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
          /* overall struct size */
          __destination[__index++] = (byte)(__structSize >> 24);
          __destination[__index++] = (byte)(__structSize >> 16);
          __destination[__index++] = (byte)(__structSize >> 8);
          __destination[__index++] = (byte)__structSize;
          /* pack members */
          byte[] sipUserBytes = ASCIIEncoding.UTF8.GetBytes(sipUser);
          // The length written includes the zero byte appended after the text, which matches what
          // the unpacker strips.
          int sipUserLength = sipUserBytes.Length + 1;
          __destination[__index++] = (byte)(sipUserLength >> 24);
          __destination[__index++] = (byte)(sipUserLength >> 16);
          __destination[__index++] = (byte)(sipUserLength >> 8);
          __destination[__index++] = (byte)sipUserLength;
          sipUserBytes.CopyTo(__destination, __index);
          __index += sipUserBytes.Length;
          __destination[__index++] = 0x00;
          byte[] sipDisplayNameBytes = ASCIIEncoding.UTF8.GetBytes(sipDisplayName);
          int sipDisplayNameLength = sipDisplayNameBytes.Length + 1;
          __destination[__index++] = (byte)(sipDisplayNameLength >> 24);
          __destination[__index++] = (byte)(sipDisplayNameLength >> 16);
          __destination[__index++] = (byte)(sipDisplayNameLength >> 8);
          __destination[__index++] = (byte)sipDisplayNameLength;
          sipDisplayNameBytes.CopyTo(__destination, __index);
          __index += sipDisplayNameBytes.Length;
          __destination[__index++] = 0x00;
          byte[] sipDomainBytes = ASCIIEncoding.UTF8.GetBytes(sipDomain);
          int sipDomainLength = sipDomainBytes.Length + 1;
          __destination[__index++] = (byte)(sipDomainLength >> 24);
          __destination[__index++] = (byte)(sipDomainLength >> 16);
          __destination[__index++] = (byte)(sipDomainLength >> 8);
          __destination[__index++] = (byte)sipDomainLength;
          sipDomainBytes.CopyTo(__destination, __index);
          __index += sipDomainBytes.Length;
          __destination[__index++] = 0x00;
          // The nested records write their own size prefixes, in the order the unpacker reads
          // them.
          proxy.PackWireBytes(__destination, ref __index);
          auth.PackWireBytes(__destination, ref __index);
          outboundProxy.PackWireBytes(__destination, ref __index);
          // The status goes last as four big-endian bytes of its value cast to uint.
          __destination[__index++] = (byte)((uint)(regStatus) >> 24);
          __destination[__index++] = (byte)((uint)(regStatus) >> 16);
          __destination[__index++] = (byte)((uint)(regStatus) >> 8);
          __destination[__index++] = (byte)(regStatus);
        }

        public JsonNode ToJson()
        {
          // The status is written by name through ToString; a value with no defined name comes out
          // as digits.
          return new JsonObject()
          {
            {"sipUser", sipUser},
            {"sipDisplayName", sipDisplayName},
            {"sipDomain", sipDomain},
            {"proxy", proxy.ToJson()},
            {"auth", auth.ToJson()},
            {"outboundProxy", outboundProxy.ToJson()},
            {"regStatus", regStatus.ToString()}
          };
        }

        public void FromJson(JsonNode jvalue)
        {
          // The ! operators only silence nullable warnings; nothing here checks that a key exists.
          sipUser = (string)jvalue["sipUser"]!;
          sipDisplayName = (string)jvalue["sipDisplayName"]!;
          sipDomain = (string)jvalue["sipDomain"]!;
          proxy.FromJson(jvalue["proxy"]!);
          auth.FromJson(jvalue["auth"]!);
          outboundProxy.FromJson(jvalue["outboundProxy"]!);
          // Enum.Parse reads the name written by ToJson and also accepts a numeric string, so an
          // undefined status still round-trips. The name match is case-sensitive.
          regStatus = (VoIPRegStatus)Enum.Parse(typeof(VoIPRegStatus), jvalue["regStatus"]!.ToString());
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
          if(__otherObj == null) { return false; }
          // This is a direct cast, so an object of another marshaling type throws
          // InvalidCastException instead of returning false.
          PerChannelProtoSipInfo __otherValue = (PerChannelProtoSipInfo)__otherObj;
          // The strings use ordinal equality, so two values that differ only in case count as
          // unequal.
          if(this.sipUser != __otherValue.sipUser) { return false; }
          if(this.sipDisplayName != __otherValue.sipDisplayName) { return false; }
          if(this.sipDomain != __otherValue.sipDomain) { return false; }
          if(!this.proxy.ValueEquals(__otherValue.proxy)) { return false; }
          if(!this.auth.ValueEquals(__otherValue.auth)) { return false; }
          if(!this.outboundProxy.ValueEquals(__otherValue.outboundProxy)) { return false; }
          if(this.regStatus != __otherValue.regStatus) { return false; }
          return true;
        }
    }
}
