/*
 * Exposes a minimal API route group for listing, adding, bulk-replacing, updating and deleting
 * known devices, stored through IKnownDeviceRepository. Handlers that write data validate their
 * input with SettingsValidation and NetworkValidation before touching the repository. Failures
 * come back as ErrorResponse bodies or anonymous error objects. After a successful write, a
 * telemetry event may be recorded through ITelemetryService. Entities are shaped for responses
 * with ToDto, or on create with a DeviceRecord built by hand. Each handler gets its dependencies
 * and a CancellationToken by parameter injection and passes the token to every awaited call.
 */
using TorneTro.Data;
using TorneTro.Models;
using TorneTro.Telemetry;
using TorneTro.Validation;

namespace TorneTro.Api;

public static class KnownDeviceEndpoints
{
    /// <summary>
    /// Extension on the route builder, so it can be called in a chain during startup; it returns
    /// the same builder.
    /// </summary>
    public static IEndpointRouteBuilder MapKnownDeviceEndpoints(this IEndpointRouteBuilder app)
    {
        // The Location header in the add handler repeats this prefix as a literal string, so
        // changing the prefix means changing that string too.
        var group = app.MapGroup("/api/v2/known-devices");

        // Get all known devices across all modules
        group.MapGet("/", async (
            IKnownDeviceRepository repository,
            CancellationToken cancellationToken) =>
        {
            var entries = await repository.GetAllAsync(cancellationToken);

            return Results.Ok(new DeviceList
            {
                Devices = entries.Select(e => e.ToDto()).ToList()
            });
        })
        .WithName("GetAllKnownDevices")
        .Produces<DeviceList>();

        // Get known devices by module
        group.MapGet("/{moduleName}", async (
            string moduleName,
            IKnownDeviceRepository repository,
            CancellationToken cancellationToken) =>
        {
            var entries = await repository.GetByModuleAsync(moduleName, cancellationToken);

            return Results.Ok(new DeviceList
            {
                Devices = entries.Select(e => e.ToDto()).ToList()
            });
        })
        .WithName("GetKnownDevicesByModule")
        .Produces<DeviceList>();

        // Add a single known device
        group.MapPost("/", async (
            DeviceEditModel request,
            IKnownDeviceRepository repository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            // Module and address problems are collected rather than returned one at a time, so a
            // client sees both messages in a single 400 response.
            var errors = new List<string>();

            if (!SettingsValidation.IsValidModuleName(request.ModuleName))
            {
                errors.Add("ModuleName is invalid. Must start with a letter and contain only letters, digits, underscores, or hyphens.");
            }

            // The address is checked against the module name even when that name has just failed
            // its own check. The `!` relies on addressError being set whenever the check returns
            // false.
            if (!NetworkValidation.IsValidDeviceAddressForModule(request.ModuleName, request.Address, out var addressError))
            {
                errors.Add(addressError!);
            }

            if (errors.Count > 0)
            {
                return Results.BadRequest(new ErrorResponse
                {
                    Error = "Validation failed",
                    Details = errors
                });
            }

            var entry = new KnownDevice
            {
                ModuleName = request.ModuleName,
                Address = request.Address,
                Description = request.Description,
                IsEnabled = request.IsEnabled
            };

            var id = await repository.AddAsync(entry, cancellationToken);

            // A null id is how the repository signals that this ModuleName and Address pair
            // already exists; it maps to 409 and no telemetry is recorded.
            if (id is null)
            {
                return Results.Conflict(new ErrorResponse
                {
                    Error = "Duplicate entry",
                    Details = [$"A known device with ModuleName '{request.ModuleName}' and Address '{request.Address}' already exists."]
                });
            }

            // The event is recorded only after the insert succeeds, so a 400 or 409 response
            // leaves no telemetry.
            await telemetryService.RecordEventAsync("known.device.added", new
            {
                entry.ModuleName,
                entry.Address,
                entry.Description
            }, cancellationToken);

            // The response is built from the submitted entry plus the new id, with no second read
            // from the repository.
            var created = new DeviceRecord
            {
                Id = id.Value,
                ModuleName = entry.ModuleName,
                Address = entry.Address,
                Description = entry.Description,
                IsEnabled = entry.IsEnabled
            };

            return Results.Created($"/api/v2/known-devices/{id.Value}", created);
        })
        .WithName("AddKnownDevice")
        .Produces<DeviceRecord>(StatusCodes.Status201Created)
        .Produces<ErrorResponse>(StatusCodes.Status400BadRequest)
        .Produces<ErrorResponse>(StatusCodes.Status409Conflict);

        // Bulk replace known devices for a module (PUT semantics).
        group.MapPut("/{moduleName}", async (
            string moduleName,
            DeviceCollection request,
            IKnownDeviceRepository repository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            // The route's module name is checked first, and an invalid one returns early, so
            // per-device address errors are not reported for it.
            if (!SettingsValidation.IsValidModuleName(moduleName))
            {
                return Results.BadRequest(new ErrorResponse
                {
                    Error = "Validation failed",
                    Details = ["ModuleName is invalid. Must start with a letter and contain only letters, digits, underscores, or hyphens."]
                });
            }

            var errors = new List<string>();
            // Error numbers are 1-based: a bad address on the third device produces "Device 3: …".
            // An empty Devices list passes validation and goes to ReplaceByModuleAsync as an empty
            // set.
            for (int i = 0; i < request.Devices.Count; i++)
            {
                var entry = request.Devices[i];
                if (!NetworkValidation.IsValidDeviceAddressForModule(moduleName, entry.Address, out var addressError))
                {
                    errors.Add($"Device {i + 1}: {addressError}");
                }
            }

            if (errors.Count > 0)
            {
                return Results.BadRequest(new ErrorResponse
                {
                    Error = "Validation failed",
                    Details = errors
                });
            }

            // Every stored device takes its module from the route segment, not from the request
            // body.
            var devices = request.Devices
                .Select(entry => new KnownDevice
                {
                    ModuleName = moduleName,
                    Address = entry.Address,
                    Description = entry.Description,
                    IsEnabled = entry.IsEnabled
                })
                .ToList();

            var replaced = await repository.ReplaceByModuleAsync(moduleName, devices, cancellationToken);

            // This reuses the single-add event name, and the bulk case is told apart by Source
            // "bulk_replace" and the Count of devices the repository returned.
            await telemetryService.RecordEventAsync("known.device.added", new
            {
                ModuleName = moduleName,
                Source = "bulk_replace",
                Count = replaced.Count
            }, cancellationToken);

            // The response lists what the repository returned after the replace, not the request
            // body.
            return Results.Ok(new DeviceList
            {
                Devices = replaced.Select(e => e.ToDto()).ToList()
            });
        })
        .WithName("BulkReplaceKnownDevices")
        .Produces<DeviceList>()
        .Produces<ErrorResponse>(StatusCodes.Status400BadRequest);

        // Update a single known device by id
        group.MapPut("/{id:int}", async (
            int id,
            DeviceChange request,
            IKnownDeviceRepository repository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            // This route shares its pattern shape with the bulk PUT, but the int constraint gives
            // it precedence for numeric segments. Module names must start with a letter, so a
            // numeric segment could never be a valid module name.
            var existing = await repository.GetByIdAsync(id, cancellationToken);
            if (existing is null)
            {
                return Results.NotFound(new { error = "Known device not found" });
            }

            // This must be captured before IsEnabled is overwritten below, or the toggle event
            // could never fire.
            var enabledChanged = existing.IsEnabled != request.IsEnabled;

            // A null or blank Address keeps the stored one. A new address is validated against the
            // device's existing module, which this handler never changes.
            if (!string.IsNullOrWhiteSpace(request.Address))
            {
                if (!NetworkValidation.IsValidDeviceAddressForModule(existing.ModuleName, request.Address, out var addrError))
                {
                    return Results.BadRequest(new { error = addrError });
                }

                existing.Address = request.Address;
            }

            // Unlike Address, Description is replaced unconditionally, so a client must resend it
            // to keep its current value.
            existing.Description = request.Description;
            existing.IsEnabled = request.IsEnabled;

            await repository.UpdateAsync(existing, cancellationToken);

            // Only a flip of the enabled flag records an event; address or description changes
            // alone produce none.
            if (enabledChanged)
            {
                await telemetryService.RecordEventAsync("known.device.toggled", new
                {
                    existing.ModuleName,
                    existing.Address,
                    existing.IsEnabled
                }, cancellationToken);
            }

            return Results.Ok(existing.ToDto());
        })
        .WithName("UpdateKnownDevice")
        .Produces<KnownDeviceDto>()
        .Produces(StatusCodes.Status404NotFound);

        // Delete a single known device by id
        group.MapDelete("/{id:int}", async (
            int id,
            IKnownDeviceRepository repository,
            ITelemetryService telemetryService,
            CancellationToken cancellationToken) =>
        {
            // The device is read before deletion so its module and address are still available for
            // the telemetry event afterwards.
            var existing = await repository.GetByIdAsync(id, cancellationToken);
            var deleted = await repository.DeleteAsync(id, cancellationToken);

            // The 404 decision rests on DeleteAsync's result, not on whether the earlier lookup
            // found anything.
            if (!deleted)
            {
                return Results.NotFound(new { error = "Known device not found" });
            }

            // If the lookup returned null but the delete still succeeded, the handler responds 200
            // without recording an event.
            if (existing is not null)
            {
                await telemetryService.RecordEventAsync("known.device.removed", new
                {
                    existing.ModuleName,
                    existing.Address
                }, cancellationToken);
            }

            return Results.Ok(new { message = "Known device deleted" });
        })
        .WithName("DeleteKnownDevice")
        .Produces(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status404NotFound);

        // Returns the builder passed in, so further mappings can be chained after this call.
        return app;
    }
}
