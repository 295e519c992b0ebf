namespace TorneTro.Api;

/// <summary>
/// A discovery module's name, description, version, type and protocols, as listed by GET /api/v2/modules.
/// </summary>
internal sealed class ModuleInfo
{
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    /// <summary>
    /// Starts as an empty list, so it is null only if a caller assigns null.
    /// </summary>
    public List<string> SupportedProtocols { get; set; } = new();
}

/// <summary>
/// Request body for network configuration endpoints.
/// </summary>
internal sealed class InterfaceSelectionRequest
{
    /// <summary>
    /// Selects every interface regardless of the list in SelectedInterfaceIds.
    /// </summary>
    public bool SelectAll { get; set; } = false;
    /// <summary>
    /// Nullable, so an omitted list can be told apart from an empty one.
    /// </summary>
    public List<string>? SelectedInterfaceIds { get; set; }
}

/// <summary>
/// Response for network configuration queries and toggle operations.
/// </summary>
internal sealed class InterfaceSelection
{
    public string ModuleName { get; set; } = string.Empty;
    public bool AllSelected { get; set; } = false;
    public List<DiscoveredInterface> Interfaces { get; set; } = new();
}

/// <summary>
/// A single network interface entry.
/// </summary>
internal sealed class DiscoveredInterface
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string IpAddress { get; set; } = string.Empty;
    public string? MacAddress { get; set; }
    public bool IsSelected { get; set; } = false;
    /// <summary>
    /// Null when no filter reason applies to the interface.
    /// </summary>
    public string? FilterReason { get; set; }
}

/// <summary>
/// Summary of a module's current configuration.
/// </summary>
internal sealed class ModuleConfigurationDto
{
    public string ModuleName { get; set; } = string.Empty;
    /// <summary>
    /// Keys and values are both plain strings; typed settings must be converted to strings by the
    /// caller.
    /// </summary>
    public Dictionary<string, string> Configuration { get; set; } = new();
}

/// <summary>
/// Simple wrapper for string values in responses.
/// </summary>
internal sealed class ValueWrapper
{
    public string Value { get; set; } = string.Empty;
}

/// <summary>
/// Logging configuration of a module.
/// </summary>
internal sealed class LoggerModuleSettings
{
    public string ModuleName { get; set; } = string.Empty;
    public List<LoggerSetting> SubLoggers { get; set; } = new();
}

/// <summary>
/// Information about a sub-logger within a module.
/// </summary>
internal sealed class LoggerSetting
{
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to false, so a sub-logger is off unless it is explicitly enabled.
    /// </summary>
    public bool Enabled { get; set; } = false;
}

/// <summary>
/// List of sub-logger settings.
/// </summary>
internal sealed class LoggingSettingsRequest
{
    public List<SubLoggerSetting> SubLoggers { get; set; } = new();
}

/// <summary>
/// Information about a sub-logger.
/// </summary>
internal sealed class SubLoggerSetting
{
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// An entry that omits Enabled is read as false, which turns that sub-logger off.
    /// </summary>
    public bool Enabled { get; set; } = false;
}
