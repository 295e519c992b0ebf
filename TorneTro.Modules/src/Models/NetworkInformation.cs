/*
 * Mutable description of one network interface. A new instance starts selected, with "{}" as
 * interface data and both timestamps set to the UTC time of creation.
 */
namespace TorneTro.Models;

public sealed class NetworkInformation
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string IpAddress { get; set; } = string.Empty;
    public bool IsSelected { get; set; } = true;
    public string InterfaceData { get; set; } = "{}";
    public DateTime LastSeen { get; set; } = DateTime.UtcNow;
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public string? Description { get; set; }
    public string? MacAddress { get; set; }
    /// <summary>
    /// In CanUseInterface, null lets every module use the interface, and "LinkLocalOnly" lets only
    /// modules that accept link-local use it.
    /// </summary>
    public string? FilterReason { get; set; }
}
