/*
 * Parses the optional from and to query strings into a time range and returns an error message
 * instead of throwing on bad input.
 */
namespace TorneTro.Api;

/// <summary>
/// Helper methods for parsing and validating telemetry query parameters.
/// </summary>
internal static class TimeRangeParser
{
    public static (DateTime from, DateTime to, string? error) Parse(string? from, string? to)
    {
        DateTime now = DateTime.UtcNow;
        // An omitted bound falls back to a default: from becomes one day before now and to becomes
        // now.
        DateTime fromVal = now.AddDays(-1);
        DateTime toVal = now;

        // RoundtripKind reads a trailing Z as UTC and keeps an explicit offset.
        if (from != null && !DateTime.TryParse(from, null, System.Globalization.DateTimeStyles.RoundtripKind, out fromVal))
        {
            return (default, default, "Invalid 'from' date format. Use ISO 8601.");
        }

        if (to != null && !DateTime.TryParse(to, null, System.Globalization.DateTimeStyles.RoundtripKind, out toVal))
        {
            return (default, default, "Invalid 'to' date format. Use ISO 8601.");
        }

        // Equal bounds are accepted.
        if (fromVal > toVal)
        {
            return (default, default, "'from' must be before or equal to 'to'.");
        }

        return (fromVal, toVal, null);
    }
}
