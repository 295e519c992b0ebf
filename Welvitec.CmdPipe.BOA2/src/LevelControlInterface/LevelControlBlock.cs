/*
 * Describes the level control block type to the Block framework through its block type value, a
 * table of sixteen attributes keyed by id, and one service with its parameter list.
 */
namespace Welvitec.CmdPipe.BOA2.LevelControlInterface;

using System.Collections.Generic;
using BOA2;
using BOA2.ClassCode;

public class LevelControlBlock : Block
{
    /// <summary>
    /// Every instance of this class reports LEVEL_CONTROL.
    /// </summary>
    public override DSPBlockType BlockType { get; }
        = DSPBlockType.LEVEL_CONTROL;

    /// <summary>
    /// Each key repeats the id passed as the first AttributeInformation argument, so a lookup by id
    /// returns the entry carrying that same id. The ids run consecutively from 32768 to 32783. The
    /// third argument names the value class for the attribute, such as Configuration for k_config
    /// or a list attribute for k_levels and k_mutes. Being an instance property initializer, this
    /// dictionary is built anew for every instance.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; }
        = new Dictionary<int, AttributeInformation>
        {
            {32768,  new AttributeInformation(32768,  "k_config",            typeof(Welvitec.CmdPipe.BOA2.LevelControlInterface.Configuration), 0, true,  true,      false)},
            {32769,  new AttributeInformation(32769,  "k_numChannels",       typeof(UInt32Attribute), 0, true,  false,     false)},
            {32770,  new AttributeInformation(32770,  "k_ganged",            typeof(BoolAttribute), 0, true,  false,     false)},
            {32771,  new AttributeInformation(32771,  "k_level",             typeof(FloatAttribute), 1, true,  true,      true)},
            {32772,  new AttributeInformation(32772,  "k_levels",            typeof(ListAttribute<FloatAttribute>), 0, true,  false,     true)},
            {32773,  new AttributeInformation(32773,  "k_minLevel",          typeof(FloatAttribute), 1, true,  true,      false)},
            {32774,  new AttributeInformation(32774,  "k_maxLevel",          typeof(FloatAttribute), 1, true,  true,      false)},
            {32775,  new AttributeInformation(32775,  "k_mute",              typeof(BoolAttribute), 1, true,  true,      true)},
            {32776,  new AttributeInformation(32776,  "k_mutes",             typeof(ListAttribute<BoolAttribute>), 0, true,  false,     true)},
            {32777,  new AttributeInformation(32777,  "k_rampStep",          typeof(FloatAttribute), 1, true,  true,      false)},
            {32778,  new AttributeInformation(32778,  "k_rampInterval",      typeof(UInt32Attribute), 1, true,  true,      false)},
            {32779,  new AttributeInformation(32779,  "k_useRamping",        typeof(BoolAttribute), 0, true,  false,     false)},
            {32780,  new AttributeInformation(32780,  "k_levelPercent",      typeof(FloatAttribute), 1, true,  true,      false)},
            {32781,  new AttributeInformation(32781,  "k_label",             typeof(StringAttribute), 1, true,  true,      false)},
            {32782,  new AttributeInformation(32782,  "k_levelMinMax",       typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true,  true,      false)},
            {32783,  new AttributeInformation(32783,  "k_digitalMicGain",    typeof(FloatAttribute), 1, true,  false,     false)},
    };


    /// <summary>
    /// The single service, k_stepAndClipLevel, is keyed by its own id 4097. Its parameters are
    /// listed in order: channel as UInt32Attribute, then multiplier as FloatAttribute.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; }
        = new Dictionary<int, ServiceInformation>
        {
            {4097,   new ServiceInformation(4097,   "k_stepAndClipLevel",    new List<ServiceParameters>
              {
                new ServiceParameters("channel", typeof(UInt32Attribute),false),
                new ServiceParameters("multiplier", typeof(FloatAttribute),false),
              })},
    };

}
