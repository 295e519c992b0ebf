namespace Welvitec.CmdPipe.BOA2.DanteInputInterface
{
	using System;
	using System.Text.Json;

	/// <summary>
	/// Summary description for DanteInputInterface  class
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 0x8000,
		k_numChannels = 0x8001,
		k_level = 0x8002,
		k_mute = 0x8003,
		k_invert = 0x8004,
		k_channelName = 0x8005,
		k_peak = 0x8006,
		k_peaks = 0x8007,
		k_levelPercent = 0x8008,
		k_levels = 0x8009,
		k_mutes = 0x800a,
		k_minLevel = 0x800b,
		k_maxLevel = 0x800c,
		k_levelMinMax = 0x800D,
		/// <summary>
		/// The singular and plural fault attributes are paired in the same way as k_level/k_levels
		/// and k_mute/k_mutes.
		/// </summary>
		k_faultOnInactive = 0x800E,		// Array:DanteInputActivity
		k_faultOnInactives = 0x800F,	// FOR INTERNAL USE ONLY
  }
}
