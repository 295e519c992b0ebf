using System.Collections.Concurrent;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reflection;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.SmallDataStore;
using Welvitec.Diagnostics;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;
using Serilog;
using DateTime = System.DateTime;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Discovery module for Renvidex devices.
/// </summary>
public sealed class RenvidexDiscovery : IDiscoveryModule
{
  public string Name => "Renvidex";
  public string Description => "Discovers Renvidex devices via UDP broadcast and retrieves device information using BOA queries.";
  public Semver.SemVersion Version { get; } = new Semver.SemVersion(2, 0, 0);

  public string DeviceModelVersion
  {
    get
    {
      try
      {
        // Reports the file version of the assembly that defines DeviceInfo. Any failure while
        // reading it collapses to "unknown".
        return typeof(DeviceInfo).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version ?? "unknown";
      }
      catch
      {
        return "unknown";
      }
    }
  }

  // BOA time-outs are whole seconds; rounding up keeps a sub-second discovery time-out from becoming 0.
  private int BoaTimeoutSeconds => Math.Max(1, (int)Math.Ceiling(discoveryTimeout.TotalSeconds));

  public IReadOnlyList<string> SupportedProtocols { get; } = ["Renvidex UDP", "BOA"];

  public IReadOnlyList<SubLoggerDescriptor> DiagnosticSubLoggers { get; } =
  [
    new("broadcast", "UDP broadcast discovery packets and responses"),
    new("boa", "BOA TCP protocol queries and responses"),
    new("bfs", "BFS work queue processing and topology traversal"),
  ];

  // Per-device cache of sub-device discovery reports. First-report-wins field
  // selection; collection accumulates every reporter that named the device.
  // Emitted after the BFS completes — see EmitSubDevices.
  private sealed class SubDeviceReport
  {
    public required string SerialNumber      { get; init; }
    public required string Kind              { get; init; } // "expander" | "remote"
    public required string ReporterPermanentId { get; init; }
    public required string ReporterIp        { get; init; }
    public required string ReporterSystemId  { get; init; }
    public required int    ReporterDepth     { get; init; }
    public required string SubDeviceSystemId { get; init; }
    public string          Hostname          { get; init; } = string.Empty;
    public string          IpAddress         { get; init; } = string.Empty;
    public string          DeviceType        { get; init; } = string.Empty;
    public string          MacAddress        { get; init; } = string.Empty;
    public string          FirmwareVersion   { get; init; } = string.Empty;
    public required string InterfaceId       { get; init; }
    public required string InterfaceName     { get; init; }
    public ExpanderInfo?   RawExpanderInfo   { get; init; }
    public RemotesInfo?    RawRemoteInfo     { get; init; }
  }

  // Config keys
  private const string ConfigKeyDiscoveryTimeout = "DiscoveryTimeout";
  private const string ConfigKeyEnableBroadcastDiscovery = "EnableBroadcastDiscovery";
  private const string ConfigKeyEnableKnownDevicesProbing = "EnableKnownDevicesProbing";
  private const string ConfigKeyMaxBfsDepth = "MaxBfsDepth";
  private const string ConfigKeyEnableKnownServersQuery = "EnableKnownServersQuery";
  private const string ConfigKeyEnableProxyDiscovery = "EnableProxyDiscovery";
  private const string ConfigKeyProxyInterQueryDelayMs = "ProxyInterQueryDelayMs";
  private const string ConfigKeyUdpDiscoveryPort = "UdpDiscoveryPort";
  private static readonly TimeSpan DefaultDiscoveryTimeout = TimeSpan.FromSeconds(5);
  private const int DefaultMaxBfsDepth = 50;
  private const int DefaultProxyInterQueryDelayMs = 100;
  private const int MaxCachedDeviceInfoEntries = 200;

  private ILogger logger = null!;
  private IModuleConfiguration configuration = null!;
  private List<NetworkInformation> networkInterfaces = [];
  private List<KnownDeviceEntry> knownDevices = [];
  private TimeSpan discoveryTimeout = DefaultDiscoveryTimeout;
  private bool enableBroadcastDiscovery = true;
  private bool enableKnownDevicesProbing = true;
  private bool enableKnownServersQuery = true;
  private bool enableProxyDiscovery = true;
  private int maxBfsDepth = DefaultMaxBfsDepth;
  private int proxyInterQueryDelayMs = DefaultProxyInterQueryDelayMs;
  private int udpDiscoveryPort = RenvidexBroadcastDiscovery.DefaultDiscoveryPort;
  private DiagnosticLogManager? diagnosticLogManager;
  private readonly ConcurrentDictionary<string, string> discoveredSerialNumbers = new();
  private readonly ConcurrentDictionary<string, DeviceInfo> cachedDeviceInfo = new();
  private readonly ConcurrentDictionary<string, RenvidexSubDeviceInformation> cachedSubDeviceModel = new();
  private bool isInitialized;

  /// <summary>
  /// Internal record representing a discovered device pending BFS processing.
  /// </summary>
  private record PendingDevice(RenvidexDiscoveryResult Result, string DiscoveryMethod, string ProvidedBy);

  /// <summary>
  /// Work item in the BFS queue, representing a device awaiting full discovery query.
  /// </summary>
  private sealed class WorkItem
  {
    public required IPAddress DeviceIp { get; init; }
    public required string DeviceHostname { get; init; }
    public int Port { get; init; }
    public required string DiscoveryMethod { get; init; }
    public required string ProvidedBy { get; init; }
    public string InterfaceId { get; init; } = string.Empty;
    public string InterfaceName { get; init; } = string.Empty;

    // Populated when Proxy != null; null for directly-reachable items
    public ProxyTransport? Proxy { get; init; }

    // BFS metadata
    public int Depth { get; init; }
    public string? ParentPermanentId { get; init; }
    public string? ParentIp { get; init; }
  }

  /// <summary>
  /// Encapsulates the proxy transport details for device instances discovered via proxy.
  /// </summary>
  private sealed class ProxyTransport
  {
    public required IPAddress ProxyServerIp { get; init; }
    public required string ProxyServerPermanentId { get; init; }
  }

  public async Task InitializeAsync(DiscoveryModuleContext context, CancellationToken cancellationToken)
  {
    logger = context.Logger;
    configuration = context.Configuration;
    diagnosticLogManager = context.DiagnosticLogManager;
    networkInterfaces = [.. context.NetworkInterfaces];
    knownDevices = [.. context.KnownDevices];

    // Load configuration values
    discoveryTimeout = await configuration.GetAsync<TimeSpan>(
      ConfigKeyDiscoveryTimeout,
      DefaultDiscoveryTimeout,
      cancellationToken);

    // Load discovery method flags
    enableBroadcastDiscovery = await configuration.GetAsync<bool>(
      ConfigKeyEnableBroadcastDiscovery,
      true,
      cancellationToken);

    enableKnownDevicesProbing = await configuration.GetAsync<bool>(
      ConfigKeyEnableKnownDevicesProbing,
      true,
      cancellationToken);

    // Load BFS follow-up feature flags and parameters
    enableKnownServersQuery = await configuration.GetAsync<bool>(
      ConfigKeyEnableKnownServersQuery,
      true,
      cancellationToken);

    enableProxyDiscovery = await configuration.GetAsync<bool>(
      ConfigKeyEnableProxyDiscovery,
      true,
      cancellationToken);

    maxBfsDepth = await configuration.GetAsync<int>(
      ConfigKeyMaxBfsDepth,
      DefaultMaxBfsDepth,
      cancellationToken);

    proxyInterQueryDelayMs = await configuration.GetAsync<int>(
      ConfigKeyProxyInterQueryDelayMs,
      DefaultProxyInterQueryDelayMs,
      cancellationToken);

    udpDiscoveryPort = await configuration.GetAsync<int>(
      ConfigKeyUdpDiscoveryPort,
      RenvidexBroadcastDiscovery.DefaultDiscoveryPort,
      cancellationToken);

    logger.Information(
      "Renvidex discovery module initialized: broadcast={BroadcastEnabled}, " +
      "known_devices={KnownDevicesEnabled} ({KnownDeviceCount} configured), " +
      "known_servers_query={KnownServersQueryEnabled}, proxy={ProxyEnabled}, " +
      "interfaces={InterfaceCount}, timeout={Timeout}, " +
      "maxBfsDepth={MaxBfsDepth}, proxyInterQueryDelayMs={ProxyInterQueryDelayMs}",
      enableBroadcastDiscovery,
      enableKnownDevicesProbing,
      knownDevices.Count,
      enableKnownServersQuery,
      enableProxyDiscovery,
      networkInterfaces.Count,
      discoveryTimeout,
      maxBfsDepth,
      proxyInterQueryDelayMs);

    if (enableBroadcastDiscovery && networkInterfaces.Count == 0)
    {
      logger.Warning("Broadcast discovery enabled but no network interfaces available");
    }

    if (enableKnownDevicesProbing && knownDevices.Count == 0)
    {
      logger.Debug("Known devices probing enabled but no devices configured");
    }

    isInitialized = true;
  }

