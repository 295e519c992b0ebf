using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.DeviceDiscovery;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Device data retrieved through a proxied connection.
/// </summary>
/// <param name="DeviceInfo">Device info of the proxied target, or <c>null</c> if it could not be retrieved.</param>
/// <param name="KnownServers">Known Servers Table of the proxied target, or <c>null</c> if not queried or not retrieved.</param>
/// <param name="ProxyPort">Port allocated by the proxy server, or 0 if no port was allocated.</param>
internal record ProxyQueryResult(DeviceInfo? DeviceInfo, List<DiscoveredDevice>? KnownServers, ushort ProxyPort);
