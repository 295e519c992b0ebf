using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using TorneTro.Discovery;

namespace TorneTro.Api;

/// <summary>
/// ASP.NET Core middleware that records activity for any request
/// destined for a discovery-affecting endpoint.
/// </summary>
public sealed class ActivityTrackingMiddleware
{
    private readonly RequestDelegate next;

    // Endpoints that indicate user/client activity
    private static readonly string[] WakingPrefixes = new[]
    {
        "/api/v2/discovery/trigger",
        "/api/v2/discovery/keepalive",
    };

    public ActivityTrackingMiddleware(RequestDelegate next)
    {
        this.next = next;
    }

    /// <summary>
    /// The tracker is injected per request rather than through the constructor, because middleware
    /// is constructed once.
    /// </summary>
    public async Task InvokeAsync(HttpContext context, IIdleDiscoveryTracker tracker)
    {
        // A null path is treated as empty, which matches no prefix.
        if (IsWakingPath(context.Request.Path.Value ?? string.Empty))
        {
            // Activity is recorded before the endpoint runs, so it counts even if the request
            // later fails.
            tracker.RecordActivity();
        }

        await next(context);
    }

    private static bool IsWakingPath(string path)
    {
        foreach (var prefix in WakingPrefixes)
        {
            if (path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// Extension methods for adding activity tracking to the middleware pipeline.
/// </summary>
public static class ActivityTrackingMiddlewareExtensions
{
    public static IApplicationBuilder UseActivityTracking(this IApplicationBuilder app)
    {
        return app.UseMiddleware<ActivityTrackingMiddleware>();
    }
}
