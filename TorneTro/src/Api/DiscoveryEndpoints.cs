/*
 * Registers minimal-API routes that expose and drive discovery through the orchestrator and the
 * idle tracker. The status route combines the orchestrator's current window state, its last cycle
 * statistics and stored user settings into one response. The trigger route awaits the orchestrator
 * before reading the state it reports. The keepalive and idle-state routes only touch the idle
 * tracker.
 */
using TorneTro.Data;
using TorneTro.Discovery;

namespace TorneTro.Api;

/// <summary>
/// API endpoints for discovery control and status.
/// </summary>
public static class DiscoveryEndpoints
{
    /// <summary>
    /// Maps discovery endpoints to the application.
    /// </summary>
    public static IEndpointRouteBuilder MapDiscoveryEndpoints(this IEndpointRouteBuilder app)
    {
        // Every route below shares this prefix, so "/status" is served at
        // /api/v2/discovery/status.
        var group = app.MapGroup("/api/v2/discovery");

        // Status endpoint
        group.MapGet("/status", async (
            IDiscoveryOrchestrator orchestrator,
            IUserSettingsRepository settingsRepository,
            CancellationToken cancellationToken) =>
        {
            // State and last-cycle statistics are two separate reads, both taken before the
            // settings lookup is awaited.
            var state = orchestrator.CurrentState;
            var lastCycle = orchestrator.LastCycleStatistics;
            var settings = await settingsRepository.GetAsync(cancellationToken);

            // LastCycle is null whenever the orchestrator has no statistics. The window duration
            // is cast to int, which truncates (59.9 s becomes 59), while the total duration keeps
            // its fractional seconds. The window length falls back to 60 when settings or its
            // value is null.
            var response = new DiscoveryStatusDto
            {
                CurrentWindow = new WindowStatusDto
                {
                    Phase = state.Phase.ToString(),
                    CycleId = state.CycleId,
                    WindowOpenedAt = state.WindowOpenedAt,
                    DevicesDiscovered = state.DevicesDiscovered
                },
                LastCycle = lastCycle == null ? null : new DiscoveryCycleSummary
                {
                    CycleId = lastCycle.CycleId,
                    WindowOpenedAt = lastCycle.WindowOpenedAt,
                    CompletedAt = lastCycle.CompletedAt,
                    WindowDurationSeconds = (int)lastCycle.WindowDuration.TotalSeconds,
                    TotalDurationSeconds = lastCycle.TotalDuration.TotalSeconds,
                    TotalEmissions = lastCycle.TotalEmissions,
                    UniqueDevices = lastCycle.UniqueDevices,
                    NewDevices = lastCycle.NewDevices,
                    UpdatedDevices = lastCycle.UpdatedDevices,
                    MissingDevices = lastCycle.MissingDevices,
                    InformationRetrieved = lastCycle.InformationRetrieved,
                    InformationFailures = lastCycle.InformationFailures,
                    RejectedNoSerial = lastCycle.RejectedNoSerial,
                    RejectedDuplicateSerial = lastCycle.RejectedDuplicateSerial,
                    WasManualTrigger = lastCycle.WasManualTrigger,
                    WasCanceled = lastCycle.WasCanceled
                },
                Settings = new DiscoveryWindowOptions
                {
                    DiscoveryWindowSeconds = settings?.DiscoveryWindowSeconds ?? 60
                }
            };

            return Results.Ok(response);
        })
        .WithName("GetDiscoveryStatus")
        .Produces<DiscoveryStatusDto>(200);

        // Manual trigger endpoint
        group.MapPost("/trigger", async (
            IDiscoveryOrchestrator orchestrator,
            CancellationToken cancellationToken) =>
        {
            // CurrentState is read only after the trigger call returns, so the reported CycleId is
            // whatever the orchestrator holds at that point; the response is 202 rather than 200.
            await orchestrator.TriggerDiscoveryAsync(cancellationToken);
            var state = orchestrator.CurrentState;

            return Results.Accepted(value: new CycleStatusMessage
            {
                Message = "Discovery triggered",
                CycleId = state.CycleId
            });
        })
        .WithName("TriggerDiscovery")
        .Produces<CycleStatusMessage>(202);

        // Client activity ping - prevents adaptive delay by resetting idle timer
        group.MapPost("/keepalive", (IIdleDiscoveryTracker tracker) =>
        {
            // Only records activity and answers 204 with no body.
            tracker.RecordActivity();
            return Results.NoContent();
        })
        .WithName("DiscoveryKeepalive")
        .Produces(204);

        // Get current idle/delay state
        group.MapGet("/idle-state", (IIdleDiscoveryTracker tracker) =>
        {
            // The "O" round-trip format keeps the full timestamp, and IdleSince stays null when
            // the tracker has no idle start.
            var state = new IdleBackoffState
            {
                State = tracker.State.ToString(),
                CyclesSinceLastActivity = tracker.CyclesSinceLastActivity,
                CurrentDelayMultiplier = tracker.CurrentDelayMultiplier,
                IdleSince = tracker.IdleSince?.ToString("O") // ISO 8601
            };
            return Results.Ok(state);
        })
        .WithName("GetIdleState")
        .Produces<IdleBackoffState>(200);

        // Returning the builder lets further Map calls chain onto it.
        return app;
    }
}
