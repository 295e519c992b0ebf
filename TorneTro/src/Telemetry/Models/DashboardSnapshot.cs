/*
 * Mutable point-in-time snapshot of dashboard state: heap sizes in megabytes, counts of DOM nodes,
 * devices, heartbeats, events and cycles, and the connection status and current path.
 */
namespace TorneTro.Telemetry.Models;

public sealed class DashboardSnapshot
{
    public long Id { get; set; }
    public DateTime Timestamp { get; set; }
    /// <summary>
    /// The heap figures are nullable, so a snapshot can be kept without them.
    /// </summary>
    public double? HeapUsedMB { get; set; }
    public double? HeapTotalMB { get; set; }
    public double? HeapLimitMB { get; set; }
    public int DomNodeCount { get; set; }
    public int DeviceCount { get; set; }
    public int HeartbeatCount { get; set; }
    public int HistoricalHeartbeatCount { get; set; }
    public int EventCount { get; set; }
    public int CycleCount { get; set; }
    public string ConnectionStatus { get; set; } = string.Empty;
    public string CurrentPath { get; set; } = string.Empty;
}
