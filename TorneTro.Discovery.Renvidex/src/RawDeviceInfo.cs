namespace TorneTro.Discovery.Renvidex;

/// <summary>
/// Top-level container for device information converted from the Welvitec BOA2 library's
/// <c>DeviceInfo</c> object model. This intermediate representation captures all Renvidex
/// device data in a flat, serialization-friendly structure before it is transformed into
/// BDDS contract types.
/// </summary>
public class RawDeviceInfo
{
    /// <summary>Schema version from the underlying DeviceInfo.</summary>
    public uint SchemaVersion { get; set; }

    /// <summary>This device's core identity and configuration.</summary>
    public RawThisDeviceInfo? DeviceInfo { get; set; }

    /// <summary>System-level state, health, and settable identity/description.</summary>
    public RawSystemInfo? SystemInfo { get; set; }

    /// <summary>Network management, status, and interface configuration.</summary>
    public RawNetworkInfo? NetworkInfo { get; set; }

    /// <summary>Workplace integration identifiers.</summary>
    public RawWorkplaceInfo? WorkplaceInfo { get; set; }

    /// <summary>I/O card inventory including network module, user-installable, and factory-fixed cards.</summary>
    public RawIoCardInfo? IoCardInfo { get; set; }

    /// <summary>Licence features enabled on this device.</summary>
    public List<RawCapability> Capabilities { get; set; } = [];

    /// <summary>DSP core cards (remote nodes). Devices with no DSP cards have an empty literal in the library.</summary>
    public List<RawDspCard> DspCards { get; set; } = [];

    /// <summary>Top-level fault indicator groups (Network Module, factory, user-installable I/O cards).</summary>
    public List<RawFaultIndicator> FaultIndicators { get; set; } = [];

    /// <summary>Expander devices discovered on the network by this device.</summary>
    public List<RawExpanderInfo> DiscoveredExpanders { get; set; } = [];

    /// <summary>Remote devices discovered on the network by this device.</summary>
    public List<RawRemoteInfo> DiscoveredRemotes { get; set; } = [];
}

/// <summary>
/// Core identity and configuration of the Welvitec Renvidex device as reported by the device itself.
/// </summary>
public class RawThisDeviceInfo
{
    /// <summary>Firmware major version number.</summary>
    public uint FirmwareMajorVersion { get; set; }

    /// <summary>Firmware minor version number.</summary>
    public uint FirmwareMinorVersion { get; set; }

    /// <summary>Firmware dot version number.</summary>
    public uint FirmwareDotVersion { get; set; }

    /// <summary>Firmware build version number.</summary>
    public uint FirmwareBuildVersion { get; set; }

    /// <summary>Minimum required firmware major version.</summary>
    public uint MinFirmwareMajorVersion { get; set; }

    /// <summary>Minimum required firmware minor version.</summary>
    public uint MinFirmwareMinorVersion { get; set; }

    /// <summary>Minimum required firmware dot version.</summary>
    public uint MinFirmwareDotVersion { get; set; }

    /// <summary>Minimum required firmware build version.</summary>
    public uint MinFirmwareBuildVersion { get; set; }

    /// <summary>Root filesystem firmware major version.</summary>
    public uint RootFileSystemMajorVersion { get; set; }

    /// <summary>Root filesystem firmware minor version.</summary>
    public uint RootFileSystemMinorVersion { get; set; }

    /// <summary>Root filesystem firmware dot version.</summary>
    public uint RootFileSystemDotVersion { get; set; }

    /// <summary>Root filesystem firmware build version.</summary>
    public uint RootFileSystemBuildVersion { get; set; }

    /// <summary>Recovery filesystem firmware major version.</summary>
    public uint RecoveryFileSystemMajorVersion { get; set; }

    /// <summary>Recovery filesystem firmware minor version.</summary>
    public uint RecoveryFileSystemMinorVersion { get; set; }

    /// <summary>Recovery filesystem firmware dot version.</summary>
    public uint RecoveryFileSystemDotVersion { get; set; }

    /// <summary>Recovery filesystem firmware build version.</summary>
    public uint RecoveryFileSystemBuildVersion { get; set; }

    /// <summary>AVB enablement state.</summary>
    public bool DisableAvb { get; set; }

    /// <summary>Device protection state.</summary>
    public bool IsProtected { get; set; }

