using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AECInterface
{
	//! The following enumation lists the periodic modes of AEC.
	//!  No valid mode has been selected
	//!  No AEC
	//!  Telephone
	//!  VoIP
	//!  Teleconferencing video
	//!  CustomConferencing Mode
	public enum ConferencingMode
	{
		/// <summary>
		/// Value 0 marks no valid selection, as the comment above says.
		/// </summary>
		INVALID_CONFERENCINGMODE = 0x00000000,
		NONE = 0x00000001,
		TELEPHONE = 0x00000002,
		VOIP = 0x00000003,
		VIDEO = 0x00000004,
		CONF_MODE_CUSTOM = 0x00000005,
	}
	//!  The following enumation lists possible noise reduction modes.
	//!  No valid mode has been selected
	//!  No noise reduction
	//!  Low noise reduction
	//!  Medium noise reduction
	//!  High noise reduction
	//!  Custom Noise Reduction Mode
	public enum NoiseRedMode
	{
		/// <summary>
		/// OFF is 1, not 0; 0 means no valid mode.
		/// </summary>
		INVALID_NOISEREDMODE = 0x00000000,
		OFF = 0x00000001,
		LOW = 0x00000002,
		MED = 0x00000003,
		HIGH = 0x00000004,
		NOISE_RED_MODE_CUSTOM = 0x00000005,
	}
	/// <summary>
	/// The same IDs mean different attributes in other blocks: here 32770 is k_level, but k_gain in
	/// input blocks.
	/// </summary>
	public enum AttributesEnum
	{
		k_config = 32768,
		k_numChannels = 32769,
		k_level = 32770,
		k_levels = 32771,
		k_mute = 32772,
		k_mutes = 32773,
		k_invert = 32774,
		k_minLevel = 32775,
		k_maxLevel = 32776,
		k_confMode = 32777,
		k_aecEnable = 32778,
		k_tclSingleTalk = 32779,
		k_tclDoubleTalk = 32780,
		k_noiseMax = 32781,
		k_noiseMin = 32782,
		k_nlpHiding = 32783,
		k_doubleTalkThreshold = 32784,
		k_nrdMode = 32785,
		k_nrdMethod = 32786,
		k_nrdMinGain = 32787,
		k_nrdNoiseOffset = 32788,
		k_hpfBypass = 32789,
		k_hpfCutoff = 32790,
		k_preEmphasisSlope = 32791,
		k_targetLevel = 32792,
		k_maxGain = 32793,
		k_maxAttenuation = 32794,
		k_maxGainAdjRate = 32795,
		k_minThreshold = 32796,
		k_minSnr = 32797,
		k_holdTime = 32798,
		k_limiterEnable = 32799,
		k_speechMode = 32800,
		k_aecBypass = 32801,
		k_aecBypassAdaptiveFilter = 32802,
		k_aecAdaptOff = 32803,
		k_nlpOff = 32804,
		k_nrdOff = 32805,
		k_refLoopback = 32806,
		k_testLoopback = 32807,
		k_genSpkNse = 32808,
		k_agcBypass = 32809,
		k_aecReset = 32810,
		k_meters = 32811,
		k_levelPercent = 32812,
		k_levelMinMax = 32813,
		k_nlpMode = 32814,
	}
}
