using System.Collections.Concurrent;
using TorneTro.Modules.Models;
using Serilog;

namespace TorneTro.Modules.Cache;

/// <summary>
///     High-performance in-memory cache for devices during discovery operations.
///     Supports repository for database persistence and maintains thread-safe device management.
///     Tracks device presence across discovery cycles to detect when devices go missing.
/// </summary>
public class DeviceCache : IDeviceCache
{
    private readonly ICachedDeviceRepository repository;
    private readonly ILogger logger;
    private readonly ConcurrentDictionary<string, CachedDevice> devices;

    /// <summary>
    ///     Initializes a new instance of the DeviceCache class.
    /// </summary>
    /// <param name="repository">Repository for device persistence.</param>
    /// <param name="logger">Logger for recording cache operations.</param>
    public DeviceCache(ICachedDeviceRepository repository, ILogger logger)
    {
        this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.devices = new ConcurrentDictionary<string, CachedDevice>();
    }

    /// <summary>
    ///     Adds a newly discovered device or updates an existing device with new discovery data.
    ///     When the device is new, creates a cache entry, persists it, and fires the "device added" event.
    ///     When the device already exists, updates the discovery properties only if they have changed,
    ///     persisting and firing the "device changed" event when something changed.
    ///     An unchanged device is still persisted the first time it is seen in a cycle.
    /// </summary>
    /// <param name="device">The discovered or detected device information to cache.</param>
    /// <param name="cycleId">The current discovery cycle ID to track device presence.</param>
    /// <param name="cancellationToken">Cancellation token for async operations.</param>
    /// <returns>Result containing whether the device was new and if discovery properties were updated.</returns>
    /// <exception cref="ArgumentNullException">Thrown when device is null.</exception>
    public async Task<DeviceUpdateResult> UpdateDiscoveredDeviceAsync(DiscoveredDevice device, Guid cycleId, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(device);

        bool isNew = false;
        bool wasUpdated = false;
        bool isFirstSeenThisCycle = false;

        // AddOrUpdate may run either delegate more than once under contention, so the flags it
        // sets reflect only the last run. The update delegate also mutates the shared existing
        // instance in place, so a concurrent reader can see a partly updated device.
        var cached = this.devices.AddOrUpdate(
            device.UniqueId,
            uniqueId =>
            {
                isNew = true;
                isFirstSeenThisCycle = true;
                return CreateCachedDevice(device, cycleId);
            },
            (uniqueId, existing) =>
            {
                // This must be read before UpdateExistingDevice, which overwrites LastSeenInCycle
                // with the current cycleId and would make this always false.
                isFirstSeenThisCycle = existing.LastSeenInCycle != cycleId;
                wasUpdated = UpdateExistingDevice(existing, device, cycleId);
                return existing;
            }
        );

        if (isNew || wasUpdated)
        {
            await this.repository.SaveDeviceAsync(cached, cancellationToken).ConfigureAwait(false);
            if (isNew)
            {
                this.logger.Information("Device added to cache: {UniqueId} ({DeviceType}) at {IpAddress}",
                    device.UniqueId, device.DeviceType, device.IpAddress);
                this.OnDeviceAdded(cached);
            }
            else
            {
                this.logger.Debug("Device discovery properties updated in cache: {UniqueId} at {IpAddress}",
                    device.UniqueId, device.IpAddress);
                // Every discovery-property update is reported as a presence change, including
                // attribute or ProvidedBy changes. InformationChanged is always false here because
                // this path never touches Information.
                this.OnDeviceChanged(cached, presenceChanged: true, informationChanged: false);
            }
        }
        else if (isFirstSeenThisCycle)
        {
            // Nothing changed but the device is seen for the first time in this cycle. The save
            // persists the new LastSeen and LastSeenInCycle, so a restart mid-cycle does not lose
            // presence. No event fires on this path.
            await this.repository.SaveDeviceAsync(cached, cancellationToken).ConfigureAwait(false);
        }

        return new DeviceUpdateResult
        {
            IsNew = isNew,
            WasUpdated = wasUpdated,
            IsFirstSeenThisCycle = isFirstSeenThisCycle,
            Device = cached
        };
    }

