/*
 * Converts a DSP set-buffers request between an in-memory object, a big-endian binary wire form
 * and JSON, and compares two requests field by field. The object holds two integers and eight
 * integer lists. Callers fill the lists through the getters, then call PackWireBytes, which sizes
 * the buffer with WireByteSize and writes the fields in a fixed order through one pack helper per
 * list. UnpackWireBytes, ToJson/FromJson and ValueEquals walk the fields in that same order
 * through their own numbered helpers. Decoding, from wire bytes or from JSON, appends to the lists
 * already held rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{

///
/// @brief Represents the CmdPipe SetBuffers DSP Request Payload
/// @details This class is used to set input and output buffers on a DSP algo
///          instance. The payload contains block handle for the block in
///          question, as well as four lists: input block indices, input
///          partition ids, and output block indices, output partition ids.
///          For each input listed, there will be an input block index, input
///          partition id, and input buffer id. These lists are parallel such
///          that the entry in index 0 in each list is assocated. Likewise for
///          the output. The list must be the same size for both input and
///          output. Additionally, the two user partition id lists are used
///          to declare the users partition ids. A zero element in a user
///          partition list pretains to the partition id in the partition id
///          list at the same index and implies that the partition id should
///          not be overwritten. A non-zero element at a given index, when not
///          matched with an element of 0 in the comparable partition id list,
///          will restrict the partition the buffer is allocated from while
///          still allowing the initiator to dictate which element in that
///          partition the allocated buffer should be mapped to. The first
///          element in the partition id list and the first user partition id
///          element can correspond to one of the following device partition
///          ids as indicated below:
///              1. Partition 1 - Default Partition
///              2. Partition 2 - Workspace Partition
///              3. Partition 3 - Interface Partition
///          Other entries in the lists can be any partition id inculding the
///          ids listed above. Below are some examples of legal setBuffers
///          command payloads, each bounded by square brackes and acconpanied by
///          a description:
///              1. [h:101;iIdxL:{0};iPidL:{0};iBidL:{0};oIdxL:{0};oPidL:{0};
///                  oBidL:{0};uiPidL:{3};uoPidL:{2}] - SetBuffers for one
///                 input in the default partition and on output in the
///                 workspace partition. Both the input and output buffers
///                 allocated on the instance for this command will be mapped
///                 to buffer ids given to the initiator to use in the lists
///                 above, in this case buffer id 0.
///              2. [h:101;iIdxL:{0};iPidL:{0};iBidL:{0};oIdxL:{0};oPidL:{0};
///                  oBidL:{0};uiPidL:{0};uoPidL:{0}] - Identical
///                 functionality to 1. However, the allocated input and output
///                 buffers will be mapped to buffer ids for the initiator with
///                 the same partition ids specified in the indicated lists.
///                 Specified partition ids in this case are 1 and 2.
///              3. [h:101;iIdxL:{0};iPidL:{0};iBidL:{0};oIdxL:{0};oPidL:{0};
///                  oBidL:{0};uiPidL:{1};uoPidL:{2}] - Functionality
///                 identical to 1. However, the allocated input and output
///                 buffers will be mapped to buffer id 0 for the default
///                 partition, or in DSP-System terms will be worked on by
///                 the protocol as handle partition, buffer 0.
///              4. [h:101;iIdxL:{0,1};iPidL:{1,2};iBidL:{0,0};oIdxL:{1,0};oPidL:{1,2};
///                  oBidL:{0,1};uiPidL:{1,0};uoPidL:{2}] - SetBuffers has been
///                 accomplished on input index 0 and input index 1 of a DSP
///                 algo instance. The block allocates two input buffers to
///                 support use with the indicated indices and maps buffers 0,
///                 the allocated buffer from the specified default paritition
///                 to input index 0 and buffer 0 from the specified workspace
///                 partition to input index 1. The allocated output buffers
///                 are mapped to default partition and workspace partition
///                 allocated buffer 1. The initiator will talk to these buffers
///                 with the following ids as git in the lists above: (input
///                 index 0, partition 1, buffer 0), (input index 1, partition
///                 2, buffer 0), (output index 1, partition 1, buffer 1),
///                 (output index 1, partition 2, buffer 1).
///              5. [h:101;iIdxL:{0,1};iPidL:{0,0};iBidL:{0,1};oIdxL:{1,0};oPidL:{1,1};
///                  oBidL:{0,1};uiPidL:{2,0};uoPidL:{3}] - SetBuffers has
///                 been accomplished as above with, however, allocated buffers
///                 mapped to buffers space different than the default space
///                 supported by the protocol. That is, there is an allocation
///                 on the instance in the interface partition mapped to
///                 buffer 0 and supporting input index 0, and partition
///                 location separate from the initiator and the protcol
///                 supporting input index 1. Likewise there is an output
///                 allocation in the workspace partition mapped to buffer 0
///                 to support output ndex 1 and one in partition location 
///                 separate form the initiator and the protocol supporting
///                 ouput index 0.
///
public sealed class SetBuffersRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Starts with both scalars at zero and all eight lists empty. A fresh object therefore packs
    /// to the 44-byte minimum (three 4-byte words plus eight 4-byte counts) and compares equal to
    /// any other fresh object.
    /// </summary>
    public SetBuffersRequestPayload()
    {
        partitionId = 0;
        handle = 0;
        inputIndices = new List<int>();
        inputPartitionIds = new List<int>();
        inputBufferIds = new List<int>();
        outputIndices = new List<int>();
        outputPartitionIds = new List<int>();
        outputBufferIds = new List<int>();
        inputUserPartitionIds = new List<int>();
        outputUserPartitionIds = new List<int>();
    }

    /// <summary>
    /// Written on the wire as the second big-endian word, right after the size word. Any int is
    /// accepted; nothing here checks its range.
    /// </summary>
    public int PartitionId
    {
        get { return partitionId; }
        set { partitionId = value; }
    }

    /// <summary>
    /// Third word on the wire. Like PartitionId, it is packed and unpacked without any range check.
    /// </summary>
    public int Handle
    {
        get { return handle; }
        set { handle = value; }
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so callers build the request by adding to it.
    /// The list reference can't be swapped because the field is readonly.
    /// </summary>
    public List<int> InputIndices
    {
        get { return inputIndices; }
    }

    /// <summary>
    /// Packed right after InputIndices. No code here checks that its length matches the other input
    /// lists.
    /// </summary>
    public List<int> InputPartitionIds
    {
        get { return inputPartitionIds; }
    }

    /// <summary>
    /// Third sequence on the wire. The class comment pairs entry i here with entry i of
    /// InputIndices and InputPartitionIds, but nothing in this class enforces that pairing.
    /// </summary>
    public List<int> InputBufferIds
    {
        get { return inputBufferIds; }
    }

    /// <summary>
    /// Fourth sequence and the first of the output group, which follows all three input lists on
    /// the wire.
    /// </summary>
    public List<int> OutputIndices
    {
        get { return outputIndices; }
    }

    /// <summary>
    /// Fifth sequence. Like the other list getters, it exposes the live list that encoding and
    /// comparison read.
    /// </summary>
    public List<int> OutputPartitionIds
    {
        get { return outputPartitionIds; }
    }

    /// <summary>
    /// Sixth sequence and the last of the output index, partition and buffer group.
    /// </summary>
    public List<int> OutputBufferIds
    {
        get { return outputBufferIds; }
    }

    /// <summary>
    /// Seventh sequence. It comes after all six index, partition and buffer lists, even though it
    /// belongs with the input group.
    /// </summary>
    public List<int> InputUserPartitionIds
    {
        get { return inputUserPartitionIds; }
    }

    /// <summary>
    /// Last sequence on the wire. A payload may end before it and still unpack, leaving this list
    /// as it was.
    /// </summary>
    public List<int> OutputUserPartitionIds
    {
        get { return outputUserPartitionIds; }
    }

    /// <summary>
    /// Counts the exact bytes PackWireBytes writes: 44 + 4 × (total elements across all eight
    /// lists). With one entry in every list, as in the class comment's first example, the result is
    /// 44 + 32 = 76.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            int totalSize = 0;
            // The three plain words are the size word itself, PartitionId and Handle.
            totalSize += 4;
            totalSize += 4;
            totalSize += 4;
            // Each sequence costs its 4-byte length prefix even when empty, which is why an empty
            // object still needs 44 bytes.
            totalSize += 4 + 4 * inputIndices.Count;
            totalSize += 4 + 4 * inputPartitionIds.Count;
            totalSize += 4 + 4 * inputBufferIds.Count;
            totalSize += 4 + 4 * outputIndices.Count;
            totalSize += 4 + 4 * outputPartitionIds.Count;
            totalSize += 4 + 4 * outputBufferIds.Count;
            totalSize += 4 + 4 * inputUserPartitionIds.Count;
            totalSize += 4 + 4 * outputUserPartitionIds.Count;

            return totalSize;
        }
    }

    /// <summary>
    /// False because the size grows with the list counts. Callers must ask WireByteSize for each
    /// instance and can't assume one fixed size.
    /// </summary>
    public bool SizeIsConstant
    {
        get { return false; }
    }

    /// <summary>
    /// Reports this class as the value type, matching AsValue, which returns the object itself.
    /// </summary>
    public Type ValueType()
    {
        return typeof(SetBuffersRequestPayload);
    }

    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Decodes from offset 0 with the whole array as the limit. The final index is discarded, so
    /// bytes after the struct's declared size are ignored, and the caller can't learn how many
    /// bytes were consumed.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Decodes one struct that starts at __index and must not read at or past __indexLimit. The
    /// leading size word bounds the struct. A payload may end cleanly after any field, and fields
    /// not reached keep their current values. A partial field, or a list that runs past the end,
    /// makes the call fail. On success __index moves to the struct's end; on failure it moves back
    /// to where it started. Any fields and list entries read before the failure stay in the object.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __initialIndex = __index;
        int __structSize = 0;
        // At least 4 bytes are needed for the size word. With fewer, the call fails without
        // reading anything.
        bool __isValid = __index + 4 <= __indexLimit;
        if (__isValid)
        {
            // Big-endian, so the first byte is the most significant. Bytes 00 00 00 4C give 76,
            // the size of a payload with one entry in each list.
            __structSize = (int)(__wireBytes[__index] << 24) | (int)(__wireBytes[__index + 1] << 16) | __wireBytes[__index + 2] << 8 | __wireBytes[__index + 3];
            __index += 4;
            // Rejects a size of 4 or less, and any struct that would end past the caller's limit.
            // A first byte of 0x80 or more makes the int negative, so the size check catches that
            // case as well.
            if (__structSize <= 4 || __initialIndex + __structSize > __indexLimit)
            {
                __isValid = false;
            }
            else
            {
                // From here on, reads are bounded by the struct's declared end instead of the
                // caller's limit. This keeps a field from being read out of bytes that belong to
                // whatever follows the struct.
                __indexLimit = __initialIndex + __structSize;
                // Sizes 5 to 7 leave only a partial PartitionId word after the size word, so such
                // structs fail here.
                if (__index + 4 > __indexLimit)
                {
                    __isValid = __index == __indexLimit;
                }
                else
                {
                    partitionId = (int)(__wireBytes[__index] << 24) | (int)(__wireBytes[__index + 1] << 16) | __wireBytes[__index + 2] << 8 | __wireBytes[__index + 3];
                    __index += 4;
                    // A struct of exactly 8 bytes ends after PartitionId and is valid, leaving
                    // Handle and all lists untouched. Sizes 9 to 11 fail on the partial Handle
                    // word.
                    if (__index + 4 > __indexLimit)
                    {
                        __isValid = __index == __indexLimit;
                    }
                    else
                    {
                        handle = (int)(__wireBytes[__index] << 24) | (int)(__wireBytes[__index + 1] << 16) | __wireBytes[__index + 2] << 8 | __wireBytes[__index + 3];
                        __index += 4;
                        // From here each list is optional. Reaching the declared end exactly
                        // between two lists counts as success, so a 12-byte struct carries only
                        // the two scalars and leaves every list as it was.
                        if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __index, __indexLimit, inputIndices))
                        {
                            // A list whose count word or elements would cross the struct's end
                            // fails the whole struct. Entries it already appended stay in that
                            // list.
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper2(__wireBytes, ref __index, __indexLimit, inputPartitionIds))
                        {
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper3(__wireBytes, ref __index, __indexLimit, inputBufferIds))
                        {
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper4(__wireBytes, ref __index, __indexLimit, outputIndices))
                        {
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper5(__wireBytes, ref __index, __indexLimit, outputPartitionIds))
                        {
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper6(__wireBytes, ref __index, __indexLimit, outputBufferIds))
                        {
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper7(__wireBytes, ref __index, __indexLimit, inputUserPartitionIds))
                        {
                            __isValid = false;
                        }
                        else if (__index == __indexLimit)
                        {
                            __isValid = true;
                        }
                        else if (!__UnpackHelper8(__wireBytes, ref __index, __indexLimit, outputUserPartitionIds))
                        {
                            __isValid = false;
                        }
                    }
                }
            }
        }
        // A successful decode jumps to the declared end, which also skips any bytes the size word
        // covers beyond the last list. A failed decode rewinds the index only; fields and list
        // entries decoded before the failure are not undone.
        if (__isValid)
        {
            __index = __initialIndex + __structSize;
        }
        else
        {
            __index = __initialIndex;
        }
        return __isValid;
    }


    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from index 0. The local index exists
    /// only to satisfy the ref parameter and is discarded.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = this.WireByteSize;
        byte[] __packedStruct = new byte[__structSize];
        int __mockIndex = 0;
        PackWireBytes(__packedStruct, ref __mockIndex, __structSize);
        return __packedStruct;
    }

    /// <summary>
    /// Writes into a caller-owned array at __index and advances it by WireByteSize. The array must
    /// have that many bytes free from __index, since nothing here checks the length; a short array
    /// throws IndexOutOfRangeException partway through the write.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes the layout UnpackWireBytes reads: size word, PartitionId, Handle, then the eight
    /// counted lists in fixed order, with every int as four bytes, most significant first. The size
    /// passed in is written unchanged, so it must equal WireByteSize for the lists' current
    /// contents, or the decoder will see a wrong struct end.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // A size of 76 is written as 00 00 00 4C.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        // Negative values round-trip. Their two's-complement bytes are written here, and the
        // decoder's shifts and ORs rebuild the same int.
        __destination[__index++] = (byte)(PartitionId >> 24);
        __destination[__index++] = (byte)(PartitionId >> 16);
        __destination[__index++] = (byte)(PartitionId >> 8);
        __destination[__index++] = (byte)(PartitionId);
        __destination[__index++] = (byte)(Handle >> 24);
        __destination[__index++] = (byte)(Handle >> 16);
        __destination[__index++] = (byte)(Handle >> 8);
        __destination[__index++] = (byte)(Handle);
        // The list order here must stay in step with UnpackWireBytes, WireByteSize, the JSON
        // methods and ValueEquals.
        __PackHelper1(inputIndices, __destination, ref __index);
        __PackHelper2(inputPartitionIds, __destination, ref __index);
        __PackHelper3(inputBufferIds, __destination, ref __index);
        __PackHelper4(outputIndices, __destination, ref __index);
        __PackHelper5(outputPartitionIds, __destination, ref __index);
        __PackHelper6(outputBufferIds, __destination, ref __index);
        __PackHelper7(inputUserPartitionIds, __destination, ref __index);
        __PackHelper8(outputUserPartitionIds, __destination, ref __index);
    }

    /// <summary>
    /// Builds a JSON object keyed by the camelCase field names, with each list as a new array of
    /// numbers in list order. A fresh object yields partitionId 0, handle 0 and eight empty arrays.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "partitionId", partitionId },
            { "handle", handle },
            { "inputIndices", __ToJsonHelper1(inputIndices) },
            { "inputPartitionIds", __ToJsonHelper2(inputPartitionIds) },
            { "inputBufferIds", __ToJsonHelper3(inputBufferIds) },
            { "outputIndices", __ToJsonHelper4(outputIndices) },
            { "outputPartitionIds", __ToJsonHelper5(outputPartitionIds) },
            { "outputBufferIds", __ToJsonHelper6(outputBufferIds) },
            { "inputUserPartitionIds", __ToJsonHelper7(inputUserPartitionIds) },
            { "outputUserPartitionIds", __ToJsonHelper8(outputUserPartitionIds) }
        };
    }

    /// <summary>
    /// Reads the keys ToJson writes. Each key is expected with a matching type (a number for each
    /// scalar, an array of numbers for each list), or the casts throw. The arrays are appended to
    /// the current lists, so calling this on a non-empty object keeps the old entries ahead of the
    /// new ones.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        partitionId = (int)jvalue["partitionId"];
        handle = (int)jvalue["handle"];
        __FromJsonHelper1(jvalue["inputIndices"], inputIndices);
        __FromJsonHelper2(jvalue["inputPartitionIds"], inputPartitionIds);
        __FromJsonHelper3(jvalue["inputBufferIds"], inputBufferIds);
        __FromJsonHelper4(jvalue["outputIndices"], outputIndices);
        __FromJsonHelper5(jvalue["outputPartitionIds"], outputPartitionIds);
        __FromJsonHelper6(jvalue["outputBufferIds"], outputBufferIds);
        __FromJsonHelper7(jvalue["inputUserPartitionIds"], inputUserPartitionIds);
        __FromJsonHelper8(jvalue["outputUserPartitionIds"], outputUserPartitionIds);
    }

    /// <summary>
    /// Copies the list into a new JsonArray, element by element in list order; an empty list gives
    /// an empty array.
    /// </summary>
    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1; ToJson uses it for inputPartitionIds.
    /// </summary>
    private JsonNode __ToJsonHelper2(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1, applied to inputBufferIds.
    /// </summary>
    private JsonNode __ToJsonHelper3(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1, applied to outputIndices.
    /// </summary>
    private JsonNode __ToJsonHelper4(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1, applied to outputPartitionIds.
    /// </summary>
    private JsonNode __ToJsonHelper5(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1, applied to outputBufferIds.
    /// </summary>
    private JsonNode __ToJsonHelper6(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1, applied to inputUserPartitionIds.
    /// </summary>
    private JsonNode __ToJsonHelper7(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Same conversion as __ToJsonHelper1, applied to outputUserPartitionIds.
    /// </summary>
    private JsonNode __ToJsonHelper8(System.Collections.Generic.List<int> __member)
    {
        JsonArray jsonArray = new JsonArray { };
        foreach (int element in __member)
        {
            jsonArray.Add(element);
        }

        return jsonArray;
    }

    /// <summary>
    /// Casts the node to an array and appends each element converted to int. The target list isn't
    /// cleared first, and a node that isn't an array of numbers makes a cast throw.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1; FromJson uses it to fill inputPartitionIds.
    /// </summary>
    private void __FromJsonHelper2(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1, filling inputBufferIds.
    /// </summary>
    private void __FromJsonHelper3(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1, filling outputIndices.
    /// </summary>
    private void __FromJsonHelper4(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1, filling outputPartitionIds.
    /// </summary>
    private void __FromJsonHelper5(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1, filling outputBufferIds.
    /// </summary>
    private void __FromJsonHelper6(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1, filling inputUserPartitionIds.
    /// </summary>
    private void __FromJsonHelper7(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Same appending conversion as __FromJsonHelper1, filling outputUserPartitionIds.
    /// </summary>
    private void __FromJsonHelper8(JsonNode jvalue, System.Collections.Generic.List<int> __l)
    {
        foreach (var value in (JsonArray)jvalue)
        {
            __l.Add((int)value);
        }
    }

    /// <summary>
    /// Compares field by field in wire order and returns false at the first difference. Lists must
    /// match in length and in every element at the same position. A null argument gives false, but
    /// a non-null object of another class makes the cast below throw InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        SetBuffersRequestPayload __other = (SetBuffersRequestPayload)__otherObj;
        if (partitionId != __other.partitionId)
        {
            return false;
        }

        if (handle != __other.handle)
        {
            return false;
        }

        // Lists compare by position, so {0,1} and {1,0} differ even though they hold the same
        // values.
        if (__CompareHelper1(inputIndices, __other.inputIndices) == false)
        {
            return false;
        }

        if (__CompareHelper2(inputPartitionIds, __other.inputPartitionIds) == false)
        {
            return false;
        }

        if (__CompareHelper3(inputBufferIds, __other.inputBufferIds) == false)
        {
            return false;
        }

        if (__CompareHelper4(outputIndices, __other.outputIndices) == false)
        {
            return false;
        }

        if (__CompareHelper5(outputPartitionIds, __other.outputPartitionIds) == false)
        {
            return false;
        }

        if (__CompareHelper6(outputBufferIds, __other.outputBufferIds) == false)
        {
            return false;
        }

        if (__CompareHelper7(inputUserPartitionIds, __other.inputUserPartitionIds) == false)
        {
            return false;
        }

        if (__CompareHelper8(outputUserPartitionIds, __other.outputUserPartitionIds) == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads a 4-byte big-endian element count, then that many 4-byte ints, appending each to the
    /// list and moving __currentIndex past them. Fails if the count word doesn't fit before
    /// __indexLimit or if any element would cross it; elements already read stay in the list. For
    /// example, 00 00 00 02 followed by eight bytes adds two ints and advances the index by 12.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            // The count is read unsigned, so a first byte of 0x80 or more gives a very large count
            // rather than a negative one. The per-element bound check then ends the loop once the
            // bytes run out.
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                // Checked before every element, so a count larger than the remaining bytes fails
                // as soon as the data ends. A count of 0 consumes only the 4-byte prefix.
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1; UnpackWireBytes uses it for inputPartitionIds.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1, used for inputBufferIds.
    /// </summary>
    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1, used for outputIndices.
    /// </summary>
    private bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1, used for outputPartitionIds.
    /// </summary>
    private bool __UnpackHelper5(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1, used for outputBufferIds.
    /// </summary>
    private bool __UnpackHelper6(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1, used for inputUserPartitionIds.
    /// </summary>
    private bool __UnpackHelper7(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Same decoding as __UnpackHelper1, used for outputUserPartitionIds, the final sequence of the
    /// struct.
    /// </summary>
    private bool __UnpackHelper8(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList)
    {
        bool __isValid = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < __sequenceSize; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                var __vv = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__vv);
            }

            return __isValid;
        }

        return false;
    }

    /// <summary>
    /// Writes the list's Count as a 4-byte big-endian prefix, then each element the same way,
    /// taking 4 + 4 × Count bytes, the amount WireByteSize reserves for it. The list {0,1} becomes
    /// 00 00 00 02, then 00 00 00 00, then 00 00 00 01.
    /// </summary>
    private void __PackHelper1(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1; PackWireBytes uses it for inputPartitionIds.
    /// </summary>
    private void __PackHelper2(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1, writing inputBufferIds.
    /// </summary>
    private void __PackHelper3(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1, writing outputIndices.
    /// </summary>
    private void __PackHelper4(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1, writing outputPartitionIds.
    /// </summary>
    private void __PackHelper5(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1, writing outputBufferIds.
    /// </summary>
    private void __PackHelper6(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1, writing inputUserPartitionIds.
    /// </summary>
    private void __PackHelper7(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Same layout as __PackHelper1, writing outputUserPartitionIds, the last bytes of the packed
    /// struct.
    /// </summary>
    private void __PackHelper8(System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index)
    {
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >> 8);
        __destination[__index++] = (byte)(__sequenceLength);
        foreach (int __vv in __member)
        {
            __destination[__index++] = (byte)(__vv >> 24);
            __destination[__index++] = (byte)(__vv >> 16);
            __destination[__index++] = (byte)(__vv >> 8);
            __destination[__index++] = (byte)__vv;
        }
    }

    /// <summary>
    /// Walks both sequences in lockstep and returns true only if every position matches and both
    /// end together. For {1,2} against {1,2,3}, the loop ends after two matches, the second
    /// enumerator still has an element, and the result is false. Two empty lists compare equal, and
    /// the using block disposes both enumerators on every return.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1; ValueEquals uses it for inputPartitionIds.
    /// </summary>
    private bool __CompareHelper2(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, applied to inputBufferIds.
    /// </summary>
    private bool __CompareHelper3(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, applied to outputIndices.
    /// </summary>
    private bool __CompareHelper4(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, applied to outputPartitionIds.
    /// </summary>
    private bool __CompareHelper5(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, applied to outputBufferIds.
    /// </summary>
    private bool __CompareHelper6(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, applied to inputUserPartitionIds.
    /// </summary>
    private bool __CompareHelper7(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, applied to outputUserPartitionIds.
    /// </summary>
    private bool __CompareHelper8(IEnumerable<int> __item1, IEnumerable<int> __item2)
    {
        using (IEnumerator<int> enumerator1 = __item1.GetEnumerator(), enumerator2 = __item2.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                var __e1 = (int)enumerator1.Current;
                var __e2 = (int)enumerator2.Current;
                if (__e1 != __e2)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// Both scalars are plain ints with no range limits. They are always sent as full 32-bit words,
    /// and decoding can leave them unchanged when a struct ends early.
    /// </summary>
    private int partitionId;
    private int handle;
    /// <summary>
    /// The eight lists are created once in the constructor and never replaced. Encoding, decoding,
    /// JSON conversion and comparison all work on these same instances, which the getters also hand
    /// out.
    /// </summary>
    private readonly List<int> inputIndices;
    private readonly List<int> inputPartitionIds;
    private readonly List<int> inputBufferIds;
    private readonly List<int> outputIndices;
    private readonly List<int> outputPartitionIds;
    private readonly List<int> outputBufferIds;
    /// <summary>
    /// Together with outputUserPartitionIds, this is one of the last two sequences in both the wire
    /// and the JSON forms.
    /// </summary>
    private readonly List<int> inputUserPartitionIds;
    private readonly List<int> outputUserPartitionIds;
}
}
