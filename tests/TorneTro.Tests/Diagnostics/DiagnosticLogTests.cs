/*
 * Tests DiagnosticLogManager and DeviceLogScope against in-memory fakes. Switches answers switch
 * queries from a dictionary that the test changes directly, and ListSink keeps every Serilog event
 * emitted to it. The first test checks file naming and that a sub logger exists only after its
 * switch is on. The second checks that a scope holds events back until Flush and then emits a
 * header before them.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Welvitec.Diagnostics;

namespace TorneTro.Tests.Diagnostics;

public class DiagnosticLogTests
{
    /// <summary>
    /// An unknown switch name reads as false through GetValueOrDefault, so every sub logger starts
    /// off.
    /// </summary>
    private sealed class Switches : ILogSwitchProvider
    {
        public readonly Dictionary<string, bool> Values = [];
        public bool IsEnabled(string name) => Values.GetValueOrDefault(name);
        public Task SetEnabledAsync(string name, bool enabled, CancellationToken cancellationToken = default) { Values[name] = enabled; return Task.CompletedTask; }
        public IReadOnlyDictionary<string, bool> GetAll() => Values;
    }

    private sealed class ListSink : ILogEventSink
    {
        public readonly List<LogEvent> Events = [];
        public void Emit(LogEvent logEvent) => Events.Add(logEvent);
    }

    [Fact]
    public void ManagerWritesMainLogAndOpensSubLogOnlyWhileSwitchedOn()
    {
        var dir = Directory.CreateTempSubdirectory("diag").FullName;
        var switches = new Switches();
        using (var manager = new DiagnosticLogManager(dir, "MDNS/SD", [new SubLoggerDescriptor("probe", "Probe traffic")], switches))
        {
            manager.MainLogger.Information("main line");
            Assert.Null(manager.GetSubLogger("probe"));
            Assert.Null(manager.GetSubLogger("unknown"));
            // Set directly in the dictionary rather than through SetEnabledAsync. The next
            // GetSubLogger call then returns a logger, so the switch is consulted at call time.
            switches.Values["probe"] = true;
            manager.GetSubLogger("probe")!.Information("sub line");
            // The marker text is later found in the sub log file, next to the sub logger's own
            // line.
            manager.WriteMarker("marker {N}", 1);
        }

        // Leaving the using block disposes the manager before the files are read. Sorting puts the
        // main log first, because a digit after "module-MDNS_SD-" sorts before the "p" of "probe".
        var files = Directory.GetFiles(dir).Select(Path.GetFileName).Order().ToArray();
        Assert.Equal(2, files.Length);
        // The "/" in the module name appears as "_" in the file name, followed by eight digits.
        Assert.Matches(@"^module-MDNS_SD-\d{8}\.log$", files[0]);
        Assert.StartsWith("module-MDNS_SD-probe-", files[1]);
        var sub = File.ReadAllText(Path.Combine(dir, files[1]!));
        Assert.Contains("sub line", sub);
        Assert.Contains("marker 1", sub);
    }

    [Fact]
    public void ScopeFlushesBufferedEventsOnceUnderHeader()
    {
        var sink = new ListSink();
        var target = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.Sink(sink).CreateLogger();
        using (var scope = new DeviceLogScope(target, "dev-1"))
        {
            scope.Logger.Debug("a");
            scope.Logger.Debug("b");
            // Nothing reaches the target logger before Flush.
            Assert.Empty(sink.Events);
            scope.Flush();
        }

        // Three events arrive: one header plus the two buffered events. The header comes first and
        // carries the device name, the events keep their order, and disposing after Flush adds
        // nothing more.
        Assert.Equal(3, sink.Events.Count);
        Assert.Contains("dev-1", sink.Events[0].RenderMessage());
        Assert.Equal("b", sink.Events[2].RenderMessage());
    }
}
