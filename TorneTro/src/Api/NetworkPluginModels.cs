namespace TorneTro.Api;

/// <summary>
/// Response for GET /api/v2/network/interfaces.
/// </summary>
internal sealed class NetworkInterfacesResponse
{
    public List<NetworkInterfaceEntryDto> Interfaces { get; init; } = new();
}

/// <summary>
/// A network interface entry.
/// </summary>
internal sealed class NetworkInterfaceEntryDto
{
    /// <summary>
    /// Init-only properties, so a response cannot change once it is built.
    /// </summary>
    public string Id { get; init; } = string.Empty;
    public string Name { get; init; } = string.Empty;
    public string? Description { get; init; }
    public string IpAddress { get; init; } = string.Empty;
    public string? MacAddress { get; init; }
    public bool IsSelected { get; init; }
    /// <summary>
    /// Copied as-is from the repository value; no time zone conversion happens on the way out.
    /// </summary>
    public DateTime LastSeen { get; init; }
    public string? FilterReason { get; init; }
}

/// <summary>
/// Request body for PUT /api/v2/network/interfaces/{id}.
/// </summary>
internal sealed class UpdateNetworkInterfaceRequest
{
    /// <summary>
    /// A body that omits this property defaults to false, which deselects the interface.
    /// </summary>
    public bool IsSelected { get; set; }
}

/// <summary>
/// Response for single-interface toggle operations.
/// </summary>
internal sealed class UpdateNetworkInterfaceResponse
{
    public string Id { get; init; } = string.Empty;
    public string Name { get; init; } = string.Empty;
    public bool IsSelected { get; init; }
}
