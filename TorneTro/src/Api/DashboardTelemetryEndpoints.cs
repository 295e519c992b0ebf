/*
 * Exposes HTTP endpoints for writing, reading and clearing dashboard telemetry, made of metric
 * snapshots and named events. The two POST handlers check that the batch holds 1 to 500 items and
 * parse each item's timestamp. They map the items to storage models and pass the whole list to the
 * repository in one insert call. The two GET handlers parse an optional date range and cap the
 * requested limit by configured maxima. They map stored records back to response objects with
 * round-trip timestamps. The handlers share no state besides the injected repository and options.
 */
using System.Globalization;
using TorneTro.Configuration;
using TorneTro.Data;
using TorneTro.Telemetry.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Options;

namespace TorneTro.Api;

public static class DashboardTelemetryEndpoints
{
    /// <summary>
    /// Registers every route on one group so they all share the prefix, and returns the same
    /// builder so calls can be chained.
    /// </summary>
    public static IEndpointRouteBuilder MapDashboardTelemetryEndpoints(this IEndpointRouteBuilder app)
    {
        var group = app.MapGroup("/api/v2/telemetry/dashboard");

        group.MapPost("/snapshots", async (
            SnapshotPayload request,
            IDashboardTelemetryRepository repository,
            CancellationToken cancellationToken) =>
        {
            // The null-or-empty check runs first, so the size check below never reads Count on a
            // null list.
            if (request.Snapshots is null or { Count: 0 })
                return Results.BadRequest(new ErrorResponse<string>("Snapshots array is required and must not be empty."));
            // The limit is inclusive: a batch of 500 items is accepted and one of 501 gets a 400.
            if (request.Snapshots.Count > 500)
                return Results.BadRequest(new ErrorResponse<string>($"Batch size exceeds maximum of {500}."));

            var models = new List<DashboardSnapshot>(request.Snapshots.Count);
            foreach (var s in request.Snapshots)
            {
                // RoundtripKind keeps the zone marker, so "2020-01-01T00:00:00Z" parses as Utc and
                // a value without an offset stays Unspecified. A single bad timestamp returns 400
                // for the whole batch. Because the insert happens only after the loop, none of
                // that batch is stored.
                if (!DateTime.TryParse(s.Timestamp, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var ts))
                    return Results.BadRequest(new ErrorResponse<string>("Invalid timestamp: " + s.Timestamp));

                // Numeric fields are copied unchanged, and a null ConnectionStatus or CurrentPath
                // is stored as an empty string.
                models.Add(new DashboardSnapshot
                {
                    Timestamp = ts,
                    HeapUsedMB = s.HeapUsedMB,
                    HeapTotalMB = s.HeapTotalMB,
                    HeapLimitMB = s.HeapLimitMB,
                    DomNodeCount = s.DomNodeCount,
                    DeviceCount = s.DeviceCount,
                    HeartbeatCount = s.HeartbeatCount,
                    HistoricalHeartbeatCount = s.HistoricalHeartbeatCount,
                    EventCount = s.EventCount,
                    CycleCount = s.CycleCount,
                    ConnectionStatus = s.ConnectionStatus ?? string.Empty,
                    CurrentPath = s.CurrentPath ?? string.Empty
                });
            }

            await repository.InsertSnapshotsAsync(models, cancellationToken);
            // The 201 response carries no location, and its body reports how many items were
            // inserted.
            return Results.Created(default(string), new CountResponse<int>(models.Count));
        })
        .WithName("PostDashboardSnapshots")
        .Produces(201)
        .Produces(400);

        group.MapPost("/events", async (
            EventPayload request,
            IDashboardTelemetryRepository repository,
            CancellationToken cancellationToken) =>
        {
            if (request.Events is null or { Count: 0 })
                return Results.BadRequest(new ErrorResponse<string>("Events array is required and must not be empty."));
            if (request.Events.Count > 500)
                return Results.BadRequest(new ErrorResponse<string>($"Batch size exceeds maximum of {500}."));

            var models = new List<DashboardEvent>(request.Events.Count);
            foreach (var e in request.Events)
            {
                // Same all-or-nothing parsing as the snapshot batch: one unparseable timestamp
                // rejects every event before anything is inserted.
                if (!DateTime.TryParse(e.Timestamp, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var ts))
                    return Results.BadRequest(new ErrorResponse<string>("Invalid timestamp: " + e.Timestamp));

                // A null EventType or Detail is stored as an empty string.
                models.Add(new DashboardEvent
                {
                    Timestamp = ts,
                    EventType = e.EventType ?? string.Empty,
                    Detail = e.Detail ?? string.Empty
                });
            }

            await repository.InsertEventsAsync(models, cancellationToken);
            return Results.Created(default(string), new CountResponse<int>(models.Count));
        })
        .WithName("PostDashboardEvents")
        .Produces(201)
        .Produces(400);

        group.MapGet("/snapshots", async (
            string? from, string? to, int? limit,
            IDashboardTelemetryRepository repository,
            IOptions<TelemetryOptions> options,
            CancellationToken cancellationToken) =>
        {
            // A non-null error from the range parser becomes a 400 carrying that message.
            var (fromTs, toTs, error) = DateRangeParser.Parse(from, to);
            if (error is not null) return Results.BadRequest(new ErrorResponse<string>(error));

            // The limit falls back to the configured maximum and is never larger than it. With a
            // maximum of 1000, no limit gives 1000, 5000 gives 1000 and 50 gives 50. Zero or
            // negative values pass through unchanged. This endpoint uses MaxHeartbeatsPerQuery as
            // its cap.
            var effectiveLimit = Math.Min(limit ?? options.Value.MaxHeartbeatsPerQuery, options.Value.MaxHeartbeatsPerQuery);
            var snapshots = await repository.GetSnapshotsAsync(fromTs, toTs, effectiveLimit, cancellationToken);
            return Results.Ok(new SnapshotList
            {
                Snapshots = snapshots.Select(s => new MetricsSnapshot
                {
                    Timestamp = s.Timestamp.ToString("O"),
                    HeapUsedMB = s.HeapUsedMB,
                    HeapTotalMB = s.HeapTotalMB,
                    HeapLimitMB = s.HeapLimitMB,
                    DomNodeCount = s.DomNodeCount,
                    DeviceCount = s.DeviceCount,
                    HeartbeatCount = s.HeartbeatCount,
                    HistoricalHeartbeatCount = s.HistoricalHeartbeatCount,
                    EventCount = s.EventCount,
                    CycleCount = s.CycleCount,
                    ConnectionStatus = s.ConnectionStatus,
                    CurrentPath = s.CurrentPath
                }).ToList()
            });
        })
        .WithName("GetDashboardSnapshots")
        .Produces<SnapshotList>(200)
        .Produces(400);

        group.MapGet("/events", async (
            string? from, string? to, string? type, int? limit,
            IDashboardTelemetryRepository repository,
            IOptions<TelemetryOptions> options,
            CancellationToken cancellationToken) =>
        {
            var (fromTs, toTs, error) = DateRangeParser.Parse(from, to);
            if (error is not null) return Results.BadRequest(new ErrorResponse<string>(error));

            // Same clamping as for snapshots, but against MaxEventsPerQuery. The optional type
            // filter goes to the repository as given, possibly null.
            var effectiveLimit = Math.Min(limit ?? options.Value.MaxEventsPerQuery, options.Value.MaxEventsPerQuery);
            var events = await repository.GetEventsAsync(fromTs, toTs, type, effectiveLimit, cancellationToken);
            return Results.Ok(new EventList
            {
                Events = events.Select(e => new EventRecord
                {
                    Timestamp = e.Timestamp.ToString("O"),
                    EventType = e.EventType,
                    Detail = e.Detail
                }).ToList()
            });
        })
        .WithName("GetDashboardEvents")
        .Produces<EventList>(200)
        .Produces(400);

        group.MapDelete("/", async (
            IDashboardTelemetryRepository repository,
            CancellationToken cancellationToken) =>
        {
            // Returns 204 once the repository's clear call completes, with no body.
            await repository.ClearAsync(cancellationToken);
            return Results.NoContent();
        })
        .WithName("ClearDashboardTelemetry")
        .Produces(204);

        return app;
    }


}
