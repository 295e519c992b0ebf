/*
 * Defines the on/off switch checked for each sub-logger name. Also provides a no-op implementation
 * that gives every name one fixed answer, ignores changes and reports no entries.
 */
namespace Welvitec.Diagnostics;

public interface ILogSwitchProvider
{
    bool IsEnabled(string name);
    Task SetEnabledAsync(string name, bool enabled, CancellationToken cancellationToken = default);
    IReadOnlyDictionary<string, bool> GetAll();
}

public sealed class NullLogSwitchProvider : ILogSwitchProvider
{
    private readonly bool allEnabled;

    /// <summary>
    /// Defaults to false, so a manager built without a provider opens no sub-log files.
    /// </summary>
    public NullLogSwitchProvider(bool allEnabled = false) => this.allEnabled = allEnabled;

    public bool IsEnabled(string name) => allEnabled;
    public Task SetEnabledAsync(string name, bool enabled, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public IReadOnlyDictionary<string, bool> GetAll() => new Dictionary<string, bool>();
}
