/*
 * Declares the AV router block: its DSP block type, an empty service table and six attributes with
 * ids 32768 to 32773, each keyed by its own id.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVRouterInterface
{
    public class AVRouterBlock : Block
    {
        public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.AV_ROUTER;

        /// <summary>
        /// 32768 uses this namespace's Configuration. 32769 and 32770 are UInt32Attribute with a
        /// fourth argument of 0, while 32771 is UInt32Attribute and 32772 and 32773 are
        /// StringAttribute, all three with a fourth argument of 1.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            { 32768,                new AttributeInformation(32768,                 "k_config",            typeof(Configuration),     0, true, true,  false) },
            { 32769,                new AttributeInformation(32769,                 "k_numInputs",         typeof(UInt32Attribute),   0, true,  false, false) },
            { 32770,                new AttributeInformation(32770,                 "k_numOutputs",        typeof(UInt32Attribute),   0, true,  false, false) },
            { 32771,                new AttributeInformation(32771,                 "k_input",             typeof(UInt32Attribute),   1, true,  true,  false) },
            { 32772,                new AttributeInformation(32772,                 "k_inputLabel",        typeof(StringAttribute),   1, true, true,  false) },
            { 32773,                new AttributeInformation(32773,                 "k_outputLabel",       typeof(StringAttribute),   1, true, true,  false) },
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
