/*
 * Describes the router block: its block type and a table of attributes keyed by numeric ID, each
 * giving a name and the class that carries its value. The whole configuration travels as a
 * Configuration, and the input and output counts, the input selection and the labels are listed as
 * separate attributes. The block defines no services.
 */
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.RouterInterface
{
    /// <summary>
    /// Block Router
    /// </summary>
    public class RouterBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.ROUTER;

        /// <summary>
        /// Each key repeats the first constructor argument, and the IDs run consecutively from
        /// 32768.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {   {32768, new AttributeInformation( 32768,"k_config", typeof(Configuration), 0, true, true, false)  },
            {32769, new AttributeInformation( 32769,"k_numInputs", typeof(UInt32Attribute), 0, true, false, false)  },
            {32770, new AttributeInformation( 32770,"k_numOutputs", typeof(UInt32Attribute), 0, true, false, false)  },
            {32771, new AttributeInformation( 32771,"k_input", typeof(UInt32Attribute), 1, true, true, true)  },
            {32772, new AttributeInformation( 32772,"k_inputLabel", typeof(StringAttribute), 1, true, true, false)  },
            {32773, new AttributeInformation( 32773,"k_outputLabel", typeof(StringAttribute), 1, true, true, false)  }
        };
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