    /// <summary>
    ///     Commits a discovered device to the cache under its final unique identifier.
    ///     When the device already exists, overwrites its IP, device type, presence and attributes
    ///     with the supplied values, stores the supplied presence status, and persists the entry.
    ///     The "device changed" event fires only when presence or information actually changed.
    ///     When the supplied final unique ID does not exist in the cache, adds a new entry.
    /// </summary>
    /// <param name="discovery">The discovered device information.</param>
    /// <param name="finalUniqueId">The final unique identifier for the device (may be generated).</param>
    /// <param name="information">Optional detailed device information.</param>
    /// <param name="status">The presence status to record for the device.</param>
    /// <param name="cycleId">The current discovery cycle ID for presence tracking.</param>
    /// <param name="cancellationToken">Cancellation token for async operations.</param>
    /// <returns>The cache result indicating whether a new entry was created or an existing one was updated, plus the cached device reference.</returns>
    /// <exception cref="ArgumentNullException">Thrown if discovery is null.</exception>
    /// <exception cref="ArgumentException">Thrown if finalUniqueId is null or empty.</exception>
    public async Task<CommitResult> CommitDeviceAsync(DiscoveredDevice discovery, string finalUniqueId, DeviceInformation? information, DevicePresenceStatus status, Guid cycleId, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(discovery);
        ArgumentException.ThrowIfNullOrEmpty(finalUniqueId);

        bool isNew = false;
        bool informationChanged = false;
        CachedDevice committed;

        if (this.devices.TryGetValue(finalUniqueId, out var existing))
        {
            isNew = false;
            var oldIp = existing.IpAddress;
            var oldHostname = existing.Hostname;
            var oldDeviceType = existing.DeviceType;
            var oldStatus = existing.Status;
            var oldLastSeen = existing.LastSeen;
            // The old values are captured before the overwrite below; after it, every comparison
            // would be equal. Hostname is compared against discovery.Hostname even when that is
            // empty. In that case the stored hostname is kept but presence is still flagged as
            // changed.
            var presenceChanged = oldIp != discovery.IpAddress || oldHostname != discovery.Hostname || oldDeviceType != discovery.DeviceType || oldStatus != status || oldLastSeen != discovery.LastSeen;

            existing.IpAddress = discovery.IpAddress;
            existing.DeviceType = discovery.DeviceType;
            existing.LastSeen = discovery.LastSeen;
            existing.LastSeenInCycle = cycleId;
            existing.Status = status;
            // A copy is made so that later edits to the discovery's attributes do not reach the
            // cached entry.
            existing.BasicAttributes = new Dictionary<string, string>(discovery.BasicAttributes);

            if (!string.IsNullOrEmpty(discovery.ProvidedBy) && existing.ProvidedBy != discovery.ProvidedBy)
            {
                existing.ProvidedBy = discovery.ProvidedBy;
                presenceChanged = true;
            }

            if (information != null)
            {
                informationChanged = HasInformationChanged(existing.Information, information);
                existing.Information = information;
                // Information only fills a hostname that is empty. The discovery hostname below
                // runs afterwards and therefore takes precedence when both are set.
                if (!string.IsNullOrEmpty(information.Hostname) && string.IsNullOrEmpty(existing.Hostname))
                {
                    existing.Hostname = information.Hostname;
                    presenceChanged = true;
                }
            }

            // Update hostname if discovery has one
            if (!string.IsNullOrEmpty(discovery.Hostname))
            {
                existing.Hostname = discovery.Hostname;
            }

            committed = existing;
            // An existing device is saved on every commit, even when nothing changed, so LastSeen
            // and the cycle stamp always reach the database.
            await this.repository.SaveDeviceAsync(existing, cancellationToken).ConfigureAwait(false);
            this.logger.Information("Device committed (returning): {UniqueId} ({DeviceType}) at {IpAddress}",
                finalUniqueId, existing.DeviceType, existing.IpAddress);
            if (presenceChanged || informationChanged)
            {
                this.OnDeviceChanged(existing, presenceChanged, informationChanged);
            }
        }
        else
        {
            isNew = true;
            // A new entry counts as an information change whenever information was supplied. The
            // result flag says so, but only DeviceAdded fires, not DeviceChanged.
            informationChanged = information != null; // New device with information is a change
            var cachedDevice = new CachedDevice
            {
                UniqueId = finalUniqueId,
                IpAddress = discovery.IpAddress,
                Hostname = !string.IsNullOrEmpty(discovery.Hostname) ? discovery.Hostname : information?.Hostname ?? string.Empty,
                DeviceType = discovery.DeviceType,
                DiscoveredBy = discovery.DiscoveredBy,
                ProvidedBy = discovery.ProvidedBy,
                FirstSeen = discovery.DiscoveredAt,
                LastSeen = discovery.LastSeen,
                Status = status,
                LastSeenInCycle = cycleId,
                BasicAttributes = new Dictionary<string, string>(discovery.BasicAttributes),
                Information = information
            };

            committed = cachedDevice;
            // This is an indexer assignment, so a concurrent insert under the same key between the
            // TryGetValue and here is silently overwritten.
            this.devices[finalUniqueId] = cachedDevice;
            await this.repository.SaveDeviceAsync(cachedDevice, cancellationToken).ConfigureAwait(false);
            this.logger.Information("Device committed (new): {UniqueId} ({DeviceType}) at {IpAddress}",
                finalUniqueId, cachedDevice.DeviceType, cachedDevice.IpAddress);
            this.OnDeviceAdded(cachedDevice);
        }

        return new CommitResult
        {
            IsNew = isNew,
            InformationChanged = informationChanged,
            Device = committed
        };
    }

