using System.Net.NetworkInformation;

using Microsoft.AspNetCore.SignalR;

using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Hubs;
using TorneTro.Hubs.Dto;
using TorneTro.Models;
using TorneTro.Telemetry;

using Serilog;
namespace TorneTro.Services;

/// <summary>
/// Hosted service that monitors for network interface changes using two complementary mechanisms:
/// (1) OS-level NIC change events (NetworkAddressChanged/NetworkAvailabilityChanged) for instant
/// detection of physical link changes, and (2) discovery-cycle completion events for detecting
/// rename/IP-change scenarios where no NIC event fires but the network configuration changed.
/// On any change, the database is updated, existing selection state is carried forward,
/// and the dashboard is notified via the discovery hub.
/// </summary>
public sealed class NetworkInterfaceMonitorService(
    INetworkScanner networkScanner,
    INetworkInterfaceRepository networkInterfaceRepository,
    IHubContext<DiscoveryHub, IDiscoveryHubClient> hubContext,
    ITelemetryService telemetryService,
    IDiscoveryOrchestrator discoveryOrchestrator) : IHostedService, IDisposable
{
    private static readonly ILogger logger = Log.ForContext<NetworkInterfaceMonitorService>();

    private static readonly TimeSpan DebounceDelay = TimeSpan.FromSeconds(3);

    private Timer? debounceTimer;

    // Selection of interfaces that a rescan removed, so it is restored when they return.
    private readonly Dictionary<string, bool> removedSelections = new();

    public Task StartAsync(CancellationToken cancellationToken)
    {
        logger.Information("Starting network interface monitor");
        NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
        NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
        discoveryOrchestrator.CycleCompleted += OnDiscoveryCycleCompleted;
        logger.Information("Network interface monitor started — listening for OS-level NIC changes and discovery cycle completions");
        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        logger.Information("Stopping network interface monitor");
        // Unsubscribes from the static NetworkChange events so the host's static event lists no
        // longer keep this service alive after stop. A timer that is already pending can still
        // fire once after this.
        NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
        NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
        discoveryOrchestrator.CycleCompleted -= OnDiscoveryCycleCompleted;
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        debounceTimer?.Dispose();
    }

    private void OnNetworkAddressChanged(object? sender, EventArgs e)
    {
        logger.Debug("OS NetworkAddressChanged event fired — debouncing before DB-only re-scan");
        ScheduleDbRescan();
    }

    private void OnNetworkAvailabilityChanged(object? sender, NetworkAvailabilityEventArgs e)
    {
        logger.Debug("OS NetworkAvailabilityChanged event fired (available={IsAvailable}) — debouncing before DB-only re-scan", e.IsAvailable);
        ScheduleDbRescan();
    }

    private void OnDiscoveryCycleCompleted(object? sender, DiscoveryCycleCompletedEventArgs e)
    {
        logger.Debug("Discovery cycle completed — rescanning network interfaces and broadcasting to UI");
        // Fire-and-forget: the event handler does not wait for the rescan. A discovery-driven
        // rescan can run at the same time as a debounced OS-driven one.
        _ = RescanAsync(broadcastToUi: true);
    }

    private void ScheduleDbRescan()
    {
        debounceTimer?.Dispose();
        // Each OS event throws away the pending timer and starts a new one-shot 3-second timer, so
        // a burst of address or availability events produces one rescan, 3 seconds after the last
        // event. The timer callback runs on a thread-pool thread and its task is discarded;
        // RescanAsync catches its own exceptions, so nothing escapes the callback.
        debounceTimer = new Timer(_ => _ = RescanAsync(broadcastToUi: false), null, DebounceDelay, Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Re-scans network interfaces, performs a differential update to the database
    /// (additions, removals, and column updates for changed interfaces), and optionally
    /// broadcasts the updated list to the dashboard. Only interfaces whose network
    /// configuration (IP address, name, or description) actually changed are overwritten.
    /// When <paramref name="broadcastToUi"/> is true, the UI is always notified regardless
    /// of whether meaningful changes were detected (used for discovery-cycle cadence refreshes
    /// to keep the UI responsive even when no NIC event fires).
    /// Additionally, records a telemetry event when changes are detected.
    /// </summary>
    private async Task RescanAsync(bool broadcastToUi)
    {
        try
        {
            logger.Information("Re-scanning network interfaces (broadcastToUi={BroadcastToUi})", broadcastToUi);

            var previousInterfaces = await networkInterfaceRepository.GetAllAsync();
            var currentInterfaces = networkScanner.ScanInterfaces();

            // ToDictionary throws on a duplicate Id in either list; the outer catch then logs the
            // error and this pass changes nothing.
            var previousById = previousInterfaces.ToDictionary(i => i.Id);
            var currentById = currentInterfaces.ToDictionary(i => i.Id);

            var added = currentInterfaces.Where(i => !previousById.ContainsKey(i.Id)).ToList();
            var removed = previousInterfaces.Where(i => !currentById.ContainsKey(i.Id)).ToList();
            // An interface counts as changed only when IP address, name or description differs.
            // Other fields, such as MAC address, LastSeen or FilterReason, never mark it changed
            // on their own, and in that case nothing is saved.
            var changed = currentInterfaces.Where(i =>
                previousById.TryGetValue(i.Id, out var prev) &&
                (prev.IpAddress != i.IpAddress || prev.Name != i.Name || prev.Description != i.Description)).ToList();

            // No meaningful changes — skip unless forced by discovery cycle completion
            if (added.Count == 0 && removed.Count == 0 && changed.Count == 0)
            {
                logger.Debug("No meaningful interface changes detected after re-scan");
                if (broadcastToUi)
                {
                    // Discovery-driven passes always push the stored list, even when nothing
                    // changed, so the dashboard refreshes once every cycle.
                    await BroadcastInterfacesAsync();
                }
                return;
            }

            // Meaningful changes — propagate selection and apply differential update.
            // ScanInterfaces() returns the default IsSelected = true (selection is DB-only state),
            // so carry forward any existing DB selections into the fresh scan results.
            foreach (var ni in currentInterfaces)
            {
                if (previousById.TryGetValue(ni.Id, out var prev))
                {
                    ni.IsSelected = prev.IsSelected;
                }
                else
                {
                    lock (removedSelections)
                    {
                        if (removedSelections.Remove(ni.Id, out var wasSelected))
                        {
                            ni.IsSelected = wasSelected;
                        }
                    }
                }
            }

            lock (removedSelections)
            {
                foreach (var ni in removed)
                {
                    removedSelections[ni.Id] = ni.IsSelected;
                }
            }

            // Save runs before the delete, so a failure between them leaves stale rows behind
            // rather than losing current ones. All current interfaces are saved, not only the
            // added and changed ones.
            await networkInterfaceRepository.SaveBatchAsync(currentInterfaces);

            // Removes every stored interface whose Id is not in this scan. When the scan returns
            // no interfaces, this deletes all of them.
            await networkInterfaceRepository.DeleteExceptAsync(currentInterfaces.Select(i => i.Id));

            logger.Information(
                "Network interfaces updated: {Added} added, {Removed} removed, {Changed} changed (total {Total})",
                added.Count, removed.Count, changed.Count, currentInterfaces.Count);

            foreach (var ni in added)
            {
                logger.Information("  + Added: {Name} ({IpAddress})", ni.Name, ni.IpAddress);
            }

            foreach (var ni in removed)
            {
                logger.Information("  - Removed: {Name} ({IpAddress})", ni.Name, ni.IpAddress);
            }

            foreach (var ni in changed)
            {
                var oldNi = previousById[ni.Id];
                if (oldNi.Name != ni.Name)
                {
                    logger.Information("  ~ Renamed: {OldName} -> {NewName}", oldNi.Name, ni.Name);
                }
                if (oldNi.Description != ni.Description)
                {
                    logger.Information("  ~ Description changed: {Name} ({OldDesc} -> {NewDesc})", ni.Name, oldNi.Description, ni.Description);
                }
                if (oldNi.IpAddress != ni.IpAddress)
                {
                    logger.Information("  ~ IP changed: {Name} ({OldIp} -> {NewIp})", ni.Name, oldNi.IpAddress, ni.IpAddress);
                }
            }

            // OS-driven passes only update the database. The dashboard sees those changes on the
            // next discovery-cycle broadcast.
            if (broadcastToUi)
            {
                await BroadcastInterfacesAsync();
            }

            // Record telemetry for interface changes
            _ = Task.Run(async () =>
            {
                try
                {
                    await telemetryService.RecordEventAsync(
                        "module.interfaces.changed",
                        new
                        {
                            added = added.Select(i => new { i.Name, i.IpAddress }).ToArray(),
                            removed = removed.Select(i => new { i.Name, i.IpAddress }).ToArray(),
                            changed = changed.Select(i =>
                                new
                                {
                                    i.Name,
                                    oldIp = previousById[i.Id].IpAddress,
                                    newIp = i.IpAddress
                                }).ToArray(),
                            totalInterfaces = currentInterfaces.Count
                        });
                }
                catch (Exception ex)
                {
                    logger.Warning(ex, "Failed to record network interface change telemetry event");
                }
            });
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Error during network interface re-scan");
        }
    }

    private async Task BroadcastInterfacesAsync()
    {
        var interfaces = await networkInterfaceRepository.GetAllAsync();

        var interfacesDto = interfaces.Select(i => new NetworkInterfaceDto
        {
            Id = i.Id,
            Name = i.Name,
            Description = i.Description,
            IpAddress = i.IpAddress,
            MacAddress = i.MacAddress,
            IsSelected = i.IsSelected,
            LastSeen = i.LastSeen.ToString("O"),
            FilterReason = i.FilterReason
        }).ToList();

        await hubContext.Clients.All.NetworkInterfacesChangedAsync(interfacesDto);
    }
}
