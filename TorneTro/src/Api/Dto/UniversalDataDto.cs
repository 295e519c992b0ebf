namespace TorneTro.Api.Dto;

using System.Text.Json.Serialization;

/// <summary>
/// Module-independent identity of a device: address, serial, model and firmware.
/// Empty values are sent as null and left out of the JSON.
/// </summary>
public sealed class UniversalDataDto
{
    public string ModelVersion { get; init; } = "1.0";

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? HostName { get; init; }

    public string IpAddress { get; init; } = string.Empty;

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? SerialNumber { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Model { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? FirmwareVersion { get; init; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? ProductFamily { get; init; }
}

/// <summary>
/// Device model of a Renvidex device whose information has not been retrieved yet.
/// </summary>
public sealed class RenvidexDeviceModelDto
{
    public string ModelVersion { get; init; } = "2.0";
}
