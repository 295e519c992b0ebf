using System.Net;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// One answer to a Renvidex UDP discovery request: where the device is and the BOA TCP port it
/// reported, with the interface the answer came in on.
/// </summary>
internal sealed class RenvidexDiscoveryResult
{
    public required IPAddress IpAddress { get; init; }

    /// <summary>
    /// BOA TCP port from the device's discovery response.
    /// </summary>
    public int Port { get; init; }

    public string InterfaceId { get; init; } = string.Empty;
    public string InterfaceName { get; init; } = string.Empty;
}
