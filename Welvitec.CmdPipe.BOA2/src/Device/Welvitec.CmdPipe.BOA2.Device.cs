/*
 * Declares one device's numeric codes: an attribute enum numbered from 32768 and a service enum
 * numbered from 4097. It also declares small implicitly numbered enums for update methods,
 * features, capabilities, file transfers, processes, provisioning hosts, audio states, update
 * stages and network types. The attribute range (32768–32856) and the service range (4097–4183)
 * don't overlap, so a value from one list can't equal a value from the other. Every enum here
 * without explicit values counts up from 0 in declaration order, and in each of those the INVALID
 * member comes first, which makes it the default value of a field of that type.
 */
namespace Welvitec.CmdPipe.BOA2.Device
{
	/// <summary>
	/// Values are explicit and consecutive: k_allDeviceInfo is 32768 and each following member adds
	/// one, so k_myWorkplaceInfo at 32856 is the 89th entry (32856 − 32768 + 1). A new member takes
	/// the next free number, 32857; reusing a number would make two names compare equal.
	/// </summary>
	public enum AttributesEnum
	{
		k_allDeviceInfo = 32768,
		k_writeableSystemInfo = 32769,
		k_deviceDescription = 32770,
		k_dateTime = 32771,
		k_serialPortSettings = 32772,
		k_systemPrincipalInfo = 32773,
		k_SWMailbox = 32774,
		k_remoteAudioChange = 32775,
		k_systemAudio = 32776,
		k_partitionAudio = 32777,
		k_activeFaultList = 32778,
		k_faultStateChange = 32779,
		k_discoveredServers = 32780,
		k_remotePresetRecall = 32781,
		k_remoteChangePreset = 32782,
		k_lastRecalledPreset = 32783,
		k_LTPDeleteConfig = 32784,
		k_discoveredExpanders = 32785,
		k_SDLHostnames = 32786,
		k_hostTable = 32787,
		k_ERDNetworkConfiguration = 32788,
		k_ERDDeviceDescription = 32789,
		k_expanderBAUDRate = 32790,
		k_tec1DeviceParameters = 32791,
		k_potsAttached = 32792,
		k_displayDimTimeout = 32793,
		k_displaySleepTimeout = 32794,
		k_discoveredRemotes = 32795,
		k_DanteCardNetworkConfiguration = 32796,
		k_disableAvb = 32797,
		k_deviceRedundancyState = 32798,
		k_deviceSystemAudioChange = 32799,
		k_systemAudioUnPriv = 32800,
		k_devicePartitionAudioChange = 32801,
		k_partitionAudioUnPriv = 32802,
		k_lastRecalledPresetUnPriv = 32803,
		k_devicePresetsChange = 32804,
		k_DanteCardNetworkStatus = 32805,
		k_ERDActiveFaultList = 32806,
		k_discoveredExpandersByKey = 32807,
		k_hd1DeviceParameters = 32808,
		k_avbPDelayThreshold = 32809,
		k_avbAutoSrpMode = 32810,
		k_avbPtpGrandmasterPriorities = 32811,
		k_ERDavbPDelayThreshold = 32812,
		k_deviceInfoChangeTime = 32813,
		k_locateMode = 32814,
		k_ERDlocateMode = 32815,
		k_bfMicDeviceParameters = 32816,
		k_ERDlocateLevel = 32817,
		k_IEEE8021XControlConfiguration = 32818,
		k_IEEE8021XVoIPConfiguration = 32819,
		k_IEEE8021XSSrootCACert = 32820,
		k_IEEE8021XPublicKey = 32821,
		k_VoIPCardConfig = 32822,
		k_IEEE8021XCapable = 32823,
		k_IEEE8021XControlPortAuthenticationStatus = 32824,
		k_IEEE8021XCardAuthenticationStatus = 32825,
		k_isSleeping = 32826,
		k_locateLevel = 32827,
		k_operationStatus = 32828,
		k_VoIP2NetworkConfiguration = 32829,
		k_VoIP2NetworkStatus = 32830,
		k_srpJoinTimeout = 32831,
		k_srpPeriodicTransTimeout = 32832,
		k_srpTransmitInterval = 32833,
		k_srpLeaveAllParameters = 32834,
		k_srpLeaveTimeout = 32835,
		k_ERDsrpJoinTimeout = 32836,
		k_ERDsrpPeriodicTransTimeout = 32837,
		k_ERDsrpTransmitInterval = 32838,
		k_ERDsrpLeaveAllParameters = 32839,
		k_ERDsrpLeaveTimeout = 32840,
		k_vlanIdsReservedToFW = 32841,
		k_persistentCapabilitiesOverride = 32842,
		k_reqdConfigFiles = 32843,
		k_configFileName = 32844,
		k_clearConfigurationAllowed = 32845,
		k_connectSendConfigAllowed = 32846,
		k_lastClearSystemDateTime = 32847,
		k_fullPathBackupFileName = 32848,
		k_version = 32849,
		k_wp1DeviceParameters = 32850,
		k_fullPathConfigFileName = 32851,
		k_httpProxyConfig = 32852,
		k_usbAutoFWupdateMethod = 32853,
		k_glowFeaturesSupported = 32854,
		k_danteHostname = 32855,
		k_myWorkplaceInfo = 32856
	}

