/*
 * Data transfer shapes for a workplace device. The outer object nests workplace identifiers and an
 * optional proxy description, and the proxy description nests the endpoint it is reached through.
 */
namespace TorneTro.Api.Dto;

public sealed class WorkplaceDeviceModelDto
{
    /// <summary>
    /// Defaults to "1.0" when an initializer leaves it out. The other reference properties here
    /// have no default and stay null.
    /// </summary>
    public string ModelVersion { get; init; } = "1.0";

    public string EphemeralId { get; init; }

    public Dictionary<string, bool> Capabilities { get; init; }

    public WorkplaceInformationModelDto WorkplaceInformation { get; init; }

    public ProxyDeviceModelDto ProxyDevice { get; init; }
}

public sealed class WorkplaceInformationModelDto
{
    public string DeviceId { get; init; }

    public string OrgId { get; init; }

    public string LocationId { get; init; }
}

public sealed class ProxyDeviceModelDto
{
    public ProxyEndpointModelDto Endpoint { get; init; }

    public string ProxiedIp { get; init; }

    public string ProxiedHost { get; init; }
}

public sealed class ProxyEndpointModelDto
{
    public string Host { get; init; }

    public string Ip { get; init; }

    /// <summary>
    /// Nullable, so an endpoint can leave the port out rather than report zero.
    /// </summary>
    public int? Port { get; init; }
}