    /// <summary>
    ///     Performs a presence pass at the end of a cycle: devices whose
    ///     <c>LastSeenInCycle</c> does not match <paramref name="cycleId"/>, whose status is
    ///     Present, Missing or Discovered, and whose <c>DiscoveredBy</c> module produced no
    ///     discovery at that IP in this cycle are demoted to <see cref="DevicePresenceStatus.NoData"/>;
    ///     their record is retained in the database.
    /// </summary>
    /// <param name="cycleId">The discovery cycle whose device presence should be detected.</param>
    /// <param name="cancellationToken">Cancellation token for async operations.</param>
    /// <returns>Collection of devices that were marked as missing.</returns>
    public async Task<IEnumerable<CachedDevice>> CompleteCycleAsync(Guid cycleId, CancellationToken cancellationToken = default)
    {
        var missingDevices = new List<CachedDevice>();

        // Build lookup of (DiscoveredBy module) -> set of IPs seen in this cycle
        var seenByModuleAndIp = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        foreach (var d in this.devices.Values)
        {
            if (d.LastSeenInCycle == cycleId)
            {
                if (!seenByModuleAndIp.TryGetValue(d.DiscoveredBy, out var ips))
                {
                    ips = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    seenByModuleAndIp[d.DiscoveredBy] = ips;
                }

                ips.Add(d.IpAddress);
            }
        }

        foreach (var device in this.devices.Values)
        {
            // A device is gone if its module did not produce a rediscovery at its IP this cycle.
            var sameModuleSeenIp = seenByModuleAndIp.TryGetValue(device.DiscoveredBy, out var ipsForModule) && ipsForModule.Contains(device.IpAddress);

            // Only Present, Missing and Discovered devices are demoted. NotFound, NoData and
            // PendingForget are left alone, so a device is marked missing at most once until it
            // reappears.
            if (device.LastSeenInCycle != cycleId
                && (device.Status == DevicePresenceStatus.Present || device.Status == DevicePresenceStatus.Missing || device.Status == DevicePresenceStatus.Discovered)
                && !sameModuleSeenIp)
            {
                // The record is kept and only the status changes. Removal happens elsewhere,
                // through RemoveDeviceAsync or the clear methods.
                device.Status = DevicePresenceStatus.NoData;
                await this.repository.SaveDeviceAsync(device, cancellationToken).ConfigureAwait(false);
                missingDevices.Add(device);
                this.logger.Information("Device marked as missing: {UniqueId} ({DeviceType}) last seen at {LastSeen}",
                    device.UniqueId, device.DeviceType, device.LastSeen.ToLocalTime());
                this.OnDeviceMissing(device);
            }
        }

        return missingDevices;
    }

