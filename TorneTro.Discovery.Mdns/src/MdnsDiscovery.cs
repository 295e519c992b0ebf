using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Serilog;
using TorneTro.Discovery.Mdns.Handlers;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;
using Semver;
using Welvitec.Diagnostics;
using Welvitec.Mdns;

namespace TorneTro.Discovery.Mdns;

/// <summary>
/// Discovery module using mDNS-SD for device discovery.
/// Browses service types advertised by handlers, getting initial device list via mDNS PTR queries.
/// Then queries each device via protocol-specific handlers (e.g., NATS) for detailed information.
/// </summary>
public class MdnsDiscovery : IDiscoveryModule
{
    // Configuration keys
    private const string ConfigKeyServiceType = "ServiceType";
    private const string ConfigKeyEnableStubDevices = "EnableStubDevices";
    private const string ConfigKeyEnableKnownDevicesProbing = "EnableKnownDevicesProbing";
    internal const string DefaultServiceType = "_welvitec-wpdiscovery._tcp.local";

    // Unicast probe timeout per service type
    private const int ProbeTimeoutSeconds = 3;

    // Module state
    private ILogger? logger;
    private IModuleConfiguration? configuration;
    private DiagnosticLogManager? diagnosticLogManager;
    private List<NetworkInformation> networkInterfaces = new();
    private List<KnownDeviceEntry> knownDevices = new();
    private string serviceTypes = string.Empty; // Semicolon-separated
    private bool enableKnownDevicesProbing = true;
    private bool isInitialized;

    // Device handlers indexed by service type
    private readonly List<IMdnsServiceHandler> handlers = new()
    {
        new WorkplaceServiceHandler(),
        new MpxServiceHandler()
    };

    // Long-lived mDNS client - stays bound to interfaces across cycles to preserve multicast group membership
    private MdnsClient? mdnsClient;
    private CancellationTokenSource? clientCts;

    /// <inheritdoc />
    public string Name => "MDNS-SD";

    /// <inheritdoc />
    public string LogFilePrefix => "MDNS";

    /// <inheritdoc />
    public string Description =>
        "Discovers Welvitec devices using mDNS-SD (Multicast DNS Service Discovery), " +
        "then retrieves device information via protocol-specific handlers.";

    /// <inheritdoc />
    public SemVersion Version { get; } = new(2, 0, 0);

    /// <inheritdoc />
    public IReadOnlyList<string> SupportedProtocols { get; } = new[] { "mDNS", "DNS-SD", "Telnet" };

    /// <inheritdoc />
    public bool AcceptsLinkLocalOnly => true; // Multicast mDNS is link-local

    /// <inheritdoc />
    public IReadOnlyList<SubLoggerDescriptor> DiagnosticSubLoggers { get; } = new[]
    {
        new SubLoggerDescriptor("browser", "mDNS service browser multicast queries and discovered services"),
        new SubLoggerDescriptor("probe", "Unicast mDNS probe queries and responses for known devices"),
        new SubLoggerDescriptor("handler", "Protocol handler queries (NATS, Telnet) for device information")
    };

