/*
 * Defines two configuration records and a block descriptor. PageConfig and TargetBlockConfig each
 * convert to and from a big-endian binary wire form and to and from a JSON tree, and each can
 * compare its values with another instance. In the wire form every record starts with a 4-byte
 * size that includes itself, and the reader uses that size to bound and then skip the record. A
 * string is written as a 4-byte length that counts a trailing zero byte, then its UTF-8 bytes,
 * then that zero. PageConfig nests a length-prefixed list of ControlConfig records, and
 * TargetBlockConfig nests a packed Address. WP1BlockBlock maps the WP1 block type to one attribute
 * entry and no services.
 */
#nullable enable

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
    /// <summary>
    /// A page description made of a type, an id, a title with its colour, two indicator bar colours
    /// and an ordered list of controls. Its wire layout is the size header, the type as 4 bytes,
    /// five strings in declaration order, then the control list.
    /// </summary>
    public sealed class PageConfig: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts as INVALID_PAGETYPE until a setter, UnpackWireBytes or FromJson assigns it.
        /// </summary>
        private PageType type;
        private string pageId;
        private string pageTitleText;
        private string pageTitleTextColorRgbHex;
        private string indicatorBarColorRgbHex;
        private string indicatorBarBackColorRgbHex;

        /// <summary>
        /// Readonly, so the list object never changes. Both UnpackWireBytes and FromJson add to
        /// this same list.
        /// </summary>
        private readonly System.Collections.Generic.List<ControlConfig> controls;

        public PageConfig()
        {
            this.type = PageType.INVALID_PAGETYPE;
            // Empty strings pack as a length of 1 followed by a single zero byte, so a new
            // instance packs without any null checks.
            this.pageId = string.Empty;
            this.pageTitleText = string.Empty;
            this.pageTitleTextColorRgbHex = string.Empty;
            this.indicatorBarColorRgbHex = string.Empty;
            this.indicatorBarBackColorRgbHex = string.Empty;

            this.controls = new System.Collections.Generic.List<ControlConfig>();
        }

        public PageType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string PageId
        {
            get
            {
                return pageId;
            }
            set
            {
                pageId = value;
            }
        }

        public string PageTitleText
        {
            get
            {
                return pageTitleText;
            }
            set
            {
                pageTitleText = value;
            }
        }

        public string PageTitleTextColorRgbHex
        {
            get
            {
                return pageTitleTextColorRgbHex;
            }
            set
            {
                pageTitleTextColorRgbHex = value;
            }
        }

        public string IndicatorBarColorRgbHex
        {
            get
            {
                return indicatorBarColorRgbHex;
            }
            set
            {
                indicatorBarColorRgbHex = value;
            }
        }

        public string IndicatorBarBackColorRgbHex
        {
            get
            {
                return indicatorBarBackColorRgbHex;
            }
            set
            {
                indicatorBarBackColorRgbHex = value;
            }
        }

        /// <summary>
        /// Returns the live list. Callers add and remove controls through it, and those changes
        /// show up in the next WireByteSize, pack and ToJson.
        /// </summary>
        public System.Collections.Generic.List<ControlConfig> Controls
        {
            get
            {
                return controls;
            }
        }

        /// <summary>
        /// Recomputed on every read by encoding each string again. The sum is 4 for the size
        /// header, 4 for the type, 5 plus the UTF-8 byte count for each string (length prefix and
        /// trailing zero), then the list size. Example: pageId "p1" and all other strings empty,
        /// with no controls, gives 4 + 4 + 7 + 5*4 + 4 = 39.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 4 + 4 + (System.Text.Encoding.UTF8.GetBytes(pageId).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(pageTitleText).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(pageTitleTextColorRgbHex).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(indicatorBarColorRgbHex).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(indicatorBarBackColorRgbHex).Length + 5) + __MemberSizeHelper1(controls);
            }
        }

        /// <summary>
        /// False because the strings and the control list change the packed length.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(PageConfig);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes a record that starts at offset 0 and may use the whole array as its bound.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;

            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index without reading past __indexLimit, and fills this
        /// instance field by field. Each field is read only when a whole 4-byte prefix fits. A
        /// record may end cleanly at any field boundary, and fields beyond that end keep their
        /// current values. On success __index moves past the record. On failure __index stays where
        /// it was, but fields read so far are already overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // Starts true only when the 4-byte size header fits. Later branches set it to false
            // for a bad size or a string that overruns, and leave it true otherwise.
            bool __result = __currentIndex + 4 <= __indexLimit;

            if (__currentIndex + 4 <= __indexLimit)
            {
                // Combined as a signed int, so a header whose first byte is 0x80 or above comes
                // out negative and is rejected by the next check.
                __structSize = (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // A size of 4 or less holds no fields. A size that runs past the caller's limit
                // means the record is truncated.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // From here on, the limit is the end of this record. Nested reads such as the
                    // control list cannot run into the bytes that follow.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // Exactly at the end means the sender stopped after the previous field,
                        // which is accepted. One to three leftover bytes cannot hold a prefix, so
                        // the read fails.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The 4 bytes are cast straight to PageType. A value with no named member
                        // is stored as it is.
                        type = (PageType)((int)(__wireBytes[__currentIndex + 0]) << 24 | (int)(__wireBytes[__currentIndex + 1]) << 16 | (int)(__wireBytes[__currentIndex + 2]) << 8 | (int)(__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            uint __strLength = 0;
                            __strLength = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                            __currentIndex += 4;
                            // int plus uint is evaluated as long, so a huge length cannot wrap
                            // around and pass this check.
                            if (__currentIndex + __strLength > __indexLimit)
                            {
                                __result = false;
                            }
                            else
                            {
                                // The wire length counts the trailing zero, so only length minus 1
                                // bytes are decoded. Example: "ab" arrives as length 3, 2 bytes
                                // are decoded, and the index moves 3. A length of 0 or 1 gives an
                                // empty string.
                                if (__strLength > 1)
                                {
                                    pageId = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength - 1);
                                }
                                else
                                {
                                    pageId = string.Empty;
                                }
                                __currentIndex += (int)__strLength;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __result = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    uint __strLength4 = 0;
                                    __strLength4 = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                                    __currentIndex += 4;
                                    if (__currentIndex + __strLength4 > __indexLimit)
                                    {
                                        __result = false;
                                    }
                                    else
                                    {
                                        if (__strLength4 > 1)
                                        {
                                            pageTitleText = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength4 - 1);
                                        }
                                        else
                                        {
                                            pageTitleText = string.Empty;
                                        }
                                        __currentIndex += (int)__strLength4;
                                        if (__currentIndex + 4 > __indexLimit)
                                        {
                                            __result = (__currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            uint __strLength2 = 0;
                                            __strLength2 = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                                            __currentIndex += 4;
                                            if (__currentIndex + __strLength2 > __indexLimit)
                                            {
                                                __result = false;
                                            }
                                            else
                                            {
                                                if (__strLength2 > 1)
                                                {
                                                    pageTitleTextColorRgbHex = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength2 - 1);
                                                }
                                                else
                                                {
                                                    pageTitleTextColorRgbHex = string.Empty;
                                                }
                                                __currentIndex += (int)__strLength2;
                                                if (__currentIndex + 4 > __indexLimit)
                                                {
                                                    __result = (__currentIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    uint __strLength3 = 0;
                                                    __strLength3 = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                                                    __currentIndex += 4;
                                                    if (__currentIndex + __strLength3 > __indexLimit)
                                                    {
                                                        __result = false;
                                                    }
                                                    else
                                                    {
                                                        if (__strLength3 > 1)
                                                        {
                                                            indicatorBarColorRgbHex = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength3 - 1);
                                                        }
                                                        else
                                                        {
                                                            indicatorBarColorRgbHex = string.Empty;
                                                        }
                                                        __currentIndex += (int)__strLength3;
                                                        if (__currentIndex + 4 > __indexLimit)
                                                        {
                                                            __result = (__currentIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            uint __strLength5 = 0;
                                                            __strLength5 = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                                                            __currentIndex += 4;
                                                            if (__currentIndex + __strLength5 > __indexLimit)
                                                            {
                                                                __result = false;
                                                            }
                                                            else
                                                            {
                                                                if (__strLength5 > 1)
                                                                {
                                                                    indicatorBarBackColorRgbHex = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength5 - 1);
                                                                }
                                                                else
                                                                {
                                                                    indicatorBarBackColorRgbHex = string.Empty;
                                                                }
                                                                __currentIndex += (int)__strLength5;
                                                                // Ending right after the last string means the
                                                                // control list is absent, and the existing list is
                                                                // left as it is. Otherwise the helper reads the
                                                                // count and the elements within the same record
                                                                // limit.
                                                                if (__currentIndex == __indexLimit)
                                                                {
                                                                    __result = true;
                                                                }
                                                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, controls))
                                                                {
                                                                    __result = false;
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

            // On success the index moves by the declared size, not by __currentIndex. Any bytes
            // after the known fields inside the record are skipped. Example: a 50-byte record
            // whose fields end at byte 45 still advances 50.
            if (__result)
            {
                __index = __index + __structSize;
            }

            return __result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs into them from offset 0. The header
        /// written first then equals the array length.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;

            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes from __index onward. On return
        /// __index points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the same order UnpackWireBytes reads them. __structSize is written
        /// as the header, so it must equal WireByteSize or readers will mis-bound the record.
        /// Callers pass it in so WireByteSize, which encodes every string, is not computed twice.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // The enum goes through uint so its bit pattern is written high byte first, matching
            // the signed read in UnpackWireBytes.
            __destination[__index++] = (byte)((uint)type >> 24);
            __destination[__index++] = (byte)((uint)type >> 16);
            __destination[__index++] = (byte)((uint)type >> 8);
            __destination[__index++] = (byte)(uint)type;
            var __stringBytes = System.Text.Encoding.UTF8.GetBytes(pageId);
            // The length counts the zero byte written after the text, matching the minus 1 applied
            // when decoding.
            int __structSize2 = __stringBytes.Length + 1;
            __destination[__index++] = (byte)(__structSize2 >> 24);
            __destination[__index++] = (byte)(__structSize2 >> 16);
            __destination[__index++] = (byte)(__structSize2 >> 8);
            __destination[__index++] = (byte)__structSize2;
            __stringBytes.CopyTo(__destination, __index);
            __index += __stringBytes.Length;
            // Trailing zero. It is counted in the length and in WireByteSize, and skipped by the
            // decoder.
            __destination[__index++] = 0;
            var __stringBytes4 = System.Text.Encoding.UTF8.GetBytes(pageTitleText);
            int __structSize4 = __stringBytes4.Length + 1;
            __destination[__index++] = (byte)(__structSize4 >> 24);
            __destination[__index++] = (byte)(__structSize4 >> 16);
            __destination[__index++] = (byte)(__structSize4 >> 8);
            __destination[__index++] = (byte)__structSize4;
            __stringBytes4.CopyTo(__destination, __index);
            __index += __stringBytes4.Length;
            __destination[__index++] = 0;
            var __stringBytes2 = System.Text.Encoding.UTF8.GetBytes(pageTitleTextColorRgbHex);
            int __structSize6 = __stringBytes2.Length + 1;
            __destination[__index++] = (byte)(__structSize6 >> 24);
            __destination[__index++] = (byte)(__structSize6 >> 16);
            __destination[__index++] = (byte)(__structSize6 >> 8);
            __destination[__index++] = (byte)__structSize6;
            __stringBytes2.CopyTo(__destination, __index);
            __index += __stringBytes2.Length;
            __destination[__index++] = 0;
            var __stringBytes3 = System.Text.Encoding.UTF8.GetBytes(indicatorBarColorRgbHex);
            int __structSize8 = __stringBytes3.Length + 1;
            __destination[__index++] = (byte)(__structSize8 >> 24);
            __destination[__index++] = (byte)(__structSize8 >> 16);
            __destination[__index++] = (byte)(__structSize8 >> 8);
            __destination[__index++] = (byte)__structSize8;
            __stringBytes3.CopyTo(__destination, __index);
            __index += __stringBytes3.Length;
            __destination[__index++] = 0;
            var __stringBytes5 = System.Text.Encoding.UTF8.GetBytes(indicatorBarBackColorRgbHex);
            int __structSize10 = __stringBytes5.Length + 1;
            __destination[__index++] = (byte)(__structSize10 >> 24);
            __destination[__index++] = (byte)(__structSize10 >> 16);
            __destination[__index++] = (byte)(__structSize10 >> 8);
            __destination[__index++] = (byte)__structSize10;
            __stringBytes5.CopyTo(__destination, __index);
            __index += __stringBytes5.Length;
            __destination[__index++] = 0;
            // The control list comes last, as a 4-byte count followed by each packed
            // ControlConfig.
            __PackHelper1(controls, __destination, ref __index);
        }

        /// <summary>
        /// type is written by its name, not its number. Controls become an array of each element's
        /// own JSON.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                { "type", type.ToString() },
                { "pageId", pageId },
                { "pageTitleText", pageTitleText },
                { "pageTitleTextColorRgbHex", pageTitleTextColorRgbHex },
                { "indicatorBarColorRgbHex", indicatorBarColorRgbHex },
                { "indicatorBarBackColorRgbHex", indicatorBarBackColorRgbHex },
                { "controls", __ToJsonHelper1(controls) }
            };
        }

        /// <summary>
        /// Reads the keys ToJson writes. Scalar fields are replaced, while controls decoded from
        /// the array are added after any already in the list.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Enum.Parse takes the name text that ToJson produces.
            type = (PageType)System.Enum.Parse(typeof(PageType), jvalue["type"].ToString());
            pageId = (string)jvalue["pageId"];
            pageTitleText = (string)jvalue["pageTitleText"];
            pageTitleTextColorRgbHex = (string)jvalue["pageTitleTextColorRgbHex"];
            indicatorBarColorRgbHex = (string)jvalue["indicatorBarColorRgbHex"];
            indicatorBarBackColorRgbHex = (string)jvalue["indicatorBarBackColorRgbHex"];
            __FromJsonHelper1(jvalue["controls"], controls);
        }

        /// <summary>
        /// Builds the JSON array in list order so that FromJson restores the same order.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<ControlConfig> __member)
        {
            var __jsonArray = new System.Text.Json.Nodes.JsonArray();
            foreach (var __value1 in __member)
            {
                __jsonArray.Add(__value1.ToJson());
            }
            return __jsonArray;
        }

        /// <summary>
        /// Each array entry becomes a new ControlConfig that is filled by its own FromJson and then
        /// added to __l.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<ControlConfig> __l)
        {
            var jarray = (System.Text.Json.Nodes.JsonArray)jvalue;
            foreach (var jvalue2 in jarray)
            {
                var __e = new ControlConfig();
                __e.FromJson(jvalue2);
                __l.Add(__e);
            }
        }

        /// <summary>
        /// True only when every field matches, strings compared ordinally and controls compared
        /// pair by pair in order. A null argument gives false. An argument of another class fails
        /// at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            PageConfig __otherUnpacked = (PageConfig)__otherObj;

            if (type != __otherUnpacked.type)
            {
                return false;
            }
            if (pageId != __otherUnpacked.pageId)
            {
                return false;
            }
            if (pageTitleText != __otherUnpacked.pageTitleText)
            {
                return false;
            }
            if (pageTitleTextColorRgbHex != __otherUnpacked.pageTitleTextColorRgbHex)
            {
                return false;
            }
            if (indicatorBarColorRgbHex != __otherUnpacked.indicatorBarColorRgbHex)
            {
                return false;
            }
            if (indicatorBarBackColorRgbHex != __otherUnpacked.indicatorBarBackColorRgbHex)
            {
                return false;
            }
            // List order matters here. The same controls in a different order compare as unequal.
            if (!__CompareHelper1(controls, __otherUnpacked.controls))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The 4 counts the element-count prefix. Each element adds its own WireByteSize, which
        /// includes its size header. An empty list adds 4.
        /// </summary>
        private int __MemberSizeHelper1(System.Collections.Generic.List<ControlConfig> __member)
        {
            int __totalSize = 4;
            foreach (var __value1 in __member)
            {
                __totalSize += __value1.WireByteSize;
            }
            return __totalSize;
        }

        /// <summary>
        /// Reads a count and then that many ControlConfig records, all within __indexLimit. It
        /// returns false if the count does not fit or if any element fails. Elements decoded before
        /// a failure stay in __sequenceList.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<ControlConfig> __sequenceList)
        {
            bool __result = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __arrayCount = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // The count comes from the wire, and the loop relies on the checks below to stop
                // when the bytes run out before the count is reached.
                for (var __i = 0U; __i < __arrayCount; __i++)
                {
                    var __element = new ControlConfig();
                    // Running out of bytes before the stated count is reached is an error, unlike
                    // the optional fields of a record.
                    if (__currentIndex == __indexLimit)
                    {
                        __result = false;
                        break;
                    }
                    // On success the element advances __currentIndex by its own declared size.
                    if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                        break;
                    }

                    __sequenceList.Add(__element);
                }

                return __result;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each element with its own size header,
        /// matching __UnpackHelper1.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<ControlConfig> __member, byte[] __destination, ref int __index)
        {
            var __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;

            foreach (var __value1 in __member)
            {
                __value1.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. They are equal only when each pair matches by ValueEquals
        /// and both sequences run out at the same time.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<ControlConfig> __item1, System.Collections.Generic.IEnumerable<ControlConfig> __item2)
        {
            using var __enumerator1 = __item1.GetEnumerator();
            using var __enumerator2 = __item2.GetEnumerator();

            while (__enumerator1.MoveNext())
            {
                if (!__enumerator2.MoveNext())
                {
                    return false;
                }
                if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                {
                    return false;
                }
            }

            // The first sequence is used up. The two are equal only if the second has nothing left
            // either.
            return !__enumerator2.MoveNext();
        }
    }
}

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
    /// <summary>
    /// Identifies a target block by a subscriber token, a nested Address and a text tag. Its wire
    /// layout is the size header, the token as 4 bytes, the packed address, then the tag string.
    /// </summary>
    public sealed class TargetBlockConfig: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint subscriberToken;
        /// <summary>
        /// Readonly and created in the constructor, so unpacking and FromJson fill this same
        /// Address object in place.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.BOA.Address blockAddress;
        private string blockInstanceTag;

        public TargetBlockConfig()
        {
            this.subscriberToken = 0;
            this.blockAddress = new Welvitec.CmdPipe.BOA2.BOA.Address();
            this.blockInstanceTag = string.Empty;
        }

        public uint SubscriberToken
        {
            get
            {
                return subscriberToken;
            }
            set
            {
                subscriberToken = value;
            }
        }

        public Welvitec.CmdPipe.BOA2.BOA.Address BlockAddress
        {
            get
            {
                return blockAddress;
            }
        }

        public string BlockInstanceTag
        {
            get
            {
                return blockInstanceTag;
            }
            set
            {
                blockInstanceTag = value;
            }
        }

        public int WireByteSize
        {
            get
            {
                // Everything before the tag, from the size header through the packed address, is
                // counted in the constant 24. The tag adds a 4-byte length, its UTF-8 bytes and a
                // zero. Example: an empty tag gives 29, and tag "A1" gives 31.
                return 24 + (System.Text.Encoding.UTF8.GetBytes(blockInstanceTag).Length + 5);
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(TargetBlockConfig);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;

            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Follows the same rules as PageConfig: check the header, bound reads to the record,
        /// accept an end at a field boundary, and advance by the declared size only on success. If
        /// any of the token, address or tag is missing, that field keeps its previous value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __result = __currentIndex + 4 <= __indexLimit;

            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // A negative or too-small size, or one that passes the caller's limit, rejects the
                // record.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Read high byte first, mirroring the shifts in the packer.
                        subscriberToken = (uint)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // A record that ends after the token is complete. Otherwise the nested
                        // Address reads itself within this record's limit, and only after that is
                        // the tag prefix checked.
                        if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (!blockAddress.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            __result = false;
                        }
                        else if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            uint __strLength = 0;
                            __strLength = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
                            __currentIndex += 4;
                            // int plus uint is evaluated as long here as well, so an oversized tag
                            // length fails instead of wrapping.
                            if (__currentIndex + __strLength > __indexLimit)
                            {
                                __result = false;
                            }
                            else
                            {
                                // As in PageConfig, the length includes the trailing zero, so a
                                // value of 0 or 1 yields an empty tag.
                                if (__strLength > 1)
                                {
                                    blockInstanceTag = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength - 1);
                                }
                                else
                                {
                                    blockInstanceTag = string.Empty;
                                }
                                __currentIndex += (int)__strLength;
                            }
                        }
                    }
                }
            }

            if (__result)
            {
                // Any bytes between the end of the tag and the declared end of the record are
                // skipped.
                __index = __index + __structSize;
            }

            return __result;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;

            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the header, the token, the address and then the tag, in the order UnpackWireBytes
        /// reads them. __destination must have room for __structSize bytes from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(subscriberToken >> 24);
            __destination[__index++] = (byte)(subscriberToken >> 16);
            __destination[__index++] = (byte)(subscriberToken >> 8);
            __destination[__index++] = (byte)subscriberToken;
            // The Address writes its own bytes and moves __index past them.
            blockAddress.PackWireBytes(__destination, ref __index);
            var __stringBytes = System.Text.Encoding.UTF8.GetBytes(blockInstanceTag);
            // Length is the byte count plus 1 for the zero that follows.
            int __structSize2 = __stringBytes.Length + 1;
            __destination[__index++] = (byte)(__structSize2 >> 24);
            __destination[__index++] = (byte)(__structSize2 >> 16);
            __destination[__index++] = (byte)(__structSize2 >> 8);
            __destination[__index++] = (byte)__structSize2;
            __stringBytes.CopyTo(__destination, __index);
            __index += __stringBytes.Length;
            __destination[__index++] = 0;
        }

        /// <summary>
        /// The token is a JSON number, and the address is nested as the JSON object from its own
        /// ToJson.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                { "subscriberToken", subscriberToken },
                { "blockAddress", blockAddress.ToJson() },
                { "blockInstanceTag", blockInstanceTag }
            };
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The explicit cast converts the JSON value to uint. The address is filled in place
            // through its own FromJson.
            subscriberToken = (uint)jvalue["subscriberToken"];
            blockAddress.FromJson(jvalue["blockAddress"]);
            blockInstanceTag = (string)jvalue["blockInstanceTag"];
        }

        /// <summary>
        /// Null gives false and another class fails at the cast. Otherwise the token, the address
        /// (by its own ValueEquals) and the tag, compared ordinally, must all match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            TargetBlockConfig __otherUnpacked = (TargetBlockConfig)__otherObj;

            if (subscriberToken != __otherUnpacked.subscriberToken)
            {
                return false;
            }
            if (!blockAddress.ValueEquals(__otherUnpacked.blockAddress))
            {
                return false;
            }
            if (blockInstanceTag != __otherUnpacked.blockInstanceTag)
            {
                return false;
            }

            return true;
        }
    }
}

namespace Welvitec.CmdPipe.BOA2.WP1BlockInterface
{
    /// <summary>
    /// Describes the WP1 block type: the block type code, a table of its attributes keyed by ID,
    /// and an empty service table.
    /// </summary>
    public class WP1BlockBlock : Block
    {
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } =  Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.WP1;
        /// <summary>
        /// A single entry, keyed by the same ID that its AttributeInformation carries, which gives
        /// the name k_config and the value type Configuration.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes { get; } =  new System.Collections.Generic.Dictionary<int, AttributeInformation>{
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)}};
        /// <summary>
        /// Empty, so the services table lists no services for this block type.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get; } =  new System.Collections.Generic.Dictionary<int, ServiceInformation>{};
    }
}
