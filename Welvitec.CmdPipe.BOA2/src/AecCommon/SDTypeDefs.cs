/*
 * Defines the integer codes used by the command pipe for block attributes, services and setting
 * values, with one namespace per interface or shared group. Members count up by one from 0 unless
 * a value is pinned. Interface attribute lists start at 32768, which matches
 * k_firstClassSpecificAttribute in Attribute. Service lists start at 4097, and the shared AV block
 * codes start at 32 and 64, matching the ConnectionSource and DynamicDelay starts in Attribute.
 * Many value enums keep 0 for an INVALID_ member. Because codes come from position, inserting,
 * removing or reordering a member renumbers every member after it.
 */
namespace Welvitec.CmdPipe.BOA2.AecCommon
{
    /// <summary>
    /// STANDARD_MIC is 0, so a default-initialised AECMicType reads as the standard mic rather than
    /// as an invalid value.
    /// </summary>
    public enum AECMicType
    {
        STANDARD_MIC = 0,
        BEAMFORMER_MIX_OUT = 1,
        BEAMFORMER_BEAM_OUT = 2
    }
}
namespace Welvitec.CmdPipe.BOA2.AttributeCodeRanges
{
    /// <summary>
    /// Each member is the first code of a block, and a block ends one below the next member. For
    /// example, Configurable covers 0–15 and Audible covers 16–31. The class-specific block opens
    /// at 32768, the value that k_config takes in each AttributesEnum below.
    /// </summary>
    public enum Attribute
    {
        k_firstBlockInterface_Configurable = 0,
        k_firstBlockInterface_Audible = 16,
        k_firstAVBlockCommon_ConnectionSource = 32,
        k_firstAVBlockCommon_DynamicDelay = 64,
        k_firstVolteraCommonMetablockInterface_Attributes = 96,
        /// <summary>
        /// The blocks near the top are narrow: BaseInterface spans 32736–32751, TestBase spans
        /// 32752–32761, TestBase2 spans 32762–32763, and each inheritance block spans two codes,
        /// ending at 32767 just below the class-specific start.
        /// </summary>
        k_firstBaseInterface_Attributes = 32736,
        k_firstSerializationTest_TestBase = 32752,
        k_firstSerializationTest_TestBase2 = 32762,
        k_firstInheritanceTestingAttributeBase_AttributesBaseOnly = 32764,
        k_firstInheritanceTestingBases_AttributesBase = 32766,
        k_firstClassSpecificAttribute = 32768,
        /// <summary>
        /// -1 is the only negative member, so it cannot fall inside any block; the enum's
        /// underlying type is int, which is why the value is allowed.
        /// </summary>
        k_illegalAttribute = -1
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBTypes
{
    /// <summary>
    /// CODE_IMAGE_MAIN takes 1 by counting on from CODE_IMAGE_BOOT.
    /// </summary>
    public enum CodeImageType
    {
        CODE_IMAGE_BOOT = 0,
        CODE_IMAGE_MAIN
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBTypes
{
    /// <summary>
    /// LINEAR_PCM is 0, so a default DataFormat reads as linear PCM.
    /// </summary>
    public enum DataFormat
    {
        LINEAR_PCM = 0,
        FLOAT_32 = 1,
        GENERIC_32 = 2
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBTypes
{
    /// <summary>
    /// Image kinds run 0–5 from IMAGE_FPGA to IMAGE_DEVICE_TREE.
    /// </summary>
    public enum RuntimeImageType
    {
        IMAGE_FPGA = 0,
        IMAGE_KERNEL,
        IMAGE_ROOTFS,
        IMAGE_USER_ROMFS,
        IMAGE_SETTINGSFS,
        IMAGE_DEVICE_TREE,
        /// <summary>
        /// IMAGE_NUM_TYPES gets 6, which equals the number of members above it. A kind added before
        /// it raises it to 7, while a kind added after it falls outside that count.
        /// </summary>
        IMAGE_NUM_TYPES
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBTypes
{
    /// <summary>
    /// AUDIO_TALKER is 0, AUDIO_LISTENER 1, VIDEO_TALKER 2 and VIDEO_LISTENER 3.
    /// </summary>
    public enum StreamType
    {
        AUDIO_TALKER = 0,
        AUDIO_LISTENER,
        VIDEO_TALKER,
        VIDEO_LISTENER
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
{
    /// <summary>
    /// AMP_POWER_STANDBY is 1, AMP_POWER_ON 2 and AMP_POWER_SLEEP 3; a zeroed value reads as
    /// INVALID_AMPPOWERTYPE.
    /// </summary>
    public enum AmpPowerType
    {
        INVALID_AMPPOWERTYPE = 0,
        AMP_POWER_STANDBY,
        AMP_POWER_ON,
        AMP_POWER_SLEEP
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
{
    /// <summary>
    /// Values run 0–15 with no gaps. The UNKNOWN_ members fill positions 4–7 and 10–14, which keeps
    /// AMP_BBR_BLOB_REJECTED at 8, AMP_BBR_BLOB_UPGRADED at 9 and AMP_BBR_OTHER at 15.
    /// </summary>
    public enum AmpBlobReadbackReasonType
    {
        INVALID_AMPBLOBREADBACKREASONTYPE = 0,
        AMP_BRR_PARAMETER_LIMITED,
        AMP_BRR_RESET_TO_DEFAULT,
        AMP_BBR_PTG_CALIBRATION_DONE,
        AMP_BBR_UNKNOWN_04,
        AMP_BBR_UNKNOWN_05,
        AMP_BBR_UNKNOWN_06,
        AMP_BBR_UNKNOWN_07,
        AMP_BBR_BLOB_REJECTED,
        AMP_BBR_BLOB_UPGRADED,
        AMP_BBR_UNKNOWN_0A,
        AMP_BBR_UNKNOWN_0B,
        AMP_BBR_UNKNOWN_0C,
        AMP_BBR_UNKNOWN_0D,
        AMP_BBR_UNKNOWN_0E,
        AMP_BBR_OTHER
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
{
    /// <summary>
    /// SPI_DEVICE_AMP is 1 and SPI_DEVICE_FRONT_PANEL 2; 0 is the invalid device.
    /// </summary>
    public enum SpiDevice
    {
        INVALID_SPIDEVICE = 0,
        SPI_DEVICE_AMP,
        SPI_DEVICE_FRONT_PANEL
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
{
    /// <summary>
    /// STATUS_OK is 0, so a default StatusType reads as OK rather than as STATUS_UNKNOWN, which is
    /// 3.
    /// </summary>
    public enum StatusType
    {
        STATUS_OK = 0,
        STATUS_WARNING,
        STATUS_ERROR,
        STATUS_UNKNOWN
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioDelayDynamicEQInterface
{
    /// <summary>
    /// These are const uint fields, so callers get the values built in when they compile, and a
    /// change reaches another assembly only when that assembly is rebuilt. Two classes named
    /// IDLConstants exist in different namespaces, so code that imports both must qualify the name.
    /// </summary>
    public static class IDLConstants
    {
        public const uint AUDIO_DELAY_DYNAMIC_EQ_MAX_CHANNELS = 24;
        public const uint AUDIO_DELAY_DYNAMIC_EQ_MAX_DELAY_SAMPLES = 96000;
    }
}
namespace Welvitec.CmdPipe.BOA2.AudioDelayDynamicEQInterface
{
    /// <summary>
    /// k_staticDelaySamples takes 32769 and k_dynamicBlockDelaySamples takes 32770, counting on
    /// from k_config.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_staticDelaySamples,
        k_dynamicBlockDelaySamples
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioDelayEQInterface
{
    public static class IDLConstants
    {
        public const uint AUDIO_DELAY_EQ_MAX_CHANNELS = 256;
        public const uint AUDIO_DELAY_EQ_MAX_DELAY_SAMPLES = 9600;
    }
}
namespace Welvitec.CmdPipe.BOA2.AudioDelayEQInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        /// <summary>
        /// k_delaySamples takes 32769.
        /// </summary>
        k_delaySamples
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioDelayInterface
{
    /// <summary>
    /// Counting from 32768 gives k_maxDelay 32769, k_unitsDelay 32770, k_units 32771, k_delay 32772
    /// and k_bypass 32773.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_maxDelay,
        k_unitsDelay,
        k_units,
        k_delay,
        k_bypass,
        /// <summary>
        /// k_numChannels is pinned to 32774, the same value counting would give. A member added
        /// after k_bypass would also get 32774, and C# accepts the duplicate without complaint.
        /// </summary>
        k_numChannels = 32774
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioDelayInterface
{
    /// <summary>
    /// MILLISECOND is 1 and FOOT is 5; the number is only a position in this list and carries no
    /// unit size.
    /// </summary>
    public enum UnitsType
    {
        INVALID_UNITSTYPE = 0,
        MILLISECOND,
        CENTIMETER,
        METER,
        INCH,
        FOOT
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioExpander
{
    /// <summary>
    /// NORMAL_BOOT is 0, so a default BootType means a normal boot.
    /// </summary>
    public enum BootType
    {
        NORMAL_BOOT = 0,
        GOLDEN_BOOT
    };
}
namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    /// <summary>
    /// Codes follow from position: k_videoMute is 32770 and k_videoSource is 32774, and each later
    /// code shifts if a member is added above it.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numAVChannels,
        k_videoMute,
        k_embeddedAudioMute,
        k_videoFreeze,
        k_testPattern,
        k_videoSource,
        k_hdcpCapable,
        k_videoBandwidthConfig,
        k_deInterlace,
        k_bandwidthLimit,
        k_auxPortType,
        k_numAuxPorts,
        k_auxDelay,
        k_auxLevel,
        k_auxMinLevel,
        k_auxMaxLevel,
        k_auxLevelMinMax,
        k_auxLevelPercent,
        k_auxMute,
        k_auxInvert,
        k_auxGain,
        k_auxPhantomPower,
        k_auxPeak,
        k_auxPeaks,
        k_inputDeviceConnected,
        k_activeVideoSource,
        k_activeDeinterlace,
        k_negotiatedInputResolution,
        k_negotiatedInputFrameRate,
        k_outgoingResolution,
        k_outgoingFrameRate,
        k_maxRequiredBandwidth,
        k_networkInterfaceType,
        k_networkDelay,
        k_currentBandwidth,
        k_embeddedAudioThreshold,
        k_embeddedAudioPresents,
        k_currentInputVideoResolution,
        k_currentStreamBandwidth,
        k_allocatedBandwidth,
        k_hdcpEnable,
        k_streamHdcpStatus,
        k_hdmiHdcpActive,
        k_hdmiHdcpStatus,
        k_dpHdcpActive,
        k_dpHdcpStatus,
        k_hdmiEdidLimiters,
        k_dpEdidLimiters
    };
}
namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    /// <summary>
    /// Auto is 1 and Off is 2, so a zeroed value is INVALID_DEINTERLACING, not Off.
    /// </summary>
    public enum DeInterlacing
    {
        INVALID_DEINTERLACING = 0,
        Auto,
        Off
    };
}
namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    /// <summary>
    /// HDCP_DISABLED is 1, HDCP_1_X 2 and HDCP_2_2 3.
    /// </summary>
    public enum HDCPCapability
    {
        INVALID_HDCPCAPABILITY = 0,
        HDCP_DISABLED,
        HDCP_1_X,
        HDCP_2_2
    };
}
namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    /// <summary>
    /// r1280x800 is 8, after r800x600 at 7, so sorting by value does not sort by pixel count.
    /// </summary>
    public enum ResolutionLimit
    {
        INVALID_RESOLUTIONLIMIT = 0,
        r4096x2160,
        r3840x2160,
        r2560x1600,
        r1920x1200,
        r1920x1080,
        r1280x720,
        r800x600,
        r1280x800
    };
}
namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    /// <summary>
    /// fr60Hz is 1, fr30Hz 2 and fr15Hz 3, and the three deprecated members hold 4–6.
    /// </summary>
    public enum VideoSourceMaxMinFrameRates
    {
        INVALID_VIDEOSOURCEMAXMINFRAMERATES = 0,
        fr60Hz,
        fr30Hz,
        fr15Hz,
        deprecated1,
        deprecated2,
        deprecated3
    };
}
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    /// <summary>
    /// This list has its own numbering from 32768, so names shared with AVInputInterface, such as
    /// k_auxPortType, have different codes here.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numAVChannels,
        k_videoMute,
        k_embeddedAudioMute,
        k_videoFreeze,
        k_testPattern,
        k_osdDuration,
        k_fillColor,
        k_transition,
        k_auxPortType,
        k_numAuxPorts,
        k_auxDelay,
        k_auxLevel,
        k_auxMinLevel,
        k_auxMaxLevel,
        k_auxLevelMinMax,
        k_auxLevelPercent,
        k_auxMute,
        k_auxInvert,
        k_auxFullScale,
        k_outputDeviceConnected,
        k_negotiatedOutputResolution,
        k_negotiatedOutputFrameRate,
        k_incomingResolution,
        k_incomingFrameRate,
        k_networkInterfaceType,
        k_connectedStreamTransmitter,
        k_embeddedAudioThreshold,
        k_embeddedAudioPresents,
        k_videoOutputFormat,
        k_forceVideoOutputFormat,
        k_currentBandwidth,
        k_mirrorVideoInputFormat,
        k_currentInputVideoResolution,
        k_currentOutputVideoResolution,
        k_incomingVideoResolution,
        k_currentStreamBandwidth,
        k_currentTotalAudioStreamBandwidth,
        k_allocatedBandwidth,
        k_hdcpEnable,
        k_streamHdcpStatus,
        k_hdmiHdcpActive,
        k_hdmiHdcpStatus,
        k_mediaPortMac,
        k_connectedSerialNumber,
        k_hdcpTopology
    };
}
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    /// <summary>
    /// Service codes start at 4097, apart from the attribute codes: k_setVideoBlankingMode is 4098
    /// and k_setForcedVideoOutputFormat is 4099.
    /// </summary>
    public enum ServicesEnum
    {
        k_setVideoOutputFormatTest = 4097,
        k_setVideoBlankingMode,
        k_setForcedVideoOutputFormat
    };
}
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    /// <summary>
    /// FreezeAndFade is 1, OSD 2 and Instant 3.
    /// </summary>
    public enum TransitionType
    {
        INVALID_TRANSITIONTYPE = 0,
        FreezeAndFade,
        OSD,
        Instant
    };
}
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    /// <summary>
    /// VIDEO_BLANKING_DISABLED is 1 and VIDEO_BLANKING_ENABLED 2, so a zeroed value is neither.
    /// </summary>
    public enum VideoBlankingMode
    {
        INVALID_VIDEOBLANKINGMODE = 0,
        VIDEO_BLANKING_DISABLED,
        VIDEO_BLANKING_ENABLED
    };
}
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    /// <summary>
    /// The deprecated members keep their slots so that later formats keep their codes. For example,
    /// vf1920x1080p50 is 18, after deprecated1 at 16 and deprecated2 at 17; removing either would
    /// move it and every later member down.
    /// </summary>
    public enum VideoFormat
    {
        INVALID_VIDEOFORMAT = 0,
        vfEDIDPreferred,
        vf4096x2160p60,
        vf4096x2160p30,
        vf3840x2160p60,
        vf3840x2160p30,
        vf2560x1600p60,
        vf1920x1200p60,
        vf1920x1080p60,
        vf1920x1080p30,
        vf1280x720p60,
        vf800x600p60,
        vf4096x2160p50,
        vf4096x2160p25,
        vf3840x2160p50,
        vf3840x2160p25,
        deprecated1,
        deprecated2,
        vf1920x1080p50,
        vf1920x1080p25,
        vf1280x720p50,
        deprecated3,
        vf1280x800p60,
        /// <summary>
        /// deprecated4 is the last member, at 23.
        /// </summary>
        deprecated4
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// AV_PORT_TYPE_V is 1 through AV_PORT_TYPE_R at 5.
    /// </summary>
    public enum AVPortType
    {
        INVALID_AVPORTTYPE = 0,
        AV_PORT_TYPE_V,
        AV_PORT_TYPE_A,
        AV_PORT_TYPE_L_MONO,
        AV_PORT_TYPE_L_STEREO,
        AV_PORT_TYPE_R
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// Mono is 1, Stereo 2, Audio5_1 3 and Audio7_1 4.
    /// </summary>
    public enum AudioFormatOptions
    {
        INVALID_AUDIOFORMATOPTIONS = 0,
        Mono,
        Stereo,
        Audio5_1,
        Audio7_1
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    public enum AudioPortType
    {
        INVALID_AUDIOPORTTYPE = 0,
        MONO_PORT,
        STEREO_PORT
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// k_streamSource equals k_firstAVBlockCommon_ConnectionSource (32), the first code of that
    /// block in Attribute.
    /// </summary>
    public enum ConnectionSourceEnum
    {
        k_streamSource = 32
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// DEVICE_CONNECTED_NONE is 1, not 0, so "nothing connected" and an unset value stay distinct.
    /// </summary>
    public enum DeviceConnectedResult
    {
        INVALID_DEVICECONNECTEDRESULT = 0,
        DEVICE_CONNECTED_NONE,
        DEVICE_CONNECTED_HDMI,
        DEVICE_CONNECTED_DISPLAYPORT,
        DEVICE_CONNECTED_BOTH
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// k_lipSyncDelay is 64, the start of the DynamicDelay block, and k_lipSyncDelays follows at
    /// 65, below the next block start at 96.
    /// </summary>
    public enum DynamicDelayEnum
    {
        k_lipSyncDelay = 64,
        k_lipSyncDelays
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// OSD5seconds is 2 and OSD15seconds is 3; the duration is only in the name, not in the number.
    /// </summary>
    public enum OSDDuration
    {
        INVALID_OSDDURATION = 0,
        OSDOff,
        OSD5seconds,
        OSD15seconds,
        OSDOn
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// k_addListener is 512 and k_removeListener is 513.
    /// </summary>
    public enum StreamSourceEnum
    {
        k_addListener = 512,
        k_removeListener
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// Off is 1, not 0, so a default TestPattern is INVALID_TESTPATTERN; turning the pattern off
    /// needs the explicit member.
    /// </summary>
    public enum TestPattern
    {
        INVALID_TESTPATTERN = 0,
        Off,
        ColorBar,
        Grid,
        HDMI420,
        JpegSafe
    };
}
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// VIDEO_SOURCE_HDMI is 1 and VIDEO_SOURCE_DISPLAYPORT 2.
    /// </summary>
    public enum VideoSourceControl
    {
        INVALID_VIDEOSOURCECONTROL = 0,
        VIDEO_SOURCE_HDMI,
        VIDEO_SOURCE_DISPLAYPORT
    };
}
namespace Welvitec.CmdPipe.BOA2.AVPartitionConnectorAtoVInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        /// <summary>
        /// k_networkDelay takes 32769.
        /// </summary>
        k_networkDelay
    };
}
namespace Welvitec.CmdPipe.BOA2.AVPartitionConnectorVtoAInterface
{
    public enum AttributesEnum
    {
        k_config = 32768
    };
}
namespace Welvitec.CmdPipe.BOA2.AVRouterInterface
{
    /// <summary>
    /// k_numInputs is 32769 and k_outputLabel is 32773.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numInputs,
        k_numOutputs,
        k_input,
        k_inputLabel,
        k_outputLabel
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface
{
    /// <summary>
    /// Unlike the AudioDelay and AllPassFilter lists, k_numChannels is not pinned here and takes
    /// whatever value its position gives.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_expectedLoad,
        k_allowedPowerWatts,
        k_mute,
        k_level,
        k_minLevel,
        k_maxLevel,
        k_levelMinMax,
        k_levelPercent,
        k_invert,
        k_highPassFilterEnable,
        k_automuteTimeout,
        k_automuteThreshold,
        k_reportingEnable,
        k_inputLevel,
        k_inputLevels,
        k_inputClip,
        k_outputLevel,
        k_outputLevels,
        k_outputClip,
        k_limiterAttenuation,
        k_impedance,
        k_protect,
        k_thermal,
        k_ampMuteAll,
        k_frontPanelLock,
        k_ampWarning,
        k_ampFault,
        k_aggregatePowerFault,
        k_ampFaultString,
        k_indicators,
        k_selectedTime,
        k_outputVoltageLevel,
        k_outputVoltageLevels,
        k_outputCurrentLevel,
        k_outputCurrentLevels,
        k_numChannels
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface
{
    public enum ServicesEnum
    {
        /// <summary>
        /// k_select is 4097, as in AmpInterface.ServicesEnum, but the two are separate types, so
        /// comparing them needs casts to int.
        /// </summary>
        k_select = 4097
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface
{
    /// <summary>
    /// EXPECT_4_OHMS is 1, EXPECT_8_OHMS 2, EXPECT_70_V 3 and EXPECT_100_V 4.
    /// </summary>
    public enum expectedLoadValue
    {
        INVALID_EXPECTEDLOADVALUE = 0,
        EXPECT_4_OHMS,
        EXPECT_8_OHMS,
        EXPECT_70_V,
        EXPECT_100_V
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface
{
    /// <summary>
    /// LIMITER_ATTENUATION_NONE is 1 because 0 is taken by the invalid member.
    /// </summary>
    public enum limiterAttenuationValue
    {
        INVALID_LIMITERATTENUATIONVALUE = 0,
        LIMITER_ATTENUATION_NONE,
        LIMITER_ATTENUATION_LIMITING,
        LIMITER_ATTENUATION_CLIPPING
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    /// <summary>
    /// Fault kinds run 1–9, from TEST_FAULT_DIE_THERMAL to TEST_FAULT_POWER_LIMIT.
    /// </summary>
    public enum AbyssFaultType
    {
        INVALID_ABYSSFAULTTYPE = 0,
        TEST_FAULT_DIE_THERMAL,
        TEST_FAULT_CHANNEL_THERMAL,
        TEST_FAULT_FAN,
        TEST_DC_PROTECT,
        TEST_FAULT_AGG_POWER,
        TEST_FAULT_AMP_PROTECT,
        TEST_FAULT_LOW_IMPEDANCE,
        TEST_FAULT_HIGH_IMPEDANCE,
        TEST_FAULT_POWER_LIMIT
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    /// <summary>
    /// THERMAL_NONE is 0, so a default value reports no thermal fault; the numbering matches
    /// AmpCommon.thermalFaultValue.
    /// </summary>
    public enum ampThermalFaultValue
    {
        THERMAL_NONE = 0,
        THERMAL_WARNING,
        THERMAL_FAULT
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    /// <summary>
    /// This enum has the same members and numbers as AbyssAmpInterface.expectedLoadValue, so a
    /// numeric cast between the two keeps the meaning.
    /// </summary>
    public enum expectedLoadValue
    {
        INVALID_EXPECTEDLOADVALUE = 0,
        EXPECT_4_OHMS,
        EXPECT_8_OHMS,
        EXPECT_70_V,
        EXPECT_100_V
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    /// <summary>
    /// LOAD_IMPEDANCE_NONE is 0, so an unset value reads as no impedance condition.
    /// </summary>
    public enum loadImpedanceValue
    {
        LOAD_IMPEDANCE_NONE = 0,
        LOAD_IMPEDANCE_LOWZ,
        LOAD_IMPEDANCE_SHORT,
        LOAD_IMPEDANCE_OPEN
    };
}
namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
    /// <summary>
    /// POWER_LIMIT_NONE is 0, while LIMITER_ATTENUATION_NONE is 1 in limiterAttenuationValue, so a
    /// cast between the two by number mismatches every member.
    /// </summary>
    public enum powerLimterState
    {
        POWER_LIMIT_NONE = 0,
        POWER_LIMIT_LIMITING,
        POWER_LIMIT_CLIP
    };
}
namespace Welvitec.CmdPipe.BOA2.AecAlgorithmCommon
{
    /// <summary>
    /// Slope_0 is 1 and Slope_3 is 4, so the digit in each name is one less than its value.
    /// </summary>
    public enum AecPreEmphasis
    {
        INVALID_AECPREEMPHASIS = 0,
        Slope_0,
        Slope_1,
        Slope_2,
        Slope_3
    };
}
namespace Welvitec.CmdPipe.BOA2.AecAlgorithmCommon
{
    /// <summary>
    /// Same names and numbers as AncCommon.InputSource, but the two are distinct types.
    /// </summary>
    public enum InputSource
    {
        INVALID_INPUTSOURCE = 0,
        LOCAL_INPUTS,
        BACKPLANE_INPUTS
    };
}
namespace Welvitec.CmdPipe.BOA2.AecAlgorithmCommon
{
    /// <summary>
    /// EM84 is 1 through DD_SPP at 5.
    /// </summary>
    public enum NoiseRedMethod
    {
        INVALID_NOISEREDMETHOD = 0,
        EM84,
        EM85,
        LV,
        SC,
        DD_SPP
    };
}
namespace Welvitec.CmdPipe.BOA2.AecAlgorithmCommon
{
    /// <summary>
    /// NLPMODE_NONE is 1, so "no processing" is an explicit choice and differs from the zero
    /// default.
    /// </summary>
    public enum NonlinearProcessingMode
    {
        INVALID_NONLINEARPROCESSINGMODE = 0,
        NLPMODE_NONE,
        NLPMODE_LOW,
        NLPMODE_MEDIUM,
        NLPMODE_HIGH
    };
}
namespace Welvitec.CmdPipe.BOA2.AllPassFilterInterface
{
    /// <summary>
    /// k_isUsed is pinned to 32774, which equals the counted value since k_bypass is 32773;
    /// k_numChannels follows at 32775.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numBands,
        k_bypassAll,
        k_frequency,
        k_bandwidth,
        k_bypass,
        k_isUsed = 32774,
        k_numChannels
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// The states are consecutive numbers 1–20, not bit flags, so combining them with | gives
    /// another member. For example, SHORTED_STATE | NO_LOAD_STATE is 3, which is TEMP_PROT_STATE.
    /// </summary>
    public enum indicatorStates
    {
        INVALID_INDICATORSTATES = 0,
        SHORTED_STATE,
        NO_LOAD_STATE,
        TEMP_PROT_STATE,
        NEEDS_SERV_STATE,
        CHANNEL_TEMPERATURE_STATE,
        I_CLIP_STATE,
        I_LIMIT_STATE,
        V_LIMIT_STATE,
        SPK_LIMIT_STATE,
        PFC_FAULT_STATE,
        DCDC_FAULT_STATE,
        PSU_OVERVOLTAGE_STATE,
        PSU_UNDERVOLTAGE_STATE,
        FAN_STUCK_STATE,
        TEMPERATURE_FAULT_STATE,
        NW_AUDIO_STATE,
        NW_LINK_STATE,
        NW_POE_STATE,
        MAINS_VOLTAGE_STATE,
        STANDBY_STATE
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// FAULT_SEVERITY is 1 and WARNING_SEVERITY 2.
    /// </summary>
    public enum stateSeverity
    {
        INVALID_STATESEVERITY = 0,
        FAULT_SEVERITY,
        WARNING_SEVERITY
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// The trailing comma after DANTE_STREAM is legal C#; AVB_STREAM is 1 and DANTE_STREAM 2.
    /// </summary>
    public enum streamType
    {
        INVALID_STREAMTYPE = 0,
        AVB_STREAM,
        DANTE_STREAM,
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// MBL_LIMITER_CURVE_B is 1 through MBL_LIMITER_CURVE_UPS at 4.
    /// </summary>
    public enum MblCurve
    {
        INVALID_MBLCURVE = 0,
        MBL_LIMITER_CURVE_B,
        MBL_LIMITER_CURVE_C,
        MBL_LIMITER_CURVE_D,
        MBL_LIMITER_CURVE_UPS
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    public enum thermalFaultValue
    {
        THERMAL_NONE = 0,
        THERMAL_WARNING,
        THERMAL_FAULT
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// AUTOMUTE_TIMEOUT_30 is 2, not 30, so a timeout length must be read from the member and not
    /// from its number.
    /// </summary>
    public enum ampAutomuteTimeoutValue
    {
        AUTOMUTE_TIMEOUT_DISABLED = 0,
        AUTOMUTE_TIMEOUT_15,
        AUTOMUTE_TIMEOUT_30,
        AUTOMUTE_TIMEOUT_45,
        AUTOMUTE_TIMEOUT_60
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// Here EXPECT_70_V is 2 and EXPECT_100_V is 3, whereas in the Abyss enums EXPECT_70_V is 3. An
    /// Abyss EXPECT_70_V cast to this type by number therefore reads as EXPECT_100_V.
    /// </summary>
    public enum expectedLoadValue
    {
        INVALID_EXPECTEDLOADVALUE = 0,
        EXPECT_LOWZ,
        EXPECT_70_V,
        EXPECT_100_V
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// IMPEDANCE_NONE is 0, so a zeroed value reports no impedance fault.
    /// </summary>
    public enum impedanceFaultValue
    {
        IMPEDANCE_NONE = 0,
        IMPEDANCE_LOWZ,
        IMPEDANCE_SHORT,
        IMPEDANCE_OPEN
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// SLOT_FACTORY is 1, SLOT_OTA0 2, SLOT_OTA1 3 and SLOT_UNKNOWN 4.
    /// </summary>
    public enum SlotName
    {
        INVALID_SLOTNAME = 0,
        SLOT_FACTORY,
        SLOT_OTA0,
        SLOT_OTA1,
        SLOT_UNKNOWN
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// PART_UNDEFINED is 6 and is a different value from INVALID_PARTITIONSTATE at 0.
    /// </summary>
    public enum PartitionState
    {
        INVALID_PARTITIONSTATE = 0,
        PART_NEW,
        PART_PENDING_VERIFY,
        PART_VALID,
        PART_INVALID,
        PART_ABORTED,
        PART_UNDEFINED
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
    /// <summary>
    /// IMP_MSRMNT_IN_PROGRESS is 1, IMP_MSRMNT_FAILED 2 and IMP_MSRMNT_COMPLETE 3.
    /// </summary>
    public enum MeasurementProgress
    {
        INVALID_MEASUREMENTPROGRESS = 0,
        IMP_MSRMNT_IN_PROGRESS,
        IMP_MSRMNT_FAILED,
        IMP_MSRMNT_COMPLETE
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    /// <summary>
    /// Codes follow from position: for example, k_mute is 32778, the tenth member after k_config.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_ampPower,
        k_ampStandbyTimeout,
        k_ampMuteAll,
        k_ampWarning,
        k_ampFault,
        k_ampThermalFault,
        k_indicators,
        k_failoverIndicators,
        k_expectedImpedance,
        k_mute,
        k_level,
        k_minLevel,
        k_maxLevel,
        k_levelMinMax,
        k_invert,
        k_gain,
        k_limiterEnable,
        k_standbyThreshold,
        k_failoverInputChannel,
        k_failoverTest,
        k_inputLevel,
        k_inputLevels,
        k_inputLevelHoldTime,
        k_inputLevelHoldEnabled,
        k_inputLevelIndefiniteHold,
        k_limiterAttenuationLevel,
        k_limiterAttenuationLevels,
        k_limiterAttenuation,
        k_outputVoltageLevel,
        k_outputVoltageLevels,
        k_outputCurrentLevel,
        k_outputCurrentLevels,
        k_failoverActive,
        k_lowImpedance,
        k_highImpedance,
        k_thermalWarning,
        k_thermalFault,
        k_AVBstreamPresent,
        k_levelPercent,
        k_failoverGain,
        k_failoverPhantomPower,
        k_failoverMute,
        k_failoverLevel,
        k_unused01,
        k_failoverMinLevel,
        k_failoverMaxLevel,
        k_failoverLevelMinMax,
        k_failoverInvert,
        k_failoverSignalPresentThreshold,
        k_failoverPeak,
        k_failoverSignalPresent,
        k_failoverLevelPercent,
        k_ampD2Reset,
        k_channelTemp,
        k_channelTemps,
        k_disableProtection,
        k_pwmRate,
        k_selectedTime,
        k_disableD2Polling,
        k_trim,
        k_shutdownIdleTimeSecs,
        k_shutdownSignalThreshold,
        k_outputImpedanceLevel,
        k_outputImpedanceLevels,
        k_rawVoltageLevels,
        k_rawCurrentLevels,
        k_rawImpedanceLevels,
        k_lowImpedanceMonitoringEnable,
        k_frontPanelLock,
        k_numChannels
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    public enum ServicesEnum
    {
        k_select = 4097
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    /// <summary>
    /// STANDBY_TIMEOUT_15 is 1 and STANDBY_TIMEOUT_60 is 4; the minutes or seconds are only in the
    /// names.
    /// </summary>
    public enum ampStandbyTimeoutValue
    {
        STANDBY_TIMEOUT_DISABLED = 0,
        STANDBY_TIMEOUT_15,
        STANDBY_TIMEOUT_30,
        STANDBY_TIMEOUT_45,
        STANDBY_TIMEOUT_60
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    public enum ampThermalFaultValue
    {
        THERMAL_NONE = 0,
        THERMAL_WARNING,
        THERMAL_FAULT
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    /// <summary>
    /// EXPECT_8_OHMS is 1 and EXPECT_4_OHMS is 2, the reverse of the Abyss enums, so a numeric cast
    /// between them swaps the two loads.
    /// </summary>
    public enum expectedImpedanceValue
    {
        INVALID_EXPECTEDIMPEDANCEVALUE = 0,
        EXPECT_8_OHMS,
        EXPECT_4_OHMS
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    /// <summary>
    /// HIGH_IMPEDANCE_NONE is 0, so the default means no open-load condition.
    /// </summary>
    public enum highImpedanceValue
    {
        HIGH_IMPEDANCE_NONE = 0,
        HIGH_IMPEDANCE_OPEN
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    public enum limiterAttenuationValue
    {
        INVALID_LIMITERATTENUATIONVALUE = 0,
        LIMITER_ATTENUATION_NONE,
        LIMITER_ATTENUATION_LIMITING,
        LIMITER_ATTENUATION_CLIPPING
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    /// <summary>
    /// LOW_Z, CV_70V and CV_100V take 1–3, the same numbers as EXPECT_LOWZ, EXPECT_70_V and
    /// EXPECT_100_V in AmpCommon.expectedLoadValue.
    /// </summary>
    public enum loadTypeValue
    {
        INVALID_LOADTYPEVALUE = 0,
        LOW_Z,
        CV_70V,
        CV_100V
    };
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    /// <summary>
    /// LOW_IMPEDANCE_NONE is 0, LOW_IMPEDANCE_LOWZ 1 and LOW_IMPEDANCE_SHORT 2.
    /// </summary>
    public enum lowImpedanceValue
    {
        LOW_IMPEDANCE_NONE = 0,
        LOW_IMPEDANCE_LOWZ,
        LOW_IMPEDANCE_SHORT
    };
}
namespace Welvitec.CmdPipe.BOA2.AncCommon
{
    public enum InputSource
    {
        INVALID_INPUTSOURCE = 0,
        LOCAL_INPUTS,
        BACKPLANE_INPUTS
    };
}
namespace Welvitec.CmdPipe.BOA2.AncCommon
{
    /// <summary>
    /// NONE is 1, so a default WeightingMode is INVALID_WEIGHTINGMODE, not "no weighting".
    /// </summary>
    public enum WeightingMode
    {
        INVALID_WEIGHTINGMODE = 0,
        NONE,
        A_WEIGHTING,
        ITUR468
    };
}
namespace Welvitec.CmdPipe.BOA2.ArbitraryEqInterface
{
    public enum AttributesEnum
    {
        /// <summary>
        /// k_bandAttrs is 32771 and k_mesaHiShelfAttrs 32777.
        /// </summary>
        k_config = 32768,
        k_numBands,
        k_bypassAll,
        k_bandAttrs,
        k_bypass,
        k_bandwidth,
        k_frequency,
        k_gain,
        k_passType,
        k_mesaHiShelfAttrs
    };
}
namespace Welvitec.CmdPipe.BOA2.ArbitraryEqInterface
{
    /// <summary>
    /// NONE is 1 and MESA 5, with 0 kept for the invalid band type.
    /// </summary>
    public enum BandType
    {
        INVALID_BANDTYPE = 0,
        NONE,
        PEAKING,
        PASS,
        SHELF,
        MESA
    };
}
namespace Welvitec.CmdPipe.BOA2.AttechInputInterface
{
    /// <summary>
    /// k_mute here is 32771, because k_gain takes 32770.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numChannels,
        k_gain,
        k_mute,
        k_mutes,
        k_level,
        k_levels,
        k_minLevel,
        k_maxLevel,
        k_levelMinMax,
        k_levelPercent,
        k_invert,
        k_peak,
        k_peaks,
        k_channelName,
        k_deviceName,
        k_deviceNames,
        k_locateMode,
        k_phantomPower,
        k_wallPlateModel,
        k_sourceControl
    };
}
namespace Welvitec.CmdPipe.BOA2.AttechOutputControlInterface
{
    public enum ServicesEnum
    {
        /// <summary>
        /// k_outputDefaultMute follows at 4098.
        /// </summary>
        k_outputDefaultVolume = 4097,
        k_outputDefaultMute
    };
}
namespace Welvitec.CmdPipe.BOA2.AttechOutputInterface
{
    public enum AttributesEnum
    {
        /// <summary>
        /// k_mute is 32772 here, so the same name carries a different code than in
        /// AttechInputInterface.
        /// </summary>
        k_config = 32768,
        k_numChannels,
        k_level,
        k_levels,
        k_mute,
        k_mutes,
        k_invert,
        k_channelName,
        k_levelPercent,
        k_minLevel,
        k_maxLevel,
        k_levelMinMax
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioInputInterface
{
    /// <summary>
    /// k_mute is 32772 here, but 32771 in AudioInputProInterface, which has no k_gain, so each
    /// interface must use its own enum.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numChannels,
        k_level,
        k_gain,
        k_mute,
        k_invert,
        k_phantomPower,
        k_minLevel,
        k_maxLevel,
        k_peak,
        k_peaks,
        k_levelPercent,
        k_levelMinMax
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioInputProInterface
{
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numChannels,
        k_level,
        k_mute,
        k_invert,
        k_minLevel,
        k_maxLevel,
        k_peak,
        k_peaks,
        k_levelPercent,
        k_levelMinMax
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioMeterInterface
{
    /// <summary>
    /// k_label is the ninth member after k_config, at 32776.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numChannels,
        k_type,
        k_level,
        k_levels,
        k_holdTime,
        k_holdEnabled,
        k_indefiniteHold,
        k_label
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioMeterInterface
{
    /// <summary>
    /// PEAK is 1 and RMS 2.
    /// </summary>
    public enum MeterType
    {
        INVALID_METERTYPE = 0,
        PEAK,
        RMS
    };
}
namespace Welvitec.CmdPipe.BOA2.AudioOutputInterface
{
    /// <summary>
    /// k_levelMinMax is 32777; this list includes k_fullScale where the input lists have gain or
    /// peaks.
    /// </summary>
    public enum AttributesEnum
    {
        k_config = 32768,
        k_numChannels,
        k_level,
        k_fullScale,
        k_mute,
        k_invert,
        k_minLevel,
        k_maxLevel,
        k_levelPercent,
        k_levelMinMax
    };
}
