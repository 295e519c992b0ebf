using System;
using System.Linq;

namespace Welvitec.CmdPipe.BOA2.VoIPControlStatusInterface
{
    /// <summary>
    /// Attribute IDs live in the 0x8000 block and are part of the wire protocol. From 0x8023 up are
    /// internal copies used for configuration upload. Each ID's payload type is given in its
    /// comment and must match on both sides.
    /// </summary>
    public enum AttributesEnum
    {
        /// <summary>
        /// Phone configuration 
        /// Type: .VoIPCommon.VoIP_Phone_Config
        /// </summary>
        k_config = 0x8000,

        /// <summary>
        /// Number of channels 
        /// Type: System.UInt32
        /// </summary>
        k_numChannels = 0x8001,

        /// <summary>
        /// Autoanswer ring count 
        /// Type: .VoIPCommon.AutoAnswerCount
        /// </summary>
        k_autoAnswerRingCount = 0x8002,

        /// <summary>
        /// Autoanswer 
        /// Type: System.Boolean
        /// </summary>
        k_autoAnswer = 0x8003,

        /// <summary>
        /// Dialing time out 
        /// Type: System.UInt32
        /// </summary>
        k_dialingTimeOut = 0x8004,

        /// <summary>
        /// Ring type 
        /// Type: .VoIPCommon.RingType
        /// </summary>
        k_ringType = 0x8005,

        /// <summary>
        /// DTMF ON time 
        /// Type: System.UInt32
        /// </summary>
        k_dtmfOnTime = 0x8006,

        /// <summary>
        /// DTMF OFF time 
        /// Type: System.UInt32
        /// </summary>
        k_dtmfOffTime = 0x8007,

        /// <summary>
        /// Local DTMF tone level 
        /// Type: System.Int32
        /// </summary>
        k_localDtmfToneLevel = 0x8008,

        /// <summary>
        /// Local DTMF mute 
        /// Type: System.Boolean
        /// </summary>
        k_localDtmfMute = 0x8009,

        /// <summary>
        /// CPT level (dB) 
        /// Type: System.Int32
        /// </summary>
        k_cptLevel = 0x800a,

        /// <summary>
        /// OOB DTMF 
        /// Type: System.Boolean
        /// </summary>
        k_oobDtmf = 0x800b,

        /// <summary>
        /// OOB DTMF payload 
        /// Type: System.UInt32
        /// </summary>
        k_oobDtmfPayload = 0x800c,

        /// <summary>
        /// DTMF over SIP Info 
        /// Type: .VoIPCommon.DtmfSipInfo
        /// </summary>
        k_dtmfSipInfo = 0x800d,

        /// <summary>
        /// Redial enable 
        /// Type: System.Boolean
        /// </summary>
        k_redialEnable = 0x800e,

        /// <summary>
        /// RFC-2543 style SIP hold 
        /// Type: System.Boolean
        /// </summary>
        k_rfc2543StyleHold = 0x800f,

        /// <summary>
        /// Direct URL Dialing 
        /// Type: System.Boolean
        /// </summary>
        k_directUrlDialing = 0x8010,

        /// <summary>
        /// Voice activity detect 
        /// Type: System.Boolean
        /// </summary>
        k_vad = 0x8011,

        /// <summary>
        /// Voice activity detect threshold (0.1 dB) 
        /// Type: System.Int32
        /// </summary>
        k_vadThreshold = 0x8012,

        /// <summary>
        /// Time synchronization 
        /// Type: .VoIPCommon.TimeSyncMode
        /// </summary>
        k_syncTime = 0x8013,

        /// <summary>
        /// Codec priority 
        /// Type: Welvitec.CmdPipe.BOA2.VoIPCommon.VoIPCodecs[]
        /// </summary>
        k_codecPriority = 0x8014,

        /// <summary>
        /// Last number that was dialed 
        /// Type: System.String
        /// </summary>
        k_lastNum = 0x8015,

        /// <summary>
        /// Current call state 
        /// Type: .VoIPCommon.VoIPCallState
        /// </summary>
        k_callState = 0x8016,

        /// <summary>
        /// The status of the VoIP card. 
        /// Type: .VoIPCommon.VoIPPrompt
        /// </summary>
        k_cardStat = 0x8017,

        /// <summary>
        /// Ringing; when "Yes", phone is ringing 
        /// Type: System.Boolean
        /// </summary>
        k_ringing = 0x8018,

        /// <summary>
        /// Network status configuration 
        /// Type: Welvitec.CmdPipe.BOA2.VoIPControl.VoIPNetworkConfig
        /// </summary>
        k_network = 0x8019,

        /// <summary>
        /// Protocol configuration 
        /// Type: Welvitec.CmdPipe.BOA2.VoIPControl.VoIPProtocolConfig
        /// </summary>
        k_protocols = 0x801a,

        /// <summary>
        /// NAT configuration 
        /// Type: Welvitec.CmdPipe.BOA2.VoIPControl.VoIPNATConfig
        /// </summary>
        k_nat = 0x801b,

        /// <summary>
        /// Caller ID ("from" phone number of incoming call) 
        /// Type: System.String
        /// </summary>
        k_cid = 0x801c,

        /// <summary>
        /// Caller ID ("from" username of incoming call) 
        /// Type: System.String
        /// </summary>
        k_cidUser = 0x801d,

        /// <summary>
        /// Line in use can't be changed while there is an active call. 
        /// Type: System.SByte
        /// </summary>
        k_lineInUse = 0x801e,

        /// <summary>
        /// The line currently in use is ready to take new calls.  
        /// Type: System.Boolean
        /// </summary>
        k_lineReady = 0x801f,

        /// <summary>
        /// Local DTMF tone level % 
        /// Type: System.Int32
        /// </summary>
        k_localDtmfToneLevelPercent = 0x8020,

