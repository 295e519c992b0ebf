using TorneTro.Models;
using Microsoft.Data.Sqlite;
using System.Data;

namespace TorneTro.Data;

/// <summary>
/// SQLite-backed implementation of <see cref="IKnownDeviceRepository"/>.
/// </summary>
public sealed class KnownDeviceRepository : IKnownDeviceRepository
{
  private readonly IDatabaseContext databaseContext;

  /// <summary>
  /// Create a new repository instance.
  /// </summary>
  /// <param name="databaseContext">Database context providing SQLite connections.</param>
  public KnownDeviceRepository(IDatabaseContext databaseContext)
  {
    this.databaseContext = databaseContext;
  }

  /// <summary>
  /// Return all known devices ordered by Module, then Address.
  /// </summary>
  public async Task<IReadOnlyList<KnownDevice>> GetAllAsync(
    CancellationToken cancellationToken = default)
  {
    List<KnownDevice> devices = [];
    // The connection belongs to the database context and is shared, so it is never disposed here.
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = """
            SELECT Id, ModuleName, Address, Description, IsEnabled
            FROM KnownDevices
            ORDER BY ModuleName, Address;
            """;

    using SqliteDataReader reader = await command
      .ExecuteReaderAsync(cancellationToken);
    while (await reader.ReadAsync(cancellationToken))
    {
      devices.Add(MapFromReader(reader));
    }

    return devices;
  }

  /// <summary>
  /// Return known devices for the specified module.
  /// </summary>
  public async Task<IReadOnlyList<KnownDevice>> GetByModuleAsync(
    string moduleName,
    CancellationToken cancellationToken = default)
  {
    List<KnownDevice> devices = [];
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = """
            SELECT Id, ModuleName, Address, Description, IsEnabled
            FROM KnownDevices
            WHERE ModuleName = @ModuleName
            ORDER BY Address;
            """;
    command.Parameters.AddWithValue("@ModuleName", moduleName);

    using SqliteDataReader reader = await command
      .ExecuteReaderAsync(cancellationToken);
    while (await reader.ReadAsync(cancellationToken))
    {
      devices.Add(MapFromReader(reader));
    }

    return devices;
  }

  /// <summary>
  /// Insert a device entry. Returns the new row ID, or null when
  /// the Module and Address combination already exists.
  /// </summary>
  public async Task<int?> AddAsync(
    KnownDevice device,
    CancellationToken cancellationToken = default)
  {
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    // ON CONFLICT needs a unique index on (ModuleName, Address); without it a duplicate would
    // insert a second row instead of returning null.
    command.CommandText = """
            INSERT INTO KnownDevices (ModuleName, Address, Description, IsEnabled)
            VALUES (@ModuleName, @Address, @Description, @IsEnabled)
            ON CONFLICT(ModuleName, Address) DO NOTHING
            RETURNING Id;
            """;
    command.Parameters.AddWithValue("@ModuleName", device.ModuleName);
    command.Parameters.AddWithValue("@Address", device.Address);
    // A null Description must be passed as DBNull, since a plain null parameter value is not bound
    // as SQL NULL.
    command.Parameters.AddWithValue("@Description",
      device.Description ?? (object)DBNull.Value);
    // Booleans are stored as 0 or 1 integers; MapFromReader treats any nonzero value as enabled.
    command.Parameters.AddWithValue("@IsEnabled", device.IsEnabled ? 1 : 0);

    // ExecuteScalarAsync returns null when the INSERT is a no-op
    // (duplicate), and the new row ID for a real insert.
    object? result = await command
      .ExecuteScalarAsync(cancellationToken);
    // SQLite returns integer columns as long; the cast to int assumes IDs stay within int range.
    return result is long id ? (int)id : null;
  }

  /// <summary>
  /// Delete a device entry by ID. Returns true when a row was removed.
  /// </summary>
  public async Task<bool> DeleteAsync(
    int id,
    CancellationToken cancellationToken = default)
  {
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = """
            DELETE FROM KnownDevices
            WHERE Id = @Id;
            """;
    command.Parameters.AddWithValue("@Id", id);

    int rows = await command.ExecuteNonQueryAsync(cancellationToken);
    // False when no row had this Id; deleting a missing entry is not an error.
    return rows > 0;
  }

  /// <summary>
  /// Delete a device entry matching the specified module and address.
  /// Returns true when a row was removed.
  /// </summary>
  public async Task<bool> DeleteAsync(
    string moduleName,
    string address,
    CancellationToken cancellationToken = default)
  {
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = """
            DELETE FROM KnownDevices
            WHERE ModuleName = @ModuleName AND Address = @Address;
            """;
    command.Parameters.AddWithValue("@ModuleName", moduleName);
    command.Parameters.AddWithValue("@Address", address);

    int rows = await command.ExecuteNonQueryAsync(cancellationToken);
    // Matching is exact on both values, so a different spelling or case of the address removes
    // nothing.
    return rows > 0;
  }

  /// <summary>
  /// Return a single device entry by ID, or null if not found.
  /// </summary>
  public async Task<KnownDevice?> GetByIdAsync(
    int id,
    CancellationToken cancellationToken = default)
  {
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = """
            SELECT Id, ModuleName, Address, Description, IsEnabled
            FROM KnownDevices
            WHERE Id = @Id;
            """;
    command.Parameters.AddWithValue("@Id", id);

    using SqliteDataReader reader = await command
      .ExecuteReaderAsync(cancellationToken);
    if (await reader.ReadAsync(cancellationToken))
    {
      return MapFromReader(reader);
    }

    return null;
  }

