/*
 * Carries a commit's outcome: the cached device, plus flags for new entry and changed information.
 */
namespace TorneTro.Modules.Cache;

public class CommitResult
{
    public bool IsNew { get; init; }
    public bool InformationChanged { get; init; }
    public required CachedDevice Device { get; init; }
}
