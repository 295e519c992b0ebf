/*
 * Declares the logic-output block type. It names its block type and maps five attribute ids to
 * descriptors giving each attribute's name, value type and flags, and whether it can be saved,
 * published or subscribed to.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Welvitec.CmdPipe.BOA2.LogicOutputInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.LogicOutputInterface
{
    /// <summary>
    /// Represents a Logic Output block.
    /// </summary>
        public class LogicOutputBlock : Block
        {
            /// <summary>
            /// Fixed type tag, the same for every instance of this block.
            /// </summary>
            public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.LOGIC_OUTPUT;

            /// <summary>
            /// Each key repeats the id passed as the first constructor argument, so both must
            /// change together. k_config uses this namespace's Configuration class; only k_config,
            /// k_invert and k_label are publishable, and none is subscribable.
            /// </summary>
            public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>() {
            {0x00008000, new AttributeInformation(0x00008000, "k_config", typeof(Configuration), 
                0, // attrFlags
                true, // saveable
                true, // publishable
                false // subscribable
            )},
            {0x00008001, new AttributeInformation(0x00008001, "k_numOutputs", typeof(UInt32Attribute), 
                0, // attrFlags
                true, // saveable
                false, // publishable
                false // subscribable
            )},
            {0x00008002, new AttributeInformation(0x00008002, "k_power", typeof(BoolAttribute), 
                0, // attrFlags
                true, // saveable
                false, // publishable
                false // subscribable
            )},
            {0x00008003, new AttributeInformation(0x00008003, "k_invert", typeof(BoolAttribute), 
                1, // attrFlags
                true, // saveable
                true, // publishable
                false // subscribable
            )},
            {0x00008004, new AttributeInformation(0x00008004, "k_label", typeof(StringAttribute), 
                1, // attrFlags
                true, // saveable
                true, // publishable
                false // subscribable
            )}
        };

            /// <summary>
            /// No services are declared; the table is empty.
            /// </summary>
            public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>() {
        };
}
}
