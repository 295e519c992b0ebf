namespace Welvitec.CmdPipe.BOA2.DanteOutputInterface
{
	using System;
	using System.Text.Json;

	/// <summary>
	/// Summary description for DanteOutputInterface  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,						// Array:DanteOutputConfig
        k_numChannels = 0x8001,					// u16
        k_level = 0x8002,						// vint16
        k_levels = 0x8003,						// vint16
		k_mute = 0x8004,						// bool
		k_mutes = 0x8005,						// FOR INTERNAL USE ONLY
		k_invert = 0x8006,						// bool
		k_channelName = 0x8007,					// string
		k_levelPercent = 0x8008,				// vint
		k_minLevel = 0x8009,					// vint
		k_maxLevel = 0x800A,					// vint
		k_levelMinMax = 0x800B,					// Unknown structure, ignored for now
		k_faultOnInactive = 0x800C,				// Array:DanteInputActivity
		k_faultOnInactives = 0x800D,			// FOR INTERNAL USE ONLY
	}
}
