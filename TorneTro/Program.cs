using Microsoft.Extensions.Options;
using Serilog;
using TorneTro.Api;
using TorneTro.Api.Health;
using TorneTro.Configuration;
using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Hubs;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Configuration;
using TorneTro.Modules.Loading;
using TorneTro.Services;
using TorneTro.Telemetry;

var builder = WebApplication.CreateBuilder(args);

// Relative paths in the settings are taken from the content root (the project folder under
// `dotnet run`), after expanding environment variables such as %PROGRAMDATA%.
var contentRoot = builder.Environment.ContentRootPath;
string FromContentRoot(string path) =>
    Path.GetFullPath(Path.Combine(contentRoot, Environment.ExpandEnvironmentVariables(path)));

// Service log and per-module diagnostic logs share one folder.
var logDirectory = FromContentRoot(builder.Configuration["Logs:Directory"] ?? "logs");
Directory.CreateDirectory(logDirectory);

// The static Log is used directly by many classes; ILogger<T> goes through it too.
Log.Logger = new LoggerConfiguration()
    .ReadFrom.Configuration(builder.Configuration)
    .Enrich.FromLogContext()
    .WriteTo.Console()
    .WriteTo.File(Path.Combine(logDirectory, "tornetro-.log"), rollingInterval: RollingInterval.Day)
    .CreateLogger();
builder.Services.AddSerilog();

var webServer = builder.Configuration.GetSection(WebServerOptions.SectionName).Get<WebServerOptions>() ?? new WebServerOptions();
builder.WebHost.UseUrls(webServer.Urls);

builder.Services.Configure<WebServerOptions>(builder.Configuration.GetSection(WebServerOptions.SectionName));
builder.Services.Configure<DatabaseOptions>(builder.Configuration.GetSection(DatabaseOptions.SectionName));
builder.Services.PostConfigure<DatabaseOptions>(o => o.Path = FromContentRoot(o.Path));
builder.Services.Configure<TelemetryDatabaseOptions>(builder.Configuration.GetSection(TelemetryDatabaseOptions.SectionName));
builder.Services.PostConfigure<TelemetryDatabaseOptions>(o => o.Path = FromContentRoot(o.Path));
builder.Services.Configure<TelemetryOptions>(builder.Configuration.GetSection("Telemetry"));
builder.Services.Configure<DiscoveryOrchestratorOptions>(builder.Configuration.GetSection(DiscoveryOrchestratorOptions.SectionName));

// Storage: discovery.db through one shared connection, telemetry.db through another; the device
// cache repository opens its own connections to discovery.db.
builder.Services.AddSingleton<IPathResolver, PathResolver>();
builder.Services.AddSingleton<IDatabaseContext, DatabaseContext>();
builder.Services.AddSingleton<ITelemetryDatabaseContext, TelemetryDatabaseContext>();
builder.Services.AddSingleton<IServiceInfoRepository, ServiceInfoRepository>();
builder.Services.AddSingleton<IUserSettingsRepository, UserSettingsRepository>();
builder.Services.AddSingleton<INetworkInterfaceRepository, NetworkInterfaceRepository>();
builder.Services.AddSingleton<IKnownDeviceRepository, KnownDeviceRepository>();
builder.Services.AddSingleton<IModuleConfigurationRepository, ModuleConfigurationRepository>();
builder.Services.AddSingleton<ITelemetryRepository, TelemetryRepository>();
builder.Services.AddSingleton<IDashboardTelemetryRepository, DashboardTelemetryRepository>();
builder.Services.AddSingleton<ICachedDeviceRepository>(sp => new CachedDeviceRepository(
    sp.GetRequiredService<IPathResolver>().BuildConnectionString(sp.GetRequiredService<IOptions<DatabaseOptions>>().Value.Path),
    Log.ForContext<CachedDeviceRepository>()));

// Discovery.
builder.Services.AddSingleton<ITelemetryService, TelemetryService>();
builder.Services.AddSingleton<INetworkScanner, NetworkScanner>();
builder.Services.AddSingleton<IIdleDiscoveryTracker, IdleDiscoveryTracker>();
builder.Services.AddSingleton<IDeviceCache>(sp => new DeviceCache(
    sp.GetRequiredService<ICachedDeviceRepository>(),
    Log.ForContext<DeviceCache>()));
builder.Services.AddSingleton<IModuleLoader>(sp => new ModuleLoader(
    logDirectory,
    sp.GetRequiredService<IModuleConfigurationRepository>(),
    sp.GetRequiredService<IKnownDeviceRepository>(),
    Log.ForContext<ModuleLoader>()));
builder.Services.AddSingleton<IDiscoveryOrchestrator, DiscoveryOrchestrator>();
builder.Services.AddSingleton<IHealthService, HealthService>();

builder.Services.AddSignalR();

// DiscoveryBackgroundService starts first: it opens the databases, loads and initializes the
// modules and starts the orchestrator, which the other two use.
builder.Services.AddHostedService<DiscoveryBackgroundService>();
builder.Services.AddHostedService<NetworkInterfaceMonitorService>();
builder.Services.AddHostedService<TelemetryHeartbeatService>();

var app = builder.Build();

app.UseActivityTracking();

app.MapHealthEndpoints();
app.MapDeviceEndpoints();
app.MapDiscoveryEndpoints();
app.MapKnownDeviceEndpoints();
app.MapModuleEndpoints();
app.MapNetworkEndpoints();
app.MapSettingsEndpoints();
app.MapTelemetryEndpoints();
app.MapDashboardTelemetryEndpoints();
app.MapHub<DiscoveryHub>("/hubs/discovery");

try
{
    app.Run();
}
catch (Exception ex) when (ex is not HostAbortedException)
{
    Log.Fatal(ex, "TorneTro terminated unexpectedly");
    throw;
}
finally
{
    Log.CloseAndFlush();
}

/// <summary>
/// Entry point; public so tests can host the service with its own wiring.
/// </summary>
public partial class Program
{
}
