namespace Welvitec.CmdPipe.BOA2.CobraNetOutputInterface
{
	using System;
	using System.Text.Json;

	/// <summary>
	/// Summary description for CobraNetOutput  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,						// Array:CobraNetOutputConfig
        k_numChannels = 0x8001,					// u16
        k_level = 0x8002,						// vint16
        k_levels = 0x8003,						// FOR INTERNAL USE ONLY
        k_mute = 0x8004,						// bool
        k_mutes = 0x8005,						// FOR INTERNAL USE ONLY
        k_invert = 0x8006,						// bool
        k_minLevel = 0x8007,					// vint
        k_maxLevel = 0x8008,					// vint
        k_bundleNumber = 0x8009,				// u16
        k_multicast = 0x800A,					// Array:CobraNetMulticast
        k_enable = 0x800B,						// bool
        k_levelPercent = 0x800C,				// vintpercent
		k_levelMinMax = 0x800D					// Unknown structure, ignored for now
  }
}
