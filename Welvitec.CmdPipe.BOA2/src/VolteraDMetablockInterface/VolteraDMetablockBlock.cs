/*
 * Describes one block type for the BlockInterface layer. It gives the block's DSPBlockType value,
 * a table of attributes keyed by numeric ID, each with a name and value type, and an empty service
 * table.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
namespace Welvitec.CmdPipe.BOA2.VolteraDMetablockInterface
{
public class VolteraDMetablockBlock : Block
{
    public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } =
        Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.VOLTERA_D_METABLOCK;

    /// <summary>
    /// Each key repeats the first AttributeInformation argument, so a new entry must keep the two
    /// numbers equal. The IDs run from 32768 to 32776.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes { get; } = new()
    {
        {32768, new AttributeInformation ( 32768 , "k_config" , typeof ( Configuration ) , 0, true, true , false ) },
        {32769, new AttributeInformation ( 32769 , "k_muteAll" , typeof ( BoolAttribute ) , 0, true, true , true ) },
        {32770, new AttributeInformation ( 32770 , "k_powerProfile" , typeof ( EnumAttribute<Welvitec.CmdPipe.BOA2.SharedTypes.PowerProfileType>  ) , 0, true, true , false ) },
        {32771, new AttributeInformation ( 32771 , "k_backUpAnalogInputs" , typeof ( UInt32Attribute ) , 1, true, true , false ) },
        {32772, new AttributeInformation ( 32772 , "k_outputClip" , typeof ( BoolAttribute ) , 1, true, false , false ) },
        {32773, new AttributeInformation ( 32773 , "k_ampWarning" , typeof ( BoolAttribute ) , 0, true, false , true ) },
        {32774, new AttributeInformation ( 32774 , "k_ampFault" , typeof ( BoolAttribute ) , 0, true, false , true ) },
        {32775, new AttributeInformation ( 32775 , "k_lowPowerSetting" , typeof ( EnumAttribute<Welvitec.CmdPipe.BOA2.SharedTypes.LowPowerSettingType>  ) , 0, true, true , false ) },
        {32776, new AttributeInformation ( 32776 , "k_numChannels" , typeof ( UInt32Attribute ) , 0, true, false , false ) }
    };

    /// <summary>
    /// No services are declared, so every lookup in this table finds nothing.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get; } = new()
    {
    };

}
}
