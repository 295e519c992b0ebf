using TorneTro.Modules.Models;

namespace TorneTro.Modules.Cache;

/// <summary>
/// Unified device model stored in cache with source attribution.
/// </summary>
public class CachedDevice
{
    /// <summary>
    /// Gets or sets the unique device identifier.
    /// </summary>
    public string UniqueId { get; init; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the device IP address.
    /// </summary>
    public string IpAddress { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the hostname (if available).
    /// </summary>
    public string Hostname { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the device type.
    /// </summary>
    public string DeviceType { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the discovery source provider name.
    /// </summary>
    public string DiscoveredBy { get; init; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the information source provider name.
    /// </summary>
    public string ProvidedBy { get; set; } = string.Empty;
    
    /// <summary>
    /// Gets or sets the timestamp when first discovered.
    /// </summary>
    public DateTime FirstSeen { get; init; } = DateTime.UtcNow;
    
    /// <summary>
    /// Gets or sets the timestamp of last observation.
    /// </summary>
    public DateTime LastSeen { get; set; } = DateTime.UtcNow;
    
    /// <summary>
    /// Gets or sets the presence status.
    /// </summary>
    public DevicePresenceStatus Status { get; set; }
    
    /// <summary>
    /// Gets or sets the cycle ID when last observed.
    /// </summary>
    public Guid LastSeenInCycle { get; set; }
    
    /// <summary>
    /// Gets or sets the basic attributes (always available).
    /// </summary>
    public Dictionary<string, string> BasicAttributes { get; set; } = new();
    
    /// <summary>
    /// Gets or sets the resolved device information (may be null).
    /// </summary>
    public DeviceInformation? Information { get; set; }
}
