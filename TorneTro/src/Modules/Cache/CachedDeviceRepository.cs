/*
 * Stores CachedDevice records in the SQLite table CachedDevices, keyed by UniqueId. Every public
 * method opens its own connection from the stored connection string and runs one parameterized
 * statement. The connection, command and reader are disposed before the method returns, so calls
 * share no connection state and can run in any order. Writes go through AddDeviceParameters, which
 * flattens a device and its optional Information into columns: timestamps become round-trip
 * strings, the enum and Guid become text, and dictionaries become JSON. Reads go through
 * ReadDevice, which reverses those conversions.
 */
using TorneTro.Modules.Models;
using Microsoft.Data.Sqlite;
using Serilog;
using System.Text.Json;

namespace TorneTro.Modules.Cache;

/// <summary>
/// SQLite implementation of cached device repository.
/// </summary>
public class CachedDeviceRepository : ICachedDeviceRepository
{
    /// <summary>
    /// Kept only as text; a fresh SqliteConnection is built from it on every call.
    /// </summary>
    private readonly string connectionString;
    private readonly ILogger logger;

    /// <summary>
    /// Shared by every dictionary column in both directions; non-indented output keeps each stored
    /// JSON value compact.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        WriteIndented = false
    };

    /// <summary>
    /// Nothing is opened here, so a bad connection string passes this check and fails only on the
    /// first database call.
    /// </summary>
    public CachedDeviceRepository(string connectionString, ILogger logger)
    {
        ArgumentException.ThrowIfNullOrEmpty(connectionString);
        ArgumentNullException.ThrowIfNull(logger);

        this.connectionString = connectionString;
        this.logger = logger;
    }

    /// <inheritdoc/>
    public async Task SaveDeviceAsync(CachedDevice device, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(device);

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        // Upsert. A new UniqueId inserts a full row. An existing one updates every column except
        // FirstSeen and DiscoveredBy, so the first discovery time and the discovering module
        // survive re-saves. SQLite only accepts ON CONFLICT(UniqueId) if UniqueId has a unique
        // index or primary key.
        command.CommandText = @"
            INSERT INTO CachedDevices (
                UniqueId, IpAddress, Hostname, DeviceType, DiscoveredBy, ProvidedBy,
                FirstSeen, LastSeen, Status, LastSeenInCycle, BasicAttributes,
                HasInformation, Manufacturer, ModelNumber, SerialNumber, FirmwareVersion,
                InformationProvidedBy, InformationRetrievedAt, Capabilities, Configuration, DeviceStatus
            ) VALUES (
                @uniqueId, @ipAddress, @hostname, @deviceType, @discoveredBy, @providedBy,
                @firstSeen, @lastSeen, @status, @lastSeenInCycle, @basicAttributes,
                @hasInformation, @manufacturer, @modelNumber, @serialNumber, @firmwareVersion,
                @infoProvidedBy, @infoRetrievedAt, @capabilities, @configuration, @deviceStatus
            )
            ON CONFLICT(UniqueId) DO UPDATE SET
                IpAddress = @ipAddress,
                Hostname = @hostname,
                DeviceType = @deviceType,
                ProvidedBy = @providedBy,
                LastSeen = @lastSeen,
                Status = @status,
                LastSeenInCycle = @lastSeenInCycle,
                BasicAttributes = @basicAttributes,
                HasInformation = @hasInformation,
                Manufacturer = @manufacturer,
                ModelNumber = @modelNumber,
                SerialNumber = @serialNumber,
                FirmwareVersion = @firmwareVersion,
                InformationProvidedBy = @infoProvidedBy,
                InformationRetrievedAt = @infoRetrievedAt,
                Capabilities = @capabilities,
                Configuration = @configuration,
                DeviceStatus = @deviceStatus";

        // The parameter names added there must match the @ placeholders above; the UPDATE clause
        // reuses the INSERT parameters rather than defining its own.
        AddDeviceParameters(command, device);

        await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

        logger.Debug("Device saved to database: {UniqueId} ({DeviceType})",
            device.UniqueId, device.DeviceType);
    }

    /// <inheritdoc/>
    public async Task<CachedDevice?> GetDeviceAsync(string uniqueId, CancellationToken cancellationToken = default)
    {
        // Returns null when no row matches. Only the first row is read, and the upsert's conflict
        // target keeps UniqueId to at most one row.
        ArgumentException.ThrowIfNullOrEmpty(uniqueId);

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        // SELECT * is enough because ReadDevice finds each column by name through GetOrdinal, not
        // by position.
        command.CommandText = "SELECT * FROM CachedDevices WHERE UniqueId = @uniqueId";
        command.Parameters.AddWithValue("@uniqueId", uniqueId);

        await using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);

        return await reader.ReadAsync(cancellationToken).ConfigureAwait(false)
            ? ReadDevice(reader)
            : null;
    }

    /// <inheritdoc/>
    public async Task<IEnumerable<CachedDevice>> GetAllDevicesAsync(CancellationToken cancellationToken = default)
    {
        // The list is filled completely before returning, so the caller enumerates it after the
        // connection is closed.
        var devices = new List<CachedDevice>();

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        // LastSeen holds round-trip strings, so this sort is textual; it follows time order when
        // all rows were written with the same DateTimeKind.
        command.CommandText = "SELECT * FROM CachedDevices ORDER BY LastSeen DESC";

        await using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);

        while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
        {
            devices.Add(ReadDevice(reader));
        }

        logger.Debug("Loaded {Count} devices from database", devices.Count);

        return devices;
    }

    /// <inheritdoc/>
    public async Task<bool> DeleteDeviceAsync(string uniqueId, CancellationToken cancellationToken = default)
    {
        // Returns true only if a row was removed. An unknown id returns false and logs nothing.
        ArgumentException.ThrowIfNullOrEmpty(uniqueId);

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        command.CommandText = "DELETE FROM CachedDevices WHERE UniqueId = @uniqueId";
        command.Parameters.AddWithValue("@uniqueId", uniqueId);

        var rowsAffected = await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

        if (rowsAffected > 0)
        {
            logger.Debug("Device deleted from database: {UniqueId}", uniqueId);
        }

        return rowsAffected > 0;
    }

    /// <inheritdoc/>
    public async Task<int> GetDeviceCountAsync(CancellationToken cancellationToken = default)
    {
        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        command.CommandText = "SELECT COUNT(*) FROM CachedDevices";

        var result = await command.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);

        // SQLite returns COUNT(*) as a 64-bit integer, and Convert.ToInt32 narrows it to int.
        return Convert.ToInt32(result);
    }

    /// <inheritdoc/>
    public async Task<IEnumerable<CachedDevice>> GetDevicesByStatusAsync(
        DevicePresenceStatus status,
        CancellationToken cancellationToken = default)
    {
        var devices = new List<CachedDevice>();

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        command.CommandText = "SELECT * FROM CachedDevices WHERE Status = @status ORDER BY LastSeen DESC";
        // Matches the enum name text written by AddDeviceParameters. Rows saved under a member
        // name that no longer exists would not match here and would also fail Enum.Parse in
        // ReadDevice.
        command.Parameters.AddWithValue("@status", status.ToString());

        await using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);

        while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
        {
            devices.Add(ReadDevice(reader));
        }

        logger.Debug("Loaded {Count} devices with status {Status} from database",
            devices.Count, status);

        return devices;
    }

    /// <inheritdoc/>
    public async Task<int> DeleteAllDevicesAsync(CancellationToken cancellationToken = default)
    {
        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        // Has no WHERE clause, so every cached row goes. The count is logged at Information level
        // and returned.
        command.CommandText = "DELETE FROM CachedDevices";

        var rowsAffected = await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

        logger.Information("Deleted all devices from database: {Count} devices removed", rowsAffected);

        return rowsAffected;
    }

    /// <inheritdoc/>
    public async Task<int> DeleteDevicesByModuleAsync(string moduleName, CancellationToken cancellationToken = default)
    {
        // Filters on DiscoveredBy, not ProvidedBy, so a device whose row was later updated by
        // another module is still removed with its discovering module.
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        await using var connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        await using var command = connection.CreateCommand();
        // NOCASE folds ASCII letters only, so "ModuleA" matches rows stored as "modulea" but
        // accented letters still compare exactly.
        command.CommandText = "DELETE FROM CachedDevices WHERE DiscoveredBy = @moduleName COLLATE NOCASE";
        command.Parameters.AddWithValue("@moduleName", moduleName);

        var rowsAffected = await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

        logger.Information("Deleted devices from database for module {ModuleName}: {Count} devices removed",
            moduleName, rowsAffected);

        return rowsAffected;
    }

    // Helper methods

    private static void AddDeviceParameters(SqliteCommand command, CachedDevice device)
    {
        // Writes one parameter for each placeholder in SaveDeviceAsync's SQL, converting each
        // value to the form ReadDevice expects to parse back.
        command.Parameters.AddWithValue("@uniqueId", device.UniqueId);
        command.Parameters.AddWithValue("@ipAddress", device.IpAddress);
        // Null Hostname and DeviceType become SQL NULL. ReadDevice maps NULL back to an empty
        // string, so a null saved here is read back as "".
        command.Parameters.AddWithValue("@hostname", device.Hostname ?? (object)DBNull.Value);
        command.Parameters.AddWithValue("@deviceType", device.DeviceType ?? (object)DBNull.Value);
        command.Parameters.AddWithValue("@discoveredBy", device.DiscoveredBy);
        // ProvidedBy turns both null and empty into NULL, so an empty value round-trips as NULL
        // and returns as "".
        command.Parameters.AddWithValue("@providedBy", string.IsNullOrEmpty(device.ProvidedBy) ? (object)DBNull.Value : device.ProvidedBy);
        // The "O" format keeps full tick precision plus the Kind marker, and ReadDevice parses it
        // with RoundtripKind, so the stored value comes back as the same DateTime.
        command.Parameters.AddWithValue("@firstSeen", device.FirstSeen.ToString("O"));
        command.Parameters.AddWithValue("@lastSeen", device.LastSeen.ToString("O"));
        command.Parameters.AddWithValue("@status", device.Status.ToString());
        // Guid.ToString() uses the hyphenated default format, which Guid.Parse in ReadDevice
        // accepts.
        command.Parameters.AddWithValue("@lastSeenInCycle", device.LastSeenInCycle.ToString());
        command.Parameters.AddWithValue("@basicAttributes", SerializeDictionary(device.BasicAttributes));

        // Device Information
        var hasInformation = device.Information != null;
        // HasInformation is the single flag ReadDevice checks. When Information is null it is 0
        // and every information column is NULL.
        command.Parameters.AddWithValue("@hasInformation", hasInformation ? 1 : 0);
        command.Parameters.AddWithValue("@manufacturer", hasInformation ? device.Information!.Manufacturer : DBNull.Value);
        command.Parameters.AddWithValue("@modelNumber", hasInformation ? device.Information!.ModelNumber : DBNull.Value);
        command.Parameters.AddWithValue("@serialNumber", hasInformation ? device.Information!.SerialNumber : DBNull.Value);
        command.Parameters.AddWithValue("@firmwareVersion", hasInformation ? device.Information!.FirmwareVersion : DBNull.Value);
        command.Parameters.AddWithValue("@infoProvidedBy", hasInformation ? device.Information!.ProvidedBy : DBNull.Value);
        // RetrievedAt uses the same round-trip format as FirstSeen and LastSeen, so it parses back
        // the same way.
        command.Parameters.AddWithValue("@infoRetrievedAt", hasInformation ? device.Information!.RetrievedAt.ToString("O") : DBNull.Value);
        // The three dictionaries are stored as separate JSON columns, each produced by
        // SerializeDictionary.
        command.Parameters.AddWithValue("@capabilities", hasInformation ? SerializeDictionary(device.Information!.Capabilities) : DBNull.Value);
        command.Parameters.AddWithValue("@configuration", hasInformation ? SerializeDictionary(device.Information!.Configuration) : DBNull.Value);
        command.Parameters.AddWithValue("@deviceStatus", hasInformation ? SerializeDictionary(device.Information!.Status) : DBNull.Value);
    }

    /// <summary>
    /// Required columns are read with GetString, which throws on NULL. Enum.Parse, Guid.Parse and
    /// DateTime.Parse throw on malformed text. Any of these failures aborts the whole read, so one
    /// bad row makes GetAllDevicesAsync and GetDevicesByStatusAsync fail.
    /// </summary>
    private static CachedDevice ReadDevice(SqliteDataReader reader)
    {
        var device = new CachedDevice
        {
            UniqueId = reader.GetString(reader.GetOrdinal("UniqueId")),
            IpAddress = reader.GetString(reader.GetOrdinal("IpAddress")),
            Hostname = GetNullableString(reader, "Hostname") ?? string.Empty,
            DeviceType = GetNullableString(reader, "DeviceType") ?? string.Empty,
            DiscoveredBy = reader.GetString(reader.GetOrdinal("DiscoveredBy")),
            ProvidedBy = GetNullableString(reader, "ProvidedBy") ?? string.Empty,
            FirstSeen = DateTime.Parse(reader.GetString(reader.GetOrdinal("FirstSeen")), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind),
            LastSeen = DateTime.Parse(reader.GetString(reader.GetOrdinal("LastSeen")), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind),
            Status = Enum.Parse<DevicePresenceStatus>(reader.GetString(reader.GetOrdinal("Status"))),
            LastSeenInCycle = Guid.Parse(reader.GetString(reader.GetOrdinal("LastSeenInCycle"))),
            BasicAttributes = DeserializeDictionary(GetNullableString(reader, "BasicAttributes"))
        };

        // Read Device Information if present
        var hasInformation = reader.GetInt32(reader.GetOrdinal("HasInformation")) == 1;

        // Information is rebuilt only when the flag is 1. Its UniqueId and DeviceType are copied
        // from the device because they have no columns of their own. A NULL InformationRetrievedAt
        // falls back to the current UTC time at read.
        if (hasInformation)
        {
            device.Information = new DeviceInformation
            {
                UniqueId = device.UniqueId,
                DeviceType = device.DeviceType,
                Manufacturer = GetNullableString(reader, "Manufacturer") ?? string.Empty,
                ModelNumber = GetNullableString(reader, "ModelNumber") ?? string.Empty,
                SerialNumber = GetNullableString(reader, "SerialNumber") ?? string.Empty,
                FirmwareVersion = GetNullableString(reader, "FirmwareVersion") ?? string.Empty,
                ProvidedBy = GetNullableString(reader, "InformationProvidedBy") ?? string.Empty,
                RetrievedAt = DateTime.Parse(
                    GetNullableString(reader, "InformationRetrievedAt") ?? DateTime.UtcNow.ToString("O"),
                    System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind),
                Capabilities = DeserializeDictionary(GetNullableString(reader, "Capabilities")),
                Configuration = DeserializeDictionary(GetNullableString(reader, "Configuration")),
                Status = DeserializeDictionary(GetNullableString(reader, "DeviceStatus"))
            };
        }

        // Information stays unset when HasInformation is 0, so a device saved without information
        // reads back without it.
        return device;
    }

    /// <summary>
    /// Turns SQL NULL into a C# null, which callers replace with an empty string or pass on to
    /// DeserializeDictionary.
    /// </summary>
    private static string? GetNullableString(SqliteDataReader reader, string columnName)
    {
        var ordinal = reader.GetOrdinal(columnName);
        // Looks the column up by name on every call; an unknown column name throws rather than
        // returning null.
        return reader.IsDBNull(ordinal) ? null : reader.GetString(ordinal);
    }

    /// <summary>
    /// Produces a JSON object of string keys and values, with one property per entry.
    /// </summary>
    private static string SerializeDictionary(Dictionary<string, string> dictionary)
        => JsonSerializer.Serialize(dictionary, JsonOptions);

    /// <summary>
    /// NULL or empty text gives an empty dictionary. The JSON literal null also gives one, because
    /// Deserialize returns null and the ?? replaces it. Malformed JSON throws.
    /// </summary>
    private static Dictionary<string, string> DeserializeDictionary(string? json)
        => string.IsNullOrEmpty(json)
            ? []
            : JsonSerializer.Deserialize<Dictionary<string, string>>(json, JsonOptions) ?? [];
}
