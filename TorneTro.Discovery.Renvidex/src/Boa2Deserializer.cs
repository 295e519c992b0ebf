using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.DeviceDiscovery;
using Serilog;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Unpacks BOA attribute payloads into the Welvitec.CmdPipe.BOA2 types: attribute 32768
/// (k_allDeviceInfo) as <see cref="DeviceInfo"/> and 32780 (k_discoveredServers) as a list of
/// <see cref="DiscoveredDevice"/>.
/// </summary>
internal static class Boa2Deserializer
{
    private const int AttributeAllDeviceInfo = 32768;
    private const int AttributeDiscoveredServers = 32780;

    /// <summary>
    /// Returns null when the attribute is not one this module reads, when T does not match it,
    /// or when the payload does not unpack.
    /// </summary>
    public static T? DeserializeAttribute<T>(byte[] payload, int attributeId, ILogger logger, ILogger? diagnosticLogger = null)
        where T : class
    {
        IBAWireStructMarshalingClass? attribute = attributeId switch
        {
            AttributeAllDeviceInfo when typeof(T) == typeof(DeviceInfo) => new DeviceInfo(),
            AttributeDiscoveredServers when typeof(T) == typeof(List<DiscoveredDevice>) => new ListAttribute<DiscoveredDevice>(),
            _ => null,
        };

        if (attribute is null)
        {
            logger.Warning("No BOA2 type for attribute {AttributeId} as {Type}", attributeId, typeof(T).Name);
            return null;
        }

        try
        {
            if (!attribute.UnpackWireBytes(payload))
            {
                diagnosticLogger?.Debug("Attribute {AttributeId}: {Length} payload bytes did not unpack as {Type}",
                    attributeId, payload.Length, attribute.GetType().Name);
                return null;
            }
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "Attribute {AttributeId}: unpacking {Length} payload bytes failed", attributeId, payload.Length);
            return null;
        }

        diagnosticLogger?.Verbose("Attribute {AttributeId}: unpacked {Length} payload bytes", attributeId, payload.Length);
        return attribute is ListAttribute<DiscoveredDevice> list ? list.Value as T : attribute as T;
    }
}
