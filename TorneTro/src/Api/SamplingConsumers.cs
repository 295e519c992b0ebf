/*
 * Parses an optional date range and defines data shapes for metrics snapshots and event records.
 * Parse starts from a default window covering the past day in UTC, replaces each end whose string
 * is given, and returns either both dates or an error message with default dates.
 */
using System.Collections.Generic;
using System.Globalization;

namespace TorneTro.Api;

internal static class DateRangeParser
{
    public static (System.DateTime From, System.DateTime To, string? Error) Parse(string? from, string? to)
    {
        var now = System.DateTime.UtcNow;
        // With no inputs at 10:00 UTC, the range is 10:00 the previous day to 10:00 now.
        var parsedFrom = now.AddDays(-1);
        var parsedTo = now;

        // RoundtripKind keeps a trailing Z or offset as the DateTime's kind; a null string leaves
        // the default in place.
        if (from is not null && !System.DateTime.TryParse(from, null, DateTimeStyles.RoundtripKind, out parsedFrom))
        {
            return (default, default, "Invalid 'from' date format. Use ISO 8601.");
        }

        if (to is not null && !System.DateTime.TryParse(to, null, DateTimeStyles.RoundtripKind, out parsedTo))
        {
            return (default, default, "Invalid 'to' date format. Use ISO 8601.");
        }

        // Equal endpoints pass; a reversed range yields default dates with the error.
        return parsedFrom > parsedTo ? (default, default, "'from' must be before or equal to 'to'.") : (parsedFrom, parsedTo, null);
    }
}

internal sealed class SnapshotPayload
{
    public List<MetricsSnapshot> Snapshots { get; init; }
}

internal sealed class EventPayload
{
    public List<EventRecord> Events { get; init; }
}

internal sealed class MetricsSnapshot
{
    public string Timestamp { get; init; } = string.Empty;
    public double? HeapUsedMB { get; init; }
    public double? HeapTotalMB { get; init; }
    public double? HeapLimitMB { get; init; }
    public int DomNodeCount { get; init; }
    public int DeviceCount { get; init; }
    public int HeartbeatCount { get; init; }
    public int HistoricalHeartbeatCount { get; init; }
    public int EventCount { get; init; }
    public int CycleCount { get; init; }
    public string ConnectionStatus { get; init; }
    public string CurrentPath { get; init; }
}

internal sealed class EventRecord
{
    public string Timestamp { get; init; } = string.Empty;
    public string EventType { get; init; }
    public string Detail { get; init; }
}

internal sealed class SnapshotList
{
    /// <summary>
    /// Starts empty, so callers can add to it without a null check.
    /// </summary>
    public List<MetricsSnapshot> Snapshots { get; init; } = [];
}

internal sealed class EventList
{
    public List<EventRecord> Events { get; init; } = [];
}
