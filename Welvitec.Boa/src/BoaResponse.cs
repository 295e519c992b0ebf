/*
 * Holds the result of one request. It is either a parsed reply, whose IsOk is true only for error
 * code 0, or a local failure with a text description, ErrorCode -1, and null Payload and
 * RawResponse.
 */
namespace Welvitec.Boa;

public sealed class BoaResponse
{
    public bool IsOk { get; }
    public byte[]? Payload { get; }
    public byte[]? RawResponse { get; }
    public int ErrorCode { get; }
    public string? ErrorDescription { get; }

    internal BoaResponse(byte[]? payload, byte[] rawResponse, int errorCode)
    {
        IsOk = errorCode == 0;
        Payload = payload;
        RawResponse = rawResponse;
        ErrorCode = errorCode;
    }

    internal BoaResponse(string errorDescription)
    {
        IsOk = false;
        ErrorDescription = errorDescription;
        ErrorCode = -1;
    }
}
