namespace TorneTro.Modules;

/// <summary>
/// Per-module, async, non-coupled configuration API.
/// Provides JSON serialization/deserialization
/// Loads from ApplicationSettings.json "{ModuleName}" section on first access.
/// Runtime changes are persisted to ApplicationSettings.json instantly.
/// </summary>
public interface IModuleConfiguration
{
    /// <summary>
    /// Every key passed to Get, GetAsync, SetAsync and GetAllAsync belongs to the section named
    /// here, so two modules using the same key name do not collide.
    /// </summary>
    string ModuleName { get; }

    // SYNC READ - always works, uses current snapshot
    T Get<T>(string key, T defaultValue = default!);

    // ASYNC READ - same as sync but non-blocking
    Task<T> GetAsync<T>(string key, T defaultValue = default!,
        CancellationToken cancellationToken = default);

    // ASYNC WRITE - saves to ApplicationSettings.json immediately
    // Auto-serializes complex objects to JSON string
    Task SetAsync<T>(string key, T value,
        CancellationToken cancellationToken = default);

    // GET ALL - useful for serialization 
    Task<Dictionary<string, string>> GetAllAsync(
        CancellationToken cancellationToken = default);
}
