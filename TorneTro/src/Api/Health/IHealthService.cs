namespace TorneTro.Api.Health;

using TorneTro.Models;

/// <summary>
/// Service contract for retrieving service health and operational information.
/// </summary>
public interface IHealthService
{
    /// <summary>
    /// Gets the current health and operational status of the service.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task containing the health information.</returns>
    Task<HealthResponse> GetHealthAsync(CancellationToken cancellationToken = default);
}