    public Task<IEnumerable<CachedDevice>> GetAllDevicesAsync(CancellationToken cancellationToken = default)
    {
        // A snapshot list is returned, so callers can enumerate it while the cache changes. The
        // devices in it are the live shared instances, though.
        return Task.FromResult<IEnumerable<CachedDevice>>(this.devices.Values.ToList());
    }

    public Task<CachedDevice?> GetDeviceAsync(string uniqueId, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(uniqueId);

        this.devices.TryGetValue(uniqueId, out var device);
        return Task.FromResult(device);
    }

    /// <summary>
    ///     Marks the first cached device at the given IP address whose status is
    ///     Present or Discovered as seen in the given cycle.
    /// </summary>
    /// <param name="ipAddress">The IP address to match.</param>
    /// <param name="cycleId">The current discovery cycle ID.</param>
    /// <param name="cancellationToken">Cancellation token for async operations.</param>
    /// <returns>True if a matching device was refreshed; false otherwise.</returns>
    public Task<bool> RefreshByIpAsync(string ipAddress, Guid cycleId, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(ipAddress);

        // When several devices share the IP, only the first one in enumeration order is refreshed,
        // and that order is not defined.
        var cachedPendingMatch = this.devices.Values
            .FirstOrDefault(d => string.Equals(d.IpAddress, ipAddress, StringComparison.OrdinalIgnoreCase) &&
                                 (d.Status == DevicePresenceStatus.Present ||
                                  d.Status == DevicePresenceStatus.Discovered));

        if (cachedPendingMatch == null)
        {
            return Task.FromResult(false);
        }

        // This stamps the current cycle so that CompleteCycleAsync skips the device. Because it is
        // not saved, a restart before the next save loses the stamp.
        cachedPendingMatch.LastSeenInCycle = cycleId;

        // The refreshed LastSeenInCycle is kept in-memory only and is not persisted here.
        this.logger.Debug("Refreshed {UniqueId} (Present at {IpAddress}) for cycle {CycleId} — suppressing duplicate NoData entry", cachedPendingMatch.UniqueId, ipAddress, cycleId);

        return Task.FromResult(true);
    }

    public async Task<bool> RemoveDeviceAsync(string uniqueId, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(uniqueId);

        if (this.devices.TryRemove(uniqueId, out var removed))
        {
            await this.repository.DeleteDeviceAsync(uniqueId, cancellationToken).ConfigureAwait(false);
            this.logger.Information("Device removed from cache: {UniqueId}", uniqueId);
            this.OnDeviceRemoved(uniqueId);
            return true;
        }

        return false;
    }

    public async Task<int> ClearAllDevicesAsync(CancellationToken cancellationToken = default)
    {
        // The keys are snapshotted first so that removing while iterating is safe. A device added
        // after the snapshot stays in memory but is still deleted from the database below.
        var deviceIds = this.devices.Keys.ToList();
        int count = 0;

        foreach (var uniqueId in deviceIds)
        {
            // A key may already have been removed concurrently; only successful removals are
            // counted and raise an event.
            if (this.devices.TryRemove(uniqueId, out _))
            {
                this.OnDeviceRemoved(uniqueId);
                count++;
            }
        }

        // The database delete runs after the in-memory removal and events. If it throws, the cache
        // is already empty while the rows remain.
        await this.repository.DeleteAllDevicesAsync(cancellationToken).ConfigureAwait(false);
        this.logger.Information("Cleared all devices from cache: {Count} devices removed", count);
        return count;
    }

    public async Task<int> ClearDevicesByModuleAsync(string moduleName, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        // This comparison is case-insensitive; whether the repository's module delete matches the
        // same way depends on that repository.
        var devicesToRemove = this.devices.Where(kvp => kvp.Value.DiscoveredBy.Equals(moduleName, StringComparison.OrdinalIgnoreCase)).Select(kvp => kvp.Key).ToList();

        int count = 0;
        foreach (var uniqueId in devicesToRemove)
        {
            if (this.devices.TryRemove(uniqueId, out _))
            {
                this.OnDeviceRemoved(uniqueId);
                count++;
            }
        }

        await this.repository.DeleteDevicesByModuleAsync(moduleName, cancellationToken).ConfigureAwait(false);
        this.logger.Information("Cleared devices from cache for module {ModuleName}: {Count} devices removed", moduleName, count);
        return count;
    }

