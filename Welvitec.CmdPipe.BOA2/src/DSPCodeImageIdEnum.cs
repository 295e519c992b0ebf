namespace Welvitec.CmdPipe.BOA2
{
	//! (DEFAULT) Do not use
	//! Boot Loader
	//! Primary
	//! Default
	//! Aec
	//! Anc
	//! Renvidex Mini DSP
	//! Renvidex Mini AEC
	//! Quantum Audio
	//! TDQ Load Mon
	//! Sockeye AEC
	//! Abyss Amp
	//! Diesel
	//! Drifter Ceiling
	//! Drifter Table
	//! Workhorse Core
	//! Workhorse AEC
	//! Maize
	public enum DSPCodeImageIdEnum
	{
		INVALID_DSPCODEIMAGEIDENUM = 0x0,
		DSP_CODE_IMAGE_BOOT_LOADER = 0x1,
		DSP_CODE_IMAGE_PRIMARY = 0x2,
		/// <summary>
		/// Shares the value 2 with PRIMARY, so converting 2 to a name may give either one.
		/// </summary>
		DSP_CODE_IMAGE_DEFAULT = 0x2,
		DSP_CODE_IMAGE_AEC = 0x3,
		DSP_CODE_IMAGE_ANC = 0x4,
		DSP_CODE_IMAGE_TMINI_DSP = 0x5,
		DSP_CODE_IMAGE_TMINI_AEC = 0x6,
		DSP_CODE_IMAGE_QUANTUM_AUDIO = 0x7,
		DSP_CODE_IMAGE_TDQ_LOAD_MON = 0x8,
		DSP_CODE_IMAGE_SOCKEYE_AEC = 0x9,
		DSP_CODE_IMAGE_ABYSS = 0xA,
		DSP_CODE_IMAGE_DIESEL = 0xB,
		DSP_CODE_IMAGE_DRIFTER_CEILING = 0xC,
		DSP_CODE_IMAGE_DRIFTER_TABLE = 0xD,
		DSP_CODE_IMAGE_WORKHORSE_CORE = 0xE,
		DSP_CODE_IMAGE_WORKHORSE_AEC = 0xF,
		/// <summary>
		/// The order matches the comment list above, with Primary and Default sharing one value.
		/// </summary>
		DSP_CODE_IMAGE_MAIZE = 0x10,
	}
}
