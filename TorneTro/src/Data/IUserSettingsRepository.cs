using TorneTro.Models;

namespace TorneTro.Data;

/// <summary>
/// Repository interface for user settings operations
/// </summary>
public interface IUserSettingsRepository
{
    /// <summary>
    /// Gets user settings
    /// </summary>
    Task<UserSettings> GetAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves user settings
    /// </summary>
    Task SaveAsync(UserSettings settings, CancellationToken cancellationToken = default);

    /// <summary>
    /// Ensures default settings exist in database
    /// </summary>
    Task EnsureDefaultsAsync(CancellationToken cancellationToken = default);
}
