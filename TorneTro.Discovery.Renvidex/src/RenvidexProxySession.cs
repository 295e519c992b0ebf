using System.Net;
using Welvitec.Boa;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.DeviceDiscovery;
using Serilog;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Encapsulates the full 5-step proxy sequence: connect to proxy server, allocate port,
/// disconnect, connect to allocated port, GET attributes, disconnect, then reconnect to
/// proxy server to release the port. Returns all device data retrieved via the proxied
/// connection.
/// </summary>
/// <remarks>
/// <para>
/// <b>Allocate-use-deallocate per session.</b> Port allocation is always paired with
/// deallocation. By performing the entire sequence within this session, each proxy connection
/// to the allocated port stays isolated to a single BOA exchange.
/// </para>
/// </remarks>
internal sealed class RenvidexProxySession
{
    /// <summary>
    /// All fields are set once in the constructor, so one session targets one hostname on one proxy
    /// server.
    /// </summary>
    private readonly IPAddress proxyServerIp;
    private readonly string targetHostname;
    private readonly bool queryKnownServers;
    private readonly int timeoutSeconds;
    private readonly ILogger logger;
    private readonly ILogger? diagnosticLogger;

    /// <summary>
    /// Creates a new proxy session targeting the specified hostname through the given proxy server.
    /// </summary>
    /// <param name="proxyServerIp">IP address of the device acting as the BOA proxy server.</param>
    /// <param name="targetHostname">Dante hostname of the device to proxy to.</param>
    /// <param name="queryKnownServers">
    /// Whether to query the Known Servers Table (attribute 32780) in addition to DeviceInfo (attribute 32768).
    /// Known Server queries are useful at every prober level (top, parent, child) because they reveal
    /// the topology visible to each prober.
    /// </param>
    /// <param name="timeoutSeconds">TCP connect and per-exchange timeout in seconds.</param>
    /// <param name="logger">Logger for recording operation timing.</param>
    /// <param name="diagnosticLogger">
    /// Optional logger for wire-level diagnostics. Pass <see langword="null"/> when no diagnostic
    /// sink is active to avoid building diagnostic log messages on the hot path.
    /// </param>
    public RenvidexProxySession(
        IPAddress proxyServerIp,
        string targetHostname,
        bool queryKnownServers,
        int timeoutSeconds,
        ILogger logger,
        ILogger? diagnosticLogger = null)
    {
        this.proxyServerIp = proxyServerIp;
        this.targetHostname = targetHostname;
        this.queryKnownServers = queryKnownServers;
        this.timeoutSeconds = timeoutSeconds;
        this.logger = logger;
        this.diagnosticLogger = diagnosticLogger;
    }

