using Welvitec.CmdPipe.BOA2;

namespace TorneTro.Tests.Boa2;

public class WireSizeTests
{
    /// <summary>
    /// A 4-byte boolean word reads true when any byte is nonzero. Sent as 01 00 00 00 (true with the
    /// nonzero byte first), the whole word must still be consumed, so the fields after it keep
    /// their place.
    /// </summary>
    [Theory]
    [InlineData("ToneGeneratorInterface.Configuration", "Mute")]
    [InlineData("ToneGeneratorInterface.Configuration", "SweepEnable")]
    [InlineData("UsbOutputExInterface.Configuration", "MuteAsGroup")]
    [InlineData("UsbOutputExInterface.Configuration", "BoaAddressValid")]
    [InlineData("UsbOutputExInterface.PerChannelAttrs", "Mute")]
    [InlineData("WelvitecSwitchSharedTypes.POEPortInfo", "DeliveringPower")]
    [InlineData("WelvitecSwitchSharedTypes.POEPortInfo", "Fault")]
    [InlineData("BluetoothControlStatusInterface.Configuration", "Enable")]
    [InlineData("BluetoothControlStatusInterface.Configuration", "Discoverable")]
    [InlineData("AudioExpanderInput.ChannelAttributes", "AudioOn")]
    [InlineData("AudioExpanderInput.ChannelAttributes", "PhantomPower")]
    [InlineData("AudioExpanderInput.ChannelAttributes", "Mute")]
    [InlineData("AudioExpanderInput.ChannelAttributes", "Invert")]
    public void BooleanWordWithLeadingNonzeroByteKeepsLaterFieldsAligned(string typeName, string flag)
    {
        var type = RoundTrip.Boa2.GetType("Welvitec.CmdPipe.BOA2." + typeName, throwOnError: true)!;
        var value = (IBAWireStructMarshalingClass)RoundTrip.Filled(type);
        var flagProperty = type.GetProperty(flag)!;
        flagProperty.SetValue(value, false);
        var packedFalse = value.PackWireBytes();
        flagProperty.SetValue(value, true);
        var bytes = value.PackWireBytes();

        // The flag's word ends at the one byte that differs between the two packings.
        int last = Enumerable.Range(0, bytes.Length).Single(i => bytes[i] != packedFalse[i]);
        bytes[last - 3] = 1;
        bytes[last] = 0;

        var copy = (IBAWireStructMarshalingClass)Activator.CreateInstance(type)!;
        int index = 0;
        Assert.True(copy.UnpackWireBytes(bytes, ref index, bytes.Length));
        Assert.Equal(bytes.Length, index);
        Assert.True(value.ValueEquals(copy), $"{typeName} with {flag} sent as 01 00 00 00 reads back different fields");
    }

    /// <summary>
    /// With fewer than 4 bytes left there is no size prefix to read, so unpacking fails and leaves
    /// the index where it was.
    /// </summary>
    [Theory]
    [InlineData("AVBlockCommon.AVDynamicDelayStreamInfo")]
    [InlineData("AVBlockCommon.StreamTransmitter")]
    [InlineData("AvbAudioDelay.ChannelDelay")]
    [InlineData("Device.DateTime")]
    [InlineData("Device.FilesystemInfo")]
    [InlineData("DeviceDiscovery.HostEntryType")]
    [InlineData("TEC1.Configuration")]
    [InlineData("VoIPCommon.PerChannelCallStat")]
    [InlineData("WelvitecSwitchSharedTypes.BridgeID")]
    public void UnpackWithFewerThanFourBytesLeftFails(string typeName)
    {
        var type = RoundTrip.Boa2.GetType("Welvitec.CmdPipe.BOA2." + typeName, throwOnError: true)!;
        for (int left = 0; left < 4; left++)
        {
            var value = (IBAWireStructMarshalingClass)Activator.CreateInstance(type)!;
            int index = 2;
            Assert.False(value.UnpackWireBytes(new byte[2 + left + 5], ref index, 2 + left), $"{typeName} with {left} bytes left");
            Assert.Equal(2, index);
        }
    }
}
