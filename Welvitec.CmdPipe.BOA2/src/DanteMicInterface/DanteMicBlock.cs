/*
 * Declares the DANTE_MIC block type and its attribute table, which maps 30 integer ids from 32768
 * through 32797 to a name, a value type and four further settings each, and declares no services.
 * Each table is a dictionary built by a property initializer, so every instance gets its own copy
 * with the same contents. Several entries share base names with the fields of PerChannelAttrs,
 * such as gain, lowCut, level, invert, locateMode, phantomPower and faultOnInactive.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.DanteTypes;

namespace Welvitec.CmdPipe.BOA2.DanteMicInterface
{
    /// <summary>
    /// Overrides three members of Block with fixed values and adds no behaviour of its own.
    /// </summary>
    public class DanteMicBlock : Welvitec.CmdPipe.BOA2.Block
    {
        // provide the type of block represented by this code base
        public override DSPBlockType BlockType { get; } = DSPBlockType.DANTE_MIC;

        /// <summary>
        /// Each key repeats the first constructor argument, so keep them in step when adding an
        /// entry. The fifth argument is true in every row. The fourth is 0 for the first seven
        /// entries and for every ListAttribute entry, and 1 elsewhere. The last argument is true
        /// only for six name pairs: k_mute/k_mutes, k_level/k_levels, k_peak/k_peaks,
        /// k_micMute/k_micMutes, k_deviceName/k_deviceNames and
        /// k_faultOnInactive/k_faultOnInactives. In each pair a single-value entry is matched with
        /// a ListAttribute of the same value type.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {
                32768,
                new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)
            },
            {
                32769,
                new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)
            },
            {
                32770,
                new AttributeInformation(32770, "k_numLogicInputs", typeof(UInt32Attribute), 0, true, false, false)
            },
            {
                32771,
                new AttributeInformation(32771, "k_enableLogicOutputs", typeof(BoolAttribute), 0, true, false, false)
            },
            {
                32772,
                new AttributeInformation(32772, "k_micModel", typeof(EnumAttribute<DanteEndpointType>), 0, true, false, false)
            },
            {
                32773,
                new AttributeInformation(32773, "k_micMode", typeof(EnumAttribute<MicrophoneMode>), 0, true, false, false)
            },
            {
                32774,
                new AttributeInformation(32774, "k_ledLogic", typeof(EnumAttribute<MicrophoneLEDLogic>), 0, true, false, false)
            },
            {
                32775,
                new AttributeInformation(32775, "k_gain", typeof(Int32Attribute), 1, true, true, false)
            },
            {
                32776,
                new AttributeInformation(32776, "k_lowCut", typeof(BoolAttribute), 1, true, true, false)
            },
            {
                32777,
                new AttributeInformation(32777, "k_mute", typeof(BoolAttribute), 1, true, true, true)
            },
            {
                32778,
                new AttributeInformation(32778, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)
            },
            {
                32779,
                new AttributeInformation(32779, "k_level", typeof(FloatAttribute), 1, true, true, true)
            },
            {
                32780,
                new AttributeInformation(32780, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)
            },
            {
                32781,
                new AttributeInformation(32781, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)
            },
            {
                32782,
                new AttributeInformation(32782, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)
            },
            {
                32783,
                new AttributeInformation(32783, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false)
            },
            {
                32784,
                new AttributeInformation(32784, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)
            },
            {
                32785,
                new AttributeInformation(32785, "k_invert", typeof(BoolAttribute), 1, true, true, false)
            },
            {
                32786,
                new AttributeInformation(32786, "k_peak", typeof(BoolAttribute), 1, true, false, true)
            },
            {
                32787,
                new AttributeInformation(32787, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)
            },
            {
                32788,
                new AttributeInformation(32788, "k_micMute", typeof(BoolAttribute), 1, true, false, true)
            },
            {
                32789,
                new AttributeInformation(32789, "k_micMutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)
            },
            {
                32790,
                new AttributeInformation(32790, "k_channelName", typeof(StringAttribute), 1, true, true, false)
            },
            {
                32791,
                new AttributeInformation(32791, "k_deviceName", typeof(StringAttribute), 1, true, false, true)
            },
            {
                32792,
                new AttributeInformation(32792, "k_deviceNames", typeof(ListAttribute<StringAttribute>), 0, true, false, true)
            },
            {
                32793,
                new AttributeInformation(32793, "k_locateMode", typeof(BoolAttribute), 1, true, true, false)
            },
            {
                32794,
                new AttributeInformation(32794, "k_phantomPower", typeof(BoolAttribute), 1, true, true, false)
            },
            {
                32795,
                new AttributeInformation(32795, "k_controlIPAddress", typeof(StringAttribute), 1, true, true, false)
            },
            {
                32796,
                new AttributeInformation(32796, "k_faultOnInactive", typeof(BoolAttribute), 1, true, true, true)
            },
            {
                32797,
                new AttributeInformation(32797, "k_faultOnInactives", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)
            },
        };

        /// <summary>
        /// Empty, so the block exposes no services and any lookup by id here finds nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
