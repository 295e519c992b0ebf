/*
 * Pairs a card address with a port ID and converts the pair to and from a fixed-size big-endian
 * wire record and a JSON object with "addr" and "portId" keys. Every operation delegates to the
 * two nested values in the same order, address first; on the wire they follow a 4-byte size
 * prefix.
 */
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// Universal AVB port address combining card address and port ID.
    /// </summary>
    public sealed class UniqueAVPortId : IBAJsonClass, IBAWireStructMarshalingClass, IBAObjectClass
    {
        /// <summary>
        /// Construct a UAVPortId
        /// </summary>
        public UniqueAVPortId()
        {
            // Both parts are created here and exposed read-only, so UnpackWireBytes and FromJson
            // fill these same instances in place.
            addr = new BOA.Address();
            portId = new OneAVPortId();
        }

        /// <summary>
        /// Card address information
        /// </summary>
        public BOA.Address Addr => addr; 
        private readonly BOA.Address addr;

        /// <summary>
        /// Port ID field
        /// </summary>
        public OneAVPortId PortId => portId;
        private readonly OneAVPortId portId;

        /// <summary>
        /// The 36 covers the 4-byte size prefix plus both nested records, and PackWireBytes writes
        /// this value as the prefix.
        /// </summary>
        public int WireByteSize => 36;
        public bool SizeIsConstant => true;
        public System.Type ValueType()
        {
            return typeof(UniqueAVPortId);
        }
        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __offset = 0;
            return UnpackWireBytes(__wireBytes, ref __offset, __wireBytes.Length);
        }
        /// <summary>
        /// The prefix must exceed 4 and fit before __indexLimit, after which the limit shrinks to
        /// this record's end. Ending exactly at that limit before addr or portId counts as success
        /// and leaves that part unchanged. On success __index moves by the declared size even if
        /// the nested reads used fewer bytes; on failure it stays where it was.
        /// </summary>
        public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __result = 4 + __currentIndex <= __indexLimit;
            if ( __result )
            {
                __structSize = __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                if ( __structSize > 4 && (__index + __structSize) <= __indexLimit )
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                        __result = true;
                    else if (!addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __result = false;
                    else if (__currentIndex == __indexLimit)
                        __result = true;
                    else if (!portId.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __result = false;
                }
                else
                    __result = false;
            }
            if (__result)
                __index = __index + __structSize;
            return __result;
        }
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }
        /// <summary>
        /// The caller must leave 36 bytes of room from __index; __index ends just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // For a positive size such as 36, the unsigned shifts give the same bytes as signed
            // ones.
            __destination[__index++] = (byte)((int)__structSize >>> 24);
            __destination[__index++] = (byte)((int)__structSize >>> 16);
            __destination[__index++] = (byte)((int)__structSize >>> 8);
            __destination[__index++] = (byte)((int)__structSize);
            addr.PackWireBytes(__destination, ref __index);
            portId.PackWireBytes(__destination, ref __index);
        }
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __jvalue = new System.Text.Json.Nodes.JsonObject{
                { "addr", addr.ToJson() },
                { "portId", portId.ToJson() }
            };

            return __jvalue;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            addr.FromJson(jvalue["addr"]);
            portId.FromJson(jvalue["portId"]);
        }

        /// <summary>
        /// A null argument gives false, and an argument that is not a UniqueAVPortId makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj != null)
            {
                UniqueAVPortId __rhs = (UniqueAVPortId)__otherObj;

                if (!addr.ValueEquals(__rhs.addr))
                    return false;
                if (!portId.ValueEquals(__rhs.portId))
                    return false;

                return true;
            }
            return false;
        }
    }
}
