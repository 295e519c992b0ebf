/*
 * Settings shared by the main and sub log files: roll daily, keep seven files, and write
 * timestamped, level-tagged lines.
 */
using Serilog;

namespace Welvitec.Diagnostics;

public sealed class DiagnosticLogOptions
{
    public RollingInterval RollingInterval { get; init; } = RollingInterval.Day;
    public int RetainedFileCountLimit { get; init; } = 7;
    public string OutputTemplate { get; init; } = "[{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz}] [{Level:u3}] {Message:lj}{NewLine}{Exception}";
}
