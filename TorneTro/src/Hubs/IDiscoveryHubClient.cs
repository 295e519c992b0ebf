using TorneTro.Hubs.Dto;

namespace TorneTro.Hubs;

/// <summary>
/// Defines client-callable methods for SignalR hub
/// </summary>
public interface IDiscoveryHubClient
{
    /// <summary>
    /// SignalR calls client handlers by method name, so renaming any member of this interface
    /// renames the message that clients must subscribe to. Unlike the members below, these three
    /// take no CancellationToken and have no Async suffix.
    /// </summary>
    Task DevicesBatchUpdate(DeviceBatchUpdateDto batch);
    Task DiscoveryStateChanged(DiscoveryWindowStateDto state);
    Task DiscoveryCycleCompleted(DiscoveryCycleStatisticsDto statistics);

    /// <summary>
    /// Pushes a telemetry heartbeat to all connected clients
    /// </summary>
    Task TelemetryHeartbeatReceivedAsync(TelemetryHeartbeatDto heartbeat, CancellationToken cancellationToken = default);
    /// <summary>
    /// Pushes a telemetry event to all connected clients
    /// </summary>
    Task TelemetryEventOccurredAsync(TelemetryEventDto telemetryEvent, CancellationToken cancellationToken = default);
    /// <summary>
    /// Pushes network interface changes to all connected clients
    /// </summary>
    Task NetworkInterfacesChangedAsync(IReadOnlyList<NetworkInterfaceDto> interfaces);
    /// <summary>
    /// Pushes idle state changes to all connected clients
    /// </summary>
    Task IdleStateChangedAsync(IdleStateChangedDto state);
}
