namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible representation of a stored telemetry event from the database.
/// </summary>
public sealed class TelemetryEventDto
{
    public long Id { get; init; }
    public string Timestamp { get; init; } = string.Empty;
    public string EventType { get; init; } = string.Empty;
    /// <summary>
    /// Stored event payload passed through as text, without being parsed here.
    /// </summary>
    public string Data { get; init; } = string.Empty;
}
