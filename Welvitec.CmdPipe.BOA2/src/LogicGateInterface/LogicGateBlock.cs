/*
 * Describes the logic gate block type to shared block code: its DSPBlockType tag, its attribute
 * table, and an empty service table. Attribute 32768 carries the gate's Configuration from this
 * namespace; the other two hold 32-bit unsigned counts.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.Util;
using Welvitec.CmdPipe.BOA2.Common;
using Welvitec.CmdPipe.BOA2.Fault;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.LogicGateInterface
{
    public class LogicGateBlock : Block
    {
        /// <summary>
        /// Fixed for every instance, so all logic gate blocks report LOGIC_GATE.
        /// </summary>
        public override DSPBlockType BlockType { get;} = DSPBlockType.LOGIC_GATE;

        /// <summary>
        /// Each key repeats the id passed as the first constructor argument, so a lookup by id and
        /// the entry's own id always agree; k_config differs from the count attributes only in its
        /// type and in its second boolean being true.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } =
                      new Dictionary<int, AttributeInformation>
                                             {{32768, new AttributeInformation(
                                                        32768,
                                                        "k_config",
                                                        typeof(Configuration),
                                                        0,
                                                        true,
                                                        true,
                                                        false)},
						     {32769, new AttributeInformation(
                                                        32769,
                                                        "k_numInputs",
                                                        typeof(UInt32Attribute),
                                                        0,
                                                        true,
                                                        false,
                                                        false)},
						     {32770, new AttributeInformation(
                                                        32770,
                                                        "k_numOutputs",
                                                        typeof(UInt32Attribute),
                                                        0,
                                                        true,
                                                        false,
                                                        false)}};

        public override Dictionary<int, ServiceInformation> Services { get; } =
                      new Dictionary<int, ServiceInformation>
                                             {};
    }
}
