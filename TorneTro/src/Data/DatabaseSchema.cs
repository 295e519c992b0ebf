/*
 * Holds the SQLite schema as constant SQL text: one CREATE TABLE IF NOT EXISTS script per table,
 * some followed by their CREATE INDEX statements, plus an ALTER TABLE migration. The two list
 * properties gather scripts for a caller to run in order. Because every creation script uses IF
 * NOT EXISTS, running them again leaves existing tables and their data unchanged.
 */
namespace TorneTro.Data;

public static class DatabaseSchema
{
    // Singleton row holding the service's current identity + health state.
    // Always exactly 1 row (Id = 1 enforced by CHECK constraint).
    public const string CreateServiceInfoTable = @"CREATE TABLE IF NOT EXISTS ServiceInfo (
    Id INTEGER PRIMARY KEY CHECK (Id = 1),
    Version TEXT NOT NULL,
    Build TEXT NOT NULL,
    Status TEXT NOT NULL,
    StatusDescription TEXT NOT NULL,
    UptimeStartedAt TEXT,
    LastUpdated TEXT NOT NULL,
    LastHeartbeatAt TEXT
);";

    /// <summary>
    /// Like ServiceInfo, the CHECK allows only Id 1, so a second row cannot be inserted and
    /// settings live in that one row. DiscoveryWindowSeconds becomes 60 when an insert omits it.
    /// </summary>
    public const string CreateUserSettingsTable = @"CREATE TABLE IF NOT EXISTS UserSettings (
    Id INTEGER PRIMARY KEY CHECK (Id = 1),
    DiscoveryWindowSeconds INTEGER NOT NULL DEFAULT 60,
    LastModified TEXT NOT NULL
);";

    /// <summary>
    /// Id is TEXT with no autoincrement, so the caller supplies each interface's key. IsSelected
    /// defaults to 1, so an interface inserted without it counts as selected.
    /// </summary>
    public const string CreateNetworkInterfacesTable = @"CREATE TABLE IF NOT EXISTS NetworkInterfaces (
    Id TEXT PRIMARY KEY,
    Name TEXT NOT NULL,
    Description TEXT,
    IpAddress TEXT NOT NULL,
    MacAddress TEXT,
    IsSelected INTEGER NOT NULL DEFAULT 1,
    InterfaceData TEXT NOT NULL,
    LastSeen TEXT NOT NULL,
    CreatedAt TEXT NOT NULL,
    FilterReason TEXT
);";

    /// <summary>
    /// The ModuleName and Address pair must be unique, so one address may be listed once per
    /// module; a repeated pair fails unless the insert names a conflict clause. AUTOINCREMENT keeps
    /// Ids of deleted rows from being reused.
    /// </summary>
    public const string CreateKnownDevicesTable = @"CREATE TABLE IF NOT EXISTS KnownDevices (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ModuleName TEXT NOT NULL,
    Address TEXT NOT NULL,
    Description TEXT,
    IsEnabled INTEGER NOT NULL DEFAULT 1,
    UNIQUE(ModuleName, Address)
);";

    /// <summary>
    /// Each ModuleName and ConfigKey pair holds one ConfigValue, so changing a value needs an
    /// update or upsert, not a second insert. The text holds two statements, the table and an
    /// index, so whatever executes it must run every statement, not just the first.
    /// </summary>
    public const string CreateModuleConfigurationsTable = @"CREATE TABLE IF NOT EXISTS ModuleConfigurations (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ModuleName TEXT NOT NULL,
    ConfigKey TEXT NOT NULL,
    ConfigValue TEXT NOT NULL,
    LastModified TEXT NOT NULL,
    UNIQUE(ModuleName, ConfigKey)
);

CREATE INDEX IF NOT EXISTS idx_module_configs_name
ON ModuleConfigurations(ModuleName);";

    // Discovery cache of found devices.
    public const string CreateCachedDevicesTable = @"CREATE TABLE IF NOT EXISTS CachedDevices (
    UniqueId TEXT PRIMARY KEY,
    IpAddress TEXT NOT NULL,
    Hostname TEXT,
    DeviceType TEXT,
    DiscoveredBy TEXT NOT NULL,
    ProvidedBy TEXT,
    FirstSeen TEXT NOT NULL,
    LastSeen TEXT NOT NULL,
    Status TEXT NOT NULL,
    LastSeenInCycle TEXT NOT NULL,
    BasicAttributes TEXT,
    HasInformation INTEGER NOT NULL DEFAULT 0,
    Manufacturer TEXT,
    ModelNumber TEXT,
    SerialNumber TEXT,
    FirmwareVersion TEXT,
    InformationProvidedBy TEXT,
    InformationRetrievedAt TEXT,
    Capabilities TEXT,
    Configuration TEXT,
    DeviceStatus TEXT,
    UniqueIdVersion INTEGER NOT NULL DEFAULT 1
);