    /// <summary>
    /// Executes the full 5-step proxy sequence: connect to proxy server, allocate port,
    /// disconnect, connect to allocated port, GET attributes, disconnect, reconnect to
    /// proxy server to release the port.
    /// </summary>
    /// <param name="cancellationToken">Cancels the operation if signalled.</param>
    /// <returns>
    /// A <see cref="ProxyQueryResult"/> containing device data from the proxied target, or
    /// <c>null</c> <see cref="Welvitec.CmdPipe.BOA2.Device.DeviceInfo"/> if the proxy port
    /// allocation or the data query failed.
    /// </returns>
    /// <remarks>
    /// Port release runs in a <c>finally</c> block on the GET operation (not on allocation).
    /// This ensures the allocated port is released
    /// even if GET operations fail. If port release itself fails, a warning is logged but
    /// execution continues (best-effort cleanup). This is safe because the data was already
    /// retrieved by that point.
    /// </remarks>
    public async Task<ProxyQueryResult> ExecuteAsync(CancellationToken cancellationToken)
    {
        // This stays 0 unless the allocation response is OK, has at least two payload bytes and
        // decodes to a non-zero port. The value 0 is the sentinel checked below and also returned
        // in the result.
        ushort allocatedPort = 0;

        // Step 1: Connect to proxy server and request port allocation.
        // The proxy server allocates a port for the target device identified by hostname
        // and returns it as a big-endian uint16 in the response payload.
        await using (var allocClient = new BoaClient(timeoutSeconds, logger))
        {
            await allocClient.ConnectAsync(proxyServerIp, RenvidexDeviceQueryService.DefaultBoaPort, cancellationToken).ConfigureAwait(false);
            diagnosticLogger?.Debug("Proxy: connected to server {ServerIp} for {Target}",
                proxyServerIp, targetHostname);

            var portResponse = await allocClient.SetStringDataAsync(
                (int)ServicesEnum.k_requestBOAProxyPort, targetHostname, cancellationToken
            ).ConfigureAwait(false);

            // The payload null check and the length check keep the byte indexing below from
            // throwing on a short or empty payload.
            if (portResponse.IsOk && portResponse.Payload is not null && portResponse.Payload.Length >= 2)
            {
                // The two payload bytes are combined big-endian: bytes 0x1F 0x90 give (0x1F << 8)
                // | 0x90 = 8080. A payload shorter than two bytes leaves the port at 0.
                allocatedPort = (ushort)((portResponse.Payload[0] << 8) | portResponse.Payload[1]);

                if (allocatedPort > 0)
                {
                    logger.Information(
                        "Proxy: allocated port {Port} on server {ServerIp} for {Target}",
                        allocatedPort, proxyServerIp, targetHostname);
                }
                else
                {
                    logger.Warning(
                        "Proxy: server {ServerIp} returned port 0 for {Target} -- proxy not available",
                        proxyServerIp, targetHostname);
                }
            }
            else
            {
                logger.Warning(
                    "Proxy: proxy port request failed on server {ServerIp} for {Target}: IsOk={IsOk}, ErrorCode={ErrorCode}",
                    proxyServerIp, targetHostname, portResponse.IsOk, portResponse.ErrorCode);
            }

            // The allocation connection is closed before the allocated port is opened, so the
            // proxy session never overlaps with the control connection.
            await allocClient.DisconnectAsync().ConfigureAwait(false);
            diagnosticLogger?.Debug("Proxy: disconnected from server {ServerIp} after port request",
                proxyServerIp);
        }

        // No port allocated -- proxy failed at Step 1. No port to release.
        if (allocatedPort == 0)
        {
            // A port of 0 means either the request failed or the server declined, and in both
            // cases there is nothing to release. So this returns before the try/finally, which
            // must only run once a real port is held.
            return new ProxyQueryResult(null, null, 0);
        }

        DeviceInfo? deviceInfo = null;
        List<DiscoveredDevice>? knownServers = null;

        // From here on, the finally block always tries a release, whether the connect, the queries
        // or cancellation throw. An exception from this block still reaches the caller after the
        // release attempt.
        try
        {
            // Step 2: Connect to the allocated port and query the proxied target.
            await using (var proxyClient = new BoaClient(timeoutSeconds, logger))
            {
                await proxyClient.ConnectAsync(proxyServerIp, allocatedPort, cancellationToken).ConfigureAwait(false);
                diagnosticLogger?.Debug("Proxy: connected to {Target} via {ServerIp}:{Port}",
                    targetHostname, proxyServerIp, allocatedPort);

                // Query DeviceInfo (attribute 32768).
                var attrResponse = await proxyClient.GetDeviceAttributeAsync(
                    (int)AttributesEnum.k_allDeviceInfo, cancellationToken
                ).ConfigureAwait(false);

                if (attrResponse.IsOk && attrResponse.Payload is not null)
                {
                    // Deserialization can return null even when the response is OK, so the OK
                    // check and the null check are both needed. Either failure leaves deviceInfo
                    // null while the session still continues to the known-servers query.
                    deviceInfo = Boa2Deserializer.DeserializeAttribute<DeviceInfo>(
                        attrResponse.Payload, (int)AttributesEnum.k_allDeviceInfo,
                        logger, diagnosticLogger);

                    if (deviceInfo is not null)
                    {
                        diagnosticLogger?.Debug("Proxy: received device info from {Target} via {ServerIp}",
                            targetHostname, proxyServerIp);
                        // This is only reached after a successful deserialize. The helper also
                        // returns early when no diagnostic logger is set, so no per-expander
                        // strings are built on that path.
                        LogExpandersAndRemotes(deviceInfo, targetHostname, diagnosticLogger);
                    }
                    else
                    {
                        logger.Warning(
                            "Proxy: device info deserialization failed for {Target} via {ServerIp}",
                            targetHostname, proxyServerIp);
                    }
                }
                else
                {
                    logger.Warning(
                        "Proxy: device info retrieval failed for {Target} via {ServerIp}",
                        targetHostname, proxyServerIp);
                }

                // Query Known Servers Table (attribute 32780) if requested.
                if (queryKnownServers)
                {
                    var knownServersResponse = await proxyClient.GetDeviceAttributeAsync(
                        (int)AttributesEnum.k_discoveredServers, cancellationToken
                    ).ConfigureAwait(false);

                    if (knownServersResponse.IsOk && knownServersResponse.Payload is not null)
                    {
                        // A null result here stays null in the returned record, which is the same
                        // as when the table was never queried.
                        knownServers = Boa2Deserializer.DeserializeAttribute<List<DiscoveredDevice>>(
                            knownServersResponse.Payload,
                            (int)AttributesEnum.k_discoveredServers,
                            logger, diagnosticLogger);

                        if (knownServers is not null)
                        {
                            diagnosticLogger?.Debug("Proxy: received {Count} known server(s) from {Target} via {ServerIp}:",
                                knownServers.Count, targetHostname, proxyServerIp);
                            foreach (var ks in knownServers)
                            {
                                diagnosticLogger?.Debug("        {ServerIp,-15}  {Hostname}",
                                    ks.Ip ?? "?", ks.Hostname ?? "(no hostname)");
                            }
                        }
                    }
                    else
                    {
                        diagnosticLogger?.Debug("Proxy: known servers query failed for {Target} via {ServerIp}",
                            targetHostname, proxyServerIp);
                    }
                }

                await proxyClient.DisconnectAsync().ConfigureAwait(false);
                diagnosticLogger?.Debug("Proxy: disconnected from {Target} via {ServerIp}",
                    targetHostname, proxyServerIp);
            }
        }
        finally
        {
            // Step 3: Release the allocated port regardless of GET success or failure.
            // This is best-effort -- if port release fails, the data we retrieved is still
            // valid.
            try
            {
                await using (var releaseClient = new BoaClient(timeoutSeconds, logger))
                {
                    // CancellationToken.None is used on purpose, so that a cancelled caller still
                    // releases the port it was given. Cancelling here would leave the allocation
                    // held on the proxy server.
                    await releaseClient.ConnectAsync(proxyServerIp, RenvidexDeviceQueryService.DefaultBoaPort, CancellationToken.None).ConfigureAwait(false);
                    diagnosticLogger?.Debug("Proxy: reconnected to server {ServerIp} for port release",
                        proxyServerIp);

                    // The release request carries the target hostname, not the port number, so it
                    // must be exactly the string used for the allocation request.
                    await releaseClient.SetStringDataAsync(
                        (int)ServicesEnum.k_releaseBOAProxyPort, targetHostname, CancellationToken.None
                    ).ConfigureAwait(false);

                    diagnosticLogger?.Debug("Proxy: released port {Port} on server {ServerIp} for {Target}",
                        allocatedPort, proxyServerIp, targetHostname);

                    await releaseClient.DisconnectAsync().ConfigureAwait(false);
                    diagnosticLogger?.Debug("Proxy: disconnected from server {ServerIp} after port release",
                        proxyServerIp);
                }
            }
            catch (Exception releaseEx)
            {
                // Release failures are swallowed so that they never replace an exception from the
                // query block. The caller still receives whatever data was read before the
                // failure.
                logger.Warning(releaseEx,
                    "Failed to release proxy port {Port} on server {ServerIp} for {Target}",
                    allocatedPort, proxyServerIp, targetHostname);
            }
        }

        // The allocated port is returned even after it has been released, so callers can log it. A
        // non-zero port with a null DeviceInfo means the allocation succeeded but the query did
        // not.
        return new ProxyQueryResult(deviceInfo, knownServers, allocatedPort);
    }

