/*
 * Plain data shapes for a discovery cycle: a result summary with its counts and timings, the
 * configured window length, an idle backoff snapshot and a status message. Every property is
 * init-only, so each instance is fixed once built.
 */
using System.Text.Json.Serialization;

namespace TorneTro.Api;

internal sealed class DiscoveryCycleSummary
{
	public Guid CycleId { get; init; }
	public DateTime WindowOpenedAt { get; init; }
	public DateTime CompletedAt { get; init; }
	public int WindowDurationSeconds { get; init; }
	/// <summary>
	/// Held as a double, so fractional seconds survive, while WindowDurationSeconds keeps whole
	/// seconds only.
	/// </summary>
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
}

internal sealed class DiscoveryWindowOptions
{
	public int DiscoveryWindowSeconds { get; init; }
}

internal sealed class IdleBackoffState
{
	public string State { get; init; } = string.Empty;
	public int CyclesSinceLastActivity { get; init; }
	/// <summary>
	/// Nullable, so a snapshot may carry no multiplier, unlike the always-set cycle count above.
	/// </summary>
	public int? CurrentDelayMultiplier { get; init; }
	public string? IdleSince { get; init; }
}

internal sealed class CycleStatusMessage
{
	public string Message { get; init; } = string.Empty;
	/// <summary>
	/// Nullable, so a message need not refer to a particular cycle.
	/// </summary>
	public Guid? CycleId { get; init; }
}
