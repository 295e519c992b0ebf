/*
 * Registers HTTP routes under /api/v2/devices that read or clear the device cache. The read routes
 * fetch cached devices and can narrow them to one discovery module. They then look up the stored
 * service version to pick a major API version and pass everything to DeviceResponseMapper, along
 * with the module loader for metadata. Module-scoped routes first check the name against the
 * loader's discovery modules and answer 404 with the known names when nothing matches. The
 * single-device route skips the version lookup.
 */
using TorneTro.Api.Dto;
using TorneTro.Data;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Loading;

namespace TorneTro.Api;

/// <summary>
/// V2 endpoint definitions for device cache query operations.
/// GET /api/v2/devices reads from the device cache and enriches results
/// with module metadata from loaded modules.
/// </summary>
public static class DeviceEndpoints
{
    /// <summary>
    /// Map all V2 device endpoints to the given route builder.
    /// </summary>
    public static IEndpointRouteBuilder MapDeviceEndpoints(this IEndpointRouteBuilder app)
    {
        // Every route below shares this prefix; "/detail/{uniqueId}" has two segments, so it is
        // not taken as a module name by "/{moduleName}".
        var group = app.MapGroup("/api/v2/devices");

        // GET /api/v2/devices — all devices grouped by module
        group.MapGet("/", async (
            IDeviceCache deviceCache,
            IModuleLoader moduleLoader,
            IServiceInfoRepository serviceInfoRepository,
            CancellationToken cancellationToken) =>
        {
            var devices = await deviceCache.GetAllDevicesAsync(cancellationToken);
            var serviceInfo = await serviceInfoRepository.GetAsync(cancellationToken);
            // A missing service-info record or version yields null here, which ParseMajorVersion
            // turns into its default of 2.
            var apiVersion = ParseMajorVersion(serviceInfo?.Version);
            var response = DeviceResponseMapper.MapToApiResponse(devices, apiVersion, moduleLoader);
            return Results.Ok(response);
        })
        .WithName("GetAllDevices")
        .Produces<DevicesApiResponse>(200);

        // GET /api/v2/devices/{moduleName} — devices for a specific module
        group.MapGet("/{moduleName}", async (
            string moduleName,
            IDeviceCache deviceCache,
            IModuleLoader moduleLoader,
            IServiceInfoRepository serviceInfoRepository,
            CancellationToken cancellationToken) =>
        {
            // Validate module exists
            var modules = moduleLoader.GetDiscoveryModules();
            // This match is case-sensitive, so a request for "foo" will not find a module named
            // "Foo"; the delete route further down ignores case instead.
            var module = modules.FirstOrDefault(m =>
                string.Equals(m.Name, moduleName, StringComparison.Ordinal));

            if (module is null)
            {
                // The 404 body lists every discovery module name so the caller can see which
                // values are accepted.
                var availableModules = modules.Select(m => m.Name).ToList();
                return Results.NotFound(new { error = "Module not found", availableModules });
            }

            // The whole cache is loaded and then filtered in memory on DiscoveredBy, using the
            // same case-sensitive comparison as the module lookup above.
            var allDevices = await deviceCache.GetAllDevicesAsync(cancellationToken);

            // Filter by module name to show only this module's discovered devices
            var devices = allDevices
                .Where(d => string.Equals(d.DiscoveredBy, moduleName, StringComparison.Ordinal))
                .ToList();

            var serviceInfo = await serviceInfoRepository.GetAsync(cancellationToken);
            var apiVersion = ParseMajorVersion(serviceInfo?.Version);
            var response = DeviceResponseMapper.MapToApiResponse(devices, apiVersion, moduleLoader);
            return Results.Ok(response);
        })
        .WithName("GetDevicesByModule")
        .Produces<DevicesApiResponse>(200)
        .Produces(404);

        // GET /api/v2/devices/detail/{uniqueId} — single device detail
        group.MapGet("/detail/{uniqueId}", async (
            string uniqueId,
            IDeviceCache deviceCache,
            IModuleLoader moduleLoader,
            CancellationToken cancellationToken) =>
        {
            // Device lookup goes straight to the cache by unique id, without checking modules or
            // the service version.
            var result = await deviceCache.GetDeviceAsync(uniqueId, cancellationToken);

            // A null result from the cache means no such device; the 404 body echoes the requested
            // id back.
            if (result is null)
            {
                return Results.NotFound(new { error = "Device not found", uniqueId });
            }

            var response = DeviceResponseMapper.MapToDeviceEntry(result, moduleLoader);
            return Results.Ok(response);
        })
        .WithName("GetDeviceDetail")
        .Produces<DeviceEntryDto>(200)
        .Produces(404);

        // DELETE /api/v2/devices — clear all cached devices
        group.MapDelete("/", async (
            IDeviceCache deviceCache,
            CancellationToken cancellationToken) =>
        {
            // The count returned by the cache is reported to the caller as devicesRemoved.
            var cleared = await deviceCache.ClearAllDevicesAsync(cancellationToken);
            return Results.Ok(new { message = "All devices cleared", devicesRemoved = cleared });
        })
        .WithName("ClearAllDevices")
        .Produces(200);

        // DELETE /api/v2/devices/{moduleName} — clear devices for a specific module
        group.MapDelete("/{moduleName}", async (
            string moduleName,
            IDeviceCache deviceCache,
            IModuleLoader moduleLoader,
            CancellationToken cancellationToken) =>
        {
            // Validate module exists
            var modules = moduleLoader.GetDiscoveryModules();
            // Matching ignores case, and the module's own Name is used afterwards rather than the
            // route value, so a request for "FOO" clears devices under the name as the loader
            // spells it.
            var module = modules.FirstOrDefault(m =>
                string.Equals(m.Name, moduleName, StringComparison.OrdinalIgnoreCase));

            if (module is null)
            {
                var availableModules = modules.Select(m => m.Name).ToList();
                return Results.NotFound(new { error = "Module not found", availableModules });
            }

            var cleared = await deviceCache.ClearDevicesByModuleAsync(module.Name, cancellationToken);
            return Results.Ok(new { message = $"Devices cleared for module '{module.Name}'", devicesRemoved = cleared });
        })
        .WithName("ClearDevicesByModule")
        .Produces(200)
        .Produces(404);

        // Returning the builder lets the caller chain further route mappings.
        return app;
    }

    /// <summary>
    /// Parse major software version from a version string (e.g., "2.0.0" -> 2).
    /// </summary>
    private static int ParseMajorVersion(string? version)
    {
        // A null or empty version falls back to major version 2, the same default used when
        // parsing fails below.
        if (string.IsNullOrEmpty(version))
            return 2;

        var dotIndex = version.IndexOf('.');
        // Only the text before the first dot is parsed. "2.0.0" gives "2" and returns 2, and "10"
        // has no dot, so the whole string parses to 10. ".5" has its dot at index 0, so the whole
        // string is tried and fails, and "v3.1" gives "v3", which also fails; both fall through to
        // 2.
        if (int.TryParse(dotIndex > 0 ? version[..dotIndex] : version, out var major))
            return major;

        return 2;
    }
}
