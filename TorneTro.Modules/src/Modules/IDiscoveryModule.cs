using Welvitec.Diagnostics;

using TorneTro.Models;
using TorneTro.Modules.Models;

using Semver;

namespace TorneTro.Modules;

/// <summary>
/// Contract for a pluggable discovery module; the host supplies interfaces, known devices, logging
/// and configuration.
/// </summary>
public interface IDiscoveryModule
{
    string Name { get; }
    string Description { get; }
    SemVersion Version { get; }

    IReadOnlyList<string> SupportedProtocols { get; }
    IReadOnlyList<SubLoggerDescriptor> DiagnosticSubLoggers { get; }

    Task InitializeAsync(DiscoveryModuleContext context, CancellationToken cancellationToken);
    Task ShutdownAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Interfaces may change after InitializeAsync, so the host can push a fresh set here.
    /// </summary>
    void UpdateNetworkInterfaces(IEnumerable<NetworkInformation> interfaces);
    void UpdateKnownDevices(IEnumerable<KnownDeviceEntry> knownDevices);

    /// <summary>
    /// Each result carries the device, its presence status and a permanent id; the token ends the
    /// stream.
    /// </summary>
    IObservable<DiscoveredDeviceResult> StartDiscovery(CancellationToken cancellationToken);

    object CreateDeviceModel(DeviceInformation information);

    /// <summary>
    /// Prefix for the module's log file name.
    /// </summary>
    string LogFilePrefix => Name;

    /// <summary>
    /// Override to support link-local-only interfaces (169.254.x.x / fe80::).
    /// </summary>
    bool AcceptsLinkLocalOnly => false;

    /// <summary>
    /// Checks whether this module can use the given network interface
    /// based on declared interface requirements.
    /// </summary>
    bool CanUseInterface(NetworkInformation iface) => iface.FilterReason switch
    {
        null => true,
        "LinkLocalOnly" => AcceptsLinkLocalOnly,
        _ => false
    };
}
