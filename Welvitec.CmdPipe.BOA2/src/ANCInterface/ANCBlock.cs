///////////////////////////////////////////////////////
//
// Defines and implements the following data type(s) :
//          Block subclass  Welvitec.CmdPipe.BOA2.ANCInterface.ANCBlock
//

using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.AttrSvc;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.ANCInterface;
using Welvitec.CmdPipe.BOA2.AncCommon;
namespace Welvitec.CmdPipe.BOA2.ANCInterface {
    /// <summary>
    /// Describes an ANC block to the rest of the pipe by overriding Block's three members: a fixed
    /// block type, an attribute table keyed by numeric id, and an empty service table.
    /// </summary>
    public class ANCBlock : Block {

        /// <summary>
        /// Initialised once per instance and has no setter, so every ANCBlock reports the same type
        /// for its whole life.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.ANC;
        /// <summary>
        /// Each key repeats the id passed as the first AttributeInformation argument, so a lookup
        /// by key and the entry's own id always agree. The 18 ids run without gaps from 32768 to
        /// 32785. The names from k_ambThreshold to k_minGain follow the same order as the fields of
        /// PerChannelAttrs. k_meters is the only entry whose last flag is true. When adding an
        /// entry, keep its key and first argument identical.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation> {
{32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
{32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
{32770, new AttributeInformation(32770, "k_ambThreshold", typeof(FloatAttribute), 1, true, true, false)},
{32771, new AttributeInformation(32771, "k_rt60", typeof(FloatAttribute), 1, true, true, false)},
{32772, new AttributeInformation(32772, "k_ratio", typeof(FloatAttribute), 1, true, true, false)},
{32773, new AttributeInformation(32773, "k_maxGain", typeof(FloatAttribute), 1, true, true, false)},
{32774, new AttributeInformation(32774, "k_responseTimeUp", typeof(FloatAttribute), 1, true, true, false)},
{32775, new AttributeInformation(32775, "k_responseTimeDown", typeof(FloatAttribute), 1, true, true, false)},
{32776, new AttributeInformation(32776, "k_bypass", typeof(BoolAttribute), 1, true, true, false)},
{32777, new AttributeInformation(32777, "k_meterResponseTime", typeof(FloatAttribute), 1, true, true, false)},
{32778, new AttributeInformation(32778, "k_clipThreshold", typeof(FloatAttribute), 1, true, true, false)},
{32779, new AttributeInformation(32779, "k_clipReleaseTime", typeof(FloatAttribute), 1, true, true, false)},
{32780, new AttributeInformation(32780, "k_noiseFloor", typeof(FloatAttribute), 1, true, true, false)},
{32781, new AttributeInformation(32781, "k_weighting", typeof(EnumAttribute<WeightingMode>), 1, true, true, false)},
{32782, new AttributeInformation(32782, "k_maxGainRateUp", typeof(FloatAttribute), 1, true, true, false)},
{32783, new AttributeInformation(32783, "k_maxGainRateDown", typeof(FloatAttribute), 1, true, true, false)},
{32784, new AttributeInformation(32784, "k_minGain", typeof(FloatAttribute), 1, true, true, false)},
{32785, new AttributeInformation(32785, "k_meters", typeof(ANCMeters), 1, true, false, true)}
        };

        /// <summary>
        /// Left empty, so the block declares no services; new entries would be keyed by id the same
        /// way as Attributes.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>() {
        };
    } // end of block subclass
} // end of namespace
