/*
 * Turns a DeviceInfo object graph from the device library into a parallel tree of Raw* objects
 * built from strings, numbers, booleans and lists, and pairs it with the file version of the
 * assembly that defines DeviceInfo. FromDeviceInfo is the entry point: it reads the version, then
 * MapToRawDeviceInfo walks each optional section and hands it to a dedicated mapper. IO cards,
 * fault indicators and ERD common info each have one mapper that is reused wherever they appear.
 * Null sections are skipped, null strings become empty strings, and enums are rendered with
 * ToString. The mappers are static and keep no state, so calls need no particular order.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.Faults;
using Welvitec.CmdPipe.BOA2.NetworkManager;

namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Payload returned to callers; both properties start non-null, so an instance built without the
/// factory is empty rather than null.
/// </summary>
public class RenvidexDeviceInformation
{
    public string ModelVersion { get; set; } = string.Empty;
    public RawDeviceInfo DeviceInfo { get; set; } = new();

    /// <summary>
    /// The version is read again on every call. deviceInfo must not be null, because
    /// MapToRawDeviceInfo reads SchemaVersion from it without a check.
    /// </summary>
    public static RenvidexDeviceInformation FromDeviceInfo(DeviceInfo deviceInfo) => new()
    {
        ModelVersion = GetModelVersionString(),
        DeviceInfo = MapToRawDeviceInfo(deviceInfo),
    };

    /// <summary>
    /// Internal so RenvidexSubDeviceInformation stamps the same version as full device payloads.
    /// </summary>
    internal static string GetModelVersionString()
    {
        // Both a missing attribute, through the null-conditional, and a reflection exception give
        // "unknown", so building a payload never fails on the version lookup.
        try
        {
            var attr = typeof(DeviceInfo).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
            return attr?.Version ?? "unknown";
        }
        catch
        {
            return "unknown";
        }
    }

    /// <summary>
    /// Copies SchemaVersion, then fills each section only when the source has it; absent sections
    /// keep the defaults of the new RawDeviceInfo. List sections are appended with Add and no null
    /// check, so this relies on RawDeviceInfo creating those lists itself.
    /// </summary>
    private static RawDeviceInfo MapToRawDeviceInfo(DeviceInfo source)
    {
        var raw = new RawDeviceInfo
        {
            SchemaVersion = source.SchemaVersion,
        };

        if (source.MyDeviceInfo != null)
            raw.DeviceInfo = MapThisDeviceInfo(source.MyDeviceInfo);

        if (source.MySystemInfo != null)
            raw.SystemInfo = MapSystemInfo(source.MySystemInfo);

        if (source.MyNetworkInfo != null)
            raw.NetworkInfo = MapNetworkInfo(source.MyNetworkInfo);

        if (source.MyWorkplaceInfo != null)
        {
            // Each missing workplace id becomes an empty string, so consumers never see a null id
            // inside a present block.
            raw.WorkplaceInfo = new RawWorkplaceInfo
            {
                DeviceId = source.MyWorkplaceInfo.DeviceId ?? string.Empty,
                LocationId = source.MyWorkplaceInfo.LocationId ?? string.Empty,
                OrgId = source.MyWorkplaceInfo.OrgId ?? string.Empty,
            };
        }

        if (source.MyCapabilities != null)
        {
            // One entry per source capability, in source order; duplicates are kept as they are.
            foreach (var cap in source.MyCapabilities)
            {
                raw.Capabilities.Add(new RawCapability
                {
                    Name = cap.Cap.ToString(),
                    Enabled = cap.Value,
                });
            }
        }

        // The null-conditional covers both a missing container and a missing list. Only each
        // card's type survives the mapping.
        if (source.MyDSPCardInfo?.DSPCards != null)
        {
            foreach (var card in source.MyDSPCardInfo.DSPCards)
            {
                raw.DspCards.Add(new RawDspCard
                {
                    Type = card.Type.ToString(),
                });
            }
        }

        if (source.MyIOCardInfo != null)
            raw.IoCardInfo = MapIoCardInfo(source.MyIOCardInfo);

        // Each indicator goes through MapFaultIndicator, which expanders and remotes also use.
        if (source.MyFaultIndicators != null)
        {
            foreach (var indicator in source.MyFaultIndicators)
                raw.FaultIndicators.Add(MapFaultIndicator(indicator));
        }

        // Expanders and remotes use the same per-item mappers as the single-device factories in
        // RenvidexSubDeviceInformation, so the two payloads stay identical in shape.
        if (source.MyDiscoveredExpanders?.DiscoveredExpanders != null)
        {
            foreach (var expander in source.MyDiscoveredExpanders.DiscoveredExpanders)
                raw.DiscoveredExpanders.Add(MapExpanderInfo(expander));
        }

        if (source.MyDiscoveredRemotes?.DiscoveredRemotes != null)
        {
            foreach (var remote in source.MyDiscoveredRemotes.DiscoveredRemotes)
                raw.DiscoveredRemotes.Add(MapRemoteInfo(remote));
        }

        return raw;
    }

    /// <summary>
    /// The four-part versions for firmware, minimum firmware, root file system and recovery file
    /// system are copied as separate numbers with no joining or validation. DeviceGenus is stored
    /// as DeviceCategory and DeviceSpecies as AudioServerType, so searches across the two models
    /// must follow this mapping.
    /// </summary>
    private static RawThisDeviceInfo MapThisDeviceInfo(ThisDeviceInfo source) => new()
    {
        DeviceModelName = source.DeviceModelName ?? string.Empty,
        DeviceDescription = source.DeviceDescription ?? string.Empty,
        SerialNumber = source.SerialNumber ?? string.Empty,
        ProductRevision = source.ProductRevision ?? string.Empty,
        BuildIdentifier = source.BuildIdentifier ?? string.Empty,

        FirmwareMajorVersion = source.FWMajorRev,
        FirmwareMinorVersion = source.FWMinorRev,
        FirmwareDotVersion = source.FWDotRev,
        FirmwareBuildVersion = source.FWBuildRev,

        MinFirmwareMajorVersion = source.MinFWMajorRev,
        MinFirmwareMinorVersion = source.MinFWMinorRev,
        MinFirmwareDotVersion = source.MinFWDotRev,
        MinFirmwareBuildVersion = source.MinFWBuildRev,

        RootFileSystemMajorVersion = source.RootFileSystemMajorRev,
        RootFileSystemMinorVersion = source.RootFileSystemMinorRev,
        RootFileSystemDotVersion = source.RootFileSystemDotRev,
        RootFileSystemBuildVersion = source.RootFileSystemBuildRev,

        RecoveryFileSystemMajorVersion = source.RecoveryFileSystemMajorRev,
        RecoveryFileSystemMinorVersion = source.RecoveryFileSystemMinorRev,
        RecoveryFileSystemDotVersion = source.RecoveryFileSystemDotRev,
        RecoveryFileSystemBuildVersion = source.RecoveryFileSystemBuildRev,

        DeviceCategory = source.DeviceGenus.ToString(),
        DeviceRole = source.DeviceRole.ToString(),
        AudioServerType = source.DeviceSpecies.ToString(),
        VideoServerType = source.VideoServerType.ToString(),
        DeviceState = source.DeviceState.ToString(),
        InfrastructureType = source.InfrastructureType.ToString(),

        DisableAvb = source.DisableAvb,
        IsProtected = source.IsProtected,
        IsSleeping = source.IsSleeping,
        LocateMode = source.LocateMode,
        LocateLevel = source.LocateLevel,

        PartnerHostId = source.PartnerHostID,
    };

    /// <summary>
    /// The three flags are always copied. The settable block is added only when present, and its
    /// DeviceID is copied as is, with no empty-string default.
    /// </summary>
    private static RawSystemInfo MapSystemInfo(SystemInfo source)
    {
        var raw = new RawSystemInfo
        {
            IsPassingAudio = source.IsPassingAudio,
            HasSurface = source.HasSurface,
            HasMosaicFile = source.HasMosaicFile,
        };

        if (source.SetSystemInfo != null)
        {
            raw.SettableInfo = new RawSettableSystemInfo
            {
                PrimarySystemId = source.SetSystemInfo.PrimarySystemID ?? string.Empty,
                SecondarySystemId = source.SetSystemInfo.SecondarySystemID ?? string.Empty,
                SystemDescription = source.SetSystemInfo.SystemDescription ?? string.Empty,
                DeviceId = source.SetSystemInfo.DeviceID,
            };
        }

        return raw;
    }

    /// <summary>
    /// Config and status are mapped independently, so a payload may carry either one, both or
    /// neither.
    /// </summary>
    private static RawNetworkInfo MapNetworkInfo(NetworkInfoType source)
    {
        var raw = new RawNetworkInfo
        {
            PreferredInterface = source.PreferredInterface ?? string.Empty,
        };

        if (source.ControlNetworkConfig != null)
            raw.Config = MapNetworkConfig(source.ControlNetworkConfig);

        if (source.ControlNetworkStatus != null)
            raw.Status = MapNetworkStatus(source.ControlNetworkStatus);

        return raw;
    }

    /// <summary>
    /// Scalar flags are copied directly and the two port modes are rendered as enum names.
    /// </summary>
    private static RawNetworkConfig MapNetworkConfig(NetworkConfigType source)
    {
        var raw = new RawNetworkConfig
        {
            Hostname = source.Hostname ?? string.Empty,
            HttpsEnabled = source.HttpsEnabled,
            IgmpEnabled = source.IgmpEnabled,
            MdnsEnabled = source.MDNSEnabled,
            RstpEnabled = source.RstpEnabled,
            SshDisabled = source.SshDisabled,
            TelnetDisabled = source.TelnetDisabled,
            Port1MediaFilterEnabled = source.Port1MediaFilterEnabled,
            NetworkPortMode = source.NetworkPortMode.ToString(),
            SwitchPortMode = source.SwitchPortMode.ToString(),
        };

        if (source.NetworkInterfaceConfigsWithName != null)
        {
            // An interface with a null NetworkInterfaceConfig still produces an entry, with
            // AutoIpEnabled false and empty addresses. The raw list therefore has the same count
            // and order as the source list.
            foreach (var iface in source.NetworkInterfaceConfigsWithName)
            {
                raw.Interfaces.Add(new RawNetworkInterfaceConfig
                {
                    InterfaceId = iface.InterfaceId ?? string.Empty,
                    AutoIpEnabled = iface.NetworkInterfaceConfig?.AutoIPEnabled ?? false,
                    Ip = iface.NetworkInterfaceConfig?.Ip ?? string.Empty,
                    Netmask = iface.NetworkInterfaceConfig?.Netmask ?? string.Empty,
                    Gateway = iface.NetworkInterfaceConfig?.Gateway ?? string.Empty,
                });
            }
        }

        // A missing DNS block leaves DnsConfig at its default instead of producing an empty
        // record.
        if (source.DnsConfig != null)
        {
            raw.DnsConfig = new RawDnsConfig
            {
                PrimaryDnsServer = source.DnsConfig.PrimaryDNSServer ?? string.Empty,
                SecondaryDnsServer = source.DnsConfig.SecondaryDNSServer ?? string.Empty,
                DomainName = source.DnsConfig.DomainName ?? string.Empty,
            };
        }

        return raw;
    }

    /// <summary>
    /// Mirrors MapNetworkConfig for live state, with DefaultGatewayStatus stored as DefaultGateway
    /// and DHCP lease dates copied as strings.
    /// </summary>
    private static RawNetworkStatus MapNetworkStatus(NetworkStatusType source)
    {
        var raw = new RawNetworkStatus
        {
            Hostname = source.Hostname ?? string.Empty,
            DefaultGateway = source.DefaultGatewayStatus ?? string.Empty,
            HttpsEnabled = source.HttpsEnabled,
            IgmpEnabled = source.IgmpEnabled,
            MdnsEnabled = source.MDNSEnabled,
            RstpEnabled = source.RstpEnabled,
            SshDisabled = source.SshDisabled,
            TelnetDisabled = source.TelnetDisabled,
            NetworkPortMode = source.NetworkPortMode.ToString(),
            SwitchPortMode = source.SwitchPortMode.ToString(),
        };

        if (source.NetworkInterfaceStatusWithName != null)
        {
            foreach (var iface in source.NetworkInterfaceStatusWithName)
            {
                raw.Interfaces.Add(new RawNetworkInterfaceStatus
                {
                    InterfaceId = iface.InterfaceId ?? string.Empty,
                    MacAddress = iface.NetworkInterfaceStatus?.MacAddress ?? string.Empty,
                    LinkStatus = iface.NetworkInterfaceStatus?.LinkStatus.ToString() ?? string.Empty,
                    AddressSource = iface.NetworkInterfaceStatus?.AddressSource.ToString() ?? string.Empty,
                    Ip = iface.NetworkInterfaceStatus?.Ip ?? string.Empty,
                    Netmask = iface.NetworkInterfaceStatus?.Netmask ?? string.Empty,
                    Gateway = iface.NetworkInterfaceStatus?.Gateway ?? string.Empty,
                    DhcpLeaseObtainedDate = iface.NetworkInterfaceStatus?.DhcpLeaseObtainedDate ?? string.Empty,
                    DhcpLeaseExpiresDate = iface.NetworkInterfaceStatus?.DhcpLeaseExpiresDate ?? string.Empty,
                });
            }
        }

        // DNS status reuses the RawDnsConfig type, so config and status DNS entries have the same
        // shape.
        if (source.DnsStatus != null)
        {
            raw.DnsStatus = new RawDnsConfig
            {
                PrimaryDnsServer = source.DnsStatus.PrimaryDNSServer ?? string.Empty,
                SecondaryDnsServer = source.DnsStatus.SecondaryDNSServer ?? string.Empty,
                DomainName = source.DnsStatus.DomainName ?? string.Empty,
            };
        }

        return raw;
    }

    /// <summary>
    /// Plug-in cards, internal cards and the network module all go through MapIoCard, so they share
    /// one card shape.
    /// </summary>
    private static RawIoCardInfo MapIoCardInfo(IOCardInfo source)
    {
        var raw = new RawIoCardInfo();

        if (source.IOCards != null)
        {
            foreach (var card in source.IOCards)
                raw.IoCards.Add(MapIoCard(card));
        }

        if (source.InternalCards != null)
        {
            foreach (var card in source.InternalCards)
                raw.InternalCards.Add(MapIoCard(card));
        }

        if (source.NetworkModule != null)
            raw.NetworkModule = MapIoCard(source.NetworkModule);

        return raw;
    }

    /// <summary>
    /// The card's Speed value is stored under LinkState as its enum name.
    /// </summary>
    private static RawIoCard MapIoCard(IOCard source)
    {
        var raw = new RawIoCard
        {
            Type = source.Type.ToString(),
            SerialNumber = source.SerialNumber ?? string.Empty,
            LinkState = source.Speed.ToString(),
        };

        // Each MAC becomes uppercase hex pairs joined by colons; for example, bytes 0x00, 0x1A,
        // 0xFF become "00:1A:FF". Null and zero-length entries are dropped, so the raw list can be
        // shorter than the source list.
        if (source.MacAddrs != null)
        {
            foreach (var mac in source.MacAddrs)
            {
                if (mac != null)
                {
                    var bytes = mac.ToArray();
                    if (bytes.Length > 0)
                        raw.MacAddresses.Add(string.Join(":", bytes.Select(b => b.ToString("X2"))));
                }
            }
        }

        return raw;
    }

    /// <summary>
    /// Indicator and fault ids are rendered with ToString. A null Faults list gives an indicator
    /// with no faults rather than a skipped indicator.
    /// </summary>
    private static RawFaultIndicator MapFaultIndicator(Indicator_data source)
    {
        var raw = new RawFaultIndicator
        {
            Id = source.Id.ToString(),
            Name = source.Name ?? string.Empty,
            SerialNumber = source.SerialNumber ?? string.Empty,
        };

        if (source.Faults != null)
        {
            foreach (var fault in source.Faults)
            {
                raw.Faults.Add(new RawFault
                {
                    Id = fault.Id.ToString(),
                    Name = fault.Name ?? string.Empty,
                    Instance = fault.Instance ?? string.Empty,
                });
            }
        }

        return raw;
    }

    /// <summary>
    /// Internal wrappers let RenvidexSubDeviceInformation reuse the private mappers without exposing
    /// them publicly.
    /// </summary>
    internal static RawExpanderInfo MapExpanderToRaw(ExpanderInfo source) => MapExpanderInfo(source);
    internal static RawRemoteInfo MapRemoteToRaw(RemotesInfo source) => MapRemoteInfo(source);

    /// <summary>
    /// Used both for expanders inside a full device payload and, through MapExpanderToRaw, for
    /// single-expander payloads, so both carry the same fields.
    /// </summary>
    private static RawExpanderInfo MapExpanderInfo(ExpanderInfo source)
    {
        var raw = new RawExpanderInfo();

        if (source.ERDInfo != null)
            raw.DeviceInfo = MapErdCommonInfo(source.ERDInfo);

        if (source.IOCards != null)
        {
            foreach (var card in source.IOCards)
                raw.IoCards.Add(MapIoCard(card));
        }

        if (source.FaultIndicators != null)
        {
            foreach (var indicator in source.FaultIndicators)
                raw.FaultIndicators.Add(MapFaultIndicator(indicator));
        }

        return raw;
    }

    /// <summary>
    /// Same pattern as MapExpanderInfo plus a station id, but remotes carry no IO cards here.
    /// </summary>
    private static RawRemoteInfo MapRemoteInfo(RemotesInfo source)
    {
        var raw = new RawRemoteInfo
        {
            StationId = source.StationID ?? string.Empty,
        };

        if (source.ERDInfo != null)
            raw.DeviceInfo = MapErdCommonInfo(source.ERDInfo);

        if (source.FaultIndicators != null)
        {
            foreach (var indicator in source.FaultIndicators)
                raw.FaultIndicators.Add(MapFaultIndicator(indicator));
        }

        return raw;
    }

    private static RawErdCommonInfo MapErdCommonInfo(ERDCommonInfo source)
    {
        var ipStr = string.Empty;
        if (source.IPAddress != 0)
        {
            var bytes = BitConverter.GetBytes(source.IPAddress);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            ipStr = new System.Net.IPAddress(bytes).ToString();
        }

        var macStr = string.Empty;
        if (source.MacAddress != null && source.MacAddress.Count > 0)
            macStr = string.Join(":", source.MacAddress.Select(b => b.ToString("X2")));

        return new RawErdCommonInfo
        {
            Hostname = source.Hostname ?? string.Empty,
            SerialNumber = source.SerialNumber ?? string.Empty,
            FirmwareMajorVersion = source.FWMajorRev,
            FirmwareMinorVersion = source.FWMinorRev,
            FirmwareDotVersion = source.FWDotRev,
            FirmwareBuildVersion = source.FWBuildRev,
            Type = source.Type.ToString(),
            PrimarySystemId = source.PrimarySystemID ?? string.Empty,
            IpAddress = ipStr,
            DeviceDescription = source.DeviceDescription ?? string.Empty,
            LocateMode = source.LocateMode,
            MacAddress = macStr,
            LocateLevel = source.LocateLevel,
            FactoryDefaultName = source.FactoryDefaultName ?? string.Empty,
            IsProtected = source.IsProtected,
            ProductHwRevision = source.ProductHWRevision ?? string.Empty,
        };
    }
}
