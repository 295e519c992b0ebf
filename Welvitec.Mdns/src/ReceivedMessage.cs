namespace Welvitec.Mdns;

/// <summary>A parsed message together with the interface it arrived on.</summary>
public sealed record ReceivedMessage(DnsMessage Message, string InterfaceId, string InterfaceName);
