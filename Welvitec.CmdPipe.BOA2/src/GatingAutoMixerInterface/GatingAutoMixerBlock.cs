/*
 * Describes the gating auto-mixer block to the shared Block machinery: its DSP block type, a table
 * of the attributes it exposes and an empty table of services. Each attribute entry pairs a
 * numeric id with a name, the type that carries its value, a small integer and three flags. The
 * dictionary key repeats the id, so a lookup by id finds the matching entry. The ids run from
 * 32768 to 32809 with no gaps, 42 entries in all, and k_config comes first.
 */
namespace Welvitec.CmdPipe.BOA2.GatingAutoMixerInterface;

/// <summary>
/// Each new instance builds its own copies of both dictionaries through the property initializers,
/// so a change to one instance's table does not reach another.
/// </summary>
public class GatingAutoMixerBlock : Block
{
    /// <summary>
    /// The get-only auto-property is set by its initializer and cannot be reassigned, so every
    /// instance reports AUTO_MIXER.
    /// </summary>
    public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.AUTO_MIXER;

    /// <summary>
    /// The integer argument is 1 for ids 32770 to 32787, 32804, 32806 and 32808, and 0 for all
    /// others. The first flag is true in every entry, the second is false only for k_numInputs, and
    /// the third is false in every entry. Keys must equal the ids passed in, which nothing here
    /// checks. A repeated key would make the collection initializer's Add throw ArgumentException
    /// when the block is constructed.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
    {
        {
            32768,
            new AttributeInformation(32768, "k_config", typeof(Configuration),
                0, true, true, false)
        },
        {
            32769,
            new AttributeInformation(32769, "k_numInputs", typeof(UInt32Attribute),
                0, true, false, false)
        },
        {
            32770,
            new AttributeInformation(32770, "k_inputLevel", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32771,
            new AttributeInformation(32771, "k_inputMinLevel", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32772,
            new AttributeInformation(32772, "k_inputMaxLevel", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32773,
            new AttributeInformation(32773, "k_inputMute", typeof(BoolAttribute),
                1, true, true, false)
        },
        {
            32774,
            new AttributeInformation(32774, "k_crosspoint", typeof(BoolAttribute),
                1, true, true, false)
        },
        {
            32775,
            new AttributeInformation(32775, "k_directOutputLogic", typeof(EnumAttribute<DirectOutputLogicType>),
                1, true, true, false)
        },
        {
            32776,
            new AttributeInformation(32776, "k_manual", typeof(BoolAttribute),
                1, true, true, false)
        },
        {
            32777,
            new AttributeInformation(32777, "k_nomGainEnable", typeof(BoolAttribute),
                1, true, true, false)
        },
        {
            32778,
            new AttributeInformation(32778, "k_offGain", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32779,
            new AttributeInformation(32779, "k_gateHoldTimeMs", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32780,
            new AttributeInformation(32780, "k_sideChainFilterLowFrequency", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32781,
            new AttributeInformation(32781, "k_sideChainFilterHighFrequency", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32782,
            new AttributeInformation(32782, "k_vcaAtkMs", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32783,
            new AttributeInformation(32783, "k_vcaRlsMs", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32784,
            new AttributeInformation(32784, "k_detAtkMs", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32785,
            new AttributeInformation(32785, "k_detRlsMs", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32786,
            new AttributeInformation(32786, "k_gateLogic", typeof(EnumAttribute<GateLogicType>),
                1, true, true, false)
        },
        {
            32787,
            new AttributeInformation(32787, "k_invert", typeof(BoolAttribute),
                1, true, true, false)
        },
        {
            32788,
            new AttributeInformation(32788, "k_outputLevel", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32789,
            new AttributeInformation(32789, "k_outputMinLevel", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32790,
            new AttributeInformation(32790, "k_outputMaxLevel", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32791,
            new AttributeInformation(32791, "k_outputMute", typeof(BoolAttribute),
                0, true, true, false)
        },
        {
            32792,
            new AttributeInformation(32792, "k_micLogic", typeof(EnumAttribute<MicLogicType>),
                0, true, true, false)
        },
        {
            32793,
            new AttributeInformation(32793, "k_logicOutputsFollowMicLogic", typeof(BoolAttribute),
                0, true, true, false)
        },
        {
            32794,
            new AttributeInformation(32794, "k_nomLimitEnable", typeof(BoolAttribute),
                0, true, true, false)
        },
        {
            32795,
            new AttributeInformation(32795, "k_nomLimit", typeof(UInt32Attribute),
                0, true, true, false)
        },
        {
            32796,
            new AttributeInformation(32796, "k_minThreshold", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32797,
            new AttributeInformation(32797, "k_advantageGain", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32798,
            new AttributeInformation(32798, "k_gnomAtkMs", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32799,
            new AttributeInformation(32799, "k_gnomRlsMs", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32800,
            new AttributeInformation(32800, "k_globalThresholdAtkMs", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32801,
            new AttributeInformation(32801, "k_globalThresholdRlsMs", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32802,
            new AttributeInformation(32802, "k_localThresholdAtkMs", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32803,
            new AttributeInformation(32803, "k_localThresholdRlsMs", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32804,
            new AttributeInformation(32804, "k_inputLevelPercent", typeof(FloatAttribute),
                1, true, true, false)
        },
        {
            32805,
            new AttributeInformation(32805, "k_outputLevelPercent", typeof(FloatAttribute),
                0, true, true, false)
        },
        {
            32806,
            new AttributeInformation(32806, "k_inputLabel", typeof(StringAttribute),
                1, true, true, false)
        },
        {
            32807,
            new AttributeInformation(32807, "k_mixOutputLabel", typeof(StringAttribute),
                0, true, true, false)
        },
        {
            32808,
            new AttributeInformation(32808, "k_inputLevelMinMax", typeof(BlockInterface.LevelMinMax),
                1, true, true, false)
        },
        {
            32809,
            new AttributeInformation(32809, "k_outputLevelMinMax", typeof(BlockInterface.LevelMinMax),
                0, true, true, false)
        },
    };

    /// <summary>
    /// Empty, so any lookup by id in this table finds nothing.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new()
    {
    };
}
