/*
 * Registers GET /health, which asks the injected health service for a report and returns that
 * report with 200 when its status string equals Green, or 503 otherwise.
 */
using TorneTro.Api.Health;
using TorneTro.Models;
using Microsoft.AspNetCore.OpenApi;

namespace TorneTro.Api;

/// <summary>
/// Extension methods for mapping health related endpoints to a route builder.
/// </summary>
public static class HealthEndpoints
{
	public static IEndpointRouteBuilder MapHealthEndpoints(this IEndpointRouteBuilder app)
	{
		app.MapGet("/health", async (IHealthService healthService, CancellationToken cancellationToken) =>
		{
			var health = await healthService.GetHealthAsync(cancellationToken);

			// This is an exact string comparison, so any other status value, including a different
			// casing of Green, yields 503 with the same body.
			return health.Status == ServiceStatus.Green.ToString()
				? Results.Ok(health)
				: Results.Json(health, statusCode: StatusCodes.Status503ServiceUnavailable);
		})
		.WithName("GetHealth")
		.Produces<HealthResponse>(StatusCodes.Status200OK)
		.Produces<HealthResponse>(StatusCodes.Status503ServiceUnavailable);

		return app;
	}
}
