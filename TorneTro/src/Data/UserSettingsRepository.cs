/*
 * Stores one row of user settings in a SQLite table under the fixed Id 1, through the connection
 * held by the injected database context. GetAsync reads that row and returns null when it is
 * absent. SaveAsync inserts or overwrites the row. EnsureDefaultsAsync calls GetAsync and then
 * SaveAsync so that a default UserSettings is written only when no row exists yet.
 */
using System.Data;
using System.Globalization;
using Microsoft.Data.Sqlite;
using TorneTro.Models;

namespace TorneTro.Data;

/// <summary>
/// SQLite-based implementation of user settings persistence.
/// </summary>
public sealed class UserSettingsRepository : IUserSettingsRepository
{
    private readonly IDatabaseContext databaseContext;

    public UserSettingsRepository(IDatabaseContext databaseContext)
    {
        this.databaseContext = databaseContext;
    }

    public async Task<UserSettings?> GetAsync(CancellationToken cancellationToken = default)
    {
        using var command = databaseContext.Connection.CreateCommand();
        command.CommandText = """
            SELECT DiscoveryWindowSeconds, LastModified
            FROM UserSettings
            WHERE Id = 1;
            """;

        using var reader = await command.ExecuteReaderAsync(cancellationToken);

        // No row means settings were never saved, so callers get null rather than defaults.
        if (!await reader.ReadAsync(cancellationToken))
        {
            return null;
        }

        return new UserSettings
        {
            DiscoveryWindowSeconds = reader.GetInt32(0),
            LastModified = DateTime.Parse(reader.GetString(1), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
        };
    }

    public async Task SaveAsync(UserSettings settings, CancellationToken cancellationToken = default)
    {
        using var command = databaseContext.Connection.CreateCommand();
        // Because the upsert is keyed on Id, a second save updates the existing row instead of
        // failing, so the table holds at most one settings row.
        command.CommandText = """
            INSERT INTO UserSettings (Id, DiscoveryWindowSeconds, LastModified)
            VALUES (1, @DiscoveryWindowSeconds, @LastModified)
            ON CONFLICT(Id) DO UPDATE SET
                DiscoveryWindowSeconds = excluded.DiscoveryWindowSeconds,
                LastModified = excluded.LastModified;
            """;

        command.Parameters.AddWithValue("@DiscoveryWindowSeconds", settings.DiscoveryWindowSeconds);
        // The round-trip "O" text is what GetAsync parses back with RoundtripKind.
        command.Parameters.AddWithValue("@LastModified", settings.LastModified.ToString("O"));

        await command.ExecuteNonQueryAsync(cancellationToken);
    }

    public async Task EnsureDefaultsAsync(CancellationToken cancellationToken = default)
    {
        var settings = await GetAsync(cancellationToken);
        if (settings is null)
        {
            // An existing row is left untouched.
            await SaveAsync(new UserSettings(), cancellationToken);
        }
    }
}
