/*
 * DanteOutputBlock describes the DANTE_OUTPUT block type: its attribute table maps numeric IDs
 * from 32768 to 32781 to an AttributeInformation giving the ID again, a name and the value type
 * used for that attribute, along with further numeric and flag arguments, and its service table is
 * empty. The k_config attribute uses the Configuration class, and k_levelMinMax uses LevelMinMax.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
namespace Welvitec.CmdPipe.BOA2.DanteOutputInterface;

public class DanteOutputBlock : Block
{
    public override DSPBlockType BlockType { get; } = DSPBlockType.DANTE_OUTPUT;

    /// <summary>
    /// Each dictionary key is repeated as the first AttributeInformation argument, so both must
    /// change together. Level, mute and faultOnInactive each pair a single-value type with a
    /// ListAttribute of that type at the next ID, and those six entries alone pass true as the last
    /// argument.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } =
    new()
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
            new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, true)
        }, 
        {
            32771,
            new AttributeInformation(32771, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)
        },  
        {
            32772,
            new AttributeInformation(32772, "k_mute", typeof(BoolAttribute), 1, true, true, true)
        }, 
        {
            32773,
            new AttributeInformation(32773, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)
        }, 
        {
            32774,
            new AttributeInformation(32774, "k_invert", typeof(BoolAttribute), 1, true, true, false)
        }, 
        {
            32775,
            new AttributeInformation(32775, "k_channelName", typeof(StringAttribute), 1, true, true, false)
        }, 
        {
            32776,
            new AttributeInformation(32776, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)
        },
        {
            32777,
            new AttributeInformation(32777, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)
        },
        {
            32778,
            new AttributeInformation(32778, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)
        },  
        {
            32779,
            new AttributeInformation(32779, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false)
        }, 
        {
            32780,
            new AttributeInformation(
                32780, "k_faultOnInactive", typeof(BoolAttribute), 1, true, true, true)
        }, 
        {
            32781,
            new AttributeInformation(
                32781, "k_faultOnInactives", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)
        }
    };
    
    public override Dictionary<int, ServiceInformation> Services { get; }  = new(); 
}
