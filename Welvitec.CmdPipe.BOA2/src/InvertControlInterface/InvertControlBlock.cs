/*
 * Describes the invert-control block to the command pipe: the DSPBlockType it reports, an
 * attribute table and an empty service table. The attribute table is keyed by attribute id and
 * gives each attribute's name, value type and further settings. The k_config attribute carries the
 * Configuration struct, while the others use the UInt32, bool, bool-list and string attribute
 * types.
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.CommandPipe;
using Welvitec.CmdPipe.BOA2.InvertControlInterface;

namespace Welvitec.CmdPipe.BOA2.InvertControlInterface {

public class InvertControlBlock : Block {

    public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = DSPBlockType.INVERT_CONTROL;

    /// <summary>
    /// Each key equals the id passed to its AttributeInformation, so a lookup by id returns the
    /// entry built for that id.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
    {
        { (int)AttributesEnum.k_config, new AttributeInformation((int)AttributesEnum.k_config, "k_config", typeof(Welvitec.CmdPipe.BOA2.InvertControlInterface.Configuration), 0, true, true, false) },
        { (int)AttributesEnum.k_numChannels, new AttributeInformation((int)AttributesEnum.k_numChannels, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
        { (int)AttributesEnum.k_ganged, new AttributeInformation((int)AttributesEnum.k_ganged, "k_ganged", typeof(BoolAttribute), 0, true, false, false) },
        { (int)AttributesEnum.k_invert, new AttributeInformation((int)AttributesEnum.k_invert, "k_invert", typeof(BoolAttribute), 1, true, true, true) },
        { (int)AttributesEnum.k_inverts, new AttributeInformation((int)AttributesEnum.k_inverts, "k_inverts", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
        { (int)AttributesEnum.k_label, new AttributeInformation((int)AttributesEnum.k_label, "k_label", typeof(StringAttribute), 1, true, true, false) },

    };

    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
    {

    };

}

} // namespace