    /// <summary>Device sleep state.</summary>
    public bool IsSleeping { get; set; }

    /// <summary>Device locate mode state.</summary>
    public bool LocateMode { get; set; }

    /// <summary>Device locate level (0.0 to 1.0).</summary>
    public float LocateLevel { get; set; }

    /// <summary>User-configured device model name.</summary>
    public string DeviceModelName { get; set; } = string.Empty;

    /// <summary>User-configured device description.</summary>
    public string DeviceDescription { get; set; } = string.Empty;

    /// <summary>Device serial number.</summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>Hardware product revision.</summary>
    public string ProductRevision { get; set; } = string.Empty;

    /// <summary>Build identifier (often a git commit SHA).</summary>
    public string BuildIdentifier { get; set; } = string.Empty;

    /// <summary>Device modality string as reported by the device (e.g. "AV", "Audio", "Video").</summary>
    public string DeviceCategory { get; set; } = string.Empty;

    /// <summary>Device role as reported (e.g. "Renvidex - DSP Mic Audio Analog Server").</summary>
    public string DeviceRole { get; set; } = string.Empty;

    /// <summary>Audio server type as reported (e.g. "Renvidex AVB", "Dante").</summary>
    public string AudioServerType { get; set; } = string.Empty;

    /// <summary>Video server type as reported (e.g. "NMOS", "None").</summary>
    public string VideoServerType { get; set; } = string.Empty;

    /// <summary>Device lifecycle state as reported (e.g. "Running").</summary>
    public string DeviceState { get; set; } = string.Empty;

    /// <summary>Infrastructure type as reported (e.g. "Renvidex", "Non-Renvidex").</summary>
    public string InfrastructureType { get; set; } = string.Empty;

    /// <summary>Partner host ID for dual-network redundancy pairing, or 0 when not applicable.</summary>
    public ushort PartnerHostId { get; set; }
}

/// <summary>
/// System-level state and health information for the Renvidex device.
/// </summary>
public class RawSystemInfo
{
    /// <summary>Whether the system is currently passing audio.</summary>
    public bool IsPassingAudio { get; set; }

    /// <summary>Whether the device has a front panel display.</summary>
    public bool HasSurface { get; set; }

    /// <summary>Whether a design (.tsp file) is loaded on the device.</summary>
    public bool HasMosaicFile { get; set; }

    /// <summary>Configurable identity and description fields.</summary>
    public RawSettableSystemInfo? SettableInfo { get; set; }
}

/// <summary>
/// User-configurable system identity and description fields.
/// </summary>
public class RawSettableSystemInfo
{
    /// <summary>Primary system ID string.</summary>
    public string PrimarySystemId { get; set; } = string.Empty;

    /// <summary>Secondary system ID string.</summary>
    public string SecondarySystemId { get; set; } = string.Empty;

    /// <summary>System description text.</summary>
    public string SystemDescription { get; set; } = string.Empty;

    /// <summary>Numeric device identifier.</summary>
    public ushort DeviceId { get; set; }
}

/// <summary>
/// Network configuration and status for the Renvidex device.
/// </summary>
public class RawNetworkInfo
{
    /// <summary>Configured network settings.</summary>
    public RawNetworkConfig? Config { get; set; }

    /// <summary>Active network status.</summary>
    public RawNetworkStatus? Status { get; set; }

    /// <summary>Preferred network interface identifier.</summary>
    public string PreferredInterface { get; set; } = string.Empty;
}

/// <summary>
/// Configured network settings for the Renvidex device.
/// </summary>
public class RawNetworkConfig
{
    // Management settings (from formation_request_info_nm .Management)
    /// <summary>Device hostname (Dante canonical name).</summary>
    public string Hostname { get; set; } = string.Empty;

    /// <summary>HTTPS enablement state.</summary>
    public bool HttpsEnabled { get; set; }

    /// <summary>IGMP enablement state.</summary>
    public bool IgmpEnabled { get; set; }

    /// <summary>mDNS enablement state.</summary>
    public bool MdnsEnabled { get; set; }

    /// <summary>RSTP enablement state.</summary>
    public bool RstpEnabled { get; set; }

    /// <summary>SSH disabled state.</summary>
    public bool SshDisabled { get; set; }

    /// <summary>Telnet disabled state.</summary>
    public bool TelnetDisabled { get; set; }

