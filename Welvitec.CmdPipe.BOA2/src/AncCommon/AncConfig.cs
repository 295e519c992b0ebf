/*
 * Holds fourteen settings, thirteen single-precision floats and one WeightingMode, and converts
 * them between a fixed 60-byte wire chunk, a JSON object and plain property access. The wire chunk
 * starts with a 4-byte big-endian length that counts its own bytes. The fields follow in
 * declaration order, 4 bytes each, with each float's BitConverter bytes reversed. PackWireBytes
 * writes that layout and UnpackWireBytes reads it back field by field, stopping at a shorter chunk
 * that ends on a field boundary and stepping over trailing bytes of a longer one. ToJson and
 * FromJson use the field names as keys, and ValueEquals compares all fourteen fields with ==.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.AncCommon;

/// <summary>
/// One mutable set of fields serves the wire, JSON and object interfaces together, so a value
/// changed through any property shows up in the next pack, JSON export and comparison.
/// </summary>
public sealed class AncConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// The fields from noiseThreshold down to meterResponseTimeMs are declared in the order they
    /// travel on the wire. PackWireBytes, UnpackWireBytes, ToJson, FromJson and ValueEquals each
    /// list them in this same order, so adding or moving one field means changing all five and
    /// WireByteSize as well.
    /// </summary>
    private Single noiseThreshold;

    private Single gainMin;

    private Single gainMax;

    private Single gainScale;

    private Single gainTauUpMs;

    private Single gainTauDownMs;

    private Single gainMaxRateUp;

    private Single gainMaxRateDown;

    private Single clipThreshold;

    private Single clipTauDown;

    private Single rt60;

    private Single noiseMin;

    /// <summary>
    /// This is the only field that is not a float: it is packed as a big-endian 32-bit integer and
    /// written to JSON as its enum name.
    /// </summary>
    private WeightingMode noiseWeighting;

    private Single meterResponseTimeMs;

    /// <summary>
    /// Every float starts at zero and the weighting starts at INVALID_WEIGHTINGMODE. Those defaults
    /// are what a fresh instance packs, and they remain in any field that a short chunk passed to
    /// UnpackWireBytes does not reach.
    /// </summary>
    public AncConfig() {
        noiseThreshold = 0;
        gainMin = 0;
        gainMax = 0;
        gainScale = 0;
        gainTauUpMs = 0;
        gainTauDownMs = 0;
        gainMaxRateUp = 0;
        gainMaxRateDown = 0;
        clipThreshold = 0;
        clipTauDown = 0;
        rt60 = 0;
        noiseMin = 0;
        noiseWeighting = WeightingMode.INVALID_WEIGHTINGMODE;
        meterResponseTimeMs = 0;
    }

    /// <summary>
    /// Each property is a plain pass-through with no range, sign or NaN check, so whatever is
    /// stored goes unchanged onto the wire, into JSON and into ValueEquals.
    /// </summary>
    public Single NoiseThreshold {
        get {
            return noiseThreshold;
        }
        set {
            noiseThreshold = value;
        }
    }

    public Single GainMin {
        get {
            return gainMin;
        }
        set {
            gainMin = value;
        }
    }

    public Single GainMax {
        get {
            return gainMax;
        }
        set {
            gainMax = value;
        }
    }

    public Single GainScale {
        get {
            return gainScale;
        }
        set {
            gainScale = value;
        }
    }

    public Single GainTauUpMs {
        get {
            return gainTauUpMs;
        }
        set {
            gainTauUpMs = value;
        }
    }

    public Single GainTauDownMs {
        get {
            return gainTauDownMs;
        }
        set {
            gainTauDownMs = value;
        }
    }

    public Single GainMaxRateUp {
        get {
            return gainMaxRateUp;
        }
        set {
            gainMaxRateUp = value;
        }
    }

    public Single GainMaxRateDown {
        get {
            return gainMaxRateDown;
        }
        set {
            gainMaxRateDown = value;
        }
    }

    public Single ClipThreshold {
        get {
            return clipThreshold;
        }
        set {
            clipThreshold = value;
        }
    }

    public Single ClipTauDown {
        get {
            return clipTauDown;
        }
        set {
            clipTauDown = value;
        }
    }

    public Single Rt60 {
        get {
            return rt60;
        }
        set {
            rt60 = value;
        }
    }

    public Single NoiseMin {
        get {
            return noiseMin;
        }
        set {
            noiseMin = value;
        }
    }

    /// <summary>
    /// Any integer cast to WeightingMode can be stored here, including one with no named member;
    /// ToJson then writes its digits instead of a name.
    /// </summary>
    public WeightingMode NoiseWeighting {
        get {
            return noiseWeighting;
        }
        set {
            noiseWeighting = value;
        }
    }

    public Single MeterResponseTimeMs {
        get {
            return meterResponseTimeMs;
        }
        set {
            meterResponseTimeMs = value;
        }
    }

    /// <summary>
    /// The size is 4 bytes of length prefix plus 14 fields of 4 bytes each, 4 + 14 × 4 = 60.
    /// PackWireBytes writes this number as the chunk's length prefix, so it has to change whenever
    /// a field is added or removed.
    /// </summary>
    public int WireByteSize {
        get {
            return 60;
        }
    }

    /// <summary>
    /// This is true because every field has a fixed 4-byte encoding, so the packed size never
    /// depends on the values held.
    /// </summary>
    public bool SizeIsConstant {
        get {
            return true;
        }
    }

    public Type ValueType() {
        return typeof(AncConfig);
    }

    /// <summary>
    /// This returns the same reference rather than a copy, so changing the returned object changes
    /// this instance.
    /// </summary>
    public object AsValue() {
        return this;
    }

    /// <summary>
    /// The chunk is read from offset 0 and may use the whole array. The local index is discarded
    /// afterwards, so this overload cannot report how many bytes the chunk took.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
        int wireByteIndex12 = 0;
        return UnpackWireBytes(__wireBytes, ref wireByteIndex12, __wireBytes.Length);
    }

    /// <summary>
    /// Parses one length-prefixed chunk that starts at __index and must not reach past
    /// __indexLimit. On success __index moves by the chunk's declared size and true is returned; on
    /// failure __index keeps its old value. Fields are assigned as they are decoded, so a failure
    /// part-way keeps the fields already read and the old values of the rest.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int chunkIndex;
        int chunkSize;
        bool structOp;
        chunkIndex = __index;
        chunkSize = 0;
        // At least 4 bytes must fit before the limit to read the length. Otherwise nothing is
        // read, no field changes and the method returns false.
        structOp = (chunkIndex + 4 <= __indexLimit);
        if (structOp) {
            // The length is assembled most significant byte first. A first byte of 0x80 or more
            // makes the int negative, which the next test rejects together with sizes of 4 or
            // less.
            chunkSize = ((((__wireBytes[chunkIndex] << 24) | (__wireBytes[(chunkIndex + 1)] << 16)) | (__wireBytes[(chunkIndex + 2)] << 8)) | __wireBytes[(chunkIndex + 3)]);
            chunkIndex += 4;
            // A size of 4 or less leaves no room for any field, and a size running past the
            // caller's limit means the chunk is incomplete. Both cases fail before any field is
            // touched.
            if (((chunkSize <= 4) 
                        || ((__index + chunkSize) > __indexLimit))) {
                structOp = false;
            }
            else {
                // From here the limit is the chunk's own end, so no field is read from bytes
                // beyond the declared chunk even when the array holds more.
                __indexLimit = (__index + chunkSize);
                // Each field passes the same test: if the next 4 bytes would cross the chunk end,
                // decoding stops and succeeds only if the chunk ended exactly on a field boundary.
                // With a size of 12, noiseThreshold and gainMin are read, chunkIndex lands on the
                // limit and the result is true with the other twelve fields unchanged. With a size
                // of 10, noiseThreshold is read, 2 stray bytes remain and the result is false.
                if (((chunkIndex + 4) > __indexLimit)) {
                    structOp = (chunkIndex == __indexLimit);
                }
                else {
                    // The four wire bytes are copied in reverse so that BitConverter, which works
                    // in the host's byte order, can rebuild the float. On a little-endian host
                    // this reads the wire as big-endian. Every float below uses the same pattern.
                    byte[] byteArray26 = new byte[4];
                    byteArray26[0] = __wireBytes[(chunkIndex + 3)];
                    byteArray26[1] = __wireBytes[(chunkIndex + 2)];
                    byteArray26[2] = __wireBytes[(chunkIndex + 1)];
                    byteArray26[3] = __wireBytes[chunkIndex];
                    noiseThreshold = System.BitConverter.ToSingle(byteArray26, 0);
                    chunkIndex += 4;
                    if (((chunkIndex + 4) 
                                > __indexLimit)) {
                        structOp = (chunkIndex == __indexLimit);
                    }
                    else {
                        byte[] byteArray33 = new byte[4];
                        byteArray33[0] = __wireBytes[(chunkIndex + 3)];
                        byteArray33[1] = __wireBytes[(chunkIndex + 2)];
                        byteArray33[2] = __wireBytes[(chunkIndex + 1)];
                        byteArray33[3] = __wireBytes[chunkIndex];
                        gainMin = System.BitConverter.ToSingle(byteArray33, 0);
                        chunkIndex += 4;
                        if (((chunkIndex + 4) 
                                    > __indexLimit)) {
                            structOp = (chunkIndex == __indexLimit);
                        }
                        else {
                            byte[] byteArray40 = new byte[4];
                            byteArray40[0] = __wireBytes[(chunkIndex + 3)];
                            byteArray40[1] = __wireBytes[(chunkIndex + 2)];
                            byteArray40[2] = __wireBytes[(chunkIndex + 1)];
                            byteArray40[3] = __wireBytes[chunkIndex];
                            gainMax = System.BitConverter.ToSingle(byteArray40, 0);
                            chunkIndex += 4;
                            if (((chunkIndex + 4) 
                                        > __indexLimit)) {
                                structOp = (chunkIndex == __indexLimit);
                            }
                            else {
                                byte[] byteArray47 = new byte[4];
                                byteArray47[0] = __wireBytes[(chunkIndex + 3)];
                                byteArray47[1] = __wireBytes[(chunkIndex + 2)];
                                byteArray47[2] = __wireBytes[(chunkIndex + 1)];
                                byteArray47[3] = __wireBytes[chunkIndex];
                                gainScale = System.BitConverter.ToSingle(byteArray47, 0);
                                chunkIndex += 4;
                                if (((chunkIndex + 4) 
                                            > __indexLimit)) {
                                    structOp = (chunkIndex == __indexLimit);
                                }
                                else {
                                    byte[] byteArray54 = new byte[4];
                                    byteArray54[0] = __wireBytes[(chunkIndex + 3)];
                                    byteArray54[1] = __wireBytes[(chunkIndex + 2)];
                                    byteArray54[2] = __wireBytes[(chunkIndex + 1)];
                                    byteArray54[3] = __wireBytes[chunkIndex];
                                    gainTauUpMs = System.BitConverter.ToSingle(byteArray54, 0);
                                    chunkIndex += 4;
                                    if (((chunkIndex + 4) 
                                                > __indexLimit)) {
                                        structOp = (chunkIndex == __indexLimit);
                                    }
                                    else {
                                        byte[] byteArray61 = new byte[4];
                                        byteArray61[0] = __wireBytes[(chunkIndex + 3)];
                                        byteArray61[1] = __wireBytes[(chunkIndex + 2)];
                                        byteArray61[2] = __wireBytes[(chunkIndex + 1)];
                                        byteArray61[3] = __wireBytes[chunkIndex];
                                        gainTauDownMs = System.BitConverter.ToSingle(byteArray61, 0);
                                        chunkIndex += 4;
                                        if (((chunkIndex + 4) 
                                                    > __indexLimit)) {
                                            structOp = (chunkIndex == __indexLimit);
                                        }
                                        else {
                                            byte[] byteArray68 = new byte[4];
                                            byteArray68[0] = __wireBytes[(chunkIndex + 3)];
                                            byteArray68[1] = __wireBytes[(chunkIndex + 2)];
                                            byteArray68[2] = __wireBytes[(chunkIndex + 1)];
                                            byteArray68[3] = __wireBytes[chunkIndex];
                                            gainMaxRateUp = System.BitConverter.ToSingle(byteArray68, 0);
                                            chunkIndex += 4;
                                            if (((chunkIndex + 4) 
                                                        > __indexLimit)) {
                                                // Each further level of nesting is one more field,
                                                // so the depth at which a branch stops shows how
                                                // many fields a short chunk has already overwritten.
                                                structOp = (chunkIndex == __indexLimit);
                                            }
                                            else {
                                                byte[] byteArray75 = new byte[4];
                                                byteArray75[0] = __wireBytes[(chunkIndex + 3)];
                                                byteArray75[1] = __wireBytes[(chunkIndex + 2)];
                                                byteArray75[2] = __wireBytes[(chunkIndex + 1)];
                                                byteArray75[3] = __wireBytes[chunkIndex];
                                                gainMaxRateDown = System.BitConverter.ToSingle(byteArray75, 0);
                                                chunkIndex += 4;
                                                if (((chunkIndex + 4) 
                                                            > __indexLimit)) {
                                                    structOp = (chunkIndex == __indexLimit);
                                                }
                                                else {
                                                    byte[] byteArray82 = new byte[4];
                                                    byteArray82[0] = __wireBytes[(chunkIndex + 3)];
                                                    byteArray82[1] = __wireBytes[(chunkIndex + 2)];
                                                    byteArray82[2] = __wireBytes[(chunkIndex + 1)];
                                                    byteArray82[3] = __wireBytes[chunkIndex];
                                                    clipThreshold = System.BitConverter.ToSingle(byteArray82, 0);
                                                    chunkIndex += 4;
                                                    if (((chunkIndex + 4) 
                                                                > __indexLimit)) {
                                                        structOp = (chunkIndex == __indexLimit);
                                                    }
                                                    else {
                                                        byte[] byteArray89 = new byte[4];
                                                        byteArray89[0] = __wireBytes[(chunkIndex + 3)];
                                                        byteArray89[1] = __wireBytes[(chunkIndex + 2)];
                                                        byteArray89[2] = __wireBytes[(chunkIndex + 1)];
                                                        byteArray89[3] = __wireBytes[chunkIndex];
                                                        clipTauDown = System.BitConverter.ToSingle(byteArray89, 0);
                                                        chunkIndex += 4;
                                                        if (((chunkIndex + 4) 
                                                                    > __indexLimit)) {
                                                            structOp = (chunkIndex == __indexLimit);
                                                        }
                                                        else {
                                                            byte[] byteArray96 = new byte[4];
                                                            byteArray96[0] = __wireBytes[(chunkIndex + 3)];
                                                            byteArray96[1] = __wireBytes[(chunkIndex + 2)];
                                                            byteArray96[2] = __wireBytes[(chunkIndex + 1)];
                                                            byteArray96[3] = __wireBytes[chunkIndex];
                                                            rt60 = System.BitConverter.ToSingle(byteArray96, 0);
                                                            chunkIndex += 4;
                                                            if (((chunkIndex + 4) 
                                                                        > __indexLimit)) {
                                                                structOp = (chunkIndex == __indexLimit);
                                                            }
                                                            else {
                                                                byte[] byteArray103 = new byte[4];
                                                                byteArray103[0] = __wireBytes[(chunkIndex + 3)];
                                                                byteArray103[1] = __wireBytes[(chunkIndex + 2)];
                                                                byteArray103[2] = __wireBytes[(chunkIndex + 1)];
                                                                byteArray103[3] = __wireBytes[chunkIndex];
                                                                noiseMin = System.BitConverter.ToSingle(byteArray103, 0);
                                                                chunkIndex += 4;
                                                                if (((chunkIndex + 4) 
                                                                            > __indexLimit)) {
                                                                    structOp = (chunkIndex == __indexLimit);
                                                                }
                                                                else {
                                                                    // The weighting is rebuilt as a big-endian 32-bit
                                                                    // integer and cast straight to the enum, with no
                                                                    // check that the value names a member.
                                                                    noiseWeighting = ((WeightingMode)(((((__wireBytes[chunkIndex] << 24) | (__wireBytes[(chunkIndex + 1)] << 16)) 
                                                                                    | (__wireBytes[(chunkIndex + 2)] << 8)) 
                                                                                    | __wireBytes[(chunkIndex + 3)])));
                                                                    chunkIndex += 4;
                                                                    if (((chunkIndex + 4) 
                                                                                > __indexLimit)) {
                                                                        structOp = (chunkIndex == __indexLimit);
                                                                    }
                                                                    else {
                                                                        // meterResponseTimeMs is the last field. A full
                                                                        // 60-byte chunk ends with chunkIndex equal to
                                                                        // __index + 60.
                                                                        byte[] byteArray110 = new byte[4];
                                                                        byteArray110[0] = __wireBytes[(chunkIndex + 3)];
                                                                        byteArray110[1] = __wireBytes[(chunkIndex + 2)];
                                                                        byteArray110[2] = __wireBytes[(chunkIndex + 1)];
                                                                        byteArray110[3] = __wireBytes[chunkIndex];
                                                                        meterResponseTimeMs = System.BitConverter.ToSingle(byteArray110, 0);
                                                                        // Bytes between here and the chunk end are never
                                                                        // read, so a chunk declared larger than 60 bytes
                                                                        // still succeeds once all fourteen fields are
                                                                        // decoded.
                                                                        chunkIndex += 4;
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
            }
        }
        // __index advances by the declared chunkSize rather than by how far decoding got. This
        // keeps the caller aligned with whatever follows, even when trailing bytes were skipped or
        // a short chunk stopped early.
        if (structOp) {
            __index = (__index + chunkSize);
        }
        return structOp;
    }

    /// <summary>
    /// Exactly WireByteSize bytes are allocated and filled from offset 0, so the result can go
    /// straight to the single-argument UnpackWireBytes.
    /// </summary>
    public byte[] PackWireBytes() {
        int __chunkSize = this.WireByteSize;
        byte[] __buffer = new byte[__chunkSize];
        int __index = 0;
        PackWireBytes(__buffer, ref __index, __chunkSize);
        return __buffer;
    }

    /// <summary>
    /// Writes the 60-byte chunk at __index and advances __index by 60. The caller must leave that
    /// much room; otherwise an IndexOutOfRangeException is thrown part-way, after the earlier bytes
    /// are written and __index has already moved.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes the length prefix and then the fields in the order UnpackWireBytes reads them.
    /// __structSize is used only for the prefix, and the payload is always 56 bytes; both callers
    /// pass WireByteSize, so the prefix and the payload agree.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        // The length is written most significant byte first, matching the shifts that read it
        // back.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        // BitConverter gives the float's bytes in host order, and writing them from index 3 down
        // to 0 reverses them. This mirrors the reversal in UnpackWireBytes and produces big-endian
        // bytes on a little-endian host.
        byte[] byteArray212 = System.BitConverter.GetBytes(noiseThreshold);
        __destination[__index++] = byteArray212[3];
        __destination[__index++] = byteArray212[2];
        __destination[__index++] = byteArray212[1];
        __destination[__index++] = byteArray212[0];
        byte[] byteArray213 = System.BitConverter.GetBytes(gainMin);
        __destination[__index++] = byteArray213[3];
        __destination[__index++] = byteArray213[2];
        __destination[__index++] = byteArray213[1];
        __destination[__index++] = byteArray213[0];
        byte[] byteArray214 = System.BitConverter.GetBytes(gainMax);
        __destination[__index++] = byteArray214[3];
        __destination[__index++] = byteArray214[2];
        __destination[__index++] = byteArray214[1];
        __destination[__index++] = byteArray214[0];
        byte[] byteArray215 = System.BitConverter.GetBytes(gainScale);
        __destination[__index++] = byteArray215[3];
        __destination[__index++] = byteArray215[2];
        __destination[__index++] = byteArray215[1];
        __destination[__index++] = byteArray215[0];
        byte[] byteArray216 = System.BitConverter.GetBytes(gainTauUpMs);
        __destination[__index++] = byteArray216[3];
        __destination[__index++] = byteArray216[2];
        __destination[__index++] = byteArray216[1];
        __destination[__index++] = byteArray216[0];
        byte[] byteArray217 = System.BitConverter.GetBytes(gainTauDownMs);
        __destination[__index++] = byteArray217[3];
        __destination[__index++] = byteArray217[2];
        __destination[__index++] = byteArray217[1];
        __destination[__index++] = byteArray217[0];
        byte[] byteArray218 = System.BitConverter.GetBytes(gainMaxRateUp);
        __destination[__index++] = byteArray218[3];
        __destination[__index++] = byteArray218[2];
        __destination[__index++] = byteArray218[1];
        __destination[__index++] = byteArray218[0];
        byte[] byteArray219 = System.BitConverter.GetBytes(gainMaxRateDown);
        __destination[__index++] = byteArray219[3];
        __destination[__index++] = byteArray219[2];
        __destination[__index++] = byteArray219[1];
        __destination[__index++] = byteArray219[0];
        byte[] byteArray220 = System.BitConverter.GetBytes(clipThreshold);
        __destination[__index++] = byteArray220[3];
        __destination[__index++] = byteArray220[2];
        __destination[__index++] = byteArray220[1];
        __destination[__index++] = byteArray220[0];
        byte[] byteArray221 = System.BitConverter.GetBytes(clipTauDown);
        __destination[__index++] = byteArray221[3];
        __destination[__index++] = byteArray221[2];
        __destination[__index++] = byteArray221[1];
        __destination[__index++] = byteArray221[0];
        byte[] byteArray222 = System.BitConverter.GetBytes(rt60);
        __destination[__index++] = byteArray222[3];
        __destination[__index++] = byteArray222[2];
        __destination[__index++] = byteArray222[1];
        __destination[__index++] = byteArray222[0];
        byte[] byteArray223 = System.BitConverter.GetBytes(noiseMin);
        __destination[__index++] = byteArray223[3];
        __destination[__index++] = byteArray223[2];
        __destination[__index++] = byteArray223[1];
        __destination[__index++] = byteArray223[0];
        // The enum goes through uint so the right shifts are logical, giving the same four
        // most-significant-first bytes that the reader reassembles into an integer.
        __destination[__index++] = ((byte)(((uint)(noiseWeighting)) >> 24));
        __destination[__index++] = ((byte)(((uint)(noiseWeighting)) >> 16));
        __destination[__index++] = ((byte)(((uint)(noiseWeighting)) >> 8));
        __destination[__index++] = ((byte)noiseWeighting);
        byte[] byteArray224 = System.BitConverter.GetBytes(meterResponseTimeMs);
        __destination[__index++] = byteArray224[3];
        __destination[__index++] = byteArray224[2];
        __destination[__index++] = byteArray224[1];
        __destination[__index++] = byteArray224[0];
    }

    /// <summary>
    /// A new JsonObject is built on every call with one key per field, named like the private
    /// fields. Floats become JSON numbers and the weighting becomes its enum name.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject()  {
            { "noiseThreshold", noiseThreshold }, 
            { "gainMin", gainMin }, 
            { "gainMax", gainMax }, 
            { "gainScale", gainScale }, 
            { "gainTauUpMs", gainTauUpMs }, 
            { "gainTauDownMs", gainTauDownMs }, 
            { "gainMaxRateUp", gainMaxRateUp }, 
            { "gainMaxRateDown", gainMaxRateDown }, 
            { "clipThreshold", clipThreshold }, 
            { "clipTauDown", clipTauDown }, 
            { "rt60", rt60 }, 
            { "noiseMin", noiseMin }, 
            { "noiseWeighting", noiseWeighting.ToString() }, 
            { "meterResponseTimeMs", meterResponseTimeMs }};
    }

    /// <summary>
    /// Reads the keys that ToJson writes and assigns the fields in turn, so if one conversion
    /// throws, the fields before it already hold their new values. Enum.Parse accepts the member
    /// name or a numeric string, so weighting values with no name still round-trip, and by default
    /// names must match case exactly.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        noiseThreshold = ((Single)(jvalue["noiseThreshold"]));
        gainMin = ((Single)(jvalue["gainMin"]));
        gainMax = ((Single)(jvalue["gainMax"]));
        gainScale = ((Single)(jvalue["gainScale"]));
        gainTauUpMs = ((Single)(jvalue["gainTauUpMs"]));
        gainTauDownMs = ((Single)(jvalue["gainTauDownMs"]));
        gainMaxRateUp = ((Single)(jvalue["gainMaxRateUp"]));
        gainMaxRateDown = ((Single)(jvalue["gainMaxRateDown"]));
        clipThreshold = ((Single)(jvalue["clipThreshold"]));
        clipTauDown = ((Single)(jvalue["clipTauDown"]));
        rt60 = ((Single)(jvalue["rt60"]));
        noiseMin = ((Single)(jvalue["noiseMin"]));
        noiseWeighting = ((WeightingMode)(System.Enum.Parse(typeof(WeightingMode), jvalue["noiseWeighting"].ToString())));
        meterResponseTimeMs = ((Single)(jvalue["meterResponseTimeMs"]));
    }
    
    /// <summary>
    /// Returns false for null. Any other argument is cast to AncConfig, so an object of a different
    /// class throws InvalidCastException instead of returning false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if ((__otherObj == null)) {
            return false;
        }
        AncConfig other = ((AncConfig)(__otherObj));
        // The floats are compared with !=, so a field holding NaN makes an instance unequal even
        // to itself. Zero and negative zero count as equal although their wire bytes differ.
        if ((this.noiseThreshold != other.noiseThreshold)) {
            return false;
        }
        if ((this.gainMin != other.gainMin)) {
            return false;
        }
        if ((this.gainMax != other.gainMax)) {
            return false;
        }
        if ((this.gainScale != other.gainScale)) {
            return false;
        }
        if ((this.gainTauUpMs != other.gainTauUpMs)) {
            return false;
        }
        if ((this.gainTauDownMs != other.gainTauDownMs)) {
            return false;
        }
        if ((this.gainMaxRateUp != other.gainMaxRateUp)) {
            return false;
        }
        if ((this.gainMaxRateDown != other.gainMaxRateDown)) {
            return false;
        }
        if ((this.clipThreshold != other.clipThreshold)) {
            return false;
        }
        if ((this.clipTauDown != other.clipTauDown)) {
            return false;
        }
        if ((this.rt60 != other.rt60)) {
            return false;
        }
        if ((this.noiseMin != other.noiseMin)) {
            return false;
        }
        if ((this.noiseWeighting != other.noiseWeighting)) {
            return false;
        }
        if ((this.meterResponseTimeMs != other.meterResponseTimeMs)) {
            return false;
        }
        return true;
    }
}
