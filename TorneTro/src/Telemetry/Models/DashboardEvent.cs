/*
 * Mutable record of one dashboard event: a type label, a timestamp and optional detail text.
 */
namespace TorneTro.Telemetry.Models;

public sealed class DashboardEvent
{
    public long Id { get; set; }
    public DateTime Timestamp { get; set; }
    public string EventType { get; set; } = string.Empty;
    public string? Detail { get; set; } = string.Empty;
}
