/*
 * Registers the HTTP API under /api/v2/modules for listing discovery modules and for reading or
 * changing each module's network-interface selection, key/value configuration and diagnostic
 * sub-logger switches. Each per-module route first matches the route name against the loader's
 * discovery modules, ignoring case, and answers 404 if none match. After that match, it passes the
 * module's own Name, not the route text, to storage. Interface selection is stored through the
 * loader, configuration values through the configuration repository, and logging switches through
 * the module's configuration object under "DiagnosticLog."-prefixed keys. Interface and
 * configuration writes record a telemetry event only after the change has been stored.
 */
using TorneTro.Data;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Configuration;
using TorneTro.Modules.Loading;
using TorneTro.Telemetry;

namespace TorneTro.Api;

public static class ModuleEndpoints
{
    /// <summary>
    /// Extension method that adds every route to one group and returns the same builder, so the
    /// caller can keep chaining registrations.
    /// </summary>
    public static IEndpointRouteBuilder MapModuleEndpoints(this IEndpointRouteBuilder app)
    {
        var group = app.MapGroup("/api/v2/modules");

        // Lists only the modules the loader reports as discovery modules, which is why Type is the
        // fixed text "Discovery" for every entry.
        group.MapGet("/", (IModuleLoader moduleLoader) =>
        {
            var modules = moduleLoader.GetDiscoveryModules()
                .Select(m => new ModuleInfo
                {
                    Name = m.Name,
                    Description = m.Description,
                    Version = m.Version.ToString(),
                    Type = "Discovery",
                    SupportedProtocols = m.SupportedProtocols.ToList()
                })
                .ToList();

            return Results.Ok(modules);
        }).WithName("GetModules")
        .Produces<List<ModuleInfo>>(StatusCodes.Status200OK);

        group.MapGet("/{moduleName}/network-interfaces", async (
            string moduleName,
            IModuleLoader moduleLoader,
            INetworkInterfaceRepository networkInterfaceRepository,
            CancellationToken cancellationToken) =>
        {
            // The lookup ignores case, so "/api/v2/modules/SNMP/..." finds a module named "Snmp".
            // Later calls then use "Snmp", which keeps the stored keys in one casing.
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Discovery module '{moduleName}' not found" });
            }

            var systemInterfaces = await networkInterfaceRepository.GetAllAsync(cancellationToken);
            // A null result means the module has no restriction and uses all interfaces; an empty
            // list means it uses none.
            var selectedIds = await moduleLoader.GetModuleNetworkInterfaceIdsAsync(module.Name, cancellationToken);

            // Builds one entry per interface currently known to the repository. For example, with
            // stored ids ["ETH0"] and system interfaces eth0 and wlan0, eth0 is selected, wlan0 is
            // not, and AllSelected is false. Stored ids with no matching system interface do not
            // appear in the response.
            var dto = new InterfaceSelection
            {
                ModuleName = module.Name,
                AllSelected = selectedIds == null,
                Interfaces = systemInterfaces.Select(ni => new DiscoveredInterface
                {
                    Id = ni.Id,
                    Name = ni.Name,
                    Description = ni.Description,
                    IpAddress = ni.IpAddress,
                    MacAddress = ni.MacAddress,
                    IsSelected = selectedIds == null ||
                               selectedIds.Contains(ni.Id, StringComparer.OrdinalIgnoreCase),
                    FilterReason = ni.FilterReason
                }).ToList()
            };

            return Results.Ok(dto);
        }).WithName("GetModuleNetworkInterfaces")
        .Produces<InterfaceSelection>(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status404NotFound);

