/*
 * Serves HTTP endpoints under one route group for reading, updating, exporting and importing
 * discovery settings. Update and import check the discovery window against the UserSettings bounds
 * before anything is saved. Export gathers settings, network interfaces and known devices into one
 * JSON file. Import reads a file of that shape back with the same serializer options, then writes
 * settings, interface selections and devices in that order. Update and successful import each
 * record a telemetry event after saving.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using TorneTro.Data;
using TorneTro.Models;
using TorneTro.Telemetry;
using TorneTro.Validation;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace TorneTro.Api;

public static class SettingsEndpoints
{
    /// <summary>
    /// Shared by export and import, so an exported file reads back: camelCase names, names read
    /// without regard to case, indented output.
    /// </summary>
    private static readonly Lazy<JsonSerializerOptions> ExportJsonOptions = new(() => new JsonSerializerOptions(JsonSerializerDefaults.Web)
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    });

    /// <summary>
    /// Registers all four routes and returns the builder so that calls to map further endpoints can
    /// be chained.
    /// </summary>
    public static IEndpointRouteBuilder MapSettingsEndpoints(this IEndpointRouteBuilder app)
    {
        var group = app.MapGroup("/api/v2/settings");

        group.MapGet("/", async (IUserSettingsRepository userSettingsRepository, CancellationToken cancellationToken) =>
        {
            var settings = await userSettingsRepository.GetAsync(cancellationToken);
            // With nothing stored yet, a default UserSettings is returned rather than an empty
            // body.
            return Results.Ok(settings ?? new UserSettings());
        })
        .WithName("GetSettings")
        .Produces<UserSettings>(StatusCodes.Status200OK);

        group.MapPut("/", async (DiscoverySettings request, IUserSettingsRepository userSettingsRepository, ITelemetryService telemetryService, CancellationToken cancellationToken) =>
        {
            var errors = new List<string>();

            // The request is compared against UserSettings.MinDiscoveryWindowSeconds and
            // MaxDiscoveryWindowSeconds, both ends inclusive; a value equal to either bound
            // passes.
            if (request.DiscoveryWindowSeconds < UserSettings.MinDiscoveryWindowSeconds || request.DiscoveryWindowSeconds > UserSettings.MaxDiscoveryWindowSeconds)
                errors.Add("discoveryWindowSeconds must be between 15 and 300");

            if (errors.Count > 0)
                return Results.BadRequest(new ErrorResponse2 { Error = "Validation failed", Details = errors });

            // Read-modify-write: only the window and the timestamp change, and every other stored
            // field is kept.
            var settings = await userSettingsRepository.GetAsync(cancellationToken) ?? new UserSettings();
            // Captured before the overwrite so the telemetry event can report both the old and the
            // new value.
            var oldWindow = settings.DiscoveryWindowSeconds;

            settings.DiscoveryWindowSeconds = request.DiscoveryWindowSeconds;
            settings.LastModified = DateTime.UtcNow;
            await userSettingsRepository.SaveAsync(settings, cancellationToken);

            // Telemetry runs only after SaveAsync completes, so an event is recorded only once the
            // change is saved.
            await telemetryService.RecordEventAsync("settings.changed",
                new { Setting = "DiscoveryWindowSeconds", OldValue = oldWindow.ToString(), NewValue = request.DiscoveryWindowSeconds.ToString() },
                cancellationToken);

            return Results.Ok(settings);
        })
        .WithName("UpdateSettings")
        .Produces<UserSettings>(StatusCodes.Status200OK)
        .Produces<ErrorResponse2>(StatusCodes.Status400BadRequest);

        group.MapGet("/export", async (IUserSettingsRepository userSettingsRepository, INetworkInterfaceRepository networkInterfaceRepository, IKnownDeviceRepository knownDeviceRepository, CancellationToken cancellationToken) =>
        {
            var settings = await userSettingsRepository.GetAsync(cancellationToken);
            var networkInterfaces = await networkInterfaceRepository.GetAllAsync(cancellationToken);
            var knownDevices = await knownDeviceRepository.GetAllAsync(cancellationToken);

            // Interfaces and devices are copied into the Info shapes, so only the listed fields
            // appear in the file.
            var exportData = new ExportData
            {
                ExportedAt = DateTime.UtcNow,
                Version = "1.0",
                Settings = settings ?? new UserSettings(),
                NetworkInterfaces = networkInterfaces.Select(ni => new NetworkInterfaceInfo
                {
                    Id = ni.Id,
                    Name = ni.Name,
                    IsSelected = ni.IsSelected
                }).ToList(),
                KnownDevices = knownDevices.Select(kd => new KnownDeviceInfo
                {
                    ModuleName = kd.ModuleName,
                    Address = kd.Address,
                    Description = kd.Description,
                    IsEnabled = kd.IsEnabled
                }).ToList()
            };

            var json = JsonSerializer.Serialize(exportData, ExportJsonOptions.Value);
            var bytes = Encoding.UTF8.GetBytes(json);
            // The name carries the export time in UTC down to the second, so repeated exports get
            // distinct names unless two fall in the same second.
            var fileName = $"discovery-settings-{DateTime.UtcNow:yyyyMMdd-HHmmss}.json";

            return Results.File(bytes, "application/json", fileName);
        })
        .WithName("ExportSettings")
        .Produces(StatusCodes.Status200OK, contentType: "application/json");

        group.MapPost("/import", async (HttpRequest request, IUserSettingsRepository userSettingsRepository, INetworkInterfaceRepository networkInterfaceRepository, IKnownDeviceRepository knownDeviceRepository, ITelemetryService telemetryService, CancellationToken cancellationToken) =>
        {
            // Requests that are not form posts are refused before the form is read.
            if (!request.HasFormContentType)
                return Results.BadRequest(new { error = "Content type must be multipart/form-data" });

            var form = await request.ReadFormAsync(cancellationToken);
            var file = form.Files.GetFile("file");

            if (file == null || file.Length == 0)
                return Results.BadRequest(new { error = "No file uploaded" });

            ExportData? importData;
            try
            {
                using var stream = file.OpenReadStream();
                // Only JsonException becomes a 400 here; any other exception from reading the
                // stream is not caught.
                importData = await JsonSerializer.DeserializeAsync<ExportData>(stream, ExportJsonOptions.Value, cancellationToken);
            }
            catch (JsonException)
            {
                return Results.BadRequest(new { error = "Invalid JSON format" });
            }

            // The settings section is required, while the interface and device lists may be
            // absent.
            if (importData == null || importData.Settings == null)
                return Results.BadRequest(new { error = "Failed to parse settings file" });

            if (importData.Settings.DiscoveryWindowSeconds < UserSettings.MinDiscoveryWindowSeconds || importData.Settings.DiscoveryWindowSeconds > UserSettings.MaxDiscoveryWindowSeconds)
                return Results.BadRequest(new { error = "discoveryWindowSeconds must be between 15 and 300" });

            var currentSettings = await userSettingsRepository.GetAsync(cancellationToken) ?? new UserSettings();
            // Worked out before the save, since afterwards the stored value would already be the
            // imported one.
            var windowChanged = currentSettings.DiscoveryWindowSeconds != importData.Settings.DiscoveryWindowSeconds;
            importData.Settings.LastModified = DateTime.UtcNow;
            // The imported settings object replaces the stored one as a whole, not field by field.
            await userSettingsRepository.SaveAsync(importData.Settings, cancellationToken);

            var interfacesImported = 0;
            // Interface ids with no matching stored record are skipped; no new interfaces are
            // created from the file.
            foreach (var netInterface in importData.NetworkInterfaces ?? [])
            {
                if (netInterface == null)
                    continue;

                var existing = await networkInterfaceRepository.GetByIdAsync(netInterface.Id, cancellationToken);
                // Only a change in selection counts toward the total, so re-importing an unchanged
                // file counts zero interfaces.
                if (existing != null && existing.IsSelected != netInterface.IsSelected)
                {
                    existing.IsSelected = netInterface.IsSelected;
                    existing.LastSeen = DateTime.UtcNow;
                    await networkInterfaceRepository.SaveAsync(existing, cancellationToken);
                    interfacesImported++;
                }
            }

            var devicesImported = 0;
            foreach (var device in importData.KnownDevices ?? [])
            {
                // Devices with an invalid module name or address are dropped one by one without
                // failing the whole import.
                if (device == null ||
                    !SettingsValidation.IsValidModuleName(device.ModuleName) ||
                    !NetworkValidation.IsValidDeviceAddress(device.Address))
                    continue;

                var knownDevice = new KnownDevice
                {
                    ModuleName = device.ModuleName,
                    Address = device.Address,
                    Description = device.Description,
                    IsEnabled = device.IsEnabled
                };

                // Only calls that return a non-null result are counted as imported devices.
                var result = await knownDeviceRepository.AddAsync(knownDevice, cancellationToken);
                if (result != null)
                    devicesImported++;
            }

            // The counts cover only the interfaces that changed and the devices that were added,
            // not every entry in the file.
            await telemetryService.RecordEventAsync("settings.imported",
                new { InterfacesImported = interfacesImported, DevicesImported = devicesImported, SettingsChanged = windowChanged },
                cancellationToken);

            return Results.Ok(new { message = "Settings imported successfully" });
        })
        .WithName("ImportSettings")
        .Accepts<IFormFile>("multipart/form-data")
        .Produces(StatusCodes.Status200OK)
        .Produces(StatusCodes.Status400BadRequest);

        return app;
    }
}
