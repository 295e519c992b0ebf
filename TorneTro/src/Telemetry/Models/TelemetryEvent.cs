/*
 * Stored telemetry event whose Data holds the JSON text that RecordEventAsync serialized from its
 * payload.
 */
namespace TorneTro.Telemetry.Models;

public sealed class TelemetryEvent
{
    public long Id { get; init; }
    public DateTime Timestamp { get; init; }
    public string EventType { get; init; } = string.Empty;
    public string Data { get; init; } = string.Empty;
}
