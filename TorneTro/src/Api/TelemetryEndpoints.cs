/*
 * Serves diagnostic reads over stored telemetry heartbeats, events and cycles, plus a clear
 * operation and a summary, as minimal-API routes under one prefix. Each list route parses an
 * optional from/to range and answers 400 with the parser's message if parsing fails. Otherwise it
 * caps the row count by a per-kind maximum from TelemetryOptions, asks ITelemetryRepository for
 * rows and maps each row to a DTO. The summary route reads service info first so the repository
 * gets the recorded start time.
 */
using System.Text.Json;
using TorneTro.Configuration;
using TorneTro.Data;
using TorneTro.Telemetry;
using Microsoft.Extensions.Options;

namespace TorneTro.Api;

/// <summary>
/// Diagnostic telemetry endpoints under <c>/api/v2/telemetry/*</c>.
/// </summary>
public static class TelemetryEndpoints
{
    public static IEndpointRouteBuilder MapTelemetryEndpoints(this IEndpointRouteBuilder app)
    {
        // MapGroup prefixes every route below, so each handler declares only its suffix.
        var group = app.MapGroup("/api/v2/telemetry");

        group.MapGet("/heartbeats", async (
            string? from,
            string? to,
            int? limit,
            ITelemetryRepository repository,
            IOptions<TelemetryOptions> options,
            CancellationToken cancellationToken) =>
        {
            // The range is parsed before any repository call, so a malformed range never reaches
            // storage, and on error the parsed values are ignored.
            var (parsedFrom, parsedTo, error) = TimeRangeParser.Parse(from, to);
            if (error is not null)
            {
                return Results.BadRequest(new ErrorResponse<string>(error));
            }

            // The caller's limit can only lower the configured ceiling, never raise it. With
            // MaxHeartbeatsPerQuery at 200, limit=50 gives 50, limit=500 gives 200, and no limit
            // gives 200.
            var effectiveLimit = Math.Min(limit ?? options.Value.MaxHeartbeatsPerQuery,
                options.Value.MaxHeartbeatsPerQuery);

            var rows = await repository.GetHeartbeatsAsync(
                parsedFrom, parsedTo, effectiveLimit, cancellationToken);

            return Results.Ok(new HeartbeatListDto
            {
                Heartbeats = rows.Select(r => HeartbeatMapper.ToDto(r)).ToList()
            });
        })
        .WithName("GetTelemetryHeartbeats")
        .Produces<HeartbeatListDto>()
        .Produces(StatusCodes.Status400BadRequest);

        group.MapGet("/events", async (
            string? from,
            string? to,
            string? type,
            int? limit,
            ITelemetryRepository repository,
            IOptions<TelemetryOptions> options,
            CancellationToken cancellationToken) =>
        {
            var (parsedFrom, parsedTo, error) = TimeRangeParser.Parse(from, to);
            if (error is not null)
            {
                return Results.BadRequest(new ErrorResponse<string>(error));
            }

            // The events list follows the same capping rule, using MaxEventsPerQuery as both the
            // default and the ceiling.
            var effectiveLimit = Math.Min(limit ?? options.Value.MaxEventsPerQuery,
                options.Value.MaxEventsPerQuery);

            // The repository receives type exactly as given, including null, so it alone decides
            // how the filter applies.
            var rows = await repository.GetEventsAsync(
                parsedFrom, parsedTo, type, effectiveLimit, cancellationToken);

            return Results.Ok(new EventListDto
            {
                Events = rows.Select(r => EventMapper.ToDto(r)).ToList()
            });
        })
        .WithName("GetTelemetryEvents")
        .Produces<EventListDto>()
        .Produces(StatusCodes.Status400BadRequest);

        group.MapGet("/cycles", async (
            string? from,
            string? to,
            int? limit,
            ITelemetryRepository repository,
            IOptions<TelemetryOptions> options,
            CancellationToken cancellationToken) =>
        {
            var (parsedFrom, parsedTo, error) = TimeRangeParser.Parse(from, to);
            if (error is not null)
            {
                return Results.BadRequest(new ErrorResponse<string>(error));
            }

            var effectiveLimit = Math.Min(limit ?? options.Value.MaxCyclesPerQuery,
                options.Value.MaxCyclesPerQuery);

            var rows = await repository.GetCyclesAsync(
                parsedFrom, parsedTo, effectiveLimit, cancellationToken);

            return Results.Ok(new CycleListDto
            {
                Cycles = rows.Select(r => CycleMapper.ToDto(r)).ToList()
            });
        })
        .WithName("GetTelemetryCycles")
        .Produces<CycleListDto>()
        .Produces(StatusCodes.Status400BadRequest);

        group.MapDelete("/", async (
            ITelemetryRepository repository,
            CancellationToken cancellationToken) =>
        {
            // This route takes no range or filter, so it hands every call straight to the
            // repository and answers 204 with an empty body.
            await repository.ClearAsync(cancellationToken);
            return Results.NoContent();
        })
        .WithName("ClearTelemetry")
        .Produces(StatusCodes.Status204NoContent);

        group.MapGet("/summary", async (
            ITelemetryRepository repository,
            IServiceInfoRepository serviceInfoRepository,
            CancellationToken cancellationToken) =>
        {
            // If no service info exists, the repository receives a null start time.
            var serviceInfo = await serviceInfoRepository.GetAsync(cancellationToken);
            var summary = await repository.GetSummaryAsync(
                serviceInfo?.UptimeStartedAt, cancellationToken);

            // ServiceStartedAt is written in the round-trip "O" format, and a missing latest
            // heartbeat stays null instead of being mapped.
            return Results.Ok(new TelemetryDiagnosticsSummaryDto
            {
                ServiceStartedAt = summary.ServiceStartedAt?.ToString("O"),
                UptimeSeconds = summary.UptimeSeconds,
                TotalCycles = summary.TotalCycles,
                AverageCycleDurationSeconds = summary.AverageCycleDurationSeconds,
                TotalSpikes = summary.TotalSpikes,
                UngracefulTerminations = summary.UngracefulTerminations,
                LatestHeartbeat = summary.LatestHeartbeat == null ? null : HeartbeatMapper.ToDto(summary.LatestHeartbeat)
            });
        })
        .WithName("GetTelemetrySummary")
        .Produces<TelemetryDiagnosticsSummaryDto>();

        // Returning the builder lets the caller chain further mappings.
        return app;
    }
}
