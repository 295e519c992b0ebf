/*
 * Builds a DeviceInfo with device details, fault indicators, capabilities and network status. It
 * checks that packing to wire bytes and unpacking gives an equal value and identical bytes, and
 * that a JSON round trip also gives an equal value. A third check is that a buffer one byte short
 * is refused without moving the index.
 */
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Device;
using Welvitec.CmdPipe.BOA2.Faults;
using Welvitec.CmdPipe.BOA2.NetworkManager;

namespace TorneTro.Tests.Boa2;

public class DeviceInfoTests
{
    /// <summary>
    /// Puts items into nested lists: a fault under an indicator, two capabilities and one interface
    /// status. It also adds an indicator with an empty name and no faults, so variable-length parts
    /// are packed both filled and empty.
    /// </summary>
    private static DeviceInfo FilledDeviceInfo()
    {
        var info = new DeviceInfo { SchemaVersion = 3 };
        info.MyDeviceInfo.SerialNumber = "SN-0042";
        info.MyDeviceInfo.DeviceModelName = "Model Ä";

        var indicator = new Indicator_data { Id = IndicatorId.INDICATOR_MAJOR_IN_DEVICE, Name = "Major", SerialNumber = "SN-0042" };
        indicator.Faults.Add(new Fault_data { Id = FaultId.FAULT_TEST_MAJOR1, Name = "Test fault", Instance = "slot 2" });
        info.MyFaultIndicators.Add(indicator);
        info.MyFaultIndicators.Add(new Indicator_data { Id = IndicatorId.INDICATOR_NONE_IN_DEVICE, Name = "" });

        info.MyCapabilities.Add(new CapabilityPair { Cap = OneCapability.OffersRSTPEnable, Value = true });
        // A false value is packed next to a true one, so the later check against [true, false]
        // covers both order and that false entries survive.
        info.MyCapabilities.Add(new CapabilityPair { Cap = OneCapability.OffersNGVoIP, Value = false });

        var status = info.MyNetworkInfo.ControlNetworkStatus;
        status.Hostname = "dev-42";
        status.MDNSEnabled = true;
        status.NetworkPortMode = NetworkPortModeType.PORT_MODE_REDUNDANT;
        var nic = new NetworkInterfaceStatusWithNameType { InterfaceId = "eth0" };
        nic.NetworkInterfaceStatus.Ip = "127.0.0.2";
        nic.NetworkInterfaceStatus.MacAddress = "02:00:00:00:00:42";
        status.NetworkInterfaceStatusWithName.Add(nic);
        info.MyNetworkInfo.ControlNetworkConfig.Hostname = "dev-42";
        info.MyNetworkInfo.PreferredInterface = "eth0";
        return info;
    }

    [Fact]
    public void DeviceInfoWithFaultsCapabilitiesAndNetworkInfoReadsBackEqual()
    {
        var info = FilledDeviceInfo();
        byte[] bytes = info.PackWireBytes();
        // The size reported by WireByteSize must equal the number of bytes actually produced.
        Assert.Equal(info.WireByteSize, bytes.Length);

        var back = new DeviceInfo();
        Assert.True(back.UnpackWireBytes(bytes));
        Assert.True(info.ValueEquals(back));
        // Repacking the unpacked copy must reproduce the same bytes, which also covers any
        // difference ValueEquals does not look at.
        Assert.Equal(bytes, back.PackWireBytes());
        Assert.Equal("SN-0042", back.MyDeviceInfo.SerialNumber);
        Assert.Equal("slot 2", back.MyFaultIndicators[0].Faults.Single().Instance);
        Assert.Equal(IndicatorId.INDICATOR_NONE_IN_DEVICE, back.MyFaultIndicators[1].Id);
        Assert.Equal([true, false], back.MyCapabilities.Select(c => c.Value));
        Assert.Equal("127.0.0.2", back.MyNetworkInfo.ControlNetworkStatus.NetworkInterfaceStatusWithName.Single().NetworkInterfaceStatus.Ip);
        Assert.Equal(NetworkPortModeType.PORT_MODE_REDUNDANT, back.MyNetworkInfo.ControlNetworkStatus.NetworkPortMode);

        var fromJson = new DeviceInfo();
        // The JSON is rendered to text and parsed again, so the copy is read from a fresh node
        // tree that shares nothing with the original.
        fromJson.FromJson(JsonNode.Parse(info.ToJson().ToJsonString())!);
        Assert.True(info.ValueEquals(fromJson));
    }

    [Fact]
    public void DeviceInfoCutShortDoesNotUnpackAndLeavesTheIndex()
    {
        byte[] bytes = FilledDeviceInfo().PackWireBytes();
        int index = 0;
        // The limit is one byte below the packed length, so the last byte is out of reach and
        // unpacking must report false.
        Assert.False(new DeviceInfo().UnpackWireBytes(bytes, ref index, bytes.Length - 1));
        // On failure the index must stay at its starting value, so the caller's position in the
        // buffer is unchanged.
        Assert.Equal(0, index);
    }
}
