/*
 * Stores discovery telemetry through the repository and, for events and heartbeats, pushes a DTO
 * copy to every connected DiscoveryHub client. Each recording method builds a storage model from
 * its input and awaits the repository insert before it broadcasts, so a failed insert throws
 * before any client is notified. Cycle statistics are stored only and never broadcast. Every await
 * uses ConfigureAwait(false), so continuations do not need the caller's context.
 */
using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Hubs;
using TorneTro.Hubs.Dto;
using TorneTro.Telemetry.Models;
using Microsoft.AspNetCore.SignalR;
using System.Text.Json;

namespace TorneTro.Telemetry;

public sealed class TelemetryService : ITelemetryService
{
    private readonly ITelemetryRepository repository;
    private readonly IHubContext<DiscoveryHub, IDiscoveryHubClient> hubContext;

    public TelemetryService(
        ITelemetryRepository repository,
        IHubContext<DiscoveryHub, IDiscoveryHubClient> hubContext)
    {
        this.repository = repository;
        this.hubContext = hubContext;
    }

    public async Task RecordEventAsync(string eventType, object data, CancellationToken ct = default)
    {
        // The payload is serialized once with default options, and the same string is both stored
        // and broadcast, so the two copies cannot differ.
        var json = JsonSerializer.Serialize(data);
        var telemetryEvent = new TelemetryEvent
        {
            Timestamp = DateTime.UtcNow,
            EventType = eventType,
            Data = json
        };

        // The insert has to come first because the DTO carries the id it returns, which lets
        // clients match a pushed event to the stored one.
        var id = await repository.InsertEventAsync(telemetryEvent, ct).ConfigureAwait(false);

        var dto = new TelemetryEventDto
        {
            Id = id,
            Timestamp = telemetryEvent.Timestamp.ToString("O"),
            EventType = telemetryEvent.EventType,
            Data = json
        };

        await hubContext.Clients.All
            .TelemetryEventOccurredAsync(dto, ct)
            .ConfigureAwait(false);
    }

    public async Task RecordHeartbeatAsync(TelemetryHeartbeat heartbeat, CancellationToken ct = default)
    {
        await repository.InsertHeartbeatAsync(heartbeat, ct).ConfigureAwait(false);

        var dto = new TelemetryHeartbeatDto
        {
            Timestamp = heartbeat.Timestamp.ToString("O"),
            CpuPercent = heartbeat.CpuPercent,
            MemoryWorkingSetBytes = heartbeat.MemoryWorkingSetBytes,
            MemoryGcHeapBytes = heartbeat.MemoryGcHeapBytes,
            ThreadPoolQueueDepth = heartbeat.ThreadPoolQueueDepth,
            ThreadPoolActiveThreads = heartbeat.ThreadPoolActiveThreads,
            ProcessThreadCount = heartbeat.ProcessThreadCount,
            GcGen0Collections = heartbeat.GcGen0Collections,
            GcGen1Collections = heartbeat.GcGen1Collections,
            GcGen2Collections = heartbeat.GcGen2Collections,
            DiscoveryPhase = heartbeat.DiscoveryPhase,
            InFlightQueries = heartbeat.InFlightQueries
        };

        await hubContext.Clients.All
            .TelemetryHeartbeatReceivedAsync(dto, ct)
            .ConfigureAwait(false);
    }

    public async Task RecordCycleAsync(DiscoveryCycleStatistics stats, CancellationToken ct = default)
    {
        // The statistics are converted to the storage shape: the cycle id becomes text and both
        // durations become seconds, so a window of one and a half minutes is stored as 90.
        var record = new DiscoveryCycleRecord
        {
            CycleId = stats.CycleId.ToString(),
            WindowOpenedAt = stats.WindowOpenedAt,
            CompletedAt = stats.CompletedAt,
            WindowDurationSeconds = stats.WindowDuration.TotalSeconds,
            TotalDurationSeconds = stats.TotalDuration.TotalSeconds,
            TotalEmissions = stats.TotalEmissions,
            UniqueDevices = stats.UniqueDevices,
            NewDevices = stats.NewDevices,
            UpdatedDevices = stats.UpdatedDevices,
            MissingDevices = stats.MissingDevices,
            InformationRetrieved = stats.InformationRetrieved,
            InformationFailures = stats.InformationFailures,
            RejectedNoSerial = stats.RejectedNoSerial,
            RejectedDuplicateSerial = stats.RejectedDuplicateSerial,
            WasManualTrigger = stats.WasManualTrigger,
            WasCanceled = stats.WasCanceled,
            MdnsSdDevices = stats.MdnsSdDevices,
            RenvidexDevices = stats.RenvidexDevices
        };

        await repository.InsertCycleAsync(record, ct).ConfigureAwait(false);
    }
}