  public Task ShutdownAsync(CancellationToken cancellationToken)
  {
    logger.Information("Renvidex discovery module shutting down");
    cachedDeviceInfo.Clear();
    cachedSubDeviceModel.Clear();
    discoveredSerialNumbers.Clear();
    isInitialized = false;
    return Task.CompletedTask;
  }

  public void UpdateNetworkInterfaces(IEnumerable<NetworkInformation> interfaces)
  {
    networkInterfaces = interfaces.ToList();
    logger.Debug("Network interfaces updated: {Count} interfaces available for broadcast discovery",
      networkInterfaces.Count);
  }

  public void UpdateKnownDevices(IEnumerable<KnownDeviceEntry> knownDevices)
  {
    this.knownDevices = knownDevices.ToList();
    logger.Information("Known devices updated: {Count} addresses configured for direct probing",
      this.knownDevices.Count);
  }

  public IObservable<DiscoveredDeviceResult> StartDiscovery(CancellationToken cancellationToken)
  {
    // Before InitializeAsync, or after ShutdownAsync, the observable completes immediately with no
    // items.
    if (!isInitialized)
    {
      return Observable.Empty<DiscoveredDeviceResult>();
    }

    var canDoBroadcast = enableBroadcastDiscovery && networkInterfaces.Count > 0;
    var canDoKnownDevices = enableKnownDevicesProbing && knownDevices.Count > 0;

    if (!canDoBroadcast && !canDoKnownDevices)
    {
      logger.Debug("No discovery methods available, skipping Renvidex discovery");
      return Observable.Empty<DiscoveredDeviceResult>();
    }

    logger.Information(
      "Starting Renvidex discovery: broadcast={Broadcast} ({InterfaceCount} interfaces), " +
      "known_devices={KnownDevices} ({KnownDeviceCount} addresses)",
      canDoBroadcast,
      networkInterfaces.Count,
      canDoKnownDevices,
      knownDevices.Count);

    return Observable.Create<DiscoveredDeviceResult>(async (observer, token) =>
    {
      using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, token);
      var linkedToken = linkedCts.Token;
      // seenSeeds is passed as the emittedDevices argument to both seeding phases, so broadcast
      // and probe dedup against each other without touching the run's emitted set.
      var seenSeeds = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
      var emittedDevices = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
      var processedDevices = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
      var pendingDevices = new ConcurrentBag<PendingDevice>();
      var unreachableKnownDevices = new ConcurrentBag<(string Address, string EntryInterfaceId, string EntryLabel)>();

      var broadcastLog = diagnosticLogManager?.GetSubLogger("broadcast");
      var boaLog = diagnosticLogManager?.GetSubLogger("boa");
      var bfsLog = diagnosticLogManager?.GetSubLogger("bfs");
      using var queryService = new RenvidexDeviceQueryService(BoaTimeoutSeconds, logger, boaLog);

      try
      {
        // Phase 1: Broadcast discovery — populates pendingDevices only.
        // Observable emission is deferred to the BFS phase.
        if (canDoBroadcast)
        {
          await RunBroadcastDiscoveryAsync(seenSeeds, pendingDevices, broadcastLog, linkedToken)
            .ConfigureAwait(false);
        }

        // Phase 2: Known devices probing — also populates pendingDevices only
        if (canDoKnownDevices)
        {
          await RunKnownDevicesDiscoveryAsync(seenSeeds, pendingDevices, unreachableKnownDevices, linkedToken)
            .ConfigureAwait(false);
        }

        // Phase 3: Process the BFS queue.
        // Seed the queue with Phase 1+2 results. Proxy follow-ups and known-server enqueues land here too.
        // The queue may have items appended while BFS is running.
        var queue = new ConcurrentQueue<WorkItem>();
        // Seeds are keyed by IP in processedDevices, so a device later named as a known server by
        // another device is never queued again.
        foreach (var p in pendingDevices)
        {
          var seedIp = p.Result.IpAddress.ToString();
          if (processedDevices.TryAdd(seedIp, DateTime.UtcNow))
          {
            queue.Enqueue(new WorkItem
            {
              DeviceIp = p.Result.IpAddress,
              DeviceHostname = seedIp,
              Port = p.Result.Port,
              DiscoveryMethod = p.DiscoveryMethod,
              ProvidedBy = p.ProvidedBy,
              InterfaceId = p.Result.InterfaceId,
              InterfaceName = p.Result.InterfaceName,
              Proxy = null,
              Depth = 0,
              ParentPermanentId = null,
              ParentIp = null,
            });
          }
        }

        var subDeviceReports = new ConcurrentDictionary<string, List<SubDeviceReport>>();

        await RunBfsAsync(queue, processedDevices, emittedDevices, subDeviceReports, queryService, observer,
          bfsLog, boaLog, linkedToken).ConfigureAwait(false);

        // Phase 4: Emit unique sub-devices discovered via expander/remote reports.
        // Runs once the BFS has finished so we have the complete report set across
        // every reporter and can emit each unique sub-device exactly once.
        EmitSubDevices(subDeviceReports, emittedDevices, observer);
      }
      catch (OperationCanceledException)
      {
        logger.Debug("Renvidex discovery cancelled");
      }
      catch (Exception ex)
      {
        logger.Error(ex, "Error in Renvidex discovery");
      }

      // Emit NotFound status for known devices that weren't discovered
      var seenUnreachable = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      foreach (var (unreachableAddress, unreachableInterfaceId, unreachableInterfaceName) in unreachableKnownDevices)
      {
        if (!emittedDevices.ContainsKey(unreachableAddress) && seenUnreachable.Add(unreachableAddress))
        {
          var now = DateTime.UtcNow;
          var attrs = new Dictionary<string, string>
          {
            ["discovery.method"] = "probe",
            ["discovery.status"] = "unreachable",
          };

          if (!string.IsNullOrEmpty(unreachableInterfaceId))
            attrs["discovery.interface.id"] = unreachableInterfaceId;
          if (!string.IsNullOrEmpty(unreachableInterfaceName))
            attrs["discovery.interface.name"] = unreachableInterfaceName;

          var device = new DiscoveredDevice
          {
            UniqueId = unreachableAddress,
            IpAddress = unreachableAddress,
            Hostname = string.Empty,
            DeviceType = "Renvidex",
            DiscoveredBy = Name,
            DiscoveredAt = now,
            LastSeen = now,
            BasicAttributes = attrs,
            ProvidedBy = "User Provided",
            InitialStatus = DevicePresenceStatus.NotFound,
          };

          logger.Information("Known device at {Address} is unreachable, emitting as NotFound", unreachableAddress);

          observer.OnNext(new DiscoveredDeviceResult
          {
            Device = device,
            Information = null,
            PermanentId = unreachableAddress,
            Status = DevicePresenceStatus.NotFound,
          });
        }
      }

      logger.Information("Renvidex discovery completed, found {Count} unique device(s)", emittedDevices.Count);
      // OnCompleted is reached on every path because both catch blocks swallow the exception, so
      // subscribers never see OnError from here.
      observer.OnCompleted();
    });
  }

  public object? CreateDeviceModel(DeviceInformation information)
  {
    // Use serial number for lookup since the cache is keyed by serial
    var cacheKey = !string.IsNullOrEmpty(information.SerialNumber)
      ? information.SerialNumber
      : information.UniqueId;

    // Primary devices are looked up before sub-devices; both caches are keyed by serial, so a
    // serial present in both resolves to the primary.
    if (cachedDeviceInfo.TryGetValue(cacheKey, out var renvidexInfo))
    {
      return RenvidexDeviceInformation.FromDeviceInfo(renvidexInfo);
    }

    if (cachedSubDeviceModel.TryGetValue(cacheKey, out var subDeviceInfo))
    {
      return subDeviceInfo;
    }

    logger?.Warning("No cached device info found for {UniqueId}, cannot create DeviceModel",
      information.UniqueId);
    return null;
  }

  /// <summary>
  /// Discovers devices using UDP broadcast via RenvidexBroadcastDiscovery.
  /// </summary>
  private async Task RunBroadcastDiscoveryAsync(
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentBag<PendingDevice> pendingDevices,
    ILogger? broadcastLog,
    CancellationToken cancellationToken)
  {
    logger.Debug("Starting broadcast discovery on {Count} interfaces", networkInterfaces.Count);

    var discoveryInstances = new List<RenvidexBroadcastDiscovery>();

    try
    {
      // Create a RenvidexBroadcastDiscovery for each network interface
      foreach (var networkInfo in networkInterfaces)
      {
        try
        {
          // Convert string IP addresses to IPAddress objects
          var (localAddress, subnetMask) = GetInterfaceAddresses(networkInfo);
          if (localAddress == null || subnetMask == null)
          {
            logger.Warning("Could not get address info for interface {InterfaceName}, skipping",
              networkInfo.Name);
            continue;
          }

          var discovery = new RenvidexBroadcastDiscovery(
            localAddress,
            subnetMask,
            networkInfo.Id,
            networkInfo.Name,
            logger,
            broadcastLog,
            udpDiscoveryPort);

          discoveryInstances.Add(discovery);
        }
        catch (Exception ex)
        {
          logger.Warning(ex, "Failed to create broadcast discovery for interface {InterfaceName}",
            networkInfo.Name);
        }
      }

      if (discoveryInstances.Count == 0)
      {
        logger.Warning("No valid network interfaces for broadcast discovery");
        return;
      }

      // Run all broadcast discoveries in parallel
      var tasks = discoveryInstances.Select(discovery =>
        discovery.DiscoverStreamAsync(
          discoveryTimeout,
          result => OnDeviceDiscovered(result, emittedDevices, pendingDevices),
          cancellationToken));

      await Task.WhenAll(tasks).ConfigureAwait(false);
    }
    finally
    {
      foreach (var discovery in discoveryInstances)
      {
        discovery.Dispose();
      }
    }
  }

  /// <summary>
  /// Gets IP address information for a network interface by finding the matching .NET NetworkInterface.
  /// </summary>
  private (IPAddress? localAddress, IPAddress? subnetMask) GetInterfaceAddresses(NetworkInformation networkInfo)
  {
    // Parse the IP address from networkInfo
    if (!IPAddress.TryParse(networkInfo.IpAddress, out var localAddress))
    {
      return (null, null);
    }

    try
    {
      // Find the matching NetworkInterface by ID or by matching IP address
      var allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
      var netInterface = allInterfaces.FirstOrDefault(ni =>
        ni.Id.Equals(networkInfo.Id, StringComparison.OrdinalIgnoreCase));

      if (netInterface == null)
      {
        // Try to find by matching IP address (any matching interface)
        netInterface = allInterfaces.FirstOrDefault(ni =>
          ni.GetIPProperties().UnicastAddresses.Any(addr =>
            addr.Address.Equals(localAddress)));
      }

      if (netInterface == null)
      {
        logger.Debug("Could not find system interface for {InterfaceId}", networkInfo.Id);
        return (localAddress, null);
      }

      // Get the IPv4 mask for this interface
      var ipProperties = netInterface.GetIPProperties();
      var unicastAddress = ipProperties.UnicastAddresses.FirstOrDefault(addr =>
        addr.Address.AddressFamily == AddressFamily.InterNetwork &&
        addr.Address.Equals(localAddress));

      if (unicastAddress == null)
      {
        logger.Debug("Could not find unicast address for {IpAddress}", networkInfo.IpAddress);
        return (localAddress, null);
      }

      // Get the subnet mask for broadcast address calculation
      var subnetMask = unicastAddress.IPv4Mask;

      return (localAddress, subnetMask);
    }
    catch (Exception ex)
    {
      logger.Debug(ex, "Error getting subnet mask for interface {InterfaceId}", networkInfo.Id);
      return (localAddress, null);
    }
  }

  /// <summary>
  /// Handles a device discovered via UDP broadcast.
  /// Queues the device for BFS processing to retrieve full DeviceInfo.
  /// Thread-safe via atomic TryAdd on emittedDevices.
  /// </summary>
  private void OnDeviceDiscovered(
    RenvidexDiscoveryResult result,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentBag<PendingDevice> pendingDevices)
  {
    var deviceIp = result.IpAddress.ToString();

    // Dedup: atomically claim this IP — first sender wins
    var now = DateTime.UtcNow;
    var claimKey = deviceIp;
    // A second response for the same IP, for example from another interface, only refreshes the
    // timestamp and is not queued twice.
    if (!emittedDevices.TryAdd(claimKey, now))
    {
      // Already claimed — refresh LastSeen timestamp
      emittedDevices[claimKey] = now;
      return;
    }

    logger.Information("Discovered Renvidex device at {IpAddress}:{Port} via broadcast on {InterfaceName}",
      deviceIp, result.Port, result.InterfaceName);

    // Deferred to Phase 3 (BFS): queue for full DeviceInfo query
    pendingDevices.Add(new PendingDevice(result, "broadcast", "UDP"));
  }

  /// <summary>
  /// Probes known device addresses for Renvidex devices.
  /// </summary>
  private async Task RunKnownDevicesDiscoveryAsync(
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentBag<PendingDevice> pendingDevices,
    ConcurrentBag<(string Address, string EntryInterfaceId, string EntryLabel)> unreachableKnownDevices,
    CancellationToken cancellationToken)
  {
    logger.Information("Starting known devices probing for {Count} addresses", knownDevices.Count);
    var countBefore = pendingDevices.Count;
    var unreachableBefore = unreachableKnownDevices.Count;

    // Probe all known device addresses in parallel.
    await Task.WhenAll(knownDevices.Select(entry =>
      ProbeKnownDeviceAsync(entry, emittedDevices, pendingDevices, unreachableKnownDevices, cancellationToken)
    )).ConfigureAwait(false);

    var probed = pendingDevices.Count - countBefore;
    var newUnreachable = unreachableKnownDevices.Count - unreachableBefore;
    // Counts are deltas on shared bags, so probes running concurrently on other paths can skew the
    // skipped figure.
    var skipped = knownDevices.Count - probed - newUnreachable;
    diagnosticLogManager?.GetSubLogger("broadcast")?.Debug(
      "Device list probing completed: {Probed} discovered, {Skipped} already found by broadcast, {Unreachable} unreachable ({Total} total entries)",
      probed, skipped, newUnreachable, knownDevices.Count);
  }

  /// <summary>
  /// Probes a single known device address using per-interface parallel routing.
  /// Creates a probe on each network interface so the OS routes to the
  /// correct segment. Only the successful response (if any) is queued
  /// for BFS processing — the rest silently time out.
  /// </summary>
  private async Task ProbeKnownDeviceAsync(
    KnownDeviceEntry entry,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentBag<PendingDevice> pendingDevices,
    ConcurrentBag<(string Address, string EntryInterfaceId, string EntryLabel)> unreachableKnownDevices,
    CancellationToken cancellationToken)
  {
    var address = entry.Address;
    var entryInterfaceId = $"device-list:{address}";
    // Probe results are stamped with this synthetic interface ID instead of a NIC, so consumers
    // can trace each result back to its device-list entry.
    var entryInterfaceName = entry.Description ?? address;

    try
    {
      // Resolve address - could be IP or hostname
      if (!IPAddress.TryParse(address, out var deviceAddress))
      {
        // Need to resolve hostname
        try
        {
          var addresses = await System.Net.Dns.GetHostEntryAsync(address, cancellationToken).ConfigureAwait(false);
          deviceAddress = addresses.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
          if (deviceAddress == null)
          {
            logger.Warning("Could not resolve IPv4 address for {Hostname}", address);
            unreachableKnownDevices.Add((address, entryInterfaceId, entryInterfaceName));
            return;
          }
        }
        catch (Exception dnsEx)
        {
          logger.Warning(dnsEx, "Failed to resolve hostname {Hostname}", address);
          unreachableKnownDevices.Add((address, entryInterfaceId, entryInterfaceName));
          return;
        }
      }

      var ipAddressStr = deviceAddress.ToString();

      // Check if already discovered via broadcast or earlier probe
      if (emittedDevices.ContainsKey(ipAddressStr))
      {
        var label = string.IsNullOrEmpty(entry.Description) ? address : $"{address} - {entry.Description}";
        diagnosticLogManager?.GetSubLogger("broadcast")?.Debug(
          "Skipped {Address} via device list entry \"{EntryLabel}\" — already discovered by broadcast",
          address, label);
        logger.Debug("Known device at {Address} already discovered by broadcast, skipping", address);
        return;
      }

      var discovered = await ProbeDeviceAcrossInterfacesAsync(deviceAddress, cancellationToken).ConfigureAwait(false);

      var followupLabel = string.IsNullOrEmpty(entry.Description) ? address : $"{address} - {entry.Description}";
      var probeLog = diagnosticLogManager?.GetSubLogger("broadcast");
      if (discovered == null)
      {
        logger.Information("No response from known device at {Address}", address);
        if (probeLog != null)
        {
          probeLog.Debug("No response from {Address} via device list entry \"{EntryLabel}\"",
            address, followupLabel);
        }
        unreachableKnownDevices.Add((address, entryInterfaceId, entryInterfaceName));
      }
      else
      {
        // Atomic dedup — only queue if no concurrent path already claimed this IP.
        // Use discovered.IpAddress (not deviceAddress) so the dedup key matches
        // the device IP used as the key in emittedDevices.
        var discoveredIpStr = discovered.IpAddress.ToString();
        var now = DateTime.UtcNow;
        if (!emittedDevices.TryAdd(discoveredIpStr, now))
        {
          emittedDevices[discoveredIpStr] = now;
          return;
        }

        // Stamp interface identity from the known-device entry (not the raw NIC).
        // The broadcast path gets this from the socket; the probe path uses the configured device-list entry.
        var taggedResult = new RenvidexDiscoveryResult
        {
          IpAddress = discovered.IpAddress,
          Port = discovered.Port,
          InterfaceId = entryInterfaceId,
          InterfaceName = entryInterfaceName,
        };

        if (probeLog != null)
        {
          probeLog.Debug("Discovered {IpAddress}:{Port} via device list entry \"{EntryLabel}\"",
            ipAddressStr, discovered.Port, followupLabel);
        }

        logger.Information("Discovered Renvidex device at {IpAddress}:{Port} via device list entry \"{EntryName}\"",
          ipAddressStr, discovered.Port, entryInterfaceName);

        // Add to pending for BFS processing to get full DeviceInfo
        pendingDevices.Add(new PendingDevice(taggedResult, "probe", "User Provided"));
      }
    }
    catch (OperationCanceledException)
    {
      // Discovery cancelled
    }
    catch (Exception ex)
    {
      logger.Warning(ex, "Error probing known device at {Address}", address);
    }
  }

  /// <summary>
  /// Probes a single device address from every configured network interface plus an OS-routed socket.
  /// Each task gets its own <see cref="RenvidexBroadcastDiscovery"/> instance bound to a specific
  /// interface IP, so the OS routes the outgoing datagram through the correct NIC.
  /// Once all probes complete, the first non-null response is returned.
  /// </summary>
  private async Task<RenvidexDiscoveryResult?> ProbeDeviceAcrossInterfacesAsync(
    IPAddress deviceAddress,
    CancellationToken cancellationToken)
  {
    var discoveryInstances = new List<RenvidexBroadcastDiscovery>();
    try
    {
      // One discovery session per operational network interface
      foreach (var networkInfo in networkInterfaces)
      {
        try
        {
          var (localAddress, subnetMask) = GetInterfaceAddresses(networkInfo);
          if (localAddress == null || subnetMask == null) continue;

          var broadcastLog = diagnosticLogManager?.GetSubLogger("broadcast");

          discoveryInstances.Add(new RenvidexBroadcastDiscovery(
            localAddress, subnetMask,
            networkInfo.Id, networkInfo.Name,
            logger, broadcastLog, udpDiscoveryPort));
        }
        catch (Exception ex)
        {
          logger.Debug(ex, "Failed to create probe instance for interface {InterfaceName}", networkInfo.Name);
        }
      }

      // Bind to INADDR_ANY for OS-routed discovery
      // unicast datagrams are kernel-routed so OS-routing catches cross-subnet devices.
      var osRoutedLog = diagnosticLogManager?.GetSubLogger("broadcast");
      // The catch-all socket is always added, so the empty check below can never fire. Its mask
      // value is unrelated to the per-interface masks.
      var osRoutedInstance = new RenvidexBroadcastDiscovery(
        IPAddress.Any, IPAddress.Parse("255.255.255.0"), "os-routed", "OS Routed", logger, osRoutedLog, udpDiscoveryPort);
      discoveryInstances.Add(osRoutedInstance);

      // Run all the probes concurrently.
      if (discoveryInstances.Count == 0)
      {
        logger.Debug("No valid network interfaces for probing {DeviceAddress}", deviceAddress);
        return null;
      }

      var probeTasks = discoveryInstances.Select(discovery =>
        discovery.ProbeAsync(deviceAddress, discoveryTimeout, cancellationToken));

      // Return the first successful probe, or null if every interface timed out
      var responses = await Task.WhenAll(probeTasks).ConfigureAwait(false);

      // All probes are awaited even if one answers early, so this call always takes the full
      // timeout when any interface is silent. The first non-null result in interface order wins,
      // with os-routed last.
      return responses.FirstOrDefault(r => r != null);
    }
    finally
    {
      foreach (var discovery in discoveryInstances)
      {
        discovery.Dispose();
      }
    }
  }

  /// <summary>
  /// BFS loop that drains the work queue in concurrent batches.
  /// Direct items are issued concurrently.
  /// Proxy items are grouped by proxy server IP and processed sequentially within each group with a configurable inter-query delay.
  /// New follow-up items enqueued during processing are picked up by the next drain iteration.
  /// </summary>
  private async Task RunBfsAsync(
    ConcurrentQueue<WorkItem> queue,
    ConcurrentDictionary<string, DateTime> processedDevices,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentDictionary<string, List<SubDeviceReport>> subDeviceReports,
    RenvidexDeviceQueryService queryService,
    IObserver<DiscoveredDeviceResult> observer,
    ILogger? bfsLog,
    ILogger? boaLog,
    CancellationToken cancellationToken)
  {
    logger.Information("Starting BFS processing with {Count} seed item(s)", queue.Count);

    var batchNumber = 0;
    // Items enqueued by the current batch are drained in the next iteration, so each batch holds
    // roughly one BFS level. The loop ends when a batch adds nothing new or cancellation is
    // requested.
    while (!queue.IsEmpty && !cancellationToken.IsCancellationRequested)
    {
      batchNumber++;

      // Drain the current queue contents into a local batch
      var batch = new List<WorkItem>();
      while (queue.TryDequeue(out var item))
      {
        batch.Add(item);
      }

      if (batch.Count == 0)
      {
        break;
      }

      bfsLog?.Information("BFS batch {BatchNumber}: processing {Count} item(s)", batchNumber, batch.Count);

      var directItems = batch.Where(item => item.Proxy == null).ToList();
      var proxyItems = batch.Where(item => item.Proxy != null).ToList();

      // Process direct items concurrently
      if (directItems.Count > 0 && !cancellationToken.IsCancellationRequested)
      {
        bfsLog?.Debug("BFS batch {BatchNumber}: {Count} direct item(s)", batchNumber, directItems.Count);
        await Task.WhenAll(directItems.Select(item =>
          ProcessDirectWorkItemAsync(
            item, processedDevices, emittedDevices, subDeviceReports, queue, queryService, observer, cancellationToken)
        )).ConfigureAwait(false);
      }

      // Process proxy items grouped by proxy server, sequential within each group with delay between queries
      if (proxyItems.Count > 0 && !cancellationToken.IsCancellationRequested)
      {
        bfsLog?.Debug("BFS batch {BatchNumber}: {Count} proxy item(s)", batchNumber, proxyItems.Count);

        // Items behind the same proxy IP run one at a time, with a delay between them; different
        // proxies run in parallel.
        var proxyGroupTasks = proxyItems
          .GroupBy(p => p.Proxy!.ProxyServerIp.ToString())
          .Select(group => Task.Run(async () =>
          {
            foreach (var item in group)
            {
              if (cancellationToken.IsCancellationRequested)
              {
                break;
              }

              await ProcessProxyWorkItemAsync(
                item, processedDevices, emittedDevices, subDeviceReports, queue, observer, cancellationToken).ConfigureAwait(false);

              if (proxyInterQueryDelayMs > 0)
              {
                // The delay also follows the last item in each group. A value of 0 or less
                // disables it.
                await Task.Delay(proxyInterQueryDelayMs, cancellationToken).ConfigureAwait(false);
              }
            }
          }, cancellationToken));

        try
        {
          await Task.WhenAll(proxyGroupTasks).ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
          // Cancellation is expected during shutdown
        }
      }
    }

    logger.Information("BFS processing completed after {BatchCount} batch(es)", batchNumber);
  }

  /// <summary>
  /// Emits a discovered device, captures its sub-device reports, and returns the PermanentId.
  /// proxy is null for direct-reachable devices; proxyPort is only meaningful when proxy != null.
  /// </summary>
  private string EmitDeviceResult(
    WorkItem item,
    DeviceInfo? deviceInfo,
    ProxyTransport? proxy,
    ushort proxyPort,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentDictionary<string, List<SubDeviceReport>> subDeviceReports,
    IObserver<DiscoveredDeviceResult> observer)
  {
    var deviceAddress = item.DeviceIp.ToString();

    // BadData when no serial number but we got DeviceInfo; NoData when query failed entirely
    string permanentId;
    DevicePresenceStatus presenceStatus;
    DeviceInformation? information = null;

    if (deviceInfo != null)
    {
      information = MapToDeviceInformation(deviceAddress, deviceInfo);
      var serialNumber = deviceInfo.MyDeviceInfo?.SerialNumber;

      if (!string.IsNullOrEmpty(serialNumber))
      {
        // Use serial number as permanent ID to ensure persistence across IP changes
        permanentId = $"Renvidex:{serialNumber}";
        presenceStatus = DevicePresenceStatus.Present;
        
        // This maps IP to serial so later proxy items through this device can use the
        // Renvidex:serial identity.
        discoveredSerialNumbers[deviceAddress] = serialNumber;
      }
      else
      {
        // Without a serial number the IP becomes the permanent ID, so this identity changes
        // whenever the device is readdressed.
        permanentId = deviceAddress;
        presenceStatus = DevicePresenceStatus.BadData;
        logger.Warning("Device at {Address} has no serial number, marking as BadData", deviceAddress);
      }
    }
    else
    {
      permanentId = deviceAddress;
      presenceStatus = DevicePresenceStatus.NoData;
    }

    var attributes = new Dictionary<string, string>
    {
      ["discovery.method"] = item.DiscoveryMethod,
      ["discovery.depth"] = item.Depth.ToString(),
    };

    if (proxy != null)
    {
      attributes["renvidex.port"] = proxyPort.ToString();
      attributes["renvidex.protocol"] = "UDP";
      attributes["proxy.server.permanentId"] = proxy.ProxyServerPermanentId;
      attributes["proxy.server.ip"] = proxy.ProxyServerIp.ToString();
    }
    else
    {
      attributes["renvidex.port"] = item.Port.ToString();
      attributes["renvidex.protocol"] = "UDP";
    }

    if (!string.IsNullOrEmpty(item.ParentPermanentId))
      attributes["discovery.parent.permanentId"] = item.ParentPermanentId;
    if (!string.IsNullOrEmpty(item.ParentIp))
      attributes["discovery.parent.ip"] = item.ParentIp;
    if (!string.IsNullOrEmpty(item.InterfaceId))
      attributes["discovery.interface.id"] = item.InterfaceId;
    if (!string.IsNullOrEmpty(item.InterfaceName))
      attributes["discovery.interface.name"] = item.InterfaceName;

    if (deviceInfo?.MySystemInfo?.SetSystemInfo is { } sys)
    {
      if (!string.IsNullOrEmpty(sys.PrimarySystemID))
        attributes["renvidex.system.id"] = sys.PrimarySystemID;
      if (!string.IsNullOrEmpty(sys.SystemDescription))
        attributes["renvidex.system.description"] = sys.SystemDescription;
    }

    // Returns early without emitting or collecting sub-device reports when the IP was already
    // emitted, so a device reached by two paths contributes its expanders and remotes only once.
    if (!emittedDevices.TryAdd(deviceAddress, DateTime.UtcNow))
    {
      emittedDevices[deviceAddress] = DateTime.UtcNow;
      return permanentId;
    }

    var now = DateTime.UtcNow;
    var device = new DiscoveredDevice
    {
      UniqueId = deviceAddress,
      IpAddress = deviceAddress,
      Hostname = proxy != null ? item.DeviceHostname : string.Empty,
      DeviceType = "Renvidex",
      DiscoveredBy = Name,
      DiscoveredAt = now,
      LastSeen = now,
      BasicAttributes = attributes,
      ProvidedBy = item.ProvidedBy,
    };

    if (proxy != null)
    {
      logger.Information(
        "Discovered proxied Renvidex device {Hostname} at {DeviceIp} via proxy server {ServerIp}:{Port} (depth={Depth})",
        item.DeviceHostname, deviceAddress, proxy.ProxyServerIp, proxyPort, item.Depth);
    }
    else
    {
      logger.Information("Discovered Renvidex device at {IpAddress}:{Port} via {Method} (depth={Depth})",
        deviceAddress, item.Port, item.DiscoveryMethod, item.Depth);
    }

    observer.OnNext(new DiscoveredDeviceResult
    {
      Device = device,
      Information = information,
      PermanentId = permanentId,
      Status = presenceStatus,
    });

    if (deviceInfo != null)
    {
      var reporterSystemId = deviceInfo.MySystemInfo?.SetSystemInfo?.PrimarySystemID ?? string.Empty;

      if (deviceInfo.MyDiscoveredExpanders?.DiscoveredExpanders != null)
      {
        foreach (var expander in deviceInfo.MyDiscoveredExpanders.DiscoveredExpanders)
        {
          if (expander.ERDInfo != null)
          {
            CollectSubDeviceReport(expander.ERDInfo, "expander", permanentId, deviceAddress,
              reporterSystemId, item.Depth, item.InterfaceId, item.InterfaceName, subDeviceReports,
              rawExpanderInfo: expander);
          }
        }
      }

      if (deviceInfo.MyDiscoveredRemotes?.DiscoveredRemotes != null)
      {
        foreach (var remote in deviceInfo.MyDiscoveredRemotes.DiscoveredRemotes)
        {
          if (remote.ERDInfo != null)
          {
            CollectSubDeviceReport(remote.ERDInfo, "remote", permanentId, deviceAddress,
              reporterSystemId, item.Depth, item.InterfaceId, item.InterfaceName, subDeviceReports,
              rawRemoteInfo: remote);
          }
        }
      }
    }

    return permanentId;
  }

  /// <summary>
  /// Processes a directly-reachable BFS work item: queries the device and emits it.
  /// On failure emits the device as NoData so callers get a terminal observation.
  /// </summary>
  private async Task ProcessDirectWorkItemAsync(
    WorkItem item,
    ConcurrentDictionary<string, DateTime> processedDevices,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentDictionary<string, List<SubDeviceReport>> subDeviceReports,
    ConcurrentQueue<WorkItem> queue,
    RenvidexDeviceQueryService queryService,
    IObserver<DiscoveredDeviceResult> observer,
    CancellationToken cancellationToken)
  {
    try
    {
      // Re-probe known servers before querying — UDP is fire-and-forget, so a port advertised
      // in a parent's known server entry may no longer be open on the target.
      // Re-probing each device here via per-interface discovery gets a fresh port number before the BOA TCP session is opened.
      if (item.Depth > 0)
      {
        // Known-server entries come with no port (Port = 0), so every depth > 0 direct item must
        // be re-probed to learn a port. Items that don't respond are dropped without emitting
        // NoData.
        var refreshedDiscovery = await ProbeDeviceAcrossInterfacesAsync(item.DeviceIp, cancellationToken).ConfigureAwait(false);
        if (refreshedDiscovery == null)
        {
          logger.Information(
            "No response from known server at {Address} (depth={Depth}), skipping",
            item.DeviceIp, item.Depth);
          return;
        }

        // WorkItem is init-only, so the refreshed port requires a new instance; every other field
        // is copied unchanged.
        item = new WorkItem
        {
          DeviceIp = item.DeviceIp,
          DeviceHostname = item.DeviceHostname,
          Port = refreshedDiscovery.Port,
          DiscoveryMethod = item.DiscoveryMethod,
          ProvidedBy = item.ProvidedBy,
          InterfaceId = item.InterfaceId,
          InterfaceName = item.InterfaceName,
          Proxy = null,
          Depth = item.Depth,
          ParentPermanentId = item.ParentPermanentId,
          ParentIp = item.ParentIp,
        };
      }

      var boaLog = diagnosticLogManager?.GetSubLogger("boa");
      using var boaScope = boaLog != null
        ? new DeviceLogScope(boaLog, item.DeviceIp.ToString())
        : null;

      var result = await queryService.QueryAsync(item.DeviceIp, enableKnownServersQuery, cancellationToken, boaScope?.Logger, item.Port).ConfigureAwait(false);

      var permanentId = EmitDeviceResult(item, result.DeviceInfo, null, 0, emittedDevices, subDeviceReports, observer);

      if (enableKnownServersQuery)
      {
        ClassifyAndEnqueueKnownServers(
          result.KnownServers, item.DeviceIp.ToString(), permanentId,
          item.InterfaceId, item.InterfaceName, item.Depth,
          processedDevices, queue);
      }
    }
    catch (OperationCanceledException)
    {
      // Even on cancellation the device is emitted as NoData, so each dequeued direct item ends
      // with an observation unless it was already emitted.
      EmitDeviceResult(item, null, null, 0, emittedDevices, subDeviceReports, observer);
    }
    catch (Exception ex)
    {
      logger.Warning(ex, "BFS direct processing failed for {DeviceIp}, emitting as NoData", item.DeviceIp);
      EmitDeviceResult(item, null, null, 0, emittedDevices, subDeviceReports, observer);
    }
  }

  /// <summary>
  /// Processes a proxy-reachable BFS work item: issues a single proxied TCP query through the proxy server device.
  /// Known server follow-ups are enqueued only on success; failure silently skips (device unreachable via proxy).
  /// </summary>
  private async Task ProcessProxyWorkItemAsync(
    WorkItem item,
    ConcurrentDictionary<string, DateTime> processedDevices,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    ConcurrentDictionary<string, List<SubDeviceReport>> subDeviceReports,
    ConcurrentQueue<WorkItem> queue,
    IObserver<DiscoveredDeviceResult> observer,
    CancellationToken cancellationToken)
  {
    var deviceIpStr = item.DeviceIp.ToString();
    // Proxy items skip devices already emitted by IP; direct items have no such check and instead
    // depend on processedDevices claimed at enqueue time.
    if (emittedDevices.ContainsKey(deviceIpStr))
    {
      logger.Debug("Proxied device {DeviceIp} was already discovered, skipping proxy query", item.DeviceIp);
      return;
    }

    try
    {
      // Create a scoped logger for proxied BOA queries
      var boaLog = diagnosticLogManager?.GetSubLogger("boa");
      using var boaScope = boaLog != null
        ? new DeviceLogScope(boaLog, $"{item.DeviceHostname} via {item.Proxy!.ProxyServerIp}")
        : null;

      var session = new RenvidexProxySession(
        item.Proxy!.ProxyServerIp,
        item.DeviceHostname,
        enableKnownServersQuery,
        BoaTimeoutSeconds,
        logger,
        boaScope?.Logger);

      var result = await session.ExecuteAsync(cancellationToken).ConfigureAwait(false);

      // Use the proxy server's identity as the parent for discovery attribution on proxied devices
      var parentPermanentId = item.Proxy.ProxyServerPermanentId;
      item = new WorkItem
      {
        DeviceIp = item.DeviceIp,
        DeviceHostname = item.DeviceHostname,
        Port = item.Port,
        DiscoveryMethod = item.DiscoveryMethod,
        ProvidedBy = item.ProvidedBy,
        InterfaceId = item.InterfaceId,
        InterfaceName = item.InterfaceName,
        Proxy = item.Proxy,
        Depth = item.Depth,
        ParentPermanentId = parentPermanentId,
        ParentIp = item.Proxy!.ProxyServerIp.ToString(),
      };

      var permanentId = EmitDeviceResult(item, result.DeviceInfo, item.Proxy, result.ProxyPort, emittedDevices, subDeviceReports, observer);

      if (enableKnownServersQuery)
      {
        ClassifyAndEnqueueKnownServers(
          result.KnownServers, deviceIpStr, permanentId,
          item.InterfaceId, item.InterfaceName, item.Depth,
          processedDevices, queue);
      }
    }
    catch (OperationCanceledException)
    {
      // Cancellation — silently skip
    }
    catch (Exception ex)
    {
      // Do NOT emit NoData for proxy-only devices — they may be reachable from other seeds
      logger.Warning(ex,
        "Proxy query failed for {DeviceIp} via {ServerIp}, skipping (unreachable)",
        item.DeviceIp, item.Proxy!.ProxyServerIp);
    }
  }

  /// <summary>
  /// Processes the collected KnownServers list from a DeviceInfo response,
  /// classifying each entry as direct-connect or proxy-required and enqueuing follow-up query items if they have not been processed before and depth limit is not exceeded.
  /// </summary>
  private void ClassifyAndEnqueueKnownServers(
    List<Welvitec.CmdPipe.BOA2.DeviceDiscovery.DiscoveredDevice>? knownServers,
    string parentIp,
    string parentPermanentId,
    string interfaceId,
    string interfaceName,
    int parentDepth,
    ConcurrentDictionary<string, DateTime> processedDevices,
    ConcurrentQueue<WorkItem> queue)
  {
    if (knownServers == null || knownServers.Count == 0)
    {
      return;
    }

    var childDepth = parentDepth + 1;
    // Seeds are depth 0, so with the default limit of 50 children are enqueued up to depth 50 and
    // then stop.
    if (childDepth > maxBfsDepth)
    {
      logger.Warning(
        "BFS depth limit ({MaxDepth}) reached at device {ParentIp}, not enqueuing {Count} known server(s)",
        maxBfsDepth, parentIp, knownServers.Count);
      return;
    }

    // Enqueued items carry no parent attribution; proxy items carry the proxying device as their proxy server
    foreach (var server in knownServers)
    {
      if (!IPAddress.TryParse(server.Ip, out var serverIp))
      {
        logger.Warning("Could not parse IP '{RawIp}' from known server entry reported by {DeviceIp}",
          server.Ip, parentIp);
        continue;
      }

      var serverIpStr = serverIp.ToString();
      // processedDevices is claimed before the proxy/direct decision, so an entry that needs a
      // proxy while proxy discovery is disabled is marked as processed yet never enqueued.
      if (!processedDevices.TryAdd(serverIpStr, DateTime.UtcNow))
      {
        continue;
      }

      // With proxy discovery disabled, proxy-required servers fall through both branches and are
      // skipped.
      if (RequiresProxy(server) && enableProxyDiscovery)
      {
        // Route through the proxying device using the Renvidex serial number format when available
        string proxyPermanentId;
        // Prefer the serial-based ID recorded for the parent IP; without a serial the parent's
        // permanentId is its bare IP.
        if (discoveredSerialNumbers.TryGetValue(parentIp, out var serialNumber))
        {
          proxyPermanentId = $"Renvidex:{serialNumber}";
        }
        else
        {
          proxyPermanentId = parentPermanentId;
        }

        var resolvedHostname = server.Hostname ?? serverIpStr;
        logger.Information(
          "Media-network device {ServerIp} (category={Category}, type={Type}) reported by {DeviceIp} at depth {Depth} — enqueuing as proxy item",
          serverIp, server.DeviceCategory, server.DeviceType, parentIp, childDepth);

        queue.Enqueue(new WorkItem
        {
          DeviceIp = serverIp,
          DeviceHostname = resolvedHostname,
          Port = 0,
          DiscoveryMethod = "proxy",
          ProvidedBy = "Device Provided",
          InterfaceId = interfaceId,
          InterfaceName = interfaceName,
          Proxy = new ProxyTransport { ProxyServerIp = IPAddress.Parse(parentIp), ProxyServerPermanentId = proxyPermanentId },
          Depth = childDepth,
          ParentPermanentId = null,   // Set from ProxyServerPermanentId when the proxy item is processed
          ParentIp = null,
        });
      }
      else if (!RequiresProxy(server))
      {
        // Device is directly reachable — enqueue as a normal direct item (peer).
        logger.Information(
          "Known server {ServerIp} reported by {DeviceIp} at depth {Depth} — enqueuing as direct item (peer)",
          serverIp, parentIp, childDepth);

        queue.Enqueue(new WorkItem
        {
          DeviceIp = serverIp,
          DeviceHostname = serverIpStr,
          Port = 0,
          DiscoveryMethod = "known-server",
          ProvidedBy = "Device Provided",
          InterfaceId = interfaceId,
          InterfaceName = interfaceName,
          Proxy = null,
          Depth = childDepth,
          ParentPermanentId = null,
          ParentIp = null,
        });
      }
    }
  }

  /// <summary>
  /// Collects a sub-device discovery report (expander or remote) for later emission.
  /// The same physical sub-device can be reported by multiple Renvidex parents along different paths;
  /// reports accumulate per serial number under a lock, and EmitSubDevices later emits each unique sub-device exactly once,
  /// using the first-added report's fields as the canonical attribution.
  /// </summary>
  private void CollectSubDeviceReport(
    ERDCommonInfo sub,
    string kind,
    string reporterPermanentId,
    string reporterIp,
    string reporterSystemId,
    int reporterDepth,
    string interfaceId,
    string interfaceName,
    ConcurrentDictionary<string, List<SubDeviceReport>> subDeviceReports,
    ExpanderInfo? rawExpanderInfo = null,
    RemotesInfo? rawRemoteInfo = null)
  {
    var serialNumber = sub.SerialNumber;
    if (string.IsNullOrEmpty(serialNumber))
      return;

    // Firmware is formatted as major.minor.dot.build, for example 4.2.0.17.
    var firmwareVersion = $"{sub.FWMajorRev}.{sub.FWMinorRev}.{sub.FWDotRev}.{sub.FWBuildRev}";

    var ipAddress = string.Empty;
    if (sub.IPAddress != 0)
    {
      // The IP arrives as a uint in network order; on little-endian hosts the bytes are reversed
      // so the first octet comes first. An address of 0 is treated as absent and leaves IpAddress
      // empty.
      var bytes = BitConverter.GetBytes(sub.IPAddress);
      if (BitConverter.IsLittleEndian)
        Array.Reverse(bytes);
      ipAddress = new IPAddress(bytes).ToString();
    }

    var macAddress = string.Empty;
    if (sub.MacAddress != null && sub.MacAddress.Count > 0)
      macAddress = string.Join(":", sub.MacAddress.Select(b => b.ToString("X2")));

    var report = new SubDeviceReport
    {
      SerialNumber = serialNumber,
      Kind = kind,
      ReporterPermanentId = reporterPermanentId,
      ReporterIp = reporterIp,
      ReporterSystemId = reporterSystemId,
      ReporterDepth = reporterDepth,
      SubDeviceSystemId = sub.PrimarySystemID ?? string.Empty,
      InterfaceId = interfaceId,
      InterfaceName = interfaceName,
      Hostname = sub.Hostname ?? string.Empty,
      IpAddress = ipAddress,
      DeviceType = sub.Type.ToString(),
      MacAddress = macAddress,
      FirmwareVersion = firmwareVersion,
      RawExpanderInfo = rawExpanderInfo,
      RawRemoteInfo = rawRemoteInfo,
    };

    subDeviceReports.AddOrUpdate(
      serialNumber,
      _ => [report],
      (_, existing) =>
      {
        // AddOrUpdate can run this delegate concurrently for the same key, and List is not
        // thread-safe, so the add is serialized on the list itself. The delegate returns the same
        // instance so no report is lost if it runs more than once.
        lock (existing) { existing.Add(report); }
        return existing;
      });
  }

  /// <summary>
  /// Emits one DiscoveredDeviceResult per unique sub-device serial number
  /// collected during the BFS. Attribution fields come from the first report
  /// (first-report-wins); parent attribution is only included when a single
  /// reporter named the sub-device.
  ///
  /// Called once at the end of StartDiscovery, after RunBfsAsync returns.
  /// </summary>
  private void EmitSubDevices(
    ConcurrentDictionary<string, List<SubDeviceReport>> subDeviceReports,
    ConcurrentDictionary<string, DateTime> emittedDevices,
    IObserver<DiscoveredDeviceResult> observer)
  {
    if (subDeviceReports.IsEmpty)
    {
      return;
    }

    logger.Information("Emitting {Count} unique sub-device(s)", subDeviceReports.Count);

    foreach (var (serialNumber, reports) in subDeviceReports)
    {
      // Every list in the dictionary is created with one report, so index 0 always exists and is
      // the first report added.
      var first = reports[0];
      var permanentId = $"Renvidex:{serialNumber}";
      // Sub-devices with no reported IP fall back to the serial-based permanent ID, so they still
      // get a unique dedup key in emittedDevices. For example, serial "ABC" with IP 0 is keyed
      // "Renvidex:ABC".
      var primaryKey = !string.IsNullOrEmpty(first.IpAddress) ? first.IpAddress : permanentId;

      // Claim the slot atomically. If another path already emitted this serial number
      // as a primary device (some Tesiras can respond UDP discovery for sub-devices
      // they report), the earlier-arriving primary result wins; this sub-device entry is dropped.
      if (!emittedDevices.TryAdd(primaryKey, DateTime.UtcNow))
      {
        continue;
      }

      // Single reporter → include parent attribution. Shared across reporters → omit
      // so downstream graph treats this as a standalone device rather than a child of an arbitrary
      // one of the reporters.
      string? parentPermanentIdOrNull = null;
      string? parentIpOrNull = null;
      var parentDepth = 0;
      var uniqueReporters = reports.Select(r => r.ReporterPermanentId).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
      // Parent fields are set only when exactly one distinct reporter named the sub-device;
      // otherwise depth falls back to 0, making discovery.depth report 1.
      if (uniqueReporters.Count == 1)
      {
        parentPermanentIdOrNull = first.ReporterPermanentId;
        parentIpOrNull = first.ReporterIp;
        parentDepth = first.ReporterDepth;
      }

      var attributes = new Dictionary<string, string>
      {
        ["discovery.method"] = first.Kind,                          // "expander" | "remote"
        ["discovery.depth"] = (parentDepth + 1).ToString(),
      };

      if (!string.IsNullOrEmpty(parentPermanentIdOrNull))
        attributes["discovery.parent.permanentId"] = parentPermanentIdOrNull;
      if (!string.IsNullOrEmpty(parentIpOrNull))
        attributes["discovery.parent.ip"] = parentIpOrNull;
      if (!string.IsNullOrEmpty(first.InterfaceId))
        attributes["discovery.interface.id"] = first.InterfaceId;
      if (!string.IsNullOrEmpty(first.InterfaceName))
        attributes["discovery.interface.name"] = first.InterfaceName;
      if (!string.IsNullOrEmpty(first.SubDeviceSystemId))
        attributes["renvidex.system.id"] = first.SubDeviceSystemId;

      var now = DateTime.UtcNow;
      var device = new DiscoveredDevice
      {
        UniqueId = primaryKey,
        IpAddress = first.IpAddress,
        Hostname = first.Hostname,
        DeviceType = first.DeviceType, 
        DiscoveredBy = Name,
        DiscoveredAt = now,
        LastSeen = now,
        BasicAttributes = attributes,
        ProvidedBy = "Device Provided",
      };

      logger.Debug("Emitting {Kind} {SerialNumber} ({Hostname})",
        first.Kind, serialNumber, first.Hostname);

      var information = new DeviceInformation
      {
        UniqueId = serialNumber,
        Hostname = first.Hostname,
        DeviceType = first.DeviceType,
        Manufacturer = "Northwind Audio",
        ModelNumber = first.DeviceType,
        SerialNumber = serialNumber,
        FirmwareVersion = first.FirmwareVersion,
        ProvidedBy = "Renvidex",
        ProductFamily = "Renvidex",
        RetrievedAt = now
      };

      if (first.RawExpanderInfo != null)
      {
        cachedSubDeviceModel[serialNumber] = RenvidexSubDeviceInformation.FromExpander(first.RawExpanderInfo);
      }
      else if (first.RawRemoteInfo != null)
      {
        cachedSubDeviceModel[serialNumber] = RenvidexSubDeviceInformation.FromRemote(first.RawRemoteInfo);
      }

      observer.OnNext(new DiscoveredDeviceResult
      {
        Device = device,
        Information = information,
        PermanentId = permanentId,
        Status = DevicePresenceStatus.Present,
      });
    }

    logger.Information("Emitted {Count} sub-device(s)", subDeviceReports.Count);
  }

  /// <summary>
  /// Determines if a known server must be reached via a proxy device.
  /// Media-network category with type 1, and server category with type 16, require a proxy;
  /// all other known servers are directly reachable.
  /// </summary>
  private static bool RequiresProxy(Welvitec.CmdPipe.BOA2.DeviceDiscovery.DiscoveredDevice device) =>
    (device.DeviceCategory == DeviceCategory.INFRASTRUCTURE && device.DeviceType == 1u) || (
      device.DeviceCategory == DeviceCategory.AUDIO_SERVER && device.DeviceType == 16u
    );

  /// <summary>
  /// Maps Renvidex DeviceInfo to DeviceInformation.
  /// Caches the DeviceInfo for later CreateDeviceModel calls.
  /// </summary>
  private DeviceInformation MapToDeviceInformation(string deviceAddress, DeviceInfo deviceInfo)
  {
    var myDeviceInfo = deviceInfo.MyDeviceInfo;
    var timestamp = DateTime.UtcNow;

    var firmwareVersion = $"{myDeviceInfo.FWMajorRev}.{myDeviceInfo.FWMinorRev}.{myDeviceInfo.FWDotRev}.{myDeviceInfo.FWBuildRev}";

    // Generate unique ID from device address or serial number
    var uniqueId = !string.IsNullOrEmpty(myDeviceInfo.SerialNumber)
      ? myDeviceInfo.SerialNumber
      : $"RENVIDEX-{deviceAddress.Replace(".", "").GetHashCode():X8}";

    // Build capabilities dictionary
    var capabilities = new Dictionary<string, string>();
    if (deviceInfo.MyCapabilities != null)
    {
      foreach (var cap in deviceInfo.MyCapabilities)
      {
        capabilities[$"capability.{cap.Cap}"] = "true";
      }
    }

    // Build status dictionary from system info flags
    var status = new Dictionary<string, string>();
    if (deviceInfo.MySystemInfo != null)
    {
      status["system.passingAudio"] = deviceInfo.MySystemInfo.IsPassingAudio.ToString().ToLowerInvariant();
      status["system.hasSurface"] = deviceInfo.MySystemInfo.HasSurface.ToString().ToLowerInvariant();
      status["system.hasMosaicFile"] = deviceInfo.MySystemInfo.HasMosaicFile.ToString().ToLowerInvariant();
    }
    status["device.state"] = myDeviceInfo.DeviceState.ToString();
    status["device.isProtected"] = myDeviceInfo.IsProtected.ToString().ToLowerInvariant();
    status["device.isSleeping"] = myDeviceInfo.IsSleeping.ToString().ToLowerInvariant();
    status["device.locateMode"] = myDeviceInfo.LocateMode.ToString().ToLowerInvariant();

    var configuration = new Dictionary<string, string>
    {
      ["network.ip"] = deviceAddress,
    };

    logger.Debug("Retrieved information from Renvidex device {Model} ({SerialNumber}) at {Address}",
      myDeviceInfo.DeviceModelName, myDeviceInfo.SerialNumber, deviceAddress);

    // The whole cache is cleared once it reaches 200 entries, so CreateDeviceModel can return null
    // for devices cached earlier in a large run.
    if (cachedDeviceInfo.Count >= MaxCachedDeviceInfoEntries)
      cachedDeviceInfo.Clear();

    var cacheKey = !string.IsNullOrEmpty(myDeviceInfo.SerialNumber) ? myDeviceInfo.SerialNumber : uniqueId;
    cachedDeviceInfo[cacheKey] = deviceInfo;

    return new DeviceInformation
    {
      UniqueId = uniqueId,
      Hostname = deviceInfo.MyNetworkInfo?.ControlNetworkStatus?.Hostname ?? deviceInfo.MyNetworkInfo?.ControlNetworkConfig?.Hostname ?? string.Empty,
      DeviceType = myDeviceInfo.DeviceModelName,
      Manufacturer = "Northwind Audio",
      ModelNumber = myDeviceInfo.DeviceModelName,
      SerialNumber = myDeviceInfo.SerialNumber,
      FirmwareVersion = firmwareVersion,
      ProvidedBy = "Renvidex",
      ProductFamily = "Renvidex",
      RetrievedAt = timestamp,
      Capabilities = capabilities,
      Configuration = configuration,
      Status = status,
    };
  }
}
