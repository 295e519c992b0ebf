/*
 * Describes the processing metablock to the block framework through its block type, a table of
 * attributes keyed by numeric id, and an empty service table. The attribute with id 32768 is
 * marshaled by the Configuration class in this namespace. The others use generic enum, bool and
 * nested list wrapper types.
 */
#pragma warning disable SA1402, SA1210, RCS1036, SA1024, SA1137, SA1101
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.ParleProcessingInterface
{
  public class ParleProcessingBlock : Block
  {
    public override DSPBlockType BlockType { get; } = DSPBlockType.PARLE_PROCESSING_METABLOCK;

    /// <summary>
    /// Each key repeats the first argument of its AttributeInformation, so the two must be kept
    /// equal when an entry is added or renumbered.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation> {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
        { 32769, new AttributeInformation(32769, "k_roomAcoustics", typeof(EnumAttribute<RoomAcousticsType>), 0, true, true, true) },
        { 32770, new AttributeInformation(32770, "k_mute", typeof(BoolAttribute), 0, true, true, true) },
        { 32771, new AttributeInformation(32771, "k_roomAcousticPresets", typeof(ListAttribute<ListAttribute<ListAttribute<ByteAttribute>>>), 0, true, true, true) },
        { 32772, new AttributeInformation(32772, "k_roomAcousticsWithoutPublishing", typeof(EnumAttribute<RoomAcousticsType>), 0, false, true, false) },
    };

    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation> {
    };
  }
}
