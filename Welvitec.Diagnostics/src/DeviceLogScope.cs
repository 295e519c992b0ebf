/*
 * Collects one device's log events in memory and then writes them as a single block into a shared
 * target logger. The constructor builds a private Verbose-level Serilog logger whose only sink
 * appends events to a list. Callers write through Logger, then call Flush or Dispose. That writes
 * a header line and every buffered event while holding a lock shared by all scopes that use the
 * same target logger, so blocks from devices running at the same time do not interleave.
 */
using System.Collections.Concurrent;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace Welvitec.Diagnostics;

public sealed class DeviceLogScope : IDisposable
{
    /// <summary>
    /// Keyed by target logger instance, so every scope writing to the same logger takes the same
    /// lock object.
    /// </summary>
    private static readonly ConcurrentDictionary<ILogger, object> flushLocks = new();

    private readonly ILogger targetLogger;
    private readonly string deviceId;
    private readonly BufferingSink sink;
    private readonly Logger scopeLogger;
    private bool flushed;

    public DeviceLogScope(ILogger targetLogger, string deviceId)
    {
        ArgumentNullException.ThrowIfNull(targetLogger);
        ArgumentException.ThrowIfNullOrEmpty(deviceId);

        this.targetLogger = targetLogger;
        this.deviceId = deviceId;

        sink = new BufferingSink();
        scopeLogger = new LoggerConfiguration()
            .MinimumLevel.Verbose()
            .WriteTo.Sink(sink)
            .CreateLogger();
    }

    public ILogger Logger => scopeLogger;

    public void Flush()
    {
        if (flushed || sink.Events.Count == 0)
        {
            return;
        }

        // Set before writing, so a second Flush or the later Dispose does not replay the block;
        // events logged after the first flush are not written.
        flushed = true;

        var flushLock = GetFlushLock(targetLogger);
        lock (flushLock)
        {
            // Pads the header to roughly constant width: an id of 6 characters gets 54 dashes, and
            // an id of 60 or more characters gets none.
            targetLogger.Information("--- {DeviceId} {Separator}", deviceId, new string('-', Math.Max(0, 60 - deviceId.Length)));

            foreach (var evt in sink.Events)
            {
                targetLogger.Write(evt);
            }
        }

        sink.Events.Clear();
    }

    public void Dispose()
    {
        Flush();
        scopeLogger.Dispose();
    }

    private static object GetFlushLock(ILogger logger) => flushLocks.GetOrAdd(logger, _ => new object());

    private sealed class BufferingSink : ILogEventSink
    {
        public List<LogEvent> Events { get; } = [];

        public void Emit(LogEvent logEvent) => Events.Add(logEvent);
    }
}
