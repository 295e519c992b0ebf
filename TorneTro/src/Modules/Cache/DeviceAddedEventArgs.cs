/*
 * Event data holding the added cached device; unlike CommitResult, Device is not required.
 */
using System;

namespace TorneTro.Modules.Cache;


public class DeviceAddedEventArgs : EventArgs
{
    public CachedDevice Device { get; init; }
}
