/*
 * Describes the BF_MIC DSP block as two lookup tables that override members of Block. One table
 * holds attribute descriptors keyed by numeric ID, and the other holds service descriptors with
 * their typed parameters. Each table is built by an auto-property initializer, so every instance
 * gets its own dictionary. The getter-only properties cannot be reassigned after construction,
 * though entries can still be added or removed through the returned dictionary. The attribute
 * value types come from this namespace and from the device and block-interface namespaces imported
 * above.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BFMicDevice;
using Welvitec.CmdPipe.BOA2.BlockInterface;    // for LevelMinMax
using Welvitec.CmdPipe.BOA2.BFMicInterface;    // for LegacyLobeData
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.BFMicInterface
{
    /// <summary>
    /// Adds no behavior of its own: the class body is the three getter-only overrides, each fixed
    /// when an instance is constructed.
    /// </summary>
    public class BFMicBlock : Block
    {
        /// <summary>
        /// Every BFMicBlock reports BF_MIC, and the getter-only auto-property cannot be changed
        /// afterwards.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.BF_MIC;

        /// <summary>
        /// The forty attribute IDs run without gaps from 32768 to 32807. Each key repeats the first
        /// argument of its AttributeInformation, so a lookup by key and the descriptor's own ID
        /// agree. A new entry must keep the two equal. The collection initializer adds entries one
        /// at a time, so a duplicate key would throw when the block is constructed rather than
        /// silently overwrite.
        /// </summary>
        public override Dictionary<Int32, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation> 
        {
            { 32768, new AttributeInformation( 32768, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation( 32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation( 32770, "k_numLogicInputs", typeof(UInt32Attribute), 0, true, false, false) },
            { 32771, new AttributeInformation( 32771, "k_enableLogicOutputs", typeof(BoolAttribute), 0, true, false, false) },
            { 32772, new AttributeInformation( 32772, "k_ledLogic", typeof(EnumAttribute<MicrophoneLEDLogic>), 0, true, false, false) },
            { 32773, new AttributeInformation( 32773, "k_muteAsGroup", typeof(BoolAttribute), 0, true, false, false) },
            { 32774, new AttributeInformation( 32774, "k_mute", typeof(BoolAttribute), 1, true, true, true) },
            { 32775, new AttributeInformation( 32775, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 32776, new AttributeInformation( 32776, "k_level", typeof(FloatAttribute), 1, true, true, true) },
            { 32777, new AttributeInformation( 32777, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 32778, new AttributeInformation( 32778, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32779, new AttributeInformation( 32779, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32780, new AttributeInformation( 32780, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false) },
            { 32781, new AttributeInformation( 32781, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 32782, new AttributeInformation( 32782, "k_inputLevel", typeof(FloatAttribute), 1, true, false, true) },
            { 32783, new AttributeInformation( 32783, "k_audioSources", typeof(ListAttribute<LegacyLobeData>), 1, true, false, true) },
            { 32784, new AttributeInformation( 32784, "k_height", typeof(FloatAttribute), 1, true, true, false) },
            { 32785, new AttributeInformation( 32785, "k_segmentsActive", typeof(ListAttribute<BoolAttribute>), 1, true, false, true) },
            { 32786, new AttributeInformation( 32786, "k_peak", typeof(BoolAttribute), 1, true, false, true) },
            { 32787, new AttributeInformation( 32787, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 32788, new AttributeInformation( 32788, "k_meters", typeof(BFMicMeters), 1, true, false, true) },
            { 32789, new AttributeInformation( 32789, "k_capsuleMetering", typeof(BoolAttribute), 0, false, true, false) },
            { 32790, new AttributeInformation( 32790, "k_capsuleMeters", typeof(CapsuleMeters), 1, true, false, true) },
            { 32791, new AttributeInformation( 32791, "k_micDynamicRangeOffsetterLevel", typeof(UInt32Attribute), 1, true, true, false) },
            { 32792, new AttributeInformation( 32792, "k_BFMixerSmoothingTime", typeof(UInt32Attribute), 1, true, true, false) },
            { 32793, new AttributeInformation( 32793, "k_tracking", typeof(BoolAttribute), 1, true, true, false) },
            { 32794, new AttributeInformation( 32794, "k_heightIsAdjustable", typeof(BoolAttribute), 0, true, false, false) },
            { 32795, new AttributeInformation( 32795, "k_hasMuteButtonOnMic", typeof(BoolAttribute), 0, true, false, false) },
            { 32796, new AttributeInformation( 32796, "k_muteButtonOnMicDisabled", typeof(BoolAttribute), 1, true, true, true) },
            { 32797, new AttributeInformation( 32797, "k_numSegments", typeof(UInt32Attribute), 0, true, false, false) },
            { 32798, new AttributeInformation( 32798, "k_minHeight", typeof(FloatAttribute), 1, true, false, false) },
            { 32799, new AttributeInformation( 32799, "k_maxHeight", typeof(FloatAttribute), 1, true, false, false) },
            { 32800, new AttributeInformation( 32800, "k_lobePeaks", typeof(ListAttribute<BoolAttribute>), 1, true, false, true) },
            { 32801, new AttributeInformation( 32801, "k_segmentData", typeof(SegmentDataType), 1, true, true, true) },
            { 32802, new AttributeInformation( 32802, "k_segmentSizes", typeof(ListAttribute<SegmentType>), 1, true, true, false) },
            { 32803, new AttributeInformation( 32803, "k_supportsTrackingLimits", typeof(BoolAttribute), 0, true, false, false) },
            { 32804, new AttributeInformation( 32804, "k_beamSetup", typeof(EnumAttribute<LEDDemoMode>), 0, true, true, true) },
            { 32805, new AttributeInformation( 32805, "k_supportsBeamOuts", typeof(BoolAttribute), 0, true, false, false) },
            { 32806, new AttributeInformation( 32806, "k_micButtons", typeof(BoolAttribute), 1, true, false, true) },
            { 32807, new AttributeInformation( 32807, "k_lobeData", typeof(ListAttribute<LobeData>), 1, true, false, true) },
        };

        /// <summary>
        /// Holds one service, 4097, with a single BoolAttribute parameter named enable. As with the
        /// attributes, the key repeats the first argument passed to ServiceInformation.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation> 
        {
            {  4097,
                new ServiceInformation(  4097, "k_testColocateSpeaker", new List<ServiceParameters> {
                    new ServiceParameters("enable", typeof(BoolAttribute), false),
                })
            },
        };
    }
}
