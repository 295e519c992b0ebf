/*
 * Init-only storage form of one discovery cycle's statistics, built by
 * TelemetryService.RecordCycleAsync and passed to the repository insert.
 */
namespace TorneTro.Telemetry.Models;

public sealed class DiscoveryCycleRecord
{
    /// <summary>
    /// RecordCycleAsync does not set this, so it is 0 when the record is built there.
    /// </summary>
    public long Id { get; init; }
    public string CycleId { get; init; } = string.Empty;
    public DateTime WindowOpenedAt { get; init; }
    public DateTime CompletedAt { get; init; }
    /// <summary>
    /// Durations are held as seconds in doubles, taken from the TotalSeconds of the statistics'
    /// duration values.
    /// </summary>
    public double WindowDurationSeconds { get; init; }
    public double TotalDurationSeconds { get; init; }

    public int TotalEmissions { get; init; }
    public int UniqueDevices { get; init; }
    public int NewDevices { get; init; }
    public int UpdatedDevices { get; init; }
    public int MissingDevices { get; init; }

    public int InformationRetrieved { get; init; }
    public int InformationFailures { get; init; }

    public int RejectedNoSerial { get; init; }
    public int RejectedDuplicateSerial { get; init; }

    public bool WasManualTrigger { get; init; }
    public bool WasCanceled { get; init; }

    public int MdnsSdDevices { get; init; }
    public int RenvidexDevices { get; init; }
}
