namespace TorneTro.Discovery.Mdns.Handlers;

/// <summary>
/// Reads the key-value text an MPX device sends in its telnet banner: one pair a line, as
/// "Key: value" or "Key=value" (whichever separator comes first). Lines without one are skipped.
/// </summary>
internal static class TelnetProtocol
{
    private static readonly string[] HardwareIdKeys = ["HardwareId", "Hardware ID", "HWID", "MAC", "MacAddress", "MAC Address"];
    private static readonly string[] SerialNumberKeys = ["SerialNumber", "Serial Number", "Serial", "SN"];
    private static readonly string[] ProductKeys = ["Product", "ProductName", "Product Name", "Model"];
    private static readonly string[] FirmwareVersionKeys = ["FirmwareVersion", "Firmware Version", "Firmware", "Version", "SW Version"];

    /// <summary>Keys compare case-insensitively; a key given twice keeps its first value.</summary>
    public static Dictionary<string, string> ParseKeyValueResponse(string response)
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var rawLine in response.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries))
        {
            var line = rawLine.Trim();
            var separator = line.IndexOfAny([':', '=']);
            if (separator <= 0)
            {
                continue;
            }

            var key = line[..separator].Trim();
            var value = line[(separator + 1)..].Trim();
            if (key.Length > 0)
            {
                result.TryAdd(key, value);
            }
        }
        return result;
    }

    public static string? ExtractHardwareId(IReadOnlyDictionary<string, string> properties) => FirstOf(properties, HardwareIdKeys);

    public static string? ExtractSerialNumber(IReadOnlyDictionary<string, string> properties) => FirstOf(properties, SerialNumberKeys);

    public static string? ExtractProduct(IReadOnlyDictionary<string, string> properties) => FirstOf(properties, ProductKeys);

    public static string? ExtractFirmwareVersion(IReadOnlyDictionary<string, string> properties) => FirstOf(properties, FirmwareVersionKeys);

    private static string? FirstOf(IReadOnlyDictionary<string, string> properties, string[] keys)
    {
        foreach (var key in keys)
        {
            if (properties.TryGetValue(key, out var value) && !string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
        }
        return null;
    }
}
