/*
 * Describes the preset control block type: its block type code, a table of four attributes keyed
 * by numeric ID, and an empty service table. Each attribute entry gives a name and a value class.
 * The k_config attribute carries the Configuration class that packs presets and logic inputs,
 * while the other three carry UInt32Attribute values.
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.PresetControlInterface
{
    public class PresetControlBlock : Block
    { 
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; }
            = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.PRESET_CONTROL;

        /// <summary>
        /// Each key repeats the ID given as the first AttributeInformation argument, so a lookup by
        /// key and the entry's own ID agree.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; }
            = new Dictionary<int, AttributeInformation>
            {
                {
                    32768,
                    new AttributeInformation(32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.PresetControlInterface.Configuration), 0, true, true, false)
                },
                {
                    32769,
                    new AttributeInformation(32769, "k_preset", typeof(UInt32Attribute), 1, true, true, false)
                },
                {
                    32770,
                    new AttributeInformation(32770, "k_lastRecalledPreset", typeof(UInt32Attribute), 0, false, true, false)
                },
                {
                    32771,
                    new AttributeInformation(32771, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)
                }};

        /// <summary>
        /// No services are declared, so this block exposes attributes only.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; }
            = new Dictionary<int, ServiceInformation>
            {
            };
    } // class PresetControlBlock

} // namespace Welvitec.CmdPipe.BOA2.PresetControlInterface
