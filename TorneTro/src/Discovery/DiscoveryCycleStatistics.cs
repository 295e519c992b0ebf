namespace TorneTro.Discovery;

/// <summary>
/// Immutable record of accumulated statistics for a single discovery cycle.
/// Produced by <see cref="CycleStatisticsBuilder"/> and delivered via
/// <see cref="DiscoveryService.DiscoveryCycleCompleted"/>.
/// </summary>
public record DiscoveryCycleStatistics
{
    /// <summary>Unique identifier for this cycle.</summary>
    public Guid CycleId { get; init; }

    /// <summary>UTC timestamp when the discovery window opened.</summary>
    public DateTime WindowOpenedAt { get; init; }

    /// <summary>UTC timestamp when the cycle completed.</summary>
    public DateTime CompletedAt { get; init; }

    /// <summary>Configured discovery window duration.</summary>
    public TimeSpan WindowDuration { get; init; }

    /// <summary>Actual elapsed time from window open to completion.</summary>
    public TimeSpan TotalDuration => CompletedAt - WindowOpenedAt;

    /// <summary>Total discovery emissions received from all modules during the cycle.</summary>
    public int TotalEmissions { get; init; }

    /// <summary>Unique devices observed (by DeviceID) across all modules.</summary>
    public int UniqueDevices { get; init; }

    /// <summary>Devices added for the first time (new DeviceID).</summary>
    public int NewDevices { get; init; }

    /// <summary>Devices that had detail changes applied this cycle.</summary>
    public int UpdatedDevices { get; init; }

    /// <summary>Previously known devices locked to Missing status this cycle.</summary>
    public int MissingDevices { get; init; }

    /// <summary>Devices for which detailed information was successfully retrieved.</summary>
    public int InformationRetrieved { get; init; }

    /// <summary>Devices for which detailed information retrieval failed or returned null.</summary>
    public int InformationFailures { get; init; }

    /// <summary>Devices rejected from the discovery set because no serial number was available.</summary>
    public int RejectedNoSerial { get; init; }

    /// <summary>Devices rejected from the discovery set due to duplicate serial number.</summary>
    public int RejectedDuplicateSerial { get; init; }

    /// <summary>Whether the cycle was triggered manually.</summary>
    public bool WasManualTrigger { get; init; }

    /// <summary>Whether the cycle ended due to cancellation rather than completing normally.</summary>
    public bool WasCanceled { get; init; }

    /// <summary>Devices discovered by the MDNS-SD module during this cycle.</summary>
    public int MdnsSdDevices { get; init; }

    /// <summary>Devices discovered by the Renvidex module during this cycle.</summary>
    public int RenvidexDevices { get; init; }
}
