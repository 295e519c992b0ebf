/*
 * Combines two enum values and a nested MediaNetworkCardClass in one length-prefixed big-endian
 * wire struct and a JSON object. Each enum travels as 4 bytes on the wire and as its name in JSON.
 * The nested struct is packed, unpacked, serialized and compared by delegating to its own methods.
 * Unpacking reads in the same order packing writes: size header, ft, mnt, then mncc. A struct that
 * ends cleanly after either enum is accepted, and the unread members keep their current values.
 */
using Welvitec.CmdPipe.BOA2.SharedTypes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes;

public sealed class DummyStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    public DummyStruct()
    {
        ft = FileType.INVALID_FILETYPE;
        mnt = MediaNetworkType.INVALID_MEDIANETWORKTYPE;
        // The nested object is created once and kept in a readonly field; later unpacking and
        // FromJson calls change this instance rather than replacing it.
        mncc = new MediaNetworkCardClass();
    }

    public FileType Ft
    {
        get { return ft; }
        set { ft = value; }
    }

    public MediaNetworkType Mnt
    {
        get { return mnt; }
        set { mnt = value; }
    }

    public MediaNetworkCardClass Mncc
    {
        get { return mncc; }
    }
    public int WireByteSize
    {
        get
        {
            // 4 header bytes plus 4 bytes for each enum, plus whatever the nested struct reports
            // as its own size.
            return 12
                + mncc.WireByteSize;
        }
    }

    public bool SizeIsConstant
    {
        get { return false; }
    }
    public Type ValueType()
    {
        return typeof(DummyStruct);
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
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        bool __success = __currentIndex + 4 <= __indexLimit;

        // Retrieve struct length
        if (__currentIndex + 4 <= __indexLimit)
        {
            __structSize = (__wireBytes[__currentIndex]) << 24 | (__wireBytes[__currentIndex + 1]) << 16 | (__wireBytes[__currentIndex + 2]) << 8 | (__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            // Sizes of 4 or less and sizes that run past the caller's limit are rejected without
            // moving __index.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                __success = false;
            }
            else
            {
                __indexLimit = (__index + __structSize);
                // Fewer than 4 bytes for ft: the read succeeds only if the struct ends right after
                // the header, which cannot happen here because the size check has already required
                // more than 4.
                if ((__currentIndex + 4) > __indexLimit)
                {
                    __success = (__currentIndex == __indexLimit);
                    goto STRUCT_EXIT;
                }
                // The 4 bytes are combined big-endian into an int and cast to the enum. A value
                // with no named member is kept as a plain number.
                ft = (FileType)((__wireBytes[__currentIndex]) << 24 | (__wireBytes[__currentIndex + 1]) << 16 | (__wireBytes[__currentIndex + 2]) << 8 | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                if ((__currentIndex + 4) > __indexLimit)
                {
                    __success = (__currentIndex == __indexLimit);
                    goto STRUCT_EXIT;
                }
                mnt = (MediaNetworkType)((__wireBytes[__currentIndex]) << 24 | (__wireBytes[__currentIndex + 1]) << 16 | (__wireBytes[__currentIndex + 2]) << 8 | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // Ending after mnt is valid; mncc then keeps its current contents.
                if (__currentIndex == __indexLimit)
                {
                    __success = true;
                    goto STRUCT_EXIT;
                }

                // The nested struct reads its own header and is bounded by this struct's limit, so
                // it cannot claim bytes beyond the outer declared size.
                if (!mncc.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __success = false;
                    goto STRUCT_EXIT;
                }
            }
        }
    STRUCT_EXIT:
        if (__success)
        {
            // Moves past the whole declared struct even if the members used fewer bytes.
            __index = __index + __structSize;
        }

        return __success;
    }

    public byte[] PackWireBytes()
    {
        int __structLen = WireByteSize;
        byte[] __msg = new byte[__structLen];
        int __index = 0;

        PackWireBytes(__msg, ref __index, __structLen);

        return __msg;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        // Enums are widened through uint and written big-endian, matching the int read in
        // UnpackWireBytes.
        __destination[__index++] = (byte)((uint)ft >> 24);
        __destination[__index++] = (byte)((uint)ft >> 16);
        __destination[__index++] = (byte)((uint)ft >> 8);
        __destination[__index++] = (byte)((uint)ft >> 0);

        __destination[__index++] = (byte)((uint)mnt >> 24);
        __destination[__index++] = (byte)((uint)mnt >> 16);
        __destination[__index++] = (byte)((uint)mnt >> 8);
        __destination[__index++] = (byte)((uint)mnt >> 0);

        // The nested struct writes its own size header and advances __index past its bytes.
        mncc.PackWireBytes(__destination, ref __index);
    }

    /// <summary>
    /// Enums are written by name, so the JSON stays readable and FromJson must parse names back.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        return new System.Text.Json.Nodes.JsonObject() {
                { "ft", ft.ToString() },
                { "mnt", mnt.ToString() },
                { "mncc", mncc.ToJson() },
            };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        // Enum.Parse throws for a string that matches neither a member name nor a number.
        ft = (FileType)Enum.Parse(typeof(FileType), jvalue["ft"]!.ToString());
        mnt = (MediaNetworkType)Enum.Parse(typeof(MediaNetworkType), jvalue["mnt"]!.ToString());
        mncc.FromJson(jvalue["mncc"]!);
    }
    /// <summary>
    /// Casts the argument directly, so an object of another class throws InvalidCastException. Both
    /// enums must match, and the nested struct decides its own equality.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        var __myObj = (DummyStruct)((object)__otherObj);

        if (ft != __myObj.ft)
        {
            return false;
        }

        if (mnt != __myObj.mnt)
        {
            return false;
        }

        if (!mncc.ValueEquals(__myObj.mncc))
        {
            return false;
        }

        return true;
    }

    private FileType ft;
    private MediaNetworkType mnt;
    private readonly MediaNetworkCardClass mncc;
}
