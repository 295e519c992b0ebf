using Welvitec.Diagnostics;

namespace TorneTro.Modules.Loading;

/// <summary>
/// Log entry for tracking module initialization timing.
/// </summary>
internal sealed record ModuleLogEntry(
    DiagnosticLogManager LogManager,
    string ModuleName,
    string ModuleVersion,
    DateTime StartTime);