    /// <summary>Network port mode (e.g., "Redundancy", "Switch").</summary>
    public string NetworkPortMode { get; set; } = string.Empty;

    /// <summary>Switch port mode (e.g., "None", "Leaf", "Trunk").</summary>
    public string SwitchPortMode { get; set; } = string.Empty;

    /// <summary>Port 1 media filter enablement (Solaro 8x8 only).</summary>
    public bool Port1MediaFilterEnabled { get; set; }

    /// <summary>DNS configuration from formation_request_info_nm .Management.DnsConfiguration.</summary>
    public RawDnsConfig? DnsConfig { get; set; }

    /// <summary>Per-interface configured network settings.</summary>
    public List<RawNetworkInterfaceConfig> Interfaces { get; set; } = [];
}

/// <summary>
/// Network status information from the network_get_status BOA2 attribute.
/// This model lives in the service because network_get_status is a DSP (Welvitec proprietary)
/// command, not a BOA2 formation attribute.
/// </summary>
public class RawNetworkStatus
{
    /// <summary>Device hostname.</summary>
    public string Hostname { get; set; } = string.Empty;

    /// <summary>HTTPS enablement state.</summary>
    public bool HttpsEnabled { get; set; }

    /// <summary>IGMP enablement state.</summary>
    public bool IgmpEnabled { get; set; }

    /// <summary>mDNS enablement state.</summary>
    public bool MdnsEnabled { get; set; }

    /// <summary>RSTP enablement state.</summary>
    public bool RstpEnabled { get; set; }

    /// <summary>SSH disabled state.</summary>
    public bool SshDisabled { get; set; }

    /// <summary>Telnet disabled state.</summary>
    public bool TelnetDisabled { get; set; }

    /// <summary>Default gateway IPv4 address.</summary>
    public string DefaultGateway { get; set; } = string.Empty;

    /// <summary>Network port mode.</summary>
    public string NetworkPortMode { get; set; } = string.Empty;

    /// <summary>Switch port mode.</summary>
    public string SwitchPortMode { get; set; } = string.Empty;

    /// <summary>DNS configuration from network_get_status response.</summary>
    public RawDnsConfig? DnsStatus { get; set; }

    /// <summary>Per-interface active network settings.</summary>
    public List<RawNetworkInterfaceStatus> Interfaces { get; set; } = [];
}

/// <summary>
/// Configured (from formation_request_info_nm CurrentNetworkSettings) network settings for a single interface.
/// </summary>
public class RawNetworkInterfaceConfig
{
    /// <summary>Interface identifier ("Port1", "Port2").</summary>
    public string InterfaceId { get; set; } = string.Empty;

    /// <summary>IPv4 address.</summary>
    public string Ip { get; set; } = string.Empty;

    /// <summary>IPv4 netmask.</summary>
    public string Netmask { get; set; } = string.Empty;

    /// <summary>IPv4 gateway address.</summary>
    public string Gateway { get; set; } = string.Empty;

    /// <summary>Whether Auto-IP (link-local) is enabled on this interface.</summary>
    public bool AutoIpEnabled { get; set; }
}

/// <summary>
/// Active (from network_get_status response) network settings for a single interface.
/// </summary>
public class RawNetworkInterfaceStatus
{
    /// <summary>Interface identifier ("Port1", "Port2").</summary>
    public string InterfaceId { get; set; } = string.Empty;

    /// <summary>MAC address of the interface.</summary>
    public string MacAddress { get; set; } = string.Empty;

    /// <summary>Interface link status ("Link Up" or "Link Down").</summary>
    public string LinkStatus { get; set; } = string.Empty;

    /// <summary>Address source ("DHCP", "Link Local", "Manual").</summary>
    public string AddressSource { get; set; } = string.Empty;

    /// <summary>IPv4 address.</summary>
    public string Ip { get; set; } = string.Empty;

    /// <summary>IPv4 netmask.</summary>
    public string Netmask { get; set; } = string.Empty;

    /// <summary>IPv4 gateway address.</summary>
    public string Gateway { get; set; } = string.Empty;

    /// <summary>When the DHCP lease was obtained (empty if not using DHCP).</summary>
    public string DhcpLeaseObtainedDate { get; set; } = string.Empty;

