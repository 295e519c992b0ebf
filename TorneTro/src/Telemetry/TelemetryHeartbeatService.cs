/*
 * Runs a background loop that waits one heartbeat interval, takes a process health sample, saves
 * it as a heartbeat and updates the service's last heartbeat time. Each tick then feeds its CPU
 * reading into a spike state machine, which records a "detected" event after enough consecutive
 * high samples and an "ended" event when CPU drops back. CPU percent comes from the change in
 * processor time between two ticks, so the first tick always reports 0. About once an hour, after
 * a tick, telemetry and dashboard telemetry rows older than the retention window are pruned.
 */
using System.Diagnostics;
using TorneTro.Configuration;
using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Telemetry.Models;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Serilog;

namespace TorneTro.Telemetry;

/// <summary>
/// Samples process health once per heartbeat interval: a snapshot is persisted,
/// the last heartbeat time is updated, and high CPU is tracked as a spike state
/// machine (start edge after N consecutive samples, end edge when it clears).
/// Also prunes telemetry rows past the retention window roughly hourly.
/// </summary>
public sealed class TelemetryHeartbeatService : BackgroundService
{
    private readonly ITelemetryService telemetryService;
    private readonly ITelemetryRepository telemetryRepository;
    private readonly IDashboardTelemetryRepository dashboardTelemetryRepository;
    private readonly IServiceInfoRepository serviceInfoRepository;
    private readonly IDiscoveryOrchestrator orchestrator;
    private readonly TelemetryOptions options;
    private static readonly Serilog.ILogger logger = Log.ForContext<TelemetryHeartbeatService>();

    /// <summary>
    /// One Process handle is kept for the service's lifetime and refreshed each tick; Dispose
    /// releases it.
    /// </summary>
    private readonly Process currentProcess = Process.GetCurrentProcess();

    // CPU sampling state — rate is derived from deltas between samples.
    private TimeSpan previousCpuTime;
    /// <summary>
    /// DateTime.MinValue here means no sample has been taken yet, which is what makes the first
    /// tick report 0.
    /// </summary>
    private DateTime previousCpuSampleAt;

    // Spike state machine.
    private bool isSpiking;
    /// <summary>
    /// Counts unbroken samples at or above the threshold while not spiking; any lower sample resets
    /// it to zero.
    /// </summary>
    private int consecutiveHighSamples;
    private DateTime spikeStartTime;
    /// <summary>
    /// Starts at the sample that triggered the spike and only ever rises until the spike ends.
    /// </summary>
    private double peakCpuPercent;

    public TelemetryHeartbeatService(
        ITelemetryService telemetryService,
        ITelemetryRepository telemetryRepository,
        IDashboardTelemetryRepository dashboardTelemetryRepository,
        IServiceInfoRepository serviceInfoRepository,
        IDiscoveryOrchestrator orchestrator,
        IOptions<TelemetryOptions> options)
    {
        this.telemetryService = telemetryService;
        this.telemetryRepository = telemetryRepository;
        this.dashboardTelemetryRepository = dashboardTelemetryRepository;
        this.serviceInfoRepository = serviceInfoRepository;
        this.orchestrator = orchestrator;
        this.options = options.Value;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        var interval = options.HeartbeatInterval;
        // Starts at service start, so the first prune happens about an hour in, not at startup.
        var lastPruneAt = DateTime.UtcNow;

        while (!stoppingToken.IsCancellationRequested)
        {
            try
            {
                // The wait comes before the tick, so the first heartbeat arrives one interval
                // after start; cancellation during the wait leaves the loop.
                await Task.Delay(interval, stoppingToken);
            }
            catch (OperationCanceledException)
            {
                break;
            }

            // A failed tick is logged and the loop carries on; an OutOfMemoryException is not
            // caught and ends ExecuteAsync.
            try
            {
                await TickAsync(stoppingToken);
            }
            catch (Exception ex) when (ex is not OutOfMemoryException)
            {
                logger.Warning(ex, "Error during telemetry heartbeat tick");
            }

            // Checked only after a tick, so pruning fires on the first tick at or past the hour
            // mark.
            if (DateTime.UtcNow - lastPruneAt >= TimeSpan.FromHours(1))
            {
                // Set before pruning, so a failed prune waits a full hour instead of retrying on
                // every tick.
                lastPruneAt = DateTime.UtcNow;
                try
                {
                    // With RetentionDays of 7, rows older than seven days before now are removed.
                    var cutoff = DateTime.UtcNow.AddDays(-options.RetentionDays);
                    await telemetryRepository.PruneAsync(cutoff, stoppingToken);
                    // Dashboard telemetry shares the telemetry retention, so it is
                    // pruned alongside the event/heartbeat tables.
                    await dashboardTelemetryRepository.PruneAsync(cutoff, stoppingToken);
                }
                catch (Exception ex)
                {
                    // A failed prune is harmless — retry next hour.
                    logger.Warning(ex, "Error during telemetry retention pruning");
                }
            }
        }
    }

