/*
 * Turns discovery-cycle window state and completed-cycle statistics into DTO objects, one property
 * at a time. Each conversion rejects null input first, then assigns values across, turning the
 * phase into its string form and TimeSpan durations into fractional seconds.
 */
#nullable enable

namespace TorneTro.Hubs;

/// <summary>
/// Extension methods for converting internal discovery state types to DTOs.
/// </summary>
public static class DiscoveryStateExtensions
{
    /// <summary>
    /// Converts a <see cref="Discovery.DiscoveryWindowState"/> to its DTO representation.
    /// </summary>
    public static Dto.DiscoveryWindowStateDto ToDto(this Discovery.DiscoveryWindowState state)
    {
        // A null state throws ArgumentNullException here, before any property is read.
        ArgumentNullException.ThrowIfNull(state);

        // Phase goes into the DTO as its ToString text, so the DTO holds a string rather than the
        // phase's own type.
        return new Dto.DiscoveryWindowStateDto
        {
            CycleId = state.CycleId,
            Phase = state.Phase.ToString(),
            WindowOpenedAt = state.WindowOpenedAt,
            DevicesDiscovered = state.DevicesDiscovered
        };
    }

    /// <summary>
    /// Converts a <see cref="Discovery.DiscoveryCycleStatistics"/> to its DTO representation.
    /// </summary>
    public static Dto.DiscoveryCycleStatisticsDto ToDto(this Discovery.DiscoveryCycleStatistics statistics)
    {
        // Null statistics are rejected the same way as a null state above.
        ArgumentNullException.ThrowIfNull(statistics);

        // Durations become doubles through TotalSeconds, keeping fractions. For example, a
        // TimeSpan of 1 minute 30.5 seconds gives 90.5. Counts and flags are assigned as they are.
        return new Dto.DiscoveryCycleStatisticsDto
        {
            CycleId = statistics.CycleId,
            WindowOpenedAt = statistics.WindowOpenedAt,
            CompletedAt = statistics.CompletedAt,
            WindowDurationSeconds = statistics.WindowDuration.TotalSeconds,
            TotalDurationSeconds = statistics.TotalDuration.TotalSeconds,
            TotalEmissions = statistics.TotalEmissions,
            UniqueDevices = statistics.UniqueDevices,
            NewDevices = statistics.NewDevices,
            UpdatedDevices = statistics.UpdatedDevices,
            MissingDevices = statistics.MissingDevices,
            InformationRetrieved = statistics.InformationRetrieved,
            InformationFailures = statistics.InformationFailures,
            RejectedNoSerial = statistics.RejectedNoSerial,
            RejectedDuplicateSerial = statistics.RejectedDuplicateSerial,
            WasManualTrigger = statistics.WasManualTrigger,
            WasCanceled = statistics.WasCanceled,
            MdnsSdDevices = statistics.MdnsSdDevices,
            RenvidexDevices = statistics.RenvidexDevices
        };
    }
}
