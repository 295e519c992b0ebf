/*
 * Payload for IdleStateChanged: the transition, cycle count, delay multiplier and, when activity
 * resumes, the trigger name.
 */
namespace TorneTro.Discovery;

public sealed class IdleStateChangedEventArgs : EventArgs
{
    public required IdleDiscoveryState PreviousState { get; init; }
    public required IdleDiscoveryState NewState { get; init; }
    public required int CyclesSinceLastActivity { get; init; }
    public required int? CurrentDelayMultiplier { get; init; }
    public string? Trigger { get; init; }
}
