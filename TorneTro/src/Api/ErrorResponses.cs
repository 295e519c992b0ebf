namespace TorneTro.Api;

/// <summary>
/// Error body with a summary and one line per failed check.
/// </summary>
internal sealed class ErrorResponse
{
    public string Error { get; init; } = string.Empty;
    public List<string> Details { get; init; } = new();
}

/// <summary>
/// Error body with a single error value.
/// </summary>
internal sealed record ErrorResponse<T>(T Error);

/// <summary>
/// Body reporting how many items a request stored.
/// </summary>
internal sealed record CountResponse<T>(T Count);
