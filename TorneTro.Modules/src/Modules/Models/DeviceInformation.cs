/*
 * Immutable record of detailed facts about one device. Strings default to empty, the retrieval
 * time defaults to UTC construction time, and three string maps start empty.
 */
namespace TorneTro.Modules.Models;

public record DeviceInformation
{
    public string UniqueId { get; init; } = string.Empty;

    public string Hostname { get; init; } = string.Empty;

    public string DeviceType { get; init; } = string.Empty;

    public string Manufacturer { get; init; } = string.Empty;

    public string ModelNumber { get; init; } = string.Empty;

    public string SerialNumber { get; init; } = string.Empty;

    public string FirmwareVersion { get; init; } = string.Empty;

    public string ProvidedBy { get; init; } = string.Empty;

    public string ProductFamily { get; init; } = string.Empty;

    /// <summary>
    /// Unlike the other strings it defaults to null, so absent extended data is distinct from an
    /// empty string.
    /// </summary>
    public string? ExtendedDataJson { get; init; } = null;

    /// <summary>
    /// Evaluated once per construction, so a with-expression copy keeps the original time.
    /// </summary>
    public DateTime RetrievedAt { get; init; } = DateTime.UtcNow;

    /// <summary>
    /// A with-expression copy shares these dictionary instances with its source.
    /// </summary>
    public Dictionary<string, string> Capabilities { get; init; } = [];

    public Dictionary<string, string> Configuration { get; init; } = [];

    public Dictionary<string, string> Status { get; init; } = [];
}
