using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Hubs.Dto;
using TorneTro.Models;
using TorneTro.Modules.Cache;
using Microsoft.AspNetCore.SignalR;
using Serilog;

namespace TorneTro.Hubs;

/// <summary>
/// SignalR hub for discovery window state synchronization.
/// </summary>
public class DiscoveryHub : Hub<IDiscoveryHubClient>
{
    /// <summary>
    /// Static because hub instances are created per invocation; the contextual logger is shared
    /// across all of them.
    /// </summary>
    private static readonly ILogger logger = Log.ForContext<DiscoveryHub>();
    private readonly IDeviceCache _deviceCache;
    private readonly IDiscoveryOrchestrator _orchestrator;
    private readonly ITelemetryRepository _telemetryRepository;
    private readonly IServiceInfoRepository _serviceInfoRepository;

    /// <summary>
    /// Initializes a new instance of <see cref="DiscoveryHub"/>.
    /// </summary>
    /// <param name="deviceCache">Device cache for device data.</param>
    /// <param name="orchestrator">Discovery orchestrator for window state.</param>
    /// <param name="telemetryRepository">Telemetry repository for diagnostics.</param>
    /// <param name="serviceInfoRepository">Service info repository for startup time.</param>
    public DiscoveryHub(
        IDeviceCache deviceCache,
        IDiscoveryOrchestrator orchestrator,
        ITelemetryRepository telemetryRepository,
        IServiceInfoRepository serviceInfoRepository)
    {
        _deviceCache = deviceCache;
        _orchestrator = orchestrator;
        _telemetryRepository = telemetryRepository;
        _serviceInfoRepository = serviceInfoRepository;
    }

    /// <summary>
    /// Returns the current device cache contents and discovery window state.
    /// </summary>
    /// <returns>
    /// A <see cref="DiscoveryStateSnapshot"/> containing the current device roster,
    /// discovery window state, and last cycle statistics.
    /// </returns>
    public async Task<DiscoveryStateSnapshot> GetCurrentStateAsync()
    {
        // A fresh snapshot is built on every call, so clients that connect mid-cycle can
        // resynchronize before applying pushed change notifications.
        logger.Debug("Client {ConnectionId} requested current state", Context.ConnectionId);

        IEnumerable<CachedDevice> devices = await _deviceCache.GetAllDevicesAsync();
        // Materialized into a list so the enumeration runs once and the count logged below matches
        // the devices returned.
        List<DeviceDto> deviceDtos = [.. devices.Select(d => d.ToDto())];

        // Window state and last cycle statistics are read separately from the device list, so the
        // snapshot is not guaranteed atomic with respect to a concurrently running cycle.
        DiscoveryWindowStateDto windowState = _orchestrator.CurrentState.ToDto();
        // Null when no cycle has yet produced statistics; the snapshot then carries no last-cycle
        // entry.
        DiscoveryCycleStatisticsDto? lastCycleStats = _orchestrator.LastCycleStatistics?.ToDto();

        logger.Debug(
            "Returning state snapshot to {ConnectionId}: {DeviceCount} devices, Phase={Phase}",
            Context.ConnectionId,
            deviceDtos.Count,
            windowState.Phase);

        // The timestamp is taken after all reads, so it marks the latest moment the data could
        // reflect.
        return new DiscoveryStateSnapshot
        {
            Devices = deviceDtos,
            WindowState = windowState,
            LastCycleStatistics = lastCycleStats,
            Timestamp = DateTime.UtcNow,
        };
    }

    /// <summary>
    /// Manually triggers a new discovery cycle.
    /// </summary>
    public async Task TriggerDiscoveryAsync()
    {
        logger.Information("Client {ConnectionId} triggered discovery", Context.ConnectionId);
        // Awaits only the orchestrator's trigger call; results reach clients later through change
        // notifications, not through this method's return.
        await _orchestrator.TriggerDiscoveryAsync();
    }

    /// <summary>
    /// Returns a telemetry summary including uptime, heartbeats, and event counters.
    /// </summary>
    public async Task<TelemetrySummaryDto> GetTelemetrySummaryAsync()
    {
        logger.Debug("Client {ConnectionId} requested telemetry summary", Context.ConnectionId);

        // Service info may be absent, in which case the summary is computed with no start time.
        ServiceInfo? serviceInfo = await _serviceInfoRepository.GetAsync();
        Telemetry.Models.TelemetrySummary summary = await _telemetryRepository.GetSummaryAsync(serviceInfo?.UptimeStartedAt);

        // Timestamps are sent as round-trip "O" strings so clients receive an unambiguous ISO 8601
        // value including the kind offset. A missing start time or heartbeat becomes null rather
        // than a default date.
        return new TelemetrySummaryDto
        {
            ServiceStartedAt = summary.ServiceStartedAt?.ToString("O"),
            UptimeSeconds = summary.UptimeSeconds,
            TotalCycles = summary.TotalCycles,
            AverageCycleDurationSeconds = summary.AverageCycleDurationSeconds,
            TotalSpikes = summary.TotalSpikes,
            UngracefulTerminations = summary.UngracefulTerminations,
            LatestHeartbeat = summary.LatestHeartbeat is not null
                ? new TelemetryHeartbeatDto
                {
                    Timestamp = summary.LatestHeartbeat.Timestamp.ToString("O"),
                    CpuPercent = summary.LatestHeartbeat.CpuPercent,
                    MemoryWorkingSetBytes = summary.LatestHeartbeat.MemoryWorkingSetBytes,
                    MemoryGcHeapBytes = summary.LatestHeartbeat.MemoryGcHeapBytes,
                    ThreadPoolQueueDepth = summary.LatestHeartbeat.ThreadPoolQueueDepth,
                    ThreadPoolActiveThreads = summary.LatestHeartbeat.ThreadPoolActiveThreads,
                    ProcessThreadCount = summary.LatestHeartbeat.ProcessThreadCount,
                    GcGen0Collections = summary.LatestHeartbeat.GcGen0Collections,
                    GcGen1Collections = summary.LatestHeartbeat.GcGen1Collections,
                    GcGen2Collections = summary.LatestHeartbeat.GcGen2Collections,
                    DiscoveryPhase = summary.LatestHeartbeat.DiscoveryPhase,
                    InFlightQueries = summary.LatestHeartbeat.InFlightQueries,
                }
                : null,
        };
    }

    /// <summary>
    /// Called when a client connects to the hub.
    /// </summary>
    public override Task OnConnectedAsync()
    {
        logger.Information("Client connected: {ConnectionId}", Context.ConnectionId);
        return base.OnConnectedAsync();
    }

    /// <summary>
    /// Called when a client disconnects from the hub.
    /// </summary>
    public override Task OnDisconnectedAsync(Exception? exception)
    {
        // An exception here means the connection ended abnormally, so it is logged at warning
        // level; a normal close is informational only.
        if (exception is not null)
        {
            logger.Warning(exception, "Client disconnected with error: {ConnectionId}", Context.ConnectionId);
        }
        else
        {
            logger.Information("Client disconnected: {ConnectionId}", Context.ConnectionId);
        }

        return base.OnDisconnectedAsync(exception);
    }
}
