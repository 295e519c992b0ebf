using TorneTro.Hubs.Dto;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;

namespace TorneTro.Hubs;

/// <summary>
/// Extension methods for converting domain models to DTOs for SignalR serialization.
/// </summary>
/// <seealso cref="DeviceDto"/>
/// <seealso cref="DeviceInformationDto"/>
public static class CachedDeviceExtensions
{
    /// <summary>
    /// Converts a <see cref="CachedDevice"/> to a <see cref="DeviceDto"/>.
    /// </summary>
    /// <param name="device">The cached device to convert.</param>
    /// <returns>
    /// A <see cref="DeviceDto"/> with identical information.
    /// </returns>
    public static DeviceDto ToDto(this CachedDevice device)
    {
        // Throws on null so a missing cache entry surfaces at the call site rather than as a null
        // reference deep inside serialization.
        ArgumentNullException.ThrowIfNull(device);

        // Each attribute dictionary is copied into a new instance, so the DTO handed to SignalR
        // does not share a dictionary with the cached device and later cache updates cannot alter
        // a payload already built. A device with no information maps to a null Information rather
        // than an empty object.
        return new DeviceDto
        {
            UniqueId = device.UniqueId,
            IpAddress = device.IpAddress,
            Hostname = device.Hostname,
            DeviceType = device.DeviceType,
            DiscoveredBy = device.DiscoveredBy,
            ProvidedBy = device.ProvidedBy,
            FirstSeen = device.FirstSeen,
            LastSeen = device.LastSeen,
            Status = device.Status.ToString(),
            BasicAttributes = new Dictionary<string, string>(device.BasicAttributes),
            Information = device.Information?.ToDto(),
        };
    }

    /// <summary>
    /// Converts a <see cref="DeviceInformation"/> to a <see cref="DeviceInformationDto"/>.
    /// </summary>
    /// <param name="information">The device information to convert.</param>
    /// <returns>
    /// A <see cref="DeviceInformationDto"/> with identical information.
    /// </returns>
    public static DeviceInformationDto ToDto(this DeviceInformation information)
    {
        // Only reached with a non-null value from the device mapping; direct callers get an
        // exception on null.
        ArgumentNullException.ThrowIfNull(information);

        // Capabilities, Configuration and Status are each copied for the same reason as the device
        // attributes.
        return new DeviceInformationDto
        {
            DeviceType = information.DeviceType,
            Manufacturer = information.Manufacturer,
            ModelNumber = information.ModelNumber,
            SerialNumber = information.SerialNumber,
            FirmwareVersion = information.FirmwareVersion,
            ProvidedBy = information.ProvidedBy,
            ProductFamily = information.ProductFamily,
            RetrievedAt = information.RetrievedAt,
            Capabilities = new Dictionary<string, string>(information.Capabilities),
            Configuration = new Dictionary<string, string>(information.Configuration),
            Status = new Dictionary<string, string>(information.Status),
        };
    }
}
