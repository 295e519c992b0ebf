/*
 * Holds a card-level SIP configuration plus three per-channel lists, and converts them to and from
 * a length-prefixed big-endian wire record and a JSON object. The wire record starts with a 4-byte
 * total size. After it come the card config and then, for each list, a 4-byte element count
 * followed by that many elements, which serialize themselves. PackWireBytes sizes its buffer from
 * WireByteSize and writes that same value as the header. UnpackWireBytes reads that header to
 * bound its parse and accepts a record that ends early after any section. ValueEquals compares the
 * same four parts, in the same order as the wire layout.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    /// <summary>
    /// The four parts are readonly references created once in the constructor; the getters hand out
    /// the live objects, so callers fill or change them in place, and unpacking or FromJson adds to
    /// whatever they already hold.
    /// </summary>
    public sealed class ProtocolInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        readonly PerCardSipConfig cardSipInfo;
        readonly List<PerChannelDialPlan> dialPlanInfo;
        readonly List<PerChannelProtoSipInfo> channelProtoSipInfo;
        readonly List<PerChannelRTPData> channelProtoRtpInfo;

        public ProtocolInfo()
        {
            cardSipInfo = new PerCardSipConfig();
            dialPlanInfo = new List<PerChannelDialPlan>();
            channelProtoSipInfo = new List<PerChannelProtoSipInfo>();
            channelProtoRtpInfo = new List<PerChannelRTPData>();
        }

        public PerCardSipConfig CardSipInfo
        {
            get { return cardSipInfo; }
        }

        public List<PerChannelDialPlan> DialPlanInfo
        {
            get { return dialPlanInfo; }
        }

        public List<PerChannelProtoSipInfo> ChannelProtoSipInfo
        {
            get { return channelProtoSipInfo; }
        }

        public List<PerChannelRTPData> ChannelProtoRtpInfo
        {
            get { return channelProtoRtpInfo; }
        }

        #region IBAWireStructMarshalingClass Members

        public int WireByteSize
        {
            get
            {
                // This value sizes the buffer in PackWireBytes() and is written as the record
                // header. Each list helper adds 4 for its count; RTP entries count as a fixed 28
                // each. Example: empty dial-plan and SIP lists with 2 RTP entries give 12 + 4 + 4
                // + 4 + 56 = 80.
                return 12 +
                    __MemberSizeHelper1( dialPlanInfo ) +
                    __MemberSizeHelper2( channelProtoSipInfo ) +
                    4 /* channelProtoRtpInfo.Length */ +
                    channelProtoRtpInfo.Count * 28; /*(4 bytes + IPAddress 4 bytes + 20 bytes**reserved**) = 28 bytes*/

            }
        }

        /// <summary>
        /// Depends on how many elements the lists hold, so it differs between instances.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof( ProtocolInfo );
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes( byte[] __wireBytes )
        {
            int __check = 0;
            // Parses from offset 0 with the whole array as the window; the advanced index is
            // discarded.
            return UnpackWireBytes( __wireBytes, ref __check, __wireBytes.Length );
        }

        public bool UnpackWireBytes( byte[] __wireBytes, ref int __index, int __indexLimit )
        {
            // Parsing moves a local cursor so that __index changes only when the whole record
            // succeeds.
            int __currentIndex = __index;
            int size = 0;

            bool __unpack = (__currentIndex + 4) <= __indexLimit;
            if( __unpack )
            {
                // Big-endian 4-byte size; a first byte of 0x80 or above makes the int negative,
                // which the next check rejects.
                size = (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                        __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                // The declared size must be more than 4 and must fit inside the caller's window.
                if( (size <= 4 /*originally 16; but take out the 12 bytes in the beginning*/) ||
                    ((__index + size) > __indexLimit) )
                {
                    __unpack = false;
                }
                else
                {
                    // Narrows the window to this record so nested parsers cannot read past its
                    // declared end.
                    __indexLimit = __index + size;
                    // From here every section is optional: whenever the cursor lands exactly on
                    // the limit, parsing stops with success. A record may end after the header,
                    // the card config or any list, and the parts not reached keep their current
                    // contents.
                    if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                    }
                    else if( false == cardSipInfo.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
                    {
                        __unpack = false;
                    }
                        //BZ95907. Was putting if( __currentIndex == __indexLimit) inline; which is necessary to work for 
                        //stuct v 1,2 as they don't have the PerCardSipConfig (small) struct
                    else if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                    }
                    else if( false == __UnpackHelper1( __wireBytes, ref __currentIndex, __indexLimit, dialPlanInfo ) )
                    {
                        __unpack = false;
                    }
                    else if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                    }
                    else if( false == __UnpackHelper2( __wireBytes, ref __currentIndex, __indexLimit, channelProtoSipInfo ) )
                    {
                        __unpack = false;
                    }
                    else if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                    }
                    else if( false == __UnpackHelper3( __wireBytes, ref __currentIndex, __indexLimit, channelProtoRtpInfo ) )
                    {
                        __unpack = false;
                    }
                }
            }

            if( __unpack )
            {
                // Moves by the declared size, not by the bytes actually consumed, so unread bytes
                // at the end of the record are skipped. On failure __index stays put, though lists
                // may already hold items added before the failing element.
                __index = __index + size;
            }

            return __unpack;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is exactly WireByteSize long; the nested pack calls write into it without
            // bounds checks of their own.
            int size = WireByteSize;
            byte[] buffer = new byte[size];
            int index = 0;

            PackWireBytes( buffer, ref index, size );

            return buffer;
        }

        public void PackWireBytes( byte[] __destination, ref int __index )
        {
            // The caller must provide at least WireByteSize bytes from __index onward; __index
            // ends just past the record.
            PackWireBytes( __destination, ref __index, WireByteSize );
        }

        private void PackWireBytes( byte[] __destination, ref int __index, int __structSize )
        {
            // Header is big-endian and the parts follow in the order UnpackWireBytes reads them.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            cardSipInfo.PackWireBytes( __destination, ref __index );
            __PackHelper1( dialPlanInfo, __destination, ref __index );
            __PackHelper2( channelProtoSipInfo, __destination, ref __index );
            __PackHelper3( channelProtoRtpInfo, __destination, ref __index );
        }

        public JsonNode ToJson()
        {
            // Each list becomes a JSON array in list order; the card config becomes a nested
            // object.
            return new JsonObject
            {
                {"cardSipInfo", cardSipInfo.ToJson()},
                {"dialPlanInfo", __ToJsonHelper1(dialPlanInfo)},
                {"channelProtoSipInfo", __ToJsonHelper2(channelProtoSipInfo)},
                {"channelProtoRtpInfo", __ToJsonHelper3(channelProtoRtpInfo)}
            };
        }

        public void FromJson( JsonNode jvalue )
        {
            // Adds to the existing lists without clearing them, so calling this on a filled object
            // duplicates entries. Each list key must hold an array: a missing key gives a null
            // node and foreach throws NullReferenceException, while a non-array node makes the
            // cast throw InvalidCastException.
            cardSipInfo.FromJson( jvalue["cardSipInfo"] );
            __FromJsonHelper1( jvalue["dialPlanInfo"], dialPlanInfo );
            __FromJsonHelper2( jvalue["channelProtoSipInfo"], channelProtoSipInfo );
            __FromJsonHelper3( jvalue["channelProtoRtpInfo"], channelProtoRtpInfo );
        }

        #endregion

        /// <summary>
        /// Each element serializes itself; an empty list yields an empty array.
        /// </summary>
        private JsonNode __ToJsonHelper1( List<PerChannelDialPlan> __member )
        {
            var __jarray = new JsonArray();
            foreach( PerChannelDialPlan __node in __member )
            {
                __jarray.Add( __node.ToJson() );
            }

            return __jarray;
        }

        private JsonNode __ToJsonHelper2( List<PerChannelProtoSipInfo> __member )
        {
            var __jarray = new JsonArray();
            foreach( PerChannelProtoSipInfo __node in __member )
            {
                __jarray.Add( __node.ToJson() );
            }

            return __jarray;
        }

        private JsonNode __ToJsonHelper3( List<PerChannelRTPData> __member )
        {
            var __jarray = new JsonArray();
            foreach( PerChannelRTPData __node in __member )
            {
                __jarray.Add( __node.ToJson() );
            }

            return __jarray;
        }

        /// <summary>
        /// Builds a fresh element per array item and appends it, keeping array order.
        /// </summary>
        private void __FromJsonHelper1( JsonNode jvalue, List<PerChannelDialPlan> __l )
        {
            foreach( JsonNode __srcElt in (JsonArray)jvalue )
            {
                var __destElt = new PerChannelDialPlan();
                __destElt.FromJson( __srcElt );
                __l.Add( __destElt );
            }
        }

        private void __FromJsonHelper2( JsonNode jvalue, List<PerChannelProtoSipInfo> __l )
        {
            foreach( JsonNode __srcElt in (JsonArray)jvalue )
            {
                var __destElt = new PerChannelProtoSipInfo();
                __destElt.FromJson( __srcElt );
                __l.Add( __destElt );
            }
        }

        private void __FromJsonHelper3( JsonNode jvalue, List<PerChannelRTPData> __l )
        {
            foreach( JsonNode __srcElt in (JsonArray)jvalue )
            {
                var __destElt = new PerChannelRTPData();
                __destElt.FromJson( __srcElt );
                __l.Add( __destElt );
            }
        }

        #region IBAObjectClass Members

        /// <summary>
        /// Compares the card config and then the three lists element by element, returning false at
        /// the first difference.
        /// </summary>
        public bool ValueEquals( IBAWireStructMarshalingClass __otherObj )
        {
            if( __otherObj == null )
            {
                return false;
            }

            // Throws InvalidCastException if the other object is not a ProtocolInfo.
            ProtocolInfo __s = (ProtocolInfo)__otherObj;

            if( false == cardSipInfo.ValueEquals( __s.cardSipInfo ) )
            {
                return false;
            }

            if( false == __CompareHelper1( dialPlanInfo, __s.dialPlanInfo ) )
            {
                return false;
            }

            if( false == __CompareHelper2( channelProtoSipInfo, __s.channelProtoSipInfo ) )
            {
                return false;
            }

            if( false == __CompareHelper3( channelProtoRtpInfo, __s.channelProtoRtpInfo ) )
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 4 bytes for the count plus each element's own wire size, so elements of different sizes
        /// are summed correctly.
        /// </summary>
        private int __MemberSizeHelper1( List<PerChannelDialPlan> __member )
        {
            int size = 4; /* length */
            foreach( PerChannelDialPlan item in __member )
            {
                size += item.WireByteSize;
            }

            return size;
        }

        private int __MemberSizeHelper2( List<PerChannelProtoSipInfo> __member )
        {
            int size = 4; /* length */
            foreach( PerChannelProtoSipInfo item in __member )
            {
                size += item.WireByteSize;
            }

            return size;
        }

        /// <summary>
        /// Reads a 4-byte unsigned count and then up to that many elements, appending each to the
        /// list. Returns false if fewer than 4 bytes remain for the count.
        /// </summary>
        private bool __UnpackHelper1( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelDialPlan> __sequenceList )
        {
            bool __unpack = true;

            if( (__currentIndex + 4) <= __indexLimit )
            {
                uint length = ((uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 |
                                 (uint)(__wireBytes[__currentIndex++]) << 8 | __wireBytes[__currentIndex++]);

                for( int i = 0; i < length; i++ )
                {
                    PerChannelDialPlan __item = new PerChannelDialPlan();
                    // Running out of window before the count is reached ends the list with
                    // success, so a list shorter than its declared count is accepted.
                    if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                        break;
                    }
                    else if( false == __item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
                    {
                        __unpack = false;
                        break;
                    }
                    __sequenceList.Add( __item );
                }

                return __unpack;
            }

            return false;
        }

        private bool __UnpackHelper2( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelProtoSipInfo> __sequenceList )
        {
            bool __unpack = true;

            if( (__currentIndex + 4) <= __indexLimit )
            {
                uint length = ((uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 |
                                 (uint)(__wireBytes[__currentIndex++]) << 8 | __wireBytes[__currentIndex++]);

                for( int i = 0; i < length; i++ )
                {
                    PerChannelProtoSipInfo __item = new PerChannelProtoSipInfo();
                    if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                        break;
                    }
                    else if( false == __item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
                    {
                        __unpack = false;
                        break;
                    }
                    __sequenceList.Add( __item );
                }

                return __unpack;
            }

            return false;
        }

        private bool __UnpackHelper3( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelRTPData> __sequenceList )
        {
            bool __unpack = true;

            if( (__currentIndex + 4) <= __indexLimit )
            {
                uint length = ((uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 |
                                 (uint)(__wireBytes[__currentIndex++]) << 8 | __wireBytes[__currentIndex++]);

                for( int i = 0; i < length; i++ )
                {
                    PerChannelRTPData __item = new PerChannelRTPData();
                    if( __currentIndex == __indexLimit )
                    {
                        __unpack = true;
                        break;
                    }
                    else if( false == __item.UnpackWireBytes( __wireBytes, ref __currentIndex, __indexLimit ) )
                    {
                        __unpack = false;
                        break;
                    }
                    __sequenceList.Add( __item );
                }

                return __unpack;
            }

            return false;
        }

        /// <summary>
        /// Writes the element count big-endian, then each element, matching what the unpack helpers
        /// read.
        /// </summary>
        private void __PackHelper1( List<PerChannelDialPlan> __member, byte[] __destination, ref int __index )
        {
            int length = __member.Count;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)(length >> 0);

            foreach( PerChannelDialPlan __item in __member )
            {
                __item.PackWireBytes( __destination, ref __index );
            }
        }

        private void __PackHelper2( List<PerChannelProtoSipInfo> __member, byte[] __destination, ref int __index )
        {
            int length = __member.Count;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)(length >> 0);

            foreach( PerChannelProtoSipInfo __item in __member )
            {
                __item.PackWireBytes( __destination, ref __index );
            }
        }

        private void __PackHelper3( List<PerChannelRTPData> __member, byte[] __destination, ref int __index )
        {
            int length = __member.Count;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)(length >> 0);

            foreach( PerChannelRTPData __item in __member )
            {
                __item.PackWireBytes( __destination, ref __index );
            }
        }

        /// <summary>
        /// Walks both sequences in step. Example: [a,b] against [a] fails when the second runs out
        /// inside the loop. [a] against [a,b] fails at the final MoveNext, because the second still
        /// has an element.
        /// </summary>
        private bool __CompareHelper1( IEnumerable<PerChannelDialPlan> __item1, IEnumerable<PerChannelDialPlan> __item2 )
        {
            using( IEnumerator<PerChannelDialPlan> __e1 = __item1.GetEnumerator() )
            using( IEnumerator<PerChannelDialPlan> __e2 = __item2.GetEnumerator() )
            {
                while( __e1.MoveNext() )
                {
                    if( false == __e2.MoveNext() )
                    {
                        return false;
                    }

                    if( false == __e1.Current.ValueEquals( __e2.Current ) )
                    {
                        return false;
                    }
                }

                return false == __e2.MoveNext();
            }
        }

        private bool __CompareHelper2( IEnumerable<PerChannelProtoSipInfo> __item1, IEnumerable<PerChannelProtoSipInfo> __item2 )
        {
            using( IEnumerator<PerChannelProtoSipInfo> __e1 = __item1.GetEnumerator() )
            using( IEnumerator<PerChannelProtoSipInfo> __e2 = __item2.GetEnumerator() )
            {
                while( __e1.MoveNext() )
                {
                    if( false == __e2.MoveNext() )
                    {
                        return false;
                    }

                    if( false == __e1.Current.ValueEquals( __e2.Current ) )
                    {
                        return false;
                    }
                }

                return false == __e2.MoveNext();
            }
        }

        private bool __CompareHelper3( IEnumerable<PerChannelRTPData> __item1, IEnumerable<PerChannelRTPData> __item2 )
        {
            using( IEnumerator<PerChannelRTPData> __e1 = __item1.GetEnumerator() )
            using( IEnumerator<PerChannelRTPData> __e2 = __item2.GetEnumerator() )
            {
                while( __e1.MoveNext() )
                {
                    if( false == __e2.MoveNext() )
                    {
                        return false;
                    }

                    if( false == __e1.Current.ValueEquals( __e2.Current ) )
                    {
                        return false;
                    }
                }

                return false == __e2.MoveNext();
            }
        }
    }
}
