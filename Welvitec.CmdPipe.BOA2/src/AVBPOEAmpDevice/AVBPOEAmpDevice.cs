namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice
{
	//! Enumeration for the clip altert the user has when clips occur
	//field name: CLIP_NONE=1
	//field name: CLIP_CLIPPING=2
	public enum ClipValue
	{
		/// <summary>
		/// 0 is invalid; the real values start at 1.
		/// </summary>
		INVALID_CLIPVALUE = 0x00000000,
		CLIP_NONE = 0x00000001,
		CLIP_CLIPPING = 0x00000002,
	}
	//! Enumeration for the amplifier thermal protection warning
	//field name: THERMAL_NONE=0
	//field name: THERMAL_WARNING=1
	//field name: THERMAL_FAULT=2
	public enum AmpThermalFaultValue
	{
		/// <summary>
		/// Unlike the other enums here, this one starts at 0 with no invalid value, so
		/// default(AmpThermalFaultValue) is THERMAL_NONE.
		/// </summary>
		THERMAL_NONE = 0,
		THERMAL_WARNING,
		THERMAL_FAULT,
	}
	//! Enumeration for the protection value
	//field name: PROTECTION_NONE=1
	//field name: PROTECTION_LIMITING=2
	//field name: PROTECTION_MUTED=3
	public enum ProtectionValue
	{
		/// <summary>
		/// 0 is invalid; PROTECTION_NONE is 1.
		/// </summary>
		INVALID_PROTECTIONVALUE = 0x00000000,
		PROTECTION_NONE = 0x00000001,
		PROTECTION_LIMITING = 0x00000002,
		PROTECTION_MUTED = 0x00000003,
	}
	//! For message IDs passed in the SendPlaybackMessage service
	public enum LocalAudioPlaybackMessageIDs
	{
		INVALID_LOCALAUDIOPLAYBACKMESSAGEIDS = 0x00000000,
		AudibleLocate = 0x00000001,
		WelvitecSonicLogo = 0x00000002,
		LaunchPleaseWait = 0x00000003,
		/// <summary>
		/// Combined values name two messages played in sequence.
		/// </summary>
		WelvitecSonicLogo_LaunchPleaseWait = 0x00000004,
		LaunchError = 0x00000005,
		LaunchWebpage = 0x00000006,
		LaunchError_LaunchWebpage = 0x00000007,
	}
	// ENUM
	//field name: LOAD_8_OHMS=0
	//field name: LOAD_4_OHMS=1
	public enum LoadImpedanceValue
	{
		/// <summary>
		/// Starts at 0, so the default value is the 8 ohm load.
		/// </summary>
		LOAD_8_OHMS = 0,
		LOAD_4_OHMS,
	}
}
