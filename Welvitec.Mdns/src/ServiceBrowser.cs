using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace Welvitec.Mdns;

/// <summary>
/// High-level service discovery. Sends PTR queries for a service type and
/// emits <see cref="ServiceInstance"/> objects as responses arrive.
/// </summary>
public sealed class ServiceBrowser : IAsyncDisposable
{
    private readonly MdnsClient client;
    /// <summary>
    /// Keys are instance names with the trailing dot trimmed and compared case-insensitively, so
    /// "Printer._ipp._tcp.local." and "printer._ipp._tcp.local" share one entry.
    /// </summary>
    private readonly ConcurrentDictionary<string, ServiceInstance> instances = new(StringComparer.OrdinalIgnoreCase);
    private readonly object processLock = new();

    public ServiceBrowser(MdnsClient client)
    {
        ArgumentNullException.ThrowIfNull(client);
        this.client = client;
    }

    /// <summary>Gets the resolved instances known so far. Updated in place as more records arrive.</summary>
    public IReadOnlyDictionary<string, ServiceInstance> KnownInstances => instances;

    /// <summary>
    /// Fires every time a (possibly updated) instance is emitted. Same instance
    /// object reference as the items yielded by <see cref="BrowseAsync(string, CancellationToken)"/>.
    /// Subscriptions stay valid for the browser's lifetime; unsubscribe with <c>-=</c> to stop.
    /// </summary>
    public event EventHandler<ServiceInstance>? ServiceDiscovered;

    /// <summary>
    /// Browses for instances of a service type. Sends an initial PTR query and
    /// yields each <see cref="ServiceInstance"/> that answers it, cached or new, and again as it's updated.
    /// </summary>
    public async IAsyncEnumerable<ServiceInstance> BrowseAsync(
        string serviceType,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        serviceType = NormalizeName(serviceType);

        // Because the channel is unbounded, TryWrite in ProcessMessage succeeds until the writer
        // is completed, so a slow consumer lets items pile up instead of dropping them.
        var channel = Channel.CreateUnbounded<ServiceInstance>(new UnboundedChannelOptions
        {
            SingleReader = true,
            SingleWriter = false // MessageReceived may fire from multiple interfaces
        });
        // Names this browse has emitted: a cached instance answers it once, and repeated unchanged
        // replies don't re-emit it.
        var emitted = new ConcurrentDictionary<string, byte>(StringComparer.OrdinalIgnoreCase);

        void Handler(object? sender, ReceivedMessage received)
        {
            ProcessMessage(received, serviceType, channel.Writer, emitted);
        }

        // The handler is subscribed before the query goes out, so replies that arrive while
        // SendQueryAsync is still running are not lost.
        client.MessageReceived += Handler;

        try
        {
            // One-shot discovery: single PTR query, then listen for responses.
            await client.SendQueryAsync(serviceType, DnsType.PTR, cancellationToken).ConfigureAwait(false);

            await foreach (var instance in channel.Reader.ReadAllAsync(cancellationToken).ConfigureAwait(false))
            {
                yield return instance;
            }
        }
        finally
        {
            // Unsubscribing first stops new writes from starting. TryComplete does not throw if
            // the channel is already complete.
            client.MessageReceived -= Handler;
            channel.Writer.TryComplete();
        }
    }

    /// <summary>
    /// Browses for instances of several service types at once. One PTR query per type,
    /// a single shared cache, yields <see cref="ServiceInstance"/> objects as they arrive.
    /// </summary>
    public async IAsyncEnumerable<ServiceInstance> BrowseAsync(
        IEnumerable<string> serviceTypes,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        // ToList fixes the set of types once, so the handler and the query loop see the same list.
        // A null element throws here, before anything is subscribed.
        var normalizedTypes = serviceTypes.Select(NormalizeName).ToList();
        // An empty list yields nothing. No handler is attached and no query is sent.
        if (normalizedTypes.Count == 0)
        {
            yield break;
        }

        var channel = Channel.CreateUnbounded<ServiceInstance>(new UnboundedChannelOptions
        {
            SingleReader = true,
            SingleWriter = false
        });
        var emitted = new ConcurrentDictionary<string, byte>(StringComparer.OrdinalIgnoreCase);

        void Handler(object? sender, ReceivedMessage received)
        {
            // Each type runs a full ProcessMessage pass over the same message, so one reply can
            // emit once per matching type.
            foreach (var serviceType in normalizedTypes)
            {
                ProcessMessage(received, serviceType, channel.Writer, emitted);
            }
        }

        client.MessageReceived += Handler;

        try
        {
            foreach (var serviceType in normalizedTypes)
            {
                await client.SendQueryAsync(serviceType, DnsType.PTR, cancellationToken).ConfigureAwait(false);
            }

            await foreach (var instance in channel.Reader.ReadAllAsync(cancellationToken).ConfigureAwait(false))
            {
                yield return instance;
            }
        }
        finally
        {
            client.MessageReceived -= Handler;
            channel.Writer.TryComplete();
        }
    }

