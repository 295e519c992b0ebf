/*
 * Builds a health snapshot from the stored service info, the selected network interfaces, the
 * known device count and the number of discovery modules the loader reports. The three repository
 * reads are awaited one after another, and the response is assembled only after all of them
 * finish. Missing service info does not fail the call: the text fields get placeholder strings,
 * the status reports Red and the uptime stays null.
 */
namespace TorneTro.Api.Health;

using TorneTro.Data;
using TorneTro.Modules.Loading;
using TorneTro.Models;

/// <summary>
/// Service for retrieving service health and operational information.
/// </summary>
public sealed class HealthService : IHealthService
{
    /// <summary>
    /// The repositories and module loader come in through the constructor and are only read here,
    /// never reassigned.
    /// </summary>
    private readonly IServiceInfoRepository serviceInfoRepository;
    private readonly INetworkInterfaceRepository networkInterfaceRepository;
    private readonly IKnownDeviceRepository knownDeviceRepository;
    private readonly IModuleLoader moduleLoader;

    /// <summary>
    /// Initializes a new instance of the <see cref="HealthService"/> class.
    /// </summary>
    /// <param name="serviceInfoRepository">The service info repository.</param>
    /// <param name="networkInterfaceRepository">The network interface repository.</param>
    /// <param name="knownDeviceRepository">The known device repository.</param>
    /// <param name="moduleLoader">The module loader.</param>
    public HealthService(
        IServiceInfoRepository serviceInfoRepository,
        INetworkInterfaceRepository networkInterfaceRepository,
        IKnownDeviceRepository knownDeviceRepository,
        IModuleLoader moduleLoader)
    {
        this.serviceInfoRepository = serviceInfoRepository;
        this.networkInterfaceRepository = networkInterfaceRepository;
        this.knownDeviceRepository = knownDeviceRepository;
        this.moduleLoader = moduleLoader;
    }

    /// <inheritdoc />
    public async Task<HealthResponse> GetHealthAsync(CancellationToken cancellationToken = default)
    {
        // The serviceInfo value may be null, so each later use of it goes through the
        // null-conditional operator.
        var serviceInfo = await this.serviceInfoRepository.GetAsync(cancellationToken).ConfigureAwait(false);
        var selectedInterfaces = await this.networkInterfaceRepository.GetSelectedAsync(cancellationToken).ConfigureAwait(false);
        var deviceCount = await this.knownDeviceRepository.GetCountAsync(cancellationToken).ConfigureAwait(false);

        long? uptimeSeconds = null;
        // The comparison with true is needed because the null-conditional chain yields a nullable
        // bool, so a null serviceInfo and an unset start time both leave uptime null.
        if (serviceInfo?.UptimeStartedAt.HasValue == true)
        {
            // The cast truncates the fraction, so a start 90.7 seconds ago reports 90; a start
            // time later than now gives a negative value.
            uptimeSeconds = (long)(DateTime.UtcNow - serviceInfo.UptimeStartedAt.Value).TotalSeconds;
        }

        // Timestamp reads the clock again, so it can be slightly later than the moment used for
        // uptime; NetworkInterfaceCount counts only the selected interfaces.
        var response = new HealthResponse
        {
            Version = serviceInfo?.Version ?? "unknown",
            Build = serviceInfo?.Build ?? "unknown",
            Status = serviceInfo?.Status.ToString() ?? Models.ServiceStatus.Red.ToString(),
            StatusDescription = serviceInfo?.StatusDescription ?? "Service info not available",
            UptimeSeconds = uptimeSeconds,
            NetworkInterfaceCount = selectedInterfaces.Count,
            ModuleCount = this.moduleLoader.GetDiscoveryModules().Count(),
            DiscoveredDeviceCount = deviceCount,
            Timestamp = DateTime.UtcNow
        };

        return response;
    }
}
