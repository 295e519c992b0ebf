/*
 * Holds the fixed telemetry event type names as string constants and declares the asynchronous
 * interface for recording events, heartbeats and discovery cycle statistics. The event type
 * parameter is a plain string, so the signature does not limit callers to these constants.
 */
using TorneTro.Telemetry.Models;

namespace TorneTro.Telemetry;

/// <summary>
/// Fixed telemetry event types.
/// </summary>
public static class TelemetryEventType
{
    /// <summary>
    /// Values are lowercase dot-separated segments, with underscores joining words inside one
    /// segment, as in the ungraceful termination value.
    /// </summary>
    public const string ServiceStarted = "service.started";
    public const string ServiceStopped = "service.stopped";
    public const string ServiceUngracefulTermination = "service.ungraceful_termination";
    public const string CpuSpikeDetected = "cpu.spike.detected";
    public const string CpuSpikeEnded = "cpu.spike.ended";
    public const string ModuleWindowFailed = "module.window.failed";
    public const string SettingsChanged = "settings.changed";
    public const string NetworkInterfaceToggled = "network.interface.toggled";
    public const string ModuleInterfacesChanged = "module.interfaces.changed";
    public const string ModuleConfigChanged = "module.config.changed";
    public const string ModuleConfigDeleted = "module.config.deleted";
    public const string KnownDeviceAdded = "known.device.added";
    public const string KnownDeviceRemoved = "known.device.removed";
    public const string KnownDeviceToggled = "known.device.toggled";
    public const string SettingsImported = "settings.imported";
    public const string IdleRampdownStarted = "idle.rampdown.started";
    public const string IdleEntered = "idle.entered";
    public const string IdleResumed = "idle.resumed";
}

/// <summary>
/// Public surface for recording telemetry.
/// </summary>
public interface ITelemetryService
{
    /// <summary>
    /// The payload is typed as object, so its shape is not fixed here. The token defaults to
    /// CancellationToken.None when omitted.
    /// </summary>
    Task RecordEventAsync(string eventType, object data, CancellationToken ct = default);
    Task RecordHeartbeatAsync(TelemetryHeartbeat heartbeat, CancellationToken ct = default);
    Task RecordCycleAsync(Discovery.DiscoveryCycleStatistics stats, CancellationToken ct = default);
}
