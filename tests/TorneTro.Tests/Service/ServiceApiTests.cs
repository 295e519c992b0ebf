/*
 * Drives the running service over HTTP, one test per area: health, cached devices, discovery
 * triggering, known devices, modules, settings export and import, telemetry and dashboard
 * telemetry. Each test sets up state through the API, or directly through a service taken from the
 * container with host.Get, then reads it back over HTTP and checks the JSON. All tests in the
 * class share one ServiceHost, so most tests that change shared data put it back before they end.
 * Work the discovery loop does in the background is awaited by polling with
 * ServiceHost.WaitForAsync.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using TorneTro.Data;
using TorneTro.Models;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;

namespace TorneTro.Tests.Service;

/// <summary>
/// One test per REST job, each through the running service.
/// </summary>
public sealed class ServiceApiTests : IClassFixture<ServiceHost>
{
    /// <summary>
    /// The fixture is shared by every test in this class, and it also exposes the service's
    /// container for direct setup and checks.
    /// </summary>
    private readonly ServiceHost host;
    private readonly HttpClient client;

    public ServiceApiTests(ServiceHost host)
    {
        this.host = host;
        // xUnit builds a new instance for each test, so each test gets its own client against the
        // same in-memory server.
        client = host.CreateClient();
    }

    [Fact]
    public async Task Health_ReportsGreenServiceWithItsModules()
    {
        // A plain GetAsync is used here rather than GetJsonAsync, so the status code itself can be
        // asserted.
        var response = await client.GetAsync("/health");
        var health = JsonNode.Parse(await response.Content.ReadAsStringAsync())!;

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("Green", (string?)health["status"]);
        // Two modules are expected, MDNS-SD and Renvidex, the same names the modules test lists.
        Assert.Equal(2, (int)health["moduleCount"]!);
        Assert.False(string.IsNullOrEmpty((string?)health["version"]));
        // The service may have only just started, so uptime is only required to be non-negative.
        Assert.True((long?)health["uptimeSeconds"] >= 0);
    }

    [Fact]
    public async Task Devices_ListsCachedDeviceByModule_ShowsDetail_AndClearsIt()
    {
        // The device goes straight into the cache because the fixture's scanner reports no
        // interfaces, so discovery itself would find nothing.
        var cache = host.Get<IDeviceCache>();
        var device = new DiscoveredDevice
        {
            UniqueId = "tmp-api",
            IpAddress = "127.0.0.5",
            Hostname = "api-device",
            DeviceType = "Sensor",
            DiscoveredBy = "MDNS-SD",
            BasicAttributes = new() { ["mdns.port"] = "8080", ["mdns.serviceType"] = "_x._tcp" }
        };
        var information = new DeviceInformation { SerialNumber = "SER-API", ModelNumber = "M1", FirmwareVersion = "1.2" };
        // The key "MDNS-SD:SER-API" is the one the detail route and GetDeviceAsync use later. The
        // fresh Guid is the cycle id the commit is tagged with.
        await cache.CommitDeviceAsync(device, "MDNS-SD:SER-API", information, DevicePresenceStatus.Present, Guid.NewGuid());

        var all = await host.GetJsonAsync(client, "/api/v2/devices");
        // Devices are grouped under "discovery" and then by module name. The entry is picked out
        // by its IP address, so the check does not depend on anything else the list holds.
        var entry = all["discovery"]!["MDNS-SD"]!.AsArray().Single(e => (string?)e!["discoveryInformation"]!["device"]!["ipAddress"] == "127.0.0.5")!;
        // The "mdns.port" attribute value "8080" comes back as a numeric port, and
        // "mdns.serviceType" comes back as the service string.
        Assert.Equal(8080, (int)entry["discoveryInformation"]!["device"]!["port"]!);
        Assert.Equal("_x._tcp", (string?)entry["discoveryInformation"]!["service"]);
        Assert.Equal("SER-API", (string?)entry["deviceInformation"]!["universalData"]!["serialNumber"]);
        Assert.Equal("Present", (string?)entry["deviceInformation"]!["status"]);

        // The detail route takes the full cache key, module prefix included.
        var detail = await host.GetJsonAsync(client, "/api/v2/devices/detail/MDNS-SD:SER-API");
        Assert.Equal("M1", (string?)detail["deviceInformation"]!["universalData"]!["model"]);

        // An unknown module and an unknown key both give 404 rather than an empty body.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/v2/devices/NoSuchModule")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/v2/devices/detail/unknown")).StatusCode);

        // The lower-case "mdns-sd" still matches the module. Exactly one device is expected to be
        // removed.
        var cleared = JsonNode.Parse(await (await client.DeleteAsync("/api/v2/devices/mdns-sd")).Content.ReadAsStringAsync())!;
        Assert.Equal(1, (int)cleared["devicesRemoved"]!);
        // Reading the cache directly shows the delete reached the cache itself, not just the
        // listing.
        Assert.Null(await cache.GetDeviceAsync("MDNS-SD:SER-API"));
    }

    [Fact]
    public async Task Discovery_TriggerRunsManualCycleThatStatusReports()
    {
        // The trigger answers 202 Accepted at once and returns the id of the cycle it started.
        var trigger = await client.PostAsync("/api/v2/discovery/trigger", null);
        Assert.Equal(HttpStatusCode.Accepted, trigger.StatusCode);
        var cycleId = (string?)JsonNode.Parse(await trigger.Content.ReadAsStringAsync())!["cycleId"];
        Assert.NotNull(cycleId);

        // Only a lastCycle carrying this id ends the wait, so an earlier cycle, such as the first
        // one at startup, cannot satisfy it.
        var status = await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/discovery/status"),
            s => (string?)s["lastCycle"]?["cycleId"] == cycleId,
            "the triggered cycle to complete");

        Assert.True((bool)status["lastCycle"]!["wasManualTrigger"]!);
        Assert.False((bool)status["lastCycle"]!["wasCanceled"]!);
        // Once the cycle has finished, the discovery window is back in the Idle phase.
        Assert.Equal("Idle", (string?)status["currentWindow"]!["phase"]);
        // This holds only if every test in the class that changes the window restores it.
        Assert.Equal(UserSettings.DefaultDiscoveryWindowSeconds, (int)status["settings"]!["discoveryWindowSeconds"]!);
        // Keepalive answers 204 with no body.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync("/api/v2/discovery/keepalive", null)).StatusCode);
    }

    [Fact]
    public async Task KnownDevices_AddListUpdateReplaceAndDelete_RejectingBadInput()
    {
        // Disabled entries, so no module probes them.
        var created = await client.PostAsJsonAsync("/api/v2/known-devices", new { moduleName = "MDNS-SD", address = "127.0.0.9", description = "bench", isEnabled = false });
        // Creation gives 201 with a Location header that points at the new entry's id.
        Assert.Equal(HttpStatusCode.Created, created.StatusCode);
        var id = (int)JsonNode.Parse(await created.Content.ReadAsStringAsync())!["id"]!;
        Assert.Equal($"/api/v2/known-devices/{id}", created.Headers.Location!.ToString());

        // The same module and address a second time gives 409, whatever the other fields are.
        var duplicate = await client.PostAsJsonAsync("/api/v2/known-devices", new { moduleName = "MDNS-SD", address = "127.0.0.9", isEnabled = false });
        Assert.Equal(HttpStatusCode.Conflict, duplicate.StatusCode);

        // An empty address is rejected with a message naming the field.
        var invalid = await client.PostAsJsonAsync("/api/v2/known-devices", new { moduleName = "MDNS-SD", address = "" });
        Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
        Assert.Contains("Address is required.", await invalid.Content.ReadAsStringAsync());
        // A hostname is rejected for MDNS-SD, while the Renvidex replace below accepts
        // "relay.local", so address rules depend on the module.
        var hostname = await client.PostAsJsonAsync("/api/v2/known-devices", new { moduleName = "MDNS-SD", address = "bench.local" });
        Assert.Equal(HttpStatusCode.BadRequest, hostname.StatusCode);

        // An empty address in an update leaves the stored address unchanged. Only the description
        // moves to "moved".
        var updated = await client.PutAsJsonAsync($"/api/v2/known-devices/{id}", new { address = "", description = "moved", isEnabled = false });
        Assert.Equal("127.0.0.9", (string?)JsonNode.Parse(await updated.Content.ReadAsStringAsync())!["address"]);
        // The per-module route lists only that module's entries.
        var mdns = await host.GetJsonAsync(client, "/api/v2/known-devices/MDNS-SD");
        Assert.Equal("moved", (string?)mdns["devices"]!.AsArray().Single(d => (int)d!["id"]! == id)!["description"]);

        // A PUT on a module name replaces that module's whole list, here with two entries, one a
        // hostname and one an IP.
        var replaced = await client.PutAsJsonAsync("/api/v2/known-devices/Renvidex", new
        {
            devices = new[] { new { address = "relay.local", isEnabled = false }, new { address = "127.0.0.8", isEnabled = false } }
        });
        Assert.Equal(2, JsonNode.Parse(await replaced.Content.ReadAsStringAsync())!["devices"]!.AsArray().Count);
        // An address containing a space fails, and the whole replace is rejected.
        var badReplace = await client.PutAsJsonAsync("/api/v2/known-devices/Renvidex", new { devices = new[] { new { address = "bad address" } } });
        Assert.Equal(HttpStatusCode.BadRequest, badReplace.StatusCode);

        // Three means one MDNS-SD entry plus the two Renvidex entries, which also shows the failed
        // replace left the Renvidex list as it was.
        var all = await host.GetJsonAsync(client, "/api/v2/known-devices");
        Assert.Equal(3, all["devices"]!.AsArray().Count);

        // The first delete succeeds; the repeat finds nothing and gives 404.
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync($"/api/v2/known-devices/{id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync($"/api/v2/known-devices/{id}")).StatusCode);
        // Empties the Renvidex list, so later tests in the class do not see these entries.
        await client.PutAsJsonAsync("/api/v2/known-devices/Renvidex", new { devices = Array.Empty<object>() });
    }

    [Fact]
    public async Task Modules_ListInterfacesConfigurationAndLogging()
    {
        // The names are sorted before comparing, so the order in which the service lists modules
        // does not matter.
        var modules = (await host.GetJsonAsync(client, "/api/v2/modules")).AsArray().Select(m => (string?)m!["name"]).ToList();
        Assert.Equal(["MDNS-SD", "Renvidex"], modules.Order());

        // The selection is stored under the module's own name, whatever casing the route uses.
        var before = await host.GetJsonAsync(client, "/api/v2/modules/renvidex/network-interfaces");
        Assert.True((bool)before["allSelected"]!);
        // Clearing selectAll with an empty id list leaves the module with no interfaces, and the
        // response already reflects it.
        var none = await client.PutAsJsonAsync("/api/v2/modules/renvidex/network-interfaces", new { selectAll = false, selectedInterfaceIds = Array.Empty<string>() });
        Assert.False((bool)JsonNode.Parse(await none.Content.ReadAsStringAsync())!["allSelected"]!);
        var after = await host.GetJsonAsync(client, "/api/v2/modules/renvidex/network-interfaces");
        Assert.False((bool)after["allSelected"]!);
        // The route used lower case, yet the response names the module "Renvidex".
        Assert.Equal("Renvidex", (string?)after["moduleName"]);
        // The fixture's scanner reports no interfaces by default, so "nope0" is an unknown id and
        // gives 400.
        var unknownId = await client.PutAsJsonAsync("/api/v2/modules/Renvidex/network-interfaces", new { selectAll = false, selectedInterfaceIds = new[] { "nope0" } });
        Assert.Equal(HttpStatusCode.BadRequest, unknownId.StatusCode);
        // Restores select-all for later tests.
        await client.PutAsJsonAsync("/api/v2/modules/Renvidex/network-interfaces", new { selectAll = true });

        // Configuration values are sent and stored as strings. The read-back below uses a
        // lower-case module name.
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("/api/v2/modules/MDNS-SD/configuration/ProbeTimeoutMs", new { value = "750" })).StatusCode);
        var configuration = await host.GetJsonAsync(client, "/api/v2/modules/mdns-sd/configuration");
        Assert.Equal("750", (string?)configuration["configuration"]!["ProbeTimeoutMs"]);
        // A whitespace-only value is rejected.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync("/api/v2/modules/MDNS-SD/configuration/ProbeTimeoutMs", new { value = " " })).StatusCode);
        // Deleting removes the stored value; a second delete gives 404 because nothing is stored
        // any more.
        Assert.Equal(HttpStatusCode.OK, (await client.DeleteAsync("/api/v2/modules/MDNS-SD/configuration/ProbeTimeoutMs")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync("/api/v2/modules/MDNS-SD/configuration/ProbeTimeoutMs")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/api/v2/modules/NoSuch/configuration")).StatusCode);

        var logging = await host.GetJsonAsync(client, "/api/v2/modules/MDNS-SD/logging");
        // The first listed sub-logger is used, so the test does not depend on which sub-logger
        // names a module defines.
        var subLogger = (string)logging["subLoggers"]!.AsArray().First()!["name"]!;
        var set = await client.PutAsJsonAsync("/api/v2/modules/MDNS-SD/logging", new { subLoggers = new[] { new { name = subLogger, enabled = true } } });
        var setBody = JsonNode.Parse(await set.Content.ReadAsStringAsync())!;
        Assert.True((bool)setBody["subLoggers"]!.AsArray().Single(s => (string?)s!["name"] == subLogger)!["enabled"]!);
        // A sub-logger name the module does not define gives 400.
        var unknown = await client.PutAsJsonAsync("/api/v2/modules/MDNS-SD/logging", new { subLoggers = new[] { new { name = "nosuch", enabled = true } } });
        Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
        // Switches the sub-logger back off for later tests.
        await client.PutAsJsonAsync("/api/v2/modules/MDNS-SD/logging", new { subLoggers = new[] { new { name = subLogger, enabled = false } } });
    }

    [Fact]
    public async Task Settings_ExportThenImportRestoresWindowAndKnownDevices()
    {
        // Windows of 14 and 301 seconds are rejected, and 45 is accepted.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync("/api/v2/settings", new { discoveryWindowSeconds = 301 })).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync("/api/v2/settings", new { discoveryWindowSeconds = 14 })).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("/api/v2/settings", new { discoveryWindowSeconds = 45 })).StatusCode);
        var knownDevices = host.Get<IKnownDeviceRepository>();
        // The entry is added through the repository and kept disabled, so no module probes it.
        // AddAsync returns a nullable id.
        var id = await knownDevices.AddAsync(new KnownDevice { ModuleName = "Renvidex", Address = "export.local", IsEnabled = false });

        // The export is served as application/json. Its bytes are kept to be imported later.
        var export = await client.GetAsync("/api/v2/settings/export");
        Assert.Equal("application/json", export.Content.Headers.ContentType!.MediaType);
        var exported = await export.Content.ReadAsByteArrayAsync();

        // Both values are changed after the export, so the import has something to restore.
        await client.PutAsJsonAsync("/api/v2/settings", new { discoveryWindowSeconds = 90 });
        await knownDevices.DeleteAsync(id!.Value);

        // The import expects a multipart form with the file in a part named "file".
        var import = await client.PostAsync("/api/v2/settings/import", FileForm(exported));
        Assert.Equal(HttpStatusCode.OK, import.StatusCode);
        Assert.Equal(45, (int)(await host.GetJsonAsync(client, "/api/v2/settings"))["discoveryWindowSeconds"]!);
        // The import also restores the known device that was deleted after the export.
        Assert.Contains(await knownDevices.GetByModuleAsync("Renvidex"), d => d.Address == "export.local");

        // Malformed JSON gives 400, and so does a window of 5 seconds.
        var invalid = await client.PostAsync("/api/v2/settings/import", FileForm("{ not json"u8.ToArray()));
        Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
        var outOfRange = await client.PostAsync("/api/v2/settings/import", FileForm("""{"settings":{"discoveryWindowSeconds":5}}"""u8.ToArray()));
        Assert.Equal(HttpStatusCode.BadRequest, outOfRange.StatusCode);
        // The two failed imports left the window at the 45 restored earlier.
        Assert.Equal(45, (int)(await host.GetJsonAsync(client, "/api/v2/settings"))["discoveryWindowSeconds"]!);

        // Removes the entry by module and address and resets the window to 60.
        await knownDevices.DeleteAsync("Renvidex", "export.local");
        await client.PutAsJsonAsync("/api/v2/settings", new { discoveryWindowSeconds = 60 });
    }

    [Fact]
    public async Task Telemetry_ReportsStartEventHeartbeatsCyclesAndSummary()
    {
        // Filtered by type, the events should include the one recorded when the service started.
        var events = await host.GetJsonAsync(client, "/api/v2/telemetry/events?type=service.started");
        Assert.NotEmpty(events["events"]!.AsArray());

        // ServiceHost sets the heartbeat interval to one second, so a heartbeat appears soon.
        await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/telemetry/heartbeats"),
            h => h["heartbeats"]!.AsArray().Count > 0,
            "a heartbeat");
        // A cycle that ends at once can finish before the recorder subscribes, so one is triggered.
        await client.PostAsync("/api/v2/discovery/trigger", null);
        // The trigger above ensures a cycle ends after the recorder is listening.
        var cycles = await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/telemetry/cycles"),
            c => c["cycles"]!.AsArray().Count > 0,
            "a recorded cycle");
        Assert.False(string.IsNullOrEmpty((string?)cycles["cycles"]![0]!["cycleId"]));

        var summary = await host.GetJsonAsync(client, "/api/v2/telemetry/summary");
        // At least one cycle, since the trigger above completed one.
        Assert.True((int)summary["totalCycles"]! >= 1);
        Assert.NotNull(summary["latestHeartbeat"]);

        // A range whose "from" is after its "to" gives 400, and so does an unparseable "from".
        var reversed = await client.GetAsync("/api/v2/telemetry/events?from=2030-01-02T00:00:00Z&to=2030-01-01T00:00:00Z");
        Assert.Equal(HttpStatusCode.BadRequest, reversed.StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/api/v2/telemetry/heartbeats?from=yesterday")).StatusCode);
    }

    [Fact]
    public async Task DashboardTelemetry_StoresAndReadsSnapshotsAndEvents()
    {
        // The "O" round-trip format gives the timestamp string the dashboard endpoints are sent.
        var now = DateTime.UtcNow.ToString("O");
        // A batch of one snapshot is answered with 201 and a count of 1.
        var snapshots = await client.PostAsJsonAsync("/api/v2/telemetry/dashboard/snapshots", new
        {
            snapshots = new[] { new { timestamp = now, heapUsedMB = 12.5, domNodeCount = 300, deviceCount = 4, connectionStatus = "connected", currentPath = "/devices" } }
        });
        Assert.Equal(HttpStatusCode.Created, snapshots.StatusCode);
        Assert.Equal(1, (int)JsonNode.Parse(await snapshots.Content.ReadAsStringAsync())!["count"]!);
        // Two events share one timestamp; only the second one's empty detail differs in shape.
        var events = await client.PostAsJsonAsync("/api/v2/telemetry/dashboard/events", new
        {
            events = new[] { new { timestamp = now, eventType = "route.change", detail = "/devices" }, new { timestamp = now, eventType = "hub.reconnect", detail = "" } }
        });
        Assert.Equal(HttpStatusCode.Created, events.StatusCode);

        // Exactly one snapshot is expected. That holds because this test clears dashboard data at
        // its end, and no other test in the class posts any.
        var storedSnapshots = await host.GetJsonAsync(client, "/api/v2/telemetry/dashboard/snapshots");
        Assert.Equal(300, (int)storedSnapshots["snapshots"]!.AsArray().Single()!["domNodeCount"]!);
        // The type filter returns only the route.change event.
        var routeEvents = await host.GetJsonAsync(client, "/api/v2/telemetry/dashboard/events?type=route.change");
        Assert.Equal("/devices", (string?)routeEvents["events"]!.AsArray().Single()!["detail"]);

        // An unparseable timestamp gives 400, and so does an empty snapshot batch.
        var badTimestamp = await client.PostAsJsonAsync("/api/v2/telemetry/dashboard/events", new { events = new[] { new { timestamp = "soon", eventType = "x" } } });
        Assert.Equal(HttpStatusCode.BadRequest, badTimestamp.StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/api/v2/telemetry/dashboard/snapshots", new { snapshots = Array.Empty<object>() })).StatusCode);

        // A single DELETE on the dashboard route clears its stored data; the events list is then
        // empty.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync("/api/v2/telemetry/dashboard")).StatusCode);
        Assert.Empty((await host.GetJsonAsync(client, "/api/v2/telemetry/dashboard/events"))["events"]!.AsArray());
    }

    /// <summary>
    /// Wraps raw bytes as a JSON file part named "file" with the file name settings.json, the form
    /// the import endpoint reads.
    /// </summary>
    private static MultipartFormDataContent FileForm(byte[] bytes)
    {
        var file = new ByteArrayContent(bytes);
        file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
        return new MultipartFormDataContent { { file, "file", "settings.json" } };
    }
}
