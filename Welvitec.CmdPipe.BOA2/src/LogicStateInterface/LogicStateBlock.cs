using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.ControlObject;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.LogicStateInterface
{
	/// <summary>
	/// LogicStateBlock
	/// </summary>
	/// <remarks>
	/// { "LogicState", 40970, { { "VALUE", "LOGIC_CONFIG 32769" }, { "VALUE", "BOOL 32768 READONLY" }, { "VALUE", "STRING 32770 CONFIGURABLE" }, { "VALUE", "LIST 32771 BOOL READONLY" }, { "VALUE", "UINT32 32772 READONLY" } } }
	/// </remarks>
	public class LogicStateBlock : Block
	{
		/// <summary>
		/// Block type code
		/// </summary>
		public override DSPBlockType BlockType { get; } = DSPBlockType.LOGIC_STATE;

		/// <summary>
		/// attributes
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
		{
			{ 32768, new AttributeInformation(32768, "k_state", typeof(BoolAttribute), 1, true, true, true) },
			{ 32769, new AttributeInformation(32769, "k_config", typeof(Configuration), 0, true, true, false) },
			{ 32770, new AttributeInformation(32770, "k_label", typeof(StringAttribute), 1, true, true, false) },
			{ 32771, new AttributeInformation(32771, "k_states", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
			{ 32772, new AttributeInformation(32772, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
		};

		/// <summary>
		/// services
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
		{
		};
	}
}