    public async Task InitializeAsync(CancellationToken cancellationToken = default)
    {
        this.logger.Information("Initializing device cache from database");

        var cachedDevices = await this.repository.GetAllDevicesAsync(cancellationToken).ConfigureAwait(false);

        int count = 0;
        foreach (var device in cachedDevices)
        {
            // TryAdd keeps the first entry for a duplicate key, but count still includes
            // duplicates, so the logged number can exceed the cache size.
            this.devices.TryAdd(device.UniqueId, device);
            count++;
        }

        this.logger.Information("Device cache initialized with {DeviceCount} devices", count);
    }

    /// <summary>
    ///     Updates detailed information for a device already in cache.
    ///     Typically called after on-demand verification.
    /// </summary>
    /// <param name="uniqueId">The device identifier to update</param>
    /// <param name="information">The detailed device information</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>True if device was found and updated; false otherwise</returns>
    public async Task<bool> UpdateDeviceInformationAsync(string uniqueId, DeviceInformation information, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(uniqueId);
        ArgumentNullException.ThrowIfNull(information);

        if (!this.devices.TryGetValue(uniqueId, out var device))
        {
            this.logger.Warning("Cannot update information for device {UniqueId}: device not found in cache", uniqueId);
            return false;
        }

        // The change check runs before any assignment so that it compares against the previously
        // stored information.
        var informationChanged = HasInformationChanged(device.Information, information);
        var updated = false;

        if (informationChanged)
        {
            device.Information = information;
        }

        // This only fills an empty hostname and never overwrites one. The resulting flag is
        // reported as a presence change.
        if (!string.IsNullOrEmpty(information.Hostname) && string.IsNullOrEmpty(device.Hostname))
        {
            device.Hostname = information.Hostname;
            updated = true;
        }

        if (informationChanged || updated)
        {
            await this.repository.SaveDeviceAsync(device, cancellationToken).ConfigureAwait(false);
            this.logger.Debug("Device information updated: {UniqueId} ({DeviceType}) provided by {ProvidedBy}",
                uniqueId, information.DeviceType, information.ProvidedBy);
            this.OnDeviceChanged(device, updated, informationChanged);
        }

        return informationChanged || updated;
    }

    /// <summary>
    ///     Updates the presence status of a device.
    ///     This method always fires the DeviceChanged event, regardless of whether
    ///     the status value changed.
    /// </summary>
    /// <param name="uniqueId">The device identifier to update</param>
    /// <param name="status">The new presence status</param>
    /// <param name="cancellationToken">Cancellation token</param>
    public async Task UpdateDeviceStatusAsync(string uniqueId, DevicePresenceStatus status, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(uniqueId);

        if (!this.devices.TryGetValue(uniqueId, out var device))
        {
            this.logger.Warning("Cannot update status for device {UniqueId}: device not found in cache", uniqueId);
            return;
        }

        device.Status = status;
        await this.repository.SaveDeviceAsync(device, cancellationToken).ConfigureAwait(false);
        this.logger.Debug("Device status updated to {Status}: {UniqueId}", status, uniqueId);
        // The event fires and the save runs even when the status is unchanged, so listeners may
        // see repeated identical notifications.
        this.OnDeviceChanged(device, true, false);
    }

    /// <summary>
    ///     Removes all devices whose status is PendingForget from the cache and the database.
    ///     Returns the count of removed devices.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for async operations.</param>
    /// <returns>Number of devices that were removed.</returns>
    public async Task<int> RemoveDuplicateDevicesAsync(CancellationToken cancellationToken = default)
    {
        int removedCount = 0;

        // Despite the method name, the only criterion is PendingForget status; no duplicate
        // detection happens here.
        var devicesToRemove = this.devices.Where(kvp => kvp.Value.Status == DevicePresenceStatus.PendingForget).Select(kvp => kvp.Key).ToList();

        foreach (var uniqueId in devicesToRemove)
        {
            if (this.devices.TryRemove(uniqueId, out _))
            {
                // Each row is deleted right after its in-memory removal. A failure part-way leaves
                // the earlier removals done and the later ones untouched.
                await this.repository.DeleteDeviceAsync(uniqueId, cancellationToken).ConfigureAwait(false);
                this.OnDeviceRemoved(uniqueId);
                removedCount++;
            }
        }

        if (removedCount > 0)
        {
            this.logger.Information("Removed {Count} duplicate device(s) from cache", removedCount);
        }

        return removedCount;
    }

