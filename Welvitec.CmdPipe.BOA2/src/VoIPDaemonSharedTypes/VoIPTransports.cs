/*
 * Holds port and protocol settings for four VoIP transports: SIP over UDP, TCP and TLS, and RTP
 * over UDP. Each transport is a separate object packed in that fixed order after a 4-byte
 * big-endian size prefix, and unpacked in the same order within the bounds of that prefix. The
 * struct always claims 60 bytes, so its size is constant. JSON uses one key per transport, and
 * value equality compares all four in turn.
 */
using System;
using System.Text.Json.Nodes;
using System.Security.Cryptography;
using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
   /// <summary>
   /// This structure is used for setting the port number and protocol setting of the VoIP client and server transport protocols.
   ///
   /// see related class VoIPTransport
   /// </summary>
   public sealed  class VoIPTransports : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      /// <summary>
      /// The four transports are created once and then filled in place by unpacking and FromJson,
      /// so references returned by the getters stay valid.
      /// </summary>
      private readonly Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport sipUdp;
      private readonly Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport sipTcp;
      private readonly Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport sipTls;
      private readonly Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport rtpUdp;
      public VoIPTransports() 
      {
         sipUdp = new Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport();
         sipTcp = new Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport();
         sipTls = new Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport();
         rtpUdp = new Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport();
      }

      /// <summary>
      /// This field controls the setting of the UDP port for usage with SIP.
      /// </summary>
      public Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport SipUdp
      {
         get
         {
            return sipUdp;
         }
      }

      /// <summary>
      /// This field controls the setting of the TCP port for usage with SIP.
      /// </summary>
      public Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport SipTcp
      {
         get
         {
            return sipTcp;
         }
      }

      /// <summary>
      /// This field controls the setting of the TLS port for usage with SIP.
      /// </summary>
      public Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport SipTls
      {
         get
         {
            return sipTls;
         }
      }

      /// <summary>
      /// This field controls the setting of the UDP port for usage with RTP.
      /// </summary>
      public Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes.VoIPTransport RtpUdp
      {
         get
         {
            return rtpUdp;
         }
      }
      #region IBAMarshalingClass
      public int WireByteSize
      {
         get
         {
            // 4 bytes of size prefix plus 56 bytes for the four transports. This total is also
            // written as the prefix, so it must equal the bytes the four transports actually pack.
            return 4
               + 56;
         }
      }
      public bool SizeIsConstant 
      {
         get
         {
            // True because the size never depends on member contents.
            return true;
         }
      }
      public Type ValueType()
      {
         return typeof(VoIPTransports);
      }
      public object AsValue()
      {
         return this;
      }
      public bool UnpackWireBytes(Byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }
      /// <summary>
      /// Returns false and leaves index unchanged on a short or malformed buffer. Transports
      /// unpacked before the failure keep their new values.
      /// </summary>
      public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int __currentIndex = __index;
         int __structSize = 0;
         bool __result = false;
         if (__currentIndex + 4 <= __indexLimit)
         {
            // Big-endian size including the prefix itself; for example, 00 00 00 3C gives 60.
            __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            // Sizes of 4 or less, and sizes past the caller's limit, are refused. A negative value
            // from a high first byte falls under the first test.
            if (__structSize <= 4 || (__index + __structSize > __indexLimit))
            {
               __result = false;
            }
            else
            {
               // Narrows the limit to this struct so each transport reads only bytes within it.
               __indexLimit = __index + __structSize;
               do
               {
                  // Ending before a transport counts as success; that transport and the ones after
                  // it keep their current values.
                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!sipUdp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }

                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!sipTcp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }

                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!sipTls.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }

                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!rtpUdp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }
                  __result = true;
               } while (false);
            }
         }

         if (__result)
         {
            // Moves past the declared size, skipping any bytes in the struct after rtpUdp.
            __index += __structSize;
         }

         return __result;
      }
      public Byte[] PackWireBytes()
      {
         int __structSize = WireByteSize;
         Byte[] __destination = new Byte[__structSize];
         int __index = 0;
         PackWireBytes(__destination, ref __index, __structSize);
         return __destination;
      }

      public void PackWireBytes(Byte[] __destination, ref int __index)
      {
         // The caller must provide 60 bytes of room starting at index.
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
      {
         // Uses the same big-endian order that the decoder expects.
         __destination[__index++] = (Byte)(__structSize >> 24);
         __destination[__index++] = (Byte)(__structSize >> 16);
         __destination[__index++] = (Byte)(__structSize >> 8);
         __destination[__index++] = (Byte)(__structSize);
         sipUdp.PackWireBytes(__destination, ref __index);
         sipTcp.PackWireBytes(__destination, ref __index);
         sipTls.PackWireBytes(__destination, ref __index);
         rtpUdp.PackWireBytes(__destination, ref __index);
      }
      #endregion

      #region IBAJson
      public JsonNode ToJson()
      {
         JsonNode jresult = new JsonObject
         {
            { "sipUdp", sipUdp.ToJson() },
            { "sipTcp", sipTcp.ToJson() },
            { "sipTls", sipTls.ToJson() },
            { "rtpUdp", rtpUdp.ToJson() },
         };
         return jresult;
      }

      public void FromJson(JsonNode jvalue)
      {
         // Every key must be present, and each transport loads its own node in place.
         sipUdp.FromJson(jvalue["sipUdp"]);
         sipTcp.FromJson(jvalue["sipTcp"]);
         sipTls.FromJson(jvalue["sipTls"]);
         rtpUdp.FromJson(jvalue["rtpUdp"]);
      }
      #endregion
      #region IBAObject
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null )
         {
            return false;
         }
         // A different marshaling class throws InvalidCastException here.
         VoIPTransports __item = (VoIPTransports)__otherObj;
         if (!sipUdp.ValueEquals(__item.sipUdp))
         {
           return false;
         }
         if (!sipTcp.ValueEquals(__item.sipTcp))
         {
           return false;
         }
         if (!sipTls.ValueEquals(__item.sipTls))
         {
           return false;
         }
         if (!rtpUdp.ValueEquals(__item.rtpUdp))
         {
           return false;
         }
         return true;
      }
      #endregion
   }
}