    // Sends a fresh PTR query for a service type.
    public Task ReQueryAsync(string serviceType, CancellationToken cancellationToken = default)
    {
        // This only sends the query. Replies reach whichever BrowseAsync handlers are currently
        // subscribed.
        return client.SendQueryAsync(NormalizeName(serviceType), DnsType.PTR, cancellationToken);
    }

    /// <summary>
    /// Targeted probe: unicast DNS-SD query to an explicit endpoint, single parsed reply, no caching.
    /// </summary>
    public static async Task<IReadOnlyList<ServiceInstance>> ProbeAsync(
        System.Net.IPEndPoint target,
        string serviceType,
        TimeSpan timeout,
        CancellationToken cancellationToken = default)
    {
        // This is static and uses its own single reply, so it neither reads nor fills the
        // browser's cache.
        serviceType = NormalizeName(serviceType);

        var response = await MdnsClient.QueryUnicastAsync(
            target, serviceType, DnsType.PTR, timeout, cancellationToken).ConfigureAwait(false);

        if (response == null)
        {
            return Array.Empty<ServiceInstance>();
        }

        return ExtractInstances(response, serviceType, interfaceId: null, interfaceName: null);
    }

    public ValueTask DisposeAsync()
    {
        // This only clears the cache. Handlers attached by running BrowseAsync loops are removed
        // when those loops end.
        instances.Clear();
        return ValueTask.CompletedTask;
    }

    private void ProcessMessage(ReceivedMessage received, string serviceType, ChannelWriter<ServiceInstance> writer, ConcurrentDictionary<string, byte> emitted)
    {
        var message = received.Message;
        if (!message.IsResponse)
        {
            return;
        }

        // Merge all records from this message
        var allRecords = message.Answers.Concat(message.AdditionalRecords).ToList();
        // Names changed by this message for this service type, or answering it and not yet emitted by
        // this browse. Each one is emitted at most once per call.
        var updatedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // First pass: find PTR records pointing to our service type
        foreach (var record in allRecords.OfType<PtrRecord>())
        {
            if (!NamesMatch(record.Name, serviceType))
            {
                continue;
            }

            var instanceName = NormalizeName(record.DomainName);
            // ConcurrentDictionary.GetOrAdd's value factory is not executed under an exclusion lock
            // against the stored map; concurrent receive paths can both observe "absent" and insert
            // distinct (equal-by-key) ServiceInstance objects unless we record the change here.
            instances.GetOrAdd(instanceName, _ =>
            {
                // If two receive paths race, this factory can run even though another thread's
                // object is the one stored. The name is still recorded, and the emit loop reads
                // back the stored instance.
                updatedNames.Add(instanceName);
                return new ServiceInstance
                {
                    InstanceName = record.DomainName.TrimEnd('.'),
                    ServiceType = serviceType,
                    InterfaceId = received.InterfaceId,
                    InterfaceName = received.InterfaceName
                };
            });
            if (!emitted.ContainsKey(instanceName))
            {
                updatedNames.Add(instanceName);
            }
        }

        // While the cache is empty, no SRV/TXT/A/AAAA record can match, so the second pass is
        // skipped.
        if (instances.IsEmpty)
        {
            // No instances to update
            return;
        }

        // Second pass: apply records to matching instances
        lock (processLock)
        {
            // PTR records pass through here too. Their names are service types, and ApplyRecord
            // returns false for them.
            foreach (var record in allRecords)
            {
                var recordName = NormalizeName(record.Name);

                if (instances.TryGetValue(recordName, out var instance))
                {
                    if (NamesMatch(instance.ServiceType, serviceType) && ApplyRecord(instance, record))
                    {
                        updatedNames.Add(recordName);
                    }
                }
                else
                {
                    // SRV/TXT/A/AAAA might be for an instance we already track by hostname
                    foreach (var kvp in instances)
                    {
                        // A and AAAA records are named by host, not by instance, so they are
                        // matched against each instance's SRV target. A host shared by several
                        // instances updates all of them.
                        if (kvp.Value.HostName != null && NamesMatch(kvp.Value.ServiceType, serviceType) &&
                            NamesMatch(kvp.Value.HostName, recordName))
                        {
                            if (ApplyRecord(kvp.Value, record))
                            {
                                updatedNames.Add(kvp.Key);
                            }
                        }
                    }
                }
            }
        }
        // Emit recorded instances only (those we recorded via GetOrAdd / ApplyRecord, or by a PTR this
        // browse has not emitted yet — reference equality with a prior TryGetValue would false-positive
        // after GetOrAdd inserted while racing).
        foreach (var name in updatedNames)
        {
            // Instances without HasMinimumInfo stay cached but are not emitted until later records
            // complete them.
            if (instances.TryGetValue(name, out var instance) && instance.HasMinimumInfo)
            {
                // LastSeen is set only when an instance is emitted, not on every matching record.
                instance.LastSeen = DateTime.UtcNow;
                // The same object is yielded, raised in the event and kept in the cache, so
                // consumers see later in-place updates.
                writer.TryWrite(instance);
                emitted[name] = 0;
                ServiceDiscovered?.Invoke(this, instance);
            }
        }
    }

