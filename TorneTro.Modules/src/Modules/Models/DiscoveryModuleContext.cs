/*
 * Input for a discovery module's InitializeAsync. Interfaces and known devices default to empty
 * sequences, while logger, configuration and diagnostic manager may be null.
 */
using Welvitec.Diagnostics;

using TorneTro.Models;

using Serilog;

namespace TorneTro.Modules.Models;

public class DiscoveryModuleContext
{
    public IEnumerable<NetworkInformation> NetworkInterfaces { get; init; } = [];

    public ILogger? Logger { get; init; } = null;

    public IModuleConfiguration? Configuration { get; init; } = null;

    public IEnumerable<KnownDeviceEntry> KnownDevices { get; init; } = [];

    public DiagnosticLogManager? DiagnosticLogManager { get; init; } = null;
}