    /// <summary>
    ///     Creates a new CachedDevice from discovery data.
    /// </summary>
    /// <param name="device">The discovered device to convert.</param>
    /// <param name="cycleId">The current discovery cycle ID.</param>
    /// <returns>A new CachedDevice instance.</returns>
    private static CachedDevice CreateCachedDevice(DiscoveredDevice device, Guid cycleId)
    {
        return new CachedDevice
        {
            UniqueId = device.UniqueId,
            IpAddress = device.IpAddress,
            Hostname = device.Hostname,
            DeviceType = device.DeviceType,
            DiscoveredBy = device.DiscoveredBy,
            ProvidedBy = device.ProvidedBy,
            FirstSeen = device.DiscoveredAt,
            LastSeen = device.LastSeen,
            Status = device.InitialStatus ?? DevicePresenceStatus.Present,
            LastSeenInCycle = cycleId,
            BasicAttributes = new Dictionary<string, string>(device.BasicAttributes),
            Information = null
        };
    }

    /// <summary>
    ///     Updates an existing cached device with fresh discovery data.
    /// </summary>
    /// <param name="existing">The existing cached device to update.</param>
    /// <param name="device">The discovered device with new data.</param>
    /// <param name="cycleId">The current discovery cycle ID.</param>
    /// <returns>True if any discovery property was updated; false if nothing changed.</returns>
    private static bool UpdateExistingDevice(CachedDevice existing, DiscoveredDevice device, Guid cycleId)
    {
        bool updated = false;

        // Update discovery properties only if they have changed
        if (existing.IpAddress != device.IpAddress)
        {
            existing.IpAddress = device.IpAddress;
            updated = true;
        }

        if (existing.Hostname != device.Hostname)
        {
            existing.Hostname = device.Hostname;
            updated = true;
        }

        if (existing.DeviceType != device.DeviceType)
        {
            existing.DeviceType = device.DeviceType;
            updated = true;
        }

        // Discovery reported the device as not found: keep it Present only if it was already seen as such this cycle
        if (device.InitialStatus == DevicePresenceStatus.NotFound)
        {
            // A NotFound report is ignored only if the device was already marked Present in
            // this same cycle. This runs before LastSeenInCycle is updated below, so the check
            // still sees the previous cycle stamp.
            if (existing.Status != DevicePresenceStatus.Present || existing.LastSeenInCycle != cycleId)
            {
                existing.Status = DevicePresenceStatus.NotFound;
                updated = true;
            }
        }
        else
        {
            // Otherwise bring NoData/NotFound/Discovered devices back to Present
            if (existing.Status == DevicePresenceStatus.NoData
                || existing.Status == DevicePresenceStatus.NotFound
                || existing.Status == DevicePresenceStatus.Discovered)
            {
                // Missing and PendingForget are deliberately not revived by plain discovery; only
                // these three states return to Present.
                existing.Status = DevicePresenceStatus.Present;
                updated = true;
            }
        }

        // Update ProvidedBy when supplied
        if (!string.IsNullOrEmpty(device.ProvidedBy) && existing.ProvidedBy != device.ProvidedBy)
        {
            existing.ProvidedBy = device.ProvidedBy;
            updated = true;
        }

        // LastSeen and cycle tracking alone do not count as a change
        existing.LastSeen = device.LastSeen;
        // This stamp is set after the status logic above, which relies on the old value.
        existing.LastSeenInCycle = cycleId;
        
        // Attributes are compared by content, not reference, so an identical but new dictionary
        // does not count as a change.
        if (!AreDictionariesEqual(existing.BasicAttributes, device.BasicAttributes))
        {
            existing.BasicAttributes = new Dictionary<string, string>(device.BasicAttributes);
            updated = true;
        }

        return updated;
    }