	public enum AutomaticFirmwareUpdateMethod
	{
		INVALID_AUTOMATICFIRMWAREUPDATEMETHOD,
		UPDATE_DISABLED,
		WINDOWS_UPDATE
	}

	/// <summary>
	/// FeatureId and OneCapability line up for values 1 through 7: ControlTunneling and
	/// OffersControlTunneling are both 1, and Port1MediaFiltering and OffersPort1MediaFiltering are
	/// both 7. Reordering, inserting or removing a member among those seven in either enum breaks
	/// that match.
	/// </summary>
	public enum FeatureId
	{
		INVALID_FEATUREID,
		ControlTunneling,
		SingleNetworkConnection,
		NetworkPortDaisyChain,
		RSTPEnable,
		HTTPSEnable,
		IGMPEnable,
		Port1MediaFiltering
	}

	/// <summary>
	/// Implicit numbering gives PARTITION_CONFIG 1, START_NON_SYSTEM_IDS 16 and CHANNEL_GROUP 33,
	/// with DEPRECATED25 landing exactly on 25. Inserting or removing any member before the end
	/// shifts every later value, so new IDs belong after CHANNEL_GROUP.
	/// </summary>
	public enum FileTransferIDs
	{
		INVALID_FILETRANSFERIDS,
		PARTITION_CONFIG,
		PARTITION_STATE,
		ALL_STATE,
		PARTITION_DSP,
		PARTITION_PRESETS,
		ALL_PRESETS,
		DESIGN,
		CDI,
		SDL,
		UI_DATA,
		MONIKER,
		DESIGN_IMAGES,
		UI_USERS,
		UI_IMAGES,
		MOSAIC,
		/// <summary>
		/// Worth 16, so PARTITION_CONFIG through MOSAIC (1–15) sit below it and SPARE4 through
		/// CHANNEL_GROUP (17–33) above it.
		/// </summary>
		START_NON_SYSTEM_IDS,
		SPARE4,
		SPARE5,
		ATTRIBUTIONS,
		ENGINEERING_LOG,
		USER_LOG,
		TEST1,
		TEST2,
		FW_INSTALLER,
		/// <summary>
		/// Removing this entry would move MEDIA_NETWORKS and everything after it down by one.
		/// </summary>
		DEPRECATED25,
		MEDIA_NETWORKS,
		CONTROL_SIGNALS,
		BLOCK_LOG,
		TTP_LOG,
		TECX_CONFIG_JSON,
		VENUETUNE_PROJECT,
		VENUETUNE_LOUDSPEAKER,
		CHANNEL_GROUP
	}

	public enum OneCapability
	{
		INVALID_ONECAPABILITY,
		OffersControlTunneling,
		OffersSingleNetworkConnection,
		OffersNetworkPortDaisyChain,
		OffersRSTPEnable,
		OffersHTTPSEnable,
		OffersIGMPEnable,
		OffersPort1MediaFiltering,
		/// <summary>
		/// Values 8 through 16, from DisallowsClearConfiguration to OffersDeviceSleep, have no
		/// FeatureId member with the same number.
		/// </summary>
		DisallowsClearConfiguration,
		DisallowsConnectToSystem,
		DisallowsSendConfiguration,
		OffersNGVoIP,
		OffersAutoUpdateByUsb,
		OffersGlowSupport,
		OffersFullySeparatedSwitchPortMode,
		OffersWelvitecWorkplaceSupport,
		OffersDeviceSleep
	}

	public enum ProcessType
	{
		INVALID_PROCESSTYPE,
		FW_UPDATE,
		NETWORK_CONFIG
	}

	public enum ProvisioningServerHostType
	{
		INVALID_PROVISIONINGSERVERHOSTTYPE,
		NONE,
		DHCP_OPTION_66,
		MANUAL_ADDRESS,
		CUSTOM_STRING,
		CUSTOM_BINARY
	}

	public enum ReqAudioState
	{
		INVALID_REQAUDIOSTATE,
		PASSING_AUDIO,
		NOT_PASSING_AUDIO
	}

