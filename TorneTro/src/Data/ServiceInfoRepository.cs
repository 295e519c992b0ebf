/*
 * Keeps a single ServiceInfo record at row Id 1 of the ServiceInfo table, using the connection
 * from the database context. GetAsync reads that row back, or returns null when it is absent.
 * SaveAsync inserts or overwrites the row with one upsert, and UpdateLastHeartbeatAsync changes
 * only the heartbeat column. Timestamps are written as round-trip "O" strings and the status as
 * its enum name, and GetAsync parses them back the same way, so the write and read formats must
 * stay in step.
 */
using System.Globalization;
using TorneTro.Models;

namespace TorneTro.Data;

public sealed class ServiceInfoRepository : IServiceInfoRepository
{
    private readonly IDatabaseContext databaseContext;

    public ServiceInfoRepository(IDatabaseContext databaseContext)
    {
        this.databaseContext = databaseContext;
    }

    public async Task<ServiceInfo?> GetAsync(CancellationToken cancellationToken = default)
    {
        using var command = databaseContext.Connection.CreateCommand();
        command.CommandText =
            """
            SELECT Version, Build, Status, StatusDescription, UptimeStartedAt, LastUpdated, LastHeartbeatAt
            FROM ServiceInfo
            WHERE Id = 1;
            """;

        using var reader = await command.ExecuteReaderAsync(cancellationToken);

        // With no row yet, null lets callers tell a missing record apart from a stored one.
        if (await reader.ReadAsync(cancellationToken) is false)
            return null;

        // Ordinals follow the SELECT column order. Enum.Parse throws if the stored status text is
        // not a ServiceStatus name. The nullable timestamps map database NULL to null.
        // RoundtripKind keeps the Kind that the "O" format wrote, so a value ending in Z parses
        // back as UTC.
        return new ServiceInfo
        {
            Version = reader.GetString(0),
            Build = reader.GetString(1),
            Status = Enum.Parse<ServiceStatus>(reader.GetString(2)),
            StatusDescription = reader.GetString(3),
            UptimeStartedAt = reader.IsDBNull(4) ? null : DateTime.Parse(reader.GetString(4), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
            LastUpdated = DateTime.Parse(reader.GetString(5), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
            LastHeartbeatAt = reader.IsDBNull(6) ? null : DateTime.Parse(reader.GetString(6), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
        };
    }

    public async Task SaveAsync(ServiceInfo serviceInfo, CancellationToken cancellationToken = default)
    {
        using var command = databaseContext.Connection.CreateCommand();
        // ON CONFLICT(Id) turns every save after the first into an update of row 1, so this method
        // never adds a second row.
        command.CommandText =
            """
            INSERT INTO ServiceInfo (Id, Version, Build, Status, StatusDescription, UptimeStartedAt, LastUpdated, LastHeartbeatAt)
            VALUES (1, @Version, @Build, @Status, @StatusDescription, @UptimeStartedAt, @LastUpdated, @LastHeartbeatAt)
            ON CONFLICT(Id) DO UPDATE SET
                Version = excluded.Version,
                Build = excluded.Build,
                Status = excluded.Status,
                StatusDescription = excluded.StatusDescription,
                UptimeStartedAt = excluded.UptimeStartedAt,
                LastUpdated = excluded.LastUpdated,
                LastHeartbeatAt = excluded.LastHeartbeatAt;
            """;

        command.Parameters.AddWithValue("@Version", serviceInfo.Version);
        command.Parameters.AddWithValue("@Build", serviceInfo.Build);
        command.Parameters.AddWithValue("@Status", serviceInfo.Status.ToString());
        command.Parameters.AddWithValue("@StatusDescription", serviceInfo.StatusDescription);
        command.Parameters.AddWithValue("@UptimeStartedAt", serviceInfo.UptimeStartedAt?.ToString("O") ?? (object)DBNull.Value);
        command.Parameters.AddWithValue("@LastUpdated", serviceInfo.LastUpdated.ToString("O"));
        command.Parameters.AddWithValue("@LastHeartbeatAt", serviceInfo.LastHeartbeatAt?.ToString("O") ?? (object)DBNull.Value);

        await command.ExecuteNonQueryAsync(cancellationToken);
    }

    public async Task UpdateLastHeartbeatAsync(DateTime timestamp, CancellationToken cancellationToken = default)
    {
        using var command = databaseContext.Connection.CreateCommand();
        // Only LastHeartbeatAt changes. If row 1 does not exist yet, the update matches nothing
        // and creates no row, so the timestamp persists only after SaveAsync has run.
        command.CommandText = "UPDATE ServiceInfo SET LastHeartbeatAt = @Timestamp WHERE Id = 1;";
        command.Parameters.AddWithValue("@Timestamp", timestamp.ToString("O"));

        await command.ExecuteNonQueryAsync(cancellationToken);
    }
}