CREATE INDEX IF NOT EXISTS idx_cached_devices_status
ON CachedDevices(Status);

CREATE INDEX IF NOT EXISTS idx_cached_devices_lastseen
ON CachedDevices(LastSeen);

CREATE INDEX IF NOT EXISTS idx_cached_devices_cycle
ON CachedDevices(LastSeenInCycle);

CREATE INDEX IF NOT EXISTS idx_cached_devices_discoveredby
ON CachedDevices(DiscoveredBy);";

    // Time-series telemetry — one row per heartbeat tick.
    public const string CreateTelemetryHeartbeatsTable = @"CREATE TABLE IF NOT EXISTS TelemetryHeartbeats (
    Id                      INTEGER PRIMARY KEY AUTOINCREMENT,
    Timestamp               TEXT NOT NULL,
    CpuPercent              REAL NOT NULL,
    MemoryWorkingSetBytes   INTEGER NOT NULL,
    MemoryGcHeapBytes       INTEGER NOT NULL,
    ThreadPoolQueueDepth    INTEGER NOT NULL,
    ThreadPoolActiveThreads INTEGER NOT NULL,
    ProcessThreadCount      INTEGER NOT NULL DEFAULT 0,
    GcGen0Collections       INTEGER NOT NULL,
    GcGen1Collections       INTEGER NOT NULL,
    GcGen2Collections       INTEGER NOT NULL,
    DiscoveryPhase          TEXT NOT NULL,
    InFlightQueries         INTEGER NOT NULL
);

CREATE INDEX IF NOT EXISTS idx_telemetry_heartbeats_ts ON TelemetryHeartbeats (Timestamp);";

    // Telemetry event log.
    public const string CreateTelemetryEventsTable = @"CREATE TABLE IF NOT EXISTS TelemetryEvents (
    Id        INTEGER PRIMARY KEY AUTOINCREMENT,
    Timestamp TEXT NOT NULL,
    EventType TEXT NOT NULL,
    Data      TEXT NOT NULL
);

CREATE INDEX IF NOT EXISTS idx_telemetry_events_ts   ON TelemetryEvents (Timestamp);
CREATE INDEX IF NOT EXISTS idx_telemetry_events_type ON TelemetryEvents (EventType);";

    // Record of each completed discovery cycle (one row per cycle).
    public const string CreateDiscoveryCycleHistoryTable = @"CREATE TABLE IF NOT EXISTS DiscoveryCycleHistory (
    Id                      INTEGER PRIMARY KEY AUTOINCREMENT,
    CycleId                 TEXT NOT NULL,
    WindowOpenedAt          TEXT NOT NULL,
    CompletedAt             TEXT NOT NULL,
    WindowDurationSeconds   REAL NOT NULL,
    TotalDurationSeconds    REAL NOT NULL,
    TotalEmissions          INTEGER NOT NULL,
    UniqueDevices           INTEGER NOT NULL,
    NewDevices              INTEGER NOT NULL,
    UpdatedDevices          INTEGER NOT NULL,
    MissingDevices          INTEGER NOT NULL,
    InformationRetrieved    INTEGER NOT NULL,
    InformationFailures     INTEGER NOT NULL,
    RejectedNoSerial        INTEGER NOT NULL,
    RejectedDuplicateSerial INTEGER NOT NULL,
    WasManualTrigger        INTEGER NOT NULL,
    WasCanceled             INTEGER NOT NULL,
    MdnsSdDevices           INTEGER NOT NULL DEFAULT 0,
    RenvidexDevices           INTEGER NOT NULL DEFAULT 0
);

CREATE INDEX IF NOT EXISTS idx_discovery_cycles_completed ON DiscoveryCycleHistory (CompletedAt);";

    /// <summary>
    /// SQLite has no IF NOT EXISTS form for ADD COLUMN, so running this on a NetworkInterfaces
    /// table that already has FilterReason, as one made by CreateNetworkInterfacesTable does,
    /// raises a duplicate column error the caller must avoid or tolerate.
    /// </summary>
    public const string AddFilterReasonToNetworkInterfaces =
        @"ALTER TABLE NetworkInterfaces ADD COLUMN FilterReason TEXT;";

    /// <summary>
    /// Each read builds a new array, so a caller that casts and changes it alters only its own
    /// copy. None of these scripts declares a foreign key, so no table depends on another being
    /// created first.
    /// </summary>
    public static IReadOnlyList<string> AllTableCreationStatements => new[]
    {
        CreateServiceInfoTable,
        CreateUserSettingsTable,
        CreateNetworkInterfacesTable,
        CreateKnownDevicesTable,
        CreateModuleConfigurationsTable,
        CreateCachedDevicesTable
    };

    /// <summary>
    /// Holds only the FilterReason column addition, returned as a fresh array on each read like the
    /// list above.
    /// </summary>
    public static IReadOnlyList<string> AllMigrationStatements => new[]
    {
        AddFilterReasonToNetworkInterfaces
    };
}
