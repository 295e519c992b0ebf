/*
 * Describes the logic meter block type to shared block code: its DSPBlockType tag, a table of five
 * attributes keyed by id, and an empty service table. The attributes include a single boolean, a
 * list of booleans, a string label, a channel count, and the meter's Configuration from this
 * namespace. The keys run consecutively from 32768, and each key repeats the id given as the
 * entry's first argument.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.Util;
using Welvitec.CmdPipe.BOA2.Common;
using Welvitec.CmdPipe.BOA2.Fault;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.LogicMeterInterface
{
    public class LogicMeterBlock : Block
    {
        /// <summary>
        /// Fixed for every instance, so all logic meter blocks report LOGIC_METER.
        /// </summary>
        public override DSPBlockType BlockType { get;} = DSPBlockType.LOGIC_METER;

        /// <summary>
        /// Entries differ only in their arguments: k_state and k_label pass 1 as the fourth
        /// argument where the others pass 0, k_config and k_label set the second boolean, and
        /// k_state and k_states set the third. Any new entry's key must equal its first argument,
        /// or lookups by id and the entry's own id will disagree.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } =
                      new Dictionary<int, AttributeInformation>
                                             {{32768, new AttributeInformation(
                                                        32768,
                                                        "k_state",
                                                        typeof(BoolAttribute),
                                                        1,
                                                        true,
                                                        false,
                                                        true)},
						     {32769, new AttributeInformation(
                                                        32769,
                                                        "k_config",
                                                        typeof(Configuration),
                                                        0,
                                                        true,
                                                        true,
                                                        false)},
						     {32770, new AttributeInformation(
                                                        32770,
                                                        "k_states",
                                                        typeof(ListAttribute<BoolAttribute>),
                                                        0,
                                                        true,
                                                        false,
                                                        true)},
						     {32771, new AttributeInformation(
                                                        32771,
                                                        "k_label",
                                                        typeof(StringAttribute),
                                                        1,
                                                        true,
                                                        true,
                                                        false)},
						     {32772, new AttributeInformation(
                                                        32772,
                                                        "k_numChannels",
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
