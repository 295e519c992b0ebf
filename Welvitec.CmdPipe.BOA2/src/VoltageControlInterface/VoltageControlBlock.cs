/*
 * Describes the voltage control DSP block: its block type and the four attributes it exposes,
 * keyed 32768 to 32771, with no services. Inside this namespace, Configuration and LevelCommand
 * resolve to the wire records defined alongside it. So k_config carries the whole configuration
 * and k_channelConfig carries a single LevelCommand.
 */
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.VoltageControlInterface
{
    public class VoltageControlBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.VOLTAGE_CONTROL;

        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
            {32770, new AttributeInformation(32770, "k_channelConfig", typeof(LevelCommand), 1, true, true, false)},
            {32771, new AttributeInformation(32771, "k_label", typeof(StringAttribute), 1, true, true, false)},
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };
    }

}
