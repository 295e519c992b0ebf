using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.NoiseGeneratorInterface
{
    /// <summary>
    /// Describes the noise generator block's attributes, keyed by numeric id. Each key must equal
    /// its entry's id.
    /// </summary>
    public class NoiseGeneratorBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.NOISE_GENERATOR;
        /// <summary>
        /// Ids run from 32768 upward. Entries use size 0, and none can be iterated.
        /// </summary>
        public override Dictionary<int, Welvitec.CmdPipe.BOA2.AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {
                32768,
                new AttributeInformation(
                    id : 32768,
                    tag : "k_config",
                    type : typeof(Configuration),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32769,
                new AttributeInformation(
                    id : 32769,
                    tag : "k_type",
                    type : typeof(Welvitec.CmdPipe.BOA2.EnumAttribute<NoiseType>),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32770,
                new AttributeInformation(
                    id : 32770,
                    tag : "k_level",
                    type : typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32771,
                new AttributeInformation(
                    id : 32771,
                    tag : "k_mute",
                    type : typeof(Welvitec.CmdPipe.BOA2.BoolAttribute),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32772,
                new AttributeInformation(
                    id : 32772,
                    tag : "k_levelPercent",
                    type : typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32773,
                new AttributeInformation(
                    id : 32773,
                    tag : "k_minLevel",
                    type : typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32774,
                new AttributeInformation(
                    id : 32774,
                    tag : "k_maxLevel",
                    type : typeof(Welvitec.CmdPipe.BOA2.FloatAttribute),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32775,
                new AttributeInformation(
                    id : 32775,
                    tag : "k_levelMinMax",
                    type : typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax),
                    size : 0,
                    canSet : true,
                    canSubscribe : true,
                    canIterate : false)
            },
            {
                32776,
                new AttributeInformation(
                    id : 32776,
                    tag : "k_numChannels",
                    type : typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute),
                    size : 0,
                    canSet : true,
                    canSubscribe : false,
                    canIterate : false)
            },
        };
        /// <summary>
        /// This block exposes no services.
        /// </summary>
        public override Dictionary<int, Welvitec.CmdPipe.BOA2.ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
