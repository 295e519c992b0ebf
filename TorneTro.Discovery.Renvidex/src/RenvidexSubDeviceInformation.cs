/*
 * Wraps a single expander or remote in its own payload, stamped with the same model version as
 * full device payloads. It reuses the RenvidexDeviceInformation mappers, so the item shape matches
 * the lists in the full payload. Only the member that matches Kind is set; the other stays null.
 */
using Welvitec.CmdPipe.BOA2.Device;

namespace TorneTro.Discovery.Renvidex;

public class RenvidexSubDeviceInformation
{
    public string ModelVersion { get; set; } = string.Empty;

    /// <summary>
    /// Which kind this payload describes: "expander" or "remote".
    /// </summary>
    public string Kind { get; set; } = string.Empty;

    public RawExpanderInfo? ExpanderInfo { get; set; }
    public RawRemoteInfo? RemoteInfo { get; set; }

    public static RenvidexSubDeviceInformation FromExpander(ExpanderInfo source) => new()
    {
        ModelVersion = RenvidexDeviceInformation.GetModelVersionString(),
        Kind = "expander",
        ExpanderInfo = RenvidexDeviceInformation.MapExpanderToRaw(source),
    };

    public static RenvidexSubDeviceInformation FromRemote(RemotesInfo source) => new()
    {
        ModelVersion = RenvidexDeviceInformation.GetModelVersionString(),
        Kind = "remote",
        RemoteInfo = RenvidexDeviceInformation.MapRemoteToRaw(source),
    };
}