    /// <summary>
    ///     Compares two dictionaries for equality by comparing their key-value pairs.
    /// </summary>
    /// <param name="dict1">First dictionary.</param>
    /// <param name="dict2">Second dictionary.</param>
    /// <returns>True if dictionaries have the same key-value pairs; false otherwise.</returns>
    private static bool AreDictionariesEqual(Dictionary<string, string> dict1, Dictionary<string, string> dict2)
    {
        // Equal counts plus every key of dict1 matching in dict2 means the sets are equal. Value
        // comparison is ordinal string equality, and null values compare equal to null.
        if (dict1.Count != dict2.Count)
            return false;

        foreach (var kvp in dict1)
        {
            if (!dict2.TryGetValue(kvp.Key, out var value) || value != kvp.Value)
                return false;
        }

        return true;
    }

    /// <summary>
    ///     Determines whether the device information has changed between an existing device and an updated device.
    ///     Considers fields like hostname, model, serial number, firmware version, capabilities, configuration, and status.
    /// </summary>
    /// <param name="existing">The existing device information.</param>
    /// <param name="updated">The updated device information.</param>
    /// <returns>True if fields have changed; false otherwise.</returns>
    private static bool HasInformationChanged(DeviceInformation? existing, DeviceInformation updated)
    {
        // Having no stored information always counts as a change.
        if (existing == null)
            return true;

        return existing.Hostname != updated.Hostname ||
               existing.DeviceType != updated.DeviceType ||
               existing.Manufacturer != updated.Manufacturer ||
               existing.ModelNumber != updated.ModelNumber ||
               existing.SerialNumber != updated.SerialNumber ||
               existing.FirmwareVersion != updated.FirmwareVersion ||
               !AreDictionariesEqual(existing.Capabilities, updated.Capabilities) ||
               !AreDictionariesEqual(existing.Configuration, updated.Configuration) ||
               !AreDictionariesEqual(existing.Status, updated.Status);
    }

