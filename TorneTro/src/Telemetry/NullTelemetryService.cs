using TorneTro.Discovery;

namespace TorneTro.Telemetry;

/// <summary>
/// No-op telemetry service — every call completes immediately without recording
/// anything, so call sites stay unconditional.
/// </summary>
public sealed class NullTelemetryService : ITelemetryService
{
    /// <summary>
    /// These members ignore every argument, including a null data or a cancelled token, and never
    /// throw.
    /// </summary>
    public Task RecordEventAsync(string eventType, object? data, CancellationToken ct = default)
        => Task.CompletedTask;

    public Task RecordHeartbeatAsync(Models.TelemetryHeartbeat heartbeat, CancellationToken ct = default)
        => Task.CompletedTask;

    public Task RecordCycleAsync(DiscoveryCycleStatistics stats, CancellationToken ct = default)
        => Task.CompletedTask;
}
