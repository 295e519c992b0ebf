/*
 * Small data store attribute and service identifiers, plus enums for serial port usage, the two
 * serial ports, configuration state and installer type. Attributes start at 0x8000 and services at
 * 0x1001. Every other enum here has an INVALID_ member at 0, so an unset field reads as invalid.
 * The non-hex enums are numbered by position, so inserting or reordering members changes the
 * numbers of the members after them.
 */
namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
    public enum SmallDataStoreAttributesEnum
    {
        k_writeableSystemInfo = 0x8000,
        k_isDevicePartOfSystem = 0x8001,
        k_deviceDescription = 0x8002,
        k_serialPortSettings = 0x8003,
        k_deviceConfigState = 0x8004,
        k_deviceProtectionDoneTime = 0x8005,
        k_hdcpEnableOutput = 0x8006,
        k_hdcpEnableInput = 0x8007,
    }
    public enum SerialPortUsage
    {
        INVALID_SERIALPORTUSAGE,
        SERIALPORTUSAGE_NONE,
        SERIALPORTUSAGE_TTP,
        SERIALPORTUSAGE_COMMANDSTRING,
        SERIALPORTUSAGE_BOTH,
        SERIALPORTUSAGE_TUNNEL,
    }
    public enum SerialPorts
    {
        INVALID_SERIALPORTS,
        SERIAL1,
        SERIAL2,
    }
    public enum ConfigurationState
    {
        INVALID_CONFIGURATIONSTATE,
        UNCONFIGURED,
        CONFIGURATION_IN_PROGRESS,
        CONFIGURED,
        UNCONFIGURATION_IN_PROGRESS,
    }
    public enum InstallerType
    {
        INVALID_INSTALLERTYPE,
        APPLICATION_IN_MAIN_INSTALLER,
        APPLICATION_IN_RECOVERY_INSTALLER,
        MAIN_FILESYSTEM_INSTALLER,
        RECOVERY_FILESYSTEM_INSTALLER,
        AB_FILESYSTEM_INSTALLER,
        AB_APPLICATION_INSTALLER,
        COMBO_INSTALLER_V2,
        SELF_CONTAINED_INSTALLER,
    }
    /// <summary>
    /// Start and done pairs are not adjacent: k_deviceConfigStart is 0x1004, while
    /// k_deviceConfigDone is 0x1001.
    /// </summary>
    public enum SmallDataStoreServicesEnum
    {
        k_deviceConfigDone = 0x1001,
        k_deviceResetDone = 0x1002,
        k_deviceProtectionDone = 0x1003,
        k_deviceConfigStart = 0x1004,
        k_deviceResetStart = 0x1005,
    }
}
