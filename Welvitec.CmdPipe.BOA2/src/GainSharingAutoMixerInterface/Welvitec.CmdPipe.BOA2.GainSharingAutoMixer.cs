namespace Welvitec.CmdPipe.BOA2.GainSharingAutoMixerInterface
{
    /// <summary>
    /// Identifiers for service attributes on an Gain Sharing automixer
    /// </summary>
    public enum AttributesEnum
    {
        /// <summary>
        /// Attribute identifiers for this mixer start at 0x8000 and are contiguous through 0x8019.
        /// </summary>
        k_config = 0x8000,
        /// <summary>
        /// uint16; Number of inputs
        /// </summary>
        k_numInputs = 0x8001,
        /// <summary>
        /// bool; Crosspoint value between an input channel and the mix output <br />
        /// Deprecated, use for b2.9 compatibility only
        /// </summary>
        k_crosspoint = 0x8002,
        /// <summary>
        /// bool[]; Crosspoint values between all input channels and the mix output
        /// </summary>
        k_crosspoints = 0x8003,
        /// <summary>
        /// double; Level, in dB, of the input
        /// </summary>
        k_channelLevel = 0x8004,
        /// <summary>
        /// double[]; Level, in dB, of all the input channels
        /// </summary>
        k_channelLevels = 0x8005,
        /// <summary>
        /// double; Minimum level, in dB, for an input channel
        /// </summary>
        k_channelMinLevel = 0x8006,
        /// <summary>
        /// double; Maximum level, in dB, for an input channel
        /// </summary>
        k_channelMaxLevel = 0x8007,
        /// <summary>
        /// bool; Automatic Mutes for each input channel
        /// </summary>
        k_channelMute = 0x8008,
        /// <summary>
        /// bool[]; Automatic Mutes for each input channel
        /// </summary>
        k_channelMutes = 0x8009,
        /// <summary>
        /// double; Mix out gain-adjust fader
        /// </summary>
        k_outputLevel = 0x800a,
        /// <summary>
        /// double; Minimum allowable level, in dB, for the Mix-out signal
        /// </summary>
        k_outputMinLevel = 0x800b,
        /// <summary>
        /// double; Maximum allowable level, in dB, for the Mix-out signal
        /// </summary>
        k_outputMaxLevel = 0x800c,
        /// <summary>
        /// bool; Output Mute Setting
        /// </summary>
        k_outputMute = 0x800d,
        /// <summary>
        /// The value follows k_outputMute directly. Do not reorder this entry or the next one,
        /// because the identifiers are fixed wire numbers.
        /// </summary>
        k_gainResponseTimeMs = 0x800e,
        k_micIsolationFactor = 0x800f,
        /// <summary>
        /// double; level, in dB, of the allowed gain reduction
        /// </summary>
        k_gainReduction = 0x8010,
        /// <summary>
        /// uint16; number of channels with gainReduction
        /// </summary>
        k_gainReductions = 0x8011,
        /// <summary>
        /// double; Level of input in percentage terms
        /// </summary>
        k_channelLevelPercent = 0x8012,
        /// <summary>
        /// double; Level of output in percentage terms
        /// </summary>
        k_outputLevelPercent = 0x8013,
        /// <summary>
        /// bool; Input mute attribute
        /// </summary>
        k_inputMute = 0x8014,
        /// <summary>
        /// bool[]; Array of input mutes
        /// </summary>
        k_inputMutes = 0x8015,
        /// <summary>
        /// string; label of the mix input for the object <br />
        /// Does not support the name server
        /// </summary>
        k_inputLabel = 0x8016,
        /// <summary>
        /// string; label of the mix out for the object <br />
        /// Does not support the name server
        /// </summary>
        k_mixOutputLabel = 0x8017,
        /// <summary>
        /// Min-max array for channel level
        /// </summary>
        k_channelLevelMinMax = 0x8018,
        /// <summary>
        /// Min-max array for output level
        /// </summary>
        k_outputLevelMinMax = 0x8019,
    }
}