    private async Task TickAsync(CancellationToken ct)
    {
        var now = DateTime.UtcNow;

        // Without Refresh, TotalProcessorTime and Threads would return values cached from an
        // earlier read.
        currentProcess.Refresh();
        var cpuTime = currentProcess.TotalProcessorTime;
        double cpuPercent = 0;
        if (previousCpuSampleAt != DateTime.MinValue)
        {
            var wallSeconds = (now - previousCpuSampleAt).TotalSeconds;
            // Guards the division against a clock that has not advanced or has moved backwards.
            if (wallSeconds > 0)
            {
                var cpuSeconds = (cpuTime - previousCpuTime).TotalSeconds;
                // Processor time is spread across all cores: with 4 cores, 10 s wall time and 8 s
                // CPU time, 8 / (10 × 4) × 100 = 20%.
                cpuPercent = Math.Min(100, cpuSeconds / (wallSeconds * Environment.ProcessorCount) * 100);
            }
        }

        // Stored even on the first tick, so the next tick has a baseline to subtract from.
        previousCpuTime = cpuTime;
        previousCpuSampleAt = now;

        var workingSet = Environment.WorkingSet;
        var gcHeap = GC.GetTotalMemory(forceFullCollection: false);
        var queueDepth = (int)ThreadPool.PendingWorkItemCount;
        var threadCount = ThreadPool.ThreadCount;
        var processThreadCount = currentProcess.Threads.Count;

        var discoveryState = orchestrator.CurrentState;
        var discoveryPhase = discoveryState.Phase.ToString();
        var inFlight = discoveryState.InFlightProcessing;

        // These are cumulative counts since the process started, not per-interval counts.
        var gen0 = GC.CollectionCount(0);
        var gen1 = GC.CollectionCount(1);
        var gen2 = GC.CollectionCount(2);

        var heartbeat = new TelemetryHeartbeat
        {
            Timestamp = now,
            CpuPercent = cpuPercent,
            MemoryWorkingSetBytes = workingSet,
            MemoryGcHeapBytes = gcHeap,
            ThreadPoolQueueDepth = queueDepth,
            ThreadPoolActiveThreads = threadCount,
            ProcessThreadCount = processThreadCount,
            GcGen0Collections = gen0,
            GcGen1Collections = gen1,
            GcGen2Collections = gen2,
            DiscoveryPhase = discoveryPhase,
            InFlightQueries = inFlight
        };

        // If either write throws, the spike machine is skipped for this tick and its counters stay
        // unchanged.
        await telemetryService.RecordHeartbeatAsync(heartbeat, ct);
        await serviceInfoRepository.UpdateLastHeartbeatAsync(now, ct);

        await RunSpikeMachineAsync(cpuPercent, workingSet, queueDepth, ct);
    }

    private async Task RunSpikeMachineAsync(double cpuPercent, long workingSet, int queueDepth, CancellationToken ct)
    {
        if (!isSpiking)
        {
            // With a threshold of 80 and 3 consecutive samples, readings 85, 90 and 82 raise the
            // event on the third tick, but 85 followed by 70 starts the count over.
            if (cpuPercent >= options.SpikeThresholdPercent)
            {
                consecutiveHighSamples++;
                if (consecutiveHighSamples >= options.SpikeConsecutiveSamples)
                {
                    isSpiking = true;
                    // Taken at detection, so the reported duration leaves out the earlier high
                    // samples that led up to it.
                    spikeStartTime = DateTime.UtcNow;
                    peakCpuPercent = cpuPercent;
                    await telemetryService.RecordEventAsync("cpu.spike.detected", new
                    {
                        cpuPercent,
                        consecutiveSamples = consecutiveHighSamples,
                        workingSetBytes = workingSet,
                        queueDepth
                    }, ct);
                }
            }
            else
            {
                consecutiveHighSamples = 0;
            }
        }
        else
        {
            peakCpuPercent = Math.Max(peakCpuPercent, cpuPercent);
            if (cpuPercent < options.SpikeThresholdPercent)
            {
                // A spike detected at 12:00:00 that clears on a tick at 12:01:30 reports 90000 ms.
                var durationMs = (DateTime.UtcNow - spikeStartTime).TotalMilliseconds;
                isSpiking = false;
                consecutiveHighSamples = 0;
                await telemetryService.RecordEventAsync("cpu.spike.ended", new
                {
                    durationMs,
                    peakCpuPercent
                }, ct);
            }
        }
    }

    public override void Dispose()
    {
        // Releases the Process handle held since construction before the base class disposes.
        currentProcess.Dispose();
        base.Dispose();
    }
}