        group.MapPut("/{moduleName}/network-interfaces", async (
            string moduleName,
            InterfaceSelectionRequest request,
            IModuleLoader moduleLoader,
            INetworkInterfaceRepository networkInterfaceRepository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Discovery module '{moduleName}' not found" });
            }

            var systemInterfaces = await networkInterfaceRepository.GetAllAsync(cancellationToken);
            // The set ignores case so that request ids are checked with the same case-insensitive
            // rule the GET route uses to mark interfaces as selected.
            var validInterfaceIds = systemInterfaces.Select(ni => ni.Id)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Left as null when SelectAll is true, which tells the loader to use all interfaces;
            // any ids sent alongside SelectAll are ignored.
            IReadOnlyList<string>? interfaceIdsToSet = null;
            if (!request.SelectAll)
            {
                // With SelectAll false and no ids, an empty array is stored, which the GET route
                // reports as nothing selected rather than all selected.
                if (request.SelectedInterfaceIds == null || request.SelectedInterfaceIds.Count == 0)
                {
                    interfaceIdsToSet = Array.Empty<string>();
                }
                else
                {
                    // Every unknown id is gathered so the 400 response lists all of them at once.
                    // Nothing is stored when any id is rejected.
                    var invalidIds = request.SelectedInterfaceIds.Where(id => !validInterfaceIds.Contains(id)).ToList();
                    if (invalidIds.Count > 0)
                    {
                        return Results.BadRequest(new
                        {
                            error = "Invalid network interface IDs",
                            invalidIds
                        });
                    }
                    // The ids are stored as sent, keeping their casing and any duplicates; later
                    // reads compare them without regard to case.
                    interfaceIdsToSet = request.SelectedInterfaceIds;
                }
            }

            await moduleLoader.SetModuleNetworkInterfaceIdsAsync(module.Name, interfaceIdsToSet, cancellationToken);

            // The event carries the request's ids, or null for select-all, and is sent only after
            // the selection was saved.
            await telemetryService.RecordEventAsync("module.interfaces.changed", new
            {
                moduleName = module.Name,
                selectAll = request.SelectAll,
                selectedInterfaceIds = request.SelectAll ? null : request.SelectedInterfaceIds
            }, cancellationToken);

            // Reads the selection back from the loader instead of reusing the request, so the
            // response shows what was actually stored.
            var selectedIds = await moduleLoader.GetModuleNetworkInterfaceIdsAsync(module.Name, cancellationToken);

            var dto = new InterfaceSelection
            {
                ModuleName = module.Name,
                AllSelected = selectedIds == null,
                Interfaces = systemInterfaces.Select(ni => new DiscoveredInterface
                {
                    Id = ni.Id,
                    Name = ni.Name,
                    Description = ni.Description,
                    IpAddress = ni.IpAddress,
                    MacAddress = ni.MacAddress,
                    IsSelected = selectedIds == null ||
                               selectedIds.Contains(ni.Id, StringComparer.OrdinalIgnoreCase),
                    FilterReason = ni.FilterReason
                }).ToList()
            };

            return Results.Ok(dto);
        }).WithName("SetModuleNetworkInterfaces")
        .Produces<InterfaceSelection>(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status400BadRequest)
        .Produces(StatusCodes.Status404NotFound);

        group.MapGet("/{moduleName}/configuration", async (
            string moduleName,
            IModuleLoader moduleLoader,
            IModuleConfigurationRepository configRepository,
            CancellationToken cancellationToken) =>
        {
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Module '{moduleName}' not found" });
            }

            // Returns the module's whole key/value set; the DTO passes it through unchanged.
            var configuration = await configRepository.GetAllAsync(module.Name, cancellationToken);

            var dto = new ModuleConfigurationDto
            {
                ModuleName = module.Name,
                Configuration = configuration
            };

            return Results.Ok(dto);
        }).WithName("GetModuleConfiguration")
        .Produces<ModuleConfigurationDto>(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status404NotFound);

        group.MapPut("/{moduleName}/configuration/{key}", async (
            string moduleName,
            string key,
            ValueWrapper request,
            IModuleLoader moduleLoader,
            IModuleConfigurationRepository configRepository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Module '{moduleName}' not found" });
            }

            // Empty or whitespace-only values are rejected with 400; the DELETE route below
            // removes a key.
            if (string.IsNullOrWhiteSpace(request.Value))
            {
                return Results.BadRequest(new { error = "Value cannot be empty" });
            }

            // Get old value before updating
            var currentConfig = await configRepository.GetAllAsync(module.Name, cancellationToken);
            // When the key is absent, oldValue stays null, so the event for a newly added key
            // reports a null old value. Whether the key's casing matters depends on the comparer
            // of the dictionary the repository returns.
            currentConfig.TryGetValue(key, out var oldValue);

            // Stores the value under the route key exactly as given; only the module name has its
            // casing normalised by the lookup above.
            await configRepository.SetValueAsync(module.Name, key, request.Value, cancellationToken);

            // Record telemetry event
            await telemetryService.RecordEventAsync("module.config.changed", new
            {
                moduleName = module.Name,
                key = key,
                oldValue = oldValue,
                newValue = request.Value
            }, cancellationToken);

            // Echoes the stored value rather than re-reading it from the repository.
            return Results.Ok(new { moduleName = module.Name, key = key, value = request.Value });
        }).WithName("SetModuleConfigurationValue")
        .Produces(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status400BadRequest)
        .Produces(StatusCodes.Status404NotFound);

        group.MapDelete("/{moduleName}/configuration/{key}", async (
            string moduleName,
            string key,
            IModuleLoader moduleLoader,
            IModuleConfigurationRepository configRepository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Module '{moduleName}' not found" });
            }

            // The repository reports whether a value was actually removed. When it was not, the
            // route returns 404 and records no telemetry.
            var removed = await configRepository.DeleteValueAsync(module.Name, key, cancellationToken);

            if (!removed)
            {
                return Results.NotFound(new { error = $"Configuration key '{key}' not found for module '{module.Name}'" });
            }

            // Record telemetry event
            await telemetryService.RecordEventAsync("module.config.deleted", new
            {
                moduleName = module.Name,
                key = key
            }, cancellationToken);

            return Results.Ok(new { moduleName = module.Name, key = key, deleted = true });
        }).WithName("DeleteModuleConfigurationValue")
        .Produces(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status404NotFound);

        group.MapGet("/{moduleName}/logging", (string moduleName, IModuleLoader moduleLoader) =>
        {
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Module '{moduleName}' not found" });
            }

            // The configuration object may be null here, so each sub-logger falls back to its
            // DefaultEnabled. When the object exists, Get also returns DefaultEnabled for a key
            // that was never set.
            var moduleConfig = moduleLoader.GetModuleConfiguration(module.Name);
            var subLoggers = module.DiagnosticSubLoggers.Select(d => new LoggerSetting
            {
                Name = d.Name,
                Description = d.Description,
                Enabled = moduleConfig?.Get<bool>("DiagnosticLog." + d.Name, d.DefaultEnabled) ?? d.DefaultEnabled
            }).ToList();

            // Lists every sub-logger the module declares, whether or not it has ever been changed.
            return Results.Ok(new LoggerModuleSettings { ModuleName = module.Name, SubLoggers = subLoggers });
        }).WithName("GetModuleLogging")
        .Produces<LoggerModuleSettings>(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status404NotFound);

        group.MapPut("/{moduleName}/logging", async (
            string moduleName,
            LoggingSettingsRequest request,
            IModuleLoader moduleLoader,
            CancellationToken cancellationToken) =>
        {
            var module = moduleLoader.GetDiscoveryModules()
                .FirstOrDefault(m => m.Name.Equals(moduleName, StringComparison.OrdinalIgnoreCase));

            if (module == null)
            {
                return Results.NotFound(new { error = $"Module '{moduleName}' not found" });
            }

            var moduleConfig = moduleLoader.GetModuleConfiguration(module.Name);
            // Unlike the GET route, this one needs the configuration object to write values, so a
            // missing object ends the request with 404.
            if (moduleConfig == null)
            {
                return Results.NotFound(new { error = $"Module '{moduleName}' configuration not available" });
            }

            // Names are matched ignoring case, so "Packets" in a request matches a declared
            // "packets".
            var validNames = module.DiagnosticSubLoggers.Select(d => d.Name).ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Entries are checked and written one at a time, in request order, and the first
            // unknown name returns 400. Sub-loggers not named in the request keep their current
            // setting.
            foreach (var sub in request.SubLoggers)
            {
                if (!validNames.Contains(sub.Name))
                {
                    return Results.BadRequest(new { error = $"Unknown sub-logger '{sub.Name}'" });
                }

                // The key is built from the name as the request spelled it, in the same
                // "DiagnosticLog.{name}" form the readers below use.
                await moduleConfig.SetAsync($"DiagnosticLog.{sub.Name}", sub.Enabled, cancellationToken);
            }

            // Reads every flag back through Get after the writes, so the response holds the stored
            // values with defaults for untouched entries.
            var subLoggers = module.DiagnosticSubLoggers.Select(d => new LoggerSetting
            {
                Name = d.Name,
                Description = d.Description,
                Enabled = moduleConfig.Get<bool>("DiagnosticLog." + d.Name, d.DefaultEnabled)
            }).ToList();

            return Results.Ok(new LoggerModuleSettings { ModuleName = module.Name, SubLoggers = subLoggers });
        }).WithName("SetModuleLogging")
        .Produces<LoggerModuleSettings>(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status400BadRequest)
        .Produces(StatusCodes.Status404NotFound);

        // Returns the original builder, not the group, so that later registrations start from the
        // root again.
        return app;
    }
}