    /// <returns>True if the record changed observable <see cref="ServiceInstance"/> fields.</returns>
    private static bool ApplyRecord(ServiceInstance instance, ResourceRecord record)
    {
        switch (record)
        {
            case SrvRecord srv:
            {
                // Ttl is left out of this comparison. A reply that differs only in TTL counts as
                // unchanged and does not store the new Ttl.
                if (instance.HostName == srv.Target &&
                    instance.Port == srv.Port &&
                    instance.Priority == srv.Priority &&
                    instance.Weight == srv.Weight)
                {
                    return false;
                }

                instance.HostName = srv.Target;
                instance.Port = srv.Port;
                instance.Priority = srv.Priority;
                instance.Weight = srv.Weight;
                instance.Ttl = srv.Ttl;
                return true;
            }

            case TxtRecord txt:
            {
                var touched = false;
                foreach (var (key, value) in txt.Entries)
                {
                    // Keys are only added or overwritten. A key missing from a newer TXT record
                    // keeps its old value.
                    if (!instance.TxtRecords.TryGetValue(key, out var prev) || prev != value)
                    {
                        instance.TxtRecords[key] = value;
                        touched = true;
                    }
                }

                return touched;
            }

            case ARecord a:
                // The static Equals handles a null current address, so the first A record always
                // counts as a change.
                if (Equals(instance.IPv4Address, a.Address))
                {
                    return false;
                }

                instance.IPv4Address = a.Address;
                return true;

            case AaaaRecord aaaa:
                if (Equals(instance.IPv6Address, aaaa.Address))
                {
                    return false;
                }

                instance.IPv6Address = aaaa.Address;
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// This runs the same two passes as ProcessMessage, but over a local dictionary with no lock,
    /// because the message is parsed once.
    /// </summary>
    private static List<ServiceInstance> ExtractInstances(DnsMessage message, string serviceType, string? interfaceId, string? interfaceName)
    {
        var result = new Dictionary<string, ServiceInstance>(StringComparer.OrdinalIgnoreCase);

        var allRecords = message.Answers.Concat(message.AdditionalRecords).ToList();

        // First pass: look for PTR records pointing to our service type
        foreach (var record in allRecords.OfType<PtrRecord>())
        {
            if (NamesMatch(record.Name, serviceType))
            {
                var instanceName = NormalizeName(record.DomainName);
                result[instanceName] = new ServiceInstance
                {
                    InstanceName = record.DomainName.TrimEnd('.'),
                    ServiceType = serviceType,
                    InterfaceId = interfaceId,
                    InterfaceName = interfaceName
                };
            }
        }

        // Second pass: look for SRV/TXT/A/AAAA records that match existing instances
        foreach (var record in allRecords)
        {
            var recordName = NormalizeName(record.Name);

            if (result.TryGetValue(recordName, out var instance))
            {
                // The change flag is ignored here. Every matching record is applied and the result
                // is filtered at the end.
                ApplyRecord(instance, record);
            }
            else
            {
                // Check if this record is related to any known instance by matching hostname
                foreach (var kvp in result)
                {
                    if (kvp.Value.HostName != null && NamesMatch(kvp.Value.HostName, recordName))
                    {
                        ApplyRecord(kvp.Value, record);
                    }
                }
            }
        }

        // Instances that never got enough records, for example a PTR with no SRV, are dropped from
        // the result.
        return result.Values.Where(i => i.HasMinimumInfo).ToList();
    }

    private static string NormalizeName(string name)
    {
        return name.TrimEnd('.');
    }

    private static bool NamesMatch(string a, string b)
    {
        // Both sides are trimmed, so a name written with or without the root dot still matches.
        return string.Equals(a.TrimEnd('.'), b.TrimEnd('.'), StringComparison.OrdinalIgnoreCase);
    }
}
