namespace Welvitec.CmdPipe.BOA2.GatingAutoMixerInterface
{
    /// <summary>
    /// Identifiers for Automixer attributes
    /// </summary>
    public enum AttributesEnum
    {
        /// <summary>
        /// Attribute identifiers start at 0x8000 and run contiguously to 0x8029. The same name here
        /// and in the gain sharing mixer can carry a different number, for example k_outputMute is
        /// 0x8017 here and 0x800d there.
        /// </summary>
        k_config = 0x8000,
        /// <summary>
        /// uint16; Number of inputs
        /// </summary>
        k_numInputs = 0x8001,
        /// <summary>
        /// double; mix-in level fader array, in dB
        /// </summary>
        k_inputLevel = 0x8002,
        /// <summary>
        /// double; minimum level, in dB, for all channels
        /// </summary>
        k_inputMinLevel = 0x8003,
        /// <summary>
        /// double; maximum level, in dB, for all channels
        /// </summary>
        k_inputMaxLevel = 0x8004,
        /// <summary>
        /// bool; Automatic mutes are an array of bools, one per channel, used to tell the whether a channel is active and selected to be gate-enabled
        /// </summary>
        k_inputMute = 0x8005,
        /// <summary>
        /// bool; Array of crosspoint values
        /// </summary>
        k_crosspoint = 0x8006,
        /// <summary>
        /// This takes a DirectOutputLogicType value.
        /// </summary>
        k_directOutputLogic = 0x8007,
        /// <summary>
        /// Identifiers from here to k_nomGainEnable are fixed wire numbers.
        /// </summary>
        k_manual = 0x8008,
        /// <summary>
        /// This works with k_offGain, which applies only while this is enabled.
        /// </summary>
        k_nomGainEnable = 0x8009,
        /// <summary>
        /// double; If nomGain is enabled, the non-open mics will be attenuated by offGain dB of attenuation
        /// </summary>
        k_offGain = 0x800a,
        k_gateHoldTimeMs = 0x800b,
        /// <summary>
        /// double; Low cut-off frequency of the side chain
        /// </summary>
        k_sideChainFilterLowFrequency = 0x800c,
        /// <summary>
        /// double; high cut-off frequency 
        /// </summary>
        k_sideChainFilterHighFrequency = 0x800d,
        /// <summary>
        /// The four timing attributes from here take consecutive identifiers, 0x800e to 0x8011.
        /// </summary>
        k_vcaAtkMs = 0x800e,
        k_vcaRlsMs = 0x800f,
        k_detAtkMs = 0x8010,
        k_detRlsMs = 0x8011,
        /// <summary>
        /// \ref GateLogicType
        /// </summary>
        k_gateLogic = 0x8012,
        /// <summary>
        /// This sits between k_gateLogic and k_outputLevel. Keep its value fixed.
        /// </summary>
        k_invert = 0x8013,
        /// <summary>
        /// double; mix-out gain-adjust fader  in dB
        /// </summary>
        k_outputLevel = 0x8014,
        /// <summary>
        /// double; Mix-out minimum level, in dB
        /// </summary>
        k_outputMinLevel = 0x8015,
        /// <summary>
        /// double; Mix-out maximum level, in dB
        /// </summary>
        k_outputMaxLevel = 0x8016,
        k_outputMute = 0x8017,
        /// <summary>
        /// \ref MicLogicType
        /// </summary>
        k_micLogic = 0x8018,
        /// <summary>
        /// Entries from here to the end are consecutive, 0x8019 to 0x8029. Add new attributes after
        /// 0x8029 only.
        /// </summary>
        k_logicOutputsFollowMicLogic = 0x8019,
        k_nomLimitEnable = 0x801a,
        k_nomLimit = 0x801b,
        k_minThreshold = 0x801c,
        k_advantageGain = 0x801d,
        k_gnomAtkMs = 0x801e,
        k_gnomRlsMs = 0x801f,
        k_globalThresholdAtkMs = 0x8020,
        k_globalThresholdRlsMs = 0x8021,
        k_localThresholdAtkMs = 0x8022,
        k_localThresholdRlsMs = 0x8023,
        k_inputLevelPercent = 0x8024,
        k_outputLevelPercent = 0x8025,
        k_inputLabel = 0x8026,
        k_mixOutputLabel = 0x8027,
        k_inputLevelMinMax = 0x8028,
        k_outputLevelMinMax = 0x8029,
    };
    /// <summary>
    /// Zero is reserved as invalid. The members that follow are numbered 1 and 2 by declaration
    /// order.
    /// </summary>
    public enum DirectOutputLogicType
    {
        INVALID_DIRECTOUTPUTLOGICTYPE = 0,
        POST_GATE_PRE_NOM,
        POST_GATE_POST_NOM,
    };
    /// <summary>
    /// Zero is reserved as invalid, then FOLLOWGATE is 1, ON is 2 and OFF is 3 by declaration
    /// order.
    /// </summary>
    public enum GateLogicType
    {
        INVALID_GATELOGICTYPE = 0,
        FOLLOWGATE,
        ON,
        OFF,
    };
    /// <summary>
    /// Zero is invalid, NONE is 1 and LASTHOLD is 2. A channel n maps to the value n + 2, for
    /// example CHAN1 is 3 and CHAN256 is 258.
    /// </summary>
    public enum MicLogicType
    {
        INVALID_MICLOGICTYPE = 0,
        NONE,
        LASTHOLD,
        /// <summary>
        /// The channel entries must stay contiguous and in order, because the value is the channel
        /// number plus 2. Removing or inserting one shifts every later channel.
        /// </summary>
        CHAN1,
        CHAN2,
        CHAN3,
        CHAN4,
        CHAN5,
        CHAN6,
        CHAN7,
        CHAN8,
        CHAN9,
        CHAN10,
        CHAN11,
        CHAN12,
        CHAN13,
        CHAN14,
        CHAN15,
        CHAN16,
        CHAN17,
        CHAN18,
        CHAN19,
        CHAN20,
        CHAN21,
        CHAN22,
        CHAN23,
        CHAN24,
        CHAN25,
        CHAN26,
        CHAN27,
        CHAN28,
        CHAN29,
        CHAN30,
        CHAN31,
        CHAN32,
        CHAN33,
        CHAN34,
        CHAN35,
        CHAN36,
        CHAN37,
        CHAN38,
        CHAN39,
        CHAN40,
        CHAN41,
        CHAN42,
        CHAN43,
        CHAN44,
        CHAN45,
        CHAN46,
        CHAN47,
        CHAN48,
        CHAN49,
        CHAN50,
        CHAN51,
        CHAN52,
        CHAN53,
        CHAN54,
        CHAN55,
        CHAN56,
        CHAN57,
        CHAN58,
        CHAN59,
        CHAN60,
        CHAN61,
        CHAN62,
        CHAN63,
        CHAN64,
        CHAN65,
        CHAN66,
        CHAN67,
        CHAN68,
        CHAN69,
        CHAN70,
        CHAN71,
        CHAN72,
        CHAN73,
        CHAN74,
        CHAN75,
        CHAN76,
        CHAN77,
        CHAN78,
        CHAN79,
        CHAN80,
        CHAN81,
        CHAN82,
        CHAN83,
        CHAN84,
        CHAN85,
        CHAN86,
        CHAN87,
        CHAN88,
        CHAN89,
        CHAN90,
        CHAN91,
        CHAN92,
        CHAN93,
        CHAN94,
        CHAN95,
        CHAN96,
        CHAN97,
        CHAN98,
        CHAN99,
        CHAN100,
        CHAN101,
        CHAN102,
        CHAN103,
        CHAN104,
        CHAN105,
        CHAN106,
        CHAN107,
        CHAN108,
        CHAN109,
        CHAN110,
        CHAN111,
        CHAN112,
        CHAN113,
        CHAN114,
        CHAN115,
        CHAN116,
        CHAN117,
        CHAN118,
        CHAN119,
        CHAN120,
        CHAN121,
        CHAN122,
        CHAN123,
        CHAN124,
        CHAN125,
        CHAN126,
        CHAN127,
        CHAN128,
        CHAN129,
        CHAN130,
        CHAN131,
        CHAN132,
        CHAN133,
        CHAN134,
        CHAN135,
        CHAN136,
        CHAN137,
        CHAN138,
        CHAN139,
        CHAN140,
        CHAN141,
        CHAN142,
        CHAN143,
        CHAN144,
        CHAN145,
        CHAN146,
        CHAN147,
        CHAN148,
        CHAN149,
        CHAN150,
        CHAN151,
        CHAN152,
        CHAN153,
        CHAN154,
        CHAN155,
        CHAN156,
        CHAN157,
        CHAN158,
        CHAN159,
        CHAN160,
        CHAN161,
        CHAN162,
        CHAN163,
        CHAN164,
        CHAN165,
        CHAN166,
        CHAN167,
        CHAN168,
        CHAN169,
        CHAN170,
        CHAN171,
        CHAN172,
        CHAN173,
        CHAN174,
        CHAN175,
        CHAN176,
        CHAN177,
        CHAN178,
        CHAN179,
        CHAN180,
        CHAN181,
        CHAN182,
        CHAN183,
        CHAN184,
        CHAN185,
        CHAN186,
        CHAN187,
        CHAN188,
        CHAN189,
        CHAN190,
        CHAN191,
        CHAN192,
        CHAN193,
        CHAN194,
        CHAN195,
        CHAN196,
        CHAN197,
        CHAN198,
        CHAN199,
        CHAN200,
        CHAN201,
        CHAN202,
        CHAN203,
        CHAN204,
        CHAN205,
        CHAN206,
        CHAN207,
        CHAN208,
        CHAN209,
        CHAN210,
        CHAN211,
        CHAN212,
        CHAN213,
        CHAN214,
        CHAN215,
        CHAN216,
        CHAN217,
        CHAN218,
        CHAN219,
        CHAN220,
        CHAN221,
        CHAN222,
        CHAN223,
        CHAN224,
        CHAN225,
        CHAN226,
        CHAN227,
        CHAN228,
        CHAN229,
        CHAN230,
        CHAN231,
        CHAN232,
        CHAN233,
        CHAN234,
        CHAN235,
        CHAN236,
        CHAN237,
        CHAN238,
        CHAN239,
        CHAN240,
        CHAN241,
        CHAN242,
        CHAN243,
        CHAN244,
        CHAN245,
        CHAN246,
        CHAN247,
        CHAN248,
        CHAN249,
        CHAN250,
        CHAN251,
        CHAN252,
        CHAN253,
        CHAN254,
        CHAN255,
        /// <summary>
        /// At 258 the largest value exceeds a byte, so the underlying type must stay wider than
        /// byte.
        /// </summary>
        CHAN256
    };
}
