/*
 * Holds a peak flag and three float levels, and converts them to and from a fixed 20-byte wire
 * layout and a JSON object. PackWireBytes writes a 4-byte big-endian size prefix, then the fields
 * in declaration order. UnpackWireBytes reads the same layout back and uses the prefix as the
 * struct's end, so a shorter struct leaves its later fields unchanged. ToJson and FromJson use
 * matching key names, and ValueEquals compares the four fields one by one.
 */
namespace Welvitec.CmdPipe.BOA2.PagingDevice;

using System.Text.Json.Nodes;

/// <summary>
/// The reported wire size of 20 is 4 bytes of size prefix, 4 for peak and 4 for each of the three
/// float levels.
/// </summary>
public sealed class Meters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private bool peak;
    private float microphoneLevel;
    private float playbackLevel;
    private float pageOutputLevel;

    /// <summary>
    /// Initializes a new instance of the <see cref="Meters"/> class, default constructor.
    /// </summary>
    public Meters()
    {
        this.peak = false;
        this.microphoneLevel = (float) 0;
        this.playbackLevel = (float) 0;
        this.pageOutputLevel = (float) 0;
    }

    public bool Peak
    {
        get { return this.peak; }
        set { this.peak = value; }
    }

    public float MicrophoneLevel
    {
        get { return this.microphoneLevel; }
        set { this.microphoneLevel = value; }
    }

    public float PlaybackLevel
    {
        get { return this.playbackLevel; }
        set { this.playbackLevel = value; }
    }

    public float PageOutputLevel
    {
        get { return this.pageOutputLevel; }
        set { this.pageOutputLevel = value; }
    }

    /// <summary>
    /// Gets the byte size in wire format.
    /// </summary>
    public int WireByteSize => 20;

    /// <summary>
    /// Gets a value indicating whether the size of the object is constant.
    /// </summary>
    public bool SizeIsConstant => true;

    /// <summary>
    /// Gets the value type.
    /// </summary>
    public System.Type ValueType()
    {
        return typeof(Meters);
    }

    /// <summary>
    /// Gets this object as a value.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Overloaded.
    /// Unpacks the wire bytes.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        // Uses the whole array as the limit, so any bytes after the struct's own declared size are
        // ignored, and the advanced index is discarded.
        return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Overloaded.
    /// Unpacks the wire bytes.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        // __index stays untouched until every field has succeeded, but fields are assigned as they
        // are decoded, so a false result can leave some of them changed.
        int __currentIndex = __index;
        int __structSize = 0;
        bool returnValue = __currentIndex + 4 <= __indexLimit;
        if (returnValue)
        {
            // The size prefix is big-endian and counts itself, so bytes 00 00 00 14 give 20. A
            // value with the top bit set becomes negative and fails the next test.
            __structSize = (int) ((((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3])));
            __currentIndex = __currentIndex + 4;
            // The prefix must cover more than itself and fit inside the caller's limit. The limit
            // is then narrowed to the struct's end so that field reads cannot run into following
            // data.
            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                __indexLimit = __index + __structSize;
            }
            else
            {
                returnValue = false;
            }
        }
        if (returnValue)
        {
            // A field is read only if 4 bytes remain; otherwise the struct must end exactly here.
            // With a prefix of 12, peak and microphoneLevel are read and the other two levels keep
            // their values. A prefix of 14 fails at playbackLevel, because 2 bytes are left.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Any nonzero byte among the four makes peak true, though packing writes only 0 or
                // 1, in the last byte.
                this.peak = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The bytes are reversed before BitConverter.ToSingle, which reads in host order,
                // so on a little-endian host the wire float is most-significant byte first.
                byte[] __convbuf_0 = new byte[4];
                __convbuf_0[0] = (__wireBytes[__currentIndex + 3]);
                __convbuf_0[1] = (__wireBytes[__currentIndex + 2]);
                __convbuf_0[2] = (__wireBytes[__currentIndex + 1]);
                __convbuf_0[3] = (__wireBytes[__currentIndex]);
                this.microphoneLevel = System.BitConverter.ToSingle(__convbuf_0, 0);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                byte[] __convbuf_0 = new byte[4];
                __convbuf_0[0] = (__wireBytes[__currentIndex + 3]);
                __convbuf_0[1] = (__wireBytes[__currentIndex + 2]);
                __convbuf_0[2] = (__wireBytes[__currentIndex + 1]);
                __convbuf_0[3] = (__wireBytes[__currentIndex]);
                this.playbackLevel = System.BitConverter.ToSingle(__convbuf_0, 0);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                byte[] __convbuf_0 = new byte[4];
                __convbuf_0[0] = (__wireBytes[__currentIndex + 3]);
                __convbuf_0[1] = (__wireBytes[__currentIndex + 2]);
                __convbuf_0[2] = (__wireBytes[__currentIndex + 1]);
                __convbuf_0[3] = (__wireBytes[__currentIndex]);
                this.pageOutputLevel = System.BitConverter.ToSingle(__convbuf_0, 0);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            // Advances by the declared size rather than by the bytes consumed, so the trailing
            // fields of a longer struct are skipped.
            __index = __index + __structSize;
        }

        return returnValue;
    }

    /// <summary>
    /// Overload.
    /// Packs the wire bytes.
    /// </summary>
    public byte[] PackWireBytes()
    {
        // Allocates exactly WireByteSize bytes, so the private overload fills the array from index
        // 0 to its end.
        int __structSize = this.WireByteSize;
        var __destination = new byte[__structSize];
        int __index = 0;
        this.PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    /// <summary>
    /// Overload.
    /// Packs the wire bytes.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The caller's array needs 20 free bytes from __index, and __index ends just past the
        // struct.
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Private.
    /// Packs the wire bytes.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // The prefix equals WireByteSize, which is the value UnpackWireBytes checks against its
        // limit.
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte) __structSize;
        // Peak takes a full 4-byte field: three zero bytes, then 1 or 0.
        __destination[__index++] = (byte) (0);
        __destination[__index++] = (byte) (0);
        __destination[__index++] = (byte) (0);
        __destination[__index++] = (byte) ((this.peak ? 1 : 0));
        // GetBytes returns host-order bytes. Writing them from index 3 down mirrors the reversal
        // in UnpackWireBytes.
        byte[] __convbuf_0 = System.BitConverter.GetBytes(this.microphoneLevel);
        __destination[__index++] = __convbuf_0[3];
        __destination[__index++] = __convbuf_0[2];
        __destination[__index++] = __convbuf_0[1];
        __destination[__index++] = __convbuf_0[0];
        __convbuf_0 = System.BitConverter.GetBytes(this.playbackLevel);
        __destination[__index++] = __convbuf_0[3];
        __destination[__index++] = __convbuf_0[2];
        __destination[__index++] = __convbuf_0[1];
        __destination[__index++] = __convbuf_0[0];
        __convbuf_0 = System.BitConverter.GetBytes(this.pageOutputLevel);
        __destination[__index++] = __convbuf_0[3];
        __destination[__index++] = __convbuf_0[2];
        __destination[__index++] = __convbuf_0[1];
        __destination[__index++] = __convbuf_0[0];
    }

    /// <summary>
    /// These key names must match the ones FromJson reads. The bool and the floats become JSON
    /// literal values.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        JsonObject __jObj = new JsonObject()
        {
            { "peak", this.peak }, { "microphoneLevel", this.microphoneLevel }, { "playbackLevel", this.playbackLevel }, { "pageOutputLevel", this.pageOutputLevel }
        };

        return __jObj;
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        // Every key is required. The explicit JsonNode casts fail when a key is absent or its
        // value is of another kind.
        this.peak = (bool) jvalue["peak"];
        this.microphoneLevel = (float) (float) jvalue["microphoneLevel"];
        this.playbackLevel = (float) (float) jvalue["playbackLevel"];
        this.pageOutputLevel = (float) (float) jvalue["pageOutputLevel"];
    }

    /// <summary>
    /// Compares one Meters to another.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        Meters __item1 = this;
        // An argument that is not a Meters makes this cast throw InvalidCastException rather than
        // return false.
        Meters __item2 = (Meters) __otherObj;
        if (__item1.peak != __item2.peak)
        {
            return false;
        }

        // Floats are compared with !=, so a level holding NaN makes two otherwise identical
        // objects unequal, while 0.0 and -0.0 count as equal.
        if (__item1.microphoneLevel != __item2.microphoneLevel)
        {
            return false;
        }

        if (__item1.playbackLevel != __item2.playbackLevel)
        {
            return false;
        }

        if (__item1.pageOutputLevel != __item2.pageOutputLevel)
        {
            return false;
        }

        return true;
    }
}
