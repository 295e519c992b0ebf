using System;
using System.Collections.Generic; // for LIST, etc

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.MethodArgument;
namespace Welvitec.CmdPipe.BOA2.LevelerInterface
{
	/// <summary>
	/// Declares the leveler's block type and attribute table for the shared Block base. The leveler
	/// has no reset or status services.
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
			[(int)BlockAttribute.ATTR_CONFIG] = new AttributeInformation((int)BlockAttribute.ATTR_CONFIG, "k_config", typeof(Configuration), 0, true, true, false),
			[(int)BlockAttribute.ATTR_THRESHOLD] = new AttributeInformation((int)BlockAttribute.ATTR_THRESHOLD, "k_threshold", typeof(FloatAttribute), 0, true, true, false),
			[(int)BlockAttribute.ATTR_RESPONSE_TIME] = new AttributeInformation((int)BlockAttribute.ATTR_RESPONSE_TIME, "k_responseTime", typeof(FloatAttribute), 0, true, true, false),
			[(int)BlockAttribute.ATTR_BYPASS] = new AttributeInformation((int)BlockAttribute.ATTR_BYPASS, "k_bypass", typeof(BoolAttribute), 0, true, true, false),
			[(int)BlockAttribute.ATTR_GAIN_REDUCTION_LEVEL] = new AttributeInformation((int)BlockAttribute.ATTR_GAIN_REDUCTION_LEVEL, "k_gainReductionLevel", typeof(FloatAttribute), 0, true, false, true),
			[(int)BlockAttribute.ATTR_GAIN_REDUCTION_LABEL] = new AttributeInformation((int)BlockAttribute.ATTR_GAIN_REDUCTION_LABEL, "k_label", typeof(StringAttribute), 0, true, true, false),
			[(int)BlockAttribute.ATTR_ALL_GAIN_REDUCTION] = new AttributeInformation((int)BlockAttribute.ATTR_ALL_GAIN_REDUCTION, "k_gainReduction", typeof(FloatAttribute), 1, true, false, true),
			[(int)BlockAttribute.ATTR_CHANNEL_GAIN_REDUCTION] = new AttributeInformation((int)BlockAttribute.ATTR_CHANNEL_GAIN_REDUCTION, "k_allGainReduction", typeof(ListAttribute<FloatAttribute>), 0, true, false, true),
			[(int)BlockAttribute.ATTR_NUM_CHANNELS] = new AttributeInformation((int)BlockAttribute.ATTR_NUM_CHANNELS, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false),
		};


		/// <inheritdoc/>
        /// <remarks>Defines the Reset and Status functions of the block subclass</remarks>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
		{
		};


		public LevelerBlock() : base()
		{
		}
	}
}
