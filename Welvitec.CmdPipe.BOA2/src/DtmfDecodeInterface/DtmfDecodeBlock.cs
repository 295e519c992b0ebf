// This is an automatically generated file, do not hand edit!!
// Generated from: doc/schemas/qsys/DTMFDecodeInterface.json

using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.DtmfDecodeInterface
{
    /// <summary>
    /// Ties the DTMF decode block type to its attribute table and its service table, each keyed by
    /// numeric ID.
    /// </summary>
    public class DtmfDecodeBlock: Block
    {

        public override DSPBlockType BlockType { get; } = DSPBlockType.DTMF_DECODE;

        /// <summary>
        /// Each key must repeat the first constructor argument, and a duplicate key makes the
        /// initializer throw ArgumentException; 32768 carries the whole Configuration struct while
        /// 32769–32773 name its fields one by one; k_dtmfs and k_numChannels are the only entries
        /// whose last three flags differ from true, true, false.
        /// </summary>
        public override Dictionary<int,AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(DtmfDecodeInterface.Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_enableLogic", typeof(BoolAttribute), 0, true, true, false)},
            {32770, new AttributeInformation(32770, "k_outputMinLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32771, new AttributeInformation(32771, "k_outputMaxLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32772, new AttributeInformation(32772, "k_outputLevel", typeof(FloatAttribute), 0, true, true, false)},
            {32773, new AttributeInformation(32773, "k_squelchGain", typeof(FloatAttribute), 0, true, true, false)},
            {32774, new AttributeInformation(32774, "k_dtmfs", typeof(StringAttribute), 0, true, false, true)},
            {32775, new AttributeInformation(32775, "k_outputLevelPercent", typeof(FloatAttribute), 0, true, true, false)},
            {32776, new AttributeInformation(32776, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
        };

        /// <summary>
        /// One service, k_clear with ID 4097, declared with an empty parameter list.
        /// </summary>
        public override Dictionary<int,ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
            {4097, new ServiceInformation(4097, "k_clear", new List<ServiceParameters>())},
        };

    }
}
