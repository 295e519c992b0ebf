/*
 * Describes the TI_RECEIVE block type to the block framework with a fixed table of its attributes,
 * keyed by numeric ID, and an empty table of services.
 */
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.TIReceiveInterface
{
    public class TIReceiveBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.TI_RECEIVE;
        /// <summary>
        /// There are thirteen attributes with consecutive IDs from 32768 to 32780. Each dictionary
        /// key equals the first argument of its AttributeInformation. Each entry pairs the ID with
        /// a name and the type used to carry its value, such as Configuration, LevelMinMax, or a
        /// float, bool or uint wrapper.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
            {32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            {32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 0, true, true, false) },
            {32771, new AttributeInformation(32771, "k_ringLevel", typeof(FloatAttribute), 0, true, true, false) },
            {32772, new AttributeInformation(32772, "k_lec", typeof(BoolAttribute), 0, true, true, false) },
            {32773, new AttributeInformation(32773, "k_mute", typeof(BoolAttribute), 0, true, true, true) },
            {32774, new AttributeInformation(32774, "k_levelPercent", typeof(FloatAttribute), 0, true, true, false) },
            {32775, new AttributeInformation(32775, "k_ringLevelPercent", typeof(FloatAttribute), 0, true, true, false) },
            {32776, new AttributeInformation(32776, "k_minLevel", typeof(FloatAttribute), 0, true, true, false) },
            {32777, new AttributeInformation(32777, "k_maxLevel", typeof(FloatAttribute), 0, true, true, false) },
            {32778, new AttributeInformation(32778, "k_levelMinMax", typeof(LevelMinMax), 0, true, true, false) },
            {32779, new AttributeInformation(32779, "k_muteInternal", typeof(BoolAttribute), 0, true, false, true) },
            {32780, new AttributeInformation(32780, "k_levelInternal", typeof(FloatAttribute), 0, true, true, true) },
        };
        /// <summary>
        /// No services are registered, so any lookup by service ID in this table finds nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
