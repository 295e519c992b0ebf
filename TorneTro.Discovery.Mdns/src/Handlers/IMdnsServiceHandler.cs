namespace TorneTro.Discovery.Mdns.Handlers;

using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;

/// <summary>
/// A protocol handler of the MDNS-SD module: names the service type it browses for, recognises the
/// devices found under it and fetches their detailed information.
/// </summary>
public interface IMdnsServiceHandler
{
    /// <summary>DNS-SD service type browsed for this handler (e.g. "_bwp-tinfo._tcp.local").</summary>
    string ServiceType { get; }

    /// <summary>Name written to <see cref="DeviceInformation.ProvidedBy"/>; picks the handler in CreateDeviceModel.</summary>
    string HandlerName { get; }

    string DeviceModelVersion { get; }

    void Initialize(Serilog.ILogger logger, IModuleConfiguration configuration);

    void UpdateDiagnosticLogger(Serilog.ILogger? diagnosticLogger);

    Task ShutdownAsync(CancellationToken ct);

    bool CanHandle(DiscoveredDevice device);

    Task<(DeviceInformation Information, DevicePresenceStatus Presence)> GetInformationAsync(
        DiscoveredDevice device,
        CancellationToken ct,
        Serilog.ILogger? scopedDiagnosticLogger = null);

    /// <summary>
    /// All results one device yields. A device that stands for several (e.g. nodes behind it) returns
    /// one item each, with <see cref="MdnsHandlerResult.OverrideDevice"/> set; by default the single
    /// result of <see cref="GetInformationAsync"/>.
    /// </summary>
    async Task<IReadOnlyList<MdnsHandlerResult>> GetAllInformationAsync(
        DiscoveredDevice device,
        CancellationToken ct,
        Serilog.ILogger? scopedDiagnosticLogger = null)
    {
        var (information, presence) = await GetInformationAsync(device, ct, scopedDiagnosticLogger).ConfigureAwait(false);
        return [new MdnsHandlerResult(information, presence)];
    }

    object? CreateDeviceModel(DeviceInformation information);
}

/// <summary>One handler result: the information (if any), its presence status and an optional device identity override.</summary>
public sealed record MdnsHandlerResult(
    DeviceInformation? Info,
    DevicePresenceStatus Status,
    DiscoveredDevice? OverrideDevice = null);
