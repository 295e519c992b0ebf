/*
 * Names and describes one sub-log, with an optional default on/off flag.
 */
namespace Welvitec.Diagnostics;

public sealed record SubLoggerDescriptor(string Name, string Description, bool DefaultEnabled = false);
