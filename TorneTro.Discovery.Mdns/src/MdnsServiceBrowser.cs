using Serilog;
using Welvitec.Mdns;

namespace TorneTro.Discovery.Mdns;

/// <summary>
/// Passive browsing for one discovery window: wraps a <see cref="ServiceBrowser"/> over the module's
/// ';'-separated service types on the long-lived client and raises <see cref="ServiceDiscovered"/>
/// for every instance that resolves to an address.
/// </summary>
internal sealed class MdnsServiceBrowser : IAsyncDisposable
{
    private readonly ServiceBrowser browser;
    private readonly ILogger logger;
    private readonly ILogger? browserLogger;
    private readonly List<string> serviceTypes;
    private readonly CancellationTokenSource cts = new();
    private Task? browseTask;

    public MdnsServiceBrowser(MdnsClient client, ILogger logger, string serviceTypes, ILogger? browserLogger)
    {
        browser = new ServiceBrowser(client);
        this.logger = logger;
        this.browserLogger = browserLogger;
        this.serviceTypes = serviceTypes
            .Split(['\n', '\r', ';'], StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim().TrimEnd('.'))
            .Where(s => s.Length > 0)
            .ToList();
        browser.ServiceDiscovered += OnServiceDiscovered;
    }

    public event EventHandler<ServiceInstance>? ServiceDiscovered;

    /// <summary>
    /// Starts browsing and returns once one PTR query per type has gone out on every interface
    /// (the client sends synchronously, so the browse loop's first step ends after its queries).
    /// Instances keep arriving through <see cref="ServiceDiscovered"/> until disposal or cancellation.
    /// </summary>
    public Task StartAsync(CancellationToken cancellationToken)
    {
        if (browseTask != null)
        {
            throw new InvalidOperationException("Browser already started");
        }

        var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, cts.Token);
        var enumerator = browser.BrowseAsync(serviceTypes, linked.Token).GetAsyncEnumerator(linked.Token);
        // The first MoveNextAsync subscribes to the client and sends the queries before it waits for replies.
        var first = enumerator.MoveNextAsync().AsTask();
        browseTask = DrainAsync(enumerator, first, linked);
        if (first.IsFaulted)
        {
            return first;
        }
        browserLogger?.Debug("Sent PTR queries for {ServiceTypes}", string.Join(", ", serviceTypes));
        return Task.CompletedTask;
    }

    public async ValueTask DisposeAsync()
    {
        browser.ServiceDiscovered -= OnServiceDiscovered;
        await cts.CancelAsync().ConfigureAwait(false);
        if (browseTask != null)
        {
            await browseTask.ConfigureAwait(false);
        }
        await browser.DisposeAsync().ConfigureAwait(false);
        cts.Dispose();
    }

    private async Task DrainAsync(IAsyncEnumerator<ServiceInstance> enumerator, Task<bool> first, CancellationTokenSource linked)
    {
        try
        {
            if (await first.ConfigureAwait(false))
            {
                while (await enumerator.MoveNextAsync().ConfigureAwait(false))
                {
                }
            }
        }
        catch (OperationCanceledException)
        {
            // The window ended.
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "mDNS browse loop ended with an error");
        }
        finally
        {
            await enumerator.DisposeAsync().ConfigureAwait(false);
            linked.Dispose();
        }
    }

    private void OnServiceDiscovered(object? sender, ServiceInstance instance)
    {
        browserLogger?.Debug("Service {Instance} ({ServiceType}) on {Interface}: {Host}:{Port} {Address}",
            instance.InstanceName, instance.ServiceType, instance.InterfaceName, instance.HostName, instance.Port, instance.PreferredAddress);
        ServiceDiscovered?.Invoke(this, instance);
    }
}
