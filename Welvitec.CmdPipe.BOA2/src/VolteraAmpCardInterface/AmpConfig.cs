/*
 * Converts an amp configuration between a length-prefixed big-endian byte layout, JSON and memory;
 * the configuration is a version number plus an ordered list of AmpModel entries. On the wire it
 * is a 4-byte total size that counts itself, a 4-byte version, a 4-byte model count and then each
 * model's own packed bytes. WireByteSize computes that total first, so PackWireBytes can allocate
 * or fill a buffer of exactly that length. UnpackWireBytes walks the same layout, bounded by the
 * size prefix, and accepts data that ends right after the version or partway through the model
 * list. ValueEquals compares the version and then the models, pair by pair in order.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface;
/// <summary>
/// Configuration structure that defines the amp models and their channel/group configurations.
/// </summary>
public sealed class AmpConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private uint version;
    /// <summary>
    /// Created once and never replaced. Unpacking and FromJson append to this list without clearing
    /// it, so reusing an instance keeps its earlier models.
    /// </summary>
    private readonly System.Collections.Generic.List<AmpModel> models;
    ///<summary>Default constructor of AmpConfig.</summary>
    public AmpConfig()
    {
        version = 0;
        models = new System.Collections.Generic.List<AmpModel>();
    }

    public uint Version { get => version; set => version = value; }

    public System.Collections.Generic.List<AmpModel> Models { get { return models; } }

    public int WireByteSize
    {
        get
        {
            // The 8 covers the size prefix and the version, and the helper adds 4 for the model
            // count plus each model's own size. Example: two models of 20 bytes each give 8 + 4 +
            // 40 = 52.
            return 8
                + __MemberSizeHelper1(models);
        }
    }

    public bool SizeIsConstant => false;

    public System.Type ValueType() { return typeof(AmpConfig); }

    public object AsValue() { return this; }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        // Treats the whole array as one struct starting at 0. Any bytes past the declared size are
        // ignored.
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        uint __structSize = 0;

        // At least 4 bytes must remain for the size prefix, or nothing is read and false is
        // returned.
        var result = (__currentIndex + 4 <= __indexLimit);
        if (result)
        {
            __structSize = (((uint)__wireBytes[__currentIndex + 0]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]) << 0);
            __currentIndex += 4;

            // A size of 4 or less leaves no room for a field, and a size that runs past the
            // caller's limit means the data is cut short. Both cases fail before any field is
            // assigned.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                result = false;
            }
            else
            {
                // From here on the limit is the end of this struct, so nested reads cannot run
                // into whatever follows it.
                __indexLimit = (int)(__index + __structSize);

                // Because the size is above 4, this branch means only 1 to 3 bytes remain. That is
                // a partial version, and the equality test yields false.
                if ((__currentIndex + 4) > __indexLimit)
                {
                    result = (__currentIndex == __indexLimit);
                }
                else
                {
                    version = (((uint)__wireBytes[__currentIndex + 0]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]) << 0);
                    __currentIndex += 4;
                    // Data that ends right after the version is accepted, and the models list is
                    // left as it was.
                    if (__currentIndex == __indexLimit)
                    {
                        result = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, models))
                    {
                        result = false;
                    }
                }
            }
        }

        if (result)
        {
            // The index moves by the declared size rather than by how far parsing got. Unread
            // bytes inside the struct are skipped, and the caller's next read starts at the
            // following struct.
            __index += (int)(__structSize);
        }
        return result;
    }

    public byte[] PackWireBytes()
    {
        // The size is computed once and passed down, so the prefix written always matches the
        // buffer length.
        int __structSize = WireByteSize;
        var __wireBytes = new byte[__structSize];
        var __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The caller must leave WireByteSize bytes free from __index. On return, __index points
        // just past this struct.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // Size prefix, most significant byte first. For 52 the bytes are 0, 0, 0, 52.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        __destination[__index++] = (byte)(version >> 24);
        __destination[__index++] = (byte)(version >> 16);
        __destination[__index++] = (byte)(version >> 8);
        __destination[__index++] = (byte)(version >> 0);
        __PackHelper1(models, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"version", version},
            {"models", __ToJsonHelper1(models)}
        };
    }

    public void FromJson(JsonNode jvalue)
    {

        // Reads the "version" and "models" keys. The models read here are appended to the current
        // list.
        version = (uint)jvalue["version"];
        __FromJsonHelper1(jvalue["models"], models);
    }

    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<AmpModel> __member)
    {
        var result = new JsonArray();
        foreach (var item in __member)
        {
            result.Add(item.ToJson());
        }
        return result;
    }

    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<AmpModel> __l)
    {
        foreach (JsonNode iterator in jvalue.AsArray())
        {
            var t = new AmpModel();
            t.FromJson(iterator);
            __l.Add(t);
        }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
         return false;

        // The cast throws InvalidCastException if the other object is not an AmpConfig.
        var __temporaryObject = (AmpConfig)__otherObj;
        if (version != __temporaryObject.version)
        {
            return false;
        }
        if (!__CompareHelper1(models, __temporaryObject.models))
        {
            return false;
        }

        return true;
    }

    private int __MemberSizeHelper1(System.Collections.Generic.List<AmpModel> __member)
    {
        int dynamicSize = 4; // for list size
        foreach (var listItem in __member)
        {
            dynamicSize += listItem.WireByteSize;
        }
        return dynamicSize;
    }

    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<AmpModel> __sequenceList)
    {
        bool result = true;
        uint listCount = 0;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            listCount = (((uint)__wireBytes[__currentIndex + 0]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3]) << 0);
            __currentIndex += 4;
            for (var listElement = 0; listElement < listCount; listElement++)
            {
                // Each entry gets a new AmpModel, which reads its own size-prefixed bytes and
                // advances __currentIndex past them.
                var listObj = new AmpModel();
                // A count larger than the number of models present is accepted. Reaching the
                // struct end stops the loop with success, keeping the models read so far.
                if (__currentIndex == __indexLimit)
                {
                    result = true;
                    break;
                }
                else if (!listObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                    break;
                }
                __sequenceList.Add(listObj);
            }
        }
        else
        {
            // Fewer than 4 bytes left for the count is a failure.
            result = false;
        }
        return result;
    }

    private void __PackHelper1(System.Collections.Generic.List<AmpModel> __member, byte[] __destination, ref int __index)
    {
        int listCount = __member.Count;
        __destination[__index++] = (byte)(listCount >> 24);
        __destination[__index++] = (byte)(listCount >> 16);
        __destination[__index++] = (byte)(listCount >> 8);
        __destination[__index++] = (byte)(listCount >> 0);

        foreach (var listItem in __member)
        {
            listItem.PackWireBytes(__destination, ref __index);
        }
    }

    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<AmpModel> __item1, System.Collections.Generic.IEnumerable<AmpModel> __item2)
    {
        using (var it1 = __item1.GetEnumerator())
        using (var it2 = __item2.GetEnumerator())
        {
            // The lists are equal only when every pair of models, taken in order, is ValueEquals.
            while (it1.MoveNext())
            {
                if (!it2.MoveNext())
                {
                    return false;
                }
                if (!it1.Current.ValueEquals(it2.Current))
                {
                    return false;
                }
            }
            // The second sequence must also be exhausted, so a longer second list is unequal.
            return !it2.MoveNext();
        }
    }
}
