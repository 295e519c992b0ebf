/*
 * Checks the default CanUseInterface of IDiscoveryModule, reached through a module whose members
 * have empty or trivial bodies. An interface with a null FilterReason is usable, and one with
 * LinkLocalOnly or Loopback is not.
 */
using Semver;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Models;
using Welvitec.Diagnostics;

namespace TorneTro.Tests.Diagnostics;

public class ModuleContractTests
{
    /// <summary>
    /// Declares no CanUseInterface of its own, so the call in the test goes to the interface's
    /// default implementation.
    /// </summary>
    private sealed class PlainModule : IDiscoveryModule
    {
        public string Name => "plain";
        public string Description => "";
        public SemVersion Version => new(1, 0, 0);
        public IReadOnlyList<string> SupportedProtocols => [];
        public IReadOnlyList<SubLoggerDescriptor> DiagnosticSubLoggers => [];
        public Task InitializeAsync(DiscoveryModuleContext context, CancellationToken cancellationToken) => Task.CompletedTask;
        public Task ShutdownAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        public void UpdateNetworkInterfaces(IEnumerable<NetworkInformation> interfaces) { }
        public void UpdateKnownDevices(IEnumerable<KnownDeviceEntry> knownDevices) { }
        public IObservable<DiscoveredDeviceResult> StartDiscovery(CancellationToken cancellationToken) => throw new NotSupportedException();
        public object CreateDeviceModel(DeviceInformation information) => information;
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData("LinkLocalOnly", false)]
    [InlineData("Loopback", false)]
    public void DefaultInterfaceFilterFollowsFilterReason(string? reason, bool usable)
    {
        // Typed as the interface because C# only allows a default interface method to be called
        // through an interface-typed reference.
        IDiscoveryModule module = new PlainModule();
        Assert.Equal(usable, module.CanUseInterface(new NetworkInformation { FilterReason = reason }));
    }
}