    /// <summary>
    /// Logs expander and remote device details at Debug level via the diagnostic logger.
    /// Each expander and remote is logged with its serial number and hostname if available.
    /// </summary>
    private static void LogExpandersAndRemotes(DeviceInfo deviceInfo, string deviceLabel, ILogger? diagLog)
    {
        // With no diagnostic logger this method does nothing, so it is safe to call
        // unconditionally.
        if (diagLog is null)
        {
            return;
        }

        var expanders = deviceInfo.MyDiscoveredExpanders?.DiscoveredExpanders;
        if (expanders is not null && expanders.Count > 0)
        {
            diagLog.Debug("Proxy: {Device} reports {Count} expander(s):", deviceLabel, expanders.Count);
            foreach (var exp in expanders)
            {
                // Entries without ERDInfo are skipped, so fewer lines than the logged count may
                // appear.
                if (exp.ERDInfo is not null)
                {
                    diagLog.Debug("        {Serial,-20}  {Hostname}", exp.ERDInfo.SerialNumber ?? "?", exp.ERDInfo.Hostname ?? "(no hostname)");
                }
            }
        }

        var remotes = deviceInfo.MyDiscoveredRemotes?.DiscoveredRemotes;
        if (remotes is not null && remotes.Count > 0)
        {
            diagLog.Debug("Proxy: {Device} reports {Count} remote(s):", deviceLabel, remotes.Count);
            foreach (var rem in remotes)
            {
                // The same skip rule applies to remotes as to expanders: only entries with ERDInfo
                // are printed.
                if (rem.ERDInfo is not null)
                {
                    diagLog.Debug("        {Serial,-20}  {Hostname}", rem.ERDInfo.SerialNumber ?? "?", rem.ERDInfo.Hostname ?? "(no hostname)");
                }
            }
        }
    }
}
