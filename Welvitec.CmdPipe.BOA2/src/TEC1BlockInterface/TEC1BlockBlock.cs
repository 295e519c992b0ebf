/*
 * Declares a TEC1 block by overriding the base Block's type tag, its attribute table and its
 * service table. The attribute table maps eleven numeric ids, 32768 through 32778, to an
 * AttributeInformation that carries the same id, a name, a value type and flags. Some value types
 * are marshaling classes such as Configuration and ControlItemType.
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.TEC1BlockInterface;
using Welvitec.CmdPipe.BOA2.ControllableLevelInterface;
using Welvitec.CmdPipe.BOA2.TEC1;
#pragma warning disable

namespace Welvitec.CmdPipe.BOA2.TEC1BlockInterface
{
public class TEC1BlockBlock : Block
{
    public override DSPBlockType BlockType { get; } = DSPBlockType.TEC1;

    /// <summary>
    /// Each key repeats the first constructor argument, so keep the two equal when adding an entry.
    /// A duplicate key makes the collection initializer throw ArgumentException when the block is
    /// constructed. For example, 32773 maps k_controlItems to ListAttribute&lt;ControlItemType&gt;.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } =
        new Dictionary<int, AttributeInformation>
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0,  
                true, true, false) },
            {32769, new AttributeInformation(32769, "k_numItems", typeof(UInt32Attribute), 0,  
                true, false, false) },
            {32770, new AttributeInformation(32770, "k_triggerSelectText", typeof(StringAttribute), 0,  
                true, true, false) },
            {32771, new AttributeInformation(32771, "k_enabled", typeof(BoolAttribute), 0,  
                true, true, false) },
            {32772, new AttributeInformation(32772, "k_fontSize", typeof(EnumAttribute<FontSizeType>), 0,  
                true, true, false) },
            {32773, new AttributeInformation(32773, "k_controlItems", typeof(ListAttribute<ControlItemType>), 0,  
                true, true, false) },
            {32774, new AttributeInformation(32774, "k_label", typeof(StringAttribute), 0,  
                true, true, false) },
            {32775, new AttributeInformation(32775, "k_levelControl", typeof(TargetLevelAttributeType), 0,  
                true, true, false) },
            {32776, new AttributeInformation(32776, "k_logicOutNode", typeof(UInt32Attribute), 0,  
                true, true, false) },
            {32777, new AttributeInformation(32777, "k_logicIn", typeof(ListAttribute<BoolAttribute>), 0,  
                true, false, true) },
            {32778, new AttributeInformation(32778, "k_triggerSelect", typeof(BoolAttribute), 0,  
                false, true, false) },
        };
    /// <summary>
    /// Starts empty, so any service lookup on this block finds no entry.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>();
}

} // namespace
