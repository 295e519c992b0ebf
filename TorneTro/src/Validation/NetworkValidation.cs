using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace TorneTro.Validation;

/// <summary>
/// Shared network address validation utilities.
/// </summary>
public static partial class NetworkValidation
{
    /// <summary>
    /// Validates that an IPv4 address is in correct dotted-decimal notation.
    /// Uses .NET's System.Net.IPAddress.TryParse for validation.
    /// </summary>
    /// <param name="ipAddress">The IP address to validate</param>
    /// <returns>True if valid IPv4 address, false otherwise</returns>
    public static bool IsValidIPv4Address(string? ipAddress)
    {
        // Null, empty and whitespace-only input is rejected before any parsing.
        if (string.IsNullOrWhiteSpace(ipAddress))
            return false;

        // Check for IPv6 - we only accept IPv4
        if (ipAddress.Count(c => c == '.') != 3)
            return false;

        // Validate using .NET's IPAddress.TryParse
        if (!IPAddress.TryParse(ipAddress, out var parsedIp))
            return false;

        // The dot-count check rejects shorthand such as "10.1", which IPAddress.TryParse would
        // otherwise accept. This check then ensures the parsed result is IPv4 and not IPv6.
        return parsedIp.AddressFamily == AddressFamily.InterNetwork;
    }

    /// <summary>
    /// Validates that a hostname is in correct format (letters, digits, hyphens, dots).
    /// </summary>
    /// <param name="hostname">The hostname to validate</param>
    /// <returns>True if valid hostname format, false otherwise</returns>
    public static bool IsValidHostname(string? hostname)
    {
        // Null and whitespace input is rejected. The 253 limit applies to the whole name,
        // including dots.
        if (string.IsNullOrWhiteSpace(hostname))
            return false;

        // Limit length
        if (hostname.Length > 253)
            return false;

        // Each dot-separated label must start and end with a letter or digit, with hyphens allowed
        // only inside. A trailing dot or an empty label fails the match.
        return HostnameRegex().IsMatch(hostname);
    }

    /// <summary>
    /// Validates that an address is either a valid IPv4 address or a hostname.
    /// </summary>
    /// <param name="address">The address to validate</param>
    /// <returns>True if valid, false otherwise</returns>
    public static bool IsValidDeviceAddress(string? address)
    {
        // IPv4 is tried first. Anything that fails that check is then judged by the hostname
        // pattern alone.
        return IsValidIPv4Address(address) || IsValidHostname(address);
    }

    /// <summary>
    /// Validates whether an address is correct for a given module type.
    /// The MDNS-SD module only accepts IPv4 addresses — hostnames
    /// are rejected outright. Other modules accept either an IPv4 or a hostname.
    /// </summary>
    public static bool IsValidDeviceAddressForModule(string? moduleName, string? address, out string? error)
    {
        if (string.IsNullOrWhiteSpace(address))
        {
            error = "Address is required.";
            return false;
        }

        // The module name is compared case-insensitively. A null or other module name takes the
        // else branch and accepts hostnames too.
        if (string.Equals(moduleName, "MDNS-SD", StringComparison.OrdinalIgnoreCase))
        {
            if (!IsValidIPv4Address(address))
            {
                // A valid hostname gets its own message, so the caller learns the form is wrong
                // for this module rather than malformed.
                error = IsValidHostname(address)
                    ? $"Address '{address}' is a hostname. The MDNS-SD module requires an IPv4 address."
                    : $"Address '{address}' is not a valid IPv4 address.";
                return false;
            }
        }
        else if (!IsValidDeviceAddress(address))
        {
            error = $"Address '{address}' is not a valid IPv4 address or hostname.";
            return false;
        }

        // On success, error is always null, so callers can test it instead of the return value.
        error = null;
        return true;
    }

    /// <summary>
    /// Validates that a MAC address is in correct format (XX:XX:XX:XX:XX:XX).
    /// </summary>
    /// <param name="macAddress">The MAC address to validate</param>
    /// <returns>True if valid MAC address format, false otherwise</returns>
    public static bool IsValidMacAddress(string? macAddress)
    {
        if (string.IsNullOrWhiteSpace(macAddress))
            return false;

        // The pattern accepts colon or hyphen separators and hex digits in either case, in six
        // pairs.
        return MacAddressRegex().IsMatch(macAddress);
    }

    // Regex pattern for Hostname validation
    [GeneratedRegex(@"^([a-zA-Z0-9]([a-zA-Z0-9-]*[a-zA-Z0-9])?\.)*[a-zA-Z0-9]([a-zA-Z0-9-]*[a-zA-Z0-9])?$", RegexOptions.Compiled)]
    private static partial Regex HostnameRegex();

    // Regex pattern for MAC address validation
    [GeneratedRegex(@"^([0-9A-Fa-f]{2}[:-]){5}[0-9A-Fa-f]{2}$", RegexOptions.Compiled)]
    private static partial Regex MacAddressRegex();
}
