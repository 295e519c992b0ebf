namespace Welvitec.CmdPipe.BOA2.DanteMicInterface
{
	using System;
	using System.Text.Json;

	/// <summary>
	/// Summary description for DanteInput  class
	/// </summary>
	public enum AttributesEnum
	{
		/// <summary>
		/// The codes marked FOR INTERNAL USE ONLY are interleaved among public ones, so the numbers
		/// run on without gaps. Adding an attribute means appending at 0x801e, not renumbering.
		/// </summary>
		k_config = 0x8000,				// Array:DanteMicConfig
		k_numChannels = 0x8001,			// u16
		k_numLogicInputs = 0x8002,		// i32
		k_enableLogicOutputs = 0x8003,	// bool
		/// <summary>
		/// These carry u8 values of the MicrophoneMode and MicrophoneLEDLogic enums in DanteTypes;
		/// a model enum is not among the files here.
		/// </summary>
		k_micModel = 0x8004,			// u8: MicrophoneModel
		k_micMode = 0x8005,				// u8: MicrophoneMode
		k_ledLogic = 0x8006,			// u8: MicrophoneLEDLogic 
		k_gain = 0x8007,				// vint
		k_lowCut = 0x8008,				// u32
		k_mute = 0x8009,				// bool
		k_mutes = 0x800a,				// FOR INTERNAL USE ONLY
		k_level = 0x800b,				// vint
		k_levels = 0x800c,				// FOR INTERNAL USE ONLY
		k_minLevel = 0x800d,			// vint
		k_maxLevel = 0x800e,			// vint
		k_levelMinMax = 0x800f,			// Unknown structure, ignored for now
		k_levelPercent = 0x8010,		// vint
		k_invert = 0x8011,				// bool
		k_peak = 0x8012,				// vint
		k_peaks = 0x8013,				// FOR INTERNAL USE ONLY
		k_micMute = 0x8014,				// bool
		k_micMutes = 0x8015,			// FOR INTERNAL USE ONLY
		k_channelName = 0x8016,			// string
		k_deviceName = 0x8017,			// string
		k_deviceNames = 0x8018,			// FOR INTERNAL USE ONLY
		k_locateMode = 0x8019,			// FOR INTERNAL USE ONLY
		k_phantomPower = 0x801a,		// FOR INTERNAL USE ONLY
		k_controlIPAddress = 0x801b,	// FOR INTERNAL USE ONLY
		k_faultOnInactive = 0x801c,		// Array:DanteInputActivity
		k_faultOnInactives = 0x801D,	// FOR INTERNAL USE ONLY
  }
}
