/*
 * DeviceBlock is the Block subclass that describes the BOA device as a set of fixed lookup tables
 * rather than as behaviour. It overrides three members: a block type, a table of attributes and a
 * table of services. Each attribute entry is keyed by its numeric id and records a name, a value
 * type, a small integer, and three flags. Each service entry is keyed by its id and records a name
 * and an ordered list of typed parameters. Because these are get-only auto-properties with
 * initializers, every DeviceBlock instance builds its own copy of both dictionaries when it is
 * constructed.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.AnalogInput;
using Welvitec.CmdPipe.BOA2.BFMicDevice;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.DeviceDiscovery;
using Welvitec.CmdPipe.BOA2.ERD;
using Welvitec.CmdPipe.BOA2.Faults;
using Welvitec.CmdPipe.BOA2.Layout;
using Welvitec.CmdPipe.BOA2.NetworkManager;
using Welvitec.CmdPipe.BOA2.PubSub;
using Welvitec.CmdPipe.BOA2.RedundancyManagerInterface;
using Welvitec.CmdPipe.BOA2.SerialPort;
using Welvitec.CmdPipe.BOA2.SharedTypes;
using Welvitec.CmdPipe.BOA2.SmallDataStore;
using Welvitec.CmdPipe.BOA2.TEC1;
using Welvitec.CmdPipe.BOA2.VoIPCommon;
using Welvitec.CmdPipe.BOA2.WP1;
using Welvitec.CmdPipe.BOA2.IEEE8021XCommon;
using Welvitec.CmdPipe.RemoteBimsNamespace;
using Welvitec.CmdPipe.BOA2.HD1;
using Welvitec.CmdPipe.BOA2.DEA;

namespace Welvitec.CmdPipe.BOA2.Device
{
/// <summary>
/// The primary block that represents the BOA Device
/// </summary>
public class DeviceBlock : Block
{
  /// <summary>
  /// Each dictionary below repeats an entry's id twice, once in decimal as the key and once in hex
  /// as the first constructor argument, so 32788 pairs with 0x8014 and 4178 pairs with 0x1052. When
  /// adding an entry, keep both values equal. A repeated key makes the collection initializer throw
  /// an ArgumentException when a DeviceBlock is constructed. Attribute ids run from 0x8000 through
  /// 0x8058, and service ids run from 0x1001 through 0x1057. Each service's List capacity matches
  /// the number of parameters it lists. Types such as DeviceParametersType are written with their
  /// full namespaces so that each entry names its own type.
  /// </summary>
  public override DSPBlockType BlockType { get; } = DSPBlockType.DEVICE;

  /// <summary>
  /// Attributes implemented by Device
  /// </summary>
  /// <remarks>
  /// k_allDeviceInfo
  /// k_writeableSystemInfo
  /// k_deviceDescription
  /// k_dateTime
  /// k_serialPortSettings
  /// k_systemPrincipalInfo
  /// k_SWMailbox
  /// k_remoteAudioChange
  /// k_systemAudio
  /// k_partitionAudio
  /// k_activeFaultList
  /// k_faultStateChange
  /// k_discoveredServers
  /// k_remotePresetRecall
  /// k_remoteChangePreset
  /// k_lastRecalledPreset
  /// k_LTPDeleteConfig
  /// k_discoveredExpanders
  /// k_SDLHostnames
  /// k_hostTable
  /// k_ERDNetworkConfiguration
  /// k_ERDDeviceDescription
  /// k_expanderBAUDRate
  /// k_tec1DeviceParameters
  /// k_potsAttached
  /// k_displayDimTimeout
  /// k_displaySleepTimeout
  /// k_discoveredRemotes
  /// k_DanteCardNetworkConfiguration
  /// k_disableAvb
  /// k_deviceRedundancyState
  /// k_deviceSystemAudioChange
  /// k_systemAudioUnPriv
  /// k_devicePartitionAudioChange
  /// k_partitionAudioUnPriv
  /// k_lastRecalledPresetUnPriv
  /// k_devicePresetsChange
  /// k_DanteCardNetworkStatus
  /// k_ERDActiveFaultList
  /// k_discoveredExpandersByKey
  /// k_hd1DeviceParameters
  /// k_avbPDelayThreshold
  /// k_avbAutoSrpMode
  /// k_avbPtpGrandmasterPriorities
  /// k_ERDavbPDelayThreshold
  /// k_deviceInfoChangeTime
  /// k_locateMode
  /// k_ERDlocateMode
  /// k_bfMicDeviceParameters
  /// k_ERDlocateLevel
  /// k_IEEE8021XControlConfiguration
  /// k_IEEE8021XVoIPConfiguration
  /// k_IEEE8021XSSrootCACert
  /// k_IEEE8021XPublicKey
  /// k_VoIPCardConfig
  /// k_IEEE8021XCapable
  /// k_IEEE8021XControlPortAuthenticationStatus
  /// k_IEEE8021XCardAuthenticationStatus
  /// k_isSleeping
  /// k_locateLevel
  /// k_operationStatus
  /// k_VoIP2NetworkConfiguration
  /// k_VoIP2NetworkStatus
  /// k_srpJoinTimeout
  /// k_srpPeriodicTransTimeout
  /// k_srpTransmitInterval
  /// k_srpLeaveAllParameters
  /// k_srpLeaveTimeout
  /// k_ERDsrpJoinTimeout
  /// k_ERDsrpPeriodicTransTimeout
  /// k_ERDsrpTransmitInterval
  /// k_ERDsrpLeaveAllParameters
  /// k_ERDsrpLeaveTimeout
  /// k_vlanIdsReservedToFW
  /// k_persistentCapabilitiesOverride
  /// k_reqdConfigFiles
  /// k_configFileName
  /// k_clearConfigurationAllowed
  /// k_connectSendConfigAllowed
  /// k_lastClearSystemDateTime
  /// k_fullPathBackupFileName
  /// k_version
  /// k_wp1DeviceParameters
  /// k_fullPathConfigFileName
  /// k_httpProxyConfig
  /// k_usbAutoFWupdateMethod
  /// k_glowFeaturesSupported
  /// k_danteHostname
  /// k_myWorkplaceInfo
  /// </remarks>
  public override Dictionary<Int32, AttributeInformation> Attributes { get; } = new Dictionary<Int32, AttributeInformation> {
      { 32768, new AttributeInformation(0x8000, "k_allDeviceInfo", typeof(DeviceInfo), 0, true, false, false) },
      { 32769, new AttributeInformation(0x8001, "k_writeableSystemInfo", typeof(SettableSystemInfo), 0, true, true, false) },
      { 32770, new AttributeInformation(0x8002, "k_deviceDescription", typeof(StringAttribute), 0, true, true, false) },
      { 32771, new AttributeInformation(0x8003, "k_dateTime", typeof(DeviceDateTimeSettings), 0, true, true, false) },
      { 32772, new AttributeInformation(0x8004, "k_serialPortSettings", typeof(ListAttribute<SerialPortSetting>), 0, true, true, false) },
      { 32773, new AttributeInformation(0x8005, "k_systemPrincipalInfo", typeof(ListAttribute<PrincipalInfo>), 0, true, false, false) },
      { 32774, new AttributeInformation(0x8006, "k_SWMailbox", typeof(UInt32Attribute), 0, true, true, true) },
      { 32775, new AttributeInformation(0x8007, "k_remoteAudioChange", typeof(Int32Attribute), 0, true, false, true) },
      { 32776, new AttributeInformation(0x8008, "k_systemAudio", typeof(EnumAttribute<ReqAudioState>), 0, true, false, false) },
      { 32777, new AttributeInformation(0x8009, "k_partitionAudio", typeof(ListAttribute<PartitionAudio>), 0, true, false, false) },
      { 32778, new AttributeInformation(0x800A, "k_activeFaultList", typeof(ListAttribute<Indicator_data>), 0, true, false, false) },
      { 32779, new AttributeInformation(0x800B, "k_faultStateChange", typeof(Int32Attribute), 0, true, false, true) },
      { 32780, new AttributeInformation(0x800C, "k_discoveredServers", typeof(ListAttribute<DiscoveredDevice>), 0, true, false, false) },
      { 32781, new AttributeInformation(0x800D, "k_remotePresetRecall", typeof(Int32Attribute), 0, true, false, true) },
      { 32782, new AttributeInformation(0x800E, "k_remoteChangePreset", typeof(Int32Attribute), 0, true, false, true) },
      { 32783, new AttributeInformation(0x800F, "k_lastRecalledPreset", typeof(UInt32Attribute), 0, true, true, true) },
      { 32784, new AttributeInformation(0x8010, "k_LTPDeleteConfig", typeof(Int32Attribute), 0, true, false, true) },
      { 32785, new AttributeInformation(0x8011, "k_discoveredExpanders", typeof(DiscoveredExpandersInfo), 0, true, false, false) },
      { 32786, new AttributeInformation(0x8012, "k_SDLHostnames", typeof(ListAttribute<StringAttribute>), 0, true, false, false) },
      { 32787, new AttributeInformation(0x8013, "k_hostTable", typeof(HostTableType), 0, true, true, false) },
      { 32788, new AttributeInformation(0x8014, "k_ERDNetworkConfiguration", typeof(NetworkConfig), 1, true, true, false) },
      { 32789, new AttributeInformation(0x8015, "k_ERDDeviceDescription", typeof(StringAttribute), 1, true, true, false) },
      { 32790, new AttributeInformation(0x8016, "k_expanderBAUDRate", typeof(EnumAttribute<BaudRate>), 1, true, true, false) },
      { 32791, new AttributeInformation(0x8017, "k_tec1DeviceParameters", typeof(Welvitec.CmdPipe.BOA2.TEC1.DeviceParametersType), 1, true, true, false) },
      { 32792, new AttributeInformation(0x8018, "k_potsAttached", typeof(ListAttribute<PotAttachedType>), 1, true, false, false) },
      { 32793, new AttributeInformation(0x8019, "k_displayDimTimeout", typeof(UInt32Attribute), 0, true, true, false) },
      { 32794, new AttributeInformation(0x801A, "k_displaySleepTimeout", typeof(UInt32Attribute), 0, true, true, false) },
      { 32795, new AttributeInformation(0x801B, "k_discoveredRemotes", typeof(DiscoveredRemotesInfo), 0, true, false, false) },
      { 32796, new AttributeInformation(0x801C, "k_DanteCardNetworkConfiguration", typeof(DanteCardNetworkConfig), 0, true, false, false) },
      { 32797, new AttributeInformation(0x801D, "k_disableAvb", typeof(BoolAttribute), 0, true, true, false) },
      { 32798, new AttributeInformation(0x801E, "k_deviceRedundancyState", typeof(EnumAttribute<Welvitec.CmdPipe.BOA2.RedundancyManagerInterface.WireDeviceState>), 0, true, false, false) },
      { 32799, new AttributeInformation(0x801F, "k_deviceSystemAudioChange", typeof(Int32Attribute), 0, true, false, true) },
      { 32800, new AttributeInformation(0x8020, "k_systemAudioUnPriv", typeof(EnumAttribute<ReqAudioState>), 0, true, false, false) },
      { 32801, new AttributeInformation(0x8021, "k_devicePartitionAudioChange", typeof(Int32Attribute), 0, true, false, true) },
      { 32802, new AttributeInformation(0x8022, "k_partitionAudioUnPriv", typeof(ListAttribute<PartitionAudio>), 0, true, false, false) },
      { 32803, new AttributeInformation(0x8023, "k_lastRecalledPresetUnPriv", typeof(UInt32Attribute), 0, true, true, true) },
      { 32804, new AttributeInformation(0x8024, "k_devicePresetsChange", typeof(Int32Attribute), 0, true, false, true) },
      { 32805, new AttributeInformation(0x8025, "k_DanteCardNetworkStatus", typeof(DanteCardNetworkStat), 0, true, false, false) },
      { 32806, new AttributeInformation(0x8026, "k_ERDActiveFaultList", typeof(ListAttribute<Fault_data>), 1, true, false, false) },
      { 32807, new AttributeInformation(0x8027, "k_discoveredExpandersByKey", typeof(DiscoveredExpandersInfo), 0, true, false, false) },
      { 32808, new AttributeInformation(0x8028, "k_hd1DeviceParameters", typeof(Welvitec.CmdPipe.BOA2.HD1.DeviceParametersType), 1, true, true, false) },
      { 32809, new AttributeInformation(0x8029, "k_avbPDelayThreshold", typeof(UInt32Attribute), 0, true, true, false) },
      { 32810, new AttributeInformation(0x802A, "k_avbAutoSrpMode", typeof(BoolAttribute), 0, true, true, false) },
      { 32811, new AttributeInformation(0x802B, "k_avbPtpGrandmasterPriorities", typeof(AvbPtpPriorities), 0, true, true, false) },
      { 32812, new AttributeInformation(0x802C, "k_ERDavbPDelayThreshold", typeof(UInt32Attribute), 1, true, true, false) },
      { 32813, new AttributeInformation(0x802D, "k_deviceInfoChangeTime", typeof(Int32Attribute), 0, true, false, true) },
      { 32814, new AttributeInformation(0x802E, "k_locateMode", typeof(BoolAttribute), 0, true, true, false) },
      { 32815, new AttributeInformation(0x802F, "k_ERDlocateMode", typeof(BoolAttribute), 1, true, true, false) },
      { 32816, new AttributeInformation(0x8030, "k_bfMicDeviceParameters", typeof(Welvitec.CmdPipe.BOA2.BFMicDevice.DeviceParametersType), 1, true, false, false) },
      { 32817, new AttributeInformation(0x8031, "k_ERDlocateLevel", typeof(FloatAttribute), 1, true, true, false) },
      { 32818, new AttributeInformation(0x8032, "k_IEEE8021XControlConfiguration", typeof(ListAttribute<ByteAttribute>), 1, true, true, false) },
      { 32819, new AttributeInformation(0x8033, "k_IEEE8021XVoIPConfiguration", typeof(ListAttribute<ByteAttribute>), 0, true, true, false) },
      { 32820, new AttributeInformation(0x8034, "k_IEEE8021XSSrootCACert", typeof(ListAttribute<ByteAttribute>), 0, true, false, false) },
      { 32821, new AttributeInformation(0x8035, "k_IEEE8021XPublicKey", typeof(ListAttribute<ByteAttribute>), 0, true, true, false) },
      { 32822, new AttributeInformation(0x8036, "k_VoIPCardConfig", typeof(CardConfiguration), 0, true, true, false) },
      { 32823, new AttributeInformation(0x8037, "k_IEEE8021XCapable", typeof(BoolAttribute), 0, true, false, false) },
      { 32824, new AttributeInformation(0x8038, "k_IEEE8021XControlPortAuthenticationStatus", typeof(EnumAttribute<Device8021xStatus>), 1, true, false, false) },
      { 32825, new AttributeInformation(0x8039, "k_IEEE8021XCardAuthenticationStatus", typeof(EnumAttribute<Device8021xStatus>), 0, true, false, false) },
      { 32826, new AttributeInformation(0x803A, "k_isSleeping", typeof(BoolAttribute), 0, true, false, true) },
      { 32827, new AttributeInformation(0x803B, "k_locateLevel", typeof(FloatAttribute), 0, true, true, false) },
      { 32828, new AttributeInformation(0x803C, "k_operationStatus", typeof(SWOperationStatus), 0, true, false, false) },
      { 32829, new AttributeInformation(0x803D, "k_VoIP2NetworkConfiguration", typeof(VoIP2NetworkConfig), 0, true, true, false) },
      { 32830, new AttributeInformation(0x803E, "k_VoIP2NetworkStatus", typeof(VoIP2NetworkStatusType), 0, true, false, false) },
      { 32831, new AttributeInformation(0x803F, "k_srpJoinTimeout", typeof(Int32Attribute), 0, true, true, false) },
      { 32832, new AttributeInformation(0x8040, "k_srpPeriodicTransTimeout", typeof(Int32Attribute), 0, true, true, false) },
      { 32833, new AttributeInformation(0x8041, "k_srpTransmitInterval", typeof(Int32Attribute), 0, true, true, false) },
      { 32834, new AttributeInformation(0x8042, "k_srpLeaveAllParameters", typeof(SrpLeaveAllParams), 0, true, true, false) },
      { 32835, new AttributeInformation(0x8043, "k_srpLeaveTimeout", typeof(Int32Attribute), 0, true, true, false) },
      { 32836, new AttributeInformation(0x8044, "k_ERDsrpJoinTimeout", typeof(Int32Attribute), 1, true, true, false) },
      { 32837, new AttributeInformation(0x8045, "k_ERDsrpPeriodicTransTimeout", typeof(Int32Attribute), 1, true, true, false) },
      { 32838, new AttributeInformation(0x8046, "k_ERDsrpTransmitInterval", typeof(Int32Attribute), 1, true, true, false) },
      { 32839, new AttributeInformation(0x8047, "k_ERDsrpLeaveAllParameters", typeof(SrpLeaveAllParams), 1, true, true, false) },
      { 32840, new AttributeInformation(0x8048, "k_ERDsrpLeaveTimeout", typeof(Int32Attribute), 1, true, true, false) },
      { 32841, new AttributeInformation(0x8049, "k_vlanIdsReservedToFW", typeof(ListAttribute<UShortAttribute>), 0, true, false, false) },
      { 32842, new AttributeInformation(0x804A, "k_persistentCapabilitiesOverride", typeof(CapablitiesFileContents), 0, false, true, false) },
      { 32843, new AttributeInformation(0x804B, "k_reqdConfigFiles", typeof(ListAttribute<EnumAttribute<FileTransferIDs>>), 0, true, false, false) },
      { 32844, new AttributeInformation(0x804C, "k_configFileName", typeof(StringAttribute), 0, true, false, false) },
      { 32845, new AttributeInformation(0x804D, "k_clearConfigurationAllowed", typeof(BoolAttribute), 0, false, true, false) },
      { 32846, new AttributeInformation(0x804E, "k_connectSendConfigAllowed", typeof(BoolAttribute), 0, false, true, false) },
      { 32847, new AttributeInformation(0x804F, "k_lastClearSystemDateTime", typeof(Int32Attribute), 0, true, false, true) },
      { 32848, new AttributeInformation(0x8050, "k_fullPathBackupFileName", typeof(StringAttribute), 0, true, false, false) },
      { 32849, new AttributeInformation(0x8051, "k_version", typeof(StringAttribute), 0, true, false, false) },
      { 32850, new AttributeInformation(0x8052, "k_wp1DeviceParameters", typeof(Welvitec.CmdPipe.BOA2.WP1.DeviceParametersType), 1, true, true, false) },
      { 32851, new AttributeInformation(0x8053, "k_fullPathConfigFileName", typeof(StringAttribute), 0, true, false, false) },
      { 32852, new AttributeInformation(0x8054, "k_httpProxyConfig", typeof(HttpProxyConfigType), 0, true, true, false) },
      { 32853, new AttributeInformation(0x8055, "k_usbAutoFWupdateMethod", typeof(EnumAttribute<AutomaticFirmwareUpdateMethod>), 0, true, true, false) },
      { 32854, new AttributeInformation(0x8056, "k_glowFeaturesSupported", typeof(BoolAttribute), 0, false, true, false) },
      { 32855, new AttributeInformation(0x8057, "k_danteHostname", typeof(StringAttribute), 0, true, true, true) },
      { 32856, new AttributeInformation(0x8058, "k_myWorkplaceInfo", typeof(WorkplaceInfo), 0, true, true, false) }
  };

  /// <summary>
  /// Services implemented by Device
  /// </summary>
  /// <remarks>
  /// k_checkForChangeSystemPrivilege
  /// k_createGroup
  /// k_destroyGroup
  /// k_appendGroup
  /// k_removeFromGroup
  /// k_suspendGroup
  /// k_resumeGroup
  /// k_lock
  /// k_clearSystemData
  /// k_putConfigFile
  /// k_getConfigFile
  /// k_changeSystemAudio
  /// k_changePartitionAudio
  /// k_recallPresetDeviceWide
  /// k_savePreset
  /// k_deletePartition
  /// k_syncChangePrincipalPassword
  /// k_getAllPrincipalData
  /// k_setAllPrincipalData
  /// k_protectDevice
  /// k_unprotectDevice
  /// k_networkConfigurationUpdate
  /// k_firmwareUpdate
  /// k_createPrincipal
  /// k_deletePrincipal
  /// k_changePrincipalPrivilegeGroup
  /// k_beginChangePrincipalPassword
  /// k_endChangePrincipalPassword
  /// k_commitConfig
  /// k_unlock
  /// k_getLockConditionToken
  /// k_returnLockConditionToken
  /// k_recallPresetSystemWide
  /// k_recallPresetSystemWideGetFailedDevices
  /// k_getUnlockChallenge
  /// k_setUnlockChallenges
  /// k_checkUnlockResponse
  /// k_unlockDevice
  /// k_potCalibrateMin
  /// k_potCalibrateMax
  /// k_syncERDFirmware
  /// k_recallPresetByNameDeviceWide
  /// k_savePresetByNameDeviceWide
  /// k_recallPresetSystemWideNoPermCheck
  /// k_lockNoPermCheck
  /// k_unlockNoPermCheck
  /// k_recallPresetDeviceWideNoPermCheck
  /// k_publishDeleteConfig
  /// k_publishChangedPreset
  /// k_publishRemoteAudioChange
  /// k_suspendExternalMonitoring
  /// k_resumeExternalMonitoring
  /// k_suspendInternalMonitoring
  /// k_resumeInternalMonitoring
  /// k_triggerFailover
  /// k_serverNetworkConfigurationUpdate
  /// k_understandsMediaNetworks
  /// k_checkMediaNetworkConfigFile
  /// k_userLogEpochStamp
  /// k_clearEventLogs
  /// k_clearHighWaterMarks
  /// k_reboot
  /// k_clearLogs
  /// k_isFeatureSupported
  /// k_rebootERD
  /// k_requestBOAProxyPort
  /// k_releaseBOAProxyPort
  /// k_resetWebServerCredentials
  /// k_applyConfigFiles
  /// k_copyConfigFiles
  /// k_localClearSystemData
  /// k_firmwareUpdateLocal
  /// k_localChangeSystemAudio
  /// k_localChangePartitionAudio
  /// k_setWebServerCredentials
  /// k_triggerResetToFactoryDefaults
  /// k_restfulApiAddSystemMasterUserERD
  /// k_restfulApiIsProtectedERD
  /// k_restfulApiProtectDeviceERD
  /// k_restfulApiUnprotectDeviceERD
  /// k_restfulApiLoginERD
  /// k_findBlockMetadata
  /// k_putConfigFileIndexed
  /// k_sleep
  /// k_wake
  /// k_persistGlowCapabilities
  /// k_clearWorkplace
  /// </remarks>
  public override Dictionary<Int32, ServiceInformation> Services { get; } = new Dictionary<Int32, ServiceInformation> {
      { 4097, new ServiceInformation(0x1001, "k_checkForChangeSystemPrivilege", new List<ServiceParameters>(0))
      },
      { 4098, new ServiceInformation(0x1002, "k_createGroup", new List<ServiceParameters>(2) {
                new ServiceParameters("id", typeof(UInt32Attribute), false),
                new ServiceParameters("tlist", typeof(ListAttribute<XInfo>), false)})
      },
      { 4099, new ServiceInformation(0x1003, "k_destroyGroup", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4100, new ServiceInformation(0x1004, "k_appendGroup", new List<ServiceParameters>(2) {
                new ServiceParameters("id", typeof(UInt32Attribute), false),
                new ServiceParameters("tlist", typeof(ListAttribute<XInfo>), false)})
      },
      { 4101, new ServiceInformation(0x1005, "k_removeFromGroup", new List<ServiceParameters>(2) {
                new ServiceParameters("id", typeof(UInt32Attribute), false),
                new ServiceParameters("tlist", typeof(ListAttribute<XInfo>), false)})
      },
      { 4102, new ServiceInformation(0x1006, "k_suspendGroup", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4103, new ServiceInformation(0x1007, "k_resumeGroup", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4104, new ServiceInformation(0x1008, "k_lock", new List<ServiceParameters>(2) {
                new ServiceParameters("stat", typeof(EnumAttribute<LockStatus>), true),
                new ServiceParameters("id", typeof(Int32Attribute), true)})
      },
      { 4105, new ServiceInformation(0x1009, "k_clearSystemData", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(Int32Attribute), false)})
      },
      { 4106, new ServiceInformation(0x100A, "k_putConfigFile", new List<ServiceParameters>(3) {
                 new ServiceParameters("fileIDToPut", typeof(EnumAttribute<FileTransferIDs>), false),
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4107, new ServiceInformation(0x100B, "k_getConfigFile", new List<ServiceParameters>(3) {
                new ServiceParameters("fileIDToGet", typeof(EnumAttribute<FileTransferIDs>), false),
                new ServiceParameters("index", typeof(UInt32Attribute), false),
                new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), true)})
      },
      { 4108, new ServiceInformation(0x100C, "k_changeSystemAudio", new List<ServiceParameters>(2) {
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("state", typeof(EnumAttribute<ReqAudioState>), false)})
      },
      { 4109, new ServiceInformation(0x100D, "k_changePartitionAudio", new List<ServiceParameters>(3) {
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("partID", typeof(Int32Attribute), false),
                 new ServiceParameters("state", typeof(EnumAttribute<ReqAudioState>), false)})
      },
      { 4110, new ServiceInformation(0x100E, "k_recallPresetDeviceWide", new List<ServiceParameters>(2) {
                new ServiceParameters("lid", typeof(Int32Attribute), false),
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4111, new ServiceInformation(0x100F, "k_savePreset", new List<ServiceParameters>(2) {
                new ServiceParameters("lid", typeof(Int32Attribute), false),
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4112, new ServiceInformation(0x1010, "k_deletePartition", new List<ServiceParameters>(2) {
                new ServiceParameters("id", typeof(Int32Attribute), false),
                new ServiceParameters("p", typeof(Int32Attribute), false)})
      },
      { 4113, new ServiceInformation(0x1011, "k_syncChangePrincipalPassword", new List<ServiceParameters>(2) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("name", typeof(StringAttribute), false)})
      },
      { 4114, new ServiceInformation(0x1012, "k_getAllPrincipalData", new List<ServiceParameters>(2) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("encryptedPrincipalData", typeof(ListAttribute<ByteAttribute>), true)})
      },
      { 4115, new ServiceInformation(0x1013, "k_setAllPrincipalData", new List<ServiceParameters>(2) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("encryptedPrincipalData", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4116, new ServiceInformation(0x1014, "k_protectDevice", new List<ServiceParameters>(2) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("encryptedAdminPassword", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4117, new ServiceInformation(0x1015, "k_unprotectDevice", new List<ServiceParameters>(1) {
                new ServiceParameters("lockId", typeof(Int32Attribute), false)})
      },
      { 4118, new ServiceInformation(0x1016, "k_networkConfigurationUpdate", new List<ServiceParameters>(3) {
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("restartInfo", typeof(RestartSynchInfo), false),
                 new ServiceParameters("config", typeof(NetworkConfigType), false)})
      },
      { 4119, new ServiceInformation(0x1017, "k_firmwareUpdate", new List<ServiceParameters>(3) {
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("restartInfo", typeof(RestartSynchInfo), false),
                 new ServiceParameters("installerFile", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4120, new ServiceInformation(0x1018, "k_createPrincipal", new List<ServiceParameters>(4) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("name", typeof(StringAttribute), false),
                 new ServiceParameters("privilegeGroup", typeof(StringAttribute), false),
                 new ServiceParameters("encryptedPassword", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4121, new ServiceInformation(0x1019, "k_deletePrincipal", new List<ServiceParameters>(2) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("name", typeof(StringAttribute), false)})
      },
      { 4122, new ServiceInformation(0x101A, "k_changePrincipalPrivilegeGroup", new List<ServiceParameters>(3) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("name", typeof(StringAttribute), false),
                 new ServiceParameters("privilegeGroup", typeof(StringAttribute), false)})
      },
      { 4123, new ServiceInformation(0x101B, "k_beginChangePrincipalPassword", new List<ServiceParameters>(3) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("name", typeof(StringAttribute), false),
                 new ServiceParameters("encryptedPassword", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4124, new ServiceInformation(0x101C, "k_endChangePrincipalPassword", new List<ServiceParameters>(2) {
                 new ServiceParameters("lockId", typeof(Int32Attribute), false),
                 new ServiceParameters("name", typeof(StringAttribute), false)})
      },
      { 4125, new ServiceInformation(0x101D, "k_commitConfig", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(Int32Attribute), false)})
      },
      { 4126, new ServiceInformation(0x101E, "k_unlock", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(Int32Attribute), false)})
      },
      { 4127, new ServiceInformation(0x101F, "k_getLockConditionToken", new List<ServiceParameters>(1) {
                new ServiceParameters("t", typeof(UInt32Attribute), true)})
      },
      { 4128, new ServiceInformation(0x1020, "k_returnLockConditionToken", new List<ServiceParameters>(2) {
                 new ServiceParameters("t", typeof(UInt32Attribute), false),
                 new ServiceParameters("wasHeld", typeof(BoolAttribute), true)})
      },
      { 4129, new ServiceInformation(0x1021, "k_recallPresetSystemWide", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4130, new ServiceInformation(0x1022, "k_recallPresetSystemWideGetFailedDevices", new List<ServiceParameters>(2) {
                 new ServiceParameters("id", typeof(UInt32Attribute), false),
                 new ServiceParameters("failedDevices", typeof(ListAttribute<StringAttribute>), true)})
      },
      { 4131, new ServiceInformation(0x1023, "k_getUnlockChallenge", new List<ServiceParameters>(1) {
                new ServiceParameters("challenge", typeof(ListAttribute<ByteAttribute>), true)})
      },
      { 4132, new ServiceInformation(0x1024, "k_setUnlockChallenges", new List<ServiceParameters>(1) {
                new ServiceParameters("challenges", typeof(ListAttribute<ListAttribute<ByteAttribute>>), false)})
      },
      { 4133, new ServiceInformation(0x1025, "k_checkUnlockResponse", new List<ServiceParameters>(1) {
                new ServiceParameters("response", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4134, new ServiceInformation(0x1026, "k_unlockDevice", new List<ServiceParameters>(3) {
                 new ServiceParameters("response", typeof(ListAttribute<ByteAttribute>), false),
                 new ServiceParameters("unprotectDevice", typeof(BoolAttribute), false),
                 new ServiceParameters("encryptedAdminPassword", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4135, new ServiceInformation(0x1027, "k_potCalibrateMin", new List<ServiceParameters>(3) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("index", typeof(UInt32Attribute), false),
                 new ServiceParameters("voltage", typeof(FloatAttribute), true)})
      },
      { 4136, new ServiceInformation(0x1028, "k_potCalibrateMax", new List<ServiceParameters>(3) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("index", typeof(UInt32Attribute), false),
                 new ServiceParameters("voltage", typeof(FloatAttribute), true)})
      },
      { 4137, new ServiceInformation(0x1029, "k_syncERDFirmware", new List<ServiceParameters>(1) {
                new ServiceParameters("hostname", typeof(StringAttribute), false)})
      },
      { 4138, new ServiceInformation(0x102A, "k_recallPresetByNameDeviceWide", new List<ServiceParameters>(2) {
                new ServiceParameters("lid", typeof(Int32Attribute), false),
                new ServiceParameters("presetName", typeof(StringAttribute), false)})
      },
      { 4139, new ServiceInformation(0x102B, "k_savePresetByNameDeviceWide", new List<ServiceParameters>(2) {
                new ServiceParameters("lid", typeof(Int32Attribute), false),
                new ServiceParameters("presetName", typeof(StringAttribute), false)})
      },
      { 4140, new ServiceInformation(0x102C, "k_recallPresetSystemWideNoPermCheck", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4141, new ServiceInformation(0x102D, "k_lockNoPermCheck", new List<ServiceParameters>(2) {
                new ServiceParameters("stat", typeof(EnumAttribute<LockStatus>), true),
                new ServiceParameters("id", typeof(Int32Attribute), true)})
      },
      { 4142, new ServiceInformation(0x102E, "k_unlockNoPermCheck", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(Int32Attribute), false)})
      },
      { 4143, new ServiceInformation(0x102F, "k_recallPresetDeviceWideNoPermCheck", new List<ServiceParameters>(2) {
                new ServiceParameters("lid", typeof(Int32Attribute), false),
                new ServiceParameters("id", typeof(UInt32Attribute), false)})
      },
      { 4144, new ServiceInformation(0x1030, "k_publishDeleteConfig", new List<ServiceParameters>(0))
      },
      { 4145, new ServiceInformation(0x1031, "k_publishChangedPreset", new List<ServiceParameters>(0))
      },
      { 4146, new ServiceInformation(0x1032, "k_publishRemoteAudioChange", new List<ServiceParameters>(0))
      },
      { 4147, new ServiceInformation(0x1033, "k_suspendExternalMonitoring", new List<ServiceParameters>(1) {
                new ServiceParameters("lockId", typeof(Int32Attribute), false)})
      },
      { 4148, new ServiceInformation(0x1034, "k_resumeExternalMonitoring", new List<ServiceParameters>(1) {
                new ServiceParameters("lockId", typeof(Int32Attribute), false)})
      },
      { 4149, new ServiceInformation(0x1035, "k_suspendInternalMonitoring", new List<ServiceParameters>(1) {
                new ServiceParameters("lockId", typeof(Int32Attribute), false)})
      },
      { 4150, new ServiceInformation(0x1036, "k_resumeInternalMonitoring", new List<ServiceParameters>(1) {
                new ServiceParameters("lockId", typeof(Int32Attribute), false)})
      },
      { 4151, new ServiceInformation(0x1037, "k_triggerFailover", new List<ServiceParameters>(0))
      },
      { 4152, new ServiceInformation(0x1038, "k_serverNetworkConfigurationUpdate", new List<ServiceParameters>(4) {
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("restartInfo", typeof(RestartSynchInfo), false),
                 new ServiceParameters("danteCardConfigs", typeof(ListAttribute<SlottedDanteCardNetworkConfig>), false),
                 new ServiceParameters("serverConfig", typeof(NetworkConfigType), false)})
      },
      { 4153, new ServiceInformation(0x1039, "k_understandsMediaNetworks", new List<ServiceParameters>(0))
      },
      { 4154, new ServiceInformation(0x103A, "k_checkMediaNetworkConfigFile", new List<ServiceParameters>(2) {
                 new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), false),
                 new ServiceParameters("requiresFullReconfig", typeof(BoolAttribute), true)})
      },
      { 4155, new ServiceInformation(0x103B, "k_userLogEpochStamp", new List<ServiceParameters>(1) {
                new ServiceParameters("stampIdent", typeof(StringAttribute), false)})
      },
      { 4156, new ServiceInformation(0x103C, "k_clearEventLogs", new List<ServiceParameters>(0))
      },
      { 4157, new ServiceInformation(0x103D, "k_clearHighWaterMarks", new List<ServiceParameters>(0))
      },
      { 4158, new ServiceInformation(0x103E, "k_reboot", new List<ServiceParameters>(0))
      },
      { 4159, new ServiceInformation(0x103F, "k_clearLogs", new List<ServiceParameters>(0))
      },
      { 4160, new ServiceInformation(0x1040, "k_isFeatureSupported", new List<ServiceParameters>(2) {
                new ServiceParameters("id", typeof(EnumAttribute<FeatureId>), false),
                new ServiceParameters("value", typeof(BoolAttribute), true)})
      },
      { 4161, new ServiceInformation(0x1041, "k_rebootERD", new List<ServiceParameters>(2) {
                 new ServiceParameters("hostnames", typeof(ListAttribute<StringAttribute>), false),
                 new ServiceParameters("failedDevices", typeof(ListAttribute<StringAttribute>), true)})
      },
      { 4162, new ServiceInformation(0x1042, "k_requestBOAProxyPort", new List<ServiceParameters>(2) {
                new ServiceParameters("hostname", typeof(StringAttribute), false),
                new ServiceParameters("port", typeof(UShortAttribute), true)})
      },
      { 4163, new ServiceInformation(0x1043, "k_releaseBOAProxyPort", new List<ServiceParameters>(1) {
                new ServiceParameters("hostname", typeof(StringAttribute), false)})
      },
      { 4164, new ServiceInformation(0x1044, "k_resetWebServerCredentials", new List<ServiceParameters>(1) {
                new ServiceParameters("applicationName", typeof(StringAttribute), false)})
      },
      { 4165, new ServiceInformation(0x1045, "k_applyConfigFiles", new List<ServiceParameters>(2) {
                 new ServiceParameters("configFilesPath", typeof(StringAttribute), false),
                 new ServiceParameters("systemDescription", typeof(StringAttribute), false)})
      },
      { 4166, new ServiceInformation(0x1046, "k_copyConfigFiles", new List<ServiceParameters>(1) {
                new ServiceParameters("configFilesDstPath", typeof(StringAttribute), false)})
      },
      { 4167, new ServiceInformation(0x1047, "k_localClearSystemData", new List<ServiceParameters>(0))
      },
      { 4168, new ServiceInformation(0x1048, "k_firmwareUpdateLocal", new List<ServiceParameters>(1) {
                new ServiceParameters("id", typeof(Int32Attribute), false)})
      },
      { 4169, new ServiceInformation(0x1049, "k_localChangeSystemAudio", new List<ServiceParameters>(1) {
                new ServiceParameters("state", typeof(EnumAttribute<ReqAudioState>), false)})
      },
      { 4170, new ServiceInformation(0x104A, "k_localChangePartitionAudio", new List<ServiceParameters>(2) {
                 new ServiceParameters("partID", typeof(Int32Attribute), false),
                 new ServiceParameters("state", typeof(EnumAttribute<ReqAudioState>), false)})
      },
      { 4171, new ServiceInformation(0x104B, "k_setWebServerCredentials", new List<ServiceParameters>(2) {
                new ServiceParameters("applicationName", typeof(StringAttribute), false),
                new ServiceParameters("password", typeof(StringAttribute), false)})
      },
      { 4172, new ServiceInformation(0x104C, "k_triggerResetToFactoryDefaults", new List<ServiceParameters>(0))
      },
      { 4173, new ServiceInformation(0x104D, "k_restfulApiAddSystemMasterUserERD", new List<ServiceParameters>(3) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("username", typeof(StringAttribute), false),
                 new ServiceParameters("password", typeof(StringAttribute), false)})
      },
      { 4174, new ServiceInformation(0x104E, "k_restfulApiIsProtectedERD", new List<ServiceParameters>(2) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("isProtected", typeof(BoolAttribute), true)})
      },
      { 4175, new ServiceInformation(0x104F, "k_restfulApiProtectDeviceERD", new List<ServiceParameters>(4) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("username", typeof(StringAttribute), false),
                 new ServiceParameters("password", typeof(StringAttribute), false),
                 new ServiceParameters("role", typeof(StringAttribute), false)})
      },
      { 4176, new ServiceInformation(0x1050, "k_restfulApiUnprotectDeviceERD", new List<ServiceParameters>(3) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("username", typeof(StringAttribute), false),
                 new ServiceParameters("password", typeof(StringAttribute), false)})
      },
      { 4177, new ServiceInformation(0x1051, "k_restfulApiLoginERD", new List<ServiceParameters>(3) {
                 new ServiceParameters("hostname", typeof(StringAttribute), false),
                 new ServiceParameters("username", typeof(StringAttribute), false),
                 new ServiceParameters("password", typeof(StringAttribute), false)})
      },
      { 4178, new ServiceInformation(0x1052, "k_findBlockMetadata", new List<ServiceParameters>(2) {
                 new ServiceParameters("classCode", typeof(UInt32Attribute), false),
                 new ServiceParameters("result", typeof(ListAttribute<BlockData>), true)})
      },
      { 4179, new ServiceInformation(0x1053, "k_putConfigFileIndexed", new List<ServiceParameters>(4) {
                 new ServiceParameters("fileIDToPut", typeof(EnumAttribute<FileTransferIDs>), false),
                 new ServiceParameters("id", typeof(Int32Attribute), false),
                 new ServiceParameters("index", typeof(UInt32Attribute), false),
                 new ServiceParameters("fileContents", typeof(ListAttribute<ByteAttribute>), false)})
      },
      { 4180, new ServiceInformation(0x1054, "k_sleep", new List<ServiceParameters>(0))
      },
      { 4181, new ServiceInformation(0x1055, "k_wake", new List<ServiceParameters>(0))
      },
      { 4182, new ServiceInformation(0x1056, "k_persistGlowCapabilities", new List<ServiceParameters>(0))
      },
      { 4183, new ServiceInformation(0x1057, "k_clearWorkplace", new List<ServiceParameters>(0))
      }
  };
}
}
