/*
 * Describes a USB input block to the surrounding block framework. It fixes the block type and
 * publishes a table of attributes keyed by numeric id. Each entry gives the attribute's name and
 * the value class that carries it, with scalar entries such as k_level beside list entries such as
 * k_levels.
 */
using System.Text.Json.Nodes;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.UsbDevice;

namespace Welvitec.CmdPipe.BOA2.UsbInputInterface
{
/// <summary>
/// Overrides only data members of Block and adds no methods of its own.
/// </summary>
public class UsbInputBlock : Block
{
    /// <summary>
    /// Set once by the auto-property initializer; with no setter it cannot change afterwards.
    /// </summary>
    public override DSPBlockType BlockType {get;} = DSPBlockType.USB_INPUT;

    /// <summary>
    /// Keys run from 32768 to 32785 without gaps, and each key repeats the id passed as the first
    /// AttributeInformation argument, so the two must be changed together. The k_config entry
    /// carries a Configuration, whose wire size is 44 bytes plus 20 per channel entry; for example,
    /// two channels give 84 bytes.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
    {    [32768]                 = new AttributeInformation(32768,   "k_config",       typeof(Configuration), 0,   true,  true,  false),
    [32769]            = new AttributeInformation(32769,  "k_numChannels",   typeof(UInt32Attribute), 0,   true,  false,  false),
    [32770]                  = new AttributeInformation(32770,    "k_level",  typeof(FloatAttribute),1,  true,  true,  false),
    [32771]                 = new AttributeInformation(32771,   "k_levels",  typeof(ListAttribute<FloatAttribute>),0,  true,  false,  false),
    [32772]               = new AttributeInformation(32772, "k_minLevel",  typeof(FloatAttribute),1,  true,  true,  false),
    [32773]               = new AttributeInformation(32773, "k_maxLevel",  typeof(FloatAttribute),1,  true,  true,  false),
    [32774]                   = new AttributeInformation(32774,     "k_mute",  typeof(BoolAttribute),1,  true,  true,  false),
    [32775]                  = new AttributeInformation(32775,    "k_mutes",  typeof(ListAttribute<BoolAttribute>),0,  true,  false,  false),
    [32776]                   = new AttributeInformation(32776,     "k_peak",  typeof(BoolAttribute),1,  true,  false,  true),
    [32777]                  = new AttributeInformation(32777,    "k_peaks",  typeof(ListAttribute<BoolAttribute>),0,  true,  false,  true),
    [32778]              = new AttributeInformation(32778, "k_connected",  typeof(BoolAttribute),0,  true,  false,  true),
    [32779]              = new AttributeInformation(32779, "k_streaming",  typeof(BoolAttribute),0,  true,  false,  true),
    [32780]                = new AttributeInformation(32780,   "k_hostVol",  typeof(FloatAttribute),1,  true,  false,  true),
    [32781]               = new AttributeInformation(32781,  "k_hostMute",  typeof(BoolAttribute),1,  true,  false,  true),
    [32782]          = new AttributeInformation(32782, "k_hostMasterVol",  typeof(FloatAttribute),0,  true,  false,  true),
    [32783]         = new AttributeInformation(32783, "k_hostMasterMute",  typeof(BoolAttribute),0,  true,  false,  true),
    [32784]           = new AttributeInformation(32784, "k_levelPercent",  typeof(FloatAttribute),1,  true,  true,  false),
    [32785]            = new AttributeInformation(32785, "k_levelMinMax",  typeof(BlockInterface.LevelMinMax),1,  true,  true,  false)    }; 
    /// <summary>
    /// Empty, so the block declares attributes but no services.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
    {    
    }; 
}
}
