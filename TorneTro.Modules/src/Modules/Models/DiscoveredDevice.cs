/*
 * Immutable record of a device as discovery first sees it, with address, names, an attribute map
 * and two timestamps set to UTC construction time. An optional presence status and prefetched data
 * default to null.
 */
using TorneTro.Modules.Cache;

namespace TorneTro.Modules.Models;

public record DiscoveredDevice
{
    public string UniqueId { get; init; } = string.Empty;

    public string IpAddress { get; init; } = string.Empty;

    public string Hostname { get; init; } = string.Empty;

    public string DeviceType { get; init; } = string.Empty;

    public string DiscoveredBy { get; init; } = string.Empty;

    public DateTime DiscoveredAt { get; init; } = DateTime.UtcNow;

    public DateTime LastSeen { get; init; } = DateTime.UtcNow;

    public Dictionary<string, string> BasicAttributes { get; init; } = [];

    public string ProvidedBy { get; init; } = string.Empty;

    public DevicePresenceStatus? InitialStatus { get; init; } = null;

    /// <summary>
    /// Typed as object, so any reader must know which type the producer stored.
    /// </summary>
    public object? PrefetchedData { get; init; } = null;
}