  /// <summary>
  /// Update an existing device entry. Returns true when a row was updated.
  /// </summary>
  public async Task<bool> UpdateAsync(
    KnownDevice device,
    CancellationToken cancellationToken = default)
  {
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    // ModuleName is not updated, so an entry cannot be moved between modules here. Changing
    // Address to one already used in the same module violates the unique constraint and throws
    // instead of returning false.
    command.CommandText = """
            UPDATE KnownDevices
            SET Address = @Address, Description = @Description, IsEnabled = @IsEnabled
            WHERE Id = @Id;
            """;
    command.Parameters.AddWithValue("@Id", device.Id);
    command.Parameters.AddWithValue("@Address", device.Address);
    command.Parameters.AddWithValue("@Description",
      device.Description ?? (object)DBNull.Value);
    command.Parameters.AddWithValue("@IsEnabled", device.IsEnabled ? 1 : 0);

    int rows = await command.ExecuteNonQueryAsync(cancellationToken);
    // False means no row had this Id.
    return rows > 0;
  }

  /// <summary>
  /// Replace all devices for a module atomically.
  /// Returns the newly inserted devices with database-assigned IDs.
  /// Devices that already exist (unique constraint) are silently skipped.
  /// </summary>
  public async Task<IReadOnlyList<KnownDevice>> ReplaceByModuleAsync(
    string moduleName,
    IReadOnlyList<KnownDevice> devices,
    CancellationToken cancellationToken = default)
  {
    // The delete and every insert run in one transaction, so a failure part way leaves the
    // module's previous list intact; other modules' rows are never touched.
    SqliteConnection connection = databaseContext.Connection;
    using SqliteTransaction transaction = connection.BeginTransaction();

    try
    {
      // Delete all existing devices for this module.
      using (SqliteCommand deleteCommand = connection.CreateCommand())
      {
        deleteCommand.Transaction = transaction;
        deleteCommand.CommandText = """
                    DELETE FROM KnownDevices WHERE ModuleName = @ModuleName;
                    """;
        deleteCommand.Parameters.AddWithValue("@ModuleName", moduleName);
        await deleteCommand.ExecuteNonQueryAsync(cancellationToken);
      }

      List<KnownDevice> inserted = [];

      // Insert new devices using ON CONFLICT DO NOTHING + RETURNING to
      // capture the database-assigned ID for each successful insert.
      foreach (KnownDevice device in devices)
      {
        using SqliteCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = """
                    INSERT INTO KnownDevices (ModuleName, Address, Description, IsEnabled)
                    VALUES (@ModuleName, @Address, @Description, @IsEnabled)
                    ON CONFLICT(ModuleName, Address) DO NOTHING
                    RETURNING Id;
                    """;
        // The module comes from the argument, not from each device, so every row lands under
        // moduleName whatever device.ModuleName holds.
        command.Parameters.AddWithValue("@ModuleName", moduleName);
        command.Parameters.AddWithValue("@Address", device.Address);
        command.Parameters.AddWithValue("@Description",
          device.Description ?? (object)DBNull.Value);
        command.Parameters.AddWithValue("@IsEnabled", device.IsEnabled ? 1 : 0);

        object? result = await command.ExecuteScalarAsync(cancellationToken);
        // A duplicate Address within the input list hits the unique constraint on (ModuleName,
        // Address) and returns no row, so only its first occurrence is inserted; the returned list
        // can be shorter than the input. An empty input list just clears the module.
        if (result is long id)
        {
          // A new object is built with the database ID rather than mutating the caller's device.
          inserted.Add(new KnownDevice
          {
            Id = (int)id,
            ModuleName = moduleName,
            Address = device.Address,
            Description = device.Description,
            IsEnabled = device.IsEnabled
          });
        }
      }

      // Commit only after all inserts so readers never see the module half replaced.
      transaction.Commit();
      return inserted;
    }
    catch
    {
      // Rollback undoes the delete too, including on cancellation, before the exception is
      // rethrown unchanged.
      transaction.Rollback();
      throw;
    }
  }

  /// <summary>
  /// Return the total number of known device entries.
  /// </summary>
  public async Task<int> GetCountAsync(
    CancellationToken cancellationToken = default)
  {
    SqliteConnection connection = databaseContext.Connection;

    using SqliteCommand command = connection.CreateCommand();
    command.CommandText = "SELECT COUNT(*) FROM KnownDevices;";

    object? result = await command.ExecuteScalarAsync(cancellationToken);
    // COUNT(*) comes back as long; it is narrowed to int.
    return Convert.ToInt32(result);
  }

  /// <summary>
  /// Map a <see cref="KnownDevice"/> from a data reader row.
  /// </summary>
  private static KnownDevice MapFromReader(SqliteDataReader reader) => new()
  {
    Id = reader.GetInt32(0),
    ModuleName = reader.GetString(1),
    Address = reader.GetString(2),
    Description = reader.IsDBNull(3) ? null : reader.GetString(3),
    IsEnabled = reader.GetInt32(4) != 0
  };
}
