using System.Collections.Concurrent;
using System.Globalization;

namespace TorneTro.Modules.Configuration;

/// <summary>
/// Default implementation of IModuleConfiguration for managing module configuration.
/// Provides async methods for interacting with the module configuration repository.
/// </summary>
public class ModuleConfiguration : IModuleConfiguration
{
    private readonly string _moduleName;
    private readonly IModuleConfigurationRepository repository;
    
    // In-memory cache for fast synchronous access (loaded asynchronously at module initialization)
    private readonly ConcurrentDictionary<string, string> cache = new();

    /// <summary>
    /// Initializes a new instance of the ModuleConfiguration class.
    /// Configuration is loaded asynchronously from the database.
    /// </summary>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="repository">Repository for persisting configuration entries</param>
    public ModuleConfiguration(string moduleName, IModuleConfigurationRepository repository)
    {
        // Rejects null and "" alike; every repository call uses this name to scope its rows.
        ArgumentException.ThrowIfNullOrEmpty(moduleName);
        ArgumentNullException.ThrowIfNull(repository);

        this._moduleName = moduleName;
        this.repository = repository;

        // Note: Configuration is NOT loaded here (non-blocking)
        // Call LoadAsync() separately to load configuration without blocking the current thread
    }

    /// <summary>
    /// Gets the name of the module this configuration belongs to.
    /// </summary>
    public string ModuleName => _moduleName;

    /// <summary>
    /// Gets a configuration value by key with type conversion.
    /// Performs synchronous cache lookup for best performance.
    /// Use GetAsync for explicit async database access with cancellation support.
    /// </summary>
    /// <typeparam name="T">The expected return type</typeparam>
    /// <param name="key">Configuration key</param>
    /// <param name="defaultValue">Value to return if key doesn't exist</param>
    /// <returns>Configuration value, or defaultValue if key doesn't exist</returns>
    public T? Get<T>(string key, T? defaultValue = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(key);

        // Check cache first (thread-safe: ConcurrentDictionary.TryGetValue)
        if (cache.TryGetValue(key, out var cachedValue))
        {
            return ConvertFromString<T>(cachedValue, defaultValue);
        }

        // Return default if not found
        return defaultValue;
    }

    /// <summary>
    /// Gets a configuration value asynchronously from the database.
    /// Updates cache if value found.
    /// </summary>
    /// <typeparam name="T">The expected return type</typeparam>
    /// <param name="key">Configuration key</param>
    /// <param name="defaultValue">Value to return if key doesn't exist</param>
    /// <param name="cancellationToken">Cancellation token for async operations</param>
    /// <returns>A task that resolves to the configuration value, or defaultValue if key doesn't exist</returns>
    public async Task<T?> GetAsync<T>(string key, T? defaultValue = default, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(key);

        string? value = await repository.GetValueAsync(_moduleName, key, cancellationToken).ConfigureAwait(false);
        
        // A null from the repository leaves any existing cache entry in place rather than removing
        // it.
        if (value != null)
        {
            // Update cache
            cache[key] = value;
            return ConvertFromString<T>(value, defaultValue);
        }

        return defaultValue;
    }

    /// <summary>
    /// Sets a configuration value with type conversion asynchronously.
    /// Updates both the database and in-memory cache.
    /// </summary>
    /// <typeparam name="T">The value type to store</typeparam>
    /// <param name="key">Configuration key</param>
    /// <param name="value">Value to store</param>
    /// <param name="cancellationToken">Cancellation token for async operations</param>
    /// <returns>A task representing the operation</returns>
    public async Task SetAsync<T>(string key, T value, CancellationToken cancellationToken = default)
    {
        // The value is written to the database before the cache. If SetValueAsync throws, the
        // cache keeps its old value, so the two do not diverge.
        ArgumentException.ThrowIfNullOrEmpty(key);

        // Convert to string
        string stringValue = ConvertToString(value);
        
        // Save to database asynchronously
        await repository.SetValueAsync(_moduleName, key, stringValue, cancellationToken).ConfigureAwait(false);

        // Update the in-memory cache for immediate synchronous access
        cache[key] = stringValue;
    }

    /// <summary>
    /// Gets all configuration values as a dictionary asynchronously.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for async operations</param>
    /// <returns>A task that resolves to a dictionary of key-value pairs</returns>
    public async Task<Dictionary<string, string>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        // Merges into the cache without clearing it. A key deleted from the database stays cached
        // until the process restarts.
        var config = await repository.GetAllAsync(this.ModuleName, cancellationToken).ConfigureAwait(false);
        
