namespace Welvitec.CmdPipe.BOA2.MuteControlInterface;

using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Common.CLUCommand;
using Welvitec.CmdPipe.BOA2.Data;
using Welvitec.CmdPipe.BOA2.BlockInterface;

/// <summary>
/// A DSP building block for the Mute Control interface.
/// </summary>
public class MuteControlBlock : Block
{
    /// <summary>
    /// Gets the type of the <see cref="DSPBlockType"/>.
    /// </summary>
    public override DSPBlockType BlockType { get; } = DSPBlockType.MUTE_CONTROL;

    /// <summary>
    /// Gets the attribute lookup table.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
    {
        {
            32768, new AttributeInformation(32768, "k_config", typeof(MuteControlInterface.Configuration), 0x0, true, true, false)
        },
        {
            32769, new AttributeInformation(32769, "k_mute", typeof(BoolAttribute), 0x1, true, true, true)
        },
        {
            32770, new AttributeInformation(32770, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0x0, true, false, true)
        },
        {
            32771, new AttributeInformation(32771, "k_numChannels", typeof(UInt32Attribute), 0x0, true, false, false)
        },
        {
            32772, new AttributeInformation(32772, "k_ganged", typeof(BoolAttribute), 0x0, true, false, false)
        },
        {
            32773, new AttributeInformation(32773, "k_label", typeof(StringAttribute), 0x1, true, true, false)
        }
    };

    /// <summary>
    /// Gets the service lookup table.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>();
}
