/*
 * Describes a crossover block to the shared Block base through three overrides: the block type it
 * reports, a table of the attributes it exposes keyed by numeric id, and a service table. Each
 * table is built by a property initializer, so every CrossoverBlock instance gets its own
 * dictionary. The StyleCop documentation and ordering warnings disabled here are restored at the
 * end of the file.
 */
#pragma warning disable SA1600  // Elements must be documented  -- Generated file.
#pragma warning disable SA1601  // Partial elements must be documented   -- Generated file.
#pragma warning disable SA1204  // Do not place partial elements in front of static members -- Generated file.


using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.FilterDefs;

namespace Welvitec.CmdPipe.BOA2.CrossoverInterface
{
/// <summary>
/// CrossoverBlock class supports an improved interface to the Welvitec Managed Block Interface API.
/// </summary>
public class CrossoverBlock : Block
{
    /// <summary>
    /// Get-only and set by its initializer, so each instance reports CROSSOVER for its whole life.
    /// </summary>
    public override DSPBlockType BlockType { get; } = DSPBlockType.CROSSOVER;

    /// <summary>
    /// Each key repeats the first AttributeInformation argument, and the ids run without gaps from
    /// 32768 to 32791, 24 entries in all. A new entry needs a fresh key, because a duplicate key
    /// makes the collection initializer throw ArgumentException when the block is constructed. The
    /// fifth argument is false only for the four counts, k_maxSlope, k_filterType and k_slope. The
    /// sixth argument is false on every entry. Some entries name whole value classes such as
    /// Configuration, FilterTypeSlope and LevelMinMax rather than the scalar attribute wrappers.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
    {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)  },
        { 32769, new AttributeInformation(32769, "k_maxSlope", typeof(UInt32Attribute), 0, true, false, false)  },
        { 32770, new AttributeInformation(32770, "k_numBands", typeof(UInt32Attribute), 0, true, false, false)  },
        { 32771, new AttributeInformation(32771, "k_inputLevel", typeof(FloatAttribute), 0, true, true, false)  },
        { 32772, new AttributeInformation(32772, "k_inputMinLevel", typeof(FloatAttribute), 0, true, true, false)  },
        { 32773, new AttributeInformation(32773, "k_inputMaxLevel", typeof(FloatAttribute), 0, true, true, false)  },
        { 32774, new AttributeInformation(32774, "k_inputMute", typeof(BoolAttribute), 0, true, true, false)  },
        { 32775, new AttributeInformation(32775, "k_synchronize", typeof(BoolAttribute), 0, true, true, false)  },
        { 32776, new AttributeInformation(32776, "k_numFilters", typeof(UInt32Attribute), 1, true, false, false)  },
        { 32777, new AttributeInformation(32777, "k_outputLevel", typeof(FloatAttribute), 1, true, true, false)  },
        { 32778, new AttributeInformation(32778, "k_outputMinLevel", typeof(FloatAttribute), 1, true, true, false)  },
        { 32779, new AttributeInformation(32779, "k_outputMaxLevel", typeof(FloatAttribute), 1, true, true, false)  },
        { 32780, new AttributeInformation(32780, "k_outputMute", typeof(BoolAttribute), 1, true, true, false)  },
        { 32781, new AttributeInformation(32781, "k_outputInvert", typeof(BoolAttribute), 1, true, true, false)  },
        { 32782, new AttributeInformation(32782, "k_frequency", typeof(FloatAttribute), 2, true, true, false)  },
        { 32783, new AttributeInformation(32783, "k_filterTypeSlope", typeof(FilterDefs.FilterTypeSlope), 2, true, true, false)  },
        { 32784, new AttributeInformation(32784, "k_filterType", typeof(EnumAttribute<FilterDefs.FilterType>), 2, true, false, false)  },
        { 32785, new AttributeInformation(32785, "k_slope", typeof(UInt32Attribute), 2, true, false, false)  },
        { 32786, new AttributeInformation(32786, "k_inputLevelPercent", typeof(FloatAttribute), 0, true, true, false)  },
        { 32787, new AttributeInformation(32787, "k_outputLevelPercent", typeof(FloatAttribute), 1, true, true, false)  },
        { 32788, new AttributeInformation(32788, "k_inputLevelMinMax", typeof(BlockInterface.LevelMinMax), 0, true, true, false)  },
        { 32789, new AttributeInformation(32789, "k_outputLevelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true, false)  },
        { 32790, new AttributeInformation(32790, "k_numInputs", typeof(UInt32Attribute), 0, true, false, false)  },
        { 32791, new AttributeInformation(32791, "k_numOutputs", typeof(UInt32Attribute), 0, true, false, false)  },
    };

    /// <summary>
    /// Left empty, so this block declares no services and any lookup by id in this table finds
    /// nothing.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
    {
    };

}

}

#pragma warning restore SA1600
#pragma warning restore SA1601
#pragma warning restore SA1204
