/*
 * Serializes certificate details to and from JSON and a big-endian wire format in which every
 * value carries a length prefix. CertificateInfo holds four strings. IEEE8021XCertificatesInfo
 * nests two CertificateInfo values and hands packing, unpacking, JSON and comparison to each one
 * in turn. Every struct starts with a 4-byte size that counts itself. Every string is written as a
 * 4-byte length, then its UTF-8 bytes, then a zero byte, and the length counts that zero. Packing
 * reads WireByteSize both to allocate the buffer and to write the size prefix, so the computed
 * size and the bytes written must agree.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Welvitec.CmdPipe.BOA2.CommandPipe;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.DSPTypes;
using Welvitec.CmdPipe.BOA2.IEEE8021XCommon;

namespace Welvitec.CmdPipe.BOA2.IEEE8021XCommon {
/// <summary>
/// Four text fields are marshalled in the fixed order issuer, issuedTo, validFrom, validTo, and the
/// wire code depends on that order. Computing the size and packing both call Encoding.UTF8.GetBytes
/// on each field, so the fields must be non-null strings at that point.
/// </summary>
public sealed class CertificateInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private string issuer;
    private string issuedTo;
    private string validFrom;
    private string validTo;

    public CertificateInfo() {
        issuer = string.Empty;
        issuedTo = string.Empty;
        validFrom = string.Empty;
        validTo = string.Empty;
    }

    public string Issuer {
        get { return issuer; }
        set { issuer = value; }
    }
    public string IssuedTo {
        get { return issuedTo; }
        set { issuedTo = value; }
    }
    public string ValidFrom {
        get { return validFrom; }
        set { validFrom = value; }
    }
    public string ValidTo {
        get { return validTo; }
        set { validTo = value; }
    }

    /// <summary>
    /// Each string costs 4 bytes of length, its UTF-8 bytes and one terminating zero. With all four
    /// strings empty the total is 4 + 4 × 5 = 24 bytes, and an issuer of "CA" adds 2 more for 26.
    /// Non-ASCII characters count by their encoded bytes, not by characters.
    /// </summary>
    public int WireByteSize {
        get {
            return sizeof(int) // struct size
                + (sizeof(int) + System.Text.Encoding.UTF8.GetBytes(issuer).Length + 1) // issuer
                + (sizeof(int) + System.Text.Encoding.UTF8.GetBytes(issuedTo).Length + 1) // issuedTo
                + (sizeof(int) + System.Text.Encoding.UTF8.GetBytes(validFrom).Length + 1) // validFrom
                + (sizeof(int) + System.Text.Encoding.UTF8.GetBytes(validTo).Length + 1) // validTo
            ;
        }
    }

    /// <summary>
    /// The size depends on the string contents, so it can never be fixed.
    /// </summary>
    public bool SizeIsConstant { get { return false; } }

    public System.Type ValueType() {
        return typeof(IEEE8021XCommon.CertificateInfo);
    }

    public object AsValue() {
        return this;
    }

    /// <summary>
    /// Decodes a whole buffer, starting at offset 0 and using the buffer length as the limit.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
        int index = 0;
        return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads from __index up to __indexLimit and moves __index forward only on success. Fields that
    /// lie past the struct's declared end keep the values they held before the call. Fields decoded
    /// before a failure stay overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int index = __index;
        int structSize = 0;
        // A size prefix needs four bytes, so fewer remaining bytes means failure.
        bool ok = index + sizeof(int) <= __indexLimit;
        if (ok) {
            structSize = (__wireBytes[index+0]<<24 |
                __wireBytes[index+1]<<16 |
                __wireBytes[index+2]<<8 |
                __wireBytes[index+3]);
            index += sizeof(int);
            // A declared size of 4 or less cannot hold any field, and a size past the limit would
            // reach outside the caller's range. Otherwise the limit is narrowed to this struct's
            // end, so no field can read into whatever follows.
            if (structSize <= sizeof(int)
                || __index + structSize > __indexLimit)
            {
                ok = false;
            } else {
                __indexLimit = __index + structSize;
            }
        }
        if (ok) {
            // Reaching exactly the struct's end here means the remaining fields were not sent, and
            // that counts as success. Having only 1 to 3 bytes left for a length field is a
            // failure.
            if (index + sizeof(uint) > __indexLimit) {
                ok = index == __indexLimit;
            } else {
                uint size = (uint)(__wireBytes[index+0]<<24 |
                    __wireBytes[index+1]<<16 |
                    __wireBytes[index+2]<<8 |
                    __wireBytes[index+3]);
                index += sizeof(uint);
                // index is int and size is uint, so the sum is computed as long. A length near
                // uint.MaxValue is therefore rejected here instead of wrapping, and the (int)
                // casts below always fit.
                if (index + size > __indexLimit) {
                    ok = false;
                } else {
                    // The length includes the terminating zero, so size - 1 bytes are decoded, and
                    // a length of 0 or 1 gives an empty string. For example, length 3 over the
                    // bytes 'C', 'A', 0 yields "CA" and advances index by 3.
                    if (size > 1) {
                        issuer = Encoding.UTF8.GetString(__wireBytes, index, (int)size-1);
                    } else {
                        issuer = string.Empty;
                    }
                    index += (int)size;
                }
            }
        }
        if (ok) {
            if (index + sizeof(uint) > __indexLimit) {
                ok = index == __indexLimit;
            } else {
                uint size = (uint)(__wireBytes[index+0]<<24 |
                    __wireBytes[index+1]<<16 |
                    __wireBytes[index+2]<<8 |
                    __wireBytes[index+3]);
                index += sizeof(uint);
                if (index + size > __indexLimit) {
                    ok = false;
                } else {
                    if (size > 1) {
                        issuedTo = Encoding.UTF8.GetString(__wireBytes, index, (int)size-1);
                    } else {
                        issuedTo = string.Empty;
                    }
                    index += (int)size;
                }
            }
        }
        if (ok) {
            if (index + sizeof(uint) > __indexLimit) {
                ok = index == __indexLimit;
            } else {
                uint size = (uint)(__wireBytes[index+0]<<24 |
                    __wireBytes[index+1]<<16 |
                    __wireBytes[index+2]<<8 |
                    __wireBytes[index+3]);
                index += sizeof(uint);
                if (index + size > __indexLimit) {
                    ok = false;
                } else {
                    if (size > 1) {
                        validFrom = Encoding.UTF8.GetString(__wireBytes, index, (int)size-1);
                    } else {
                        validFrom = string.Empty;
                    }
                    index += (int)size;
                }
            }
        }
        if (ok) {
            if (index + sizeof(uint) > __indexLimit) {
                ok = index == __indexLimit;
            } else {
                uint size = (uint)(__wireBytes[index+0]<<24 |
                    __wireBytes[index+1]<<16 |
                    __wireBytes[index+2]<<8 |
                    __wireBytes[index+3]);
                index += sizeof(uint);
                if (index + size > __indexLimit) {
                    ok = false;
                } else {
                    if (size > 1) {
                        validTo = Encoding.UTF8.GetString(__wireBytes, index, (int)size-1);
                    } else {
                        validTo = string.Empty;
                    }
                    index += (int)size;
                }
            }
        }
        // __index advances by structSize rather than to index, so any bytes the struct declares
        // after its four known fields are skipped.
        if (ok) {
            __index += structSize;
        }
        return ok;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0.
    /// </summary>
    public byte[] PackWireBytes() {
        int sz = WireByteSize;
        byte[] dest = new byte[sz];
        int index = 0;
        PackWireBytes(dest, ref index, sz);
        return dest;
    }

    /// <summary>
    /// The destination must have at least WireByteSize bytes free from __index. No bounds check is
    /// made, so a short buffer throws IndexOutOfRangeException part way through the write.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the size prefix most significant byte first, then each string as its length, its
    /// UTF-8 bytes and a zero byte. __structSize must equal the number of bytes actually written,
    /// which holds when it comes from WireByteSize on unchanged fields.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        {
            byte[] temp = Encoding.UTF8.GetBytes(issuer);
            // The length counts the trailing zero written below, matching the + 1 in WireByteSize
            // and the size - 1 read by UnpackWireBytes.
            int length = temp.Length + 1;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;
            temp.CopyTo(__destination, __index);
            __index += temp.Length;
            __destination[__index++] = 0;
        }
        {
            byte[] temp = Encoding.UTF8.GetBytes(issuedTo);
            int length = temp.Length + 1;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;
            temp.CopyTo(__destination, __index);
            __index += temp.Length;
            __destination[__index++] = 0;
        }
        {
            byte[] temp = Encoding.UTF8.GetBytes(validFrom);
            int length = temp.Length + 1;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;
            temp.CopyTo(__destination, __index);
            __index += temp.Length;
            __destination[__index++] = 0;
        }
        {
            byte[] temp = Encoding.UTF8.GetBytes(validTo);
            int length = temp.Length + 1;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;
            temp.CopyTo(__destination, __index);
            __index += temp.Length;
            __destination[__index++] = 0;
        }
    }

    /// <summary>
    /// Produces a JSON object keyed by the field names; FromJson reads back the same keys.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "issuer", issuer },
            { "issuedTo", issuedTo },
            { "validFrom", validFrom },
            { "validTo", validTo }
        };
    }

    /// <summary>
    /// Overwrites all four fields. A missing key gives a null node, and casting that node to string
    /// yields null.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        issuer = (string)jvalue["issuer"];
        issuedTo = (string)jvalue["issuedTo"];
        validFrom = (string)jvalue["validFrom"];
        validTo = (string)jvalue["validTo"];
    }

    /// <summary>
    /// Compares the four strings by value in field order and stops at the first difference. A null
    /// argument gives false, and an object of another struct type fails the cast with
    /// InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        IEEE8021XCommon.CertificateInfo other = (IEEE8021XCommon.CertificateInfo)__otherObj;

        if(issuer != other.issuer) {
            return false;
        }

        if(issuedTo != other.issuedTo) {
            return false;
        }

        if(validFrom != other.validFrom) {
            return false;
        }

        if(validTo != other.validTo) {
            return false;
        }

        return true;
    }


} // CertificateInfo

/// <summary>
/// Groups two CertificateInfo values, each packed as a complete nested struct with its own size
/// prefix. Both instances are created once and exposed without setters, so callers change them in
/// place and the references stay fixed.
/// </summary>
public sealed class IEEE8021XCertificatesInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private readonly IEEE8021XCommon.CertificateInfo root_caInfo;
    private readonly IEEE8021XCommon.CertificateInfo client_certInfo;

    public IEEE8021XCertificatesInfo() {
        root_caInfo = new IEEE8021XCommon.CertificateInfo();
        client_certInfo = new IEEE8021XCommon.CertificateInfo();
    }

    public IEEE8021XCommon.CertificateInfo Root_caInfo {
        get { return root_caInfo; }
    }
    public IEEE8021XCommon.CertificateInfo Client_certInfo {
        get { return client_certInfo; }
    }

    /// <summary>
    /// Adds a 4-byte prefix to the two nested sizes, so with every string empty the total is 4 + 24
    /// + 24 = 52 bytes.
    /// </summary>
    public int WireByteSize {
        get {
            return sizeof(int) // struct size
                + root_caInfo.WireByteSize  
                + client_certInfo.WireByteSize  
            ;
        }
    }

    public bool SizeIsConstant { get { return false; } }

    public System.Type ValueType() {
        return typeof(IEEE8021XCommon.IEEE8021XCertificatesInfo);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int index = 0;
        return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Narrows the limit to this struct's declared size and passes it to each nested unpack, so a
    /// nested size cannot reach past the outer struct.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int index = __index;
        int structSize = 0;
        bool ok = index + sizeof(int) <= __indexLimit;
        if (ok) {
            structSize = (__wireBytes[index+0]<<24 |
                __wireBytes[index+1]<<16 |
                __wireBytes[index+2]<<8 |
                __wireBytes[index+3]);
            index += sizeof(int);
            if (structSize <= sizeof(int)
                || __index + structSize > __indexLimit)
            {
                ok = false;
            } else {
                __indexLimit = __index + structSize;
            }
        }
        // The wire order is fixed, so root_caInfo must be read first. When it ends exactly at the
        // outer limit, client_certInfo is absent and keeps its previous contents.
        if (ok && index != __indexLimit) {
            ok = root_caInfo.UnpackWireBytes(__wireBytes, ref index, __indexLimit);
            if (ok && index != __indexLimit) {
                ok = client_certInfo.UnpackWireBytes(__wireBytes, ref index, __indexLimit);
            }
        }
        if (ok) {
            // Advancing by structSize skips any bytes that follow client_certInfo inside the
            // declared size.
            __index += structSize;
        }
        return ok;
    }

    public byte[] PackWireBytes() {
        int sz = WireByteSize;
        byte[] dest = new byte[sz];
        int index = 0;
        PackWireBytes(dest, ref index, sz);
        return dest;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Each nested PackWireBytes computes its own size for its prefix. The order root_caInfo then
    /// client_certInfo must match the unpack order.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        root_caInfo.PackWireBytes(__destination, ref __index);
        client_certInfo.PackWireBytes(__destination, ref __index);
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "root_caInfo", root_caInfo.ToJson() },
            { "client_certInfo", client_certInfo.ToJson() }
        };
    }

    /// <summary>
    /// Passes each key's node to the nested FromJson, which overwrites that instance's fields in
    /// place.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        root_caInfo.FromJson(jvalue["root_caInfo"]);
        client_certInfo.FromJson(jvalue["client_certInfo"]);
    }

    /// <summary>
    /// Equal only when both nested certificates compare equal field by field; root_caInfo is
    /// checked first.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        IEEE8021XCommon.IEEE8021XCertificatesInfo other = (IEEE8021XCommon.IEEE8021XCertificatesInfo)__otherObj;

        if (!root_caInfo.ValueEquals(other.root_caInfo)) {
            return false;
        }

        if (!client_certInfo.ValueEquals(other.client_certInfo)) {
            return false;
        }

        return true;
    }


} // IEEE8021XCertificatesInfo

} // namespace