    /// <inheritdoc />
    public Task InitializeAsync(DiscoveryModuleContext context, CancellationToken cancellationToken)
    {
        logger = context.Logger;
        configuration = context.Configuration;
        diagnosticLogManager = context.DiagnosticLogManager;
        networkInterfaces = context.NetworkInterfaces.ToList();
        knownDevices = context.KnownDevices.ToList();

        // Initialize handlers
        foreach (var handler in handlers)
        {
            handler.Initialize(logger, configuration);
        }

        // Collect service types from handlers (includes handler defaults and any config overrides)
        serviceTypes = string.Join(";", handlers.Select(h => h.ServiceType));

        // Allow module-level override of service types from config
        var configServiceType = configuration.Get<string>(ConfigKeyServiceType, string.Empty);
        if (!string.IsNullOrEmpty(configServiceType))
        {
            serviceTypes = configServiceType;
            logger.Information("MDNS-SD module initialized with service types from configuration: {ServiceTypes}", serviceTypes);
        }
        else
        {
            logger.Information("MDNS-SD module initialized with {Count} service types from handlers: {ServiceTypes}",
                handlers.Count, serviceTypes);
        }

        // Known device probing is on unless the configuration turns it off.
        enableKnownDevicesProbing = configuration.Get(ConfigKeyEnableKnownDevicesProbing, true);

        logger.Information("MDNS-SD module initialized: known_devices_probing={KnownDevicesProbing} ({KnownDeviceCount} configured), interfaces={InterfaceCount}",
            enableKnownDevicesProbing, knownDevices.Count, networkInterfaces.Count);

        isInitialized = true;
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public async Task ShutdownAsync(CancellationToken cancellationToken)
    {
        logger!.Information("MDNS-SD module shutting down");
        // The flag is cleared first, so StartDiscovery returns an empty stream while shutdown is
        // in progress.
        isInitialized = false;

        // Shutdown handlers (dispose NATS connections, etc.)
        foreach (var handler in handlers)
        {
            try
            {
                // A failing handler is logged and does not stop the other handlers or the client
                // from shutting down.
                await handler.ShutdownAsync(cancellationToken);
            }
            catch (Exception ex)
            {
                logger.Warning(ex, "Error shutting down handler {HandlerName}", handler.HandlerName);
            }
        }

        // Dispose long-lived mDNS client
        if (clientCts != null)
        {
            // The client token is cancelled before the client is disposed.
            await clientCts.CancelAsync().ConfigureAwait(false);
            clientCts.Dispose();
            clientCts = null;
        }

        if (mdnsClient != null)
        {
            await mdnsClient.DisposeAsync().ConfigureAwait(false);
            mdnsClient = null;
        }
    }

    /// <inheritdoc />
    public void UpdateNetworkInterfaces(IEnumerable<NetworkInformation> networkInterfaces)
    {
        this.networkInterfaces = networkInterfaces.ToList();
        SyncClientInterfaces();
        // When no client exists, the active count is logged as 0.
        logger!.Debug("Network interfaces updated: {Count} interfaces available, {ActiveCount} active on client",
            this.networkInterfaces.Count, mdnsClient?.ActiveInterfaceCount ?? 0);
    }

    /// <inheritdoc />
    public void UpdateKnownDevices(IEnumerable<KnownDeviceEntry> knownDevices)
    {
        // A running window keeps its own snapshot, so the new list takes effect from the next
        // StartDiscovery.
        this.knownDevices = knownDevices.ToList();
        logger!.Information("Known devices updated: {Count} addresses configured for unicast mDNS probing",
            this.knownDevices.Count);
    }

    /// <inheritdoc />
    public IObservable<DiscoveredDeviceResult> StartDiscovery(CancellationToken cancellationToken)
    {
        // Before InitializeAsync, or after shutdown, discovery yields an empty stream.
        if (!isInitialized)
        {
            return Observable.Empty<DiscoveredDeviceResult>();
        }

        // Passive browsing needs at least one interface. Probing needs the setting enabled and at
        // least one known device.
        var canDoPassive = networkInterfaces.Count > 0;
        var canDoProbe = enableKnownDevicesProbing && knownDevices.Count > 0;

        // With neither possible, the stream completes at once with no items.
        if (!canDoPassive && !canDoProbe)
        {
            logger!.Warning("No network interfaces and no known devices -- skipping mDNS-SD discovery");
            return Observable.Empty<DiscoveredDeviceResult>();
        }

        if (!canDoPassive)
        {
            logger!.Warning("No network interfaces available, skipping passive mDNS-SD browsers");
        }

        logger!.Information("Starting mDNS-SD discovery: passive={Passive} ({InterfaceCount} interfaces), known_devices={KnownDevices} ({KnownDeviceCount} addresses)",
            canDoPassive, networkInterfaces.Count, canDoProbe, knownDevices.Count);

        return Observable.Create<DiscoveredDeviceResult>(async (observer, token) =>
        {
            // Either the caller's token or disposal of the subscription ends the discovery window.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, token);

            // Update handlers with current sub-logger in case it was enabled after module start
            foreach (var handler in handlers)
            {
                // The handler sub-logger is fetched again on every start, so enabling it mid-run
                // takes effect on the next window.
                handler.UpdateDiagnosticLogger(diagnosticLogManager?.GetSubLogger("handler"));
            }

            var linkedToken = linkedCts.Token;
            var emittedDevices = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase); // UniqueId -> IP address
            var pendingTasks = new ConcurrentBag<Task>();

            // Snapshot known device list -- UpdateKnownDevices may replace it mid-discovery
            var knownDevicesSnapshot = knownDevices.ToList();

            MdnsServiceBrowser? mdnsBrowser = null;
            Task? knownDeviceProbeTask = null;

            try
            {
                // Add stub devices if enabled (for testing)
                if (configuration!.Get(ConfigKeyEnableStubDevices, false))
                {
                    logger.Debug("Stub devices enabled, emitting test devices");
                    foreach (var device in CreateStubDevices())
                    {
                        if (linkedToken.IsCancellationRequested)
                            break;

                        var result = new DiscoveredDeviceResult
                        {
                            Device = device,
                            PermanentId = device.UniqueId,
                            Status = DevicePresenceStatus.Present
                        };
                        observer.OnNext(result);
                        emittedDevices[device.UniqueId] = device.IpAddress;
                        // This delay throws on cancellation, which ends the window early through
                        // the catch below.
                        await Task.Delay(100, linkedToken).ConfigureAwait(false);
                    }
                }

                // Start mDNS browser if we have interfaces (the first cycle starts the long-lived client)
                if (canDoPassive)
                    EnsureClientStarted();
                if (canDoPassive && mdnsClient != null)
                {
                    // Get sub-logger for browser diagnostics
                    var browserLogger = diagnosticLogManager?.GetSubLogger("browser");

                    // Create mDNS service browser with service types
                    mdnsBrowser = new MdnsServiceBrowser(mdnsClient, logger, serviceTypes, browserLogger);

                    // Subscribe to service discovery events
                    mdnsBrowser.ServiceDiscovered += (sender, instance) =>
                    {
                        // Events arriving after the window closes are ignored, so no tasks are
                        // added after pendingTasks is snapshotted.
                        if (linkedToken.IsCancellationRequested)
                            return;

                        try
                        {
                            var device = ConvertToDiscoveredDevice(instance);

                            // TryAdd makes the first path to report a UniqueId the only one that
                            // emits it and queries its handler. Passive browsing and unicast
                            // probing share this dictionary, so a device seen both ways is handled
                            // once.
                            if (device != null && emittedDevices.TryAdd(device.UniqueId, device.IpAddress))
                            {
                                logger!.Information("Discovered device on {InterfaceName}: {UniqueId} at {IpAddress} ({DeviceType}) - {Hostname}, TTL={TtlSeconds}s",
                                    instance.InterfaceName, device.UniqueId, device.IpAddress, device.DeviceType, device.Hostname, instance.Ttl);

                                // Query handler(s) for detailed device information
                                var handlerTask = Task.Run(async () =>
                                {
                                    var results = await QueryHandlerForDeviceAsync(device, linkedToken);
                                    foreach (var result in results)
                                    {
                                        observer.OnNext(result);
                                        // Mark any expansions as emitted to prevent duplicates
                                        if (result.Device.UniqueId != device.UniqueId)
                                        {
                                            // Expanded results from one answer (for example,
                                            // several nodes behind one device) are recorded after
                                            // they are emitted. Their ids are then suppressed if
                                            // they later show up directly.
                                            emittedDevices.TryAdd(result.Device.UniqueId, result.Device.IpAddress);
                                        }
                                    }
                                }, linkedToken);
                                // Handler work runs off the event thread. It is collected here so
                                // the stream can wait for it before calling OnCompleted.
                                pendingTasks.Add(handlerTask);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger!.Warning(ex, "Error converting mDNS service to device");
                        }
                    };

                    // Start browsing
                    await mdnsBrowser.StartAsync(linkedToken).ConfigureAwait(false);
                    logger!.Information("Started mDNS browser for passive discovery on {Count} interface(s)", mdnsClient.ActiveInterfaceCount);
                }

                // Start unicast probing for known devices alongside mDNS browsing
                if (canDoProbe)
                {
                    knownDeviceProbeTask = ProbeKnownDevicesAsync(knownDevicesSnapshot, emittedDevices, pendingTasks, observer, linkedToken);
                }

                // Wait for cancellation or window expiration
                await Task.Delay(Timeout.Infinite, linkedToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                logger!.Debug("mDNS-SD discovery stream cancelled");
            }
            catch (Exception ex)
            {
                logger!.Error(ex, "Error in mDNS-SD discovery stream");
            }

            // Wait for known device probe to complete
            if (knownDeviceProbeTask != null)
            {
                try
                {
                    // The probe task is awaited before pendingTasks is snapshotted. Every handler
                    // task it adds is therefore already in the bag when the snapshot is taken.
                    await knownDeviceProbeTask.ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Expected on cancellation
                }
                catch (Exception ex)
                {
                    logger!.Warning(ex, "Error in known-device probe task");
                }
            }

            // Wait for all pending handler tasks before completing
            try
            {
                // ToArray takes a snapshot of the bag. Passive events stop adding tasks once the
                // token is cancelled (see the early return in the event handler).
                await Task.WhenAll(pendingTasks.ToArray()).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Expected on cancellation
            }
            catch (Exception ex)
            {
                logger!.Warning(ex, "Error in pending handler tasks");
            }

            // Cleanup browser
            if (mdnsBrowser != null)
            {
                try
                {
                    await mdnsBrowser.DisposeAsync().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    logger?.Warning(ex, "Error disposing mDNS browser");
                }
            }

            logger!.Information("mDNS-SD discovery window completed, discovered {Count} unique device(s)", emittedDevices.Count);
            // OnCompleted comes only after every handler task has finished. This keeps OnNext from
            // being called after completion.
            observer.OnCompleted();
        });
    }

    /// <inheritdoc />
    public object? CreateDeviceModel(DeviceInformation information)
    {
        foreach (var handler in handlers)
        {
            // The handler is chosen by comparing ProvidedBy with HandlerName, ignoring case. Null
            // is returned when no handler matches.
            if (information.ProvidedBy.Equals(handler.HandlerName, StringComparison.OrdinalIgnoreCase))
            {
                return handler.CreateDeviceModel(information);
            }
        }
        return null;
    }

    /// <summary>
    /// Queries the appropriate handler for detailed device information.
    /// </summary>
    private async Task<List<DiscoveredDeviceResult>> QueryHandlerForDeviceAsync(DiscoveredDevice device, CancellationToken cancellationToken)
    {
        // Find handler that can handle this device
        IMdnsServiceHandler? matchingHandler = null;
        foreach (var handler in handlers)
        {
            // The first handler in list order that accepts the device wins.
            if (handler.CanHandle(device))
            {
                matchingHandler = handler;
                break;
            }
        }

        if (matchingHandler == null)
        {
            // No handler found, emit with NoData status
            logger!.Debug("No handler found for device {UniqueId} at {IpAddress}, emitting with NoData status",
                device.UniqueId, device.IpAddress);
            // A device that no handler recognises is still reported, with NoData.
            return new List<DiscoveredDeviceResult>
            {
                new DiscoveredDeviceResult
                {
                    Device = device,
                    PermanentId = device.UniqueId,
                    Status = DevicePresenceStatus.NoData
                }
            };
        }

        try
        {
            // Create a device-scoped logger for handler REST queries
            var handlerLogger = diagnosticLogManager?.GetSubLogger("handler");
            using var handlerScope = handlerLogger != null
                ? new DeviceLogScope(handlerLogger, $"{device.IpAddress} ({matchingHandler.HandlerName})")
                : null;

            // Get all device information from handler (handles multiple responses, e.g., I/O nodes)
            var handlerResults = await matchingHandler.GetAllInformationAsync(device, cancellationToken, handlerScope?.Logger);
            var deviceResults = new List<DiscoveredDeviceResult>();

            foreach (var handlerResult in handlerResults)
            {
                // Apply any device identity override from the handler (e.g., serial-derived permanent ID)
                var effectiveDevice = handlerResult.OverrideDevice ?? device;

                // Only a Present result that carries info can be Present downstream. Every other
                // status is passed through without information.
                if (handlerResult.Info != null && handlerResult.Status == DevicePresenceStatus.Present)
                {
                    // Determine permanent ID - use serial number if available
                    string permanentId;
                    if (!string.IsNullOrEmpty(handlerResult.Info.SerialNumber))
                    {
                        // The permanent id comes from the serial number, so it stays stable if the
                        // address changes. For example, serial "ABC123" gives "MDNS-SD:ABC123".
                        permanentId = $"MDNS-SD:{handlerResult.Info.SerialNumber}";
                        logger!.Information("Handler {Handler} retrieved info for device at {IpAddress}: PermanentId={PermanentId}",
                            matchingHandler.HandlerName, effectiveDevice.IpAddress, permanentId);
                    }
                    else
                    {
                        // Without a serial there is no stable id. The result keeps the discovery
                        // UniqueId and is reported as BadData.
                        logger!.Warning("Handler {Handler} retrieved info for device at {IpAddress} but no serial number, marking as BadData",
                            matchingHandler.HandlerName, effectiveDevice.IpAddress);
                        deviceResults.Add(new DiscoveredDeviceResult
                        {
                            Device = effectiveDevice,
                            Information = handlerResult.Info,
                            PermanentId = effectiveDevice.UniqueId,
                            Status = DevicePresenceStatus.BadData
                        });
                        continue;
                    }

                    deviceResults.Add(new DiscoveredDeviceResult
                    {
                        Device = effectiveDevice,
                        Information = handlerResult.Info,
                        PermanentId = permanentId,
                        Status = DevicePresenceStatus.Present
                    });
                }
                else
                {
                    // Handler recognized device type but couldn't retrieve info
                    logger!.Warning("Handler {Handler} failed to retrieve info for device at {IpAddress}",
                        matchingHandler.HandlerName, effectiveDevice.IpAddress);
                    deviceResults.Add(new DiscoveredDeviceResult
                    {
                        Device = effectiveDevice,
                        PermanentId = effectiveDevice.UniqueId,
                        Status = handlerResult.Status
                    });
                }
            }

            return deviceResults;
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown so that the handler task ends as cancelled instead of
            // reporting NoData for the device.
            throw;
        }
        catch (Exception ex)
        {
            // Any other handler failure still produces one NoData result, so the device is not
            // silently lost.
            logger!.Warning(ex, "Exception in handler {Handler} for device at {IpAddress}",
                matchingHandler.HandlerName, device.IpAddress);
            return new List<DiscoveredDeviceResult>
            {
                new DiscoveredDeviceResult
                {
                    Device = device,
                    PermanentId = device.UniqueId,
                    Status = DevicePresenceStatus.NoData
                }
            };
        }
    }

    #region Long-Lived Client Lifecycle

    /// <summary>
    /// Ensures the long-lived mDNS client is started with current network interfaces.
    /// Called once on first discovery cycle.
    /// </summary>
    private void EnsureClientStarted()
    {
        // This is a no-op once a client exists. With no interfaces, no client is created, and
        // passive browsing is skipped until a later sync succeeds.
        if (mdnsClient != null)
            return;

        if (networkInterfaces.Count == 0)
            return;

        clientCts = new CancellationTokenSource();
        mdnsClient = new MdnsClient(logger!);

        foreach (var iface in networkInterfaces)
        {
            // Interfaces whose address does not parse are skipped instead of failing the whole
            // start.
            if (!IPAddress.TryParse(iface.IpAddress, out var ipAddress))
            {
                logger!.Warning("Could not parse IP address {IpAddress} for interface {Name}, skipping",
                    iface.IpAddress, iface.Name);
                continue;
            }

            try
            {
                mdnsClient.AddInterface(ipAddress, iface.Id, iface.Name);
            }
            catch (ArgumentException ex)
            {
                logger!.Warning(ex, "Could not add interface {Name} ({IpAddress})", iface.Name, iface.IpAddress);
            }
        }

        try
        {
            mdnsClient.StartAsync(clientCts.Token).GetAwaiter().GetResult();
        }
        catch (InvalidOperationException)
        {
            // No valid interfaces - dispose and try again next cycle
            mdnsClient = null;
            clientCts.Dispose();
            clientCts = null;
            return;
        }

        logger!.Information("Long-lived mDNS client started on {Count} interface(s) -- multicast group membership will persist across cycles",
            mdnsClient.ActiveInterfaceCount);
    }

    /// <summary>
    /// Diffs current network interfaces against client's active interfaces.
    /// Adds new ones, removes absent ones. Does not touch unchanged interfaces.
    /// </summary>
    private void SyncClientInterfaces()
    {
        // While no client exists, a sync tries a full start instead of a diff.
        if (mdnsClient == null)
        {
            EnsureClientStarted();
            return;
        }

        var currentActiveIds = mdnsClient.GetActiveInterfaceIds();
        // Interface ids are compared with Ordinal, so ids that differ only in case count as
        // different interfaces.
        var desiredIds = new HashSet<string>(networkInterfaces.Select(n => n.Id), StringComparer.Ordinal);

        // Remove interfaces that are no longer present
        foreach (var activeId in currentActiveIds)
        {
            // Absent interfaces are removed before new ones are added. Only the difference
            // changes, so memberships on interfaces that stay are kept.
            if (!desiredIds.Contains(activeId))
            {
                mdnsClient.RemoveInterface(activeId);
                logger!.Information("Removed interface {InterfaceId} from mDNS client", activeId);
            }
        }

        // Add new interfaces
        foreach (var iface in networkInterfaces)
        {
            if (!currentActiveIds.Contains(iface.Id))
            {
                // New interfaces whose address does not parse are skipped without a log entry.
                if (IPAddress.TryParse(iface.IpAddress, out var ipAddress))
                {
                    try
                    {
                        // A failure on one interface is logged without stopping the others from
                        // being added.
                        mdnsClient.AddInterfaceAfterStart(ipAddress, iface.Id, iface.Name);
                        logger!.Information("Added interface {Name} ({IpAddress}) to mDNS client", iface.Name, iface.IpAddress);
                    }
                    catch (Exception ex)
                    {
                        logger!.Warning(ex, "Could not add interface {Name} ({IpAddress}) to running mDNS client", iface.Name, iface.IpAddress);
                    }
                }
            }
        }
    }

    #endregion

    #region Known Device Unicast Probing

    private async Task ProbeKnownDevicesAsync(
        List<KnownDeviceEntry> knownDevicesSnapshot,
        ConcurrentDictionary<string, string> emittedDevices,
        ConcurrentBag<Task> pendingTasks,
        IObserver<DiscoveredDeviceResult> observer,
        CancellationToken cancellationToken)
    {
        logger!.Information("Starting unicast mDNS probe for {Count} known device address(es)", knownDevicesSnapshot.Count);

        // Collect unreachable addresses for NotFound emission after all probes complete
        var unreachable = new ConcurrentBag<string>();

        var probeTasks = knownDevicesSnapshot.Select(entry => ProbeOneKnownDeviceAsync(
            entry, emittedDevices, unreachable, pendingTasks, observer, cancellationToken));

        // Probes run concurrently. ProbeOneKnownDeviceAsync catches every exception itself, so
        // this wait does not fault.
        await Task.WhenAll(probeTasks).ConfigureAwait(false);

        // Emit NotFound for unreachable devices that weren't already emitted by other discovery paths (e.g., Telnet)
        foreach (var address in unreachable.Distinct(StringComparer.OrdinalIgnoreCase))
        {
            // An address is skipped when a device at it (case-insensitive) was already emitted.
            // This avoids a NotFound for something that was reported present.
            if (emittedDevices.Values.Contains(address, StringComparer.OrdinalIgnoreCase))
                continue;

            logger!.Information("Known device at {Address} is unreachable, emitting as NotFound", address);

            // The address itself is used as the id, so repeated NotFound reports for one address
            // line up.
            var notFoundDevice = BuildNotFoundDevice(address, "device-list", "Device List");
            observer.OnNext(new DiscoveredDeviceResult
            {
                Device = notFoundDevice,
                PermanentId = address,
                Status = DevicePresenceStatus.NotFound
            });
        }
    }

    private async Task ProbeOneKnownDeviceAsync(
        KnownDeviceEntry entry,
        ConcurrentDictionary<string, string> emittedDevices,
        ConcurrentBag<string> unreachable,
        ConcurrentBag<Task> pendingTasks,
        IObserver<DiscoveredDeviceResult> observer,
        CancellationToken cancellationToken)
    {
        var address = entry.Address;

        try
        {
            // Resolve hostname to IP if needed
            if (!IPAddress.TryParse(address, out var ipAddress))
            {
                try
                {
                    var hostEntry = await Dns.GetHostEntryAsync(address, cancellationToken).ConfigureAwait(false);
                    // Only IPv4 addresses are used. A hostname that resolves only to IPv6 counts
                    // as unreachable.
                    ipAddress = hostEntry.AddressList.FirstOrDefault(a => a.AddressFamily is AddressFamily.InterNetwork);
                    if (ipAddress == null)
                    {
                        logger!.Warning("Could not resolve IPv4 address for known device {Hostname}", address);
                        unreachable.Add(address);
                        return;
                    }
                }
                catch (Exception ex) when (ex is not OperationCanceledException)
                {
                    logger!.Warning(ex, "Failed to resolve hostname for known device {Hostname}", address);
                    unreachable.Add(address);
                    return;
                }
            }

            // Get probe sub-logger
            var probeLogger = diagnosticLogManager?.GetSubLogger("probe");
            probeLogger?.Debug("Probing known device at {Address} via unicast mDNS", address);

            var instance = await ProbeSingleDeviceAsync(ipAddress, cancellationToken).ConfigureAwait(false);

            if (instance == null)
            {
                logger!.Information("No mDNS response from known device at {Address}", address);
                unreachable.Add(address);
                return;
            }

            var device = ConvertToDiscoveredDevice(instance);
            if (device == null)
            {
                unreachable.Add(address);
                return;
            }

            // Add discovery metadata
            device = device with
            {
                BasicAttributes = new Dictionary<string, string>(device.BasicAttributes)
                {
                    ["discovery.method"] = "probe",
                    ["discovery.interface.id"] = "device-list",
                    ["discovery.interface.name"] = "Device List"
                },
                // Flag as user-configured for downstream deduplication (unicast probes)
                ProvidedBy = "User Provided"
            };

            // Dedup against passive discovery results
            if (!emittedDevices.TryAdd(device.UniqueId, device.IpAddress))
            {
                return;
            }

            logger!.Information("Discovered known device at {Address}: {UniqueId} ({DeviceType}) via unicast mDNS probe, TTL={TtlSeconds}s",
                address, device.UniqueId, device.DeviceType, instance.Ttl);

            // Emit handler results directly to observer (not through passive discovery)
            var handlerTask = Task.Run(async () =>
            {
                var results = await QueryHandlerForDeviceAsync(device, cancellationToken);
                foreach (var result in results)
                {
                    observer.OnNext(result);
                    if (result.Device.UniqueId != device.UniqueId)
                    {
                        emittedDevices.TryAdd(result.Device.UniqueId, result.Device.IpAddress);
                    }
                }
            }, cancellationToken);
            pendingTasks.Add(handlerTask);
        }
        catch (OperationCanceledException)
        {
            // Expected during shutdown
        }
        catch (Exception ex)
        {
            logger!.Warning(ex, "Error probing known device at {Address}", address);
            unreachable.Add(address);
        }
    }

    /// <summary>
    /// Sends unicast mDNS PTR queries for each configured service type to a specific device.
    /// Returns the first response found across all service types, or null if none answered.
    /// </summary>
    private async Task<ServiceInstance?> ProbeSingleDeviceAsync(IPAddress target, CancellationToken cancellationToken)
    {
        // Service types may be separated by ';' or line breaks. A trailing dot is dropped, so
        // "_a._tcp.local." becomes "_a._tcp.local". Blank entries are ignored, and an empty list
        // means no probe is sent.
        var serviceTypeList = serviceTypes
            .Split(['\n', '\r', ';'], StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim().TrimEnd('.'))
            .Where(s => !string.IsNullOrEmpty(s))
            .ToList();

        if (serviceTypeList.Count == 0)
            return null;

        // 5353 is the standard mDNS port. The query goes straight to the device by unicast instead
        // of to the multicast group.
        var endpoint = new IPEndPoint(target, MdnsClient.MdnsPort);
        var timeout = TimeSpan.FromSeconds(ProbeTimeoutSeconds);

        // Service types are tried one after another, each waiting up to ProbeTimeoutSeconds. With
        // 2 types, a silent device takes about 6 s before it counts as unreachable.
        foreach (var serviceType in serviceTypeList)
        {
            var probeLogger = diagnosticLogManager?.GetSubLogger("probe");
            probeLogger?.Debug("Sending unicast mDNS PTR query to {Target}:5353 for {ServiceType}", target, serviceType);

            var results = await ServiceBrowser.ProbeAsync(endpoint, serviceType, timeout, cancellationToken).ConfigureAwait(false);
            if (results.Count > 0)
            {
                var result = results[0];
                // Some responses carry no IPv4 record. The probed address is used in that case so
                // the device still gets an address.
                if (result.IPv4Address == null)
                {
                    result.IPv4Address = target;
                }
                return result;
            }
        }

        return null;
    }

    private DiscoveredDevice BuildNotFoundDevice(string address, string interfaceId, string interfaceName)
    {
        var now = DateTime.UtcNow;
        var attrs = new Dictionary<string, string>
        {
            ["discovery.method"] = "probe",
            ["discovery.status"] = "unreachable"
        };

        if (!string.IsNullOrEmpty(interfaceId))
            attrs["discovery.interface.id"] = interfaceId;
        if (!string.IsNullOrEmpty(interfaceName))
            attrs["discovery.interface.name"] = interfaceName;

        return new DiscoveredDevice
        {
            UniqueId = address,
            IpAddress = address,
            Hostname = string.Empty,
            DeviceType = "Unknown",
            DiscoveredBy = Name,
            DiscoveredAt = now,
            LastSeen = now,
            BasicAttributes = attrs,
            ProvidedBy = "User Provided",
            InitialStatus = DevicePresenceStatus.NotFound
        };
    }

    #endregion

    /// <summary>
    /// Converts MdnsServiceInstance to DiscoveredDevice with metadata.
    /// </summary>
    private DiscoveredDevice? ConvertToDiscoveredDevice(ServiceInstance instance)
    {
        // A service instance without an address cannot be queried, so it yields no device.
        if (instance.PreferredAddress == null)
        {
            logger!.Debug("Service {InstanceName} has no IP address, skipping", instance.InstanceName);
            return null;
        }

        var now = DateTime.UtcNow;
        var deviceType = ExtractDeviceType(instance);

        // Strip .local/_tcp.local suffixes from mDNS hostnames for display
        var hostname = StripLocalSuffix(instance.HostName);

        // Fallback: extract device name from instance name if hostname is null
        if (string.IsNullOrEmpty(hostname))
        {
            // The instance name is used only when the hostname is missing or is nothing but
            // ".local".
            hostname = ExtractHostnameFromInstance(instance.InstanceName);
        }

        var attributes = new Dictionary<string, string>();

        // Add TXT records as attributes
        foreach (var (key, value) in instance.TxtRecords)
        {
            // TXT keys are prefixed with "txt." so they cannot collide with the mdns.* and
            // discovery.* attributes.
            attributes[$"txt.{key}"] = value;
        }

        // Add common mDNS attributes
        if (!string.IsNullOrEmpty(instance.HostName))
            attributes["mdns.hostname"] = instance.HostName;
        // A port of zero or less is left out.
        if (instance.Port > 0)
            attributes["mdns.port"] = instance.Port.ToString();
        attributes["mdns.instance"] = instance.InstanceName;
        attributes["mdns.serviceType"] = instance.ServiceType;

        // Add discovery interface info
        if (!string.IsNullOrEmpty(instance.InterfaceName))
        {
            attributes["discovery.interface.name"] = instance.InterfaceName;
        }
        if (!string.IsNullOrEmpty(instance.InterfaceId))
        {
            attributes["discovery.interface.id"] = instance.InterfaceId;
        }

        return new DiscoveredDevice
        {
            UniqueId = ExtractUniqueId(instance),
            IpAddress = instance.PreferredAddress.ToString(),
            Hostname = hostname ?? string.Empty,
            DeviceType = deviceType ?? "Unknown",
            DiscoveredBy = Name,
            DiscoveredAt = now,
            LastSeen = now,
            BasicAttributes = attributes,
            ProvidedBy = "MDNS-SD"
        };
    }

    /// <summary>
    /// Extracts device unique ID from mDNS service.
    /// Tries multiple approaches to get a stable identifier.
    /// </summary>
    private string ExtractUniqueId(ServiceInstance instance)
    {
        // Try MAC address from TXT record
        if (instance.TxtRecords.TryGetValue("mac", out var mac) && !string.IsNullOrEmpty(mac))
        {
            // MAC keys are tried before serial keys, and the first non-empty value decides the
            // UniqueId.
            return NormalizeMacAddress(mac);
        }

        // Try MAC address variants
        if (instance.TxtRecords.TryGetValue("macaddress", out mac) && !string.IsNullOrEmpty(mac))
        {
            return NormalizeMacAddress(mac);
        }

        if (instance.TxtRecords.TryGetValue("hwaddr", out mac) && !string.IsNullOrEmpty(mac))
        {
            return NormalizeMacAddress(mac);
        }

        // Try serial number from TXT record
        if (instance.TxtRecords.TryGetValue("serial", out var serial) && !string.IsNullOrEmpty(serial))
        {
            // Serial-based ids carry a "serial:" prefix so they cannot equal a MAC-based id.
            return $"serial:{serial}";
        }

        if (instance.TxtRecords.TryGetValue("serialnumber", out serial) && !string.IsNullOrEmpty(serial))
        {
            return $"serial:{serial}";
        }

        // Fallback: Use instance name + IP as pseudo-ID (e.g., WelvitecRenvidexSERVER-9F296F AT 73E18526EDDD@10.5.3.86)
        // Remove service type suffix from instance name
        var deviceName = instance.InstanceName;
        if (!string.IsNullOrEmpty(instance.ServiceType))
        {
            deviceName = deviceName.Replace("." + instance.ServiceType, "", StringComparison.OrdinalIgnoreCase);
        }
        // Also handle the common Welvitec format
        deviceName = deviceName
            .Replace("._welvitec._tcp.local", "", StringComparison.OrdinalIgnoreCase)
            .Replace("._tcp.local", "", StringComparison.OrdinalIgnoreCase)
            .Trim('.');

        return $"mdns:{deviceName}@{instance.PreferredAddress}";
    }

    /// <summary>
    /// Normalizes MAC address to standard format (XX:XX:XX:XX:XX:XX or XXXXXXXXXXXX).
    /// Handles various input formats: XX-XX-XX-XX-XX-XX, xx:xx:xx:xx:xx:xx, xxxxxxxxxxxx, xxxx.xxxx.xxxx
    /// </summary>
    private static string NormalizeMacAddress(string mac)
    {
        // Remove common separators
        var cleaned = mac
            .Replace("-", "")
            .Replace(":", "")
            .Replace(".", "")
            .ToUpperInvariant();

        // If it's 12 hex characters, format with colons
        if (cleaned.Length == 12)
        {
            // 12 characters after separator removal are regrouped in pairs. For example,
            // "aabb.ccdd.eeff" becomes "AA:BB:CC:DD:EE:FF".
            return string.Join(":", Enumerable.Range(0, 6).Select(i => cleaned.Substring(i * 2, 2)));
        }

        // Return as-is if not standard MAC format
        return mac.ToUpperInvariant();
    }

    /// <summary>
    /// Extracts device friendly name from mDNS service instance.
    /// This is typically from the "model" or "product" TXT record field, not the network hostname.
    /// For example: "SERVER" from TXT record "model=SERVER"
    /// </summary>
    private static string? ExtractDeviceType(ServiceInstance instance)
    {
        // Try common TXT record fields for device name/model
        // These typically contain the friendly device name without manufacturer prefixes

        if (instance.TxtRecords.TryGetValue("model", out var model) && !string.IsNullOrEmpty(model))
        {
            // The TXT keys are checked in this order, and the first non-empty one wins.
            return model;
        }

        if (instance.TxtRecords.TryGetValue("product", out var product) && !string.IsNullOrEmpty(product))
        {
            return product;
        }

        if (instance.TxtRecords.TryGetValue("devicetype", out var deviceType) && !string.IsNullOrEmpty(deviceType))
        {
            return deviceType;
        }

        if (instance.TxtRecords.TryGetValue("type", out var type) && !string.IsNullOrEmpty(type))
        {
            return type;
        }

        // For Renvidex devices, try to extract device type from service name pattern
        // e.g., "BSP Studio.Renvidex-SERVER-1._welvitec-wpdiscovery._tcp.local" → "RenvidexSERVER"
        var instanceName = instance.InstanceName;
        if (instanceName.Contains("renvidex", StringComparison.OrdinalIgnoreCase))
        {
            // The first matching token in name order decides the result; the bare brand word is
            // not a model token. A dash after a standalone "EX" does not split, so "EX-MOD" stays
            // one token. When no token matches, the plain "Renvidex" below is returned.
            var parts = Regex.Split(instanceName, @"[._ ]|(?<!\bEX)-", RegexOptions.IgnoreCase);
            foreach (var part in parts)
            {
                if ((part.StartsWith("Renvidex", StringComparison.OrdinalIgnoreCase) && part.Length > "Renvidex".Length) ||
                    part.Equals("SERVER", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("FORTE", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("FORTÉ", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-MOD", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-OUT", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-IN", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-IO", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-AEC", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-USB", StringComparison.OrdinalIgnoreCase) ||
                    part.Equals("EX-UBT", StringComparison.OrdinalIgnoreCase))
                {
                    return part.StartsWith("Renvidex", StringComparison.OrdinalIgnoreCase) ? part : "Renvidex" + part;
                }
            }
            return "Renvidex"; // Generic Renvidex
        }

        // Don't return instance name as device type - that's the network/host name, not the device type
        return null;
    }

    /// <summary>
    /// Extracts a human-readable hostname from an mDNS service instance name.
    /// For example: "Room-TEST.Renvidex-SERVER._welvitec-wpdiscovery._tcp.local" → "Room-TEST.Renvidex-SERVER"
    /// Returns null if no meaningful hostname segment is found (e.g., pure numeric names).
    /// </summary>
    private static string? ExtractHostnameFromInstance(string? instanceName)
    {
        if (string.IsNullOrEmpty(instanceName))
            return null;

        // Strip known Welvitec service suffixes first
        var name = instanceName
            .Replace("._welvitec._tcp.local", "", StringComparison.OrdinalIgnoreCase)
            .Replace("._welvitec-wpdiscovery._tcp.local", "", StringComparison.OrdinalIgnoreCase)
            .Replace("._tcp.local", "", StringComparison.OrdinalIgnoreCase)
            .TrimEnd('.');

        // Strip .local directly (for names without _welvitec-wpdiscovery or _tcp.local suffix)
        name = StripLocalSuffix(name) ?? name;

        // If no letters remain, it's a numeric-only identifier with no device name component
        if (!name.Any(char.IsLetter))
            return null;

        return name;
    }

    /// <summary>
    /// Strips a trailing .local suffix from an mDNS hostname.
    /// Returns null if input is null/empty, or if result is empty after stripping.
    /// </summary>
    private static string? StripLocalSuffix(string? hostname)
    {
        if (string.IsNullOrEmpty(hostname))
            return null;

        var stripped = hostname.TrimEnd('.');
        if (stripped.EndsWith(".local", StringComparison.OrdinalIgnoreCase))
        {
            // This removes the 6 characters of ".local". For example, "host.local." becomes
            // "host".
            stripped = stripped[..^6];
        }

        // Input that is only ".local" yields null instead of an empty string.
        return string.IsNullOrEmpty(stripped) ? null : stripped;
    }

    /// <summary>
    /// Creates stub devices for testing.
    /// </summary>
    private IEnumerable<DiscoveredDevice> CreateStubDevices()
    {
        // Stub devices share one timestamp and are emitted with Present status, so they never
        // reach a handler.
        var now = DateTime.UtcNow;

        return new[]
        {
            new DiscoveredDevice
            {
                UniqueId = "00:1A:2B:3C:4D:5E",
                IpAddress = "192.168.1.100",
                Hostname = "renvidex-server-1.local",
                DeviceType = "RenvidexSERVER",
                DiscoveredBy = Name,
                DiscoveredAt = now,
                LastSeen = now,
                BasicAttributes = new Dictionary<string, string>
                {
                    ["txt.model"] = "RenvidexSERVER",
                    ["txt.firmware"] = "4.5.0",
                    ["txt.mac"] = "00:1A:2B:3C:4D:5E"
                },
                ProvidedBy = "MDNS-SD"
            },
            new DiscoveredDevice
            {
                UniqueId = "00:1A:2B:3C:4D:5F",
                IpAddress = "192.168.1.101",
                Hostname = "renvidex-forte-1.local",
                DeviceType = "RenvidexFORTE",
                DiscoveredBy = Name,
                DiscoveredAt = now,
                LastSeen = now,
                BasicAttributes = new Dictionary<string, string>
                {
                    ["txt.model"] = "RenvidexFORTE VT4",
                    ["txt.firmware"] = "4.5.0",
                    ["txt.mac"] = "00:1A:2B:3C:4D:5F"
                },
                ProvidedBy = "MDNS-SD"
            }
        };
    }
}
