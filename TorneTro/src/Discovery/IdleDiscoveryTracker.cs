/*
 * Counts discovery cycles that pass without activity and maps that count to an Active, RampingDown
 * or Idle state plus a delay multiplier. CompletedCycle advances the counter and RecordActivity
 * resets it; both raise IdleStateChanged and fire telemetry on state transitions.
 * WaitForActivityAsync lets callers wait until the next RecordActivity completes the shared wait
 * source. The counter changes through Interlocked operations, while tcsLock guards the wait
 * source.
 */
using TorneTro.Telemetry;
using Serilog;

namespace TorneTro.Discovery;

public sealed class IdleDiscoveryTracker : IIdleDiscoveryTracker
{
    private readonly ITelemetryService telemetryService;
    private int cyclesSinceLastActivity;
    private DateTime? idleSince;
    private TaskCompletionSource? idleWaitTcs;
    private readonly object tcsLock = new();

    private static readonly ILogger logger = Log.ForContext<IdleDiscoveryTracker>();

    public event EventHandler<IdleStateChangedEventArgs>? IdleStateChanged;

    public IdleDiscoveryTracker(ITelemetryService telemetryService)
    {
        this.telemetryService = telemetryService;
    }

    public void RecordActivity() => RecordActivityCore("rest");

    public void CompletedCycle()
    {
        // The previous count is derived from this increment's result, so the old and new states
        // describe this one increment.
        var newCount = Interlocked.Increment(ref cyclesSinceLastActivity);
        var oldCount = newCount - 1;
        var oldState = EvaluateState(oldCount);
        var newState = EvaluateState(newCount);

        if (oldState != newState)
        {
            logger.Information("Idle discovery state changed: {Previous} → {Current} (cycles since activity: {Cycles})",
                oldState, newState, newCount);

            // For example, going from 10 to 11 cycles moves Active to RampingDown, and going from
            // 13 to 14 moves RampingDown to Idle and stamps idleSince.
            if (newState == IdleDiscoveryState.RampingDown && oldState == IdleDiscoveryState.Active)
            {
                RecordTelemetryEvent("idle.rampdown.started", new { cyclesSinceLastActivity = newCount });
            }
            else if (newState == IdleDiscoveryState.Idle)
            {
                idleSince = DateTime.UtcNow;
                RecordTelemetryEvent("idle.entered", new { cyclesSinceLastActivity = newCount });
            }
        }

        // This fires on every completed cycle, not only on transitions, so handlers see the count
        // and multiplier each time.
        IdleStateChanged?.Invoke(this, new IdleStateChangedEventArgs
        {
            PreviousState = oldState,
            NewState = newState,
            CyclesSinceLastActivity = newCount,
            CurrentDelayMultiplier = GetDelayMultiplier(newCount)
        });
    }

    public IdleDiscoveryState State => EvaluateState(Volatile.Read(ref cyclesSinceLastActivity));

    public int? CurrentDelayMultiplier => GetDelayMultiplier(Volatile.Read(ref cyclesSinceLastActivity));

    public int CyclesSinceLastActivity => Volatile.Read(ref cyclesSinceLastActivity);

    public DateTime? IdleSince => idleSince;

    public async Task WaitForActivityAsync(CancellationToken cancellationToken)
    {
        TaskCompletionSource tcs;
        lock (tcsLock)
        {
            // Waiters that arrive while a source is pending share it, and a completed or cleared
            // source is replaced. RunContinuationsAsynchronously keeps awaiting code from running
            // inline inside RecordActivityCore's lock.
            if (idleWaitTcs is null || idleWaitTcs.Task.IsCompleted)
            {
                idleWaitTcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            }
            tcs = idleWaitTcs;
        }

        using var registration = cancellationToken.Register(() => tcs.TrySetCanceled(cancellationToken));
        await tcs.Task.ConfigureAwait(false);
    }

    private void RecordActivityCore(string trigger)
    {
        // Exchange returns the count from before the reset, which shows whether the tracker was
        // ramping down or idle.
        var oldCount = Interlocked.Exchange(ref cyclesSinceLastActivity, 0);
        var oldState = EvaluateState(oldCount);

        // A reset from Active raises no event or telemetry, but any pending waiter is still
        // released below.
        if (oldState != IdleDiscoveryState.Active)
        {
            idleSince = null;

            logger.Information("Activity detected ({Trigger}), resuming from {PreviousState} (was at cycle {Cycles})",
                trigger, oldState, oldCount);

            IdleStateChanged?.Invoke(this, new IdleStateChangedEventArgs
            {
                PreviousState = oldState,
                NewState = IdleDiscoveryState.Active,
                CyclesSinceLastActivity = 0,
                CurrentDelayMultiplier = null,
                Trigger = trigger
            });

            RecordTelemetryEvent("idle.resumed", new
            {
                trigger,
                previousState = oldState.ToString()
            });
        }

        // Clearing the field makes the next waiter create a new source.
        lock (tcsLock)
        {
            if (idleWaitTcs is not null)
            {
                idleWaitTcs.TrySetResult();
                idleWaitTcs = null;
            }
        }
    }

    /// <summary>
    /// 0–10 cycles is Active, 11–13 is RampingDown, and 14 or more is Idle.
    /// </summary>
    private static IdleDiscoveryState EvaluateState(int cycles) => cycles switch
    {
        <= 10 => IdleDiscoveryState.Active,
        < 14 => IdleDiscoveryState.RampingDown,
        _ => IdleDiscoveryState.Idle
    };

    /// <summary>
    /// The multiplier steps through 2, 3 and 4 across the RampingDown counts and is null outside
    /// that band.
    /// </summary>
    private static int? GetDelayMultiplier(int cycles) => cycles switch
    {
        <= 10 => null,
        11 => 2,
        12 => 3,
        13 => 4,
        _ => null
    };

    private void RecordTelemetryEvent(string eventType, object data)
    {
        // Callers don't wait on telemetry, and failures are only logged as warnings.
        _ = Task.Run(async () =>
        {
            try
            {
                await telemetryService.RecordEventAsync(eventType, data);
            }
            catch (Exception ex)
            {
                logger.Warning(ex, "Failed to record telemetry event {EventType}", eventType);
            }
        });
    }
}
