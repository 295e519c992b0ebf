/*
 * Describes one block kind through three fixed property values that override members of Block: its
 * block type, a table of attribute descriptions keyed by numeric ID, and an empty table of
 * services.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface
{
    public class NoiseGeneratorBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.NOISE_GENERATOR;
        /// <summary>
        /// Each key repeats the first constructor argument of its entry, and the keys run without
        /// gaps from 32768 (0x8000) to 32776. The initializer runs for every new instance, so each
        /// block gets its own mutable dictionary, and a repeated key would throw ArgumentException
        /// when the instance is created. k_config takes the Configuration class as its type.
        /// k_numChannels is the only entry whose second boolean is false.
        /// </summary>
        public override Dictionary<int, Welvitec.CmdPipe.BOA2.AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {
                32768,
                new AttributeInformation(
                    32768,
                    "k_config",
                    typeof(Configuration),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32769,
                new AttributeInformation(
                    32769,
                    "k_type",
                    typeof(Welvitec.CmdPipe.BOA2.EnumAttribute<NoiseType>),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32770,
                new AttributeInformation(
                    32770,
                    "k_level",
                    typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32771,
                new AttributeInformation(
                    32771,
                    "k_mute",
                    typeof(Welvitec.CmdPipe.BOA2.BoolAttribute),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32772,
                new AttributeInformation(
                    32772,
                    "k_levelPercent",
                    typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32773,
                new AttributeInformation(
                    32773,
                    "k_minLevel",
                    typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32774,
                new AttributeInformation(
                    32774,
                    "k_maxLevel",
                    typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32775,
                new AttributeInformation(
                    32775,
                    "k_levelMinMax",
                    typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax),
                    0,
                    true,
                    true,
                    false)
            },
            {
                32776,
                new AttributeInformation(
                    32776,
                    "k_numChannels",
                    typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute),
                    0,
                    true,
                    false,
                    false)
            },
        };
        /// <summary>
        /// Empty, so this block declares no services. Like Attributes, each instance still gets its
        /// own dictionary.
        /// </summary>
        public override Dictionary<int, Welvitec.CmdPipe.BOA2.ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
