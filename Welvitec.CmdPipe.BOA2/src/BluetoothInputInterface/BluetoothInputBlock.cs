/*
 * Describes a Bluetooth input DSP block to the shared Block machinery. It reports the block type
 * BLUETOOTH_INPUT, publishes a table of twelve attributes keyed by consecutive IDs 32768 through
 * 32779, and publishes an empty services table. Each attribute entry pairs a name and a value type
 * (float, bool, UInt32, list, configuration or min/max level) with a collection kind and three
 * flags. Both tables are property initializers, so each instance builds its own dictionaries.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Common;

namespace Welvitec.CmdPipe.BOA2.BluetoothInputInterface
{
    /// <summary>
    /// The class only overrides BlockType, Attributes and Services, so callers learn what the block
    /// supports solely through these tables. Each dictionary key repeats the ID passed as the first
    /// AttributeInformation argument, so a new attribute needs an unused key that matches that ID;
    /// adding a duplicate key makes the initializer throw when the block is constructed.
    /// </summary>
    public class BluetoothInputBlock : Block
    {
        /// <summary>
        /// Gets the type of the block to which this block belongs.
        /// </summary>
        public override DSPBlockType BlockType => DSPBlockType.BLUETOOTH_INPUT;

        /// <summary>
        /// A dictionary containing <code>AttributeInformation</code> objects for the block, indexed by their attribute IDs.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), AttributeCollectionType.List, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_level", typeof(FloatAttribute), AttributeCollectionType.Simple, true, true, true) },
            { 32770, new AttributeInformation(32770, "k_levels", typeof(ListAttribute<FloatAttribute>), AttributeCollectionType.List, true, false, true) },
            { 32771, new AttributeInformation(32771, "k_minLevel", typeof(FloatAttribute), AttributeCollectionType.Simple, true, true, false) },
            { 32772, new AttributeInformation(32772, "k_maxLevel", typeof(FloatAttribute), AttributeCollectionType.Simple, true, true, false) },
            { 32773, new AttributeInformation(32773, "k_levelMinMax", typeof(LevelMinMax), AttributeCollectionType.Simple, true, true, false) },
            { 32774, new AttributeInformation(32774, "k_levelPercent", typeof(FloatAttribute), AttributeCollectionType.Simple, true, true, false) },
            { 32775, new AttributeInformation(32775, "k_mute", typeof(BoolAttribute), AttributeCollectionType.Simple, true, true, true) },
            { 32776, new AttributeInformation(32776, "k_mutes", typeof(ListAttribute<BoolAttribute>), AttributeCollectionType.List, true, false, true) },
            { 32777, new AttributeInformation(32777, "k_peak", typeof(BoolAttribute), AttributeCollectionType.Simple, true, false, true) },
            { 32778, new AttributeInformation(32778, "k_peaks", typeof(ListAttribute<BoolAttribute>), AttributeCollectionType.List, true, false, true) },
            { 32779, new AttributeInformation(32779, "k_numChannels", typeof(UInt32Attribute), AttributeCollectionType.List, true, false, false) },
        };

        /// <summary>
        /// A dictionary containing <code>ServiceInformation</code> objects for the block, indexed by their service IDs.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }
}
