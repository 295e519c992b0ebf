/*
 * Public entry point that handles each request as one round trip. Boa2Protocol builds the frame,
 * the frame gets a fresh transaction id, BoaTransport sends it and waits for the reply, and the
 * reply is parsed into a BoaResponse. ConnectAsync has to finish first, because the transport
 * throws when it has no stream. Both request kinds share one counter and raise it atomically, so
 * ids start at 1 and grow by one per request. Disconnecting and disposing both close the socket
 * through the transport.
 */
using System.Net;
using Serilog;

namespace Welvitec.Boa;

public sealed class BoaClient : IAsyncDisposable
{
    private readonly ILogger logger;
    private readonly BoaTransport transport;
    private int transactionId;

    /// <summary>
    /// The timeout is passed to the transport, which applies it once to connect plus handshake and
    /// once to each request round trip. Without a logger, the shared Serilog logger with this class
    /// as context is used.
    /// </summary>
    public BoaClient(int timeoutSeconds = 5, ILogger? logger = null)
    {
        this.logger = logger ?? Log.ForContext<BoaClient>();
        transport = new BoaTransport(timeoutSeconds, this.logger);
    }

    public bool IsConnected => transport.IsConnected;

    public async Task ConnectAsync(IPAddress ipAddress, int port = 61451, CancellationToken cancellationToken = default)
    {
        logger.Debug("Connecting to {IpAddress}:{Port}", ipAddress, port);
        await transport.ConnectAsync(ipAddress, port, cancellationToken).ConfigureAwait(false);
        logger.Debug("Connected to {IpAddress}:{Port}", ipAddress, port);
    }

    public async Task<BoaResponse> GetDeviceAttributeAsync(int attributeEnum, CancellationToken cancellationToken = default)
    {
        var innerBytes = Boa2Protocol.BuildGetAttributeRequest(attributeEnum);
        // Interlocked keeps ids unique when several callers send at the same time.
        var txId = Interlocked.Increment(ref transactionId);
        logger.Debug("Sending GetDeviceAttribute request: attribute={Attribute}, txId={TxId}, requestLength={Length}", attributeEnum, txId, innerBytes.Length);
        var responseBytes = await transport.SendReceiveAsync(innerBytes, txId, cancellationToken).ConfigureAwait(false);
        var response = Boa2Protocol.ParseResponse(responseBytes);
        logger.Debug("GetDeviceAttribute response: attribute={Attribute}, isOk={IsOk}, errorCode={ErrorCode}, payloadLength={PayloadLen}, rawLength={RawLen}",
            attributeEnum, response.IsOk, response.ErrorCode, response.Payload?.Length ?? -1, response.RawResponse?.Length ?? -1);
        return response;
    }

    public async Task<BoaResponse> SetStringDataAsync(int serviceId, string data, CancellationToken cancellationToken = default)
    {
        var innerBytes = Boa2Protocol.BuildSetStringRequest(serviceId, data);
        var txId = Interlocked.Increment(ref transactionId);
        logger.Debug("Sending SetStringData request: serviceId={ServiceId}, data={Data}, txId={TxId}, requestLength={Length}", serviceId, data, txId, innerBytes.Length);
        var responseBytes = await transport.SendReceiveAsync(innerBytes, txId, cancellationToken).ConfigureAwait(false);
        var response = Boa2Protocol.ParseResponse(responseBytes);
        logger.Debug("SetStringData response: serviceId={ServiceId}, isOk={IsOk}, errorCode={ErrorCode}, payloadLength={PayloadLen}",
            serviceId, response.IsOk, response.ErrorCode, response.Payload?.Length ?? -1);
        return response;
    }

    public async Task DisconnectAsync()
    {
        logger.Debug("Disconnecting");
        await transport.DisconnectAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Closes the transport the same way DisconnectAsync does.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await transport.DisposeAsync().ConfigureAwait(false);
    }
}