    /// <summary>
    ///     Rekeys a device in the cache from oldUniqueId to newUniqueId.
    ///     If a device already exists at newUniqueId, the entries are merged using the rekeyed
    ///     device as the anchor: its IP, hostname, type, last-seen data, attributes and information
    ///     are applied over the existing entry, which is marked Present, with
    ///     <see cref="CachedDevice.DiscoveredBy"/>, <see cref="CachedDevice.ProvidedBy"/> and
    ///     <see cref="CachedDevice.FirstSeen"/> preserved.
    ///     
    ///     The new unique id is saved alongside with copies of device details.
    ///     The old unique id 'saved' entry is deleted.
    ///
    /// </summary>
    public async Task<CachedDevice?> RekeyDeviceAsync(string oldUniqueId, string newUniqueId, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(oldUniqueId);
        ArgumentException.ThrowIfNullOrEmpty(newUniqueId);

        // The ordinal match means keys differing only by case are treated as a real rekey.
        if (string.Equals(oldUniqueId, newUniqueId, StringComparison.Ordinal))
        {
            this.devices.TryGetValue(oldUniqueId, out var unchanged);
            return unchanged;
        }

        // The old entry is removed before the database delete. If the delete or a later save
        // throws, the device is gone from memory under both keys.
        if (!this.devices.TryRemove(oldUniqueId, out var device))
        {
            this.logger.Warning("Cannot rekey device {OldUniqueId} to {NewUniqueId}: old key not found in cache", oldUniqueId, newUniqueId);
            return null;
        }

        // Delete the old uid entry from the database
        // since the key has changed.
        await this.repository.DeleteDeviceAsync(oldUniqueId, cancellationToken).ConfigureAwait(false);

        // If an entry already exists at newUniqueId, merge the rekeyed device over it
        // rather than dropping its fields. DiscoveredBy/ProvidedBy/FirstSeen are
        // preserved from the existing entry.
        if (this.devices.TryGetValue(newUniqueId, out var existing))
        {
            // Forcing the status to Present counts as a presence change whenever the existing
            // entry was in any other state.
            var presenceChanged =
                existing.IpAddress != device.IpAddress ||
                existing.Hostname != device.Hostname ||
                existing.DeviceType != device.DeviceType ||
                existing.Status != DevicePresenceStatus.Present;
            var informationChanged = device.Information != null &&
                HasInformationChanged(existing.Information, device.Information);

            existing.IpAddress = device.IpAddress;
            existing.Hostname = device.Hostname;
            existing.DeviceType = device.DeviceType;
            existing.LastSeen = device.LastSeen;
            existing.LastSeenInCycle = device.LastSeenInCycle;
            existing.Status = DevicePresenceStatus.Present;
            // The attribute dictionary is shared by reference, not copied, unlike in the commit
            // paths. The removed entry no longer holds it, so no aliasing remains in the cache.
            existing.BasicAttributes = device.BasicAttributes;
            if (device.Information != null)
            {
                existing.Information = device.Information;
            }

            await this.repository.SaveDeviceAsync(existing, cancellationToken).ConfigureAwait(false);
            this.logger.Information("Device rekeyed (merged into existing): {OldUniqueId} -> {NewUniqueId}", oldUniqueId, newUniqueId);
            // Listeners see the old key removed but no DeviceAdded, because the new key already
            // existed.
            this.OnDeviceRemoved(oldUniqueId);
            if (presenceChanged || informationChanged)
            {
                this.OnDeviceChanged(existing, presenceChanged, informationChanged);
            }
            return existing;
        }

        // Re-create the cached device under the new unique id
        var rekeyedDevice = new CachedDevice
        {
            UniqueId = newUniqueId,
            IpAddress = device.IpAddress,
            Hostname = device.Hostname,
            DeviceType = device.DeviceType,
            DiscoveredBy = device.DiscoveredBy,
            ProvidedBy = device.ProvidedBy,
            FirstSeen = device.FirstSeen,
            LastSeen = device.LastSeen,
            Status = device.Status,
            LastSeenInCycle = device.LastSeenInCycle,
            BasicAttributes = device.BasicAttributes,
            Information = device.Information
        };

        // Add the re-created cached device item to the dictionary
        this.devices[newUniqueId] = rekeyedDevice;
        // The rekeyed entry keeps the old FirstSeen and Status, so presence history carries over
        // to the new key.
        await this.repository.SaveDeviceAsync(rekeyedDevice, cancellationToken).ConfigureAwait(false);

        this.logger.Information("Device rekeyed: {OldUniqueId} -> {NewUniqueId}", oldUniqueId, newUniqueId);
        
        // Send removed event for the old one and added event for the new one
        this.OnDeviceRemoved(oldUniqueId);
        // Removed is raised before Added so that listeners keyed by IP or device see the old entry
        // leave first.
        this.OnDeviceAdded(rekeyedDevice);
        return rekeyedDevice;
    }


    #region Events

    // Per-device event notifications
    public event EventHandler<DeviceAddedEventArgs>? DeviceAdded;
    public event EventHandler<DeviceChangedEventArgs>? DeviceChanged;
    public event EventHandler<DeviceMissingEventArgs>? DeviceMissing;
    public event EventHandler<DeviceRemovedEventArgs>? DeviceRemoved;

    private void OnDeviceAdded(CachedDevice device)
    {
        this.DeviceAdded?.Invoke(this, new DeviceAddedEventArgs { Device = device });
    }

    private void OnDeviceChanged(CachedDevice device, bool presenceChanged, bool informationChanged)
    {
        this.DeviceChanged?.Invoke(this, new DeviceChangedEventArgs
        {
            Device = device,
            PresenceChanged = presenceChanged,
            InformationChanged = informationChanged
        });
    }

    private void OnDeviceMissing(CachedDevice device)
    {
        this.DeviceMissing?.Invoke(this, new DeviceMissingEventArgs { Device = device });
    }

    private void OnDeviceRemoved(string uniqueId)
    {
        this.DeviceRemoved?.Invoke(this, new DeviceRemovedEventArgs { UniqueId = uniqueId });
    }
    #endregion
}
