/*
 * Internal shapes for the discovery status JSON. The initializers keep CurrentWindow, Settings and
 * Phase non-null by default, while LastCycle and CycleId may be null.
 */
using System.Text.Json.Serialization;
using TorneTro.Api.Dto;

namespace TorneTro.Api;

internal sealed class DiscoveryStatusDto
{
    public WindowStatusDto CurrentWindow { get; init; } = new WindowStatusDto();

    public DiscoveryCycleSummary? LastCycle { get; init; }

    public DiscoveryWindowOptions Settings { get; init; } = new DiscoveryWindowOptions();
}

internal sealed class WindowStatusDto
{
    public string Phase { get; init; } = string.Empty;

    public Guid? CycleId { get; init; }

    public DateTime? WindowOpenedAt { get; init; }

    public int DevicesDiscovered { get; init; }
}
