/*
 * Pairs a discovered device with its permanent id and presence status, which initializers must
 * set, plus optional detail.
 */
using TorneTro.Modules.Cache;

namespace TorneTro.Modules.Models;

public record DiscoveredDeviceResult
{
    public required DiscoveredDevice Device { get; init; }

    public DeviceInformation? Information { get; init; } = null;

    public required string PermanentId { get; init; }

    public required DevicePresenceStatus Status { get; init; }
}
