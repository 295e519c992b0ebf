/**
 * VERSION 5.4.0.8
 * AUTOMATICALLY-GENERATED CLASS: DO NOT EDIT
 */
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.DanteInputInterface
{
    /// Dante Rx for devices with a MCard2/Local Dante
    public class DanteInputBlock : Block
    {
      public override DSPBlockType BlockType { get; } = DSPBlockType.DANTE_INPUT;
      public override Dictionary <int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
      {
         {0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false)},
         {0x8001, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
         {0x8002, new AttributeInformation(0x8002, "k_level", typeof(FloatAttribute), 1, true, true, true)},
         {0x8003, new AttributeInformation(0x8003, "k_mute", typeof(BoolAttribute), 1, true, true, true)},
         {0x8004, new AttributeInformation(0x8004, "k_invert", typeof(BoolAttribute), 1, true, true, false)},
         {0x8005, new AttributeInformation(0x8005, "k_channelName", typeof(StringAttribute), 1, true, true, false)},
         {0x8006, new AttributeInformation(0x8006, "k_peak", typeof(BoolAttribute), 1, true, false, true)},
         {0x8007, new AttributeInformation(0x8007, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
         {0x8008, new AttributeInformation(0x8008, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)},
         {0x8009, new AttributeInformation(0x8009, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)},
         {0x800a, new AttributeInformation(0x800a, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
         {0x800b, new AttributeInformation(0x800b, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)},
         {0x800c, new AttributeInformation(0x800c, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)},
         {0x800d, new AttributeInformation(0x800d, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false)},
         {0x800e, new AttributeInformation(0x800e, "k_faultOnInactive", typeof(BoolAttribute), 1, true, true, true)},
         {0x800f, new AttributeInformation(0x800f, "k_faultOnInactives", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
      };
      public override Dictionary <int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation> {};
      public DanteInputBlock()
      {
      }
   }
}
