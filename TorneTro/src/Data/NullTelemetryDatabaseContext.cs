/*
 * Stands in for the telemetry database when telemetry is disabled: it reports itself as never
 * initialized, its lifecycle calls do nothing, and reading Connection throws.
 */
using Microsoft.Data.Sqlite;

namespace TorneTro.Data;

public sealed class NullTelemetryDatabaseContext : ITelemetryDatabaseContext
{
    public SqliteConnection Connection =>
        throw new InvalidOperationException("Telemetry database is not available when telemetry is disabled.");

    public bool IsInitialized => false;

    public Task InitializeAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;

    public Task CloseAsync() => Task.CompletedTask;

    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}
