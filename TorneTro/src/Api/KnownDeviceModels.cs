using TorneTro.Models;

namespace TorneTro.Api;

/// <summary>
/// A stored known device, as returned by the API (also named DeviceRecord).
/// </summary>
internal sealed class KnownDeviceDto
{
    public int Id { get; init; }
    public string ModuleName { get; init; } = string.Empty;
    public string Address { get; init; } = string.Empty;
    public string? Description { get; init; }
    public bool IsEnabled { get; init; }
}

/// <summary>
/// A list of known devices.
/// </summary>
internal sealed class DeviceList
{
    public List<KnownDeviceDto> Devices { get; init; } = new();
}

/// <summary>
/// A known device to add, or one entry of a settings export (also named KnownDeviceInfo).
/// </summary>
internal sealed class DeviceEditModel
{
    public string ModuleName { get; init; } = string.Empty;
    public string Address { get; init; } = string.Empty;
    public string? Description { get; init; }
    public bool IsEnabled { get; init; } = true;
}

/// <summary>
/// New values for a known device whose module is already given.
/// </summary>
internal sealed class DeviceChange
{
    public string Address { get; init; } = string.Empty;
    public string? Description { get; init; }
    public bool IsEnabled { get; init; } = true;
}

/// <summary>
/// The full set of known devices for one module.
/// </summary>
internal sealed class DeviceCollection
{
    public List<DeviceChange> Devices { get; init; } = new();
}

internal static class KnownDeviceExtensions
{
    public static KnownDeviceDto ToDto(this KnownDevice device) => new()
    {
        Id = device.Id,
        ModuleName = device.ModuleName,
        Address = device.Address,
        Description = device.Description,
        IsEnabled = device.IsEnabled
    };
}
