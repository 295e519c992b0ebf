/*
 * Combines a nested ChannelAttributes with two signed identifiers and an in-use flag, and converts
 * them to and from a fixed 48-byte big-endian wire form and a JSON object. The wire form is a
 * 4-byte size prefix, then the nested struct's own 32 bytes including its own prefix, then three
 * 4-byte slots: 4 + 32 + 12 = 48. The nested struct is decoded and encoded by its own methods,
 * which share the running index, so its size prefix governs how far the index moves past it.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen {
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

public sealed class ChannelConfiguration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Created once and exposed through ChnlAttrs; callers change its settings in place rather than
    /// replacing it.
    /// </summary>
    private readonly ChannelAttributes chnlAttrs;
    private int partitionId;
    private int bufId;
    private bool inUse;

    public ChannelConfiguration() {
        chnlAttrs = new ChannelAttributes();
        this.partitionId = 0;
        this.bufId = 0;
        this.inUse = false;
    }

    public ChannelAttributes ChnlAttrs {
        get {
            return chnlAttrs;
        }
    }
    public int PartitionId {
        get {
            return this.partitionId;
        }
        set {
            this.partitionId = value;
        }
    }
    public int BufId {
        get {
            return this.bufId;
        }
        set {
            this.bufId = value;
        }
    }
    public bool InUse {
        get {
            return this.inUse;
        }
        set {
            this.inUse = value;
        }
    }

    public int WireByteSize {
        get {
            return 48;
        }
    }

    public bool SizeIsConstant {
        get {
            return true;
        }
    }

    public Type ValueType() {
        return typeof(ChannelConfiguration);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int _root_index = 0;
        return UnpackWireBytes(__wireBytes, ref _root_index, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes,  ref int __index, int __indexLimit) {
        int _start_index = __index;
        int _structSize = 0;
        bool _result = (_start_index+4 <= __indexLimit);
        if (_result) {
            _structSize = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
            _start_index += 4;
            // Rejects sizes of 4 or less, negative sizes from a set top bit, and sizes that run
            // past the caller's limit.
            if ((_structSize <= 4) || ((__index+_structSize)>__indexLimit)) { _result = false; } else {
                __indexLimit = __index+_structSize;
                // A struct that holds only its prefix succeeds with every member unchanged.
                if (_start_index == __indexLimit) {
                    _result = true;
                } else {
                    // The nested decoder checks its own size prefix against this struct's narrowed
                    // limit, then advances _start_index by its declared size, which may differ
                    // from 32.
                    if (!chnlAttrs.UnpackWireBytes(__wireBytes, ref _start_index, __indexLimit)) {
                        _result = false;
                    } else {
                        // After the nested struct, each 4-byte slot is read only if it is fully
                        // present. Ending exactly on a slot boundary succeeds; a partial slot
                        // fails.
                        if (_start_index+4 > __indexLimit) {
                            _result = (_start_index == __indexLimit);
                        } else {
                            // Signed big-endian, so a set top bit yields a negative id; for
                            // example, bytes FF FF FF FF give -1.
                            partitionId = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
                            _start_index += 4;
                            if (_start_index+4 > __indexLimit) {
                                _result = (_start_index == __indexLimit);
                            } else {
                                bufId = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
                                _start_index += 4;
                                if (_start_index+4 > __indexLimit) {
                                    _result = (_start_index == __indexLimit);
                                } else {
                                    inUse = (__wireBytes[_start_index] != 0) || (__wireBytes[_start_index+1] != 0) || (__wireBytes[_start_index+2] != 0) || (__wireBytes[_start_index+3] != 0);
                                    _start_index += 4;
                                }
                            }
                        }
                    }
                }
            }
        }
        if (_result) {
            // Moves the caller past the declared size even if fewer bytes were read. On failure
            // the index stays put, and members already decoded keep their values.
            __index = __index + _structSize;
        }
        return _result;
    }

    public byte[] PackWireBytes() {
        int __size = WireByteSize;
        byte[] __result = new byte[(int)__size];
        int __index = 0;
        PackWireBytes((byte[])__result, ref __index, __size);
        return __result;
    }
    public void PackWireBytes(byte[] __destination, ref int __index) {
        this.PackWireBytes(__destination, ref __index, WireByteSize);
    }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)((uint)__structSize >> 24);
        __destination[__index++] = (byte)((uint)__structSize >> 16);
        __destination[__index++] = (byte)((uint)__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        // Writes the nested struct's full 32-byte encoding, prefix included, and advances __index
        // past it.
        chnlAttrs.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)((uint)partitionId >> 24);
        __destination[__index++] = (byte)((uint)partitionId >> 16);
        __destination[__index++] = (byte)((uint)partitionId >> 8);
        __destination[__index++] = (byte)partitionId;
        __destination[__index++] = (byte)((uint)bufId >> 24);
        __destination[__index++] = (byte)((uint)bufId >> 16);
        __destination[__index++] = (byte)((uint)bufId >> 8);
        __destination[__index++] = (byte)bufId;
        // The flag slot is three zero bytes followed by 0 or 1.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((inUse != false)?(byte)1:(byte)0);
    }

    public JsonNode ToJson() {
        return new JsonObject { 
            { "chnlAttrs", chnlAttrs.ToJson() },
            { "partitionId", partitionId },
            { "bufId", bufId },
            { "inUse", inUse }
        };
    }

    public void FromJson(JsonNode jvalue) {
        // The nested attributes are read from a "chnlAttrs" object; the other keys must hold
        // values convertible to int or bool.
        chnlAttrs.FromJson(jvalue["chnlAttrs"]);
        partitionId = (int)jvalue["partitionId"];
        bufId = (int)jvalue["bufId"];
        inUse = (bool)jvalue["inUse"];
    }
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) return false;
        // Throws InvalidCastException for another class. The nested attributes are compared first,
        // then each scalar.
        ChannelConfiguration __otherType = (ChannelConfiguration)__otherObj;
        if (!(this.chnlAttrs.ValueEquals(__otherType.chnlAttrs))) { return false; }
        if (partitionId != __otherType.partitionId) { return false; }
        if (bufId != __otherType.bufId) { return false; }
        if (inUse != __otherType.inUse) { return false; }
        return true;
    }
}

} // end namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
