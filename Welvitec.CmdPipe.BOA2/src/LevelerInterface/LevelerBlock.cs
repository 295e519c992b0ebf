/*
 * Defines the leveler kind of Block by overriding its class-level tables, with no behaviour of its
 * own. BlockType reports LEVELER. Attributes maps each AttributesEnum value, cast to int, to an
 * AttributeInformation that repeats the same key as its first argument, followed by the name and
 * the value type. k_config carries a Configuration, and the single settings use FloatAttribute,
 * BoolAttribute, StringAttribute, UInt32Attribute or a ListAttribute of FloatAttribute. Services
 * is empty, so this class adds no services.
 */
using System;
using System.Collections.Generic; // for LIST, etc

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.MethodArgument;
namespace Welvitec.CmdPipe.BOA2.LevelerInterface
{
	/// <summary>
	/// Each instance builds its own Attributes and Services dictionaries from the auto-property
	/// initializers, so changing one instance's table leaves the others alone. A new entry needs a
	/// key that matches the first AttributeInformation argument.
	/// </summary>
	public class LevelerBlock : Block
	{
        /*=============================================================================*/
        /*                       Define Block-Class attributes                         */
        /*=============================================================================*/
		public override DSPBlockType BlockType { get; } = DSPBlockType.LEVELER;


		/// <inheritdoc/>
        /// <remarks>Defines the BLOCK LEVEL ATTRIBUTES of the block subclass</remarks>
		public override Dictionary<Int32, AttributeInformation> Attributes { get; } = new Dictionary<Int32, AttributeInformation>
		{
			[(int)AttributesEnum.k_config] = new AttributeInformation((int)AttributesEnum.k_config, "k_config", typeof(Configuration), 0, true, true, false),
			[(int)AttributesEnum.k_threshold] = new AttributeInformation((int)AttributesEnum.k_threshold, "k_threshold", typeof(FloatAttribute), 0, true, true, false),
			[(int)AttributesEnum.k_responseTime] = new AttributeInformation((int)AttributesEnum.k_responseTime, "k_responseTime", typeof(FloatAttribute), 0, true, true, false),
			[(int)AttributesEnum.k_bypass] = new AttributeInformation((int)AttributesEnum.k_bypass, "k_bypass", typeof(BoolAttribute), 0, true, true, false),
			[(int)AttributesEnum.k_gainReductionLevel] = new AttributeInformation((int)AttributesEnum.k_gainReductionLevel, "k_gainReductionLevel", typeof(FloatAttribute), 0, true, false, true),
			[(int)AttributesEnum.k_label] = new AttributeInformation((int)AttributesEnum.k_label, "k_label", typeof(StringAttribute), 0, true, true, false),
			[(int)AttributesEnum.k_gainReduction] = new AttributeInformation((int)AttributesEnum.k_gainReduction, "k_gainReduction", typeof(FloatAttribute), 1, true, false, true),
			[(int)AttributesEnum.k_allGainReduction] = new AttributeInformation((int)AttributesEnum.k_allGainReduction, "k_allGainReduction", typeof(ListAttribute<FloatAttribute>), 0, true, false, true),
			[(int)AttributesEnum.k_numChannels] = new AttributeInformation((int)AttributesEnum.k_numChannels, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false),
		};


		/// <inheritdoc/>
        /// <remarks>Defines the Reset and Status functions of the block subclass</remarks>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
		{
		};


		/// <summary>
		/// The body is empty because the property initializers run before the base constructor, so
		/// BlockType, Attributes and Services are already set when Block's constructor runs.
		/// </summary>
		public LevelerBlock() : base()
		{
		}
	}
}