    /// <summary>When the DHCP lease expires (empty if not using DHCP or lease is infinite).</summary>
    public string DhcpLeaseExpiresDate { get; set; } = string.Empty;
}

/// <summary>
/// DNS configuration including primary/secondary servers and domain name.
/// </summary>
public class RawDnsConfig
{
    /// <summary>Primary DNS server IPv4 address.</summary>
    public string PrimaryDnsServer { get; set; } = string.Empty;

    /// <summary>Secondary DNS server IPv4 address.</summary>
    public string SecondaryDnsServer { get; set; } = string.Empty;

    /// <summary>Domain name appended to hostnames.</summary>
    public string DomainName { get; set; } = string.Empty;
}

/// <summary>
/// Workplace integration identifiers for device-to-workplace mapping.
/// </summary>
public class RawWorkplaceInfo
{
    /// <summary>Workplace device identifier.</summary>
    public string DeviceId { get; set; } = string.Empty;

    /// <summary>Workplace location identifier.</summary>
    public string LocationId { get; set; } = string.Empty;

    /// <summary>Workplace organization identifier.</summary>
    public string OrgId { get; set; } = string.Empty;
}

/// <summary>
/// A licence feature enabled on the Renvidex device.
/// </summary>
public class RawCapability
{
    /// <summary>Feature display name (e.g., "Basic Loudspeaker Management", "Dante Output").</summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>Whether the feature is enabled.</summary>
    public bool Enabled { get; set; }
}

/// <summary>
/// A DSP core card detected on the Renvidex device. Serves as a remote node
/// allowing the device to use integrated I/O cards.
/// </summary>
public class RawDspCard
{
    /// <summary>DSP core card type (e.g., "DSP Core 1000").</summary>
    public string Type { get; set; } = string.Empty;
}

/// <summary>
/// I/O card information from the Renvidex device's Model Data.
/// BOA2 does not expose a full model or catalog number, so no correlation
/// to Welvitec.Tools Model/IOCardProperty data is possible from this source.
/// </summary>
public class RawIoCardInfo
{
    /// <summary>Network Module I/O card data.</summary>
    public RawIoCard? NetworkModule { get; set; }

    /// <summary>User-installable I/O cards collection.</summary>
    public List<RawIoCard> IoCards { get; set; } = [];

    /// <summary>Factory-fixed internal I/O card expansions. Emitted as a separate
    /// collection rather than a sub-field because they share no structure with the
    /// user-installable path and Solaro 8x8 carries four of them as a fixed peer set.</summary>
    public List<RawIoCard> InternalCards { get; set; } = [];
}

/// <summary>
/// A single I/O card with network link and MAC address information.
/// </summary>
public class RawIoCard
{
    /// <summary>Card type as reported by the device (e.g., "256x256 Renvidex AVB I/O Card"). Empty for empty slots.</summary>
    public string Type { get; set; } = string.Empty;

    /// <summary>Card serial number, or empty if not provided.</summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>Network link state (e.g., "Link up/Forwarding", "Link no connection/Blocking", "n/a").</summary>
    public string LinkState { get; set; } = string.Empty;

    /// <summary>MAC addresses associated with the card.</summary>
    public List<string> MacAddresses { get; set; } = [];
}

/// <summary>
/// A fault indicator group representing a collection of faults associated with a
/// device component (card slot, network module, or expander/remote). Faults are
/// emitted grouped rather than flat because the library enforces a single-level
/// depth limit on BOA2 formation formations and the device's reporting topology
/// (e.g., dual-redundant peripheral controllers) maps naturally onto nested groups.
/// </summary>
public class RawFaultIndicator
{
    /// <summary>Owning entity ID (Global slot number for slotted cards, sentinel
    /// for device-level indicators, or another sentinel range for externally
    /// discovered expanders/remotes). Always present — synthesized when omitted
    /// by the library.</summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>Friendly name of the owning component (e.g., "Global-Card-1",
    /// "Network-Module", "EPIC-8000").</summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>Serial number of the owning entity for cards and externally
    /// discovered devices. Empty for infrastructure-only indicators (network
    /// module, hidden card slots) that lack a per-instance serial.</summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>Faults assigned to this indicator. Empty when no faults are
    /// currently raised.</summary>
    public List<RawFault> Faults { get; set; } = [];
}

