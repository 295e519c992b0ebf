/*
 * Builds the inner request frames that BoaClient passes to BoaTransport and parses the inner reply
 * frames that come back. Every request starts with a 16-byte big-endian header: transaction type,
 * instance id, class id, an attribute field and a service id. The WriteUInt32 and WriteUInt16
 * helpers fill this header by advancing a shared index. A set request adds a length-prefixed UTF-8
 * payload after the header. A reply must carry a 4-byte error code at offset 16, and any further
 * bytes are its payload.
 */
namespace Welvitec.Boa;

internal static class Boa2Protocol
{
    internal const uint TransactionTypeGet = 1;
    internal const uint TransactionTypeSet = 2;

    internal const ushort ClassIdDevice = 0x0001;
    internal const uint DeviceInstanceId = 1;
    internal const uint ServiceGetAttribute = 3;

    internal const int HeaderSize = 16;
    internal const int ErrorCodeOffset = 16;
    internal const int PayloadOffset = 20;
    internal const int ErrorCodeSuccess = 0;

    /// <summary>
    /// The request has only the 16 header bytes. For attribute 5 they read 00000001 00000001 0001
    /// 0005 00000003, which is Get, instance 1, class 1, attribute 5, service 3.
    /// </summary>
    internal static byte[] BuildGetAttributeRequest(int attributeEnum)
    {
        var request = new byte[16];
        var index = 0;

        WriteUInt32(request, ref index, TransactionTypeGet);
        WriteUInt32(request, ref index, DeviceInstanceId);
        WriteUInt16(request, ref index, ClassIdDevice);
        // The cast keeps only the low 16 bits, so 0x10005 is sent as attribute 0x0005.
        WriteUInt16(request, ref index, (ushort)attributeEnum);
        WriteUInt32(request, ref index, ServiceGetAttribute);

        return request;
    }

    internal static byte[] BuildSetStringRequest(int serviceId, string data)
    {
        var writeData = System.Text.Encoding.UTF8.GetBytes(data);
        // The extra byte is never written, so it stays zero and ends the string. For "abc" the
        // payload is 00 00 00 04 'a' 'b' 'c' 00 and the whole request is 24 bytes.
        var payloadLength = writeData.Length + 1;

        var payload = new byte[4 + payloadLength];
        var index = 0;
        WriteUInt32(payload, ref index, (uint)payloadLength);
        writeData.CopyTo(payload, index);

        var request = new byte[16 + payload.Length];
        index = 0;
        WriteUInt32(request, ref index, TransactionTypeSet);
        WriteUInt32(request, ref index, DeviceInstanceId);
        WriteUInt16(request, ref index, ClassIdDevice);
        // Set requests leave the attribute field at zero and carry the caller's service id in the
        // last header word.
        WriteUInt16(request, ref index, 0);
        WriteUInt32(request, ref index, (uint)serviceId);

        payload.CopyTo(request, 16);
        return request;
    }

    internal static BoaResponse ParseResponse(byte[] responseBytes)
    {
        // Shorter replies cannot hold the header and the error code, so they become a local
        // failure instead of an index error.
        if (responseBytes.Length < PayloadOffset)
        {
            return new BoaResponse($"Response too short: {responseBytes.Length} bytes (minimum {PayloadOffset})");
        }

        var errorCode = ReadInt32(responseBytes, ErrorCodeOffset);
        byte[]? payload = null;

        // A reply of exactly 20 bytes has no payload, and Payload stays null.
        if (responseBytes.Length > PayloadOffset)
        {
            payload = new byte[responseBytes.Length - PayloadOffset];
            Array.Copy(responseBytes, PayloadOffset, payload, 0, payload.Length);
        }

        return new BoaResponse(payload, responseBytes, errorCode);
    }

    /// <summary>
    /// Writes the value big-endian and moves index forward by 4.
    /// </summary>
    private static void WriteUInt32(byte[] bytes, ref int index, uint value)
    {
        bytes[index++] = (byte)(value >> 24);
        bytes[index++] = (byte)(value >> 16);
        bytes[index++] = (byte)(value >> 8);
        bytes[index++] = (byte)value;
    }

    private static void WriteUInt16(byte[] bytes, ref int index, ushort value)
    {
        bytes[index++] = (byte)(value >> 8);
        bytes[index++] = (byte)value;
    }

    /// <summary>
    /// Combines the bytes big-endian into a signed int, so a code with its top bit set comes back
    /// negative.
    /// </summary>
    private static int ReadInt32(byte[] bytes, int offset)
    {
        return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
    }
}