        // Update cache with all items
        foreach (var kvp in config)
        {
            cache[kvp.Key] = kvp.Value;
        }

        return config;
    }

    /// <summary>
    /// Initializes module configuration by loading all entries from the database.
    /// Must be called explicitly after construction.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for async operations</param>
    /// <returns>A task that represents the operation</returns>
    public async Task LoadAsync(CancellationToken cancellationToken = default)
    {
        // Has to finish before synchronous Get calls can see stored values.
        await GetAllAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Converts a string value to the specified type.
    /// </summary>
    /// <typeparam name="T">Target type</typeparam>
    /// <param name="value">String value from storage</param>
    /// <param name="defaultValue">Fallback value if conversion fails</param>
    /// <returns>Converted value or default</returns>
    private static T? ConvertFromString<T>(string? value, T? defaultValue)
    {
        // An empty stored string counts as missing, so a string setting saved as "" reads back as
        // defaultValue.
        if (string.IsNullOrEmpty(value))
        {
            return defaultValue;
        }

        // Any parse or cast failure returns defaultValue instead of throwing. For example, "abc"
        // read as int yields the default.
        try
        {
            Type type = typeof(T);
            // For int? and other nullable types this parses the inner type; the boxed result still
            // casts to T.
            Type underlyingType = Nullable.GetUnderlyingType(type) ?? type;

            // Handle common types
            if (underlyingType == typeof(string))
                return (T)(object)value;

            // bool.Parse accepts "True" or "false" in any casing, but not "1" or "yes", which fall
            // back to the default.
            if (underlyingType == typeof(bool))
                return (T)(object)bool.Parse(value);

            if (underlyingType == typeof(int))
                return (T)(object)int.Parse(value, CultureInfo.InvariantCulture);

            if (underlyingType == typeof(long))
                return (T)(object)long.Parse(value, CultureInfo.InvariantCulture);

            if (underlyingType == typeof(double))
                return (T)(object)double.Parse(value, CultureInfo.InvariantCulture);

            if (underlyingType == typeof(float))
                return (T)(object)float.Parse(value, CultureInfo.InvariantCulture);

            if (underlyingType == typeof(decimal))
                return (T)(object)decimal.Parse(value, CultureInfo.InvariantCulture);

            // RoundtripKind keeps the Kind from the text, so a value ending in "Z" parses as UTC.
            if (underlyingType == typeof(DateTime))
                return (T)(object)DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);

            if (underlyingType == typeof(TimeSpan))
                return (T)(object)TimeSpan.Parse(value, CultureInfo.InvariantCulture);

            if (underlyingType == typeof(Guid))
                return (T)(object)Guid.Parse(value);

            // Case-insensitive, and numeric text such as "2" parses even when no member has that
            // value.
            if (underlyingType.IsEnum)
                return (T)Enum.Parse(underlyingType, value, true);

            // Try using Convert.ChangeType as fallback
            return (T)Convert.ChangeType(value, underlyingType, CultureInfo.InvariantCulture);
        }
        catch
        {
            // On conversion failure, return default
            return defaultValue;
        }
    }

    /// <summary>
    /// Converts a value to its stored string form, the inverse of ConvertFromString.
    /// </summary>
    /// <typeparam name="T">Source type</typeparam>
    /// <param name="value">Value to store</param>
    /// <returns>String form of the value; complex objects are stored as JSON</returns>
    private static string ConvertToString<T>(T value)
    {
        // Null is stored as "", which ConvertFromString reads back as the default value.
        switch (value)
        {
            case null:
                return string.Empty;
            case string text:
                return text;
            // Lowercase, as SetModuleEnabledAsync stores it; bool.Parse reads either casing.
            case bool flag:
                return flag ? "true" : "false";
            // Round-trip format keeps the Kind, matching the RoundtripKind parse.
            case DateTime dateTime:
                return dateTime.ToString("O", CultureInfo.InvariantCulture);
            case TimeSpan timeSpan:
                return timeSpan.ToString("c", CultureInfo.InvariantCulture);
            case Enum enumValue:
                return enumValue.ToString();
            case Guid guid:
                return guid.ToString();
            case IFormattable formattable:
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            default:
                return System.Text.Json.JsonSerializer.Serialize(value);
        }
    }
}
