/*
 * Numbers the Bluetooth control and status attributes consecutively from 32768 to 32779, which is
 * twelve codes. It also gives the single disconnect service code 4097, outside that range.
 */
using WelvitecCmdPipe = Welvitec.CmdPipe.CmdPipeLowLevelApi.Implementation;

namespace Welvitec.CmdPipe.BOA2.BluetoothControlStatusInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_deviceName = 32769,
        k_enable = 32770,
        k_discoverable = 32771,
        k_inactivityTimeout = 32772,
        k_deviceMAC = 32773,
        k_bluetoothFwVersion = 32774,
        k_connectedDeviceName = 32775,
        k_connectedDeviceMAC = 32776,
        k_profile = 32777,
        k_connected = 32778,
        k_streaming = 32779,
    }
    public enum ServicesEnum
    {
        k_disconnect = 4097,
    }
}
