/*
 * Declares one asynchronous operation that produces a HealthResponse and accepts an optional
 * cancellation token.
 */
using TorneTro.Models;

namespace TorneTro.Api.Health
{
    public interface IHealthService
    {
        Task<HealthResponse> GetHealthAsync(CancellationToken cancellationToken = default);
    }
}
