/*
 * Declares the Bluetooth control/status block to the Block base class through three overrides: its
 * DSPBlockType, a table of twelve attributes keyed by ID, and a table holding one service that has
 * no parameters.
 */
using System.Text.Json.Nodes;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.BluetoothControlStatusInterface {
    public class BluetoothControlStatusBlock: Block {

        public override DSPBlockType BlockType { get; } = DSPBlockType.BLUETOOTH_CONTROLSTATUS;

        /// <summary>
        /// Each key repeats the first constructor argument, so a lookup by ID returns an entry that
        /// carries the same ID. Entry 0x8000 uses the Configuration class, whose fields have the
        /// same types as 0x8001 to 0x8004: a string, two bools and a ushort. The last three flags
        /// follow three patterns: one for 0x8000, 0x8001 and 0x8004, one for the two bool entries,
        /// and one for all of 0x8005 to 0x800B.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>() {
            { 0x00008000, new AttributeInformation (0x00008000, "k_config", typeof(Configuration), 0, true, true, false) },
            { 0x00008001, new AttributeInformation (0x00008001, "k_deviceName", typeof(StringAttribute), 0, true, true, false) },
            { 0x00008002, new AttributeInformation (0x00008002, "k_enable", typeof(BoolAttribute), 0, true, true, true) },
            { 0x00008003, new AttributeInformation (0x00008003, "k_discoverable", typeof(BoolAttribute), 0, true, true, true) },
            { 0x00008004, new AttributeInformation (0x00008004, "k_inactivityTimeout", typeof(UShortAttribute), 0, true, true, false) },
            { 0x00008005, new AttributeInformation (0x00008005, "k_deviceMAC", typeof(StringAttribute), 0, true, false, true) },
            { 0x00008006, new AttributeInformation (0x00008006, "k_bluetoothFwVersion", typeof(StringAttribute), 0, true, false, true) },
            { 0x00008007, new AttributeInformation (0x00008007, "k_connectedDeviceName", typeof(StringAttribute), 0, true, false, true) },
            { 0x00008008, new AttributeInformation (0x00008008, "k_connectedDeviceMAC", typeof(StringAttribute), 0, true, false, true) },
            { 0x00008009, new AttributeInformation (0x00008009, "k_profile", typeof(StringAttribute), 0, true, false, true) },
            { 0x0000800A, new AttributeInformation (0x0000800A, "k_connected", typeof(BoolAttribute), 0, true, false, true) },
            { 0x0000800B, new AttributeInformation (0x0000800B, "k_streaming", typeof(BoolAttribute), 0, true, false, true) } };

        /// <summary>
        /// The only service, 0x1001, has an empty parameter list.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>() {
            { 0x00001001, new ServiceInformation (0x00001001, "k_disconnect",
                new List<ServiceParameters>() {
                } ) } } ;

        /// <summary>
        /// Adds nothing to base construction. The tables above are property initialisers, so they
        /// are already set when the base constructor runs.
        /// </summary>
        public BluetoothControlStatusBlock() : base() {
        }
    }
}
