/*
 * Collects the counters for one discovery cycle and then turns them into an immutable
 * DiscoveryCycleStatistics snapshot. The cycle's identity, window start, configured duration and
 * manual flag are fixed in the constructor. The counters are public fields that callers update
 * directly. Build copies every value into a new record and adds the completion time and the
 * cancellation flag. Build reads each field once at the moment it is called, so any increment made
 * after that does not appear in the returned snapshot.
 */
namespace TorneTro.Discovery;

/// <summary>
/// Internal mutable counter collector used during a discovery cycle.
/// The immutable <see cref="DiscoveryCycleStatistics"/> snapshot is
/// built from this at cycle completion.
/// </summary>
internal sealed class CycleStatisticsBuilder
{
    /// <summary>
    /// The counters are fields rather than properties because only fields can be passed by ref to
    /// Interlocked; a plain ++ on them elsewhere is not atomic.
    /// </summary>
    public int TotalEmissions;
    public int UniqueDevices;
    public int NewDevices;
    public int UpdatedDevices;
    public int MissingDevices;
    public int InformationRetrieved;
    public int InformationFailures;
    public int RejectedNoSerial;
    public int RejectedDuplicateSerial;
    public int MdnsSdDevices;
    public int RenvidexDevices;

    /// <summary>
    /// windowDuration is stored exactly as given; the elapsed time is computed later by the
    /// snapshot as completedAt minus windowOpenedAt.
    /// </summary>
    public CycleStatisticsBuilder(
        Guid cycleId,
        DateTime windowOpenedAt,
        TimeSpan windowDuration,
        bool wasManual)
    {
        CycleId = cycleId;
        WindowOpenedAt = windowOpenedAt;
        WindowDuration = windowDuration;
        WasManual = wasManual;
    }

    public Guid CycleId { get; }
    public DateTime WindowOpenedAt { get; }
    public TimeSpan WindowDuration { get; }
    public bool WasManual { get; }

    /// <summary>Builds the immutable statistics snapshot.</summary>
    public DiscoveryCycleStatistics Build(DateTime completedAt, bool wasCanceled) =>
        new()
        {
            CycleId = CycleId,
            WindowOpenedAt = WindowOpenedAt,
            CompletedAt = completedAt,
            WindowDuration = WindowDuration,
            TotalEmissions = TotalEmissions,
            UniqueDevices = UniqueDevices,
            NewDevices = NewDevices,
            UpdatedDevices = UpdatedDevices,
            MissingDevices = MissingDevices,
            InformationRetrieved = InformationRetrieved,
            InformationFailures = InformationFailures,
            RejectedNoSerial = RejectedNoSerial,
            RejectedDuplicateSerial = RejectedDuplicateSerial,
            WasManualTrigger = WasManual,
            WasCanceled = wasCanceled,
            MdnsSdDevices = MdnsSdDevices,
            RenvidexDevices = RenvidexDevices
        };

    /// <summary>
    /// Increments the per-module counter for the specified module name.
    /// </summary>
    public void IncrementByModule(string moduleName)
    {
        // The module name must match exactly and case-sensitively; any other value, including null
        // or a differently cased name, falls through and changes no counter.
        switch (moduleName)
        {
            case "MDNS-SD":
                // Interlocked keeps this increment atomic if IncrementByModule is called
                // concurrently.
                Interlocked.Increment(ref MdnsSdDevices);
                break;
            case "Renvidex":
                Interlocked.Increment(ref RenvidexDevices);
                break;
        }
    }
}