/// <summary>
/// A single fault entry as reported by the device. Reflects operator-meaningful
/// fault state only; library-computed metadata (Assigned/Number/Id) is not
/// propagated because the serial number plus subsystem id (<c>id</c>) within
/// the parent group's <c>id</c> already encodes the placement.
/// </summary>
public class RawFault
{
    /// <summary>Subsystem id — sentinel digit identifying which peripheral
    /// controller is reporting this fault within the parent group's namespace
    /// (e.g., "1" for the first AVB I/O controller, "2" for the second). Together
    /// with the parent indicator's <c>Id</c>, this reconstructs the library's
    /// canonical addressing.</summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>Fault display text (e.g., "Over-temp", "Removed", "Unsupported").
    /// Library-deserialized as a plain string; the library's English constants
    /// are documented but the device sends the rendered string directly.</summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>Fault-specific details, or empty if none. For "Removed" faults
    /// the library resolves the affected card's name and appends it as the
    /// instance.</summary>
    public string Instance { get; set; } = string.Empty;
}

/// <summary>
/// An expander device discovered on the Renvidex network via the device_discovery_1 attribute.
/// </summary>
public class RawExpanderInfo
{
    /// <summary>Device identity information (serial, hostname, IP address, etc.).</summary>
    public RawErdCommonInfo? DeviceInfo { get; set; }

    /// <summary>I/O cards installed in the expander.</summary>
    public List<RawIoCard> IoCards { get; set; } = [];

    /// <summary>Fault indicator groups reported by the expander.</summary>
    public List<RawFaultIndicator> FaultIndicators { get; set; } = [];
}

/// <summary>
/// A remote device discovered on the Renvidex network via the device_discovery_1 attribute.
/// </summary>
public class RawRemoteInfo
{
    /// <summary>Device identity information (serial, hostname, IP address, etc.).</summary>
    public RawErdCommonInfo? DeviceInfo { get; set; }

    /// <summary>Fault indicator groups reported by the remote.</summary>
    public List<RawFaultIndicator> FaultIndicators { get; set; } = [];

    /// <summary>Station ID for the remote device.</summary>
    public string StationId { get; set; } = string.Empty;
}

/// <summary>
/// Common identity and configuration information shared by expanders and remotes,
/// as reported by the device_discovery_1 attribute (ErdCommonInfo in the library).
/// </summary>
public class RawErdCommonInfo
{
    /// <summary>Device serial number (may contain binary data requiring Latin1 encoding).</summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>Device hostname (may contain binary data requiring Latin1 encoding).</summary>
    public string Hostname { get; set; } = string.Empty;

    /// <summary>Factory default hostname (differs from <see cref="Hostname"/> after the user has renamed the device).</summary>
    public string FactoryDefaultName { get; set; } = string.Empty;

    /// <summary>Instance type as reported by the device (e.g., "Expander/As-Card", "DSP Peripheral Controller").</summary>
    public string Type { get; set; } = string.Empty;

    /// <summary>Primary System ID — the device identity used to correlate nodes across partitions (e.g., "Renvidex Server"). Renvidex Code identifies devices by Primary System ID string, not serial number.</summary>
    public string PrimarySystemId { get; set; } = string.Empty;

    /// <summary>IP address.</summary>
    public string IpAddress { get; set; } = string.Empty;

    /// <summary>Device description (user-configured).</summary>
    public string DeviceDescription { get; set; } = string.Empty;

    /// <summary>MAC address of the device.</summary>
    public string MacAddress { get; set; } = string.Empty;

    /// <summary>Product hardware revision string (e.g., "Rev 02").</summary>
    public string ProductHwRevision { get; set; } = string.Empty;

    /// <summary>Firmware major version number.</summary>
    public uint FirmwareMajorVersion { get; set; }

    /// <summary>Firmware minor version number.</summary>
    public uint FirmwareMinorVersion { get; set; }

    /// <summary>Firmware dot version number.</summary>
    public uint FirmwareDotVersion { get; set; }

    /// <summary>Firmware build version number.</summary>
    public uint FirmwareBuildVersion { get; set; }

    /// <summary>Whether locate mode is active on the device.</summary>
    public bool LocateMode { get; set; }

    /// <summary>Locate mode illumination level (0.0-1.0).</summary>
    public float LocateLevel { get; set; }

    /// <summary>Whether the device is protected from modification.</summary>
    public bool IsProtected { get; set; }
}
