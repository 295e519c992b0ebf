namespace TorneTro.Services;

/// <summary>
/// Disposition for a single network interface when filtering interfaces for discovery.
/// </summary>
public enum NetworkInterfaceDisposition
{
    /// <summary>
    /// Included is the first member, so an uninitialized disposition reads as Included rather than
    /// as a skip reason.
    /// </summary>
    Included,
    Loopback,
    Tunnel,
    VirtualAdapter,
    LinkDown,
    NoIpv4
}
