namespace Welvitec.CmdPipe.BOA2
{
	//! (DEFAULT) Invalid task type
	//! Input
	//! Output
	//! Router
	//! Level Controller
	//! Meter
	//! Biquad filter (classic 63-bit fixed point)
	//! Biquad filter (SIMD BuGS)
	//! Matrix Mixer
	//! Matrix Mixer (Aux)
	//! Gating Auto Mixer
	//! Gain Sharing Auto Mixer
	//! Channel combiner
	//! Compression/Limiting
	//! Ducker
	//! AGC
	//! External Delay
	//! Tone generator
	//! Noise generator
	//! Acoustic Echo Cancelation
	//! Ref for Acoustic Echo Cancelation
	//! Anc
	//! Feedback Suppression
	//! DTMF Decoder
	//! On Chip Sample Rate Convertor
	//! Biquad Filter (classic 63-bit fixed point) Pre and Post Scale
	//! Internal Delay
	//! FIR Filter.
	//! 96 Kilohertz buffer converter.
	//! A high speed, fast responding feed-forward peak limiter.
	//! Internal Multi-Tap Delay
	//! A lightweight version of classic Compressor/Limiter
	//! Signal Presence Streamer.
	//! Long Chirp Generator TX
	//! Long Chirp Generator RX
	//! Unified IIR filter.
	//! Echo Suppressing AEC
	//! Beamformer
	//! Noise Remover Task Type
	//! Amp Metric Reporting Task
	//! Mute Button Level Control
	//! Meta Mixer AV
	//! Dynamic Delay
	//! Opus Decoder
	//! Meta Mixer VA
	//! Skeleton Task
	//! Level Controller with Automatic Ramping
	//! Cycle Burn Type
	//! Generates multiple tones for use as noise
	//! Multitone Ramper Thats is coupled with LevelAnlr for playback
	//! Generates a linear or log chrip for measuring.
	//! Chrip generartor used for framework.
	//! Level analyzer
	//! Recorder, used by chirp play recorded.
	//! Used by play wave to do short term play, but long term is still not known
	//! Short-Term-Intelligibility Analyzer.
	//! Dynamic Bass Enhancement
	//! Audio Bridge Ring Buffer.
	//! Rear for Audio Bridge.
	//! Real-time Source Estimator.
	//! Unified compress/limiter.
	//! Dynamic EQ
	//! Goyo Task Type unknown.
	//! Multi Rate Half-band FIR Decimating and Interpolating Filter
	//! Add parameters
	//! Add parameters
	//! Unified 32 bit IIR filter.
	//! Unified 32 bit FIR multi-tap filter like Dolby eq-ext.
	//! Freqshifter.
	//! Total number of enumeration values
	public enum DSPTaskType
	{
		/// <summary>
		/// Values run in order with the comment list above; 0 is the invalid default.
		/// </summary>
		INVALID_DSPTASKTYPE = 0x0,
		DSP_TASKTYPE_INPUT = 0x1,
		DSP_TASKTYPE_OUTPUT = 0x2,
		DSP_TASKTYPE_ROUTER = 0x3,
		DSP_TASKTYPE_LEVEL = 0x4,
		DSP_TASKTYPE_METER = 0x5,
		DSP_TASKTYPE_FILTER_IIR = 0x6,
		DSP_TASKTYPE_FILTER_IIR_SIMD = 0x7,
		DSP_TASKTYPE_MATRIX = 0x8,
		DSP_TASKTYPE_MATRIX_AUX = 0x9,
		DSP_TASKTYPE_AUTOMIX_GATE = 0xA,
		DSP_TASKTYPE_AUTOMIX_GS = 0xB,
		DSP_TASKTYPE_COMBINER = 0xC,
		DSP_TASKTYPE_COMPLIM = 0xD,
		DSP_TASKTYPE_DUCKER = 0xE,
		DSP_TASKTYPE_AGC = 0xF,
		DSP_TASKTYPE_DELAY_EXT = 0x10,
		DSP_TASKTYPE_TONEGEN = 0x11,
		DSP_TASKTYPE_NOISEGEN = 0x12,
		DSP_TASKTYPE_AEC = 0x13,
		DSP_TASKTYPE_AEC_REF = 0x14,
		DSP_TASKTYPE_ANC = 0x15,
		DSP_TASKTYPE_FBSUPP = 0x16,
		DSP_TASKTYPE_DTMFDEC = 0x17,
		DSP_TASKTYPE_SAMPLERATECONV = 0x18,
		DSP_TASKTYPE_FILTER_IIR_SS = 0x19,
		DSP_TASKTYPE_DELAY_INT = 0x1A,
		DSP_TASKTYPE_FILTER_FIR = 0x1B,
		DSP_TASKTYPE_96K_BUFFER_CONVERTER = 0x1C,
		DSP_TASKTYPE_PEAK_LIMITER = 0x1D,
		DSP_TASKTYPE_DELAY_INT_MULTI_TAP = 0x1E,
		DSP_TASKTYPE_COMP_LITE = 0x1F,
		DSP_TASKTYPE_METER_SIGPRES_STREAMER = 0x20,
		DSP_TASKTYPE_LCG_TX = 0x21,
		DSP_TASKTYPE_LCG_RX = 0x22,
		DSP_TASKTYPE_FILTER_IIR_GEN = 0x23,
		DSP_TASKTYPE_ESAEC = 0x24,
		DSP_TASKTYPE_BEAMFORMER = 0x25,
		DSP_TASKTYPE_NOISEREMOVER = 0x26,
		DSP_TASKTYPE_AMP_METRICS = 0x27,
		DSP_TASKTYPE_MUTE_BUTTON_LEVEL_CONTROL = 0x28,
		DSP_TASKTYPE_META_MIXER_AV = 0x29,
		DSP_TASKTYPE_DYNAMIC_DELAY = 0x2A,
		DSP_TASKTYPE_OPUS_DECODER = 0x2B,
		DSP_TASKTYPE_META_MIXER_VA = 0x2C,
		DSP_TASKTYPE_SKELETON = 0x2D,
		DSP_TASKTYPE_LEVEL_AR = 0x2E,
		DSP_TASKTYPE_CYCLE_BURNER = 0x2F,
		DSP_TASKTYPE_MULTITONEGEN = 0x30,
		DSP_TASKTYPE_LEVELANLR_MULTITONE_RAMPER = 0x31,
		DSP_TASKTYPE_CHIRPGEN = 0x32,
		DSP_TASKTYPE_CHIRP_PLAY_RECORD = 0x33,
		DSP_TASKTYPE_LEVELANLR = 0x34,
		DSP_TASKTYPE_RECORDER = 0x35,
		DSP_TASKTYPE_WAV_PLAY = 0x36,
		DSP_TASKTYPE_STIANLR = 0x37,
		DSP_TASKTYPE_DBE = 0x38,
		DSP_TASKTYPE_RINGBUFFER_TX = 0x39,
		DSP_TASKTYPE_RINGBUFFER_RX = 0x3A,
		DSP_TASKTYPE_RTSE = 0x3B,
		/// <summary>
		/// Its name differs from its comment, "Unified compress/limiter"; the numeric value is what
		/// goes on the wire.
		/// </summary>
		DSP_TASKTYPE_PEAK_LIMITER_SIDE_CHAIN = 0x3C,
		DSP_TASKTYPE_DYNAMIC_EQ = 0x3D,
		DSP_TASKTYPE_GOYO = 0x3E,
		DSP_TASKTYPE_FILTER_MRFIR = 0x3F,
		/// <summary>
		/// The comment list gives only "Add parameters" for this and the next value.
		/// </summary>
		DSP_TASKTYPE_ARBITRARY_EQ = 0x40,
		DSP_TASKTYPE_FILTER_IIR_SS_MULTI = 0x41,
		DSP_TASKTYPE_FILTER_IIR_32 = 0x42,
		DSP_TASKTYPE_FILTER_HWFIR = 0x43,
		DSP_TASKTYPE_FREQSHIFTER = 0x44,
		/// <summary>
		/// Count of the contiguous task types 0x0 to 0x44. Add new contiguous types before it and
		/// move it up.
		/// </summary>
		DSP_NUM_TASKTYPES = 0x45,
		/// <summary>
		/// These values sit outside the counted range, starting at 0x3E8 (1000), and are not
		/// included in DSP_NUM_TASKTYPES.
		/// </summary>
		DSP_TASKTYPE_BRIDGE = 0x3E8,
		DSP_TASKTYPE_WILDCARD = 0x3E9,
		DSP_TASKTYPE_VID_PH = 0x3EA,
		DSP_TASKTYPE_BEAMFORMER_BACK = 0x3EB,
	}
}
