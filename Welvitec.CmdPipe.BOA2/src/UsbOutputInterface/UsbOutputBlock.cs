/*
 * Declares the USB output block as a Block subclass whose behaviour is fully described by three
 * overridden tables: its block type, an attribute table and a service table. The attribute table
 * maps sixteen ids, 32768 through 32783, to AttributeInformation entries, each pairing the same id
 * with a name, the value type used for that attribute (for example Configuration, FloatAttribute
 * or ListAttribute<BoolAttribute>) and further numeric and boolean arguments. Each dictionary key
 * must equal the id passed as the entry's first argument, and the indexer-style initializer
 * silently keeps the last entry if a key repeats. The service table is empty.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.InstanceTagInterface;
using Welvitec.CmdPipe.BOA2.ResultCode;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.FileTransfer;
using Welvitec.CmdPipe.BOA2.UsbCommon;
using Welvitec.CmdPipe.BOA2.UsbOutputInterface;

namespace Welvitec.CmdPipe.BOA2.UsbOutputInterface
{
	/// <summary>
	/// Represents the dspblock block UsbOutput.
	/// </summary>
    public class UsbOutputBlock : Block
    {
		/// <summary>
		/// The body is empty because the getter-only auto-property initializers run on every
		/// construction before it, so each new block gets its own freshly built Attributes and
		/// Services dictionaries, and changing one block's table does not affect another block.
		/// </summary>
		public UsbOutputBlock() {}

		/// <summary>
		/// The type of this block.
		/// </summary>
		public override DSPBlockType BlockType { get; } = DSPBlockType.USB_OUTPUT;

		/// <summary>
		/// A table of this block's Attributes.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>{
			[32768] = new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false),
			[32769] = new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false),
			[32770] = new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, false),
			[32771] = new AttributeInformation(32771, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, false),
			[32772] = new AttributeInformation(32772, "k_minLevel", typeof(FloatAttribute), 1, true, true, false),
			[32773] = new AttributeInformation(32773, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false),
			[32774] = new AttributeInformation(32774, "k_mute", typeof(BoolAttribute), 1, true, true, false),
			[32775] = new AttributeInformation(32775, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, false),
			[32776] = new AttributeInformation(32776, "k_connected", typeof(BoolAttribute), 0, true, false, true),
			[32777] = new AttributeInformation(32777, "k_streaming", typeof(BoolAttribute), 0, true, false, true),
			[32778] = new AttributeInformation(32778, "k_hostVol", typeof(FloatAttribute), 1, true, false, true),
			[32779] = new AttributeInformation(32779, "k_hostMute", typeof(BoolAttribute), 1, true, false, true),
			[32780] = new AttributeInformation(32780, "k_hostMasterVol", typeof(FloatAttribute), 0, true, false, true),
			[32781] = new AttributeInformation(32781, "k_hostMasterMute", typeof(BoolAttribute), 0, true, false, true),
			[32782] = new AttributeInformation(32782, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false),
			[32783] = new AttributeInformation(32783, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false),
		};

		/// <summary>
		/// A table of this block's Services.
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>{
		};

	}
}
