/*
 * Describes a block of type PARTITION_CONNECTOR_AUDIO_TX purely as fixed data: an attribute table
 * and an empty service table.
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.PartitionConnectorInputInterface {
    public class PartitionConnectorInputBlock : Block {

	public override DSPBlockType BlockType { get; } = DSPBlockType.PARTITION_CONNECTOR_AUDIO_TX;

	/// <summary>
	/// Each key repeats the id given to its AttributeInformation; id 32768 carries a whole
	/// Configuration, the others single values or byte lists.
	/// </summary>
	public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>{
	    { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
	    { 32769, new AttributeInformation(32769, "k_streamName", typeof(StringAttribute), 1, true, true, false) },
	    { 32770, new AttributeInformation(32770, "k_format", typeof(EnumAttribute<AVBTypes.DataFormat>), 1, true, false, false) },
	    { 32771, new AttributeInformation(32771, "k_streamIdSuffix", typeof(UShortAttribute), 1, true, true, false) },
	    { 32772, new AttributeInformation(32772, "k_primaryMacAddr", typeof(ListAttribute<ByteAttribute>), 1, true, true, false) },
	    { 32773, new AttributeInformation(32773, "k_secondaryMacAddr", typeof(ListAttribute<ByteAttribute>), 1, true, true, false) }

	};

	public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>{
	};

        public PartitionConnectorInputBlock() { 
	}
    }

}