	/// <summary>
	/// Explicit and consecutive from k_checkForChangeSystemPrivilege at 4097 to k_clearWorkplace at
	/// 4183, giving 87 services. As with the attributes, a new entry takes 4184 rather than an
	/// existing number.
	/// </summary>
	public enum ServicesEnum
	{
		k_checkForChangeSystemPrivilege = 4097,
		k_createGroup = 4098,
		k_destroyGroup = 4099,
		k_appendGroup = 4100,
		k_removeFromGroup = 4101,
		k_suspendGroup = 4102,
		k_resumeGroup = 4103,
		k_lock = 4104,
		k_clearSystemData = 4105,
		k_putConfigFile = 4106,
		k_getConfigFile = 4107,
		k_changeSystemAudio = 4108,
		k_changePartitionAudio = 4109,
		k_recallPresetDeviceWide = 4110,
		k_savePreset = 4111,
		k_deletePartition = 4112,
		k_syncChangePrincipalPassword = 4113,
		k_getAllPrincipalData = 4114,
		k_setAllPrincipalData = 4115,
		k_protectDevice = 4116,
		k_unprotectDevice = 4117,
		k_networkConfigurationUpdate = 4118,
		k_firmwareUpdate = 4119,
		k_createPrincipal = 4120,
		k_deletePrincipal = 4121,
		k_changePrincipalPrivilegeGroup = 4122,
		k_beginChangePrincipalPassword = 4123,
		k_endChangePrincipalPassword = 4124,
		k_commitConfig = 4125,
		k_unlock = 4126,
		k_getLockConditionToken = 4127,
		k_returnLockConditionToken = 4128,
		k_recallPresetSystemWide = 4129,
		k_recallPresetSystemWideGetFailedDevices = 4130,
		k_getUnlockChallenge = 4131,
		k_setUnlockChallenges = 4132,
		k_checkUnlockResponse = 4133,
		k_unlockDevice = 4134,
		k_potCalibrateMin = 4135,
		k_potCalibrateMax = 4136,
		k_syncERDFirmware = 4137,
		k_recallPresetByNameDeviceWide = 4138,
		k_savePresetByNameDeviceWide = 4139,
		k_recallPresetSystemWideNoPermCheck = 4140,
		k_lockNoPermCheck = 4141,
		k_unlockNoPermCheck = 4142,
		k_recallPresetDeviceWideNoPermCheck = 4143,
		k_publishDeleteConfig = 4144,
		k_publishChangedPreset = 4145,
		k_publishRemoteAudioChange = 4146,
		k_suspendExternalMonitoring = 4147,
		k_resumeExternalMonitoring = 4148,
		k_suspendInternalMonitoring = 4149,
		k_resumeInternalMonitoring = 4150,
		k_triggerFailover = 4151,
		k_serverNetworkConfigurationUpdate = 4152,
		k_understandsMediaNetworks = 4153,
		k_checkMediaNetworkConfigFile = 4154,
		k_userLogEpochStamp = 4155,
		k_clearEventLogs = 4156,
		k_clearHighWaterMarks = 4157,
		k_reboot = 4158,
		k_clearLogs = 4159,
		k_isFeatureSupported = 4160,
		k_rebootERD = 4161,
		k_requestBOAProxyPort = 4162,
		k_releaseBOAProxyPort = 4163,
		k_resetWebServerCredentials = 4164,
		k_applyConfigFiles = 4165,
		k_copyConfigFiles = 4166,
		k_localClearSystemData = 4167,
		k_firmwareUpdateLocal = 4168,
		k_localChangeSystemAudio = 4169,
		k_localChangePartitionAudio = 4170,
		k_setWebServerCredentials = 4171,
		k_triggerResetToFactoryDefaults = 4172,
		k_restfulApiAddSystemMasterUserERD = 4173,
		k_restfulApiIsProtectedERD = 4174,
		k_restfulApiProtectDeviceERD = 4175,
		k_restfulApiUnprotectDeviceERD = 4176,
		k_restfulApiLoginERD = 4177,
		k_findBlockMetadata = 4178,
		k_putConfigFileIndexed = 4179,
		k_sleep = 4180,
		k_wake = 4181,
		k_persistGlowCapabilities = 4182,
		k_clearWorkplace = 4183
	}

	/// <summary>
	/// Implicit values run from INVALID_UPDATESTAGE at 0 through PROCESS_COMPLETE at 6 and
	/// CHECK_FOR_ADDITIONAL_UPDATES at 7. The four RESERVED_FOR_FUTURE entries fill 8–11, which
	/// puts UPDATE_COMPLETE at 12. Renaming a reserved entry keeps later values stable, while
	/// deleting one would move UPDATE_COMPLETE to 11.
	/// </summary>
	public enum UpdateStage
	{
		INVALID_UPDATESTAGE,
		FILES_ON_DISK,
		BOOTED_INTO_TARGET_FILESYSTEM,
		PERFORMED_UPDATE,
		BOOTED_AFTER_UPDATE,
		BOOTED_INTO_MAIN_FILESYSTEM,
		PROCESS_COMPLETE,
		CHECK_FOR_ADDITIONAL_UPDATES,
		RESERVED_FOR_FUTURE2,
		RESERVED_FOR_FUTURE3,
		RESERVED_FOR_FUTURE4,
		RESERVED_FOR_FUTURE5,
		UPDATE_COMPLETE
	}

	public enum VirtualNetworkType
	{
		INVALID_VIRTUALNETWORKTYPE,
		VoIPNetwork
	}

	public enum VoIPNGIPAddressSourceType
	{
		INVALID_VOIPNGIPADDRESSSOURCETYPE,
		STATIC,
		DHCP
	}
}
