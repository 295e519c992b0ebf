using TorneTro.Models;

namespace TorneTro.Services;

/// <summary>
/// Service for scanning network interfaces with IPv4 support
/// </summary>
public interface INetworkScanner
{
    /// <summary>
    /// Scans all network interfaces and returns those with IPv4 support
    /// </summary>
    /// <returns>List of network interface information for IPv4-capable interfaces</returns>
    IReadOnlyList<NetworkInformation> ScanInterfaces();

    /// <summary>
    /// Enumerates all network interfaces including those without IPv4, for display purposes
    /// </summary>
    IReadOnlyList<NetworkInterfaceInventoryEntry> EnumerateInterfaceInventory();
}
