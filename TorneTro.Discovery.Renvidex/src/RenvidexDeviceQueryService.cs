using System.Net;
using Welvitec.Boa;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.DeviceDiscovery;
using Serilog;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Device data read from a directly reachable device.
/// </summary>
/// <param name="DeviceInfo">Attribute 32768, or <c>null</c> if it could not be read.</param>
/// <param name="KnownServers">Attribute 32780, or <c>null</c> if not queried or not read.</param>
internal record DeviceQueryResult(DeviceInfo? DeviceInfo, List<DiscoveredDevice>? KnownServers);

/// <summary>
/// Reads DeviceInfo (32768) and, when asked, the Known Servers Table (32780) from a directly
/// reachable device over one BOA connection. Connection failures are thrown to the caller;
/// disposing the service cancels queries still running.
/// </summary>
internal sealed class RenvidexDeviceQueryService : IDisposable
{
    internal const int DefaultBoaPort = 61451;

    private readonly int timeoutSeconds;
    private readonly ILogger logger;
    private readonly ILogger? boaLogger;
    private readonly CancellationTokenSource disposeCts = new();

    public RenvidexDeviceQueryService(int timeoutSeconds, ILogger logger, ILogger? boaLogger = null)
    {
        this.timeoutSeconds = timeoutSeconds;
        this.logger = logger;
        this.boaLogger = boaLogger;
    }

    /// <param name="port">BOA TCP port the device reported in discovery; 0 means the default 61451.</param>
    public async Task<DeviceQueryResult> QueryAsync(
        IPAddress address,
        bool queryKnownServers,
        CancellationToken cancellationToken,
        ILogger? diagnosticLogger = null,
        int port = DefaultBoaPort)
    {
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, disposeCts.Token);
        var token = linkedCts.Token;
        var boaPort = port > 0 ? port : DefaultBoaPort;

        DeviceInfo? deviceInfo = null;
        List<DiscoveredDevice>? knownServers = null;

        await using var client = new BoaClient(timeoutSeconds, diagnosticLogger ?? boaLogger ?? logger);
        await client.ConnectAsync(address, boaPort, token).ConfigureAwait(false);
        diagnosticLogger?.Debug("Connected to {Address}:{Port}", address, boaPort);

        var infoResponse = await client.GetDeviceAttributeAsync((int)AttributesEnum.k_allDeviceInfo, token).ConfigureAwait(false);
        if (infoResponse.IsOk && infoResponse.Payload is not null)
        {
            deviceInfo = Boa2Deserializer.DeserializeAttribute<DeviceInfo>(infoResponse.Payload, (int)AttributesEnum.k_allDeviceInfo, logger, diagnosticLogger);
            if (deviceInfo is null)
            {
                logger.Warning("Device info deserialization failed for {Address}", address);
            }
        }
        else
        {
            logger.Warning("Device info retrieval failed for {Address}: IsOk={IsOk}, ErrorCode={ErrorCode}",
                address, infoResponse.IsOk, infoResponse.ErrorCode);
        }

        if (queryKnownServers)
        {
            var serversResponse = await client.GetDeviceAttributeAsync((int)AttributesEnum.k_discoveredServers, token).ConfigureAwait(false);
            if (serversResponse.IsOk && serversResponse.Payload is not null)
            {
                knownServers = Boa2Deserializer.DeserializeAttribute<List<DiscoveredDevice>>(
                    serversResponse.Payload, (int)AttributesEnum.k_discoveredServers, logger, diagnosticLogger);
                diagnosticLogger?.Debug("Received {Count} known server(s) from {Address}", knownServers?.Count ?? 0, address);
            }
            else
            {
                diagnosticLogger?.Debug("Known servers query failed for {Address}", address);
            }
        }

        await client.DisconnectAsync().ConfigureAwait(false);
        return new DeviceQueryResult(deviceInfo, knownServers);
    }

    public void Dispose()
    {
        disposeCts.Cancel();
    }
}