        /// <summary>
        /// CPT level (% db) 
        /// Type: System.Int32
        /// </summary>
        k_cptLevelPercent = 0x8021,

        /// <summary>
        /// Voice activity detect threshold (% 0.1 dB) 
        /// Type: System.Int32
        /// </summary>
        k_vadThresholdPercent = 0x8022,

        /// <summary>
        /// Last number that was dialed 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.String
        /// </summary>
        k_lastNumInternal = 0x8023,

        /// <summary>
        /// Current call state 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: .VoIPCommon.VoIPCallState
        /// </summary>
        k_callStateInternal = 0x8024,

        /// <summary>
        /// Do-Not-Disturb Enable 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean
        /// </summary>
        k_dndEnable = 0x8025,

        /// <summary>
        /// Line label 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.String
        /// </summary>
        k_lineLabelInternal = 0x8026,

        /// <summary>
        /// Autoanswer enable 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean
        /// </summary>
        k_autoAnswerInternal = 0x8027,

        /// <summary>
        /// Do-Not-Disturb enable 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean
        /// </summary>
        k_dndEnableInternal = 0x8028,

        /// <summary>
        /// Do-Not-Disturb Mode 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: .VoIPCommon.SIPDND
        /// </summary>
        k_dndMode = 0x8029,

        /// <summary>
        /// Line to make SIP call from 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.UInt32
        /// </summary>
        k_callAppearanceNum = 0x802a,

        /// <summary>
        /// Phone configuration; public subset 
        /// This attribute is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: .VoIPCommon.VoIP_Phone_Config_Public
        /// </summary>
        k_configInternal = 0x802b
    }

    /// <summary>
    /// Service IDs live in the 0x1000 block. The internal copies repeat the public services in the
    /// same order but skip k_loopBack. The offset is therefore 0x12 up to k_leaveConf (0x100f to
    /// 0x1021) and 0x11 after it (0x1011 to 0x1022).
    /// </summary>
    public enum ServicesEnum
    {
        /// <summary>
        /// Redial 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_redial = 0x1001,

        /// <summary>
        /// End source call 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_end = 0x1002,

        /// <summary>
        /// Flash 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_flash = 0x1003,

        /// <summary>
        /// Send Dialed Number 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_send = 0x1004,

        /// <summary>
        /// Dial digit character (in url) 
        /// Type: System.String, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_dial = 0x1005,

        /// <summary>
        /// Send DTMF digit 
        /// Type: System.String, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_dtmf = 0x1006,

        /// <summary>
        /// Answer incoming call 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_answer = 0x1007,

        /// <summary>
        /// Local conference 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_lconf = 0x1008,

        /// <summary>
        /// Resume conference 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_resume = 0x1009,

        /// <summary>
        /// Toggle line hold 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_hold = 0x100a,

        /// <summary>
        /// Feature key 
        /// Type: .VoIPCommon.FeatureKeys, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_featureKey = 0x100b,

        /// <summary>
        /// Switch target call appearance 
        /// Type: System.Byte, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_callAppearance = 0x100c,

        /// <summary>
        /// Go off hook 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_offHook = 0x100d,

        /// <summary>
        /// Go on hook 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_onHook = 0x100e,

        /// <summary>
        /// Leaves conference 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_leaveConf = 0x100f,

        /// <summary>
        /// Start loop back DTMF testing 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_loopBack = 0x1010,

        /// <summary>
        /// Blind transfer the current call at the endpoint 
        /// Type: System.String, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_transfer = 0x1011,

        /// <summary>
        /// Turns on or off internal normalization testing 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_testNormRules = 0x1012,

        /// <summary>
        /// Redial 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_redialInternal = 0x1013,

        /// <summary>
        /// End source call 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_endInternal = 0x1014,

        /// <summary>
        /// Flash 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_flashInternal = 0x1015,

        /// <summary>
        /// Send Dialed Number 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_sendInternal = 0x1016,

        /// <summary>
        /// Dial digit character (in url) 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.String, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_dialInternal = 0x1017,

        /// <summary>
        /// Send DTMF digit 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.String, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_dtmfInternal = 0x1018,

        /// <summary>
        /// Answer incoming call 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_answerInternal = 0x1019,

        /// <summary>
        /// Local conference 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_lconfInternal = 0x101a,

        /// <summary>
        /// Resume conference 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_resumeInternal = 0x101b,

        /// <summary>
        /// Toggle line hold 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_holdInternal = 0x101c,

        /// <summary>
        /// Feature key 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: .VoIPCommon.FeatureKeys, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_featureKeyInternal = 0x101d,

        /// <summary>
        /// Switch target call appearance 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Byte, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_callAppearanceInternal = 0x101e,

        /// <summary>
        /// Go off hook 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_offHookInternal = 0x101f,

        /// <summary>
        /// Go on hook 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_onHookInternal = 0x1020,

        /// <summary>
        /// Leaves conference 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_leaveConfInternal = 0x1021,

        /// <summary>
        /// Blind transfer the current call at the endpoint 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.String, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_transferInternal = 0x1022,

        /// <summary>
        /// Turns on or off internal normalization testing 
        /// This service is not active in outside world. 
        /// DO NOT subscribe to it from DSP: For internal use in DesignTool configuration upload only. 
        /// Type: System.Boolean, IN, NONE.
        /// Result: NONE, NONE.
        /// </summary>
        k_testNormRulesInternal = 0x1023,

        /// <summary>
        /// Set test mode 
        /// Type: System.Boolean, IN, RW-PERMANENT, RW-LIVE.
        /// Result: RW-LIVE, RO.
        /// </summary>
        k_setTestMode = 0x1024,
    }
}
