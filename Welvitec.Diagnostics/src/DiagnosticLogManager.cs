/*
 * Writes one rolling main log file per module, plus optional named sub-logs whose files are opened
 * lazily and closed again as a switch provider turns them on and off. The constructor opens the
 * main file and registers one entry per descriptor. GetSubLogger checks the switch on each call,
 * so a change takes effect at the next lookup. WriteMarker copies a line into the main log and
 * into every sub-log open at that moment. Each entry's lock keeps create, write and dispose of its
 * logger from overlapping.
 */
using Serilog;
using Serilog.Core;

namespace Welvitec.Diagnostics;

public sealed class DiagnosticLogManager : IDisposable
{
    private readonly Dictionary<string, SubLoggerEntry> subLoggers = [];
    private readonly string logDirectory;
    private readonly string modulePrefix;
    private readonly ILogSwitchProvider switchProvider;
    private readonly DiagnosticLogOptions options;
    private readonly Logger mainLoggerInstance;
    private volatile bool disposed;

    public DiagnosticLogManager(string logDirectory, string modulePrefix, IReadOnlyList<SubLoggerDescriptor> descriptors, ILogSwitchProvider? switchProvider = null, DiagnosticLogOptions? options = null)
    {
        ArgumentException.ThrowIfNullOrEmpty(logDirectory);
        ArgumentException.ThrowIfNullOrEmpty(modulePrefix);
        ArgumentNullException.ThrowIfNull(descriptors);

        this.logDirectory = logDirectory;
        this.modulePrefix = modulePrefix;
        this.switchProvider = switchProvider ?? new NullLogSwitchProvider();
        this.options = options ?? new DiagnosticLogOptions();

        var safeModulePrefix = SanitizeFileName(modulePrefix);
        // With prefix "io" the path ends in "module-io-.log"; the rolling file sink inserts the
        // period stamp after the trailing hyphen.
        var mainLogPath = Path.Combine(logDirectory, $"module-{safeModulePrefix}-.log");
        mainLoggerInstance = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.File(
                mainLogPath,
                outputTemplate: this.options.OutputTemplate,
                rollingInterval: this.options.RollingInterval,
                retainedFileCountLimit: this.options.RetainedFileCountLimit)
            .CreateLogger();

        foreach (var descriptor in descriptors)
        {
            // A later descriptor with the same name replaces the earlier entry.
            subLoggers[descriptor.Name] = new SubLoggerEntry(descriptor);
        }
    }

    public ILogger MainLogger => mainLoggerInstance;

    public ILogger? GetSubLogger(string name)
    {
        if (disposed)
        {
            return null;
        }

        if (!subLoggers.TryGetValue(name, out var entry))
        {
            return null;
        }

        // Read outside the entry lock, so a slow provider does not block writers on that entry.
        var isEnabled = switchProvider.IsEnabled(name);
        lock (entry.SyncRoot)
        {
            if (isEnabled)
            {
                // Created once and reused for as long as the switch stays on.
                entry.LoggerInstance ??= CreateSubLoggerInstance(name);
                return entry.LoggerInstance;
            }

            // Switching off closes the file; a later enabled lookup opens a new logger on the same
            // path.
            if (entry.LoggerInstance is not null)
            {
                entry.LoggerInstance.Dispose();
                entry.LoggerInstance = null;
            }

            return null;
        }
    }

    public void WriteMarker(string message, params object[] args)
    {
        if (disposed)
        {
            return;
        }

        mainLoggerInstance.Information(message, args);
        foreach (var entry in subLoggers.Values)
        {
            lock (entry.SyncRoot)
            {
                entry.LoggerInstance?.Information(message, args);
            }
        }
    }

    public void Dispose()
    {
        if (disposed)
        {
            return;
        }

        // Set first so GetSubLogger and WriteMarker stop handing out or writing to loggers being
        // disposed.
        disposed = true;
        mainLoggerInstance.Dispose();
        foreach (var entry in subLoggers.Values)
        {
            lock (entry.SyncRoot)
            {
                entry.LoggerInstance?.Dispose();
                entry.LoggerInstance = null;
            }
        }
    }

    private Logger CreateSubLoggerInstance(string name)
    {
        var safeModulePrefix = SanitizeFileName(modulePrefix);
        var safeName = SanitizeFileName(name);
        var logPath = Path.Combine(logDirectory, $"module-{safeModulePrefix}-{safeName}-.log");
        return new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.File(
                logPath,
                outputTemplate: options.OutputTemplate,
                rollingInterval: options.RollingInterval,
                retainedFileCountLimit: options.RetainedFileCountLimit)
            .CreateLogger();
    }

    private static string SanitizeFileName(string name)
    {
        // Each invalid file-name character becomes an underscore, so "a/b" turns into "a_b".
        return string.Join("_", name.Split(Path.GetInvalidFileNameChars()));
    }

    private sealed class SubLoggerEntry
    {
        public object SyncRoot { get; } = new();
        public SubLoggerDescriptor Descriptor { get; }
        public Logger? LoggerInstance { get; set; }

        public SubLoggerEntry(SubLoggerDescriptor descriptor)
        {
            Descriptor = descriptor;
        }
    }
}
