/*
 * Defines the AV output block: a Block subclass whose block type is AV_OUTPUT and which publishes
 * two lookup tables keyed by enum values cast to int. The attribute table maps each AttributesEnum
 * member to an AttributeInformation holding the same id, the member name as text, a value type, a
 * dimension value and three flags. Value types range from scalar wrappers such as UInt32Attribute
 * to enum and list wrappers and structured types such as Configuration. The service table maps
 * each ServicesEnum member to its name and an ordered list of named, typed parameters.
 */
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    /// <summary>
    /// Each AttributeInformation repeats its dictionary key as its first argument and the member
    /// name as its second, so both must be edited together. Dimension is 0 for k_config,
    /// k_numAVChannels and k_mediaPortMac, and k_twoD for the aux level, min, max, min-max,
    /// percent, mute, invert and full-scale entries. Every other entry uses k_oneD, and the first
    /// of the three flags is true in every entry. Services take six, one and three parameters, each
    /// with false as its last argument.
    /// </summary>
    public class AVOutputBlock : Block
    {
        /// <summary>
        /// A getter-only auto-property with an initializer, so every instance reports AV_OUTPUT.
        /// The Attributes and Services tables are likewise built anew for each instance. Because
        /// both tables use indexer initializers, a repeated key silently replaces the earlier entry
        /// instead of throwing, and the dictionaries stay mutable after construction.
        /// </summary>
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.AV_OUTPUT;

        /**
        =============================================================================
         *  <summary>
         *  Attributes supported by the AV block.
         *  </summary>
         *  AVOutputBlockAttrs public
        =============================================================================
         */
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            [(int)AttributesEnum.k_config] = new AttributeInformation(
                (int)AttributesEnum.k_config, 
                "k_config", 
                typeof(Configuration),
                0,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_numAVChannels] = new AttributeInformation(
                (int)AttributesEnum.k_numAVChannels, 
                "k_numAVChannels", 
                typeof(UInt32Attribute),
                0,
                true, 
                false, 
                false),
            [(int)AttributesEnum.k_videoMute] = new AttributeInformation(
                (int)AttributesEnum.k_videoMute, 
                "k_videoMute", 
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                true),
            [(int)AttributesEnum.k_embeddedAudioMute] = new AttributeInformation(
                (int)AttributesEnum.k_embeddedAudioMute, 
                "k_embeddedAudioMute", 
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                true),
            [(int)AttributesEnum.k_videoFreeze] = new AttributeInformation(
                (int)AttributesEnum.k_videoFreeze, 
                "k_videoFreeze", 
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                true),
            [(int)AttributesEnum.k_testPattern] = new AttributeInformation(
                (int)AttributesEnum.k_testPattern, 
                "k_testPattern", 
                typeof(EnumAttribute<AVBlockCommon.TestPattern>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                true),
            [(int)AttributesEnum.k_osdDuration] = new AttributeInformation(
                (int)AttributesEnum.k_osdDuration,
                "k_osdDuration",
                typeof(EnumAttribute<AVBlockCommon.OSDDuration>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                true,
                true),
            [(int)AttributesEnum.k_fillColor] = new AttributeInformation(
                (int)AttributesEnum.k_fillColor, 
                "k_fillColor", 
                typeof(UInt32Attribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_transition] = new AttributeInformation(
                (int)AttributesEnum.k_transition, 
                "k_transition", 
                typeof(EnumAttribute<TransitionType>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxPortType] = new AttributeInformation(
                (int)AttributesEnum.k_auxPortType, 
                "k_auxPortType", 
                typeof(EnumAttribute<AVBlockCommon.AudioPortType>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                false),
            [(int)AttributesEnum.k_numAuxPorts] = new AttributeInformation(
                (int)AttributesEnum.k_numAuxPorts, 
                "k_numAuxPorts", 
                typeof(UInt32Attribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                false),
            [(int)AttributesEnum.k_auxDelay] = new AttributeInformation(
                (int)AttributesEnum.k_auxDelay, 
                "k_auxDelay", 
                typeof(UInt32Attribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxLevel] = new AttributeInformation(
                (int)AttributesEnum.k_auxLevel, 
                "k_auxLevel", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxMinLevel] = new AttributeInformation(
                (int)AttributesEnum.k_auxMinLevel, 
                "k_auxMinLevel", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxMaxLevel] = new AttributeInformation(
                (int)AttributesEnum.k_auxMaxLevel, 
                "k_auxMaxLevel", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxLevelMinMax] = new AttributeInformation(
                (int)AttributesEnum.k_auxLevelMinMax,
                "k_auxLevelMinMax",
                typeof(BlockInterface.LevelMinMax),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true,
                true,
                false
            ),
            [(int)AttributesEnum.k_auxLevelPercent] = new AttributeInformation(
                (int)AttributesEnum.k_auxLevelPercent, 
                "k_auxLevelPercent", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxMute] = new AttributeInformation(
                (int)AttributesEnum.k_auxMute, 
                "k_auxMute", 
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxInvert] = new AttributeInformation(
                (int)AttributesEnum.k_auxInvert, 
                "k_auxInvert", 
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_auxFullScale] = new AttributeInformation(
                (int)AttributesEnum.k_auxFullScale, 
                "k_auxFullScale", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_twoD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_outputDeviceConnected] = new AttributeInformation(
                (int)AttributesEnum.k_outputDeviceConnected, 
                "k_outputDeviceConnected", 
                typeof(EnumAttribute<AVBlockCommon.DeviceConnectedResult>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_negotiatedOutputResolution] = new AttributeInformation(
                (int)AttributesEnum.k_negotiatedOutputResolution, 
                "k_negotiatedOutputResolution", 
                typeof(AVBlockCommon.ActualResolution),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_negotiatedOutputFrameRate] = new AttributeInformation(
                (int)AttributesEnum.k_negotiatedOutputFrameRate, 
                "k_negotiatedOutputFrameRate", 
                typeof(UInt32Attribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_incomingResolution] = new AttributeInformation(
                (int)AttributesEnum.k_incomingResolution, 
                "k_incomingResolution", 
                typeof(AVBlockCommon.ActualResolution),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_incomingFrameRate] = new AttributeInformation(
                (int)AttributesEnum.k_incomingFrameRate, 
                "k_incomingFrameRate", 
                typeof(UInt32Attribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_networkInterfaceType] = new AttributeInformation(
                (int)AttributesEnum.k_networkInterfaceType, 
                "k_networkInterfaceType", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_connectedStreamTransmitter] = new AttributeInformation(
                (int)AttributesEnum.k_connectedStreamTransmitter, 
                "k_connectedStreamTransmitter", 
                typeof(AVBlockCommon.StreamTransmitter),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true
             ),
            [(int)AttributesEnum.k_embeddedAudioThreshold] = new AttributeInformation(
                (int)AttributesEnum.k_embeddedAudioThreshold, 
                "k_embeddedAudioThreshold", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_embeddedAudioPresents] = new AttributeInformation(
                (int)AttributesEnum.k_embeddedAudioPresents, 
                "k_embeddedAudioPresents", 
                typeof(ListAttribute<BoolAttribute>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_videoOutputFormat] = new AttributeInformation(
                (int)AttributesEnum.k_videoOutputFormat, 
                "k_videoOutputFormat", 
                typeof(EnumAttribute<VideoFormat>),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_forceVideoOutputFormat] = new AttributeInformation(
                (int)AttributesEnum.k_forceVideoOutputFormat, 
                "k_forceVideoOutputFormat", 
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                true, 
                false),
            [(int)AttributesEnum.k_currentBandwidth] = new AttributeInformation(
                (int)AttributesEnum.k_currentBandwidth, 
                "k_currentBandwidth", 
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_mirrorVideoInputFormat] = new AttributeInformation(
                (int)AttributesEnum.k_mirrorVideoInputFormat,
                "k_mirrorVideoInputFormat",
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                true,
                false),
            [(int)AttributesEnum.k_currentInputVideoResolution] = new AttributeInformation(
                (int)AttributesEnum.k_currentInputVideoResolution,
                "k_currentInputVideoResolution",
                typeof(Welvitec.CmdPipe.BOA2.VideoDefs.VideoFormat),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                true,
                false),
            [(int)AttributesEnum.k_currentOutputVideoResolution] = new AttributeInformation(
                (int)AttributesEnum.k_currentOutputVideoResolution,
                "k_currentOutputVideoResolution",
                typeof(Welvitec.CmdPipe.BOA2.VideoDefs.VideoFormat),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_incomingVideoResolution] = new AttributeInformation(
                (int)AttributesEnum.k_incomingVideoResolution,
                "k_incomingVideoResolution",
                typeof(Welvitec.CmdPipe.BOA2.VideoDefs.VideoFormat),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_currentStreamBandwidth] = new AttributeInformation(
                (int)AttributesEnum.k_currentStreamBandwidth,
                "k_currentStreamBandwidth",
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_currentTotalAudioStreamBandwidth] = new AttributeInformation(
                (int)AttributesEnum.k_currentTotalAudioStreamBandwidth,
                "k_currentTotalAudioStreamBandwidth",
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_allocatedBandwidth] = new AttributeInformation(
                (int)AttributesEnum.k_allocatedBandwidth,
                "k_allocatedBandwidth",
                typeof(FloatAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_hdcpEnable] = new AttributeInformation(
                (int)AttributesEnum.k_hdcpEnable,
                "k_hdcpEnable",
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                true,
                true),
            [(int)AttributesEnum.k_streamHdcpStatus] = new AttributeInformation(
                (int)AttributesEnum.k_streamHdcpStatus,
                "k_streamHdcpStatus",
                typeof(Welvitec.CmdPipe.BOA2.EncryptionDefs.HDCPStatus),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_hdmiHdcpActive] = new AttributeInformation(
                (int)AttributesEnum.k_hdmiHdcpActive,
                "k_hdmiHdcpActive",
                typeof(BoolAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_hdmiHdcpStatus] = new AttributeInformation(
                (int)AttributesEnum.k_hdmiHdcpStatus,
                "k_hdmiHdcpStatus",
                typeof(Welvitec.CmdPipe.BOA2.EncryptionDefs.HDCPStatus),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true),
            [(int)AttributesEnum.k_mediaPortMac] = new AttributeInformation(
                (int)AttributesEnum.k_mediaPortMac, 
                "k_mediaPortMac", 
                typeof(ListAttribute<ByteAttribute>),
                0,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_connectedSerialNumber] = new AttributeInformation(
                (int)AttributesEnum.k_connectedSerialNumber,
                "k_connectedSerialNumber", 
                typeof(StringAttribute),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true, 
                false, 
                true),
            [(int)AttributesEnum.k_hdcpTopology] = new AttributeInformation(
                (int)AttributesEnum.k_hdcpTopology,
                "k_hdcpTopology",
                typeof(Welvitec.CmdPipe.BOA2.EncryptionDefs.HDCPStatus),
                (int)BlockInterface.AttributeDimension.k_oneD,
                true,
                false,
                true)
        };

        /**
        =============================================================================
        *  <summary>
        *  Services supported by AVBlock.
        *  </summary>
        *  AVOutputBlockServices public
        =============================================================================
        */
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
            [(int)ServicesEnum.k_setVideoOutputFormatTest] = new ServiceInformation(
                (int)ServicesEnum.k_setVideoOutputFormatTest, 
                "k_setVideoOutputFormatTest",
                new List<ServiceParameters>
                {
                    new ServiceParameters("avChannel", typeof(UInt32Attribute), false),
                    new ServiceParameters("vic", typeof(EnumAttribute<Welvitec.CmdPipe.BOA2.VideoDefs.VIC>), false),
                    new ServiceParameters("colordepth", typeof(EnumAttribute<Welvitec.CmdPipe.BOA2.VideoDefs.ColorBitDepth>), false),
                    new ServiceParameters("colorspace", typeof(EnumAttribute<Welvitec.CmdPipe.BOA2.VideoDefs.VideoColorspace>), false),
                    new ServiceParameters("pixelformat", typeof(EnumAttribute<Welvitec.CmdPipe.BOA2.VideoDefs.VideoPixelFormat>), false),
                    new ServiceParameters("ignoreEdid", typeof(BoolAttribute), false)
                }),
            [(int)ServicesEnum.k_setVideoBlankingMode] = new ServiceInformation(
                (int)ServicesEnum.k_setVideoBlankingMode, 
                "k_setVideoBlankingMode",
                new List<ServiceParameters>
                {
                    new ServiceParameters("mode", typeof(EnumAttribute<VideoBlankingMode>), false)
                }),
            [(int)ServicesEnum.k_setForcedVideoOutputFormat] = new ServiceInformation(
                (int)ServicesEnum.k_setForcedVideoOutputFormat, 
                "k_setForcedVideoOutputFormat",
                new List<ServiceParameters>
                {
                    new ServiceParameters("avChannel", typeof(UInt32Attribute), false),
                    new ServiceParameters("settings", typeof(VideoOutputFormatSettings), false),
                    new ServiceParameters("persist", typeof(BoolAttribute), false)
                })
        };
    }
}
