using System.Text.RegularExpressions;

namespace TorneTro.Validation;

/// <summary>
/// Shared validation utilities for service settings (module names).
/// </summary>
public static partial class SettingsValidation
{
    /// <summary>
    /// Validates that a module name is in correct format (letters, digits, underscores and hyphens, starting with letter).
    /// </summary>
    /// <param name="moduleName">The module name to validate</param>
    /// <returns>True if valid module name format, false otherwise</returns>
    public static bool IsValidModuleName(string? moduleName)
    {
        // Null and whitespace-only names are rejected before the length and pattern checks.
        if (string.IsNullOrWhiteSpace(moduleName))
            return false;

        // Check for reasonable length
        if (moduleName.Length > 100)
            return false;

        // The first character must be a letter. Spaces, dots and other punctuation make the name
        // invalid anywhere in it.
        return ModuleNameRegex().IsMatch(moduleName);
    }

    // Regex pattern for module name validation
    [GeneratedRegex(@"^[a-zA-Z][a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    private static partial Regex ModuleNameRegex();
}
