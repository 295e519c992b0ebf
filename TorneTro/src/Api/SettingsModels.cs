using TorneTro.Models;

namespace TorneTro.Api;

/// <summary>
/// Contents of a settings export file; the import endpoint reads the same shape back.
/// </summary>
internal sealed class ExportData
{
    public DateTime ExportedAt { get; init; }
    public string Version { get; init; } = string.Empty;
    public UserSettings? Settings { get; init; }
    public List<NetworkInterfaceInfo?>? NetworkInterfaces { get; init; }
    public List<KnownDeviceInfo?>? KnownDevices { get; init; }
}
