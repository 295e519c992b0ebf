/*
 * Holds one network interface's identifiers, address strings, filter reason and disposition as an
 * immutable record compared by value.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace TorneTro.Services;

public sealed record NetworkInterfaceInventoryEntry(
    string Id,
    string Name,
    string Description,
    string IpAddress,
    string MacAddress,
    string FilterReason,
    NetworkInterfaceDisposition Disposition);
