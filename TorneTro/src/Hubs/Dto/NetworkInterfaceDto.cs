/*
 * Carries one network interface's identity, address and selection state to SignalR clients as an
 * init-only object; its non-nullable strings default to empty, not null.
 */
namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible representation of a discovered network interface.
/// </summary>
public sealed class NetworkInterfaceDto
{
    public string Id { get; init; } = string.Empty;
    public string Name { get; init; } = string.Empty;
    public string? Description { get; init; }
    public string IpAddress { get; init; } = string.Empty;
    public string? MacAddress { get; init; }
    public bool IsSelected { get; init; }
    /// <summary>
    /// A string, not a DateTime, so whoever builds this object sets its text format.
    /// </summary>
    public string LastSeen { get; init; } = string.Empty;
    public string? FilterReason { get; init; }
}
