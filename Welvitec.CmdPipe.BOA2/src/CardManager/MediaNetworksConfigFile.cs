/*
 * Holds a version, a FileType, a unit number and a list of MediaNetworkCardClass items, and
 * converts them to and from a big-endian wire record and a JSON object. The record is a 4-byte
 * total-length prefix and three 4-byte fields, then a 4-byte item count followed by each item's
 * own packed record. WireByteSize walks the list to get the prefix value, and the pack methods
 * write it. Unpacking reads the three fields and then hands the rest of the record to
 * __UnpackHelper1 to decode items. The JSON and comparison helpers visit the items in list order.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.CardManager
{
    public sealed class MediaNetworksConfigFile : Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, Welvitec.CmdPipe.BOA2.IBAJsonClass, Welvitec.CmdPipe.BOA2.IBAObjectClass
    {
        /// <summary>
        /// The list starts empty. Because the field is readonly, it is never replaced; unpacking
        /// and FromJson only append to it.
        /// </summary>
        public MediaNetworksConfigFile()
        {
            _version = 0;
            _ID = Welvitec.CmdPipe.BOA2.SharedTypes.FileType.INVALID_FILETYPE;
            _unit = 0;
            _mediaNetworkCard = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass>();
        }
        public System.Int32 Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public Welvitec.CmdPipe.BOA2.SharedTypes.FileType ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public System.UInt32 Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        /// Only a getter is exposed, so callers change the list in place. Those changes feed
        /// straight into WireByteSize, packing, JSON output and ValueEquals.
        /// </summary>
        public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> MediaNetworkCard
        {
            get { return _mediaNetworkCard; }
        }

        #region Implementation of IBAWireStructMarshalingClass

        /// <summary>
        /// Sixteen bytes for the prefix and three fields, plus the list section from
        /// __MemberSizeHelper1. With two items whose WireByteSize is 16 each, the result is 16 + 4
        /// + 32 = 52. The value is recomputed on every read, so SizeIsConstant is false.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int __wireSize = 16;
                __wireSize += __MemberSizeHelper1(_mediaNetworkCard);
                return __wireSize;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return GetType();
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte [] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes,ref __currentIndex,__wireBytes.Length);
        }

        /// <summary>
        /// The framing rules are these: the prefix must exceed 4 and fit within __indexLimit, the
        /// limit is then narrowed to this record, and __index moves past the declared size only on
        /// success. Decoded items are appended after any items the list already holds. On failure,
        /// the fields and items decoded so far remain in place.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __declaredStructSize = 0;
            bool __unpackResult = (__currentIndex + 4 <= __indexLimit);
            if (__unpackResult)
            {
                __declaredStructSize = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                               (((uint) __wireBytes[__currentIndex++]) << 16) +
                                               (((uint) __wireBytes[__currentIndex++]) << 8) +
                                               (__wireBytes[__currentIndex++])));
                if ((__declaredStructSize > 4) && (((__index + __declaredStructSize) <= __indexLimit)))
                {
                    __indexLimit = __index + __declaredStructSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        _version = ((int) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            // The 32-bit value is cast straight to FileType, so any number is
                            // accepted, including one that names no member of the enum.
                            _ID = ((Welvitec.CmdPipe.BOA2.SharedTypes.FileType) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                _unit = ((uint) ((((uint) __wireBytes[__currentIndex++]) << 24) +
                                                (((uint) __wireBytes[__currentIndex++]) << 16) +
                                                (((uint) __wireBytes[__currentIndex++]) << 8) +
                                                (__wireBytes[__currentIndex++])));
                                // A record that ends right after the unit field has no list
                                // section; this counts as success and leaves the list as it was.
                                // Otherwise the bytes up to the narrowed limit must hold the item
                                // count and the items.
                                if (__currentIndex == __indexLimit)
                                    __unpackResult = true;
                                else
                                __unpackResult = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, _mediaNetworkCard);
                            }
                            else
                                __unpackResult = (__currentIndex == __indexLimit);
                        }
                        else
                            __unpackResult = (__currentIndex == __indexLimit);
                    }
                    else
                        __unpackResult = (__currentIndex == __indexLimit);

                }
                else
                    __unpackResult = false;
            }
            if ((__unpackResult))
            {
                // Bytes inside the declared size but after the last item are skipped by this
                // advance.
                __index = __index + __declaredStructSize;
            }
            return __unpackResult;
        }
        /// <summary>
        /// This function allocates a new byte array, packs the object into it, and returns the byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            // WireByteSize walks the whole list, so it is read once and reused as both the array
            // length and the prefix value.
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __currentIndex = 0;
            PackWireBytes(__wireBytes, ref __currentIndex, __structSize);
            return __wireBytes;
        }
        /// <summary>
        /// This function assumes that the destination byte array is large enough to contain the packed object.
        /// It also assumes that the value of __index is the index value at which the packed data should be written.
        /// The value of __index will be updated to be the index pointing to the next data index in the destination
        /// array after the packed bytes.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index. Writes past the end of
            // the array throw IndexOutOfRangeException.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The field order must match the unpack order. The FileType is written as its int value,
        /// the inverse of the cast used when unpacking.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(_version >> 24);
            __destination[__index++] = (byte)(_version >> 16);
            __destination[__index++] = (byte)(_version >> 8);
            __destination[__index++] = (byte)(_version);
            __destination[__index++] = (byte)((int)_ID >> 24);
            __destination[__index++] = (byte)((int)_ID >> 16);
            __destination[__index++] = (byte)((int)_ID >> 8);
            __destination[__index++] = (byte)((int)_ID);
            __destination[__index++] = (byte)(_unit >> 24);
            __destination[__index++] = (byte)(_unit >> 16);
            __destination[__index++] = (byte)(_unit >> 8);
            __destination[__index++] = (byte)(_unit);
            // The list section comes last; each item writes its own length-prefixed record through
            // its PackWireBytes.
            __PackHelper1(_mediaNetworkCard, __destination, ref __index);
        }
        #endregion

        #region Implementation of IBAJsonClass

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // ID is stored as the enum member's name under the key "iD", and FromJson parses that
            // name back.
            return new System.Text.Json.Nodes.JsonObject()
                {
                    { "version" ,  _version},
                    { "iD" ,  _ID.ToString()},
                    { "unit" ,  _unit},
                    { "mediaNetworkCard" ,  __ToJsonHelper1(_mediaNetworkCard)}
                };
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            _version = ((int) jvalue["version"]);
            // Enum.Parse turns the stored text back into a FileType. Text that is neither a member
            // name nor a number makes it throw ArgumentException.
            _ID = ((Welvitec.CmdPipe.BOA2.SharedTypes.FileType) System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.FileType), jvalue["iD"].ToString()));
            _unit = ((uint) jvalue["unit"]);
            // Items from the JSON array are appended to the existing list, so calling FromJson on
            // an object that already holds items yields both sets.
            __FromJsonHelper1(jvalue["mediaNetworkCard"], _mediaNetworkCard);
        }
        /// <summary>
        /// Produces one JSON array entry per item, each from the item's ToJson, in list order.
        /// </summary>
        System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __member)
        {
            System.Text.Json.Nodes.JsonArray __jarray = new System.Text.Json.Nodes.JsonArray();
            foreach (Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass __item in __member)
            {
                __jarray.Add(__item.ToJson());
            }
            return __jarray;
        }
        /// <summary>
        /// The node must be a JSON array, or the cast throws InvalidCastException. Each element
        /// becomes a new MediaNetworkCardClass filled by its own FromJson.
        /// </summary>
        void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray) jvalue)
            {
                Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass __memb = new Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass();
                __memb.FromJson(__item);
                __l.Add(__memb);
            }
        }
        #endregion

        #region Implementation of IBAObjectClass

        /// <summary>
        /// The scalar fields are compared first. The lists must then have the same length and
        /// pairwise equal items in the same order.
        /// </summary>
        public bool ValueEquals(Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            MediaNetworksConfigFile __other = (MediaNetworksConfigFile) __otherObj;
            if (_version != __other._version)
            {
                return false;
            }
            if (_ID != __other._ID)
            {
                return false;
            }
            if (_unit != __other._unit)
            {
                return false;
            }
            if (!__CompareHelper1(this._mediaNetworkCard, __other._mediaNetworkCard)) return false;
                return true;
        }
        #endregion
        #region Implementation of MemberGetter/Setter Interface Methods

        private System.Int32 _version;

        private Welvitec.CmdPipe.BOA2.SharedTypes.FileType _ID;

        private System.UInt32 _unit;

        private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> _mediaNetworkCard;

        #endregion


        /// <summary>
        /// Four bytes for the item count plus each item's WireByteSize, so an empty list
        /// contributes 4.
        /// </summary>
        int __MemberSizeHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __member)
        {
            int __wireSize = 4;
            foreach (Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass item in __member)
            {
                __wireSize += item.WireByteSize;
            }
            return __wireSize;
        }
        /// <summary>
        /// Reads a big-endian item count and then that many items. Each item's UnpackWireBytes
        /// advances __currentIndex by that item's declared size. Returns false when the count
        /// itself does not fit before the limit. A count of zero succeeds and adds nothing.
        /// </summary>
        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __sequenceList)
        {
            bool __unpackResult = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLen = ((((uint)__wireBytes[__currentIndex++]) << 24) +
                                      (((uint)__wireBytes[__currentIndex++]) << 16) +
                                      (((uint)__wireBytes[__currentIndex++]) << 8) +
                                      (__wireBytes[__currentIndex++]));
                for(int i = 0; i < __sequenceLen; ++i)
                {
                    Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass __sequenceItem = new Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass();
                    // Running out of bytes before the count is reached fails at once. For example,
                    // a count of 3 with room for only two items returns false on the third pass,
                    // after two items were already added.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!(__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                    {
                        return false;
                    }
                    __sequenceList.Add(__sequenceItem);
                }
                return __unpackResult;
            }
            return false;
        }
        /// <summary>
        /// Writes the count as 4 big-endian bytes and then each item. This is the layout
        /// __UnpackHelper1 reads and __MemberSizeHelper1 measures.
        /// </summary>
        void __PackHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __member, byte[] __destination, ref int __index)
        {
            int __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)(__length);
            foreach (Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences in step and returns false as soon as one runs out before the other
        /// or a pair fails ValueEquals. Two empty lists compare equal.
        /// </summary>
        static bool __CompareHelper1(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.SharedTypes.MediaNetworkCardClass> __item2)
        {
            using var _enum1 = __item1.GetEnumerator();
            using var _enum2 = __item2.GetEnumerator();
            while (_enum1.MoveNext())
            {
                if(!_enum2.MoveNext()) return false;
                if (!_enum1.Current.ValueEquals(_enum2.Current)) return false;
            }
            if (_enum2.MoveNext()) return false;
            return true;
        }

    }
}
