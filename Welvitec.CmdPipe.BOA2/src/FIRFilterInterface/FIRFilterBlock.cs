/*
 * Describes the FIR filter block type: its block-type code, a table of five attributes keyed by
 * numeric ID, and no services.
 */
using System.Collections.Generic;


namespace Welvitec.CmdPipe.BOA2.FIRFilterInterface {
	public class FIRFilterBlock : Block {
		override public Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.FIR_FILTER;
		/// <summary>
		/// Each key repeats the ID passed as the first AttributeInformation argument. The config
		/// attribute maps to the Configuration class, and the others map to single-value or list
		/// attribute types.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
			{
				{32768, new AttributeInformation (32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.FIRFilterInterface.Configuration), 0,				true ,true,false)},
				{32769, new AttributeInformation (32769, "k_numFilterCoefs", typeof(UInt32Attribute), 0,				true ,false,false)},
				{32770, new AttributeInformation (32770, "k_filterCoefs", typeof(ListAttribute <FloatAttribute>), 0,				true ,false,false)},
				{32771, new AttributeInformation (32771, "k_bypass", typeof(BoolAttribute), 0,				true ,true,false)},
				{32772, new AttributeInformation (32772, "k_numChannels", typeof(UInt32Attribute), 0,				true ,false,false)}
			};
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
			{
			};
	}
}
